/*
 * Lists every vehicle of the user, active or not, each paired with its number of documents, and
 * handles creating, editing, deactivating, reactivating and opening documents. The grid rows are
 * LinhaViatura records, so the handlers read linha.Viatura instead of a Viatura directly. Every
 * change reloads only this grid.
 */
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        // Uma linha da lista de viaturas: a viatura e o número dos seus documentos.
        private sealed record LinhaViatura(Viatura Viatura, int Documentos);

        partial void CarregarViaturas()
        {
            // Inactive vehicles are listed too. The document count costs one query per vehicle.
            GridViaturas.ItemsSource = ViaturaService.ObterViaturas(utilizador.Id, apenasAtivas: false)
                .Select(v => new LinhaViatura(v, ViaturaDocumentoService.ObterQuantidadePorViatura(v.Id)))
                .ToList();
        }

        private void BtnNovaViatura_Click(object sender, RoutedEventArgs e)
        {
            // The configuration window is given the user id and the active cards. The grid reloads
            // only on a true result.
            var janela = new ViaturaConfiguracaoWindow(utilizador.Id, CartoesAtivos()) { Owner = this };

            if (janela.ShowDialog() == true)
                CarregarViaturas();
        }

        private void BtnEditarViatura_Click(object sender, RoutedEventArgs e)
        {
            if (GridViaturas.SelectedItem is not LinhaViatura linha)
                return;

            // Editing reloads the grid whatever the dialog returns.
            new ViaturaConfiguracaoWindow(utilizador.Id, CartoesAtivos(), linha.Viatura) { Owner = this }.ShowDialog();
            CarregarViaturas();
        }

        private void BtnDesativarViatura_Click(object sender, RoutedEventArgs e)
        {
            // Only an active vehicle can be deactivated, and only after a danger-styled
            // confirmation.
            if (GridViaturas.SelectedItem is not LinhaViatura linha || !linha.Viatura.Ativa)
                return;

            var confirmacao = new ConfirmacaoAppWindow(
                TraducaoService.Texto("Viaturas_Desativar_Titulo"),
                TraducaoService.Texto("Viaturas_Desativar_Confirmacao"),
                TraducaoService.Texto("Viaturas_Btn_Desativar"),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this };

            if (confirmacao.ShowDialog() == true)
            {
                ViaturaService.Desativar(linha.Viatura.Id);
                CarregarViaturas();
            }
        }

        private void BtnReativarViatura_Click(object sender, RoutedEventArgs e)
        {
            // Only an inactive vehicle can be reactivated. This happens at once, without
            // confirmation.
            if (GridViaturas.SelectedItem is not LinhaViatura linha || linha.Viatura.Ativa)
                return;

            ViaturaService.Reativar(linha.Viatura.Id);
            CarregarViaturas();
        }

        private void BtnDocumentosViatura_Click(object sender, RoutedEventArgs e)
        {
            if (GridViaturas.SelectedItem is not LinhaViatura linha)
                return;

            // The grid reloads only when the documents window returns true, which refreshes the
            // count.
            if (new ViaturaDocumentosWindow(utilizador.Id, linha.Viatura) { Owner = this }.ShowDialog() == true)
                CarregarViaturas();
        }

        // Arquivo de documentos do utilizador (botão no topo dos Relatórios).
        private void BtnArquivoDocumentos_Click(object sender, RoutedEventArgs e)
        {
            // This window gets the whole user object and leaves nothing to reload.
            new ArquivoDocumentosWindow(utilizador) { Owner = this }.ShowDialog();
        }
    }
}
