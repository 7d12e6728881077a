/*
 * Holds one partially paid expense for a dashboard as a plain mutable record, pairing raw amounts
 * with ready-made display strings and labels.
 */
namespace GestaoFinanceira
{
    public class DashboardPagamentoParcialItem
    {
        public int DespesaId { get; set; }
        /// <summary>
        /// Each string property starts as an empty string rather than null, so a view bound to an
        /// unfilled item shows blank text.
        /// </summary>
        public string Descricao { get; set; } = "";
        public string Categoria { get; set; } = "";
        public string Data { get; set; } = "";
        public string Subtitulo { get; set; } = "";

        /// <summary>
        /// Nothing here derives or checks these amounts, so ValorFalta and PercentagemPaga match
        /// ValorTotal and ValorPago only if the caller sets them together.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorFalta { get; set; }
        public double PercentagemPaga { get; set; }

        /// <summary>
        /// These texts are separate from the numeric fields and do not change when those change.
        /// </summary>
        public string ValorTotalVisual { get; set; } = "";
        public string ValorPagoVisual { get; set; } = "";
        public string ValorFaltaVisual { get; set; } = "";
        public string PercentagemPagaTexto { get; set; } = "";
        public string BadgeTexto { get; set; } = "";

        public string LabelTotal { get; set; } = "";
        public string LabelPago { get; set; } = "";
        public string LabelFalta { get; set; } = "";
        public string LabelEmPagamento { get; set; } = "";

        public string TextoVerDetalhes { get; set; } = "";
        public string TextoPagarRestante { get; set; } = "";
    }
}
