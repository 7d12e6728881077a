/*
 * Builds one DashboardSnapshot per call by reading every receipt, expense, sale and debt of the
 * user from their services. Each in-cycle entry adds to the running totals and also becomes a
 * MovimentoRecente, so the totals and the movement list come from the same filter. Paid partial
 * payments are summed once into a lookup before the expense loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    // Os números do dashboard de um ciclo e os seus movimentos (recebimentos, despesas e vendas do ciclo).
    // Recebimentos e despesas contam pela data de referência do ciclo (ou pela data, se não a tiverem); vendas pela data da venda.
    public static class DashboardService
    {
        // Recebido: recebimentos "received"; por receber: "pending".
        // Despesas: todas as do ciclo; efetuado: as pagas e a parte já paga das parciais
        // (pagamentos parciais "paid" da DespesaPagamentoParcialService); pendente: o resto.
        // Vendas: as vendidas no ciclo. Saldo: recebido + vendas - pagamentos efetuados.
        // Dívidas: o valor em falta das dívidas ainda não liquidadas, seja qual for o ciclo.
        public static DashboardSnapshot Calcular(Utilizador utilizador, PeriodoFinanceiro periodo)
        {
            // CicloReferencia is the year-month of the cycle start, so a cycle that starts late in
            // one month is keyed by that month, not by the month it ends in.
            var snapshot = new DashboardSnapshot
            {
                DataInicio = periodo.DataInicio,
                DataFim = periodo.DataFim,
                DataSnapshot = DateTime.Now,
                CicloReferencia = periodo.DataInicio.ToString("yyyy-MM", CultureInfo.InvariantCulture),
                NomePeriodo = periodo.Nome
            };

            // Each movement keeps its parsed date beside it because its own date is a dd/MM/yyyy
            // string, which would not sort chronologically.
            var movimentos = new List<(DateTime Data, MovimentoRecente Movimento)>();

            foreach (Recebimento recebimento in RecebimentoService.ObterRecebimentos(utilizador.Id))
            {
                DateTime? data = ObterData(recebimento.DataReferenciaCiclo, recebimento.Data);
                // Only entries that Contem accepts go on, and data!.Value below assumes that an
                // accepted date was parsed.
                if (!periodo.Contem(data))
                    continue;

                decimal valor = MoedaService.ObterValorDecimal(recebimento.Valor);
                string estado = Normalizar(recebimento.Estado);

                // States other than received and pending add to no total, but the entry is still
                // listed as a movement.
                if (estado == AppCodes.EstadoRecebido)
                    snapshot.TotalRecebimentos += valor;
                else if (estado == AppCodes.EstadoPendente)
                    snapshot.TotalPorReceber += valor;

                movimentos.Add((data!.Value, CriarMovimento(data.Value, AppCodes.TipoRecebimento, recebimento.Descricao,
                    recebimento.Categoria, recebimento.Origem, estado, valor, recebimento.Metodo, false, utilizador)));
            }

            // Paid partial payments are summed per expense id: two paid parts of 30 and 20 on
            // expense 7 give 7 → 50. Parts in any other state are ignored.
            Dictionary<int, decimal> pagoPorDespesa = DespesaPagamentoParcialService.ObterPorUtilizador(utilizador.Id)
                .Where(p => Normalizar(p.Estado) == AppCodes.EstadoPago)
                .GroupBy(p => p.DespesaId)
                .ToDictionary(g => g.Key, g => g.Sum(p => MoedaService.ObterValorDecimal(p.Valor)));

            foreach (Despesa despesa in DespesaService.ObterDespesas(utilizador.Id))
            {
                DateTime? data = ObterData(despesa.DataReferenciaCiclo, despesa.Data);
                if (!periodo.Contem(data))
                    continue;

                decimal valor = MoedaService.ObterValorDecimal(despesa.Valor);
                string estado = Normalizar(despesa.Estado);

                // A partial expense of 100 with 50 paid gives pago 50 and 50 pending; with 120
                // paid it is capped at 100, leaving 0 pending. Paid expenses count in full, and
                // any other state counts 0 paid.
                decimal pago = estado == AppCodes.EstadoPago ? valor
                    : estado == AppCodes.EstadoParcial ? Math.Min(valor, pagoPorDespesa.GetValueOrDefault(despesa.Id))
                    : 0m;

                // A liquidação de um cartão de crédito paga compras que já contam: fica só nos movimentos.
                if (!despesa.EhPagamentoCartaoCredito)
                {
                    // For every counted expense, TotalDespesas equals the paid part plus the
                    // pending part.
                    snapshot.TotalDespesas += valor;
                    snapshot.TotalPagamentosEfetuados += pago;
                    snapshot.TotalPagamentosPendentes += valor - pago;
                }

                movimentos.Add((data!.Value, CriarMovimento(data.Value, AppCodes.TipoDespesa, despesa.Descricao,
                    despesa.Categoria, despesa.Destino, estado, valor, despesa.Metodo, estado == AppCodes.EstadoParcial, utilizador)));
            }

            foreach (Venda venda in VendaService.ObterVendas(utilizador.Id))
            {
                // Sales are placed in a cycle by DataVenda alone.
                DateTime? data = ObterData(venda.DataVenda, "");
                if (!periodo.Contem(data))
                    continue;

                decimal valor = MoedaService.ObterValorDecimal(venda.PrecoVenda);
                string estado = Normalizar(venda.Estado);

                // Only sales in the sold state add to TotalVendas, while all in-cycle sales are
                // listed.
                if (estado == AppCodes.EstadoVendida)
                    snapshot.TotalVendas += valor;

                movimentos.Add((data!.Value, CriarMovimento(data.Value, AppCodes.TipoVenda, venda.Descricao,
                    venda.Categoria, venda.Comprador, estado, valor, venda.Metodo, false, utilizador)));
            }

            // ValorEmFalta is text with two decimals and a euro sign, so it is parsed back to a
            // decimal here.
            snapshot.TotalDividas = DividaService.ObterDividas(utilizador.Id)
                .Where(d => Normalizar(d.Estado) != AppCodes.EstadoLiquidada)
                .Sum(d => MoedaService.ObterValorDecimal(d.ValorEmFalta));

            // For example, 1000 received plus 200 in sales minus 700 paid gives 500. Amounts still
            // pending on either side do not move it.
            snapshot.Saldo = snapshot.TotalRecebimentos + snapshot.TotalVendas - snapshot.TotalPagamentosEfetuados;
            // Movements are listed newest first. OrderByDescending is stable, so movements on the
            // same day keep the order receipts, expenses, sales.
            snapshot.Movimentos = movimentos.OrderByDescending(m => m.Data).Select(m => m.Movimento).ToList();

            return snapshot;
        }

        /// <summary>
        /// Builds one display row, with the date as dd/MM/yyyy and the value formatted in the
        /// user's currency.
        /// </summary>
        private static MovimentoRecente CriarMovimento(DateTime data, string tipo, string descricao, string categoria,
            string origemDestino, string estado, decimal valor, string metodo, bool parcial, Utilizador utilizador)
        {
            return new MovimentoRecente
            {
                Data = data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                Tipo = tipo,
                Descricao = descricao,
                Categoria = categoria,
                OrigemDestino = origemDestino,
                Estado = estado,
                Valor = MoedaService.FormatarMoeda(valor, utilizador),
                Metodo = metodo,
                TemPagamentoParcial = parcial
            };
        }

        private static DateTime? ObterData(string dataReferencia, string data)
        {
            // The cycle reference date wins, and the plain date is used only when the reference is
            // null, empty or whitespace.
            return PeriodoFinanceiro.LerData(string.IsNullOrWhiteSpace(dataReferencia) ? data : dataReferencia);
        }

        /// <summary>
        /// Null becomes empty, and surrounding spaces and letter case are ignored, so state codes
        /// compare exactly.
        /// </summary>
        private static string Normalizar(string? estado) => (estado ?? "").Trim().ToLowerInvariant();
    }
}
