/*
 * Describes a currency by code, name and symbol and supplies the fixed list of eleven currencies
 * offered in initial setup and settings. Disponiveis builds a new list of new objects on each
 * read, so callers can change it, but two reads never share instances.
 */
namespace GestaoFinanceira
{
    public class MoedaItem
    {
        public string Codigo { get; set; } = "";
        public string Nome { get; set; } = "";
        /// <summary>
        /// Symbols repeat, since USD and CVE both use "$", so Codigo rather than Simbolo tells
        /// currencies apart.
        /// </summary>
        public string Simbolo { get; set; } = "";
        /// <summary>
        /// Built from the three fields on each read, so the EUR entry shows "EUR - Euro (€)".
        /// </summary>
        public string Display => $"{Codigo} - {Nome} ({Simbolo})";

        // As moedas que o programa oferece (configuração inicial e definições).
        public static List<MoedaItem> Disponiveis => new List<MoedaItem>
        {
            new MoedaItem { Codigo = "EUR", Nome = "Euro", Simbolo = "€" },
            new MoedaItem { Codigo = "USD", Nome = "Dólar americano", Simbolo = "$" },
            new MoedaItem { Codigo = "GBP", Nome = "Libra esterlina", Simbolo = "£" },
            new MoedaItem { Codigo = "BRL", Nome = "Real brasileiro", Simbolo = "R$" },
            new MoedaItem { Codigo = "CHF", Nome = "Franco suíço", Simbolo = "CHF" },
            new MoedaItem { Codigo = "JPY", Nome = "Iene japonês", Simbolo = "¥" },
            new MoedaItem { Codigo = "CAD", Nome = "Dólar canadiano", Simbolo = "C$" },
            new MoedaItem { Codigo = "AUD", Nome = "Dólar australiano", Simbolo = "A$" },
            new MoedaItem { Codigo = "AOA", Nome = "Kwanza angolano", Simbolo = "Kz" },
            new MoedaItem { Codigo = "MZN", Nome = "Metical moçambicano", Simbolo = "MT" },
            new MoedaItem { Codigo = "CVE", Nome = "Escudo cabo-verdiano", Simbolo = "$" }
        };
    }
}
