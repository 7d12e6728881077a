/*
 * Lists the cycle's responsibilities and lets the user confirm one or undo a confirmation. Both
 * actions are keyed by the reference cycle of periodoAtual and the responsibility's Chave. Both
 * use a shared question dialog whose message names the responsibility, and both reload every area
 * after a change.
 */
using System.Windows;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarResponsabilidades()
        {
            DgResponsabilidades.ItemsSource = ResponsabilidadeService.ObterResponsabilidades(utilizador, periodoAtual);
        }

        private void BtnConfirmarResponsabilidade_Click(object sender, RoutedEventArgs e)
        {
            // Confirming applies only to a selected responsibility that is not yet confirmed. Any
            // other selection does nothing.
            if (DgResponsabilidades.SelectedItem is not ResponsabilidadeCiclo responsabilidade || responsabilidade.Confirmada)
                return;

            if (PerguntarResponsabilidade("Responsabilidades_Confirmar_Titulo", "Responsabilidades_Confirmar_Mensagem", "Geral_Confirmar",
                    responsabilidade, TipoConfirmacaoApp.Normal))
            {
                // The confirmation is stored against the cycle reference, not the full period,
                // together with the responsibility's key.
                ResponsabilidadeConfirmacaoService.Confirmar(utilizador.Id, ResponsabilidadeService.ObterCicloReferencia(periodoAtual), responsabilidade.Chave);
                CarregarTudo();
            }
        }

        private void BtnDesfazerResponsabilidade_Click(object sender, RoutedEventArgs e)
        {
            // Undoing applies only to a responsibility that is already confirmed, and it uses a
            // warning-styled dialog instead of the normal one.
            if (DgResponsabilidades.SelectedItem is not ResponsabilidadeCiclo responsabilidade || !responsabilidade.Confirmada)
                return;

            if (PerguntarResponsabilidade("Responsabilidades_DesfazerConfirmacao_Titulo", "Responsabilidades_DesfazerConfirmacao_Mensagem", "Geral_Desfazer",
                    responsabilidade, TipoConfirmacaoApp.Aviso))
            {
                ResponsabilidadeConfirmacaoService.Desfazer(utilizador.Id, ResponsabilidadeService.ObterCicloReferencia(periodoAtual), responsabilidade.Chave);
                CarregarTudo();
            }
        }

        /// <summary>
        /// The translated message is a format string whose placeholder is filled with the
        /// responsibility's title using the app culture. Only an explicit true result confirms.
        /// </summary>
        private bool PerguntarResponsabilidade(string chaveTitulo, string chaveMensagem, string chaveBotao, ResponsabilidadeCiclo responsabilidade, TipoConfirmacaoApp tipo)
        {
            return new ConfirmacaoAppWindow(
                TraducaoService.Texto(chaveTitulo),
                string.Format(AppCulture.CulturaAtual, TraducaoService.Texto(chaveMensagem), responsabilidade.Titulo),
                TraducaoService.Texto(chaveBotao),
                TraducaoService.Texto("Geral_Cancelar"),
                tipo)
            { Owner = this }.ShowDialog() == true;
        }
    }
}
