/*
 * Shows a modal WPF dialog that creates a new sale or edits an existing one for a given user. Both
 * constructors load the user's active cards and then apply translated texts, and that step
 * rebuilds the payment-method combo from those cards. The editing constructor then copies the
 * stored text values of the sale into the inputs. On save, the inputs are checked in a fixed order
 * and parsed as decimals. The values are then written back as formatted strings into either the
 * edited Venda or a new one, which is exposed through NovaVenda with DialogResult set to true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class NovaVendaWindow : Window
    {
        /// <summary>
        /// Set only on a successful save, so it stays null after cancel or close. In edit mode it
        /// holds the same instance that was passed in, updated in place.
        /// </summary>
        public Venda NovaVenda { get; private set; }

        private readonly Utilizador utilizadorAtual;
        /// <summary>
        /// Holds the user's active cards, each with TipoCartao already normalized. CarregarCartoes
        /// fills it, and the payment-method options are built from it.
        /// </summary>
        private List<Cartao> cartoes = new();

        private readonly Venda vendaEditar;
        /// <summary>
        /// Chooses between the add and edit titles in AplicarTextosTraduzidos, so it must be set
        /// before that call.
        /// </summary>
        private readonly bool modoEdicao;

        public NovaVendaWindow(Utilizador utilizador)
        {
            InitializeComponent();
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);
            this.utilizadorAtual = utilizador;
            modoEdicao = false;
            // Cards must be loaded before the texts are applied, because AplicarTextosTraduzidos
            // rebuilds the method combo from this list.
            CarregarCartoes();
            AplicarTextosTraduzidos();

            AplicarTextosTraduzidos();

            DpDataVenda.SelectedDate = DateTime.Today;
            AplicarCulturaAosDatePickers();

            // The method combo has already been rebuilt at this point, so index 0 is its first
            // available option. That is the bank card when the user has one, otherwise the first
            // other option in the built order.
            CmbCategoria.SelectedIndex = 0;
            CmbMetodo.SelectedIndex = 0;
            CmbEstado.SelectedIndex = 0;
            // Uses a comma as the decimal separator, the same form that ObterTextoDecimalParaInput
            // produces.
            TxtCustoAquisicao.Text = "0,00";
        }

        public NovaVendaWindow(Utilizador utilizador, Venda vendaExistente)
        {
            InitializeComponent();
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);

            utilizadorAtual = utilizador;
            CarregarCartoes();

            vendaEditar = vendaExistente;
            modoEdicao = true;

            // Texts are applied before the fields are filled, so the method combo already holds
            // the card-based options when the stored Metodo tag is selected.
            AplicarTextosTraduzidos();
            PreencherCamposEdicaoVenda();
            AplicarCulturaAosDatePickers();
        }
        /// <summary>
        /// Reads a stored sale date. It tries the fixed formats under the invariant culture first,
        /// then the app culture, then the thread's current culture, and returns null for blank or
        /// unreadable text. The formats are tried in array order, so an ambiguous value with
        /// two-digit day and month is read day first.
        /// </summary>
        private static DateTime? ConverterDataVendaWindowOuNull(string? dataTexto)
        {
            if (string.IsNullOrWhiteSpace(dataTexto))
                return null;

            string valor = dataTexto.Trim();

            string[] formatos =
            {
                "yyyy-MM-dd",
                "yyyy-MM-dd HH:mm:ss",

                "dd/MM/yyyy",
                "dd/MM/yyyy HH:mm",
                "dd/MM/yyyy HH:mm:ss",

                "M/d/yyyy",
                "M/d/yyyy h:mm tt",

                "MM/dd/yyyy",
                "MM/dd/yyyy h:mm tt"
            };

            // Exact formats come first so that the dd/MM/yyyy text written by BtnGuardar_Click is
            // read back the same way, whatever the app culture is.
            if (DateTime.TryParseExact(
                valor,
                formatos,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime dataInvariant))
            {
                return dataInvariant;
            }

            if (DateTime.TryParse(
                valor,
                AppCulture.CulturaAtual,
                DateTimeStyles.None,
                out DateTime dataCultura))
            {
                return dataCultura;
            }

            // As a last attempt, the text is parsed with the culture of the current thread.
            if (DateTime.TryParse(
                valor,
                out DateTime dataAutomatica))
            {
                return dataAutomatica;
            }

            return null;
        }
        /// <summary>
        /// Keeps only the active cards and assigns each card's TipoCartao its normalized code, so
        /// that later comparisons can use the codes alone.
        /// </summary>
        private void CarregarCartoes()
        {
            cartoes = CartaoService
                .ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (Cartao cartao in cartoes)
            {
                cartao.TipoCartao = NormalizarTipoCartaoLocal(cartao.TipoCartao);
            }
        }

        /// <summary>
        /// Builds the method options in a fixed order: the card kinds the user owns, then the
        /// linked-card option when it is configured, and then cash, cheque and other, which are
        /// always added. For example, a user with only a credit card gets credit_card, cash, cheque
        /// and other.
        /// </summary>
        private List<OpcaoCombo> ObterOpcoesMetodoDisponiveis()
        {
            List<OpcaoCombo> lista = new List<OpcaoCombo>();

            bool temBank = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
            bool temCredito = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "credit_card");
            bool temAlimentacao = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "meal_card");

            if (temBank)
                lista.Add(new OpcaoCombo("bank_card", TextoTraduzido("Metodo_CartaoBancario", "Cartão bancário")));

            if (temCredito)
                lista.Add(new OpcaoCombo("credit_card", TextoTraduzido("Metodo_CartaoCredito", "Cartão de crédito")));

            if (temAlimentacao)
                lista.Add(new OpcaoCombo("meal_card", TextoTraduzido("Metodo_CartaoAlimentacao", "Cartão de alimentação")));

            if (MbWayEstaConfigurado())
                lista.Add(new OpcaoCombo("mb_way", "MB Way"));

            lista.Add(new OpcaoCombo("cash", TextoTraduzido("Metodo_Dinheiro", "Dinheiro")));
            lista.Add(new OpcaoCombo("cheque", TextoTraduzido("Metodo_Cheque", "Cheque")));
            lista.Add(new OpcaoCombo("other", TextoTraduzido("Metodo_Outro", "Outro")));

            return lista;
        }

        /// <summary>
        /// The option is offered only when the user has it enabled, has a linked card id, and that
        /// id belongs to an active bank card in the list. If any of these is missing, the result is
        /// false.
        /// </summary>
        private bool MbWayEstaConfigurado()
        {
            if (utilizadorAtual == null)
                return false;

            if (!utilizadorAtual.TemMbWay)
                return false;

            if (!utilizadorAtual.MbWayCartaoId.HasValue)
                return false;

            return cartoes.Any(c =>
                c.Id == utilizadorAtual.MbWayCartaoId.Value &&
                NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
        }

        /// <summary>
        /// Maps Portuguese and English labels, with or without accents and in two capitalisations,
        /// to bank_card, credit_card or meal_card. Matching is exact after trimming. Any other
        /// value is returned unchanged and untrimmed, and null becomes an empty string.
        /// </summary>
        private string NormalizarTipoCartaoLocal(string? tipoCartao)
        {
            return tipoCartao?.Trim() switch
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
        /// Sets the add-mode texts first and then overrides the titles, subtitle and save button
        /// when modoEdicao is true.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TextoTraduzido("Titulo_NovaVenda", "Nova venda");
            TxtTituloJanela.Text = TextoTraduzido("Titulo_NovaVenda", "Nova venda");

            TxtTituloFormulario.Text = TextoTraduzido("Venda_TituloAdicionar", "Adicionar venda");
            TxtSubtituloFormulario.Text = TextoTraduzido("Venda_SubtituloAdicionar", "Regista uma venda pessoal.");

            TxtLblDescricao.Text = TextoTraduzido("Txt_Title_List_Descricao", "Descrição");
            TxtLblCategoria.Text = TextoTraduzido("Txt_Title_List_Categoria", "Categoria");
            TxtLblComprador.Text = TextoTraduzido("Txt_Title_List_Comprador", "Comprador");
            TxtLblPrecoVenda.Text = TextoTraduzido("Venda_PrecoVenda", "Preço de venda");
            TxtLblCustoAquisicao.Text = TextoTraduzido("Venda_CustoAquisicao", "Custo de aquisição");
            TxtLblDataVenda.Text = TextoTraduzido("Venda_DataVenda", "Data da venda");
            TxtLblMetodo.Text = TextoTraduzido("Txt_Title_List_Metodo", "Método");
            TxtLblEstado.Text = TextoTraduzido("Txt_Title_List_Estado", "Estado");
            TxtLblObservacoes.Text = TextoTraduzido("Geral_Observacoes", "Observações");

            BtnCancelar.Content = TextoTraduzido("Geral_Cancelar", "Cancelar");
            BtnGuardar.Content = TextoTraduzido("Geral_Guardar", "Guardar");

            // Relabels the static combo items and rebuilds the method combo from the loaded cards.
            AtualizarItensComboBox();

            if (modoEdicao)
            {
                Title = TextoTraduzido("Titulo_EditarVenda", "Editar venda");
                TxtTituloJanela.Text = TextoTraduzido("Titulo_EditarVenda", "Editar venda");

                TxtTituloFormulario.Text = TextoTraduzido("Venda_TituloEditar", "Editar venda");
                TxtSubtituloFormulario.Text = TextoTraduzido("Venda_SubtituloEditar", "Atualiza os dados desta venda.");
                BtnGuardar.Content = TextoTraduzido("Geral_GuardarAlteracoes", "Guardar alterações");
            }
        }

        /// <summary>
        /// Returns the fallback when the service gives back a blank text or the key itself, since
        /// both are treated as a missing translation.
        /// </summary>
        private static string TextoTraduzido(string chave, string fallback)
        {
            string texto = TraducaoService.Texto(chave);

            if (string.IsNullOrWhiteSpace(texto) || texto == chave)
                return fallback;

            return texto;
        }
        /// <summary>
        /// Saves the current tag, clears the combo, re-adds the options and restores the selection
        /// by tag. If the previous method is no longer offered, or nothing was selected, the first
        /// option is chosen when there is one.
        /// </summary>
        private void AtualizarMetodosDisponiveis()
        {
            string? metodoAtual = ObterTagSelecionada(CmbMetodo);

            CmbMetodo.Items.Clear();

            foreach (OpcaoCombo opcao in ObterOpcoesMetodoDisponiveis())
            {
                CmbMetodo.Items.Add(new ComboBoxItem
                {
                    Tag = opcao.Codigo,
                    Content = opcao.Texto
                });
            }

            SelecionarComboBoxPorTag(CmbMetodo, metodoAtual);

            if (CmbMetodo.SelectedIndex < 0 && CmbMetodo.Items.Count > 0)
            {
                CmbMetodo.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Items are found by tag, and a tag with no matching item is skipped. Afterwards the
        /// method combo is rebuilt with its own translated labels.
        /// </summary>
        private void AtualizarItensComboBox()
        {
            DefinirTextoComboBoxItem(CmbCategoria, "clothing", TextoTraduzido("Categoria_Roupa", "Roupa"));
            DefinirTextoComboBoxItem(CmbCategoria, "electronics", TextoTraduzido("Categoria_Eletronica", "Eletrónica"));
            DefinirTextoComboBoxItem(CmbCategoria, "furniture", TextoTraduzido("Categoria_Mobiliario", "Mobiliário"));
            DefinirTextoComboBoxItem(CmbCategoria, "accessories", TextoTraduzido("Categoria_Acessorios", "Acessórios"));
            DefinirTextoComboBoxItem(CmbCategoria, "other", TextoTraduzido("Categoria_Outro", "Outro"));

            DefinirTextoComboBoxItem(CmbMetodo, "cash", TextoTraduzido("Metodo_Dinheiro", "Dinheiro"));
            DefinirTextoComboBoxItem(CmbMetodo, "cheque", TextoTraduzido("Metodo_Cheque", "Cheque"));
            DefinirTextoComboBoxItem(CmbMetodo, "other", TextoTraduzido("Metodo_Outro", "Outro"));

            DefinirTextoComboBoxItem(CmbEstado, "sold", TextoTraduzido("Estado_Vendida", "Vendida"));
            DefinirTextoComboBoxItem(CmbEstado, "pending", TextoTraduzido("Estado_Pendente", "Pendente"));
            DefinirTextoComboBoxItem(CmbEstado, "cancelled", TextoTraduzido("Estado_Cancelada", "Cancelada"));

            AtualizarMetodosDisponiveis();
        }

        /// <summary>
        /// Only the first item with a matching tag is relabelled.
        /// </summary>
        private void DefinirTextoComboBoxItem(ComboBox comboBox, string tag, string texto)
        {
            foreach (ComboBoxItem item in comboBox.Items.OfType<ComboBoxItem>())
            {
                if (item.Tag?.ToString() == tag)
                {
                    item.Content = texto;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when nothing is selected or the item has no tag, and
        /// BtnGuardar_Click treats that as a missing value.
        /// </summary>
        private string ObterTagSelecionada(ComboBox comboBox)
        {
            return (comboBox.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "";
        }

        /// <summary>
        /// Sets the window and the date picker to the app culture, so the date is shown in that
        /// culture's format.
        /// </summary>
        private void AplicarCulturaAosDatePickers()
        {
            XmlLanguage culturaXaml = XmlLanguage.GetLanguage(AppCulture.CulturaAtual.IetfLanguageTag);

            Language = culturaXaml;

            if (DpDataVenda != null)
            {
                DateTime? dataSelecionada = DpDataVenda.SelectedDate;

                DpDataVenda.Language = culturaXaml;

                // Clearing the date and then setting it again makes the picker redraw its text in
                // the new language while keeping the same value.
                DpDataVenda.SelectedDate = null;
                DpDataVenda.SelectedDate = dataSelecionada;
            }
        }

        /// <summary>
        /// Does nothing when there is no sale to edit.
        /// </summary>
        private void PreencherCamposEdicaoVenda()
        {
            if (vendaEditar == null)
                return;

            TxtDescricao.Text = vendaEditar.Descricao;
            TxtComprador.Text = vendaEditar.Comprador;

            TxtPrecoVenda.Text = ObterTextoDecimalParaInput(vendaEditar.PrecoVenda);
            TxtCustoAquisicao.Text = ObterTextoDecimalParaInput(vendaEditar.CustoAquisicao);

            TxtObservacoes.Text = vendaEditar.Observacoes;

            // A stored date that cannot be read falls back to today.
            DpDataVenda.SelectedDate = ConverterDataVendaWindowOuNull(vendaEditar.DataVenda)
               ?? DateTime.Today;

            SelecionarComboBoxPorTag(CmbCategoria, vendaEditar.Categoria);
            SelecionarComboBoxPorTag(CmbMetodo, vendaEditar.Metodo);
            SelecionarComboBoxPorTag(CmbEstado, vendaEditar.Estado);

            // A stored tag that matches no item leaves the index at -1, so the first item is used
            // instead.
            if (CmbCategoria.SelectedIndex < 0)
                CmbCategoria.SelectedIndex = 0;

            if (CmbMetodo.SelectedIndex < 0)
                CmbMetodo.SelectedIndex = 0;

            if (CmbEstado.SelectedIndex < 0)
                CmbEstado.SelectedIndex = 0;
        }

        /// <summary>
        /// A blank tag, or one that matches no item, leaves the current selection unchanged.
        /// </summary>
        private void SelecionarComboBoxPorTag(ComboBox comboBox, string? tag)
        {
            if (string.IsNullOrWhiteSpace(tag))
                return;

            foreach (ComboBoxItem item in comboBox.Items.OfType<ComboBoxItem>())
            {
                if (item.Tag?.ToString() == tag)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Turns stored text such as "12.50 €" into "12,50" for the input. It strips the euro sign
        /// and spaces and replaces every dot with a comma, and blank text gives "0,00".
        /// </summary>
        private string ObterTextoDecimalParaInput(string? textoMoeda)
        {
            if (string.IsNullOrWhiteSpace(textoMoeda))
                return "0,00";

            return textoMoeda
                .Replace("€", "")
                .Replace(" ", "")
                .Trim()
                .Replace(".", ",");
        }

        /// <summary>
        /// Blank input gives an empty string, which then fails the decimal parse and shows the
        /// matching error.
        /// </summary>
        private string LimparTextoValorParaParse(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "";

            return MoedaService.NormalizarValorEscrito(texto);
        }

        /// <summary>
        /// Checks the fields in this order: description, category, buyer, price, cost, date. Only
        /// the first failure is shown, and the dialog stays open.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Hides any error left over from an earlier attempt.
            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            string categoria = ObterTagSelecionada(CmbCategoria);
            string comprador = TxtComprador.Text.Trim();
            string metodo = ObterTagSelecionada(CmbMetodo);
            string estado = ObterTagSelecionada(CmbEstado);
            string observacoes = TxtObservacoes.Text.Trim();
            DateTime? dataVenda = DpDataVenda.SelectedDate;

            if (string.IsNullOrWhiteSpace(descricao))
            {
                MostrarErro(TextoTraduzido("Msg_DescricaoObrigatoria", "A descrição é obrigatória."));
                return;
            }

            if (string.IsNullOrWhiteSpace(categoria))
            {
                MostrarErro(TextoTraduzido("Msg_SelecionarCategoria", "Seleciona uma categoria."));
                return;
            }

            if (string.IsNullOrWhiteSpace(comprador))
            {
                MostrarErro(TextoTraduzido("Msg_CompradorObrigatorio", "O comprador é obrigatório."));
                return;
            }

            // The text is normalized by MoedaService and then parsed with the invariant culture.
            // The price must be greater than zero.
            if (!decimal.TryParse(
                LimparTextoValorParaParse(TxtPrecoVenda.Text),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out decimal precoVenda)
                || precoVenda <= 0)
            {
                MostrarErro(TextoTraduzido("Msg_PrecoVendaValido", "Introduz um preço de venda válido."));
                return;
            }

            // The cost may be zero but not negative.
            if (!decimal.TryParse(
                LimparTextoValorParaParse(TxtCustoAquisicao.Text),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out decimal custoAquisicao)
                || custoAquisicao < 0)
            {
                MostrarErro(TextoTraduzido("Msg_CustoAquisicaoValido", "Introduz um custo de aquisição válido."));
                return;
            }

            if (dataVenda == null)
            {
                MostrarErro(TextoTraduzido("Msg_SelecionarDataVenda", "Seleciona a data da venda."));
                return;
            }

            // In edit mode the instance passed in is updated; otherwise a new sale is created.
            Venda venda = vendaEditar ?? new Venda();

            venda.Descricao = descricao;
            venda.Categoria = categoria;
            venda.Comprador = comprador;
            // Amounts are stored as invariant text with two decimals and a euro suffix. For
            // example, 12.5 becomes "12.50 €", which ObterTextoDecimalParaInput turns back into
            // "12,50".
            venda.PrecoVenda = precoVenda.ToString("F2", CultureInfo.InvariantCulture) + " €";
            venda.CustoAquisicao = custoAquisicao.ToString("F2", CultureInfo.InvariantCulture) + " €";
            // Stored day first, which matches the dd/MM/yyyy format when
            // ConverterDataVendaWindowOuNull reads it back.
            venda.DataVenda = dataVenda.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            venda.Metodo = metodo;
            venda.Estado = estado;
            venda.Observacoes = observacoes;

            NovaVenda = venda;

            // A true result tells the caller that NovaVenda holds the saved sale.
            DialogResult = true;
            Close();
        }

        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, so a dialog opened with ShowDialog reports false,
        /// the same as cancel.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window by its custom title bar. DragMove needs the left
            // button to be down, and this handler runs only on that event.
            DragMove();
        }
    }
}
