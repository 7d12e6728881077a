/*
 * Shows a read-only, translated list of recent financial movements that the caller supplies, with
 * a type filter at the top. The constructor stores the list, sets every label, column header and
 * filter option through TraducaoService, selects the first filter option and builds the grid once.
 * Each later filter change calls AtualizarGrelha again. It filters the stored movements by
 * normalized type, sorts them newest first by their day/month/year date text, and maps each one to
 * a private row object whose text fields are already translated for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    /// <summary>
    /// Lógica para MovimentosRecentesWindow.xaml
    /// </summary>
    public partial class MovimentosRecentesWindow : Window
    {
        /// <summary>
        /// The movements handed in by the caller. This field refers to the caller's list rather
        /// than a copy, and it is never null after construction.
        /// </summary>
        private List<MovimentoRecente> movimentos = new List<MovimentoRecente>();

        public MovimentosRecentesWindow(List<MovimentoRecente> listaMovimentos, string periodoTexto)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            // A null list becomes an empty one, so the filter and sort in AtualizarGrelha never
            // have to check for null.
            movimentos = listaMovimentos ?? new List<MovimentoRecente>();

            AplicarTextosTraduzidos(periodoTexto);

            // The selection handler ignores changes made before the window has loaded, so the grid
            // is filled by the explicit call that follows.
            CmbFiltroTipo.SelectedIndex = 0;
            AtualizarGrelha();
        }

        private void AplicarTextosTraduzidos(string periodoTexto)
        {
            Title = TraducaoService.Texto("Titulo_MovimentosRecentes");

            TxtTituloJanela.Text = TraducaoService.Texto("Titulo_MovimentosRecentes");
            TxtTituloPrincipal.Text = TraducaoService.Texto("Titulo_MovimentosRecentes");
            TxtDescricaoLista.Text = TraducaoService.Texto("MovimentosRecentes_DescricaoLista");
            TxtPeriodo.Text = TraduzirPeriodoTexto(periodoTexto);

            ColData.Header = TraducaoService.Texto("Txt_Title_List_Data");
            ColTipo.Header = TraducaoService.Texto("Txt_Title_List_Tipo");
            ColDescricao.Header = TraducaoService.Texto("Txt_Title_List_Descricao");
            ColCategoria.Header = TraducaoService.Texto("Txt_Title_List_Categoria");
            ColOrigemDestino.Header = TraducaoService.Texto("Txt_Title_List_OrigemDestino");
            ColEstado.Header = TraducaoService.Texto("Txt_Title_List_Estado");
            ColValor.Header = TraducaoService.Texto("Txt_Title_List_Valor");

            // Filter options are found by their Tag, not by their position. These four tags are
            // also the codes that NormalizarTipoMovimento returns, so the filter can compare them
            // directly.
            DefinirTextoComboBoxItem(CmbFiltroTipo, "all", TraducaoService.Texto("Filtro_Todos"));
            DefinirTextoComboBoxItem(CmbFiltroTipo, "income", TraducaoService.Texto("Txt_Tipo_Recebimento"));
            DefinirTextoComboBoxItem(CmbFiltroTipo, "expense", TraducaoService.Texto("Txt_Tipo_Despesa"));
            DefinirTextoComboBoxItem(CmbFiltroTipo, "sale", TraducaoService.Texto("Txt_Tipo_Venda"));
        }

        /// <summary>
        /// Swaps the English or Portuguese "period" label in the caller's text for the translated
        /// word. For example, "Period: last 30 days" becomes the Txt_Periodo text followed by ":
        /// last 30 days". Null or blank input gives an empty string, and text without any of these
        /// labels is returned unchanged.
        /// </summary>
        private string TraduzirPeriodoTexto(string? periodoTexto)
        {
            if (string.IsNullOrWhiteSpace(periodoTexto))
            {
                return "";
            }

            return periodoTexto
                .Replace("Período:", TraducaoService.Texto("Txt_Periodo") + ":")
                .Replace("Period:", TraducaoService.Texto("Txt_Periodo") + ":")
                .Replace("Period", TraducaoService.Texto("Txt_Periodo"));
        }

        /// <summary>
        /// Sets the text of the first item whose Tag matches and stops there. If no item carries
        /// the tag, nothing changes.
        /// </summary>
        private void DefinirTextoComboBoxItem(ComboBox comboBox, string tag, string texto)
        {
            foreach (ComboBoxItem item in comboBox.Items)
            {
                if (item.Tag?.ToString() == tag)
                {
                    item.Content = texto;
                    break;
                }
            }
        }

        private string ObterTagSelecionada(ComboBox comboBox)
        {
            // Falls back to "all" when nothing is selected or the selected item has no Tag, so the
            // grid then shows every movement.
            return (comboBox.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "all";
        }

        // =========================
        // ATUALIZAR GRELHA
        // =========================
        private void AtualizarGrelha()
        {
            string filtro = ObterTagSelecionada(CmbFiltroTipo);

            var itensFiltrados = movimentos.AsEnumerable();

            // Each movement's type is normalized before the comparison. "Despesa", " gasto " and
            // "expense" therefore all pass the "expense" filter.
            if (filtro != "all")
            {
                itensFiltrados = itensFiltrados.Where(m =>
                    NormalizarTipoMovimento(m.Tipo) == filtro);
            }

            var resultado = itensFiltrados
                .OrderByDescending(m =>
                {
                    // Dates are compared as DateTime values rather than as text, because strings
                    // in day-first order would not sort by time. If the parse fails, for example
                    // when a day or month has no leading zero, `data` is left as DateTime.MinValue
                    // and that movement sinks to the bottom. OrderByDescending is stable, so
                    // movements with equal dates keep their input order.
                    DateTime.TryParseExact(
                        m.Data,
                        "dd/MM/yyyy",
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out DateTime data
                    );

                    return data;
                })
                .Select(m => new MovimentoRecenteTraduzido
                {
                    Data = m.Data,
                    TipoCodigo = NormalizarTipoMovimento(m.Tipo),
                    Tipo = TraduzirTipoMovimento(m.Tipo),
                    Descricao = m.Descricao,
                    Categoria = TraduzirCategoria(m.Categoria),
                    OrigemDestino = m.OrigemDestino,
                    Estado = !string.IsNullOrWhiteSpace(m.EstadoVisual)
                        ? m.EstadoVisual
                        : TraduzirEstado(m.Estado),
                    Valor = string.IsNullOrWhiteSpace(m.ValorVisual)
                        ? m.Valor ?? ""
                        : m.ValorVisual,
                    ValorSubtexto = m.ValorSubtexto ?? ""
                })
                .ToList();
            
            // força refresh da grelha
            DgMovimentos.ItemsSource = null;
            // Clearing ItemsSource before setting the new list makes the DataGrid rebuild its rows
            // from the new list.
            DgMovimentos.ItemsSource = resultado;
        }

        // =========================
        // EVENTOS
        // =========================
        private void CmbFiltroTipo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the refresh while the window is still being built, because the constructor
            // fills the grid itself once the translated texts are set.
            if (!IsLoaded)
            {
                return;
            }

            AtualizarGrelha();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets the user move the window by holding the left mouse button on the title bar area.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Trims and lowercases the type, then maps the English and Portuguese aliases to "income",
        /// "expense" or "sale". Any other value comes back trimmed and lowercased, so it never
        /// matches one of those three filter tags.
        /// </summary>
        private string NormalizarTipoMovimento(string? tipo)
        {
            string valor = (tipo ?? "").Trim().ToLowerInvariant();

            if (valor == "income" || valor == "recebimento" || valor == "receita")
            {
                return "income";
            }

            if (valor == "expense" || valor == "despesa" || valor == "gasto")
            {
                return "expense";
            }

            if (valor == "sale" || valor == "venda")
            {
                return "sale";
            }

            return valor;
        }

        /// <summary>
        /// Unknown types are shown exactly as supplied, without trimming or lowercasing. Null
        /// becomes an empty string.
        /// </summary>
        private string TraduzirTipoMovimento(string? tipo)
        {
            string valor = NormalizarTipoMovimento(tipo);

            if (valor == "income")
            {
                return TraducaoService.Texto("Txt_Tipo_Recebimento");
            }

            if (valor == "expense")
            {
                return TraducaoService.Texto("Txt_Tipo_Despesa");
            }

            if (valor == "sale")
            {
                return TraducaoService.Texto("Txt_Tipo_Venda");
            }

            return tipo ?? "";
        }

        /// <summary>
        /// Matches English and Portuguese status words, with both masculine and feminine forms for
        /// sold and cancelled, after trimming and lowercasing. An unrecognized status is returned
        /// in its original form.
        /// </summary>
        private string TraduzirEstado(string? estado)
        {
            string valor = (estado ?? "").Trim().ToLowerInvariant();

            if (valor == "paid" || valor == "pago")
            {
                return TraducaoService.Texto("Estado_Pago");
            }

            if (valor == "pending" || valor == "pendente")
            {
                return TraducaoService.Texto("Estado_Pendente");
            }

            if (valor == "received" || valor == "recebido")
            {
                return TraducaoService.Texto("Estado_Recebido");
            }

            if (valor == "sold" || valor == "vendida" || valor == "vendido")
            {
                return TraducaoService.Texto("Estado_Vendida");
            }

            if (valor == "cancelled" || valor == "canceled" || valor == "cancelada" || valor == "cancelado")
            {
                return TraducaoService.Texto("Estado_Cancelada");
            }

            return estado ?? "";
        }

        /// <summary>
        /// Matching is case-insensitive, and both accented and unaccented Portuguese spellings are
        /// accepted. For example, " Saúde" and "saude" both reach Categoria_Saude. The "sale"
        /// category reuses the type label Txt_Tipo_Venda, and unknown categories are returned in
        /// their original form.
        /// </summary>
        private string TraduzirCategoria(string? categoria)
        {
            string original = categoria ?? "";
            string valor = original.Trim().ToLowerInvariant();

            if (valor == "salary" || valor == "ordenado")
            {
                return TraducaoService.Texto("Categoria_Ordenado");
            }

            if (valor == "meal_allowance" || valor == "subsidio de alimentacao" || valor == "subsídio de alimentação")
            {
                return TraducaoService.Texto("Categoria_SubsidioAlimentacao");
            }

            if (valor == "loan_repayment" || valor == "dinheiro emprestado")
            {
                return TraducaoService.Texto("Categoria_DinheiroEmprestado");
            }

            if (valor == "bonus" || valor == "premio" || valor == "prémio")
            {
                return TraducaoService.Texto("Categoria_Premio");
            }

            if (valor == "investment" || valor == "investimento")
            {
                return TraducaoService.Texto("Categoria_Investimento");
            }

            if (valor == "commission" || valor == "comissao" || valor == "comissão")
            {
                return TraducaoService.Texto("Categoria_Comissao");
            }

            if (valor == "sale" || valor == "venda")
            {
                return TraducaoService.Texto("Txt_Tipo_Venda");
            }

            if (valor == "housing" || valor == "habitacao" || valor == "habitação")
            {
                return TraducaoService.Texto("Categoria_Habitacao");
            }

            if (valor == "food" || valor == "alimentacao" || valor == "alimentação")
            {
                return TraducaoService.Texto("Categoria_Alimentacao");
            }

            if (valor == "transport" || valor == "transporte")
            {
                return TraducaoService.Texto("Categoria_Transporte");
            }

            if (valor == "health" || valor == "saude" || valor == "saúde")
            {
                return TraducaoService.Texto("Categoria_Saude");
            }

            if (valor == "leisure" || valor == "lazer")
            {
                return TraducaoService.Texto("Categoria_Lazer");
            }

            if (valor == "services" || valor == "servicos" || valor == "serviços")
            {
                return TraducaoService.Texto("Categoria_Servicos");
            }

            if (valor == "gym" || valor == "ginasio" || valor == "ginásio")
            {
                return TraducaoService.Texto("Categoria_Ginasio");
            }

            if (valor == "streaming")
            {
                return TraducaoService.Texto("Categoria_Streaming");
            }

            if (valor == "clothing" || valor == "roupa")
            {
                return TraducaoService.Texto("Categoria_Roupa");
            }

            if (valor == "electronics" || valor == "eletronica" || valor == "eletrónica")
            {
                return TraducaoService.Texto("Categoria_Eletronica");
            }

            if (valor == "furniture" || valor == "mobiliario" || valor == "mobiliário")
            {
                return TraducaoService.Texto("Categoria_Mobiliario");
            }

            if (valor == "accessories" || valor == "acessorios" || valor == "acessórios")
            {
                return TraducaoService.Texto("Categoria_Acessorios");
            }

            if (valor == "other" || valor == "outro")
            {
                return TraducaoService.Texto("Categoria_Outro");
            }

            return original;
        }

        /// <summary>
        /// The row bound to the DataGrid. All fields are display-ready strings that start as empty
        /// strings. TipoCodigo keeps the normalized type code next to the translated Tipo label.
        /// </summary>
        private class MovimentoRecenteTraduzido
        {
            public string Data { get; set; } = "";
            public string TipoCodigo { get; set; } = "";
            public string Tipo { get; set; } = "";
            public string Descricao { get; set; } = "";
            public string Categoria { get; set; } = "";
            public string OrigemDestino { get; set; } = "";
            public string Estado { get; set; } = "";
            public string Valor { get; set; } = "";
            public string ValorSubtexto { get; set; } = "";
        }
    }
}
