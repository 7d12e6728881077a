/*
 * Builds a statement for the displayed cycle and shows it in a preview window. The dashboard is
 * calculated once, and its movements have their type, category and state replaced in place by
 * translated text. The same movement objects then become the statement's list, next to totals
 * formatted in the user's currency.
 */
using System.Globalization;
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        // O extrato do ciclo mostrado: os totais do dashboard e os movimentos com tipo, categoria e estado já traduzidos,
        // como o RelatorioPdfGenerator os escreve.
        private void BtnVerExtrato_Click(object sender, RoutedEventArgs e)
        {
            // The snapshot is calculated fresh for the displayed cycle, and its movement objects
            // are rewritten below.
            DashboardSnapshot dashboard = DashboardService.Calcular(utilizador, periodoAtual);
            var tipoTexto = new TipoMovimentoParaTextoConverter();
            var categoriaTexto = new CategoriaParaTextoConverter();
            var estadoTexto = new EstadoParaTextoConverter();

            foreach (MovimentoRecente movimento in dashboard.Movimentos)
            {
                // The converters are called directly, with a null parameter and the current
                // culture, and their result is turned into a string for the statement.
                movimento.Tipo = tipoTexto.Convert(movimento.Tipo, typeof(string), null!, CultureInfo.CurrentCulture).ToString() ?? "";
                movimento.Categoria = categoriaTexto.Convert(movimento.Categoria, typeof(string), null!, CultureInfo.CurrentCulture).ToString() ?? "";
                // The partial state is translated from its own key. Every other state goes through
                // the state converter.
                movimento.Estado = movimento.Estado == AppCodes.EstadoParcial
                    ? TraducaoService.Texto("Estado_Parcial")
                    : estadoTexto.Convert(movimento.Estado, typeof(string), null!, CultureInfo.CurrentCulture).ToString() ?? "";
            }

            var extrato = new ExtratoRelatorio
            {
                Titulo = TraducaoService.Texto("Titulo_ExtratoFinanceiro"),
                NomeUtilizador = utilizador.Nome,
                TipoExtrato = TraducaoService.Texto("Txt_TipoRelatorio_Geral"),
                Periodo = PeriodoTexto,
                DataEmissao = DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture),
                TotalRecebido = MoedaService.FormatarMoeda(dashboard.TotalRecebimentos, utilizador),
                TotalGasto = MoedaService.FormatarMoeda(dashboard.TotalPagamentosEfetuados, utilizador),
                Saldo = MoedaService.FormatarMoeda(dashboard.Saldo, utilizador),
                Pendentes = MoedaService.FormatarMoeda(dashboard.TotalPagamentosPendentes, utilizador),
                PorReceber = MoedaService.FormatarMoeda(dashboard.TotalPorReceber, utilizador),
                Movimentos = dashboard.Movimentos
            };

            new PreviewExtratoWindow(extrato) { Owner = this }.ShowDialog();
        }
    }
}
