/*
 * Shows the receipts of the displayed cycle and handles creating, editing, viewing and deleting
 * them, plus their proofs and the fixed-receipt setup. Loading first makes the service generate
 * the cycle's fixed receipts, then keeps only the receipts whose reference date falls in
 * periodoAtual, and adds a proof count to each. Every change made here is refused through
 * RecusarNoCicloFechado when the displayed cycle is closed. Viewing and opening proofs are still
 * allowed.
 */
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarRecebimentos()
        {
            // Generation runs before the read, so the cycle's fixed receipts are already in the
            // list below.
            RecebimentoFixoService.GerarRecebimentosDoCiclo(utilizador.Id, periodoAtual);

            // All of the user's receipts are read, and the cycle is then chosen by
            // DataReferenciaCiclo in memory.
            var recebimentos = RecebimentoService.ObterRecebimentos(utilizador.Id)
                .Where(r => periodoAtual.Contem(r.DataReferenciaCiclo))
                .ToList();

            // This makes one count query per receipt, so a cycle with 30 receipts costs 30 calls.
            foreach (var recebimento in recebimentos)
            {
                recebimento.QuantidadeComprovativos =
                    RecebimentoComprovativoService.ObterQuantidadeComprovativosPorRecebimento(recebimento.Id);
            }

            DgRecebimentos.ItemsSource = recebimentos;
        }

        private void BtnNovoRecebimento_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            var janela = new NovoRecebimentoWindow(utilizador) { Owner = this };

            if (janela.ShowDialog() != true)
                return;

            // The returned id links the proof below to the receipt that was just stored.
            int id = RecebimentoService.AdicionarRecebimento(utilizador.Id, janela.NovoRecebimento);

            // O comprovativo escolhido na janela conta logo na lista e na ComprovativosRecebimentoWindow.
            if (!string.IsNullOrWhiteSpace(janela.NovoRecebimento.CaminhoComprovativo))
            {
                RecebimentoComprovativoService.AdicionarComprovativo(new RecebimentoComprovativo
                {
                    RecebimentoId = id,
                    CaminhoFicheiro = janela.NovoRecebimento.CaminhoComprovativo,
                    NomeOriginal = janela.NovoRecebimento.NomeComprovativo
                });
            }

            CarregarTudo();
        }

        private void BtnEditarRecebimento_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            if (DgRecebimentos.SelectedItem is not Recebimento recebimento)
                return;

            var janela = new NovoRecebimentoWindow(utilizador, recebimento) { Owner = this };

            if (janela.ShowDialog() != true)
                return;

            // Editado à mão: a edição do recebimento fixo que o gerou já não lhe toca.
            janela.NovoRecebimento.EditadoManualmente = true;
            // The edit time is stored as text in a fixed 24-hour format built from the local
            // clock.
            janela.NovoRecebimento.DataUltimaEdicao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            RecebimentoService.AtualizarRecebimento(janela.NovoRecebimento);
            CarregarTudo();
        }

        private void BtnVerRecebimento_Click(object sender, RoutedEventArgs e)
        {
            if (DgRecebimentos.SelectedItem is not Recebimento recebimento)
                return;

            new NovoRecebimentoWindow(utilizador, recebimento, modoVisualizacao: true) { Owner = this }.ShowDialog();
        }

        private void BtnEliminarRecebimento_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            if (DgRecebimentos.SelectedItem is not Recebimento recebimento)
                return;

            var confirmacao = new ConfirmacaoAppWindow(
                TraducaoService.Texto("Titulo_EliminarRecebimento"),
                TraducaoService.Texto("Msg_EliminarRecebimentoConfirmacao"),
                TraducaoService.Texto("Geral_Eliminar"),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this };

            if (confirmacao.ShowDialog() != true)
                return;

            // A pasta primeiro: o serviço encontra o utilizador pela linha do recebimento.
            RecebimentoComprovativoService.EliminarPastaComprovativosRecebimento(recebimento.Id);
            RecebimentoService.EliminarRecebimento(recebimento.Id);
            // The proof rows in the database are removed last, after both the folder and the
            // receipt are gone.
            RecebimentoComprovativoService.EliminarComprovativosDaBasePorRecebimento(recebimento.Id);

            CarregarTudo();
        }

        private void BtnComprovativosRecebimento_Click(object sender, RoutedEventArgs e)
        {
            if (DgRecebimentos.SelectedItem is not Recebimento recebimento)
                return;

            new ComprovativosRecebimentoWindow(recebimento, modoConsulta: CicloFechado) { Owner = this }.ShowDialog();
            // Only the receipts are reloaded, which refreshes their proof counts. Other areas stay
            // as they were.
            CarregarRecebimentos();
        }

        private void BtnRecebimentosFixos_Click(object sender, RoutedEventArgs e)
        {
            new RecebimentosFixosWindow(utilizador) { Owner = this }.ShowDialog();
            // Fixed receipts can change the generated lines for the cycle, so every area is
            // reloaded.
            CarregarTudo();
        }
    }
}
