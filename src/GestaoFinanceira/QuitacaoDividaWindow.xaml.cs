/*
 * Shows one debt's attached settlement-declaration files and lets the user attach, open and remove
 * them. The constructor fills the header from the Divida passed in and loads the grid. Each
 * handler works either on the stored divida or on the grid row behind the clicked button, and
 * calls DividaQuitacaoComprovativoService. After a successful change it reloads the grid through
 * CarregarQuitacoes, so the list mirrors what the service returns. Service or launch failures are
 * caught and shown in a message box instead of propagating.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace GestaoFinanceira
{
    public partial class QuitacaoDividaWindow : Window
    {
        /// <summary>
        /// Kept for the window's lifetime; its Id keys both loading the grid and attaching new
        /// files.
        /// </summary>
        private readonly Divida divida;

        public QuitacaoDividaWindow(Divida divida)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            this.divida = divida;

            // A null Descricao falls back to the generic title; Entidade, ValorTotal and ValorPago
            // are written with their default string formatting.
            TxtNomeDivida.Text = divida.Descricao ?? "Dívida";
            TxtResumoDivida.Text =
                $"{divida.Entidade} • Total: {divida.ValorTotal} • Pago: {divida.ValorPago}";

            CarregarQuitacoes();
        }

        private void CarregarQuitacoes()
        {
            // Clearing ItemsSource first makes the grid rebind even if the service hands back the
            // same collection instance.
            DgQuitacoes.ItemsSource = null;
            DgQuitacoes.ItemsSource =
                DividaQuitacaoComprovativoService.ObterPorDivida(divida.Id);
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = "Selecionar declaração de quitação",
                Filter = "Comprovativos (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf|Imagens (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|PDF (*.pdf)|*.pdf|Todos os ficheiros (*.*)|*.*",
                Multiselect = true
            };

            if (dialog.ShowDialog() != true)
            {
                return;
            }

            try
            {
                // Multiselect allows several files; each one that passes the extension check is
                // added on its own, and any exception ends the loop, skips the reload and shows
                // the error.
                foreach (var caminho in dialog.FileNames)
                {
                    // Lowercasing lets names such as SCAN.PDF pass; files picked through the
                    // all-files filter with any other extension are skipped without a message.
                    var extensao = Path.GetExtension(caminho).ToLowerInvariant();

                    if (extensao != ".jpg"
                        && extensao != ".jpeg"
                        && extensao != ".png"
                        && extensao != ".pdf")
                    {
                        continue;
                    }

                    DividaQuitacaoComprovativoService.Adicionar(divida.Id, caminho);
                }

                CarregarQuitacoes();
            }
            catch
            {
                MessageBox.Show(
                    "Não foi possível anexar a declaração de quitação.",
                    "Declaração de quitação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnAbrir_Click(object sender, RoutedEventArgs e)
        {
            // The button sits in a grid row, so its DataContext is that row's item; any other
            // sender or data context is ignored.
            if (sender is not System.Windows.FrameworkElement elemento)
            {
                return;
            }

            if (elemento.DataContext is not DividaQuitacaoComprovativo comprovativo)
            {
                return;
            }

            // A blank path or one whose file is gone is reported as not found instead of reaching
            // Process.Start.
            if (string.IsNullOrWhiteSpace(comprovativo.CaminhoFicheiro)
                || !File.Exists(comprovativo.CaminhoFicheiro))
            {
                MessageBox.Show(
                    "O ficheiro não foi encontrado.",
                    "Declaração de quitação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            try
            {
                // UseShellExecute lets the operating system open the file with the program
                // associated with its extension.
                Process.Start(new ProcessStartInfo
                {
                    FileName = comprovativo.CaminhoFicheiro,
                    UseShellExecute = true
                });
            }
            catch
            {
                MessageBox.Show(
                    "Não foi possível abrir o ficheiro.",
                    "Declaração de quitação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnRemover_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not System.Windows.FrameworkElement elemento)
            {
                return;
            }

            if (elemento.DataContext is not DividaQuitacaoComprovativo comprovativo)
            {
                return;
            }

            var confirmar = MessageBox.Show(
                "Queres remover esta declaração de quitação?",
                "Remover declaração",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (confirmar != MessageBoxResult.Yes)
            {
                return;
            }

            try
            {
                DividaQuitacaoComprovativoService.Remover(comprovativo.Id);
                // The reload runs only after removal succeeded; a failure leaves the grid as it
                // was.
                CarregarQuitacoes();
            }
            catch
            {
                MessageBox.Show(
                    "Não foi possível remover a declaração.",
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click on the title bar returns without dragging; a single click starts
            // DragMove, which moves the window while the left button stays down.
            if (e.ClickCount == 2) return;
            DragMove();
        }
    }
}
