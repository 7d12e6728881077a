/*
 * A plain settable holder pairing Id, Nome and Tipo with a Selecionado flag, with both strings
 * empty by default.
 */
namespace GestaoFinanceira
{
    public class CartaoHabitacaoOpcao
    {
        public int Id { get; set; }

        public string Nome { get; set; } = "";

        public string Tipo { get; set; } = "";

        public bool Selecionado { get; set; }
    }
}
