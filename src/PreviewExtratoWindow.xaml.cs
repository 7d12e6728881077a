/*
 * Builds an on-screen, printable preview of a financial statement from an ExtratoRelatorio and
 * offers PDF export, printing and closing. The constructor stores the report, applies translated
 * captions and then assembles a WPF FlowDocument top-down: branding, title, a metadata line, a
 * five-value summary table, a section title, a table with one row per movement, and a footer.
 * Movement types and states arrive as labels in several languages; the Normalizar methods reduce
 * them to fixed English keys, which the Traduzir methods and the row tinting then map to localized
 * text or colours. PDF export hands the report object itself to RelatorioPdfGenerator, while
 * printing paginates the document already shown in the viewer.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class PreviewExtratoWindow : Window
    {
        /// <summary>
        /// Report supplied by the caller; document building reads every section from it, and PDF
        /// export uses it both for the file name and as the generator input.
        /// </summary>
        private readonly ExtratoRelatorio extrato;

        public PreviewExtratoWindow(ExtratoRelatorio extrato)
        {
            // Must run first so the named XAML elements assigned below (DataHoraExtrato,
            // DocViewerExtrato, the buttons) exist.
            InitializeComponent();
            AppIconService.Aplicar(this);

            // Has to be set before ConstruirDocumentoExtrato runs, because every block of the
            // document reads from this field.
            this.extrato = extrato;

            AplicarTextosTraduzidos();

            // Appended after the window's header text with a leading " - " separator, so the
            // header reads as title followed by emission date.
            DataHoraExtrato.Text = $" - {extrato.DataEmissao}";
            DocViewerExtrato.Document = ConstruirDocumentoExtrato();
        }

        private void AplicarTextosTraduzidos()
        {
            // Window title and the visible header text use the same translation key, so both
            // change together.
            Title = GestaoFinanceira.Services.TraducaoService.Texto("Titulo_PreVisualizacaoExtrato");
            TxtTituloJanela.Text = GestaoFinanceira.Services.TraducaoService.Texto("Titulo_PreVisualizacaoExtrato");

            BtnExportarPdf.Content = GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Btn_ExportarPDF");
            BtnImprimir.Content = GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Btn_Imprimir");
            BtnFecharRodape.Content = GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Btn_Fechar");
        }

        /// <summary>
        /// Maps type labels in Portuguese, English and Spanish to one of three keys: "income",
        /// "expense" or "sale". Matching is exact and case-sensitive after trimming, so " Receita "
        /// gives "income" but "receita" matches nothing and the original, untrimmed string comes
        /// back; null gives "".
        /// </summary>
        private string NormalizarTipoMovimento(string? tipo)
        {
            return tipo?.Trim() switch
            {
                "income" or "Recebimento" or "Receita" or "Income" or "Ingreso" or "Ingresos" => "income",
                "expense" or "Despesa" or "Expense" or "Gasto" or "Gastos" => "expense",
                "sale" or "Venda" or "Sale" or "Venta" or "Ventas" => "sale",
                _ => tipo ?? ""
            };
        }

        /// <summary>
        /// Unrecognised types fall through and are shown as written, so an unknown label still
        /// appears in the table instead of a blank cell.
        /// </summary>
        private string TraduzirTipoMovimento(string? tipo)
        {
            return NormalizarTipoMovimento(tipo) switch
            {
                "income" => GestaoFinanceira.Services.TraducaoService.Texto("Txt_Tipo_Recebimento"),
                "expense" => GestaoFinanceira.Services.TraducaoService.Texto("Txt_Tipo_Despesa"),
                "sale" => GestaoFinanceira.Services.TraducaoService.Texto("Txt_Tipo_Venda"),
                _ => tipo ?? ""
            };
        }

        /// <summary>
        /// Same approach as NormalizarTipoMovimento for states: several spellings per language
        /// collapse to one English key, and anything unmatched is returned unchanged (null becomes
        /// "").
        /// </summary>
        private string NormalizarEstado(string? estado)
        {
            return estado?.Trim() switch
            {
                "received" or "Recebido" or "Received" or "Recibido" => "received",
                "pending" or "Pendente" or "Pending" or "Pendiente" => "pending",
                "paid" or "Pago" or "Paga" or "Paid" or "Pagado" or "Pagada" => "paid",
                "partial" or "Parcial" or "Partial" => "partial",
                "settled" or "Liquidada" or "Liquidado" or "Settled" => "settled",
                "open" or "Em aberto" or "Em Aberto" or "Open" or "Abierta" or "Abierto" => "open",
                "sold" or "Vendida" or "Vendido" or "Sold" => "sold",
                "cancelled" or "canceled" or "Cancelada" or "Cancelado" or "Cancelled" or "Canceled" => "cancelled",
                _ => estado ?? ""
            };
        }

        /// <summary>
        /// Goes through the normalised key, so "Pendiente", "Pending" and "Pendente" all show the
        /// Estado_Pendente text; a key without a case here returns the original input unchanged.
        /// </summary>
        private string TraduzirEstado(string? estado)
        {
            return NormalizarEstado(estado) switch
            {
                "received" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_Recebido"),
                "pending" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_Pendente"),
                "paid" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_Pago"),
                "partial" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_Parcial"),
                "settled" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_Liquidada"),
                "open" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_EmAberto"),
                "sold" => GestaoFinanceira.Services.TraducaoService.Texto("Estado_Vendida"),
                _ => estado ?? ""
            };
        }

        /// <summary>
        /// Chooses a light background tint per movement type: green for income, red for expense,
        /// blue for sale, white for anything else. A new brush is parsed on each call; if the
        /// conversion yields no Brush the result falls back to white.
        /// </summary>
        private Brush ObterFundoPorTipoMovimento(string? tipo)
        {
            return NormalizarTipoMovimento(tipo) switch
            {
                "income" => new BrushConverter().ConvertFromString("#F0FDF4") as Brush ?? Brushes.White,
                "expense" => new BrushConverter().ConvertFromString("#FEF2F2") as Brush ?? Brushes.White,
                "sale" => new BrushConverter().ConvertFromString("#EFF6FF") as Brush ?? Brushes.White,
                _ => Brushes.White
            };
        }

        private FlowDocument ConstruirDocumentoExtrato()
        {
            // ColumnWidth is set far beyond any page width so the FlowDocument stays in a single
            // column instead of splitting text into side-by-side columns; PagePadding 48 gives the
            // page margin.
            var doc = new FlowDocument
            {
                PagePadding = new Thickness(48),
                ColumnWidth = 99999,
                FontFamily = new FontFamily("Segoe UI"),
                FontSize = 13,
                TextAlignment = TextAlignment.Left,
                Background = Brushes.White
            };

            // Application name line, small and blue, placed above the report title.
            var branding = new Paragraph(new Run(GestaoFinanceira.Services.TraducaoService.Texto("App_Nome")))
            {
                FontSize = 14,
                Foreground = (Brush)new BrushConverter().ConvertFromString("#2563EB")!,
                Margin = new Thickness(0, 0, 0, 4)
            };
            doc.Blocks.Add(branding);

            var titulo = new Paragraph(new Run(extrato.Titulo))
            {
                FontSize = 26,
                FontWeight = FontWeights.Bold,
                Foreground = (Brush)new BrushConverter().ConvertFromString("#111827")!,
                Margin = new Thickness(0, 0, 0, 10)
            };
            doc.Blocks.Add(titulo);

            // Metadata line: bold translated labels each followed by the report's value, separated
            // by bullet runs.
            var meta = new Paragraph();
            meta.Foreground = Brushes.Gray;
            meta.Margin = new Thickness(0, 0, 0, 24);

            meta.Inlines.Add(new Bold(new Run($"{GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Label_Utilizador")}: ")));
            meta.Inlines.Add(new Run(extrato.NomeUtilizador));
            meta.Inlines.Add(new Run("   •   "));
            meta.Inlines.Add(new Bold(new Run($"{GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Label_Tipo")}: ")));
            meta.Inlines.Add(new Run(extrato.TipoExtrato));
            meta.Inlines.Add(new Run("   •   "));
            meta.Inlines.Add(new Bold(new Run($"{GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Label_Periodo")}: ")));
            // Drops a "Período: " or "Period: " prefix already present in the stored period text,
            // because a translated label is added just before it; prefixes in other wording are
            // left as they are.
            meta.Inlines.Add(new Run(extrato.Periodo.Replace("Período: ", "").Replace("Period: ", "")));
            meta.Inlines.Add(new Run("   •   "));
            meta.Inlines.Add(new Bold(new Run($"{GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Label_EmitidoEm")}: ")));
            meta.Inlines.Add(new Run(extrato.DataEmissao));

            doc.Blocks.Add(meta);

            doc.Blocks.Add(CriarTabelaResumo());

            // Empty paragraph used only as vertical space between the summary table and the
            // movements section.
            doc.Blocks.Add(new Paragraph(new Run(" ")) { Margin = new Thickness(0, 8, 0, 8) });

            doc.Blocks.Add(CriarTituloSecao(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Titulo_MovimentosIncluidos")));
            doc.Blocks.Add(CriarTabelaMovimentos());

            var rodape = new Paragraph(new Run(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Rodape")))
            {
                FontSize = 11,
                Foreground = Brushes.Gray,
                Margin = new Thickness(0, 24, 0, 0)
            };
            doc.Blocks.Add(rodape);

            return doc;
        }

        private Block CriarTituloSecao(string texto)
        {
            var p = new Paragraph(new Run(texto))
            {
                FontSize = 18,
                FontWeight = FontWeights.Bold,
                Foreground = (Brush)new BrushConverter().ConvertFromString("#1F2937")!,
                Margin = new Thickness(0, 0, 0, 12)
            };
            return p;
        }

        /// <summary>
        /// Five equal, unsized columns; the first row holds translated headings and the second
        /// holds the totals, each value in its own fixed colour. The two rows are built in the same
        /// order (received, spent, balance, pending, to receive), so a column added to one row must
        /// also be added to the other.
        /// </summary>
        private Table CriarTabelaResumo()
        {
            var table = new Table { CellSpacing = 0 };
            table.Margin = new Thickness(0, 0, 0, 8);

            for (int i = 0; i < 5; i++)
                table.Columns.Add(new TableColumn());

            var group = new TableRowGroup();
            table.RowGroups.Add(group);

            var header = new TableRow();
            header.Cells.Add(CriarCelulaResumo(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Resumo_Recebido"), true));
            header.Cells.Add(CriarCelulaResumo(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Resumo_Gasto"), true));
            header.Cells.Add(CriarCelulaResumo(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Resumo_Saldo"), true));
            header.Cells.Add(CriarCelulaResumo(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Resumo_Pendentes"), true));
            header.Cells.Add(CriarCelulaResumo(GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Resumo_PorReceber"), true));

            group.Rows.Add(header);

            var dados = new TableRow();
            dados.Cells.Add(CriarCelulaResumo(extrato.TotalRecebido, false, "#16A34A"));
            dados.Cells.Add(CriarCelulaResumo(extrato.TotalGasto, false, "#DC2626"));
            dados.Cells.Add(CriarCelulaResumo(extrato.Saldo, false, "#2563EB"));
            dados.Cells.Add(CriarCelulaResumo(extrato.Pendentes, false, "#F59E0B"));
            dados.Cells.Add(CriarCelulaResumo(extrato.PorReceber, false, "#D97706"));

            group.Rows.Add(dados);

            return table;
        }

        /// <summary>
        /// Heading cells use 12pt semibold and values 18pt bold. The text colour is corHex when
        /// given, otherwise gray for headings and black for values; heading cells get a pale
        /// background, value cells white.
        /// </summary>
        private TableCell CriarCelulaResumo(string texto, bool header, string? corHex = null)
        {
            var p = new Paragraph(new Run(texto))
            {
                Margin = new Thickness(0),
                TextAlignment = TextAlignment.Center,
                FontSize = header ? 12 : 18,
                FontWeight = header ? FontWeights.SemiBold : FontWeights.Bold
            };

            p.Foreground = corHex == null
                ? (header ? Brushes.Gray : Brushes.Black)
                : (Brush)new BrushConverter().ConvertFromString(corHex)!;

            return new TableCell(p)
            {
                BorderBrush = (Brush)new BrushConverter().ConvertFromString("#E5E7EB")!,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(12),
                Background = header
                    ? (Brush)new BrushConverter().ConvertFromString("#F8FAFC")!
                    : Brushes.White
            };
        }

        /// <summary>
        /// Star widths split the available width in proportion: the stars total 10.45, so Descrição
        /// (2.8) gets about 27% and each 1-star column about 10%.
        /// </summary>
        private Table CriarTabelaMovimentos()
        {
            var table = new Table { CellSpacing = 0 };

            table.Columns.Add(new TableColumn { Width = new GridLength(1, GridUnitType.Star) });   // Data
            table.Columns.Add(new TableColumn { Width = new GridLength(1, GridUnitType.Star) });   // Tipo
            table.Columns.Add(new TableColumn { Width = new GridLength(2.8, GridUnitType.Star) }); // Descrição
            table.Columns.Add(new TableColumn { Width = new GridLength(2, GridUnitType.Star) });   // Categoria
            table.Columns.Add(new TableColumn { Width = new GridLength(1.3, GridUnitType.Star) }); // Origem/Destino
            table.Columns.Add(new TableColumn { Width = new GridLength(1, GridUnitType.Star) });   // Estado
            table.Columns.Add(new TableColumn { Width = new GridLength(1.35, GridUnitType.Star) }); // Valor

            var group = new TableRowGroup();
            table.RowGroups.Add(group);

            // Header row of seven translated headings, in the same order as the columns defined
            // above and the cells added per movement below.
            var header = new TableRow();
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_Data"), true));
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_Tipo"), true));
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_Descricao"), true));
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_Categoria"), true));
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_OrigemDestino"), true));
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_Estado"), true));
            header.Cells.Add(CriarCelulaTabela(GestaoFinanceira.Services.TraducaoService.Texto("Txt_Title_List_Valor"), true));

            group.Rows.Add(header);

            // One row per movement in list order; with an empty list the table has only its header
            // row.
            foreach (var mov in extrato.Movimentos)
            {
                var row = new TableRow();
                // Computed once per row and passed to all seven cells, so the whole row shares the
                // tint of its movement type.
                var fundo = ObterFundoPorTipoMovimento(mov.Tipo);

                row.Cells.Add(CriarCelulaTabela(mov.Data, false, fundo));
                row.Cells.Add(CriarCelulaTabela(TraduzirTipoMovimento(mov.Tipo), false, fundo));
                row.Cells.Add(CriarCelulaTabela(mov.Descricao, false, fundo));
                row.Cells.Add(CriarCelulaTabela(mov.Categoria, false, fundo));
                row.Cells.Add(CriarCelulaTabela(mov.OrigemDestino, false, fundo));
                row.Cells.Add(CriarCelulaTabela(TraduzirEstado(mov.Estado), false, fundo));
                // The value cell has its own builder because it can hold a second line of subtext.
                row.Cells.Add(CriarCelulaValorMovimento(mov, fundo));

                group.Rows.Add(row);
            }

            return table;
        }

        private TableCell CriarCelulaValorMovimento(MovimentoRecente mov, Brush? fundo = null)
        {
            // ValorVisual wins whenever it has visible characters; otherwise Valor is used, or ""
            // when that is null. For example, ValorVisual " " with Valor "12,00 €" shows "12,00
            // €".
            string valorPrincipal = string.IsNullOrWhiteSpace(mov.ValorVisual)
                ? (mov.Valor ?? "")
                : mov.ValorVisual!;

            string subtexto = mov.ValorSubtexto ?? "";

            var paragraph = new Paragraph
            {
                Margin = new Thickness(0),
                TextAlignment = TextAlignment.Right
            };

            paragraph.Inlines.Add(new Run(valorPrincipal)
            {
                FontWeight = FontWeights.SemiBold,
                Foreground = (Brush)new BrushConverter().ConvertFromString("#111827")!
            });

            // The subtext is added on a new line, in small orange type, only when it has visible
            // characters; otherwise the cell holds the main value alone.
            if (!string.IsNullOrWhiteSpace(subtexto))
            {
                paragraph.Inlines.Add(new LineBreak());
                paragraph.Inlines.Add(new Run(subtexto)
                {
                    FontSize = 9,
                    FontWeight = FontWeights.SemiBold,
                    Foreground = (Brush)new BrushConverter().ConvertFromString("#EA580C")! // Laranja de Subtexto
                });
            }

            // Same border as the other cells, but with 6 instead of 8 padding, and white when no
            // tint is passed.
            return new TableCell(paragraph)
            {
                BorderBrush = (Brush)new BrushConverter().ConvertFromString("#E5E7EB")!,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(6),
                Background = fundo ?? Brushes.White
            };
        }

        /// <summary>
        /// Header cells are always centred and ignore alinhamento and fundo, using a fixed pale
        /// background; body cells take the given alignment (left by default) and the given tint or
        /// white. Both use 12pt text, and null text becomes an empty run.
        /// </summary>
        private TableCell CriarCelulaTabela(
            string? texto,
            bool header,
            Brush? fundo = null,
            TextAlignment alinhamento = TextAlignment.Left)
        {
            var p = new Paragraph(new Run(texto ?? ""))
            {
                Margin = new Thickness(0),
                TextAlignment = header ? TextAlignment.Center : alinhamento,
                FontSize = header ? 12 : 12,
                FontWeight = header ? FontWeights.SemiBold : FontWeights.Normal,
                Foreground = header
                    ? (Brush)new BrushConverter().ConvertFromString("#374151")!
                    : (Brush)new BrushConverter().ConvertFromString("#111827")!
            };

            return new TableCell(p)
            {
                BorderBrush = (Brush)new BrushConverter().ConvertFromString("#E5E7EB")!,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(8),
                Background = header
                    ? (Brush)new BrushConverter().ConvertFromString("#F8FAFC")!
                    : (fundo ?? Brushes.White)
            };
        }

        /// <summary>
        /// Suggested file name is the translated report name plus the emission date as stored. The
        /// PDF is produced by RelatorioPdfGenerator from the report data rather than from the
        /// previewed FlowDocument; any exception is caught and shown with its message.
        /// </summary>
        private void BtnExportarPdf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var saveDialog = new SaveFileDialog
                {
                    Filter = "PDF (*.pdf)|*.pdf",
                    FileName = $"{GestaoFinanceira.Services.TraducaoService.Texto("NomeFicheiro_Relatorio")}_{extrato.DataEmissao}.pdf"
                };

                // ShowDialog returns bool?, so only an explicit true (the user confirmed a file)
                // continues; cancelling returns without any message.
                if (saveDialog.ShowDialog() != true)
                    return;

                RelatorioPdfGenerator.GerarPdf(extrato, saveDialog.FileName);

                MessageBox.Show(
                    $"✔ {GestaoFinanceira.Services.TraducaoService.Texto("Msg_PdfExportadoSucesso")}",
                    GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Btn_ExportarPDF"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"{GestaoFinanceira.Services.TraducaoService.Texto("Msg_ErroExportarPdf")}\n\n{ex.Message}",
                    GestaoFinanceira.Services.TraducaoService.Texto("Titulo_Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnImprimir_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // FlowDocument implements IDocumentPaginatorSource, so this cast succeeds for the
                // document built in the constructor and is null only when the viewer holds no such
                // document.
                var document = DocViewerExtrato.Document as IDocumentPaginatorSource;
                // Warns and stops instead of opening the printer dialog when there is nothing to
                // paginate.
                if (document == null)
                {
                    MessageBox.Show(
                        GestaoFinanceira.Services.TraducaoService.Texto("Msg_NaoFoiPossivelPrepararImpressao"),
                        GestaoFinanceira.Services.TraducaoService.Texto("Extrato_Btn_Imprimir"),
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    return;
                }

                var dialog = new PrintDialog();

                if (dialog.ShowDialog() != true)
                    return;

                var paginator = document.DocumentPaginator;
                // Sizes the pages to the printable area of the printer and settings the user
                // picked, so the content is laid out to fit that paper before printing.
                paginator.PageSize = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);

                // The translated statement title is passed as the print job description.
                dialog.PrintDocument(
                    paginator,
                    GestaoFinanceira.Services.TraducaoService.Texto("Titulo_ExtratoFinanceiro"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"{GestaoFinanceira.Services.TraducaoService.Texto("Msg_ErroImprimir")}\n\n{ex.Message}",
                    GestaoFinanceira.Services.TraducaoService.Texto("Titulo_Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same close action for the footer button and any other control wired to this handler.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e) => Close();

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the user drag the window by its custom title bar; DragMove requires the left
            // button to be down, which this MouseLeftButtonDown handler ensures.
            DragMove();
        }
    }
}
