/*
 * Drives the sales tab of the main window and defines the record for a file attached to a sale.
 * CarregarVendas fills the grid with the user's sales whose date falls in the current cycle.
 * Create, edit and delete all share one pattern: refuse in a closed cycle, get input or
 * confirmation, call VendaService, then reload everything with CarregarTudo. The proofs window
 * still opens in a closed cycle, but in consultation mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ClosedXML.Excel;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using QuestPDF.Fluent;
using QuestPDF.Helpers;

namespace GestaoFinanceira
{
    public class VendaComprovativo
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }
        public int VendaId { get; set; }
        public string CaminhoFicheiro { get; set; } = "";
        public string NomeOriginal { get; set; } = "";
        public string TipoFicheiro { get; set; } = "";
        public string DataCriacao { get; set; } = "";

        /// <summary>
        /// The type check ignores case and is enough on its own, so a stored type of "pdf" counts
        /// even when the path has no .pdf extension.
        /// </summary>
        public bool EhPdf => TipoFicheiro.Equals("PDF", StringComparison.OrdinalIgnoreCase) ||
                             CaminhoFicheiro.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Image detection looks only at the path extension; a .gif or .bmp file is neither image
        /// nor PDF here.
        /// </summary>
        public bool EhImagem => CaminhoFicheiro.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                                CaminhoFicheiro.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) ||
                                CaminhoFicheiro.EndsWith(".png", StringComparison.OrdinalIgnoreCase);
    }

    public partial class MainWindow
    {
        partial void CarregarVendas()
        {
            // A new filtered list replaces ItemsSource on every call; sales outside the current
            // cycle are never shown.
            DgVendas.ItemsSource = VendaService.ObterVendas(utilizador.Id).Where(v => DataNoCicloAtual(v.DataVenda)).ToList();
        }

        private void BtnNovaVenda_Click(object sender, RoutedEventArgs e)
        {
            // The closed-cycle guard runs before the dialog opens, so no input is collected for a
            // cycle that cannot change.
            if (RecusarNoCicloFechado())
                return;

            var janela = new NovaVendaWindow(utilizador) { Owner = this };

            // ShowDialog returns bool?; only an explicit true saves, and cancelling or closing the
            // window gives false or null.
            if (janela.ShowDialog() == true)
            {
                VendaService.AdicionarVenda(utilizador.Id, janela.NovaVenda);
                CarregarTudo();
            }
        }

        private void BtnEditarVenda_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            // With no selection, or a selection that is not a Venda, the click does nothing.
            if (DgVendas.SelectedItem is not Venda venda)
                return;

            var janela = new NovaVendaWindow(utilizador, venda) { Owner = this };

            if (janela.ShowDialog() == true)
            {
                // Saves the object the dialog returns after it was opened with the selected sale.
                VendaService.AtualizarVenda(janela.NovaVenda);
                CarregarTudo();
            }
        }

        private void BtnEliminarVenda_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            if (DgVendas.SelectedItem is not Venda venda)
                return;

            if (!ConfirmarGestao("Titulo_EliminarVenda", "Msg_EliminarVendaConfirmacao", "Geral_Eliminar"))
                return;

            VendaService.EliminarVenda(venda.Id);
            CarregarTudo();
        }

        private void BtnComprovativosVenda_Click(object sender, RoutedEventArgs e)
        {
            // No closed-cycle guard here: attachments stay viewable, and CicloFechado switches the
            // window to consultation mode.
            if (DgVendas.SelectedItem is Venda venda)
                new ComprovativosVendaWindow(venda, utilizador.Id, modoConsulta: CicloFechado) { Owner = this }.ShowDialog();
        }
    }
}
