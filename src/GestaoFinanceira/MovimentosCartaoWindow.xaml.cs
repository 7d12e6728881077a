/*
 * Shows the movements of one card in a grid, with three summary values above it. The constructor
 * stores its arguments in readonly fields and sets translated labels. It then turns each raw
 * movement into a MovimentoCartaoVisual row that carries both a display text and a fixed English
 * code, binds the rows to the grid and fills the summary from those same rows. Each Normalizar
 * method maps Portuguese or English labels to a code, and the matching Traduzir method maps that
 * code to a TraducaoService text, falling back to the raw input. Credit cards show the card's own
 * limit figures and a settle button that passes the card to a caller-supplied callback. Other
 * cards show income and expense totals plus a balance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MovimentosCartaoWindow : Window
    {
        private readonly Cartao cartao;
        /// <summary>
        /// Called with the card when the settle button is clicked; when null, the click only closes
        /// the window.
        /// </summary>
        private readonly Action<Cartao>? aoLiquidarCartao;
        /// <summary>
        /// Used only as the third summary value for bank cards, and only when no official balance
        /// is passed in.
        /// </summary>
        private readonly decimal saldoAtualDashboard;
        /// <summary>
        /// When non-null, this replaces the income total summed from the rows.
        /// </summary>
        private readonly decimal? entradasResumoOficial;
        /// <summary>
        /// When non-null, this replaces the expense total summed from the rows.
        /// </summary>
        private readonly decimal? saidasResumoOficial;
        /// <summary>
        /// When non-null, this replaces the derived period balance for every non-credit card, bank
        /// cards included.
        /// </summary>
        private readonly decimal? saldoResumoOficial;

        /// <summary>
        /// The caller must pass a non-null movimentos list, because Select is called on it
        /// directly; an empty list gives an empty grid and zero sums.
        /// </summary>
        public MovimentosCartaoWindow(
        Cartao cartao,
        List<MovimentoCartao> movimentos,
        string periodoTexto,
        decimal saldoAtualDashboard,
        Action<Cartao>? aoLiquidarCartao = null,
        decimal? entradasResumoOficial = null,
        decimal? saidasResumoOficial = null,
        decimal? saldoResumoOficial = null)
            {
                // Must run first: it creates the named controls that every later line in the
                // constructor uses.
                InitializeComponent();
                AppIconService.Aplicar(this);

                // The fields are assigned before AtualizarResumoSuperior runs, because that method
                // reads them.
                this.cartao = cartao;
                this.aoLiquidarCartao = aoLiquidarCartao;
                this.saldoAtualDashboard = saldoAtualDashboard;
                this.entradasResumoOficial = entradasResumoOficial;
                this.saidasResumoOficial = saidasResumoOficial;
                this.saldoResumoOficial = saldoResumoOficial;

                AplicarTextosTraduzidos();

                // An unrecognised card type is shown exactly as stored, so the heading still has
                // text.
                string tipoTraduzido = TraduzirTipoCartao(cartao.TipoCartao);

                // The on-screen heading adds the card type, while the window Title set in
                // AplicarTextosTraduzidos stays the bare title.
                TxtTituloJanela.Text = TraducaoService.Texto("Txt_Title_Movimentos_Cartao") + " - " + tipoTraduzido;
                TxtNomeCartao.Text = tipoTraduzido + " (" + cartao.Apelido + ")";
                TxtSubtitulo.Text = periodoTexto;

                // Each row keeps a display text next to its code. Values the caller already
                // formatted (EstadoVisual, EstadoBadgeTipo, ValorVisual) win over anything derived
                // here. Because EstadoCodigo can come from EstadoBadgeTipo, a badge type also
                // decides whether SomarMovimentos counts the row.
                var movimentosVisuais = movimentos.Select(m => new MovimentoCartaoVisual
                {
                    Data = m.Data,
                    TipoMovimentoTexto = TraduzirTipoMovimento(m.TipoMovimento),
                    TipoMovimentoCodigo = NormalizarTipoMovimento(m.TipoMovimento),
                    Descricao = m.Descricao,
                    Categoria = TraduzirCategoria(m.Categoria),
                    MetodoTexto = TraduzirMetodo(m.Metodo),
                    MetodoCodigo = NormalizarMetodo(m.Metodo),
                    EstadoTexto = !string.IsNullOrWhiteSpace(m.EstadoVisual) ? m.EstadoVisual : TraduzirEstado(m.Estado),
                    EstadoCodigo = !string.IsNullOrWhiteSpace(m.EstadoBadgeTipo) ? m.EstadoBadgeTipo : NormalizarEstado(m.Estado),
                    Valor = !string.IsNullOrWhiteSpace(m.ValorVisual) ? m.ValorVisual : m.Valor,
                    ValorSubtexto = m.ValorSubtexto ?? "",
                    TemPagamentoParcial = m.TemPagamentoParcial || NormalizarEstado(m.Estado) == "partial" || !string.IsNullOrWhiteSpace(m.ValorSubtexto)
                }).ToList();

                // The grid gets the mapped rows, not the raw MovimentoCartao objects.
                DgMovimentosCartao.ItemsSource = movimentosVisuais;

                // Sums are taken from the mapped rows, so ValorVisual text is what gets parsed
                // when it is present.
                AtualizarResumoSuperior(movimentosVisuais);

                // Only credit cards can be settled here; every other type hides the button
                // entirely.
                BtnLiquidarCartao.Visibility = EhCartaoCredito(cartao)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }

        /// <summary>
        /// Fills only the fixed labels and column headers; the card-specific texts are set
        /// afterwards in the constructor.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("Txt_Title_Movimentos_Cartao");

            BtnLiquidarCartao.Content = TraducaoService.Texto("Cartao_Btn_LiquidarCartao");

            ColData.Header = TraducaoService.Texto("Txt_Title_List_Data");
            ColTipo.Header = TraducaoService.Texto("Txt_Title_List_Tipo");
            ColDescricao.Header = TraducaoService.Texto("Txt_Title_List_Descricao");
            ColCategoria.Header = TraducaoService.Texto("Txt_Title_List_Categoria");
            ColMetodo.Header = TraducaoService.Texto("Txt_Title_List_Metodo");
            ColEstado.Header = TraducaoService.Texto("Txt_Title_List_Estado");
            ColValor.Header = TraducaoService.Texto("Txt_Title_List_Valor");
        }

        /// <summary>
        /// Compares the normalised code, so "Cartão de Crédito", "Credit Card" and "credit_card"
        /// are all detected.
        /// </summary>
        private bool EhCartaoCredito(Cartao cartao)
        {
            string tipo = NormalizarTipoCartao(cartao.TipoCartao);
            return tipo == "credit_card";
        }

        /// <summary>
        /// Writes three label/value pairs whose meaning depends on the card type.
        /// </summary>
        private void AtualizarResumoSuperior(List<MovimentoCartaoVisual> movimentos)
        {
            if (EhCartaoCredito(cartao))
            {
                TxtLabelCard1.Text = TraducaoService.Texto("Cartao_Label_Plafond");
                // The plafond values are shown exactly as the card object holds them, with no
                // formatting here.
                TxtValorCard1.Text = cartao.PlafondTotal;

                TxtLabelCard2.Text = TraducaoService.Texto("Cartao_Label_EmDivida");
                TxtValorCard2.Text = cartao.ValorEmDivida;

                TxtLabelCard3.Text = TraducaoService.Texto("Cartao_Label_Disponivel");
                TxtValorCard3.Text = cartao.PlafondDisponivel;
            } 
        else
            {
                // Only income rows whose state code is "received" count; pending or partial income
                // is left out. Expense rows count only when their state is "paid".
                decimal entradas = entradasResumoOficial ?? SomarMovimentos(movimentos, "income", "received");
                decimal saidas = saidasResumoOficial ?? SomarMovimentos(movimentos, "expense", "paid");

                string tipoNormalizado = NormalizarTipoCartao(cartao.TipoCartao);
                string metodoNormalizado = NormalizarMetodo(cartao.MetodoAssociado);

                // A card counts as a bank card when either its type or its associated method
                // normalises to "bank_card".
                bool eCartaoBancarioEspecial =
                    tipoNormalizado == "bank_card" ||
                    metodoNormalizado == "bank_card";

                // The official balance wins when given. Otherwise a bank card shows
                // saldoAtualDashboard, and any other card shows the difference. For example, 500
                // in and 200 out gives 300.
                decimal saldoPeriodo = saldoResumoOficial ?? (
                    eCartaoBancarioEspecial
                        ? saldoAtualDashboard
                        : (entradas - saidas)
                );

                TxtLabelCard1.Text = TraducaoService.Texto("Txt_Card_Entradas_Cartao");
                TxtValorCard1.Text = FormatarMoedaSimples(entradas);

                TxtLabelCard2.Text = TraducaoService.Texto("Txt_Card_Saidas_Cartao");
                TxtValorCard2.Text = FormatarMoedaSimples(saidas);

                // The label switches to the current-balance text when the value shown is the
                // dashboard balance rather than a period result.
                TxtLabelCard3.Text = eCartaoBancarioEspecial
                    ? TraducaoService.Texto("TxtCardSaldoAtual")
                    : TraducaoService.Texto("Txt_Card_Saldo_Cartao");

                TxtValorCard3.Text = FormatarMoedaSimples(saldoPeriodo);
            }
        }

        /// <summary>
        /// Parses display strings back into decimals and adds up the rows whose type and state
        /// codes both match. A row whose value cannot be parsed adds nothing and raises no error.
        /// </summary>
        private decimal SomarMovimentos(List<MovimentoCartaoVisual> movimentos, string tipoCodigo, string estadoCodigo)
        {
            decimal total = 0m;

            foreach (var m in movimentos.Where(m => m.TipoMovimentoCodigo == tipoCodigo && m.EstadoCodigo == estadoCodigo))
            {
                // Removes the €, $ and £ symbols and all whitespace, so "1.234,56 €" becomes
                // "1.234,56".
                string valorLimpo = new string((m.Valor ?? "")
                    .Replace("€", "")
                    .Replace("$", "")
                    .Replace("£", "")
                    .Where(c => !char.IsWhiteSpace(c)).ToArray());

                // Whichever of '.' or ',' comes last is taken as the decimal point. Every earlier
                // separator is treated as grouping and removed, so "1.234,56" becomes "1234.56".
                int posSeparador = valorLimpo.LastIndexOfAny(new[] { '.', ',' });
                if (posSeparador >= 0)
                {
                    valorLimpo = valorLimpo.Substring(0, posSeparador).Replace(".", "").Replace(",", "")
                        + "." + valorLimpo.Substring(posSeparador + 1);
                }

                // InvariantCulture fixes '.' as the decimal point, matching the rewrite above;
                // NumberStyles.Any lets a leading sign such as "-12.50" through.
                if (decimal.TryParse(valorLimpo, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal valor))
                {
                    total += valor;
                }
            }

            return total;
        }

        /// <summary>
        /// Digit grouping and the decimal mark follow the current culture, but " €" is always
        /// appended. Under en-US, 1234.5 becomes "1,234.50 €".
        /// </summary>
        private string FormatarMoedaSimples(decimal valor)
        {
            return valor.ToString("N2", CultureInfo.CurrentCulture) + " €";
        }

        /// <summary>
        /// Matching is exact and case-sensitive after trimming: " Pago " gives "paid", but "PAGO"
        /// does not match. An unmatched value is returned untrimmed, as given.
        /// </summary>
        private string NormalizarEstado(string estado)
        {
            return (estado ?? "").Trim() switch
            {
                "Recebido" => "received",
                "Received" => "received",
                "received" => "received",

                "Pendente" => "pending",
                "Pending" => "pending",
                "pending" => "pending",

                "Pago" => "paid",
                "Paid" => "paid",
                "paid" => "paid",

                "Parcial" => "partial",
                "Parcialmente pago" => "partial",
                "Partial" => "partial",
                "partial" => "partial",

                "Liquidada" => "settled",
                "Settled" => "settled",
                "settled" => "settled",

                "Em aberto" => "open",
                "Em Aberto" => "open",
                "Open" => "open",
                "open" => "open",

                "Vendida" => "sold",
                "Sold" => "sold",
                "sold" => "sold",

                "Cancelada" => "cancelled",
                "Cancelled" => "cancelled",
                "Canceled" => "cancelled",
                "cancelled" => "cancelled",
                "canceled" => "cancelled",

                _ => estado ?? ""
            };
        }

        /// <summary>
        /// Any state that has no code is shown as the raw input.
        /// </summary>
        private string TraduzirEstado(string estado)
        {
            string codigo = NormalizarEstado(estado);

            return codigo switch
            {
                "received" => TraducaoService.Texto("Estado_Recebido"),
                "pending" => TraducaoService.Texto("Estado_Pendente"),
                "paid" => TraducaoService.Texto("Estado_Pago"),
                "partial" => TraducaoService.Texto("Estado_Parcial"),
                "settled" => TraducaoService.Texto("Estado_Liquidada"),
                "open" => TraducaoService.Texto("Estado_EmAberto"),
                "sold" => TraducaoService.Texto("Estado_Vendida"),
                "cancelled" => TraducaoService.Texto("Estado_Cancelada"),
                _ => estado ?? ""
            };
        }

        /// <summary>
        /// Used for both row methods and the card's associated method. It follows the same
        /// exact-match rule, returning the original untrimmed text when nothing matches.
        /// </summary>
        private string NormalizarMetodo(string metodo)
        {
            return (metodo ?? "").Trim() switch
            {
                "Dinheiro" => "cash",
                "Numerário" => "cash",
                "Numerario" => "cash",
                "Cash" => "cash",
                "cash" => "cash",

                "Transferência" => "bank_transfer",
                "Transferência bancária" => "bank_transfer",
                "Transferencia" => "bank_transfer",
                "Transferencia bancaria" => "bank_transfer",
                "Bank transfer" => "bank_transfer",
                "Bank Transfer" => "bank_transfer",
                "bank_transfer" => "bank_transfer",

                "Débito direto" => "direct_debit",
                "Debito direto" => "direct_debit",
                "Direct debit" => "direct_debit",
                "direct_debit" => "direct_debit",

                "Cartão Bancário" => "bank_card",
                "Cartao Bancario" => "bank_card",
                "Bank card" => "bank_card",
                "Bank Card" => "bank_card",
                "bank_card" => "bank_card",

                "Cartão de Crédito" => "credit_card",
                "Cartao de Credito" => "credit_card",
                "Credit card" => "credit_card",
                "Credit Card" => "credit_card",
                "credit_card" => "credit_card",

                "Cartão de Alimentação" => "meal_card",
                "Cartao de Alimentacao" => "meal_card",
                "Meal card" => "meal_card",
                "Meal Card" => "meal_card",
                "meal_card" => "meal_card",

                "MB Way" => "mb_way",
                "MB WAY" => "mb_way",
                "mb_way" => "mb_way",

                "Cheque" => "cheque",
                "cheque" => "cheque",

                "Outro" => "other",
                "Other" => "other",
                "other" => "other",

                _ => metodo ?? ""
            };
        }

        /// <summary>
        /// MB Way is shown as a fixed literal rather than a TraducaoService text, so it reads the
        /// same in every language.
        /// </summary>
        private string TraduzirMetodo(string metodo)
        {
            string codigo = NormalizarMetodo(metodo);

            return codigo switch
            {
                "cash" => TraducaoService.Texto("Metodo_Dinheiro"),
                "bank_transfer" => TraducaoService.Texto("Metodo_Transferencia"),
                "direct_debit" => TraducaoService.Texto("Metodo_DebitoDireto"),
                "bank_card" => TraducaoService.Texto("Metodo_CartaoBancario"),
                "credit_card" => TraducaoService.Texto("Metodo_CartaoCredito"),
                "meal_card" => TraducaoService.Texto("Metodo_CartaoAlimentacao"),
                "mb_way" => "MB Way",
                "cheque" => TraducaoService.Texto("Metodo_Cheque"),
                "other" => TraducaoService.Texto("Metodo_Outro"),
                _ => metodo ?? ""
            };
        }

        /// <summary>
        /// "Revenue" and "Receita" both map to income, so both count toward the income total.
        /// </summary>
        private string NormalizarTipoMovimento(string tipo)
        {
            return (tipo ?? "").Trim() switch
            {
                "Recebimento" => "income",
                "Receita" => "income",
                "Income" => "income",
                "Revenue" => "income",
                "income" => "income",

                "Despesa" => "expense",
                "Expense" => "expense",
                "expense" => "expense",

                "Venda" => "sale",
                "Sale" => "sale",
                "sale" => "sale",

                _ => tipo ?? ""
            };
        }

        /// <summary>
        /// Unknown movement types are displayed exactly as given.
        /// </summary>
        private string TraduzirTipoMovimento(string tipo)
        {
            string codigo = NormalizarTipoMovimento(tipo);

            return codigo switch
            {
                "income" => TraducaoService.Texto("Txt_Tipo_Recebimento"),
                "expense" => TraducaoService.Texto("Txt_Tipo_Despesa"),
                "sale" => TraducaoService.Texto("Txt_Tipo_Venda"),
                _ => tipo ?? ""
            };
        }

        /// <summary>
        /// Feeds EhCartaoCredito and the bank-card check in the summary. Only the three card types
        /// here are recognised; anything else passes through unchanged.
        /// </summary>
        private string NormalizarTipoCartao(string tipoCartao)
        {
            return (tipoCartao ?? "").Trim() switch
            {
                "Cartão Bancário" => "bank_card",
                "Cartao Bancario" => "bank_card",
                "Bank card" => "bank_card",
                "Bank Card" => "bank_card",
                "bank_card" => "bank_card",

                "Cartão de Crédito" => "credit_card",
                "Cartao de Credito" => "credit_card",
                "Credit card" => "credit_card",
                "Credit Card" => "credit_card",
                "credit_card" => "credit_card",

                "Cartão de Alimentação" => "meal_card",
                "Cartao de Alimentacao" => "meal_card",
                "Meal card" => "meal_card",
                "Meal Card" => "meal_card",
                "meal_card" => "meal_card",

                _ => tipoCartao ?? ""
            };
        }

        /// <summary>
        /// An unrecognised type falls back to the stored text, which also ends up in the window
        /// heading.
        /// </summary>
        private string TraduzirTipoCartao(string tipoCartao)
        {
            string codigo = NormalizarTipoCartao(tipoCartao);

            return codigo switch
            {
                "bank_card" => TraducaoService.Texto("TipoCartao_Bancario"),
                "credit_card" => TraducaoService.Texto("TipoCartao_Credito"),
                "meal_card" => TraducaoService.Texto("TipoCartao_Alimentacao"),
                _ => tipoCartao ?? ""
            };
        }

        /// <summary>
        /// Unlike the other mappings, this one lowercases the trimmed key, so matching ignores
        /// case. "Saúde" becomes "saúde" and maps to Categoria_Saude, while an unknown category is
        /// returned as originally given, spaces included.
        /// </summary>
        private string TraduzirCategoria(string categoria) {
            string bruto = categoria ?? "";
            string chave = bruto.Trim().ToLowerInvariant();

            return chave switch {
                "salary" or "ordenado" => TraducaoService.Texto("Categoria_Ordenado"),
                "meal_allowance" or "subsídio de alimentação" or "subsidio de alimentacao" => TraducaoService.Texto("Categoria_SubsidioAlimentacao"),
                "loan_repayment" or "dinheiro emprestado" => TraducaoService.Texto("Categoria_DinheiroEmprestado"),
                "bonus" or "prémio" or "premio" => TraducaoService.Texto("Categoria_Premio"),
                "investment" or "investimento" => TraducaoService.Texto("Categoria_Investimento"),
                "commission" or "comissão" or "comissao" => TraducaoService.Texto("Categoria_Comissao"),
                "housing" or "habitação" or "habitacao" => TraducaoService.Texto("Categoria_Habitacao"),
                "food" or "alimentação" or "alimentacao" => TraducaoService.Texto("Categoria_Alimentacao"),
                "transport" or "transporte" => TraducaoService.Texto("Categoria_Transporte"),
                "health" or "saúde" or "saude" => TraducaoService.Texto("Categoria_Saude"),
                "leisure" or "lazer" => TraducaoService.Texto("Categoria_Lazer"),
                "services" or "serviços" or "servicos" => TraducaoService.Texto("Categoria_Servicos"),
                "gym" or "ginásio" or "ginasio" => TraducaoService.Texto("Categoria_Ginasio"),
                "streaming" => TraducaoService.Texto("Categoria_Streaming"),
                "clothing" or "roupa" => TraducaoService.Texto("Categoria_Roupa"),
                "electronics" or "eletrónica" or "eletronica" => TraducaoService.Texto("Categoria_Eletronica"),
                "furniture" or "mobiliário" or "mobiliario" => TraducaoService.Texto("Categoria_Mobiliario"),
                "accessories" or "acessórios" or "acessorios" => TraducaoService.Texto("Categoria_Acessorios"),
                "sale" or "venda" => TraducaoService.Texto("Categoria_Venda"),
                "other" or "outro" => TraducaoService.Texto("Categoria_Outro"),
                _ => bruto
            };
        }

        /// <summary>
        /// Hands the card to the callback before closing; with no callback, the window simply
        /// closes.
        /// </summary>
        private void BtnLiquidarCartao_Click(object sender, RoutedEventArgs e)
{
    aoLiquidarCartao?.Invoke(cartao);
    Close();
}

/// <summary>
/// Closes without calling the settle callback.
/// </summary>
private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// DragMove works only while the left button is held, which this handler's event ensures;
        /// it lets the window move by its title bar.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
