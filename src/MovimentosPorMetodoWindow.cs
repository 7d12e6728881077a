/*
 * Lists movements with translated texts and lets the user filter them by payment method. The
 * constructor keeps the given list, null becoming empty, sets translated titles and column
 * headers, and fills the method combo. It then builds the table once. AtualizarTabela is the
 * single place that rebuilds rows. It filters by comparing NormalizarMetodo's code with the
 * selected code, sorts by parsed date from newest to oldest, and maps each movement into a
 * MovimentoMetodoTraduzido through the Normalizar and Traduzir helpers. Each helper trims and
 * lowercases its input and accepts Portuguese and English spellings. When nothing matches it falls
 * back to the raw text, so unknown values are still shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MovimentosPorMetodoWindow : Window
    {
        /// <summary>
        /// Unfiltered source for every refresh; the constructor sets it and no other code reassigns
        /// it, so changing the filter never loses rows.
        /// </summary>
        private readonly List<MovimentoRecente> movimentosOriginais;

        public MovimentosPorMetodoWindow(List<MovimentoRecente> movimentos, string periodoTexto)
        {
            InitializeComponent();

            AppIconService.Aplicar(this);

            movimentosOriginais =
                movimentos ?? new List<MovimentoRecente>();


            AplicarTextosTraduzidos(periodoTexto);

            // Must run before AtualizarTabela, which reads CmbMetodos.SelectedValue and treats a
            // null selection as "all".
            CarregarMetodos();
            // Builds the first table explicitly, because the selection handler ignores events
            // raised before the window has loaded.
            AtualizarTabela();
        }

        private void AplicarTextosTraduzidos(string periodoTexto)
        {
            Title = TraducaoService.Texto("Titulo_MovimentosPorMetodo");

            TxtTituloJanela.Text =
                TraducaoService.Texto("Titulo_MovimentosPorMetodo");

            TxtTituloPrincipal.Text =
                TraducaoService.Texto("Titulo_MovimentosPorMetodo");

            TxtDescricaoLista.Text =
                TraducaoService.Texto("MovimentosPorMetodo_DescricaoLista");

            TxtPeriodo.Text = TraduzirPeriodoTexto(periodoTexto);

            ColData.Header = TraducaoService.Texto("Txt_Title_List_Data");
            ColTipo.Header = TraducaoService.Texto("Txt_Title_List_Tipo");
            ColDescricao.Header = TraducaoService.Texto("Txt_Title_List_Descricao");
            ColCategoria.Header = TraducaoService.Texto("Txt_Title_List_Categoria");
            ColOrigemDestino.Header = TraducaoService.Texto("Txt_Title_List_OrigemDestino");
            ColMetodo.Header = TraducaoService.Texto("Txt_Title_List_Metodo");
            ColEstado.Header = TraducaoService.Texto("Txt_Title_List_Estado");
            ColValor.Header = TraducaoService.Texto("Txt_Title_List_Valor");
        }

        /// <summary>
        /// Null or whitespace gives an empty string. The colon forms are replaced before the bare
        /// word "Period" so the colon is kept once. Text that contains none of these labels is
        /// returned unchanged.
        /// </summary>
        private string TraduzirPeriodoTexto(string periodoTexto)
        {
            if (string.IsNullOrWhiteSpace(periodoTexto))
                return "";

            return periodoTexto
                .Replace("Período:", TraducaoService.Texto("Txt_Periodo") + ":")
                .Replace("Period:", TraducaoService.Texto("Txt_Periodo") + ":")
                .Replace("Period", TraducaoService.Texto("Txt_Periodo"));
        }

        private void CarregarMetodos()
        {
            // Each code here must equal a code returned by NormalizarMetodo, because the filter
            // compares them with ==. "all" is handled separately in AtualizarTabela. The "MB Way"
            // label is a fixed string, matching TraduzirMetodo.
            var metodos = new List<MetodoFiltro>
    {
        new MetodoFiltro("all", TraducaoService.Texto("Filtro_Todos")),
        new MetodoFiltro("bank_card", TraducaoService.Texto("Metodo_CartaoBancario")),
        new MetodoFiltro("credit_card", TraducaoService.Texto("Metodo_CartaoCredito")),
        new MetodoFiltro("meal_card", TraducaoService.Texto("Metodo_CartaoAlimentacao")),
        new MetodoFiltro("cash", TraducaoService.Texto("Metodo_Dinheiro")),
        new MetodoFiltro("mb_way", "MB Way"),
        new MetodoFiltro("cheque", TraducaoService.Texto("Metodo_Cheque")),
        new MetodoFiltro("other", TraducaoService.Texto("Categoria_Outro"))
    };

            CmbMetodos.ItemsSource =
                metodos;

            CmbMetodos.SelectedValue =
                "all";
        }

        private void CmbMetodos_SelectionChanged(
            object sender,
            SelectionChangedEventArgs e)
        {
            // Events raised while the window is still being built are skipped; the constructor
            // calls AtualizarTabela itself.
            if (!IsLoaded)
                return;

            AtualizarTabela();
        }

        private void AtualizarTabela()
        {
            // With no selected value, the filter falls back to "all", so every movement is shown.
            string metodoSelecionado =
                CmbMetodos.SelectedValue?.ToString()
                ?? "all";

            IEnumerable<MovimentoRecente> query =
                movimentosOriginais.AsEnumerable();

            // Each movement's method is normalized before comparing. For example, "Cartão
            // Bancário", " bank card " and "bank_card" all match the filter "bank_card". A method
            // that matches no known spelling comes back as its original text, so it appears only
            // under "all".
            if (metodoSelecionado != "all")
            {
                query =
                    query.Where(m =>
                        NormalizarMetodo(m.Metodo)
                        == metodoSelecionado);
            }

            List<MovimentoMetodoTraduzido> resultado =
                query
                    .OrderByDescending(m =>
                    {
                        // The TryParseExact result is ignored. When parsing fails, dt is
                        // DateTime.MinValue, so rows whose Data does not fit dd/MM/yyyy sort after
                        // every valid date. OrderByDescending is stable, so rows with equal dates
                        // keep their source order.
                        DateTime.TryParseExact(
                            m.Data,
                            "dd/MM/yyyy",
                            System.Globalization.CultureInfo.InvariantCulture,
                            System.Globalization.DateTimeStyles.None,
                            out DateTime dt);

                        return dt;
                    })
                    .Select(m => new MovimentoMetodoTraduzido
                    {
                        Data = m.Data,

                        TipoCodigo =
                            NormalizarTipoMovimento(m.Tipo),

                        Tipo =
                            TraduzirTipoMovimento(m.Tipo),

                        Descricao =
                            m.Descricao,

                        Categoria =
                            TraduzirCategoria(m.Categoria),

                        OrigemDestino =
                            m.OrigemDestino,

                        MetodoCodigo =
                            NormalizarMetodo(m.Metodo),

                        Metodo =
                            TraduzirMetodo(m.Metodo),

                        Estado =
                            TraduzirEstado(m.Estado),

                        Valor =
                            m.Valor
                    })
                    .ToList();

            // The grid's source is cleared before the freshly built list is assigned, so each
            // refresh binds the grid to the new rows.
            DgMovimentosMetodo.ItemsSource =
                null;

            DgMovimentosMetodo.ItemsSource =
                resultado;
        }

        

        /// <summary>
        /// Maps synonyms to "income", "expense" or "sale". Any other value is returned trimmed and
        /// lowercased, not as the original text. For example, " Despesa " gives "expense", "Venda"
        /// gives "sale", and null gives "".
        /// </summary>
        private string NormalizarTipoMovimento(string tipo)
        {
            string valor =
                (tipo ?? "")
                .Trim()
                .ToLowerInvariant();

            if (
                valor == "income"
                || valor == "recebimento"
                || valor == "receita"
            )
                return "income";

            if (
                valor == "expense"
                || valor == "despesa"
                || valor == "gasto"
            )
                return "expense";

            if (
                valor == "sale"
                || valor == "venda"
            )
                return "sale";

            return valor;
        }

        /// <summary>
        /// Unknown types fall back to the caller's original text, not the lowercased form from
        /// NormalizarTipoMovimento.
        /// </summary>
        private string TraduzirTipoMovimento(string tipo)
        {
            string codigo =
                NormalizarTipoMovimento(tipo);

            if (codigo == "income")
                return TraducaoService.Texto(
                    "Txt_Tipo_Recebimento");

            if (codigo == "expense")
                return TraducaoService.Texto(
                    "Txt_Tipo_Despesa");

            if (codigo == "sale")
                return TraducaoService.Texto(
                    "Txt_Tipo_Venda");

            return tipo ?? "";
        }


        /// <summary>
        /// Comparison happens after trim and lowercase, but accents still matter, so both accented
        /// and unaccented spellings are listed. For example, "  MB WAY " gives "mb_way". When
        /// nothing matches, the untouched original text is returned, and null gives "".
        /// </summary>
        private string NormalizarMetodo(string metodo)
        {
            string valor =
                (metodo ?? "")
                .Trim()
                .ToLowerInvariant();

            if (
                valor == "cartão bancário"
                || valor == "cartao bancario"
                || valor == "bank card"
                || valor == "bank_card"
            )
                return "bank_card";

            if (
                valor == "cartão de crédito"
                || valor == "cartao de credito"
                || valor == "credit card"
                || valor == "credit_card"
            )
                return "credit_card";

            if (
                valor == "cartão de alimentação"
                || valor == "cartao de alimentacao"
                || valor == "meal card"
                || valor == "meal_card"
            )
                return "meal_card";

            if (
                valor == "numerário"
                || valor == "numerario"
                || valor == "dinheiro"
                || valor == "cash"
            )
                return "cash";

            if (
                valor == "mb way"
                || valor == "mb_way"
            )
                return "mb_way";

            if (
                valor == "cheque"
                || valor == "check"
            )
                return "cheque";

            if (
                valor == "outro"
                || valor == "other"
            )
                return "other";

            return metodo ?? "";
        }

        /// <summary>
        /// Uses the same codes and translation keys as the combo entries, so a cell's method text
        /// matches the label the user picked in the filter.
        /// </summary>
        private string TraduzirMetodo(string metodo)
        {
            string codigo =
                NormalizarMetodo(metodo);

            if (codigo == "bank_card")
                return TraducaoService.Texto(
                    "Metodo_CartaoBancario");

            if (codigo == "credit_card")
                return TraducaoService.Texto(
                    "Metodo_CartaoCredito");

            if (codigo == "meal_card")
                return TraducaoService.Texto(
                    "Metodo_CartaoAlimentacao");

            if (codigo == "cash")
                return TraducaoService.Texto(
                    "Metodo_Dinheiro");

            if (codigo == "mb_way")
                return "MB Way";

            if (codigo == "cheque")
                return TraducaoService.Texto(
                    "Metodo_Cheque");

            if (codigo == "other")
                return TraducaoService.Texto(
                    "Categoria_Outro");

            return metodo ?? "";
        }

        /// <summary>
        /// Takes the same trim-and-lowercase approach as the other helpers. For example,
        /// "Cancelado" and "canceled" both give the Estado_Cancelada text, while an unknown status
        /// is shown as given.
        /// </summary>
        private string TraduzirEstado(string estado)
        {
            string valor =
                (estado ?? "")
                .Trim()
                .ToLowerInvariant();

            if (
                valor == "paid"
                || valor == "pago"
            )
                return TraducaoService.Texto(
                    "Estado_Pago");

            if (
                valor == "pending"
                || valor == "pendente"
            )
                return TraducaoService.Texto(
                    "Estado_Pendente");

            if (
                valor == "received"
                || valor == "recebido"
            )
                return TraducaoService.Texto(
                    "Estado_Recebido");

            if (
                valor == "sold"
                || valor == "vendida"
                || valor == "vendido"
            )
                return TraducaoService.Texto(
                    "Estado_Vendida");

            if (
                valor == "cancelled"
                || valor == "canceled"
                || valor == "cancelada"
                || valor == "cancelado"
            )
                return TraducaoService.Texto(
                    "Estado_Cancelada");

            return estado ?? "";
        }

        /// <summary>
        /// Branches are checked from top to bottom and the first match wins. "sale"/"venda" reuses
        /// the Txt_Tipo_Venda key, the same one used for the movement type. When nothing matches,
        /// the original text is returned without trimming.
        /// </summary>
        private string TraduzirCategoria(
    string categoria)
        {
            string texto = categoria ?? "";

            string valor =
                texto.Trim().ToLowerInvariant();

            // CATEGORIAS FIXAS DE DESPESA
            if (
                valor == "housing"
                || valor == "habitacao"
                || valor == "habitação"
            )
                return TraducaoService.Texto(
                    "Categoria_Habitacao");

            if (
                valor == "food"
                || valor == "alimentacao"
                || valor == "alimentação"
            )
                return TraducaoService.Texto(
                    "Categoria_Alimentacao");

            if (
                valor == "transport"
                || valor == "transporte"
            )
                return TraducaoService.Texto(
                    "Categoria_Transporte");

            if (
                valor == "health"
                || valor == "saude"
                || valor == "saúde"
            )
                return TraducaoService.Texto(
                    "Categoria_Saude");

            if (
                valor == "leisure"
                || valor == "lazer"
            )
                return TraducaoService.Texto(
                    "Categoria_Lazer");

            if (
                valor == "services"
                || valor == "servicos"
                || valor == "serviços"
            )
                return TraducaoService.Texto(
                    "Categoria_Servicos");

            if (
                valor == "gym"
                || valor == "ginasio"
                || valor == "ginásio"
            )
                return TraducaoService.Texto(
                    "Categoria_Ginasio");

            if (valor == "streaming")
                return TraducaoService.Texto(
                    "Categoria_Streaming");

            if (
                valor == "clothing"
                || valor == "roupa"
            )
                return TraducaoService.Texto(
                    "Categoria_Roupa");

            if (
                valor == "electronics"
                || valor == "eletronica"
                || valor == "eletrónica"
            )
                return TraducaoService.Texto(
                    "Categoria_Eletronica");

            if (
                valor == "furniture"
                || valor == "mobiliario"
                || valor == "mobiliário"
            )
                return TraducaoService.Texto(
                    "Categoria_Mobiliario");

            if (
                valor == "accessories"
                || valor == "acessorios"
                || valor == "acessórios"
            )
                return TraducaoService.Texto(
                    "Categoria_Acessorios");

            if (
                valor == "other"
                || valor == "outro"
            )
                return TraducaoService.Texto(
                    "Categoria_Outro");

            // CATEGORIAS FIXAS DE RECEITA
            if (
                valor == "salary"
                || valor == "ordenado"
            )
                return TraducaoService.Texto(
                    "Categoria_Ordenado");

            if (
                valor == "meal_allowance"
                || valor == "subsidio de alimentacao"
                || valor == "subsídio de alimentação"
            )
                return TraducaoService.Texto(
                    "Categoria_SubsidioAlimentacao");

            if (
                valor == "loan_repayment"
                || valor == "dinheiro emprestado"
            )
                return TraducaoService.Texto(
                    "Categoria_DinheiroEmprestado");

            if (
                valor == "bonus"
                || valor == "premio"
                || valor == "prémio"
            )
                return TraducaoService.Texto(
                    "Categoria_Premio");

            if (
                valor == "investment"
                || valor == "investimento"
            )
                return TraducaoService.Texto(
                    "Categoria_Investimento");

            if (
                valor == "commission"
                || valor == "comissao"
                || valor == "comissão"
            )
                return TraducaoService.Texto(
                    "Categoria_Comissao");

            if (
                valor == "sale"
                || valor == "venda"
            )
                return TraducaoService.Texto(
                    "Txt_Tipo_Venda");

            return texto;
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element. If any ancestor is a Button, it
            // returns without calling DragMove, so pressing a title-bar button does not start a
            // window drag.
            DependencyObject? current =
                e.OriginalSource as DependencyObject;

            while (current != null)
            {
                if (current is Button)
                    return;

                current =
                    System.Windows.Media.VisualTreeHelper.GetParent(current);
            }

            DragMove();
        }

        /// <summary>
        /// Code/label pair for the method combo. Codigo holds the value the filter compares; Texto
        /// holds the translated label.
        /// </summary>
        private class MetodoFiltro
        {
            public string Codigo { get; set; }
            public string Texto { get; set; }

            public MetodoFiltro(string codigo, string texto)
            {
                Codigo = codigo;
                Texto = texto;
            }
        }

        /// <summary>
        /// One grid row. Every field is text and starts as "", and the normalized codes sit beside
        /// the translated texts built in AtualizarTabela.
        /// </summary>
        private class MovimentoMetodoTraduzido
        {
            public string Data { get; set; } = "";
            public string TipoCodigo { get; set; } = "";
            public string Tipo { get; set; } = "";
            public string Descricao { get; set; } = "";
            public string Categoria { get; set; } = "";
            public string OrigemDestino { get; set; } = "";
            public string MetodoCodigo { get; set; } = "";
            public string Metodo { get; set; } = "";
            public string Estado { get; set; } = "";
            public string Valor { get; set; } = "";
        }
    }
}
