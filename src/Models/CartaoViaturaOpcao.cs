/*
 * Plain holder of an id, a name and a type, with a selected flag.
 */
namespace GestaoFinanceira
{
    public class CartaoViaturaOpcao
    {
        public int Id { get; set; }
        public string Nome { get; set; } = "";
        public string Tipo { get; set; } = "";
        public bool Selecionado { get; set; }
    }
}
