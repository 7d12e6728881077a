/*
 * One planned instalment of a debt, numbered within it. It holds the expected and paid amounts,
 * the due and payment dates, a proof file path and creation and edit dates, all as text.
 */
namespace GestaoFinanceira.Models
{
    public class DividaPrestacaoPlaneada
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }
        public int DividaId { get; set; }

        public int NumeroPrestacao { get; set; }

        public string DataPrevista { get; set; } = "";
        public string ValorPrevisto { get; set; } = "";
        public string ValorPago { get; set; } = "";

        /// <summary>
        /// A new instance starts as "pending".
        /// </summary>
        public string Estado { get; set; } = "pending";

        public string ComprovativoCaminho { get; set; } = "";

        public string DataPagamento { get; set; } = "";

        public string DataCriacao { get; set; } = "";
        public string DataUltimaEdicao { get; set; } = "";
    }
}
