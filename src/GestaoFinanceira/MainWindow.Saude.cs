/*
 * Drives the health area. CarregarSaude fills four grids, a one-line summary, the insurance line
 * and three editable budget boxes, and it stores the loaded configuration in configuracaoSaude.
 * Saving reads those boxes back into that same object, stores it and reloads, so saving works only
 * after a load. Expenses are filtered by the displayed cycle, while medicines, treatments and
 * refunds are listed for the user without that filter. Expense add, edit and delete reload only
 * this area.
 */
using System.Windows;
using GestaoFinanceira.Models.Saude;
using GestaoFinanceira.Services;
using GestaoFinanceira.Services.Saude;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        /// <summary>
        /// This holds the configuration from the last CarregarSaude, which the save button edits
        /// and stores. It is null until the first load.
        /// </summary>
        private SaudeConfiguracao? configuracaoSaude;

        partial void CarregarSaude()
        {
            // Os valores N2 das tabelas seguem o idioma da aplicação (sem isto o WPF formata em en-US).
            AreaSaude.Language = System.Windows.Markup.XmlLanguage.GetLanguage(AppCulture.CulturaAtual.IetfLanguageTag);
            GridSaudeDespesas.ItemsSource = SaudeService.ObterDespesasDoPeriodo(utilizador.Id, periodoAtual);
            GridSaudeMedicamentos.ItemsSource = SaudeService.ObterMedicamentos(utilizador.Id);
            GridSaudeTratamentos.ItemsSource = SaudeService.ObterTratamentos(utilizador.Id);
            GridSaudeReembolsos.ItemsSource = SaudeService.ObterReembolsos(utilizador.Id);

            SaudeResumoMensal resumo = SaudeService.CalcularResumo(utilizador.Id, periodoAtual);
            // A local helper builds one summary item as a translated label and an amount in the
            // user's currency.
            string Linha(string chave, decimal valor) => $"{TraducaoService.Texto(chave)}: {MoedaService.FormatarMoeda(valor, utilizador)}";

            // The items are joined on a single line with a spaced separator. The last two are
            // plain counts, not amounts.
            TxtSaudeResumo.Text = string.Join("   ·   ",
                Linha("Saude_Analise_TotalPago", resumo.TotalPago),
                Linha("Saude_Badge_Pendente", resumo.TotalPendente),
                Linha("Saude_Badge_PagamentoParcial", resumo.TotalParcial),
                Linha("Saude_Analise_ReembolsosPendentes", resumo.ReembolsosPendentes),
                Linha("Saude_Analise_ReembolsosRecebidos", resumo.ReembolsosRecebidos),
                Linha("Saude_Analise_CustoMensalPrevisto", resumo.CustoMensalPrevisto),
                Linha("Saude_Analise_PrevisaoAnual", resumo.CustoAnualPrevisto),
                $"{TraducaoService.Texto("Saude_Analise_ComprovativosEmFalta")}: {resumo.ComprovativosEmFalta}",
                $"{TraducaoService.Texto("Saude_Analise_Alertas")}: {resumo.AlertasCriticos}");

            // Without insurance a translated "none" text is shown. Otherwise the insurer and its
            // monthly fee are shown.
            SaudeSeguro? seguro = SaudeService.ObterSeguro(utilizador.Id);
            TxtSaudeSeguro.Text = seguro == null
                ? TraducaoService.Texto("Saude_Seguro_SemSeguro")
                : $"{TraducaoService.Texto("Saude_Seguro_Titulo")}: {seguro.Seguradora} · {MoedaService.FormatarMoeda(seguro.Mensalidade, utilizador)}";

            // A configuration is created if none exists, so the boxes below always have values to
            // show.
            configuracaoSaude = SaudeService.ObterOuCriarConfiguracao(utilizador.Id);
            TxtSaudeOrcamento.Text = MoedaService.FormatarMoeda(configuracaoSaude.OrcamentoMensalSaude, utilizador);
            TxtSaudeReservaObjetivo.Text = MoedaService.FormatarMoeda(configuracaoSaude.ReservaObjetivo, utilizador);
            TxtSaudeReservaAtual.Text = MoedaService.FormatarMoeda(configuracaoSaude.ReservaAtual, utilizador);
        }

        private void BtnNovaDespesaSaude_Click(object sender, RoutedEventArgs e)
        {
            // A new expense triggers a reload only when the dialog returns true. Editing below
            // reloads in every case.
            if (new SaudeDespesaWindow(utilizador) { Owner = this }.ShowDialog() == true)
                CarregarSaude();
        }

        private void BtnEditarDespesaSaude_Click(object sender, RoutedEventArgs e)
        {
            if (GridSaudeDespesas.SelectedItem is not SaudeDespesa despesa)
                return;

            new SaudeDespesaWindow(utilizador, despesa) { Owner = this }.ShowDialog();
            CarregarSaude();
        }

        private void BtnEliminarDespesaSaude_Click(object sender, RoutedEventArgs e)
        {
            if (GridSaudeDespesas.SelectedItem is not SaudeDespesa despesa)
                return;

            var confirmacao = new ConfirmacaoAppWindow(
                TraducaoService.Texto("Saude_Eliminar_Titulo"),
                TraducaoService.Texto("Saude_Eliminar_Confirmacao"),
                TraducaoService.Texto("Geral_Eliminar"),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this };

            if (confirmacao.ShowDialog() == true)
            {
                SaudeService.EliminarDespesa(despesa.Id, utilizador.Id);
                CarregarSaude();
            }
        }

        private void BtnGuardarConfiguracaoSaude_Click(object sender, RoutedEventArgs e)
        {
            // Before any load there is nothing to save, so the click is ignored.
            if (configuracaoSaude == null)
                return;

            // The three boxes are parsed as currency text back into the stored configuration.
            configuracaoSaude.OrcamentoMensalSaude = MoedaService.ObterValorDecimal(TxtSaudeOrcamento.Text);
            configuracaoSaude.ReservaObjetivo = MoedaService.ObterValorDecimal(TxtSaudeReservaObjetivo.Text);
            configuracaoSaude.ReservaAtual = MoedaService.ObterValorDecimal(TxtSaudeReservaAtual.Text);
            SaudeService.GuardarConfiguracao(configuracaoSaude);
            // The reload formats the saved values again as currency in the boxes.
            CarregarSaude();
        }
    }
}
