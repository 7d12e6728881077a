/*
 * Flat record for one responsibility item on the mobile side. Every display value, including dates
 * and the amount, is held as preformatted text. Strings start empty rather than null.
 */
namespace GestaoFinanceira.Mobile.Models
{
    public class MobileResponsabilidadeDto
    {
        public int OrigemId { get; set; }

        public string Tipo { get; set; } = "";
        public string Titulo { get; set; } = "";
        public string Descricao { get; set; } = "";
        public string DataTitulo { get; set; } = "";
        public string DataLimite { get; set; } = "";
        public string Valor { get; set; } = "";
        public string Estado { get; set; } = "";
        public string Prioridade { get; set; } = "";
        public string Badge { get; set; } = "";
        /// <summary>
        /// These display defaults apply until the producer assigns a colour or icon. CorPrincipal
        /// and FundoIcone hold hex colour strings.
        /// </summary>
        public string CorPrincipal { get; set; } = "#2563EB";
        public string FundoIcone { get; set; } = "#EFF6FF";
        public string Icone { get; set; } = "•";

        public string OrigemTipo { get; set; } = "";

        public bool PodeAnexarComprovativo { get; set; } = false;
    }
}
