using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira
{
    public partial class NovoRecebimentoFixoWindow : Window
    {
        /// <summary>
        /// The user whose cards are loaded and whose Id limits the SQL update to that user's rows.
        /// </summary>
        private readonly Utilizador utilizadorAtual;
        /// <summary>
        /// Null in create mode; in edit mode this same instance is changed in place and handed back
        /// through NovoRecebimentoFixo.
        /// </summary>
        private readonly RecebimentoFixo? recebimentoFixoEditar;
        /// <summary>
        /// Selects the edit titles and button text, and decides whether saving also updates
        /// generated rows.
        /// </summary>
        private readonly bool modoEdicao;

        /// <summary>
        /// Set only after every validation in BtnGuardar_Click passes; it stays null on cancel or
        /// close.
        /// </summary>
        public RecebimentoFixo? NovoRecebimentoFixo { get; private set; }

        /// <summary>
        /// The user's active cards, with TipoCartao rewritten to the codes bank_card, credit_card
        /// or meal_card where known; this decides which method options appear.
        /// </summary>
        private List<Cartao> cartoes = new();

        public NovoRecebimentoFixoWindow(Utilizador utilizador)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            modoEdicao = false;
            utilizadorAtual = utilizador;
            // Must run before AplicarTextosTraduzidos, which rebuilds the method list from this
            // card list.
            CarregarCartoes();

            AplicarTextosTraduzidos();

            CmbCategoria.SelectedIndex = 0;
            // Picks the first method that ObterOpcoesMetodoDisponiveis produced: bank_card,
            // credit_card or meal_card when such a card exists, otherwise cash.
            CmbMetodo.SelectedIndex = 0;
            CmbEstadoInicial.SelectedIndex = 0;

            // The days are added as boxed ints, so BtnGuardar_Click can unbox SelectedItem to int;
            // every month offers 29, 30 and 31.
            for (int i = 1; i <= 31; i++)
            {
                CmbDiaMovimento.Items.Add(i);
            }

            CmbDiaMovimento.SelectedIndex = 0;
        }

        public NovoRecebimentoFixoWindow(Utilizador utilizador, RecebimentoFixo recebimentoFixoExistente)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            utilizadorAtual = utilizador;
            CarregarCartoes();
            recebimentoFixoEditar = recebimentoFixoExistente;
            // Set before AplicarTextosTraduzidos so the edit titles and the "save changes" button
            // text are applied.
            modoEdicao = true;

            AplicarTextosTraduzidos();

            // The days must exist before PreencherCamposEdicaoRecebimentoFixo, or setting
            // SelectedItem to the stored day finds no match.
            for (int i = 1; i <= 31; i++)
            {
                CmbDiaMovimento.Items.Add(i);
            }

            PreencherCamposEdicaoRecebimentoFixo();
        }

        private void CarregarCartoes()
        {
            // Inactive cards are dropped here, so they add no method option and cannot count as
            // the MB Way card.
            cartoes = CartaoService.ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (var cartao in cartoes)
            {
                cartao.TipoCartao = NormalizarTipoCartaoLocal(cartao.TipoCartao);
            }
        }

        /// <summary>
        /// Card methods appear only when at least one active card of that type exists, and MB Way
        /// only when MbWayEstaConfigurado agrees; cash, cheque and other are always appended last.
        /// Example: one active credit card and no MB Way gives credit_card, cash, cheque, other.
        /// </summary>
        private List<OpcaoCombo> ObterOpcoesMetodoDisponiveis()
        {
            var opcoes = new List<OpcaoCombo>();

            var temBank = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
            var temCredit = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "credit_card");
            var temMeal = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "meal_card");

            if (temBank)
            {
                opcoes.Add(new OpcaoCombo("bank_card", TextoTraduzido("Metodo_CartaoBancario", "Cartão bancário")));
            }

            if (temCredit)
            {
                opcoes.Add(new OpcaoCombo("credit_card", TextoTraduzido("Metodo_CartaoCredito", "Cartão de crédito")));
            }

            if (temMeal)
            {
                opcoes.Add(new OpcaoCombo("meal_card", TextoTraduzido("Metodo_CartaoAlimentacao", "Cartão de alimentação")));
            }

            if (MbWayEstaConfigurado())
            {
                opcoes.Add(new OpcaoCombo("mb_way", "MB Way"));
            }

            opcoes.Add(new OpcaoCombo("cash", TextoTraduzido("Metodo_Dinheiro", "Dinheiro")));
            opcoes.Add(new OpcaoCombo("cheque", TextoTraduzido("Metodo_Cheque", "Cheque")));
            opcoes.Add(new OpcaoCombo("other", TextoTraduzido("Metodo_Outro", "Outro")));

            return opcoes;
        }

        /// <summary>
        /// Returns true only when the user has the MB Way flag set, has a linked card id, and that
        /// id matches an active card in cartoes whose type is bank_card. A link to a credit card or
        /// to an inactive card returns false.
        /// </summary>
        private bool MbWayEstaConfigurado()
        {
            if (utilizadorAtual == null)
            {
                return false;
            }

            if (!utilizadorAtual.TemMbWay)
            {
                return false;
            }

            if (!utilizadorAtual.MbWayCartaoId.HasValue)
            {
                return false;
            }

            return cartoes.Any(c =>
                c.Id == utilizadorAtual.MbWayCartaoId.Value &&
                NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
        }

        /// <summary>
        /// Trims the input, then maps Portuguese labels (with or without accents) and English
        /// labels to the codes. Matching is case-sensitive, so "BANK CARD" is not mapped. Unknown
        /// values come back untrimmed, and null becomes "".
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
        /// The create-mode texts are set first; the edit branch below then overrides only the
        /// titles, subtitle and save button.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TextoTraduzido("Titulo_NovoRecebimentoFixo", "Novo recebimento fixo");
            TxtTituloJanela.Text = TextoTraduzido("Titulo_NovoRecebimentoFixo", "Novo recebimento fixo");
            TxtTituloFormulario.Text = TextoTraduzido("RecebimentoFixo_TituloProgramar", "Programar recebimento fixo");
            TxtSubtituloFormulario.Text = TextoTraduzido("RecebimentoFixo_SubtituloProgramar", "Define um recebimento que será gerado automaticamente nos ciclos financeiros.");

            TxtLblDescricao.Text = TextoTraduzido("Txt_Title_List_Descricao", "Descrição");
            TxtLblCategoria.Text = TextoTraduzido("Txt_Title_List_Categoria", "Categoria");
            TxtLblOrigem.Text = TextoTraduzido("Txt_Title_List_Origem", "Origem");
            TxtLblValor.Text = TextoTraduzido("Txt_Title_List_Valor", "Valor");
            TxtLblMetodo.Text = TextoTraduzido("Txt_Title_List_Metodo", "Método");
            TxtLblDiaMovimento.Text = TextoTraduzido("Txt_Title_List_DiaMovimento", "Dia do movimento");
            TxtLblEstadoInicial.Text = TextoTraduzido("Txt_Title_List_EstadoInicial", "Estado inicial");
            TxtLblObservacoes.Text = TextoTraduzido("Txt_Card_Observacao_Planeamentos", "Observações");

            ChkAtivo.Content = TextoTraduzido("Txt_Title_List_Ativo", "Ativo");
            BtnCancelar.Content = TextoTraduzido("Btn_Cancelar", "Cancelar");
            BtnGuardar.Content = TextoTraduzido("Btn_Guardar", "Guardar");

            // Relabels the fixed combo items, then rebuilds the method list from the current
            // cards.
            AtualizarItensComboBox();

            if (modoEdicao)
            {
                Title = TextoTraduzido("Titulo_EditarRecebimentoFixo", "Editar recebimento fixo");
                TxtTituloJanela.Text = TextoTraduzido("Titulo_EditarRecebimentoFixo", "Editar recebimento fixo");
                TxtTituloFormulario.Text = TextoTraduzido("RecebimentoFixo_TituloEditar", "Editar recebimento fixo");
                TxtSubtituloFormulario.Text = TextoTraduzido("RecebimentoFixo_SubtituloEditar", "Atualiza os dados deste recebimento fixo.");
                BtnGuardar.Content = TextoTraduzido("Geral_GuardarAlteracoes", "Guardar alterações");
            }
        }

        /// <summary>
        /// Falls back when the translation is empty or whitespace, or when the service returns the
        /// key itself, which counts as missing. Example: "Btn_Guardar" returned unchanged gives
        /// "Guardar".
        /// </summary>
        private static string TextoTraduzido(string chave, string fallback)
        {
            string texto = TraducaoService.Texto(chave);

            if (string.IsNullOrWhiteSpace(texto) || texto == chave)
            {
                return fallback;
            }

            return texto;
        }

        private void AtualizarMetodosDisponiveis()
        {
            // The current tag is saved before Clear, which drops the selection, so it can be
            // restored afterwards.
            string tagAtual = ObterTagSelecionada(CmbMetodo);

            // Clearing removes every existing item, so the method entries come only from
            // ObterOpcoesMetodoDisponiveis.
            CmbMetodo.Items.Clear();

            foreach (var opcao in ObterOpcoesMetodoDisponiveis())
            {
                CmbMetodo.Items.Add(new System.Windows.Controls.ComboBoxItem
                {
                    Tag = opcao.Codigo,
                    Content = opcao.Texto
                });
            }

            SelecionarComboBoxPorTag(CmbMetodo, tagAtual);

            // When the earlier tag is no longer offered, for example a card type with no active
            // card left, the first option is chosen instead.
            if (CmbMetodo.SelectedIndex < 0 && CmbMetodo.Items.Count > 0)
            {
                CmbMetodo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Items are found by their Tag, so the tags must match the values stored in
        /// RecebimentoFixo (Categoria, Metodo, EstadoInicial).
        /// </summary>
        private void AtualizarItensComboBox()
        {
            DefinirTextoComboBoxItem(
                CmbCategoria,
                "salary",
                TextoTraduzido("Categoria_Ordenado", "Ordenado"));

            DefinirTextoComboBoxItem(
                CmbCategoria,
                "meal_allowance",
                TextoTraduzido("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"));

            DefinirTextoComboBoxItem(
                CmbCategoria,
                "rent",
                TextoTraduzido("Categoria_Renda", "Renda"));

            DefinirTextoComboBoxItem(
                CmbCategoria,
                "retainer",
                TextoTraduzido("Categoria_Avenca", "Avença"));

            DefinirTextoComboBoxItem(
                CmbCategoria,
                "other",
                TextoTraduzido("Categoria_Outro", "Outro"));

            DefinirTextoComboBoxItem(
                CmbMetodo,
                "cash",
                TextoTraduzido("Metodo_Dinheiro", "Dinheiro"));

            DefinirTextoComboBoxItem(
                CmbMetodo,
                "cheque",
                TextoTraduzido("Metodo_Cheque", "Cheque"));

            DefinirTextoComboBoxItem(
                CmbMetodo,
                "other",
                TextoTraduzido("Metodo_Outro", "Outro"));

            DefinirTextoComboBoxItem(
                CmbEstadoInicial,
                "pending",
                TextoTraduzido("Estado_Pendente", "Pendente"));

            DefinirTextoComboBoxItem(
                CmbEstadoInicial,
                "received",
                TextoTraduzido("Estado_Recebido", "Recebido"));

            // Runs last, so the method list matches the current cards and MB Way state.
            AtualizarMetodosDisponiveis();
        }

        /// <summary>
        /// Only ComboBoxItem entries are checked, and only the first one whose Tag matches is
        /// relabelled; if none matches, nothing changes.
        /// </summary>
        private void DefinirTextoComboBoxItem(System.Windows.Controls.ComboBox comboBox, string tag, string texto)
        {
            foreach (var itemObj in comboBox.Items)
            {
                if (itemObj is System.Windows.Controls.ComboBoxItem item &&
                    item.Tag?.ToString() == tag)
                {
                    item.Content = texto;
                    return;
                }
            }
        }

        private string ObterTagSelecionada(System.Windows.Controls.ComboBox comboBox)
        {
            var item = comboBox.SelectedItem as System.Windows.Controls.ComboBoxItem;
            // Returns "" when nothing is selected or the item has no Tag; the save validation
            // treats "" as a missing choice.
            return item?.Tag?.ToString() ?? "";
        }

        private void PreencherCamposEdicaoRecebimentoFixo()
        {
            if (recebimentoFixoEditar == null)
            {
                return;
            }

            TxtDescricao.Text = recebimentoFixoEditar.Descricao;
            TxtOrigem.Text = recebimentoFixoEditar.Origem;
            TxtValor.Text = ObterTextoDecimalParaInput(recebimentoFixoEditar.Valor);
            TxtObservacoes.Text = recebimentoFixoEditar.Observacoes;
            ChkAtivo.IsChecked = recebimentoFixoEditar.Ativo;

            // When a stored tag is not in the list, the selection stays as it was: -1 for category
            // and state, but for method the first option already chosen by
            // AtualizarMetodosDisponiveis. A stored mb_way method therefore falls back to that
            // option when MB Way is no longer configured.
            SelecionarComboBoxPorTag(CmbCategoria, recebimentoFixoEditar.Categoria);
            SelecionarComboBoxPorTag(CmbMetodo, recebimentoFixoEditar.Metodo);
            SelecionarComboBoxPorTag(CmbEstadoInicial, recebimentoFixoEditar.EstadoInicial);

            // A day outside 1 to 31 falls back to index 0, which is day 1. Setting SelectedItem to
            // an int matches the boxed int item by value.
            if (
                recebimentoFixoEditar.DiaMovimento >= 1 &&
                recebimentoFixoEditar.DiaMovimento <= 31)
            {
                CmbDiaMovimento.SelectedItem = recebimentoFixoEditar.DiaMovimento;
            }
            else
            {
                CmbDiaMovimento.SelectedIndex = 0;
            }

            // These fallbacks make sure each combo has a selection, so the save validation never
            // fails on a missing choice for an edited entry.
            if (CmbCategoria.SelectedIndex < 0)
            {
                CmbCategoria.SelectedIndex = 0;
            }

            if (CmbMetodo.SelectedIndex < 0)
            {
                CmbMetodo.SelectedIndex = 0;
            }

            if (CmbEstadoInicial.SelectedIndex < 0)
            {
                CmbEstadoInicial.SelectedIndex = 0;
            }
        }

        private void SelecionarComboBoxPorTag(System.Windows.Controls.ComboBox comboBox, string tag)
        {
            // A blank tag or a tag with no match leaves the current selection untouched.
            if (string.IsNullOrWhiteSpace(tag))
            {
                return;
            }

            foreach (var itemObj in comboBox.Items)
            {
                if (itemObj is System.Windows.Controls.ComboBoxItem item &&
                    item.Tag?.ToString() == tag)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Turns the stored amount text back into form input by removing the euro sign and spaces
        /// and turning dots into commas. Example: "1234,50 €" becomes "1234,50"; empty text becomes
        /// "0,00".
        /// </summary>
        private string ObterTextoDecimalParaInput(string textoMoeda)
        {
            if (string.IsNullOrWhiteSpace(textoMoeda))
            {
                return "0,00";
            }

            return textoMoeda
                .Replace("€", "")
                .Replace(" ", "")
                .Trim()
                .Replace(".", ",");
        }

        private string LimparTextoValorParaParse(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return "";
            }

            // Blank input returns "" without calling MoedaService; the result is then parsed with
            // the invariant culture at the TryParse below.
            return MoedaService.NormalizarValorEscrito(texto);
        }

        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Hides any earlier error. The checks below stop at the first failure, so only one
            // message shows at a time.
            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            string categoria = ObterTagSelecionada(CmbCategoria);
            string origem = TxtOrigem.Text.Trim();
            string metodo = ObterTagSelecionada(CmbMetodo);
            string estadoInicial = ObterTagSelecionada(CmbEstadoInicial);
            string observacoes = TxtObservacoes.Text.Trim();
            bool ativo = ChkAtivo.IsChecked == true;

            if (string.IsNullOrWhiteSpace(descricao))
            {
                MostrarErro(
                    TextoTraduzido("Msg_DescricaoObrigatoria", "A descrição é obrigatória."));
                return;
            }

            if (string.IsNullOrWhiteSpace(origem))
            {
                MostrarErro(
                    TextoTraduzido("Msg_OrigemObrigatoria", "A origem é obrigatória."));
                return;
            }

            if (string.IsNullOrWhiteSpace(categoria))
            {
                MostrarErro(
                    TextoTraduzido("Msg_SelecionarCategoria", "Seleciona uma categoria."));
                return;
            }

            // With NumberStyles.Any and the invariant culture, a dot is the decimal separator.
            // Parse failures, zero and negative amounts all show the same message.
            if (!decimal.TryParse(
                LimparTextoValorParaParse(TxtValor.Text),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out decimal valorDecimal)
                || valorDecimal <= 0)
            {
                MostrarErro(
                    TextoTraduzido("Msg_ValorValidoSuperiorZero", "Introduz um valor válido superior a zero."));
                return;
            }

            if (CmbDiaMovimento.SelectedItem == null)
            {
                MostrarErro(
                    TextoTraduzido("Msg_SelecionarDiaMovimento", "Seleciona o dia do movimento."));
                return;
            }

            if (string.IsNullOrWhiteSpace(metodo))
            {
                MostrarErro(
                    TextoTraduzido("Msg_SelecionarMetodo", "Seleciona um método."));
                return;
            }

            if (string.IsNullOrWhiteSpace(estadoInicial))
            {
                MostrarErro(
                    TextoTraduzido("Msg_SelecionarEstado", "Seleciona um estado."));
                return;
            }

            // In edit mode the existing instance is changed directly instead of a copy, so whoever
            // holds that object sees the new values.
            RecebimentoFixo recebimentoVazio = recebimentoFixoEditar ?? new RecebimentoFixo();

            // The amount is stored as text with two decimals, a comma and a euro suffix. Example:
            // 1234.5 becomes "1234.50", then "1234,50 €".
            string valor = valorDecimal
                .ToString("F2", CultureInfo.InvariantCulture)
                .Replace('.', ',') + " €";

            recebimentoVazio.Descricao = descricao;
            recebimentoVazio.Categoria = categoria;
            recebimentoVazio.Origem = origem;
            recebimentoVazio.Valor = valor;
            recebimentoVazio.Metodo = metodo;
            // The unboxing works because the constructors fill this combo only with int values.
            recebimentoVazio.DiaMovimento = (int)CmbDiaMovimento.SelectedItem;
            recebimentoVazio.EstadoInicial = estadoInicial;
            recebimentoVazio.Observacoes = observacoes;
            recebimentoVazio.Ativo = ativo;

            NovoRecebimentoFixo = recebimentoVazio;

            // Only an existing entry with a positive Id has generated rows to update. This runs
            // before the dialog closes, whatever the caller later does with NovoRecebimentoFixo,
            // and only the amount is pushed to those rows.
            if (modoEdicao && recebimentoFixoEditar != null && recebimentoFixoEditar.Id > 0)
            {
                AtualizarRecebimentosFuturosGeradosDoRecebimentoFixo(
                    recebimentoFixoEditar.Id,
                    valor);
            }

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
            // Cancel leaves NovoRecebimentoFixo null and returns false to the ShowDialog caller.
            DialogResult = false;
            Close();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes a modal ShowDialog return false, as
            // Cancel does.
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the window be moved by dragging the custom title bar.
            DragMove();
        }

        /// <summary>
        /// Opens its own connection and runs a single UPDATE; the number of affected rows is not
        /// checked.
        /// </summary>
        private void AtualizarRecebimentosFuturosGeradosDoRecebimentoFixo(int recebimentoFixoId, string novoValor)
        {
            if (recebimentoFixoId <= 0)
            {
                return;
            }

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Targets only rows of this user and this recurring entry that were generated
            // automatically and not edited by hand (NULL counts as not edited). The reference date
            // is DataReferenciaCiclo, or Data when that is NULL or empty. Text with '/' is read as
            // DD/MM/YYYY and rearranged to YYYY-MM-DD; other text is read from its first ten
            // characters. Only dates strictly after today match, and an unparseable date makes
            // date() return NULL, so that row is skipped.
            const string sqlUpdate = @"
                UPDATE Recebimentos
                SET
                    Valor = @NovoValor,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE UtilizadorId = @UtilizadorId
                  AND RecebimentoFixoId = @RecebimentoFixoId
                  AND GeradoAutomaticamente = 1
                  AND COALESCE(EditadoManualmente, 0) = 0
                  AND date(
                        CASE
                            WHEN instr(COALESCE(NULLIF(DataReferenciaCiclo, ''), Data), '/') > 0 THEN
                                substr(COALESCE(NULLIF(DataReferenciaCiclo, ''), Data), 7, 4) || '-' ||
                                substr(COALESCE(NULLIF(DataReferenciaCiclo, ''), Data), 4, 2) || '-' ||
                                substr(COALESCE(NULLIF(DataReferenciaCiclo, ''), Data), 1, 2)
                            ELSE
                                substr(COALESCE(NULLIF(DataReferenciaCiclo, ''), Data), 1, 10)
                        END
                  ) > date(@Hoje);
            ";

            using var cmd = new SqliteCommand(sqlUpdate, connection);
            cmd.Parameters.AddWithValue("@NovoValor", novoValor ?? "");
            // Local time in a sortable text format, written as the last-edit mark of every updated
            // row.
            cmd.Parameters.AddWithValue("@DataUltimaEdicao", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorAtual.Id);
            cmd.Parameters.AddWithValue("@RecebimentoFixoId", recebimentoFixoId);
            // Today as YYYY-MM-DD, so SQLite date() can compare it with the rearranged row dates.
            cmd.Parameters.AddWithValue("@Hoje", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

            cmd.ExecuteNonQuery();
        }
    }
}
