/*
 * A WPF dialog that collects or edits a recurring expense and hands it back to the caller as a new
 * DespesaFixa. Both constructors first load the user's active cards, because translating the
 * labels also rebuilds the payment-method list from those cards. They then fill the day and debt
 * pickers, and the edit constructor prefills every field from an existing expense. On save, the
 * inputs are checked in a fixed order. Only when all checks pass is NovaDespesaFixa built and
 * DialogResult set to true. The object is always new, so the caller must carry over any identity
 * from the edited expense.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class NovoDespesaFixaWindow : Window
    {
        /// <summary>
        /// Must be assigned before CarregarCartoes runs, since loading cards reads its Id.
        /// </summary>
        private readonly Utilizador utilizadorAtual;

        /// <summary>
        /// Stays null until BtnGuardar_Click passes validation, so a cancelled or closed dialog
        /// leaves it null.
        /// </summary>
        public DespesaFixa? NovaDespesaFixa { get; private set; }

        /// <summary>
        /// Holds only active cards, with TipoCartao rewritten to bank_card, credit_card or
        /// meal_card where recognised; the method list and the MB Way check both read it.
        /// </summary>
        private List<Cartao> cartoes = new List<Cartao>();
        /// <summary>
        /// The constructors replace this initial list with the caller's debts, or with an empty
        /// list when they pass null.
        /// </summary>
        private readonly List<Divida> dividasDisponiveis = new List<Divida>();

        /// <summary>
        /// Constructor for adding a new expense, with every combo starting on its first item.
        /// </summary>
        public NovoDespesaFixaWindow(Utilizador utilizador, List<Divida>? dividas = null)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            dividasDisponiveis = dividas ?? new List<Divida>();
            utilizadorAtual = utilizador;

            // Cards must be loaded before AplicarTextosTraduzidos, which ends by rebuilding
            // CmbMetodo from cartoes.
            CarregarCartoes();
            AplicarTextosTraduzidos();

            CmbCategoria.SelectedIndex = 0;
            CmbMetodo.SelectedIndex = 0;
            CmbEstadoInicial.SelectedIndex = 0;

            // Days are added as boxed ints, so the (int) cast on SelectedItem in BtnGuardar_Click
            // holds. Every month offers all 31 days.
            for (int i = 1; i <= 31; i++)
            {
                CmbDiaMovimento.Items.Add(i);
            }

            CmbDiaMovimento.SelectedIndex = 0;
            // Leaves the "none" placeholder selected, so no debt is linked by default.
            CarregarDividasAssociadas();
        }

        /// <summary>
        /// Constructor for editing. It sets no default indexes itself, because
        /// PreencherCamposParaEdicao selects each combo and falls back to index 0.
        /// </summary>
        public NovoDespesaFixaWindow(
            Utilizador utilizador,
            List<Divida> dividas,
            DespesaFixa despesaFixaExistente)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            dividasDisponiveis = dividas ?? new List<Divida>();
            utilizadorAtual = utilizador;

            CarregarCartoes();
            AplicarTextosTraduzidos();

            for (int i = 1; i <= 31; i++)
            {
                CmbDiaMovimento.Items.Add(i);
            }

            // Debts must be bound before prefilling, or setting SelectedValue to the expense's
            // DividaId would find no item.
            CarregarDividasAssociadas();
            PreencherCamposParaEdicao(despesaFixaExistente);
        }

        private void CarregarCartoes()
        {
            cartoes = CartaoService
                .ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (var cartao in cartoes)
            {
                cartao.TipoCartao = NormalizarTipoCartaoLocal(cartao.TipoCartao);
            }
        }

        /// <summary>
        /// Builds the method options in a fixed order: the card types the user holds, then MB Way,
        /// then cash, cheque and other, which are always present. For example, a user with only a
        /// credit card and no MB Way gets credit_card, cash, cheque and other.
        /// </summary>
        private List<OpcaoCombo> ObterOpcoesMetodoDisponiveis()
        {
            var lista = new List<OpcaoCombo>();

            bool temBank = cartoes.Any(c =>
                NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");

            bool temCredit = cartoes.Any(c =>
                NormalizarTipoCartaoLocal(c.TipoCartao) == "credit_card");

            bool temMeal = cartoes.Any(c =>
                NormalizarTipoCartaoLocal(c.TipoCartao) == "meal_card");

            if (temBank)
                lista.Add(new OpcaoCombo("bank_card", TraducaoService.Texto("Metodo_CartaoBancario")));

            if (temCredit)
                lista.Add(new OpcaoCombo("credit_card", TraducaoService.Texto("Metodo_CartaoCredito")));

            if (temMeal)
                lista.Add(new OpcaoCombo("meal_card", TraducaoService.Texto("Metodo_CartaoAlimentacao")));

            if (MbWayEstaConfigurado())
                lista.Add(new OpcaoCombo("mb_way", "MB Way"));

            lista.Add(new OpcaoCombo("cash", TraducaoService.Texto("Metodo_Dinheiro")));
            lista.Add(new OpcaoCombo("cheque", TraducaoService.Texto("Metodo_Cheque")));
            lista.Add(new OpcaoCombo("other", TraducaoService.Texto("Metodo_Outro")));

            return lista;
        }

        /// <summary>
        /// MB Way is offered only when the user has it enabled, has a linked card id, and that id
        /// matches an active card whose type normalises to bank_card.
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
        /// Maps Portuguese and English labels, with or without accents, to a fixed code after
        /// trimming. For example, " Bank Card " gives "bank_card". An unrecognised value such as
        /// "Visa" comes back unchanged and untrimmed, so it matches no card type and adds no method
        /// option. Null gives "".
        /// </summary>
        private string NormalizarTipoCartaoLocal(string tipoCartao)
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
        /// Sets every visible label from translation keys and then refreshes the combo item texts.
        /// The edit path overwrites the titles and the save button afterwards.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("Titulo_NovaDespesaFixa");
            TxtTituloJanela.Text = TraducaoService.Texto("Titulo_NovaDespesaFixa");

            TxtTituloFormulario.Text = TraducaoService.Texto("DespesaFixa_TituloAdicionar");
            TxtSubtituloFormulario.Text = TraducaoService.Texto("DespesaFixa_SubtituloAdicionar");

            TxtLblDescricao.Text = TraducaoService.Texto("Txt_Title_List_Descricao");
            TxtLblCategoria.Text = TraducaoService.Texto("Txt_Title_List_Categoria");
            TxtLblDestino.Text = TraducaoService.Texto("Txt_Title_List_Destino");
            TxtLblDividaAssociada.Text = TraducaoService.Texto("DespesaFixa_AssociarDivida");
            TxtLblValor.Text = TraducaoService.Texto("Txt_Title_List_Valor");
            TxtLblMetodo.Text = TraducaoService.Texto("Txt_Title_List_Metodo");
            TxtLblDiaMovimento.Text = TraducaoService.Texto("Txt_Title_List_DiaMovimento");
            TxtLblEstadoInicial.Text = TraducaoService.Texto("Txt_Title_List_EstadoInicial");
            TxtLblObservacoes.Text = TraducaoService.Texto("Txt_Card_Observacao_Planeamentos");

            ChkAtivo.Content = TraducaoService.Texto("Txt_Title_List_Ativa");

            BtnCancelar.Content = TraducaoService.Texto("Btn_Cancelar");
            BtnGuardar.Content = TraducaoService.Texto("Btn_Guardar");

            AtualizarItensComboBox();
        }

        /// <summary>
        /// Rebuilds CmbMetodo while keeping the current choice by tag. If "cheque" was selected, it
        /// is reselected. If "mb_way" was selected but is no longer offered, the first option is
        /// chosen instead.
        /// </summary>
        private void AtualizarMetodosDisponiveis()
        {
            string tagAtual = ObterTagSelecionada(CmbMetodo);

            // Clearing replaces any items declared in XAML with ones built from
            // ObterOpcoesMetodoDisponiveis.
            CmbMetodo.Items.Clear();

            foreach (var opcao in ObterOpcoesMetodoDisponiveis())
            {
                CmbMetodo.Items.Add(new ComboBoxItem
                {
                    Tag = opcao.Codigo,
                    Content = opcao.Texto
                });
            }

            SelecionarComboBoxPorTag(CmbMetodo, tagAtual);

            if (CmbMetodo.SelectedIndex < 0 && CmbMetodo.Items.Count > 0)
            {
                CmbMetodo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Translates items in place by matching their Tag, so the stored codes never change with
        /// the language.
        /// </summary>
        private void AtualizarItensComboBox()
        {
            DefinirTextoComboBoxItem(CmbCategoria, "housing", TraducaoService.Texto("Categoria_Habitacao"));
            DefinirTextoComboBoxItem(CmbCategoria, "food", TraducaoService.Texto("Categoria_Alimentacao"));
            DefinirTextoComboBoxItem(CmbCategoria, "transport", TraducaoService.Texto("Categoria_Transporte"));
            DefinirTextoComboBoxItem(CmbCategoria, "health", TraducaoService.Texto("Categoria_Saude"));
            DefinirTextoComboBoxItem(CmbCategoria, "services", TraducaoService.Texto("Categoria_Servicos"));
            DefinirTextoComboBoxItem(CmbCategoria, "gym", TraducaoService.Texto("Categoria_Ginasio"));
            DefinirTextoComboBoxItem(CmbCategoria, "streaming", TraducaoService.Texto("Categoria_Streaming"));
            DefinirTextoComboBoxItem(CmbCategoria, "other", TraducaoService.Texto("Categoria_Outro"));

            DefinirTextoComboBoxItem(CmbMetodo, "cash", TraducaoService.Texto("Metodo_Dinheiro"));
            DefinirTextoComboBoxItem(CmbMetodo, "cheque", TraducaoService.Texto("Metodo_Cheque"));
            DefinirTextoComboBoxItem(CmbMetodo, "other", TraducaoService.Texto("Metodo_Outro"));

            DefinirTextoComboBoxItem(CmbEstadoInicial, "pending", TraducaoService.Texto("Estado_Pendente"));
            DefinirTextoComboBoxItem(CmbEstadoInicial, "paid", TraducaoService.Texto("Estado_Pago"));

            AtualizarMetodosDisponiveis();
        }

        /// <summary>
        /// Changes only the first item whose Tag matches, and does nothing when none matches. The
        /// foreach cast requires every item to be a ComboBoxItem.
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

        /// <summary>
        /// Returns "" when nothing is selected or the item has no Tag; BtnGuardar_Click treats ""
        /// as a missing choice.
        /// </summary>
        private string ObterTagSelecionada(ComboBox comboBox)
        {
            if (comboBox.SelectedItem is ComboBoxItem item)
            {
                return item.Tag?.ToString() ?? "";
            }

            return "";
        }

        /// <summary>
        /// A blank or unmatched tag leaves the current selection untouched, so callers check
        /// SelectedIndex afterwards.
        /// </summary>
        private void SelecionarComboBoxPorTag(ComboBox comboBox, string tag)
        {
            if (string.IsNullOrWhiteSpace(tag))
                return;

            foreach (ComboBoxItem item in comboBox.Items)
            {
                if (item.Tag?.ToString() == tag)
                {
                    comboBox.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a placeholder with Id 0 to stand for "no debt". BtnGuardar_Click turns 0 back into
        /// a null DividaId.
        /// </summary>
        private void CarregarDividasAssociadas()
        {
            var lista = new List<Divida>
            {
                new Divida
                {
                    Id = 0,
                    Descricao = TraducaoService.Texto("Txt_Nenhuma"),
                    Entidade = ""
                }
            };

            lista.AddRange(dividasDisponiveis);

            // Setting the source to null first makes a repeated call re-bind a freshly built list.
            CmbDividaAssociada.ItemsSource = null;
            CmbDividaAssociada.ItemsSource = lista;
            CmbDividaAssociada.DisplayMemberPath = "ResumoDivida";
            CmbDividaAssociada.SelectedValuePath = "Id";
            // Because SelectedValuePath is "Id", the value 0 selects the placeholder.
            CmbDividaAssociada.SelectedValue = 0;
        }

        /// <summary>
        /// A translation counts as missing when it is blank or equal to its own key. In that case
        /// these titles fall back to fixed Portuguese text.
        /// </summary>
        private void PreencherCamposParaEdicao(DespesaFixa despesa)
        {
            string tituloEditar = TraducaoService.Texto("Titulo_EditarDespesaFixa");
            if (string.IsNullOrWhiteSpace(tituloEditar) || tituloEditar == "Titulo_EditarDespesaFixa")
            {
                tituloEditar = "Editar despesa fixa";
            }

            string tituloFormularioEditar = TraducaoService.Texto("DespesaFixa_TituloEditar");
            if (string.IsNullOrWhiteSpace(tituloFormularioEditar) || tituloFormularioEditar == "DespesaFixa_TituloEditar")
            {
                tituloFormularioEditar = tituloEditar;
            }

            string guardarAlteracoes = TraducaoService.Texto("Geral_GuardarAlteracoes");
            if (string.IsNullOrWhiteSpace(guardarAlteracoes) || guardarAlteracoes == "Geral_GuardarAlteracoes")
            {
                guardarAlteracoes = "Guardar alterações";
            }

            Title = tituloEditar;
            TxtTituloJanela.Text = tituloEditar;
            TxtTituloFormulario.Text = tituloFormularioEditar;
            TxtSubtituloFormulario.Text = despesa.Descricao;

            TxtDescricao.Text = despesa.Descricao;
            TxtDestino.Text = despesa.Destino;
            // The stored amount is currency text, so it is stripped back to a plain number for
            // editing.
            TxtValor.Text = ObterTextoDecimalParaInput(despesa.Valor);
            TxtObservacoes.Text = despesa.Observacoes;

            SelecionarComboBoxPorTag(CmbCategoria, despesa.Categoria);
            SelecionarComboBoxPorTag(CmbMetodo, despesa.Metodo);
            SelecionarComboBoxPorTag(CmbEstadoInicial, despesa.EstadoInicial);

            // Assigning a boxed int matches the int items by value. A day outside 1–31 falls back
            // to day 1.
            if (despesa.DiaMovimento >= 1 && despesa.DiaMovimento <= 31)
            {
                CmbDiaMovimento.SelectedItem = despesa.DiaMovimento;
            }
            else
            {
                CmbDiaMovimento.SelectedIndex = 0;
            }

            // A null DividaId selects the placeholder with Id 0.
            CmbDividaAssociada.SelectedValue = despesa.DividaId ?? 0;

            ChkAtivo.IsChecked = despesa.Ativo;

            // Falls back to the first item when a stored tag matched nothing, so save validation
            // never sees an empty choice.
            if (CmbCategoria.SelectedIndex < 0)
                CmbCategoria.SelectedIndex = 0;

            if (CmbMetodo.SelectedIndex < 0)
                CmbMetodo.SelectedIndex = 0;

            if (CmbEstadoInicial.SelectedIndex < 0)
                CmbEstadoInicial.SelectedIndex = 0;

            BtnGuardar.Content = guardarAlteracoes;
        }

        /// <summary>
        /// Removes the euro sign and spaces and turns dots into commas. For example, "12.50 €"
        /// becomes "12,50", and blank input becomes "0,00".
        /// </summary>
        private string ObterTextoDecimalParaInput(string textoMoeda)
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
        /// Checks description, destination, category, method, state, amount and day in that order.
        /// The first failure shows its message and returns, leaving the dialog open.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Hides any error from an earlier attempt before validating again.
            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            string categoria = ObterTagSelecionada(CmbCategoria);
            string destino = TxtDestino.Text.Trim();
            string metodo = ObterTagSelecionada(CmbMetodo);
            string estadoInicial = ObterTagSelecionada(CmbEstadoInicial);
            string observacoes = TxtObservacoes.Text.Trim();
            bool ativo = ChkAtivo.IsChecked == true;

            if (string.IsNullOrWhiteSpace(descricao))
            {
                MostrarErro(TraducaoService.Texto("Msg_DescricaoObrigatoria"));
                return;
            }

            if (string.IsNullOrWhiteSpace(destino))
            {
                MostrarErro(TraducaoService.Texto("Msg_DestinoObrigatorio"));
                return;
            }

            if (string.IsNullOrWhiteSpace(categoria))
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarCategoria"));
                return;
            }

            if (string.IsNullOrWhiteSpace(metodo))
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarMetodo"));
                return;
            }

            if (string.IsNullOrWhiteSpace(estadoInicial))
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarEstado"));
                return;
            }

            // The text goes through MoedaService.NormalizarValorEscrito and is then parsed with
            // the invariant culture. Zero, negative and unparseable amounts are all rejected with
            // the same message.
            if (!decimal.TryParse(
                    MoedaService.NormalizarValorEscrito(TxtValor.Text),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valor) || valor <= 0)
            {
                MostrarErro(TraducaoService.Texto("Msg_ValorValidoSuperiorZero"));
                return;
            }

            if (CmbDiaMovimento.SelectedItem == null)
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarDiaMovimento"));
                return;
            }

            int? dividaId = null;

            // Any selected Id above 0 becomes the link; the placeholder's 0 stays null.
            if (CmbDividaAssociada.SelectedValue != null)
            {
                int idSelecionado = Convert.ToInt32(CmbDividaAssociada.SelectedValue);

                if (idSelecionado > 0)
                {
                    dividaId = idSelecionado;
                }
            }

            // The amount is stored as text with two decimals, a comma separator and a euro suffix.
            // For example, 12.5 gives "12.50" and then "12,50 €".
            NovaDespesaFixa = new DespesaFixa
            {
                Descricao = descricao,
                Categoria = categoria,
                Destino = destino,
                Valor = $"{valor.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',')} €",
                Metodo = metodo,
                DiaMovimento = (int)CmbDiaMovimento.SelectedItem,
                EstadoInicial = estadoInicial,
                Observacoes = observacoes,
                Ativo = ativo,
                DividaId = dividaId
            };

            // Setting DialogResult to true makes ShowDialog return true to the caller, which can
            // then read NovaDespesaFixa.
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
            // Returning false tells the caller to ignore NovaDespesaFixa.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false, just as cancelling
        /// does.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by its custom title bar; it must be called
            // while the left button is down, which this handler ensures.
            DragMove();
        }
    }
}
