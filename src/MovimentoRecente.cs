/*
 * Holds one recent transaction as strings, like the card row but with DataVisual and OrigemDestino
 * added and the kind named Tipo. Every string starts empty rather than null.
 */
namespace GestaoFinanceira
{
    public class MovimentoRecente
    {
        public string Data { get; set; } = "";
        /// <summary>
        /// Kept apart from Data, and nothing here keeps the two in step.
        /// </summary>
        public string DataVisual { get; set; } = "";
        public string Tipo { get; set; } = "";
        public string Descricao { get; set; } = "";
        public string Categoria { get; set; } = "";
        public string OrigemDestino { get; set; } = "";
        public string Estado { get; set; } = "";
        public string Valor { get; set; } = "";
        public string Metodo { get; set; } = "";
        public bool TemPagamentoParcial { get; set; }
        public string EstadoVisual { get; set; } = "";
        public string EstadoBadgeTipo { get; set; } = "";
        public string ValorVisual { get; set; } = "";
        public string ValorSubtexto { get; set; } = "";
    }
}
