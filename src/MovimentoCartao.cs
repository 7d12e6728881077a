/*
 * Holds one card transaction as strings, with raw fields next to display forms for status and
 * amount. Every string starts empty rather than null.
 */
namespace GestaoFinanceira
{
    public class MovimentoCartao
    {
        public string Data { get; set; } = "";
        public string TipoMovimento { get; set; } = "";
        public string Descricao { get; set; } = "";
        public string Categoria { get; set; } = "";
        public string Metodo { get; set; } = "";
        public string Estado { get; set; } = "";
        public string Valor { get; set; } = "";
        /// <summary>
        /// Set by whoever fills the row, since nothing here derives it from Estado or Valor.
        /// </summary>
        public bool TemPagamentoParcial { get; set; }
        public string EstadoVisual { get; set; } = "";
        public string EstadoBadgeTipo { get; set; } = "";
        public string ValorVisual { get; set; } = "";
        public string ValorSubtexto { get; set; } = "";
    }
}
