using System;
using System.Globalization;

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

        // A data do dia do mês dentro do ciclo: no mês do início ou no seguinte (o dia passa ao último do mês quando
        // o mês é mais curto, sem sair do ciclo). É a data da linha de um recebimento ou despesa fixa no ciclo.
        public DateTime DataDoDia(int dia)
        {
            DateTime NoMes(DateTime mes) =>
                new DateTime(mes.Year, mes.Month, Math.Min(Math.Clamp(dia, 1, 31), DateTime.DaysInMonth(mes.Year, mes.Month)));

            DateTime data = NoMes(DataInicio) >= DataInicio.Date ? NoMes(DataInicio) : NoMes(DataInicio.AddMonths(1));

            return data > DataFim.Date ? DataFim.Date : data;
        }

        // Se a data de um registo (texto dd/MM/yyyy, como as janelas a guardam, ou yyyy-MM-dd) cai dentro do ciclo.
        public bool Contem(string? data)
        {
            return DateTime.TryParseExact(
                       data?.Trim(),
                       new[] { "dd/MM/yyyy", "yyyy-MM-dd", "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss" },
                       CultureInfo.InvariantCulture,
                       DateTimeStyles.None,
                       out DateTime dia)
                   && Contem(dia);
        }

        public bool Contem(DateTime? data)
        {
            return data.HasValue && data.Value.Date >= DataInicio.Date && data.Value.Date <= DataFim.Date;
        }

        // A data de um movimento guardada como texto (dd/MM/yyyy, d/M/yyyy ou yyyy-MM-dd); null se não se lê.
        public static DateTime? LerData(string? texto)
        {
            return DateTime.TryParseExact((texto ?? "").Trim(), new[] { "dd/MM/yyyy", "d/M/yyyy", "yyyy-MM-dd" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data) ? data : null;
        }
    }
}
