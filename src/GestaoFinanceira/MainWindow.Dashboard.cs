/*
 * Fills the dashboard tab from one DashboardService snapshot of the current cycle, with every
 * amount formatted in the user's currency. The savings figure and the responsibilities line come
 * from their own services instead of the snapshot. The movement buttons call Calcular again on
 * each click, so the windows they open show the data as it is at that moment.
 */
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarDashboard()
        {
            DashboardSnapshot dashboard = DashboardService.Calcular(utilizador, periodoAtual);

            TxtDashRecebido.Text = MoedaService.FormatarMoeda(dashboard.TotalRecebimentos, utilizador);
            TxtDashDespesas.Text = MoedaService.FormatarMoeda(dashboard.TotalDespesas, utilizador);
            TxtDashSaldo.Text = MoedaService.FormatarMoeda(dashboard.Saldo, utilizador);
            TxtDashPagamentosEfetuados.Text = MoedaService.FormatarMoeda(dashboard.TotalPagamentosEfetuados, utilizador);
            TxtDashPagamentosPendentes.Text = MoedaService.FormatarMoeda(dashboard.TotalPagamentosPendentes, utilizador);
            TxtDashPorReceber.Text = MoedaService.FormatarMoeda(dashboard.TotalPorReceber, utilizador);
            TxtDashDividas.Text = MoedaService.FormatarMoeda(dashboard.TotalDividas, utilizador);
            TxtDashVendas.Text = MoedaService.FormatarMoeda(dashboard.TotalVendas, utilizador);
            // Savings come from the active savings goals through ObjetivoPoupancaService, not from
            // the cycle snapshot.
            TxtDashPoupanca.Text = MoedaService.FormatarMoeda(
                ObjetivoPoupancaService.ObterTotalPoupancaAtualAtiva(utilizador.Id), utilizador);

            var responsabilidadesAtivas = ResponsabilidadeService.ObterAtivas(utilizador, periodoAtual);
            // Shows the count, then the formatted sum. For example, three active responsibilities
            // of 50, 20 and 30 show as 3 · followed by 100 in the user's currency.
            TxtDashResponsabilidades.Text = $"{responsabilidadesAtivas.Count} · " +
                MoedaService.FormatarMoeda(responsabilidadesAtivas.Sum(r => r.Valor), utilizador);
        }

        // "Período: …", a forma que as janelas de movimentos traduzem.
        private string PeriodoTexto => $"{TraducaoService.Texto("Txt_Periodo")}: {periodoAtual.Nome}";

        private void BtnCalendarioCiclo_Click(object sender, RoutedEventArgs e)
        {
            // The calendar receives the cycle, the payments built by CriarPagamentosCalendario and
            // the user id.
            new CalendarioCicloWindow(periodoAtual, CriarPagamentosCalendario(), utilizador.Id) { Owner = this }.ShowDialog();
        }

        private void BtnMovimentosRecentes_Click(object sender, RoutedEventArgs e)
        {
            // Recalculating here, instead of reusing the totals shown on the tab, means changes
            // made since the last reload appear in the list.
            new MovimentosRecentesWindow(DashboardService.Calcular(utilizador, periodoAtual).Movimentos, PeriodoTexto) { Owner = this }.ShowDialog();
        }

        private void BtnMovimentosPorMetodo_Click(object sender, RoutedEventArgs e)
        {
            new MovimentosPorMetodoWindow(DashboardService.Calcular(utilizador, periodoAtual).Movimentos, PeriodoTexto) { Owner = this }.ShowDialog();
        }
    }
}
