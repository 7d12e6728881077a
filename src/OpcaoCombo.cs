/*
 * Pairs a code with display text; the constructor sets both, and both remain publicly settable
 * afterwards.
 */
using System.Windows;
using System.Windows.Controls;


namespace GestaoFinanceira
{
    public class OpcaoCombo
    {
        public string Codigo { get; set; }
        public string Texto { get; set; }

        public OpcaoCombo(string codigo, string texto)
        {
            Codigo = codigo;
            Texto = texto;
        }
    }
}
