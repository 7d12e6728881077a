/*
 * Holds one income record as bindable properties whose setters raise PropertyChanged, so a bound
 * view refreshes. Dates, amounts and most status values are kept as text and never parsed here.
 * Several read-only properties, such as FixoTexto and TemComprovativos, stay current because the
 * setters of their source properties also raise change events under their names. DataApresentacao
 * and DescricaoApresentacao return an override when one is set and otherwise fall back to Data or
 * Descricao. Some setters turn null into an empty string, while the others store whatever they
 * receive.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public class Recebimento : INotifyPropertyChanged
    {
        private int id;
        private int utilizadorId;

        /// <summary>
        /// Text fields start as empty strings, so bindings and string checks see "" rather than
        /// null until a value is set.
        /// </summary>
        private string data = "";
        private string descricao = "";
        private string categoria = "";
        private string origem = "";
        private string valor = "";
        private string tipo = "";
        private string metodo = "";
        private string estado = "";
        private string referencia = "";
        private string observacoes = "";
        private bool geradoAutomaticamente;
        private int? recebimentoFixoId;

        private string cicloReferencia = "";
        private string dataReferenciaCiclo = "";
        private string dataPagamentoReal = "";
        private bool recebidoAntecipadamente;
        private string dataApresentacao = "";

        /// <summary>
        /// cartaoId is nullable, so a record can carry no CartaoId at all, while id and
        /// utilizadorId default to 0.
        /// </summary>
        private int? cartaoId;
        private string cartaoNome = "";

        /// <summary>
        /// The single-file path and name; the path also feeds TemComprovativo, which checks the
        /// disk.
        /// </summary>
        private string caminhoComprovativo = "";
        private string nomeComprovativo = "";

        /// <summary>
        /// previsto and editadoManualmente default to false; dataUltimaEdicao is held as text like
        /// the other date fields.
        /// </summary>
        private bool previsto;
        private bool editadoManualmente;
        private string dataUltimaEdicao = "";

        /// <summary>
        /// quantidadeComprovativos is a count set from outside; any value above zero makes
        /// TemComprovativos true on its own.
        /// </summary>
        private string descricaoApresentacao = "";
        private int quantidadeComprovativos;

        // true quando o registo foi recebido antecipadamente
        public bool MostrarBadgeAntecipado
        {
            get { return RecebidoAntecipadamente; }
        }

        public string FixoTexto
        {
            // Recomputed on each read; the GeradoAutomaticamente setter raises its change event.
            get { return GeradoAutomaticamente ? "Sim" : "Não"; }
        }

        public bool EditadoManualmente
        {
            get { return editadoManualmente; }
            set
            {
                editadoManualmente = value;
                OnPropertyChanged();
            }
        }

        public string DataUltimaEdicao
        {
            get { return dataUltimaEdicao; }
            set
            {
                dataUltimaEdicao = value;
                OnPropertyChanged();
            }
        }
        public bool Previsto
        {
            get { return previsto; }
            set
            {
                previsto = value;
                OnPropertyChanged();
            }
        }

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged();
            }
        }

        public int UtilizadorId
        {
            get { return utilizadorId; }
            set
            {
                utilizadorId = value;
                OnPropertyChanged();
            }
        }

        public int? CartaoId
        {
            get { return cartaoId; }
            set
            {
                cartaoId = value;
                OnPropertyChanged();
            }
        }

        public string CartaoNome
        {
            get { return cartaoNome; }
            set
            {
                cartaoNome = value;
                OnPropertyChanged();
            }
        }

        public string Data
        {
            get { return data; }
            set
            {
                data = value;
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

        public string Tipo
        {
            get { return tipo; }
            set
            {
                tipo = value;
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

        public string Estado
        {
            get { return estado; }
            set
            {
                estado = value;
                OnPropertyChanged();
            }
        }

        public string Referencia
        {
            get { return referencia; }
            set
            {
                referencia = value;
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

        public bool GeradoAutomaticamente
        {
            get { return geradoAutomaticamente; }
            set
            {
                geradoAutomaticamente = value;
                OnPropertyChanged();
                // FixoTexto has no setter, so its change must be announced here for bound text to
                // update.
                OnPropertyChanged(nameof(FixoTexto));
            }
        }

        public int? RecebimentoFixoId
        {
            get { return recebimentoFixoId; }
            set
            {
                recebimentoFixoId = value;
                OnPropertyChanged();
            }
        }

        public string CicloReferencia
        {
            get { return cicloReferencia; }
            set
            {
                cicloReferencia = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name when none is passed; derived
        /// properties pass theirs explicitly with nameof. The null-conditional call skips raising
        /// when nothing is subscribed.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string nome = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
        }

        public string CaminhoComprovativo
        {
            get { return caminhoComprovativo; }
            set
            {
                // Null is stored as "", and the two properties computed from the path are
                // announced too, since they have no setters of their own.
                caminhoComprovativo = value ?? "";
                OnPropertyChanged();
                OnPropertyChanged(nameof(TemComprovativo));
                OnPropertyChanged(nameof(MostrarBotaoComprovativo));
            }
        }

        public string NomeComprovativo
        {
            get { return nomeComprovativo; }
            set
            {
                nomeComprovativo = value ?? "";
                OnPropertyChanged();
            }
        }

        public bool TemComprovativo
        {
            get
            {
                // Reads the file system on every call, so the result turns false once the file is
                // deleted or moved even though the path is unchanged; a binding only re-reads it
                // when a change event is raised.
                return !string.IsNullOrWhiteSpace(CaminhoComprovativo)
                    && File.Exists(CaminhoComprovativo);
            }
        }

        public int QuantidadeComprovativos
        {
            get { return quantidadeComprovativos; }
            set
            {
                quantidadeComprovativos = value;
                OnPropertyChanged();
                // Both derived flags depend on the count, so each gets its own notification.
                OnPropertyChanged(nameof(TemComprovativos));
                OnPropertyChanged(nameof(MostrarBotaoComprovativo));
            }
        }

        public bool TemComprovativos
        {
            get
            {
                // Example: count 0 with a path to an existing file gives true; count 0 with an
                // empty path gives false; count 2 gives true whatever the path.
                return QuantidadeComprovativos > 0 || TemComprovativo;
            }
        }

        public bool MostrarBotaoComprovativo
        {
            // Same value as TemComprovativos, exposed under a second name.
            get { return TemComprovativos; }
        }

        public string DataReferenciaCiclo
        {
            get { return dataReferenciaCiclo; }
            set
            {
                dataReferenciaCiclo = value ?? "";
                OnPropertyChanged();
            }
        }

        public string DataPagamentoReal
        {
            get { return dataPagamentoReal; }
            set
            {
                dataPagamentoReal = value ?? "";
                OnPropertyChanged();
            }
        }

        public bool RecebidoAntecipadamente
        {
            get { return recebidoAntecipadamente; }
            set
            {
                recebidoAntecipadamente = value;
                OnPropertyChanged();
            }
        }

        public string DataApresentacao
        {
            get
            {
                // Whitespace counts as unset: with the override blank, the getter returns Data, so
                // setting null (stored as "") restores the fallback.
                if (!string.IsNullOrWhiteSpace(dataApresentacao))
                {
                    return dataApresentacao;
                }

                return Data;
            }
            set
            {
                dataApresentacao = value ?? "";
                OnPropertyChanged();
            }
        }

        public string DescricaoApresentacao
        {
            get
            {
                // Same fallback as DataApresentacao, but to Descricao instead of Data.
                if (!string.IsNullOrWhiteSpace(descricaoApresentacao))
                {
                    return descricaoApresentacao;
                }

                return Descricao;
            }
            set
            {
                descricaoApresentacao = value ?? "";
                OnPropertyChanged();
            }
        }
    }
}
