using System.Globalization;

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
                decimal falta = Converter(ValorTotal) - Converter(ValorPago);

                if (falta < 0)
                    falta = 0;

                return falta.ToString("F2", CultureInfo.InvariantCulture) + " €";
            }
        }

        public string ResumoDivida =>
            string.IsNullOrWhiteSpace(Entidade) ? Descricao : $"{Descricao} • {Entidade}";

        private static decimal Converter(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return 0;

            texto = texto
                .Replace("€", "")
                .Replace(" ", "")
                .Replace(",", ".");

            if (decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valor))
                return valor;

            return 0;
        }
    }
}
