/*
 * Shows the user's single housing configuration and opens its editor, reloading only the housing
 * grid when the editor returns true.
 */
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarHabitacao()
        {
            HabitacaoConfiguracao? configuracao = HabitacaoConfiguracaoService.ObterPorUtilizador(utilizador.Id);
            // The grid needs a list, so the one configuration is wrapped in a list. With none
            // saved, an empty list leaves the grid empty.
            GridHabitacao.ItemsSource = configuracao == null ? new List<HabitacaoConfiguracao>() : new List<HabitacaoConfiguracao> { configuracao };
        }

        private void BtnConfigurarHabitacao_Click(object sender, RoutedEventArgs e)
        {
            var janela = new HabitacaoConfiguracaoWindow(utilizador.Id, CartoesAtivos()) { Owner = this };

            if (janela.ShowDialog() == true)
                CarregarHabitacao();
        }
    }
}
