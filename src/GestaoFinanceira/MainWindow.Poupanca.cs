/*
 * Manages savings goals in DgObjetivos: create, edit, delete, and deposits or withdrawals on the
 * selected goal. Changes are stored through ObjetivoPoupancaService, and then the whole window is
 * reloaded with CarregarTudo so the other areas see the new amounts. Both the deposit button and
 * the withdrawal button go through MovimentarObjetivo, which differs only by the ehReforco flag.
 */
using System.Windows;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarPoupanca()
        {
            DgObjetivos.ItemsSource = ObjetivoPoupancaService.ObterObjetivos(utilizador.Id);
        }

        private void BtnNovoObjetivo_Click(object sender, RoutedEventArgs e)
        {
            var janela = new NovoObjetivoPoupancaWindow { Owner = this };

            if (janela.ShowDialog() == true && janela.NovoObjetivo != null)
            {
                // The dialog is not given the user, so the owner id is set here before the goal is
                // stored.
                janela.NovoObjetivo.UtilizadorId = utilizador.Id;
                ObjetivoPoupancaService.AdicionarObjetivo(janela.NovoObjetivo);
                CarregarTudo();
            }
        }

        private void BtnEditarObjetivo_Click(object sender, RoutedEventArgs e)
        {
            if (DgObjetivos.SelectedItem is not ObjetivoPoupanca objetivo)
                return;

            var janela = new NovoObjetivoPoupancaWindow(objetivo) { Owner = this };

            if (janela.ShowDialog() == true && janela.NovoObjetivo != null)
            {
                // The id is copied from the selected goal so the update hits the same row, and the
                // owner is set again as when adding.
                janela.NovoObjetivo.Id = objetivo.Id;
                janela.NovoObjetivo.UtilizadorId = utilizador.Id;
                ObjetivoPoupancaService.AtualizarObjetivo(janela.NovoObjetivo);
                CarregarTudo();
            }
        }

        private void BtnEliminarObjetivo_Click(object sender, RoutedEventArgs e)
        {
            if (DgObjetivos.SelectedItem is not ObjetivoPoupanca objetivo)
                return;

            if (!ConfirmarGestao("Titulo_EliminarObjetivo", "Msg_EliminarObjetivoConfirmacao", "Geral_Eliminar"))
                return;

            ObjetivoPoupancaService.EliminarObjetivo(objetivo.Id);
            CarregarTudo();
        }

        private void BtnReforcarObjetivo_Click(object sender, RoutedEventArgs e) => MovimentarObjetivo(ehReforco: true);

        private void BtnRetirarObjetivo_Click(object sender, RoutedEventArgs e) => MovimentarObjetivo(ehReforco: false);

        /// <summary>
        /// The amount and direction come from the dialog, and it is janela.EhReforco that is sent
        /// to the service, not the flag passed in.
        /// </summary>
        private void MovimentarObjetivo(bool ehReforco)
        {
            if (DgObjetivos.SelectedItem is not ObjetivoPoupanca objetivo)
                return;

            var janela = new MovimentoObjetivoPoupancaWindow(objetivo.Nome, ehReforco) { Owner = this };

            if (janela.ShowDialog() != true)
                return;

            // A false result from the service shows the message that the withdrawal is above the
            // current value. Every area is reloaded in both cases.
            if (!ObjetivoPoupancaService.MovimentarObjetivo(objetivo, janela.ValorMovimento, janela.EhReforco))
                MostrarMensagemGestao("Geral_Erro", "Msg_RetiradaSuperiorValorAtual", TipoMensagemApp.Aviso);

            CarregarTudo();
        }
    }
}
