using System;

namespace GestaoFinanceira
{
    public class PeriodoFinanceiro
    {
        public string Nome { get; set; } = "";
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
    }
}
