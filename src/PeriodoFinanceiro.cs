using System;

namespace GestaoFinanceira
{
    public class PeriodoFinanceiro
    {
        public string Nome { get; set; } = "";
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }

        // O ciclo que contém a data: do dia de início de um mês ao dia anterior ao de início do mês seguinte
        // (o dia passa ao último do mês quando o mês é mais curto), como a ConfiguracaoInicialWindow o mostra.
        public static PeriodoFinanceiro ObterCiclo(int diaInicioCiclo, DateTime data)
        {
            int dia = Math.Clamp(diaInicioCiclo, 1, 31);

            DateTime InicioNoMes(DateTime mes) =>
                new DateTime(mes.Year, mes.Month, Math.Min(dia, DateTime.DaysInMonth(mes.Year, mes.Month)));

            DateTime mesAtual = new DateTime(data.Year, data.Month, 1);
            DateTime inicio = data.Date >= InicioNoMes(mesAtual) ? InicioNoMes(mesAtual) : InicioNoMes(mesAtual.AddMonths(-1));
            DateTime fim = InicioNoMes(new DateTime(inicio.Year, inicio.Month, 1).AddMonths(1)).AddDays(-1);

            return new PeriodoFinanceiro
            {
                Nome = $"{inicio:dd/MM/yyyy} - {fim:dd/MM/yyyy}",
                DataInicio = inicio,
                DataFim = fim
            };
        }
    }
}
