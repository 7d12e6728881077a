/*
 * Despesa is a bindable expense record in which every field-backed setter stores its value and
 * raises PropertyChanged under its own name. Setters whose field feeds a computed property also
 * announce those dependents, so bound views refresh them. The computed properties turn the stored
 * state into display rules: the receipt button or the debt badge comes from the receipt count and
 * the debt link, and a credit-card payment is found by parsing Referencia. The presentation date
 * and description fall back to the raw values when no override is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public class Despesa : INotifyPropertyChanged
    {
        private int id;
        private int utilizadorId;

        private string data = "";
        private string descricao = "";
        private string categoria = "";
        private string destino = "";
        private string valor = "";
        private string tipo = "";
        private string metodo = "";
        private string estado = "";
        private bool pago;
        private string referencia = "";
        private string observacoes = "";

        private bool geradoAutomaticamente;
        private int? despesaFixaId;
        private string cicloReferencia = "";
        private bool pagaAntecipadamente;

        private int? cartaoId;
        private string cartaoNome = "";

        private string dataReferenciaCiclo = "";
        private string dataPagamentoReal = "";

        private bool previsto;

        private string dataApresentacao = "";
        private string descricaoApresentacao = "";

        private bool editadoManualmente;
        private string dataUltimaEdicao = "";

        private string caminhoFatura = "";
        private string nomeFatura = "";

        private bool comprovativoDispensado;

        private bool associadaADivida;
        private int numeroComprovativos;

        /// <summary>
        /// Unlike the field-backed properties, these auto-properties raise no PropertyChanged, so a
        /// bound view only shows the value present when it reads them.
        /// </summary>
        public bool TemPagamentosParciais { get; set; }
        public bool MostrarDetalhePagamentoParcial { get; set; }

        /// <summary>
        /// Partial amounts are kept as text, like Valor, and start at "0.00" rather than empty.
        /// </summary>
        public string ValorPagoParcial { get; set; } = "0.00";
        public string ValorPendenteParcial { get; set; } = "0.00";

        public string EstadoApresentacao { get; set; } = "";
        public string EstadoDetalheApresentacao { get; set; } = "";
        public string ValorApresentacao { get; set; } = "";
        public string ValorDetalheApresentacao { get; set; } = "";
        public string TextoBotaoEstado { get; set; } = "";
        /// <summary>
        /// Colours are plain "#RRGGBB" strings handed to the view as text; the defaults give a
        /// white row with a neutral grey status chip.
        /// </summary>
        public string FundoLinhaApresentacao { get; set; } = "#FFFFFF";
        public string CorEstadoApresentacao { get; set; } = "#111827";
        public string FundoEstadoApresentacao { get; set; } = "#E5E7EB";
        public string BordaEstadoApresentacao { get; set; } = "#CBD5E1";

        /// <summary>
        /// FixoTexto has no field; the GeradoAutomaticamente setter raises its change notification.
        /// </summary>
        public string FixoTexto => GeradoAutomaticamente ? "Sim" : "Não";

        public int Id
        {
            get => id;
            set { id = value; OnPropertyChanged(nameof(Id)); }
        }

        public int UtilizadorId
        {
            get => utilizadorId;
            set { utilizadorId = value; OnPropertyChanged(nameof(UtilizadorId)); }
        }

        public string Data
        {
            get => data;
            set { data = value; OnPropertyChanged(nameof(Data)); }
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

        public string Tipo
        {
            get => tipo;
            set { tipo = value; OnPropertyChanged(nameof(Tipo)); }
        }

        public string Metodo
        {
            get => metodo;
            set { metodo = value; OnPropertyChanged(nameof(Metodo)); }
        }

        public string Estado
        {
            get => estado;
            set { estado = value; OnPropertyChanged(nameof(Estado)); }
        }

        public bool Pago
        {
            get => pago;
            set { pago = value; OnPropertyChanged(nameof(Pago)); }
        }

        public string Referencia
        {
            get => referencia;
            set { referencia = value; OnPropertyChanged(nameof(Referencia)); }
        }

        public string Observacoes
        {
            get => observacoes;
            set { observacoes = value; OnPropertyChanged(nameof(Observacoes)); }
        }

        public bool GeradoAutomaticamente
        {
            get => geradoAutomaticamente;
            set
            {
                geradoAutomaticamente = value;
                OnPropertyChanged(nameof(GeradoAutomaticamente));
                // FixoTexto is computed from this flag, so it must be re-announced or the bound
                // "Sim"/"Não" text would go stale.
                OnPropertyChanged(nameof(FixoTexto));
            }
        }

        public int? DespesaFixaId
        {
            get => despesaFixaId;
            set { despesaFixaId = value; OnPropertyChanged(nameof(DespesaFixaId)); }
        }

        public string CicloReferencia
        {
            get => cicloReferencia;
            set { cicloReferencia = value; OnPropertyChanged(nameof(CicloReferencia)); }
        }

        public int? CartaoId
        {
            get => cartaoId;
            set { cartaoId = value; OnPropertyChanged(nameof(CartaoId)); }
        }

        public string CartaoNome
        {
            get => cartaoNome;
            set { cartaoNome = value; OnPropertyChanged(nameof(CartaoNome)); }
        }

        public bool EditadoManualmente
        {
            get => editadoManualmente;
            set { editadoManualmente = value; OnPropertyChanged(nameof(EditadoManualmente)); }
        }

        public string DataUltimaEdicao
        {
            get => dataUltimaEdicao;
            set { dataUltimaEdicao = value; OnPropertyChanged(nameof(DataUltimaEdicao)); }
        }

        public string CaminhoFatura
        {
            get => caminhoFatura;
            set
            {
                // Null is stored as "", so TemFatura never sees null. The three computed
                // properties that read the path are announced after it.
                caminhoFatura = value ?? "";
                OnPropertyChanged(nameof(CaminhoFatura));
                OnPropertyChanged(nameof(TemFatura));
                OnPropertyChanged(nameof(IconeFatura));
                OnPropertyChanged(nameof(MostrarBotaoFatura));
            }
        }

        public string NomeFatura
        {
            get => nomeFatura;
            set
            {
                nomeFatura = value ?? "";
                OnPropertyChanged(nameof(NomeFatura));
            }
        }

        public bool AssociadaADivida
        {
            get => associadaADivida;
            set
            {
                // The debt link decides PodeGerirFatura, MostrarBotaoFatura and
                // MostrarBadgeDivida, so all three are raised with it.
                associadaADivida = value;
                OnPropertyChanged(nameof(AssociadaADivida));
                OnPropertyChanged(nameof(PodeGerirFatura));
                OnPropertyChanged(nameof(MostrarBotaoFatura));
                OnPropertyChanged(nameof(MostrarBadgeDivida));
            }
        }

        public int NumeroComprovativos
        {
            get => numeroComprovativos;
            set
            {
                // The count drives TemComprovativos, its text form and the button visibility,
                // which are all re-announced here.
                numeroComprovativos = value;
                OnPropertyChanged(nameof(NumeroComprovativos));
                OnPropertyChanged(nameof(TemComprovativos));
                OnPropertyChanged(nameof(NumeroComprovativosTexto));
                OnPropertyChanged(nameof(MostrarBotaoFatura));
            }
        }

        public bool EhPagamentoCartaoCredito
        {
            get
            {
                // A null Referencia counts as empty. Surrounding spaces and letter case are
                // ignored, so "  pagamentocartaocredito:12 " is a card payment.
                var referenciaNormalizada = (Referencia ?? "").Trim();
                return referenciaNormalizada.StartsWith("PagamentoCartaoCredito:", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The card id is parsed from the text after the prefix. For example,
        /// "PagamentoCartaoCredito: 7" gives 7, while "PagamentoCartaoCredito:abc" or a reference
        /// without the prefix gives null.
        /// </summary>
        public int? CartaoPagamentoCreditoId
        {
            get
            {
                var referenciaNormalizada = (Referencia ?? "").Trim();
                string prefixo = "PagamentoCartaoCredito:";
                if (!referenciaNormalizada.StartsWith(prefixo, StringComparison.OrdinalIgnoreCase))
                    return null;

                // Substring is safe because the prefix check above guarantees the string is at
                // least as long as the prefix.
                var restoReferencia = referenciaNormalizada.Substring(prefixo.Length).Trim();
                if (int.TryParse(restoReferencia, out int cartaoId))
                    return cartaoId;

                return null;
            }
        }

        public bool MostrarIconePagamentoCartaoCredito
        {
            get
            {
                // The badge needs AssociadaADivida and the button needs it false, so those two
                // never show together. The card icon excludes both, so at most one of the three
                // indicators is true at a time.
                return EhPagamentoCartaoCredito && !MostrarBotaoFatura && !MostrarBadgeDivida;
            }
        }

        public string DataReferenciaCiclo
        {
            get => dataReferenciaCiclo;
            // Like the other date and invoice setters, null is normalised to "" so readers only
            // deal with empty strings.
            set { dataReferenciaCiclo = value ?? ""; OnPropertyChanged(nameof(DataReferenciaCiclo)); }
        }

        public string DataPagamentoReal
        {
            get => dataPagamentoReal;
            set { dataPagamentoReal = value ?? ""; OnPropertyChanged(nameof(DataPagamentoReal)); }
        }

        public bool PagaAntecipadamente
        {
            get => pagaAntecipadamente;
            set { pagaAntecipadamente = value; OnPropertyChanged(nameof(PagaAntecipadamente)); }
        }

        public string DataApresentacao
        {
            // An empty or whitespace override falls back to Data. Setting "" or "   " reverts the
            // display to the raw date.
            get => string.IsNullOrWhiteSpace(dataApresentacao) ? Data : dataApresentacao;
            set { dataApresentacao = value ?? ""; OnPropertyChanged(nameof(DataApresentacao)); }
        }

        public string DescricaoApresentacao
        {
            // The same fallback applies as for DataApresentacao, here onto Descricao.
            get => string.IsNullOrWhiteSpace(descricaoApresentacao) ? Descricao : descricaoApresentacao;
            set { descricaoApresentacao = value ?? ""; OnPropertyChanged(nameof(DescricaoApresentacao)); }
        }

        public bool Previsto
        {
            get => previsto;
            set { previsto = value; OnPropertyChanged(nameof(Previsto)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Callers pass nameof explicitly instead of relying on CallerMemberName, which lets one
        /// setter notify other property names.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string nome = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));

        // UI dos comprovativos
        public bool PodeGerirFatura => !AssociadaADivida;

        /// <summary>
        /// This flag notifies only itself; none of the computed receipt properties read it.
        /// </summary>
        public bool ComprovativoDispensado
        {
            get => comprovativoDispensado;
            set
            {
                comprovativoDispensado = value;
                OnPropertyChanged(nameof(ComprovativoDispensado));
            }
        }

        /// <summary>
        /// A count of zero or less counts as having no receipts.
        /// </summary>
        public bool TemComprovativos => NumeroComprovativos > 0;

        public string NumeroComprovativosTexto => NumeroComprovativos.ToString();

        /// <summary>
        /// The button shows only with at least one receipt and no debt link. With
        /// NumeroComprovativos 2 and no debt it is true; with the same count and a debt link it is
        /// false and the badge appears instead.
        /// </summary>
        public bool MostrarBotaoFatura => TemComprovativos && !AssociadaADivida;

        public bool MostrarBadgeDivida => AssociadaADivida;

        public bool TemFatura
        {
            get
            {
                // The path is checked on disk at every read, so the result can change without any
                // notification if the file appears or disappears. A blank path returns false
                // before File.Exists is called.
                return !string.IsNullOrWhiteSpace(CaminhoFatura) && File.Exists(CaminhoFatura);
            }
        }

        /// <summary>
        /// The eye glyph appears only while TemFatura holds; otherwise the icon text is empty.
        /// </summary>
        public string IconeFatura => TemFatura ? "👁" : "";
    }
}
