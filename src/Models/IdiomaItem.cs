/*
 * Pairs a language code with its display name; both start empty.
 */
namespace GestaoFinanceira.Models
{
    public class IdiomaItem
    {
        public string Codigo { get; set; } = "";
        public string Nome { get; set; } = "";
    }
}
