/*
 * One paid instalment of a debt: payment date and amount as text, plus the stored path and
 * original name of its receipt file. DataCriacao may be null.
 */
namespace GestaoFinanceira
{
    public class DividaPrestacaoPaga
    {
        public int Id { get; set; }
        public int DividaId { get; set; }
        public int UtilizadorId { get; set; }
        public int NumeroPrestacao { get; set; }
        public string DataPagamento { get; set; } = "";
        public string ValorPago { get; set; } = "";
        public string CaminhoComprovativo { get; set; } = "";
        public string NomeComprovativoOriginal { get; set; } = "";
        public string? DataCriacao { get; set; }
    }
}
