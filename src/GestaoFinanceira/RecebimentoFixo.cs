/*
 * Holds the settings of one RecebimentoFixo entry as bindable properties, each setter storing the
 * value and raising PropertyChanged under its own name so a bound view refreshes. Values are kept
 * exactly as given: the amount is text, and null strings are stored without conversion.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public class RecebimentoFixo : INotifyPropertyChanged
    {
        private int id;

        /// <summary>
        /// Strings start empty, so a new instance shows blanks instead of null.
        /// </summary>
        private string descricao = "";
        private string categoria = "";
        private string origem = "";
        private string valor = "";
        private string metodo = "";
        /// <summary>
        /// A new instance starts with diaMovimento 0, estadoInicial "Pendente" and ativo true.
        /// </summary>
        private int diaMovimento;
        private string estadoInicial = "Pendente";
        private string observacoes = "";
        private bool ativo = true;

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged();
            }
        }

        public string Descricao
        {
            get { return descricao; }
            set
            {
                descricao = value;
                OnPropertyChanged();
            }
        }

        public string Categoria
        {
            get { return categoria; }
            set
            {
                categoria = value;
                OnPropertyChanged();
            }
        }

        public string Origem
        {
            get { return origem; }
            set
            {
                origem = value;
                OnPropertyChanged();
            }
        }

        public string Valor
        {
            get { return valor; }
            set
            {
                valor = value;
                OnPropertyChanged();
            }
        }

        public string Metodo
        {
            get { return metodo; }
            set
            {
                metodo = value;
                OnPropertyChanged();
            }
        }

        public int DiaMovimento
        {
            get { return diaMovimento; }
            set
            {
                // Any int is accepted here, so 0, negatives or 31 reach callers unchanged.
                diaMovimento = value;
                OnPropertyChanged();
            }
        }

        public string EstadoInicial
        {
            get { return estadoInicial; }
            set
            {
                estadoInicial = value;
                OnPropertyChanged();
            }
        }

        public string Observacoes
        {
            get { return observacoes; }
            set
            {
                observacoes = value;
                OnPropertyChanged();
            }
        }

        public bool Ativo
        {
            get { return ativo; }
            set
            {
                ativo = value;
                // Toggling Ativo has no other effect in this class; it only raises its own change
                // event.
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the setter's property name; with no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string nome = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
        }
    }
}
