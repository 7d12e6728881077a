/*
 * Handles the debts grid of the main window. Each button reads the selected Divida, asks for
 * confirmation or opens a modal dialog, calls the debt services with the signed-in user's id, and
 * then reloads. Adding and editing both go through NovaDividaWindow and end in GuardarPlanoDivida,
 * which stores or clears the custom instalment plan and then reloads every area with CarregarTudo.
 * Paying and undoing instalments are checked against the debt's state before the confirmation is
 * shown. ConfirmarGestao and MostrarMensagemGestao turn resource keys into translated, owned
 * dialogs and are also used by other areas.
 */
using System.Windows;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarDividas()
        {
            DgDividas.ItemsSource = DividaService.ObterDividas(utilizador.Id);
        }

        private void BtnNovaDivida_Click(object sender, RoutedEventArgs e)
        {
            var janela = new NovaDividaWindow { Owner = this };

            // ShowDialog returns bool?, so a cancel or a closed window (false or null) saves
            // nothing, and neither does a missing NovaDivida.
            if (janela.ShowDialog() == true && janela.NovaDivida != null)
            {
                DividaService.AdicionarDivida(utilizador.Id, janela.NovaDivida);
                // This runs after the debt is stored because the plan is keyed by
                // janela.NovaDivida.Id. It also reloads the whole window, so this handler does no
                // reload of its own.
                GuardarPlanoDivida(janela);
            }
        }

        private void BtnEditarDivida_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is not Divida divida)
                return;

            var janela = new NovaDividaWindow(divida) { Owner = this };

            if (janela.ShowDialog() == true && janela.NovaDivida != null)
            {
                DividaService.AtualizarDivida(janela.NovaDivida);
                GuardarPlanoDivida(janela);
            }
        }

        private void GuardarPlanoDivida(NovaDividaWindow janela)
        {
            // Callers reach this only after checking that NovaDivida is not null, hence the "!".
            // When custom instalments are switched off, any plan saved earlier for this debt is
            // deleted, so an edit that turns the option off leaves no old plan behind.
            if (janela.UsaPrestacoesPersonalizadas)
                DividaPrestacaoPlaneadaService.GuardarPlano(utilizador.Id, janela.NovaDivida!.Id, janela.PrestacoesPlaneadas);
            else
                DividaPrestacaoPlaneadaService.EliminarPorDivida(utilizador.Id, janela.NovaDivida!.Id);

            CarregarTudo();
        }

        private void BtnVerDivida_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is Divida divida)
                new NovaDividaWindow(divida, modoVisualizacao: true) { Owner = this }.ShowDialog();
        }

        private void BtnEliminarDivida_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is not Divida divida)
                return;

            if (!ConfirmarGestao("Titulo_EliminarDivida", "Msg_EliminarDividaConfirmacao", "Geral_Eliminar"))
                return;

            // The debt's planned instalments are removed by user and debt id before the debt
            // itself, and then every area is reloaded.
            DividaPrestacaoPlaneadaService.EliminarPorDivida(utilizador.Id, divida.Id);
            DividaService.EliminarDivida(divida.Id);
            CarregarTudo();
        }

        private void BtnPagarPrestacao_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is not Divida divida)
                return;

            if (divida.Estado == AppCodes.EstadoLiquidada)
            {
                MostrarMensagemGestao("Titulo_DividaPrestacao", "Msg_DividaJaLiquidada", TipoMensagemApp.Informacao);
                return;
            }

            // The monthly instalment is parsed through MoedaService. A zero or negative value
            // shows a warning and stops the payment before any confirmation.
            if (MoedaService.ObterValorDecimal(divida.ValorPrestacaoMensal) <= 0)
            {
                MostrarMensagemGestao("Titulo_DividaPrestacao", "Msg_DividaPrestacaoInvalida", TipoMensagemApp.Aviso);
                return;
            }

            if (!ConfirmarGestao("Titulo_DividaPrestacao", "Msg_ConfirmarPagamentoPrestacao", "Geral_Confirmar"))
                return;

            // The next instalment is recorded with today's date as the payment date.
            DividaPrestacaoService.PagarProximaPrestacao(utilizador.Id, divida, DateTime.Today);
            CarregarTudo();
        }

        private void BtnAnularPrestacao_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is not Divida divida)
                return;

            // Undo is offered only if a last recorded payment exists or at least one planned
            // instalment is marked paid. With neither, the user is told there is nothing to
            // remove.
            if (DividaPrestacaoService.ObterUltimaPrestacaoDaDivida(divida.Id) == null
                && !DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id).Any(p => p.Estado == AppCodes.EstadoPago))
            {
                MostrarMensagemGestao("Titulo_DividaPrestacao", "Msg_DividaSemPrestacoesParaRemover", TipoMensagemApp.Informacao);
                return;
            }

            if (!ConfirmarGestao("Titulo_DividaPrestacao", "Msg_VoltarPrestacaoDividaConfirmacao", "Geral_Confirmar"))
                return;

            DividaPrestacaoService.AnularUltimaPrestacao(divida);
            CarregarTudo();
        }

        private void BtnQuitacaoDivida_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is Divida divida)
                new QuitacaoDividaWindow(divida) { Owner = this }.ShowDialog();
        }

        private void BtnComprovativosDivida_Click(object sender, RoutedEventArgs e)
        {
            if (DgDividas.SelectedItem is not Divida divida)
                return;

            // Proofs open read-only when the shown cycle is already closed. Every area is reloaded
            // afterwards, whatever the dialog result, because proofs may have changed.
            new ComprovativosDividaWindow(divida, modoConsulta: CicloFechado) { Owner = this }.ShowDialog();
            CarregarTudo();
        }

        /// <summary>
        /// The confirmation is always styled as dangerous. Only an explicit true result counts as
        /// confirmed; cancelling or closing the window returns false.
        /// </summary>
        private bool ConfirmarGestao(string chaveTitulo, string chaveMensagem, string chaveConfirmar)
        {
            return new ConfirmacaoAppWindow(
                TraducaoService.Texto(chaveTitulo),
                TraducaoService.Texto(chaveMensagem),
                TraducaoService.Texto(chaveConfirmar),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this }.ShowDialog() == true;
        }

        /// <summary>
        /// This shows a modal message whose title and text are translated from the given keys, with
        /// a translated close button.
        /// </summary>
        private void MostrarMensagemGestao(string chaveTitulo, string chaveMensagem, TipoMensagemApp tipo)
        {
            new MensagemAppWindow(
                TraducaoService.Texto(chaveTitulo),
                TraducaoService.Texto(chaveMensagem),
                tipo,
                TraducaoService.Texto("Geral_Fechar")) { Owner = this }.ShowDialog();
        }
    }
}
