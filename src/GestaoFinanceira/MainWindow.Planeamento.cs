/*
 * Lists the user's plans in GridPlaneamentos and handles adding, editing and deleting them. Each
 * action reloads only this grid, not the whole window. The create and edit dialogs are given the
 * user and the active cards, and deletion asks for a danger-styled confirmation first.
 */
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarPlaneamento()
        {
            GridPlaneamentos.ItemsSource = PlaneamentoService.ObterPlaneamentos(utilizador.Id);
        }

        private void BtnNovoPlaneamento_Click(object sender, RoutedEventArgs e)
        {
            var janela = new NovoPlaneamentoWindow(utilizador, CartoesAtivos()) { Owner = this };

            // The new plan is stored only on an explicit true result and a non-null plan.
            if (janela.ShowDialog() == true && janela.NovoPlaneamento != null)
            {
                PlaneamentoService.AdicionarPlaneamento(utilizador.Id, janela.NovoPlaneamento);
                CarregarPlaneamento();
            }
        }

        private void BtnEditarPlaneamento_Click(object sender, RoutedEventArgs e)
        {
            if (GridPlaneamentos.SelectedItem is not Planeamento planeamento)
                return;

            var janela = new NovoPlaneamentoWindow(utilizador, CartoesAtivos(), planeamento) { Owner = this };

            // Unlike adding, editing reloads the grid even after a cancel, which also refreshes
            // the selected item.
            if (janela.ShowDialog() == true && janela.NovoPlaneamento != null)
                PlaneamentoService.AtualizarPlaneamento(janela.NovoPlaneamento);

            CarregarPlaneamento();
        }

        private void BtnEliminarPlaneamento_Click(object sender, RoutedEventArgs e)
        {
            if (GridPlaneamentos.SelectedItem is not Planeamento planeamento)
                return;

            // Deletion happens only if this confirmation returns true.
            var confirmacao = new ConfirmacaoAppWindow(
                TraducaoService.Texto("Titulo_EliminarPlaneamento"),
                TraducaoService.Texto("Msg_EliminarPlaneamentoConfirmacao"),
                TraducaoService.Texto("Geral_Eliminar"),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this };

            if (confirmacao.ShowDialog() == true)
            {
                PlaneamentoService.EliminarPlaneamento(planeamento.Id);
                CarregarPlaneamento();
            }
        }
    }
}
