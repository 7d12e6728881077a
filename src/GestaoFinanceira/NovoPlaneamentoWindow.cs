/*
 * Runs a WPF dialog that creates a new budget plan or edits an existing one, depending on which
 * constructor is used. Stored values can be legacy labels in Portuguese or English, so on load
 * they are normalised to fixed codes and used to select combo items by Tag. The payment-method
 * list is rebuilt from the user's cards and MB Way settings. Choosing a method auto-selects a
 * compatible card, and most field changes refresh a text preview. On save, the inputs are
 * validated and written to `NovoPlaneamento`, which the caller reads after `DialogResult` is true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GestaoFinanceira.Services;
using Cartao = GestaoFinanceira.Cartao;

namespace GestaoFinanceira
{
    public partial class NovoPlaneamentoWindow
    {
        /// <summary>
        /// The signed-in user. Its MB Way flag and linked card id decide whether the MB Way method
        /// is offered and which card it selects.
        /// </summary>
        private readonly GestaoFinanceira.Models.Utilizador utilizadorAtual;
        /// <summary>
        /// Cards offered for association. They also decide which card-based payment methods appear.
        /// It is never null, because a null argument becomes an empty list.
        /// </summary>
        private readonly List<GestaoFinanceira.Cartao> cartoes;
        /// <summary>
        /// The plan being edited, or null in create mode. In edit mode, save writes into this same
        /// object instead of building a new one.
        /// </summary>
        private readonly GestaoFinanceira.Models.Planeamento? planeamentoEdicao;

        /// <summary>
        /// Result for the caller, set only by a successful save. In edit mode it refers to the
        /// object passed to the constructor, not a copy.
        /// </summary>
        public GestaoFinanceira.Models.Planeamento? NovoPlaneamento { get; private set; }

        /// <summary>
        /// Row type for the card combo: `DisplayMemberPath` shows `Nome` and `SelectedValuePath`
        /// uses `Id`. The first row has a null `Id` and a null `Cartao` and stands for "all cards".
        /// </summary>
        private class CartaoPlaneamentoItem
        {
            public int? Id { get; set; }
            public string Nome { get; set; } = "";
            public GestaoFinanceira.Cartao? Cartao { get; set; }
        }

        /// <summary>
        /// Create-mode constructor. `planeamentoEdicao` stays null, so the window keeps its "new
        /// plan" titles and save builds a fresh `Planeamento`.
        /// </summary>
        public NovoPlaneamentoWindow(GestaoFinanceira.Models.Utilizador utilizador,List<GestaoFinanceira.Cartao> cartoesDisponiveis)
        {
            utilizadorAtual = utilizador;

            // Must run before anything else touches the named controls, since
            // `InitializeComponent` creates them.
            InitializeComponent();
            AppIconService.Aplicar(this);
            cartoes = cartoesDisponiveis ?? new List<GestaoFinanceira.Cartao>();
            planeamentoEdicao=null;
            InicializarJanela();
        }

        /// <summary>
        /// Edit-mode constructor. `planeamentoEdicao` is set before `InicializarJanela` so that the
        /// edit titles are applied there. The stored values are loaded only after the combos have
        /// their items and defaults.
        /// </summary>
        public NovoPlaneamentoWindow(GestaoFinanceira.Models.Utilizador utilizador, List<GestaoFinanceira.Cartao> cartoesDisponiveis,GestaoFinanceira.Models.Planeamento planeamento)
        {
            utilizadorAtual = utilizador;

            InitializeComponent();
            AppIconService.Aplicar(this);
            cartoes = cartoesDisponiveis ?? new List<GestaoFinanceira.Cartao>();
            planeamentoEdicao = planeamento;
            InicializarJanela();
            CarregarPlaneamentoParaEdicao();
        }

        /// <summary>
        /// Sets translated labels, fills the card combo and defaults every combo to its first item.
        /// It then syncs the limit panel and preview. The order matters because the visibility and
        /// preview steps read the selected tags.
        /// </summary>
        private void InicializarJanela()
        {
            AplicarTextosTraduzidos();
            CarregarCartoesPlaneamento();
            CmbTipoPlaneamento.SelectedIndex=0;
            CmbMetodoPreferido.SelectedIndex=0;
            CmbTipoObjetivo.SelectedIndex=0;
            CmbTipoMovimento.SelectedIndex = 0;
            CmbEstadoFiltro.SelectedIndex = 0;
            AtualizarVisibilidadeLimiteMensal();
            // While the window is still being constructed, `IsLoaded` is false, so this call
            // returns early without writing a preview.
            AtualizarPreviewPlaneamento();

            // Overrides the create-mode titles that `AplicarTextosTraduzidos` set a few lines
            // earlier.
            if (planeamentoEdicao != null)
            {
                Title = TraducaoService.Texto("Titulo_EditarPlaneamento");
                TxtTituloJanelaConteudo.Text = TraducaoService.Texto("Titulo_EditarPlaneamento");
                TxtTituloPrincipal.Text = TraducaoService.Texto("Planeamento_TituloEditar");
            }
        }

        /// <summary>
        /// Builds the card combo: a leading "all" row, then one row per card in list order.
        /// </summary>
        private void CarregarCartoesPlaneamento()
        {
            var itens = new List<CartaoPlaneamentoItem>
    {
        new CartaoPlaneamentoItem
        {
            Id = null,
            Nome = TraducaoService.Texto("Estado_Todos") == "Estado_Todos"
                ? "Todos"
                : TraducaoService.Texto("Estado_Todos"),
            Cartao = null
        }
    };

            foreach (var cartao in cartoes)
            {
                // Cards without a nickname are labelled from their id, e.g. `Id` 7 with a blank
                // `Apelido` shows "Cartão 7".
                itens.Add(new CartaoPlaneamentoItem
                {
                    Id = cartao.Id,
                    Nome = string.IsNullOrWhiteSpace(cartao.Apelido)
                        ? $"Cartão {cartao.Id}"
                        : cartao.Apelido,
                    Cartao = cartao
                });
            }

            // Clearing `ItemsSource` first detaches the old list before the display and value
            // paths are set and the new list is bound.
            CmbCartaoAssociado.ItemsSource = null;
            CmbCartaoAssociado.DisplayMemberPath = "Nome";
            CmbCartaoAssociado.SelectedValuePath = "Id";
            CmbCartaoAssociado.ItemsSource = itens;
            // Index 0 is the "all cards" row, so a new plan starts with no card linked.
            CmbCartaoAssociado.SelectedIndex = 0;
        }


        /// <summary>
        /// Writes the translated text for titles, labels, checkboxes, the expander and the buttons.
        /// It then relabels the combo items and rebuilds the method list.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("Titulo_NovoPlaneamento");
            TxtTituloJanelaConteudo.Text = TraducaoService.Texto("Titulo_NovoPlaneamento");
            TxtTituloPrincipal.Text = TraducaoService.Texto("Planeamento_TituloCriar");

            TxtLblNomePlaneamento.Text = TraducaoService.Texto("Planeamento_Nome");
            TxtLblTipoPlaneamento.Text = TraducaoService.Texto("Planeamento_Tipo");
            TxtLblCategoria.Text = TraducaoService.Texto("Txt_Title_List_Categoria");

            TxtTituloObjetivoFinanceiro.Text = TraducaoService.Texto("Planeamento_ObjetivoFinanceiro");
            TxtLblTipoObjetivo.Text = TraducaoService.Texto("Planeamento_TipoObjetivo");

            TxtLblValorPrevistoMensal.Text = TraducaoService.Texto("Planeamento_ValorPrevistoMensal");
            TxtLblLimiteMensal.Text = TraducaoService.Texto("Planeamento_LimiteMensal");

            TxtTituloRegrasSimples.Text = TraducaoService.Texto("Planeamento_RegrasSimples");
            TxtLblMetodoPreferido.Text = TraducaoService.Texto("Planeamento_MetodoPreferido");
            TxtLblCartaoAssociado.Text = TraducaoService.Texto("Txt_Title_List_Cartao");

            ChkAtivo.Content = TraducaoService.Texto("Planeamento_Ativo");

            ExpFiltrosAvancados.Header = TraducaoService.Texto("Planeamento_FiltrosAvancados");
            TxtLblTipoMovimento.Text = TraducaoService.Texto("Planeamento_TipoMovimento");
            TxtLblEstadoFiltro.Text = TraducaoService.Texto("Planeamento_EstadoConsiderar");
            TxtLblDescricaoFiltro.Text = TraducaoService.Texto("Planeamento_TextoDescricao");
            ChkApenasAutomaticos.Content = TraducaoService.Texto("Planeamento_ApenasAutomaticos");
            ChkApenasFixos.Content = TraducaoService.Texto("Planeamento_ApenasFixos");
            ChkIgnorarSemCartao.Content = TraducaoService.Texto("Planeamento_IgnorarSemCartao");
            ChkComparacaoParcialCategoria.Content = TraducaoService.Texto("Planeamento_ComparacaoParcialCategoria");

            TxtLblObservacoes.Text = TraducaoService.Texto("Geral_Observacoes");

            TxtTituloPreview.Text = TraducaoService.Texto("Geral_PreVisualizacao");

            BtnCancelar.Content = TraducaoService.Texto("Geral_Cancelar");
            BtnGuardarPlaneamento.Content = TraducaoService.Texto("Geral_Guardar");

            AtualizarItensComboBox();
        }

        /// <summary>
        /// Relabels combo items already present in the XAML by matching their Tag. Tags that have
        /// no item are skipped silently.
        /// </summary>
        private void AtualizarItensComboBox()
        {
            DefinirTextoComboBoxItem(CmbTipoPlaneamento, "fuel", TraducaoService.Texto("Planeamento_Tipo_Combustivel"));
            DefinirTextoComboBoxItem(CmbTipoPlaneamento, "food", TraducaoService.Texto("Planeamento_Tipo_Alimentacao"));
            DefinirTextoComboBoxItem(CmbTipoPlaneamento, "subscriptions", TraducaoService.Texto("Planeamento_Tipo_Subscricoes"));
            DefinirTextoComboBoxItem(CmbTipoPlaneamento, "saving", TraducaoService.Texto("Planeamento_Tipo_Poupanca"));
            DefinirTextoComboBoxItem(CmbTipoPlaneamento, "monthly_budget", TraducaoService.Texto("Planeamento_Tipo_OrcamentoMensal"));
            DefinirTextoComboBoxItem(CmbTipoPlaneamento, "other", TraducaoService.Texto("Planeamento_Tipo_Outro"));

            DefinirTextoComboBoxItem(CmbTipoObjetivo, "max_limit", TraducaoService.Texto("Planeamento_TipoObjetivo_LimiteMaximo"));
            DefinirTextoComboBoxItem(CmbTipoObjetivo, "expected_value", TraducaoService.Texto("Planeamento_TipoObjetivo_ValorEsperado"));
            DefinirTextoComboBoxItem(CmbTipoObjetivo, "min_goal", TraducaoService.Texto("Planeamento_TipoObjetivo_ObjetivoMinimo"));

            // These two relabels touch `CmbMetodoPreferido` items that
            // `AtualizarMetodosPreferidosDisponiveis` clears and rebuilds on the next line.
            DefinirTextoComboBoxItem(CmbMetodoPreferido, "", TraducaoService.Texto("Estado_Todos") == "Estado_Todos" ? "Todos" : TraducaoService.Texto("Estado_Todos"));
            DefinirTextoComboBoxItem(CmbMetodoPreferido, "cash", TraducaoService.Texto("Metodo_Dinheiro"));

            DefinirTextoComboBoxItem(CmbTipoMovimento, "expense", TraducaoService.Texto("Txt_Tipo_Despesa"));
            DefinirTextoComboBoxItem(CmbTipoMovimento, "income", TraducaoService.Texto("Txt_Tipo_Recebimento"));
            DefinirTextoComboBoxItem(CmbTipoMovimento, "both", TraducaoService.Texto("Planeamento_TipoMovimento_Ambos"));

            DefinirTextoComboBoxItem(CmbEstadoFiltro, "all", TraducaoService.Texto("Planeamento_Estado_Todos"));
            DefinirTextoComboBoxItem(CmbEstadoFiltro, "paid", TraducaoService.Texto("Estado_Pago"));
            DefinirTextoComboBoxItem(CmbEstadoFiltro, "pending", TraducaoService.Texto("Estado_Pendente"));
            DefinirTextoComboBoxItem(CmbEstadoFiltro, "received", TraducaoService.Texto("Estado_Recebido"));
            AtualizarMetodosPreferidosDisponiveis();
        }

        /// <summary>
        /// Rebuilds the payment-method combo from the current cards while trying to keep the chosen
        /// method. If the old tag is no longer offered, selection falls back to the first entry,
        /// the "all" option.
        /// </summary>
        private void AtualizarMetodosPreferidosDisponiveis()
        {
            var metodoSelecionado = ObterTagSelecionada(CmbMetodoPreferido);

            // The old tag was read before this clear, because clearing drops the selection.
            CmbMetodoPreferido.Items.Clear();

            foreach (var opcao in ObterOpcoesMetodoPreferidoDisponiveis())
            {
                CmbMetodoPreferido.Items.Add(new ComboBoxItem
                {
                    Tag = opcao.Codigo,
                    Content = opcao.Texto
                });
            }

            SelecionarComboBoxPorTag(CmbMetodoPreferido, metodoSelecionado);

            // `SelecionarComboBoxPorTag` already falls back to index 0. This check also needs the
            // list to be non-empty before selecting anything.
            if (CmbMetodoPreferido.SelectedIndex < 0 && CmbMetodoPreferido.Items.Count > 0)
            {
                CmbMetodoPreferido.SelectedIndex = 0;
            }

            // Re-syncs the card combo with whatever method ended up selected.
            AtualizarCartaoAssociadoPorMetodoPreferido();
        }

        /// <summary>
        /// Builds the methods in a fixed order: "all", then bank, credit and meal card, then MB
        /// Way, cash and direct debit. Each card type is offered only if at least one card of that
        /// type exists. MB Way needs `MbWayEstaConfigurado`, while cash and direct debit are always
        /// present. Example: a single credit card and no MB Way gives all, credit_card, cash,
        /// direct_debit.
        /// </summary>
        private List<OpcaoCombo> ObterOpcoesMetodoPreferidoDisponiveis()
        {
            var opcoes = new List<OpcaoCombo>();

            opcoes.Add(new OpcaoCombo(
                "",
                TraducaoService.Texto("Estado_Todos") == "Estado_Todos" ? "Todos" : TraducaoService.Texto("Estado_Todos")
            ));

            bool temBancario = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
            bool temCredito = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "credit_card");
            bool temAlimentacao = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "meal_card");

            if (temBancario)
            {
                opcoes.Add(new OpcaoCombo("bank_card", TraducaoService.Texto("Metodo_CartaoBancario")));
            }

            if (temCredito)
            {
                opcoes.Add(new OpcaoCombo("credit_card", TraducaoService.Texto("Metodo_CartaoCredito")));
            }

            if (temAlimentacao)
            {
                opcoes.Add(new OpcaoCombo("meal_card", TraducaoService.Texto("Metodo_CartaoAlimentacao")));
            }

            if (MbWayEstaConfigurado())
            {
                opcoes.Add(new OpcaoCombo("mb_way", "MB Way"));
            }

            opcoes.Add(new OpcaoCombo("cash", TraducaoService.Texto("Metodo_Dinheiro")));
            opcoes.Add(new OpcaoCombo("direct_debit", TraducaoService.Texto("Metodo_DebitoDireto")));

            return opcoes;
        }

        /// <summary>
        /// MB Way counts as configured only when the user exists, has `TemMbWay` set and has a
        /// linked card id. That id must also belong to a card in `cartoes` whose type normalises to
        /// a bank card.
        /// </summary>
        private bool MbWayEstaConfigurado()
        {
            if (utilizadorAtual == null) return false;
            if (!utilizadorAtual.TemMbWay) return false;
            if (!utilizadorAtual.MbWayCartaoId.HasValue) return false;

            return cartoes.Any(c =>
                c.Id == utilizadorAtual.MbWayCartaoId.Value &&
                NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card"
            );
        }

        /// <summary>
        /// Maps known Portuguese or English card-type labels, after trimming, to a code. An
        /// unrecognised value is returned untrimmed, and null becomes an empty string.
        /// </summary>
        private string NormalizarTipoCartaoLocal(string tipoCartao)
        {
            return tipoCartao?.Trim() switch
            {
                "Cartão Bancário" or "Cartao Bancario" or "Bank card" or "Bank Card" or "bank_card" => "bank_card",
                "Cartão de Crédito" or "Cartao de Credito" or "Credit card" or "Credit Card" or "credit_card" => "credit_card",
                "Cartão de Alimentação" or "Cartao de Alimentacao" or "Meal card" or "Meal Card" or "meal_card" => "meal_card",
                _ => tipoCartao ?? ""
            };
        }

        /// <summary>
        /// Sets the `Content` of the first item whose Tag string equals `tag`, comparing
        /// case-sensitively. A null Tag counts as "". It assumes every item is a `ComboBoxItem`.
        /// </summary>
        private void DefinirTextoComboBoxItem(ComboBox comboBox, string tag, string texto)
        {
            foreach (ComboBoxItem item in comboBox.Items)
            {
                var itemTag = item.Tag?.ToString() ?? "";
                if (itemTag == tag)
                {
                    item.Content = texto;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns "" when nothing is selected, when the selected item is not a `ComboBoxItem` or
        /// when it has no Tag. Callers therefore compare against strings, never null.
        /// </summary>
        private string ObterTagSelecionada(ComboBox comboBox)
        {
            var selecionado = comboBox.SelectedItem as ComboBoxItem;
            return selecionado?.Tag?.ToString() ?? "";
        }

        /// <summary>
        /// Returns the visible text of the selected item, or "" under the same conditions as
        /// `ObterTagSelecionada`. It is used only to build the preview.
        /// </summary>
        private string ObterTextoSelecionado(ComboBox comboBox)
        {
            var selecionado = comboBox.SelectedItem as ComboBoxItem;
            return selecionado?.Content?.ToString() ?? "";
        }

        /// <summary>
        /// Copies the stored plan into the controls. Each stored code is passed through its
        /// normaliser, because older records may hold display labels rather than codes.
        /// </summary>
        private void CarregarPlaneamentoParaEdicao()
        {
            if (planeamentoEdicao == null)
                return;

            TxtNome.Text = planeamentoEdicao.Nome ?? "";
            TxtCategoria.Text = planeamentoEdicao.Categoria ?? "";
            // Stored amounts look like "12,50 €", and `LimparMoeda` turns that into "12,50" for
            // editing.
            TxtValorPrevistoMensal.Text = LimparMoeda(planeamentoEdicao.ValorPrevistoMensal);
            TxtLimiteMensal.Text = LimparMoeda(planeamentoEdicao.LimiteMensal);
            TxtObservacoes.Text = planeamentoEdicao.Observacoes ?? "";
            ChkAtivo.IsChecked = planeamentoEdicao.Ativo;
            TxtDescricaoFiltro.Text = planeamentoEdicao.TextoDescricaoFiltro ?? "";
            ChkApenasAutomaticos.IsChecked = planeamentoEdicao.ApenasAutomaticos;
            ChkApenasFixos.IsChecked = planeamentoEdicao.ApenasFixos;
            ChkIgnorarSemCartao.IsChecked = planeamentoEdicao.IgnorarSemCartao;
            ChkComparacaoParcialCategoria.IsChecked = planeamentoEdicao.ComparacaoParcialCategoria;

            SelecionarComboBoxPorTag(CmbTipoPlaneamento, NormalizarTipoPlaneamento(planeamentoEdicao.TipoPlaneamento));
            // This selects against the method list already rebuilt from the current cards. If the
            // stored method is no longer offered, the combo falls back to "all".
            SelecionarComboBoxPorTag(CmbMetodoPreferido, NormalizarMetodo(planeamentoEdicao.MetodoPreferido));
            SelecionarComboBoxPorTag(CmbTipoObjetivo, NormalizarTipoObjetivoPlaneamento(planeamentoEdicao.TipoObjetivo));
            SelecionarComboBoxPorTag(CmbTipoMovimento, NormalizarTipoMovimentoPlaneamento(planeamentoEdicao.TipoMovimento));
            SelecionarComboBoxPorTag(CmbEstadoFiltro, NormalizarEstadoFiltro(planeamentoEdicao.EstadoFiltro));
            AtualizarVisibilidadeLimiteMensal();
            AtualizarPreviewPlaneamento();

            // The card is set after the method so that the stored card takes precedence over any
            // card picked automatically for the method. If the stored id matches no row, the
            // current selection is left as it is.
            if (planeamentoEdicao.CartaoId.HasValue)
            {
                foreach (var item in CmbCartaoAssociado.Items)
                {
                    if (item is CartaoPlaneamentoItem ci &&
                        ci.Id == planeamentoEdicao.CartaoId.Value)
                    {
                        CmbCartaoAssociado.SelectedItem = ci;
                        break;
                    }
                }
            }
            else
            {
                CmbCartaoAssociado.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects the first `ComboBoxItem` whose Tag matches, ignoring case, with a null tag
        /// treated as "". If nothing matches, it falls back to index 0, so an unknown stored value
        /// silently becomes the first option.
        /// </summary>
        private void SelecionarComboBoxPorTag(ComboBox comboBox, string tag)
        {
            string tagLimpa = tag ?? "";

            foreach (var item in comboBox.Items)
            {
                if (item is ComboBoxItem combo)
                {
                    var itemTag = combo.Tag?.ToString() ?? "";
                    if (string.Equals(itemTag, tagLimpa, StringComparison.OrdinalIgnoreCase))
                    {
                        comboBox.SelectedItem = combo;
                        return;
                    }
                }
            }

            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps Portuguese or English plan-type labels, after trimming, to the tags used in
        /// `CmbTipoPlaneamento`. Anything else is returned untrimmed, and null becomes "".
        /// </summary>
        private string NormalizarTipoPlaneamento(string tipo)
        {
            return tipo?.Trim() switch
            {
                "Combustível" or "Combustivel" or "Fuel" or "fuel" => "fuel",
                "Alimentação" or "Alimentacao" or "Food" or "food" => "food",
                "Subscrições" or "Subscricoes" or "Subscriptions" or "subscriptions" => "subscriptions",
                "Poupança" or "Poupanca" or "Saving" or "saving" => "saving",
                "Orçamento mensal" or "Orcamento mensal" or "Monthly budget" or "monthly_budget" => "monthly_budget",
                "Outro" or "Other" or "other" => "other",
                _ => tipo ?? ""
            };
        }

        /// <summary>
        /// Same mapping scheme for the objective type. Note that both "Valor esperado" and "Valor
        /// previsto" map to expected_value.
        /// </summary>
        private string NormalizarTipoObjetivoPlaneamento(string tipo)
        {
            return tipo?.Trim() switch
            {
                "Limite máximo" or "Limite maximo" or "Maximum limit" or "Max limit" or "max_limit" => "max_limit",
                "Valor esperado" or "Valor previsto" or "Expected value" or "expected_value" => "expected_value",
                "Objetivo mínimo" or "Objetivo minimo" or "Minimum goal" or "Min goal" or "min_goal" => "min_goal",
                _ => tipo ?? ""
            };
        }

        /// <summary>
        /// Same mapping for the movement type. Both "Recebimento" and "Receita" map to income.
        /// </summary>
        private string NormalizarTipoMovimentoPlaneamento(string tipo)
        {
            return tipo?.Trim() switch
            {
                "Despesa" or "Expense" or "expense" => "expense",
                "Recebimento" or "Receita" or "Income" or "income" => "income",
                "Ambos" or "Both" or "both" => "both",
                _ => tipo ?? ""
            };
        }

        private string NormalizarEstadoFiltro(string estado)
        {
            return estado?.Trim() switch
            {
                "Todos" or "All" or "all" => "all",
                "Pago" or "Paid" or "paid" => "paid",
                "Pendente" or "Pending" or "pending" => "pending",
                "Recebido" or "Received" or "received" => "received",
                _ => estado ?? ""
            };
        }

        /// <summary>
        /// Same mapping for the preferred method. It accepts "MB Way" and "MB WAY" but not other
        /// capitalisations, because a switch on strings is case-sensitive.
        /// </summary>
        private string NormalizarMetodo(string metodo)
        {
            return metodo?.Trim() switch
            {
                "Dinheiro" or "Numerário" or "Numerario" or "Cash" or "cash" => "cash",
                "Cartão Bancário" or "Cartao Bancario" or "Bank card" or "bank_card" => "bank_card",
                "Cartão de Crédito" or "Cartao de Credito" or "Credit card" or "credit_card" => "credit_card",
                "Cartão de Alimentação" or "Cartao de Alimentacao" or "Meal card" or "meal_card" => "meal_card",
                "MB Way" or "MB WAY" or "mb_way" => "mb_way",
                "Débito direto" or "Debito direto" or "Direct debit" or "direct_debit" => "direct_debit",
                _ => metodo ?? ""
            };
        }

        /// <summary>
        /// Removes every euro sign and every space, then trims. Example: "1 234,50 €" becomes
        /// "1234,50", and a blank or null value gives "".
        /// </summary>
        private string LimparMoeda(string valor)
        {
            if (string.IsNullOrWhiteSpace(valor)) return "";
            return valor.Replace("€", "").Replace(" ", "").Trim();
        }

        /// <summary>
        /// Reads all inputs, validates the name and amounts, and stops at the first error by
        /// showing it in `TxtErro`. On success it creates or updates the plan and closes with
        /// `DialogResult` true.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Hides any error left over from an earlier attempt before validating again.
            TxtErro.Visibility = Visibility.Collapsed;

            string nome = TxtNome.Text.Trim();
            string tipoPlaneamento = ObterTagSelecionada(CmbTipoPlaneamento);
            string categoria = TxtCategoria.Text.Trim();
            string valorPrevistoMensal = TxtValorPrevistoMensal.Text.Trim();
            string limiteMensal = TxtLimiteMensal.Text.Trim();
            string metodoPreferido = ObterTagSelecionada(CmbMetodoPreferido);
            string observacoes = TxtObservacoes.Text.Trim();
            bool ativo = ChkAtivo.IsChecked == true;
            string tipoObjetivo = ObterTagSelecionada(CmbTipoObjetivo);
            string tipoMovimento = ObterTagSelecionada(CmbTipoMovimento);
            string estadoFiltro = ObterTagSelecionada(CmbEstadoFiltro);
            string textoDescricaoFiltro = TxtDescricaoFiltro.Text.Trim();
            bool apenasAutomaticos = ChkApenasAutomaticos.IsChecked == true;
            bool apenasFixos = ChkApenasFixos.IsChecked == true;
            bool ignorarSemCartao = ChkIgnorarSemCartao.IsChecked == true;
            bool comparacaoParcialCategoria = ChkComparacaoParcialCategoria.IsChecked == true;

            if (string.IsNullOrWhiteSpace(nome))
            {
                MostrarErro(TraducaoService.Texto("Msg_NomePlaneamentoObrigatorio"));
                return;
            }

            // The text is normalised by `MoedaService` and then parsed with the invariant culture.
            // Negative values are rejected and zero is accepted.
            if (!decimal.TryParse(MoedaService.NormalizarValorEscrito(valorPrevistoMensal), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal valorPrevistoMensalDecimal) || valorPrevistoMensalDecimal < 0)
            {
                MostrarErro(TraducaoService.Texto("Msg_ValorPrevistoMensalValido"));
                return;
            }

            // When the objective is min_goal, the limit panel is hidden and not validated, so the
            // limit stays 0 and is saved as "0,00 €".
            decimal limiteMensalDecimal = 0;
            if (tipoObjetivo != "min_goal")
            {
                if (!decimal.TryParse(MoedaService.NormalizarValorEscrito(limiteMensal), NumberStyles.Any, CultureInfo.InvariantCulture, out limiteMensalDecimal) || limiteMensalDecimal < 0)
                {
                    MostrarErro(TraducaoService.Texto("Msg_LimiteMensalValido"));
                    return;
                }
            }

            int? cartaoId = null;
            string cartaoNome = "";

            // The "all cards" row has a null `Cartao`, so choosing it leaves `cartaoId` null and
            // `cartaoNome` empty.
            var cartaoSelecionado = CmbCartaoAssociado.SelectedItem as CartaoPlaneamentoItem;
            if (cartaoSelecionado != null && cartaoSelecionado.Cartao != null)
            {
                cartaoId = cartaoSelecionado.Cartao.Id;
                cartaoNome = cartaoSelecionado.Cartao.Apelido;
            }

            // Formats with two decimals and a comma separator, e.g. 12.5 becomes "12,50 €".
            // `limiteFormatado` comes from the expected monthly value and is stored in
            // `ValorPrevistoMensal`. `objetivoFormatado` comes from the limit and is stored in
            // `LimiteMensal`.
            string limiteFormatado = valorPrevistoMensalDecimal.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',') + " €";
            string objetivoFormatado = limiteMensalDecimal.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',') + " €";

            if (planeamentoEdicao == null)
            {
                // `DataCriacao` is set only here, using local time, so editing keeps the original
                // creation timestamp.
                NovoPlaneamento = new GestaoFinanceira.Models.Planeamento
                {
                    Nome = nome,
                    TipoPlaneamento = tipoPlaneamento,
                    Categoria = categoria,
                    ValorPrevistoMensal = limiteFormatado,
                    LimiteMensal = objetivoFormatado,
                    MetodoPreferido = metodoPreferido,
                    CartaoId = cartaoId,
                    CartaoNome = cartaoNome,
                    Observacoes = observacoes,
                    Ativo = ativo,
                    DataCriacao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    TipoObjetivo = tipoObjetivo,
                    TipoMovimento = tipoMovimento,
                    EstadoFiltro = estadoFiltro,
                    TextoDescricaoFiltro = textoDescricaoFiltro,
                    ApenasAutomaticos = apenasAutomaticos,
                    ApenasFixos = apenasFixos,
                    IgnorarSemCartao = ignorarSemCartao,
                    ComparacaoParcialCategoria = comparacaoParcialCategoria
                };
            }
            else
            {
                // Updates the caller's object in place. Any other reference to it sees these
                // changes even if the caller then discards the dialog result.
                planeamentoEdicao.Nome = nome;
                planeamentoEdicao.TipoPlaneamento = tipoPlaneamento;
                planeamentoEdicao.Categoria = categoria;
                planeamentoEdicao.ValorPrevistoMensal = limiteFormatado;
                planeamentoEdicao.LimiteMensal = objetivoFormatado;
                planeamentoEdicao.MetodoPreferido = metodoPreferido;
                planeamentoEdicao.CartaoId = cartaoId;
                planeamentoEdicao.CartaoNome = cartaoNome;
                planeamentoEdicao.Observacoes = observacoes;
                planeamentoEdicao. Ativo= ativo;
                planeamentoEdicao.TipoObjetivo = tipoObjetivo;
                planeamentoEdicao.TipoMovimento = tipoMovimento;
                planeamentoEdicao.EstadoFiltro = estadoFiltro;
                planeamentoEdicao.TextoDescricaoFiltro = textoDescricaoFiltro;
                planeamentoEdicao.ApenasAutomaticos = apenasAutomaticos;
                planeamentoEdicao.ApenasFixos = apenasFixos;
                planeamentoEdicao.IgnorarSemCartao = ignorarSemCartao;
                planeamentoEdicao.ComparacaoParcialCategoria = comparacaoParcialCategoria;

                NovoPlaneamento = planeamentoEdicao;
            }

            // Setting `DialogResult` to true makes `ShowDialog` return true, which tells the
            // caller to read `NovoPlaneamento`.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Shows a message in the inline error area rather than in a message box. It is hidden
        /// again at the start of the next save attempt.
        /// </summary>
        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Returns false from `ShowDialog`. In create mode `NovoPlaneamento` stays null, and in
        /// edit mode the passed object is untouched.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closes without setting `DialogResult`, so `ShowDialog` returns false just as it does for
        /// cancel.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// `DragMove` needs the left button to be down, which this `MouseLeftButtonDown` handler
        /// guarantees. It lets the custom title bar move the window.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Changing the objective both shows or hides the limit panel and changes which amount the
        /// preview reports.
        /// </summary>
        private void CmbTipoObjetivo_SelectionChanged(
        object sender,
        SelectionChangedEventArgs e)
        {
            AtualizarVisibilidadeLimiteMensal();
            AtualizarPreviewPlaneamento();
        }

        private void CamposPlaneamento_Changed(object sender, EventArgs e)
        {
            AtualizarPreviewPlaneamento();
        }

        /// <summary>
        /// Picking a method first re-picks the card, so that the preview shows the card actually
        /// selected.
        /// </summary>
        private void CmbMetodoPreferido_SelectionChanged(
        object sender,
        SelectionChangedEventArgs e)
        {
            AtualizarCartaoAssociadoPorMetodoPreferido();
            AtualizarPreviewPlaneamento();
        }

        private void CamposPlaneamento_CheckChanged(
        object sender,
        RoutedEventArgs e)
        {
            AtualizarPreviewPlaneamento();
        }

        /// <summary>
        /// Selects the first card compatible with the chosen method, or the "all" row when the
        /// method needs no card or no card fits.
        /// </summary>
        private void AtualizarCartaoAssociadoPorMetodoPreferido()
        {
            // Guards against being reached before both combo fields are assigned.
            if (CmbMetodoPreferido == null || CmbCartaoAssociado == null)
                return;

            string metodo = ObterTagSelecionada(CmbMetodoPreferido);

            bool metodoPedeCartao =
                metodo == "bank_card" ||
                metodo == "credit_card" ||
                metodo == "meal_card" ||
                metodo == "mb_way";

            if (!metodoPedeCartao)
            {
                // Qualquer método / Dinheiro / Débito direto → Todos
                CmbCartaoAssociado.SelectedIndex = 0;
                return;
            }

            // Scans in list order and takes the first match. Example: credit_card with rows [all,
            // bank 3, credit 5, credit 8] selects index 2, the card with id 5. MB Way matches by
            // the user's linked card id and does not check the card type.
            for (int i = 0; i < CmbCartaoAssociado.Items.Count; i++)
            {
                var item = CmbCartaoAssociado.Items[i] as CartaoPlaneamentoItem;
                if (item == null || item.Cartao == null)
                    continue;

                string tipoCartao = NormalizarTipoCartaoLocal(item.Cartao.TipoCartao);

                bool compativel =
                    (metodo == "bank_card" && tipoCartao == "bank_card") ||
                    (metodo == "credit_card" && tipoCartao == "credit_card") ||
                    (metodo == "meal_card" && tipoCartao == "meal_card") ||
                    (metodo == "mb_way" &&
                     utilizadorAtual.MbWayCartaoId.HasValue &&
                     item.Cartao.Id == utilizadorAtual.MbWayCartaoId.Value);

                if (compativel)
                {
                    CmbCartaoAssociado.SelectedIndex = i;
                    return;
                }
            }

            CmbCartaoAssociado.SelectedIndex = 0;
        }

        /// <summary>
        /// Hides the limit input for min_goal. This matches save, which skips limit validation for
        /// that objective.
        /// </summary>
        private void AtualizarVisibilidadeLimiteMensal()
        {
            string tipoObjetivo = ObterTagSelecionada(CmbTipoObjetivo);

            if (tipoObjetivo == "min_goal")
            {
                PainelLimiteMensal.Visibility = Visibility.Collapsed;
            }
            else
            {
                PainelLimiteMensal.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Builds a two-part summary: an objective sentence, a blank line, then a description of
        /// the plan's filters. Amounts are shown as typed and not parsed, with blank fields shown
        /// as "0,00".
        /// </summary>
        private void AtualizarPreviewPlaneamento()
        {
            // Skips any call made before the window has loaded, which covers the calls from the
            // constructors.
            if (!IsLoaded || TxtPreviewPlaneamento == null)
                return;

            string nome = TxtNome.Text.Trim();
            string tipoPlaneamento = ObterTextoSelecionado(CmbTipoPlaneamento);
            string tipoObjetivo = ObterTagSelecionada(CmbTipoObjetivo);
            string tipoObjetivoTexto = ObterTextoSelecionado(CmbTipoObjetivo);

            string valorPrevisto = string.IsNullOrWhiteSpace(TxtValorPrevistoMensal.Text)
                ? "0,00"
                : TxtValorPrevistoMensal.Text.Trim();

            string limiteMensal = string.IsNullOrWhiteSpace(TxtLimiteMensal.Text)
                ? "0,00"
                : TxtLimiteMensal.Text.Trim();

            string categoria = TxtCategoria.Text.Trim();
            string metodo = ObterTagSelecionada(CmbMetodoPreferido);
            string metodoTexto = ObterTextoSelecionado(CmbMetodoPreferido);

            string cartao = "";
            var cartaoSelecionado = CmbCartaoAssociado.SelectedItem as CartaoPlaneamentoItem;
            if (cartaoSelecionado != null && cartaoSelecionado.Cartao != null)
            {
                cartao = cartaoSelecionado.Cartao.Apelido;
            }

            string tipoMovimentoTexto = ObterTextoSelecionado(CmbTipoMovimento);
            string estadoFiltroTexto = ObterTextoSelecionado(CmbEstadoFiltro);
            string estadoFiltroTag = ObterTagSelecionada(CmbEstadoFiltro);
            string textoDescricao = TxtDescricaoFiltro.Text.Trim();

            string objetivoResumo;

            // min_goal and expected_value report the expected monthly value. Every other tag,
            // including max_limit or an empty one, reports the monthly limit.
            switch (tipoObjetivo)
            {
                case "min_goal":
                    objetivoResumo = string.Format(TraducaoService.Texto("Planeamento_PreviewObjetivoMinimo"), valorPrevisto);
                    break;

                case "expected_value":
                    objetivoResumo = string.Format(TraducaoService.Texto("Planeamento_PreviewValorEsperado"), valorPrevisto);
                    break;

                default:
                    objetivoResumo = string.Format(TraducaoService.Texto("Planeamento_PreviewLimiteMaximo"), limiteMensal);
                    break;
            }

            // A blank name uses a generic translated phrase, and otherwise the name is wrapped in
            // single quotes.
            string nomeTexto = string.IsNullOrWhiteSpace(nome)
                ? TraducaoService.Texto("Planeamento_PreviewEstePlaneamento")
                : "'" + nome + "'";

            // The translated base template receives the quoted name, then the plan type and
            // movement type in lower case.
            string resumo = string.Format(TraducaoService.Texto("Planeamento_PreviewResumoBase"), nomeTexto, tipoPlaneamento.ToLower(), tipoMovimentoTexto.ToLower());

            if (!string.IsNullOrWhiteSpace(categoria))
            {
                resumo += " " + string.Format(TraducaoService.Texto("Planeamento_PreviewCategoria"), categoria);
            }

            if (!string.IsNullOrWhiteSpace(metodo))
            {
                resumo += " " + string.Format(TraducaoService.Texto("Planeamento_PreviewMetodo"), metodoTexto);
            }

            if (!string.IsNullOrWhiteSpace(cartao))
            {
                resumo += " " + string.Format(TraducaoService.Texto("Planeamento_PreviewCartao"), cartao);
            }

            if (!string.IsNullOrWhiteSpace(textoDescricao))
            {
                resumo += " " + string.Format(TraducaoService.Texto("Planeamento_PreviewDescricao"), textoDescricao);
            }

            // Only a specific state such as paid or pending is mentioned, because "all" or an
            // empty tag adds nothing to the summary.
            if (!string.IsNullOrWhiteSpace(estadoFiltroTag) && estadoFiltroTag != "all")
            {
                resumo += " " + string.Format(TraducaoService.Texto("Planeamento_PreviewEstado"), estadoFiltroTexto);
            }

            // The period closes the filter sentence. The checkbox phrases after it are appended as
            // separate sentences.
            resumo += ".";

            if (ChkApenasAutomaticos.IsChecked == true)
            {
                resumo += " " + TraducaoService.Texto("Planeamento_PreviewApenasAutomaticos");
            }

            if (ChkApenasFixos.IsChecked == true)
            {
                resumo += " " + TraducaoService.Texto("Planeamento_PreviewApenasFixos");
            }

            if (ChkIgnorarSemCartao.IsChecked == true)
            {
                resumo += " " + TraducaoService.Texto("Planeamento_PreviewIgnorarSemCartao");
            }

            if (ChkComparacaoParcialCategoria.IsChecked == true)
            {
                resumo += " " + TraducaoService.Texto("Planeamento_PreviewComparacaoParcial");
            }

            TxtPreviewPlaneamento.Text =
        $"{objetivoResumo}\n\n" +
        $"{resumo}";
        }
    }
}
