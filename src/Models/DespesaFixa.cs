/*
 * DespesaFixa is a bindable template for a recurring expense, in which every setter stores its
 * value and raises PropertyChanged with its own name. A new instance starts as "Pendente", active,
 * with no debt id and empty text fields. No property notifies another, and setters neither
 * validate nor normalise input, so null strings are kept as given.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public class DespesaFixa : INotifyPropertyChanged
    {
        private int id;

        private string descricao = "";
        private string categoria = "";
        private string destino = "";
        private string valor = "";
        private string metodo = "";
        /// <summary>
        /// These defaults apply only to instances built in code; whatever a caller assigns
        /// afterwards replaces them.
        /// </summary>
        private string estadoInicial = "Pendente";
        /// <summary>
        /// The day starts at 0 and the setter accepts any int without a range check.
        /// </summary>
        private int diaMovimento;
        private string observacoes = "";
        private bool ativo = true;
        /// <summary>
        /// DividaId and DividaAssociadaTexto are independent fields. Setting one neither updates
        /// nor announces the other, so callers must set both to keep them consistent.
        /// </summary>
        private int? dividaId;
        private string dividaAssociadaTexto = "";

        public int Id
        {
            get => id;
            set { id = value; OnPropertyChanged(nameof(Id)); }
        }

        public string Descricao
        {
            get => descricao;
            set { descricao = value; OnPropertyChanged(nameof(Descricao)); }
        }

        public string Categoria
        {
            get => categoria;
            set { categoria = value; OnPropertyChanged(nameof(Categoria)); }
        }

        public string Destino
        {
            get => destino;
            set { destino = value; OnPropertyChanged(nameof(Destino)); }
        }

        public string Valor
        {
            get => valor;
            set { valor = value; OnPropertyChanged(nameof(Valor)); }
        }

        public string Metodo
        {
            get => metodo;
            set { metodo = value; OnPropertyChanged(nameof(Metodo)); }
        }

        public string EstadoInicial
        {
            get => estadoInicial;
            set { estadoInicial = value; OnPropertyChanged(nameof(EstadoInicial)); }
        }

        public int DiaMovimento
        {
            get => diaMovimento;
            set { diaMovimento = value; OnPropertyChanged(nameof(DiaMovimento)); }
        }

        public string Observacoes
        {
            get => observacoes;
            set { observacoes = value; OnPropertyChanged(nameof(Observacoes)); }
        }

        public bool Ativo
        {
            get => ativo;
            set { ativo = value; OnPropertyChanged(nameof(Ativo)); }
        }

        public int? DividaId
        {
            get => dividaId;
            set
            {
                dividaId = value;
                OnPropertyChanged(nameof(DividaId));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is the same helper as in Despesa: the event fires only when a handler is attached,
        /// with the name passed by each setter.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string nome = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));

        public string DividaAssociadaTexto
        {
            get => dividaAssociadaTexto;
            set
            {
                dividaAssociadaTexto = value;
                OnPropertyChanged(nameof(DividaAssociadaTexto));
            }
        }
    }
}
