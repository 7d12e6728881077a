namespace GestaoFinanceira
{
    public class MoedaItem
    {
        public string Codigo { get; set; } = "";
        public string Nome { get; set; } = "";
        public string Simbolo { get; set; } = "";
        public string Display => $"{Codigo} - {Nome} ({Simbolo})";
    }
}
