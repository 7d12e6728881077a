using System.Linq;
using System.Windows;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        // O simulador parte do saldo do ciclo (dashboard) e do valor das responsabilidades ainda ativas.
        private void BtnSimuladorCompra_Click(object sender, RoutedEventArgs e)
        {
            decimal saldoAtual = DashboardService.Calcular(utilizador, periodoAtual).Saldo;
            decimal responsabilidadesAtivas = ResponsabilidadeService.ObterAtivas(utilizador, periodoAtual).Sum(r => r.Valor);

            new SimuladorCompraWindow(utilizador, saldoAtual, responsabilidadesAtivas, utilizador.MoedaPrincipal) { Owner = this }.ShowDialog();
        }
    }
}
