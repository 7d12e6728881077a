/*
 * Debt record whose amounts and dates are kept as text, with two read-only properties that derive
 * display values.
 */
using System.Globalization;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public class Divida
    {
        public int Id { get; set; }
        public string Descricao { get; set; } = "";
        public string Entidade { get; set; } = "";
        public string ValorTotal { get; set; } = "";
        public string ValorPago { get; set; } = "";
        public string DataInicio { get; set; } = "";
        public string DataLimite { get; set; } = "";
        public string Estado { get; set; } = "";
        public string Observacoes { get; set; } = "";
        public bool TemPrestacaoMensal { get; set; }
        public string ValorPrestacaoMensal { get; set; } = "";
        public int DiaPrestacao { get; set; }
        public string UltimoPagamento { get; set; } = "";

        public string ValorEmFalta
        {
            get
            {
                // A total of 500 with 600 paid gives −100, which is clamped to 0 below, so an
                // overpaid debt shows nothing owed.
                decimal falta = MoedaService.ObterValorDecimal(ValorTotal) - MoedaService.ObterValorDecimal(ValorPago);

                if (falta < 0)
                    falta = 0;

                // F2 with the invariant culture always uses a dot, so 150.5 becomes "150.50 €".
                return falta.ToString("F2", CultureInfo.InvariantCulture) + " €";
            }
        }

        /// <summary>
        /// The entity is appended after a bullet only when it is not blank.
        /// </summary>
        public string ResumoDivida =>
            string.IsNullOrWhiteSpace(Entidade) ? Descricao : $"{Descricao} • {Entidade}";
    }
}
