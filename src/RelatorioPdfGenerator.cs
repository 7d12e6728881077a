/*
 * Renders a financial statement (ExtratoRelatorio) as an A4 PDF with QuestPDF and writes it to a
 * file path. GerarPdf builds a header with the title and user, type, period and issue-date
 * metadata, then a body with a five-column summary table and a seven-column movements table, then
 * a footer; QuestPDF repeats the header and footer on every page the content spans. The private
 * helpers each add one cell to a TableDescriptor, and cells fill left to right, row by row, so the
 * order of the calls decides which column each value lands in. A WPF converter turns a zero-based
 * integer into a one-based row number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace GestaoFinanceira
{
    public static class RelatorioPdfGenerator
    {
        /// <summary>
        /// Lays out the whole document and writes it straight to caminhoFicheiro through
        /// GeneratePdf; nothing is returned, so any error from layout or file writing reaches the
        /// caller as an exception.
        /// </summary>
        public static void GerarPdf(ExtratoRelatorio extrato, string caminhoFicheiro)
        {
            Document.Create(container =>
            {
                container.Page(page =>
                {
                    page.Size(PageSizes.A4);
                    page.Margin(24);
                    page.PageColor(Colors.White);
                    page.DefaultTextStyle(x => x.FontSize(10));

                    page.Header().Column(col =>
                    {
                        col.Spacing(4);
                        col.Item().Text(text =>
                        {
                            text.Span("Gestão Financeira").FontSize(10).FontColor(Colors.Blue.Medium);
                        });
                        col.Item().Text(text =>
                        {
                            text.Span(extrato.Titulo).FontSize(16).Bold().FontColor(Colors.Grey.Darken4);
                        });
                        col.Item().Text(text =>
                        {
                            text.Span("Utilizador: ").FontSize(8).SemiBold();
                            text.Span(extrato.NomeUtilizador).FontSize(8);
                            text.Span("   •   ");
                            text.Span("Tipo: ").FontSize(8).SemiBold();
                            text.Span(extrato.TipoExtrato).FontSize(8);
                            text.Span("   •   ");
                            text.Span("Período: ").FontSize(8).SemiBold();
                            // Periodo may already start with the "Período: " label, so that prefix
                            // is removed to avoid printing it twice: "Período: Março" becomes
                            // "Março", while a value without the prefix is unchanged.
                            text.Span(extrato.Periodo.Replace("Período: ", "")).FontSize(8);
                            text.Span("   •   ");
                            text.Span("Emitido em: ").FontSize(8).SemiBold();
                            text.Span(extrato.DataEmissao).FontSize(8).FontColor(Colors.Grey.Darken1);
                        });
                    });

                    page.Content().PaddingVertical(12).Column(col =>
                    {
                        col.Spacing(14);

                        // The summary sits above the movements table; both tables are items in the
                        // same column, 14 points apart.
                        col.Item().Element(c => CriarResumo(c, extrato));

                        col.Item().Text(text =>
                        {
                            text.Span("Movimentos incluídos").FontSize(12).Bold().FontColor(Colors.Grey.Darken4);
                        });

                        col.Item().Element(c => CriarTabelaMovimentos(c, extrato.Movimentos));
                    });

                    page.Footer().AlignCenter().Text(text =>
                    {
                        text.Span("Extrato gerado automaticamente pela aplicação Gestão Financeira.").FontSize(8).FontColor(Colors.Grey.Medium);
                    });
                });
            }).GeneratePdf(caminhoFicheiro);
        }

        private static void CriarResumo(IContainer container, ExtratoRelatorio extrato)
        {
            container.Table(table =>
            {
                table.ColumnsDefinition(columns =>
                {
                    // Five equal-width columns match the five header calls and the five value
                    // calls below, so headers form the first row and values the second; adding a
                    // metric means changing this count and adding both calls.
                    for (int i = 0; i < 5; i++)
                        columns.RelativeColumn();
                });

                AdicionarCelulaResumoCabecalho(table, "Recebido");
                AdicionarCelulaResumoCabecalho(table, "Gasto");
                AdicionarCelulaResumoCabecalho(table, "Saldo");
                AdicionarCelulaResumoCabecalho(table, "Pendentes");
                AdicionarCelulaResumoCabecalho(table, "Por receber");

                // Totals arrive as strings that are already formatted, so no number formatting
                // happens here; only the text colour differs per metric.
                AdicionarCelulaResumoValor(table, extrato.TotalRecebido, Colors.Green.Medium);
                AdicionarCelulaResumoValor(table, extrato.TotalGasto, Colors.Red.Medium);
                AdicionarCelulaResumoValor(table, extrato.Saldo, Colors.Blue.Medium);
                AdicionarCelulaResumoValor(table, extrato.Pendentes, Colors.Orange.Medium);
                AdicionarCelulaResumoValor(table, extrato.PorReceber, Colors.Orange.Darken1);
            });
        }

        private static void AdicionarCelulaResumoCabecalho(TableDescriptor table, string texto)
        {
            table.Cell().Border(1).BorderColor(Colors.Grey.Lighten2).Background(Colors.Grey.Lighten4)
                .Padding(10).AlignCenter().Text(text => text.Span(texto).FontSize(10));
        }

        private static void AdicionarCelulaResumoValor(TableDescriptor table, string texto, string cor)
        {
            table.Cell().Border(1).BorderColor(Colors.Grey.Lighten2)
                .Padding(12).AlignCenter().Text(text => text.Span(texto).FontSize(12).Bold().FontColor(cor));
        }

        private static void CriarTabelaMovimentos(IContainer container, List<MovimentoRecente> movimentos)
        {
            container.Table(table =>
            {
                table.ColumnsDefinition(columns =>
                {
                    // Date, type, state and value get fixed widths in points, and the rest of the
                    // page width is split 2.4 : 1.8 : 1.5 between description, category and
                    // origin/destination.
                    columns.ConstantColumn(60);
                    columns.ConstantColumn(60);
                    columns.RelativeColumn(2.4f);
                    columns.RelativeColumn(1.8f);
                    columns.RelativeColumn(1.5f);
                    columns.ConstantColumn(50);
                    columns.ConstantColumn(50);
                });

                // These seven header cells fill the first row exactly, one per column defined
                // above.
                AdicionarCabecalho(table, "Data");
                AdicionarCabecalho(table, "Tipo");
                AdicionarCabecalho(table, "Descrição");
                AdicionarCabecalho(table, "Categoria");
                AdicionarCabecalho(table, "Origem / Destino");
                AdicionarCabecalho(table, "Estado");
                AdicionarCabecalho(table, "Valor");

                foreach (var m in movimentos)
                {
                    // Matching is exact and case-sensitive: "Despesa" gives a light red row, while
                    // "despesa" or any unlisted type falls through to white.
                    string background = m.Tipo switch
                    {
                        "Recebimento" => Colors.Green.Lighten5,
                        "Despesa" => Colors.Red.Lighten5,
                        "Venda" => Colors.Blue.Lighten5,
                        _ => Colors.White
                    };

                    // Each movement adds exactly seven cells in the same order as the headers, so
                    // each movement becomes one row; changing or dropping a call shifts every
                    // later cell into the wrong column. An empty list produces a table with only
                    // the header row.
                    AdicionarLinha(table, m.Data, background);
                    AdicionarLinha(table, m.Tipo, background);
                    AdicionarLinha(table, m.Descricao, background);
                    AdicionarLinha(table, m.Categoria, background);
                    AdicionarLinha(table, m.OrigemDestino, background);
                    AdicionarLinha(table, m.Estado, background);
                    AdicionarLinha(table, m.Valor, background, true);
                }
            });
        }

        /// <summary>
        /// Smaller and tighter than the summary headers, with 8-point semibold text and 6 points of
        /// padding, to suit the narrow fixed columns.
        /// </summary>
        private static void AdicionarCabecalho(TableDescriptor table, string texto)
        {
            table.Cell().Border(1).BorderColor(Colors.Grey.Lighten2).Background(Colors.Grey.Lighten4)
                .Padding(6).AlignCenter().Text(text => text.Span(texto).SemiBold().FontSize(8));
        }

        /// <summary>
        /// A null texto is drawn as an empty string, so the cell is still added and the seven-cell
        /// row stays aligned. Only the value column passes alinharDireita.
        /// </summary>
        private static void AdicionarLinha(TableDescriptor table, string? texto, string background, bool alinharDireita = false)
        {
            var cell = table.Cell().Border(1).BorderColor(Colors.Grey.Lighten2).Background(background).Padding(6);
            if (alinharDireita)
                cell.AlignRight().Text(text => text.Span(texto ?? "").FontSize(8));
            else
                cell.Text(text => text.Span(texto ?? "").FontSize(8));
        }
    }

    /// <summary>
    /// WPF binding converter for row numbering: an int index of 0 shows as 1, 4 as 5. Any other
    /// value, including null, shows as an empty string.
    /// </summary>
    public class RowNumberConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is int i)
                return i + 1;
            return "";
        }

        /// <summary>
        /// Returning Binding.DoNothing makes WPF skip updates from the target back to the source,
        /// so an edited row number never flows back.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => System.Windows.Data.Binding.DoNothing;
    }
}
