/*
 * Pairs an optional source ViaturaDocumento with ready-made display strings, each of which starts
 * as an empty string rather than null.
 */
namespace GestaoFinanceira
{
    public class ViaturaDocumentoListaItem
    {
        /// <summary>
        /// Nullable, so an item can exist without a source document, and readers must check it
        /// before use.
        /// </summary>
        public Models.ViaturaDocumento? DocumentoOrigem { get; set; }

        public string TipoVisual { get; set; } = "";

        public string TituloVisual { get; set; } = "";

        public string DetalheVisual { get; set; } = "";

        public string DataDocumentoVisual { get; set; } = "";

        public string DataValidadeVisual { get; set; } = "";

        public string ValorVisual { get; set; } = "";
    }
}
