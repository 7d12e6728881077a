/*
 * Sale record with prices and dates kept as text. DashboardService places a sale in a cycle by
 * DataVenda and counts PrecoVenda only when Estado is the sold state.
 */
namespace GestaoFinanceira
{
    public class Venda
    {
        public int Id { get; set; }
        public string Descricao { get; set; } = "";
        public string Categoria { get; set; } = "";
        public string Comprador { get; set; } = "";
        public string PrecoVenda { get; set; } = "";
        public string CustoAquisicao { get; set; } = "";
        public string DataVenda { get; set; } = "";
        public string Metodo { get; set; } = "";
        public string Estado { get; set; } = "";
        public string Observacoes { get; set; } = "";
    }
}
