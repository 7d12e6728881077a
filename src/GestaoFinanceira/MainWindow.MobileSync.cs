using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        // Os delegados correm nas threads do servidor: usam o utilizador e o ciclo de agora, não os controlos.
        private void BtnLigarTelemovel_Click(object sender, RoutedEventArgs e)
        {
            Utilizador utilizadorAtual = utilizador;
            PeriodoFinanceiro periodo = periodoAtual;

            new MobileSyncWindow(
                utilizadorAtual,
                () => MobileSyncDadosService.ObterDashboard(utilizadorAtual, periodo),
                () => MobileSyncDadosService.ObterResponsabilidades(utilizadorAtual, periodo),
                (despesaId, ficheiro) => MobileSyncDadosService.AnexarComprovativoDespesa(utilizadorAtual, despesaId, ficheiro))
            { Owner = this }.ShowDialog();

            CarregarTudo();
        }
    }
}
