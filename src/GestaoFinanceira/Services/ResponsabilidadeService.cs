using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    // Uma responsabilidade do ciclo: despesa por pagar, prestação de dívida ou cartão de crédito com valor a pagar.
    public class ResponsabilidadeCiclo
    {
        public const string TipoDespesa = AppCodes.TipoDespesa;
        public const string TipoDivida = "debt";
        public const string TipoCartaoCredito = AppCodes.TipoCartaoCredito;

        public string Chave { get; set; } = "";
        public string Tipo { get; set; } = "";
        public int OrigemId { get; set; }
        public string Titulo { get; set; } = "";
        public DateTime Data { get; set; }
        public decimal Valor { get; set; }
        public string ValorTexto { get; set; } = "";
        public string Estado { get; set; } = AppCodes.EstadoPendente;
        public ResponsabilidadeConfirmadaItem? Confirmacao { get; set; }

        public bool Confirmada => Confirmacao != null;
        public string DataTexto => Data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

        public string TipoTexto => TraducaoService.Texto(Tipo == TipoDespesa ? "Responsabilidades_Tipo_Despesa"
            : Tipo == TipoDivida ? "Responsabilidades_Tipo_Divida" : "Metodo_CartaoCredito");

        public string EstadoTexto => TraducaoService.Texto(Estado == AppCodes.EstadoParcial ? "Estado_Parcial" : "Estado_Pendente");
    }

    public static class ResponsabilidadeService
    {
        // O ciclo guarda-se pelo mês em que começa, como no DashboardSnapshot.
        public static string ObterCicloReferencia(PeriodoFinanceiro periodo) =>
            periodo.DataInicio.ToString("yyyy-MM", CultureInfo.InvariantCulture);

        // As responsabilidades do ciclo, cada uma marcada com a sua confirmação (se a houver):
        // despesas pendentes e parciais do ciclo (pelo valor em falta), prestações de dívidas por liquidar que vencem
        // no ciclo (plano personalizado ou prestação mensal) e cartões de crédito com valor a pagar.
        public static List<ResponsabilidadeCiclo> ObterResponsabilidades(Utilizador utilizador, PeriodoFinanceiro periodo)
        {
            var lista = new List<ResponsabilidadeCiclo>();

            Dictionary<int, decimal> pagoPorDespesa = DespesaPagamentoParcialService.ObterPorUtilizador(utilizador.Id)
                .Where(p => Normalizar(p.Estado) == AppCodes.EstadoPago)
                .GroupBy(p => p.DespesaId)
                .ToDictionary(g => g.Key, g => g.Sum(p => MoedaService.ObterValorDecimal(p.Valor)));

            foreach (Despesa despesa in DespesaService.ObterDespesas(utilizador.Id))
            {
                string estado = Normalizar(despesa.Estado);
                DateTime? data = ObterData(string.IsNullOrWhiteSpace(despesa.DataReferenciaCiclo) ? despesa.Data : despesa.DataReferenciaCiclo);

                if ((estado != AppCodes.EstadoPendente && estado != AppCodes.EstadoParcial) || !periodo.Contem(data))
                    continue;

                decimal valor = MoedaService.ObterValorDecimal(despesa.Valor);
                if (estado == AppCodes.EstadoParcial)
                    valor = Math.Max(0m, valor - pagoPorDespesa.GetValueOrDefault(despesa.Id));

                lista.Add(Criar(ResponsabilidadeCiclo.TipoDespesa, despesa.Id, $"despesa:{despesa.Id}", despesa.Descricao, data!.Value, valor, estado));
            }

            foreach (Divida divida in DividaService.ObterDividas(utilizador.Id))
            {
                if (Normalizar(divida.Estado) == AppCodes.EstadoLiquidada)
                    continue;

                var prestacoes = DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id)
                    .Where(p => Normalizar(p.Estado) != AppCodes.EstadoPago)
                    .Select(p => (Data: ObterData(p.DataPrevista), Valor: MoedaService.ObterValorDecimal(p.ValorPrevisto)))
                    .ToList();

                // A prestação mensal só vence entre o início e a data limite da dívida, e a do ciclo está feita
                // quando uma prestação da dívida foi paga dentro dele.
                DateTime? diaPrestacao = DiaNoCiclo(divida.DiaPrestacao, periodo);

                if (prestacoes.Count == 0 && divida.TemPrestacaoMensal
                    && diaPrestacao >= (ObterData(divida.DataInicio) ?? DateTime.MinValue)
                    && diaPrestacao <= (ObterData(divida.DataLimite) ?? DateTime.MaxValue)
                    && !DividaPrestacaoService.ObterPrestacoesDaDivida(divida.Id).Any(p => periodo.Contem(ObterData(p.DataPagamento))))
                    prestacoes.Add((diaPrestacao, MoedaService.ObterValorDecimal(divida.ValorPrestacaoMensal)));

                foreach (var prestacao in prestacoes.Where(p => periodo.Contem(p.Data)))
                {
                    lista.Add(Criar(ResponsabilidadeCiclo.TipoDivida, divida.Id, $"divida:{divida.Id}:{prestacao.Data:yyyy-MM-dd}",
                        divida.Descricao, prestacao.Data!.Value, prestacao.Valor, AppCodes.EstadoPendente));
                }
            }

            foreach (Cartao cartao in CartaoService.ObterCartoes(utilizador.Id))
            {
                decimal aPagar = MoedaService.ObterValorDecimal(cartao.PlafondTotal) - MoedaService.ObterValorDecimal(cartao.PlafondDisponivel);

                if (cartao.Ativo && cartao.EhCartaoCredito && aPagar > 0)
                {
                    lista.Add(Criar(ResponsabilidadeCiclo.TipoCartaoCredito, cartao.Id, $"cartao:{cartao.Id}", cartao.Apelido,
                        DiaNoCiclo(cartao.DiaPagamento, periodo) ?? periodo.DataFim, aPagar, AppCodes.EstadoPendente));
                }
            }

            var confirmadas = ResponsabilidadeConfirmacaoService.ObterConfirmadas(utilizador.Id, ObterCicloReferencia(periodo))
                .ToDictionary(c => c.ChaveResponsabilidade);

            foreach (ResponsabilidadeCiclo responsabilidade in lista)
            {
                responsabilidade.Confirmacao = confirmadas.GetValueOrDefault(responsabilidade.Chave);
                responsabilidade.ValorTexto = MoedaService.FormatarMoeda(responsabilidade.Valor, utilizador);
            }

            return lista.OrderBy(r => r.Data).ToList();
        }

        // As ativas (ainda não confirmadas neste ciclo): o seu número e valor vão para o dashboard, o simulador e o telemóvel.
        public static List<ResponsabilidadeCiclo> ObterAtivas(Utilizador utilizador, PeriodoFinanceiro periodo) =>
            ObterResponsabilidades(utilizador, periodo).Where(r => !r.Confirmada).ToList();

        private static ResponsabilidadeCiclo Criar(string tipo, int origemId, string chave, string titulo, DateTime data, decimal valor, string estado) =>
            new ResponsabilidadeCiclo { Tipo = tipo, OrigemId = origemId, Chave = chave, Titulo = titulo, Data = data, Valor = valor, Estado = estado };

        // O dia do mês dentro do ciclo (no mês do início ou no do fim; o dia passa ao último de um mês mais curto).
        private static DateTime? DiaNoCiclo(int dia, PeriodoFinanceiro periodo)
        {
            if (dia <= 0)
                return null;

            foreach (DateTime mes in new[] { periodo.DataInicio, periodo.DataFim })
            {
                var data = new DateTime(mes.Year, mes.Month, Math.Min(dia, DateTime.DaysInMonth(mes.Year, mes.Month)));
                if (periodo.Contem(data))
                    return data;
            }

            return null;
        }

        private static DateTime? ObterData(string texto) => PeriodoFinanceiro.LerData(texto);

        private static string Normalizar(string? estado) => (estado ?? "").Trim().ToLowerInvariant();
    }
}
