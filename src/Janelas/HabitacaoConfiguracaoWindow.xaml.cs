/*
 * Loads the housing configuration stored for one user into a form, lets the user edit it and
 * writes it back through HabitacaoConfiguracaoService. The constructor applies translated texts
 * first, and then CarregarConfiguracao fills the fields, selects the type and payment-method
 * entries by tag, and builds a card checklist from the supplied cards with meal cards removed.
 * AtualizarEstadoVisualPorTipo reads the selected housing type to show or hide the credit section
 * and to swap labels and help text. On save, ValidarFormulario must pass before the form is copied
 * into the loaded object, or into a new one. Amounts are normalised to invariant decimal strings
 * and the checked card ids are joined with ';'. The dialog closes with DialogResult true only when
 * storage succeeds.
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
    public partial class HabitacaoConfiguracaoWindow : Window
    {
        /// <summary>
        /// Id of the user whose configuration is loaded; it is written into every item that is
        /// saved.
        /// </summary>
        private readonly int utilizadorId;
        /// <summary>
        /// Holds the stored configuration, or null when none exists. On save the form values are
        /// written onto this same object, and a new one is made only when it is null.
        /// </summary>
        private HabitacaoConfiguracao? configuracaoAtual;
        /// <summary>
        /// Cards supplied by the caller; null is replaced by an empty list, so the filtering in
        /// CarregarCartoesHabitacao never sees null.
        /// </summary>
        private readonly List<Cartao> cartoesDisponiveis;
        /// <summary>
        /// Checklist items bound to ListaCartoesHabitacao. The same instance is cleared and
        /// refilled on load, and its Selecionado flags are what validation and saving read.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<CartaoHabitacaoOpcao> opcoesCartoes = new();

        public HabitacaoConfiguracaoWindow(int utilizadorId, List<Cartao> cartoesDisponiveis)
        {
            // Must run first, because every later step writes to named controls that
            // InitializeComponent creates.
            InitializeComponent();
            this.utilizadorId = utilizadorId;
            this.cartoesDisponiveis = cartoesDisponiveis ?? new List<Cartao>();

            // The visual refresh at the end of AplicarTextosTraduzidos uses whatever type the
            // combo holds at that moment; CarregarConfiguracao refreshes again once the stored
            // type is selected.
            AplicarTextosTraduzidos();
            CarregarConfiguracao();
        }

        private void AplicarTextosTraduzidos()
        {
            // The window title and the title bar text share one key.
            Title = TraducaoService.Texto("HabitacaoConfiguracao_TituloJanela");
            TxtHabitacaoConfiguracaoTituloBarra.Text = TraducaoService.Texto("HabitacaoConfiguracao_TituloJanela");

            TxtHabitacaoConfiguracaoTitulo.Text = TraducaoService.Texto("HabitacaoConfiguracao_Titulo");
            TxtHabitacaoConfiguracaoSubtitulo.Text = TraducaoService.Texto("HabitacaoConfiguracao_Subtitulo");
            TxtHabitacaoConfiguracaoBadge.Text = TraducaoService.Texto("HabitacaoConfiguracao_BadgeAvancada");
            TxtHabitacaoConfiguracaoTipoTitulo.Text = TraducaoService.Texto("HabitacaoConfiguracao_TipoTitulo");

            // Entries are matched by Tag rather than by position, so the item order in the markup
            // can change without breaking these texts.
            DefinirTextoComboBoxItem(CmbTipoHabitacao, "automatico", TraducaoService.Texto("HabitacaoConfiguracao_Tipo_Automatico"));
            DefinirTextoComboBoxItem(CmbTipoHabitacao, "arrendada", TraducaoService.Texto("HabitacaoConfiguracao_Tipo_Arrendada"));
            DefinirTextoComboBoxItem(CmbTipoHabitacao, "comprada", TraducaoService.Texto("HabitacaoConfiguracao_Tipo_Comprada"));
            DefinirTextoComboBoxItem(CmbTipoHabitacao, "mista", TraducaoService.Texto("HabitacaoConfiguracao_Tipo_Mista"));

            TxtHabitacaoConfiguracaoDadosPrincipais.Text = TraducaoService.Texto("HabitacaoConfiguracao_DadosPrincipais");
            TxtHabitacaoConfiguracaoNome.Text = TraducaoService.Texto("HabitacaoConfiguracao_Nome");
            TxtNomeHabitacao.ToolTip = TraducaoService.Texto("HabitacaoConfiguracao_Nome_Tooltip");
            TxtEntidade.ToolTip = TraducaoService.Texto("HabitacaoConfiguracao_Entidade_Tooltip");
            TxtHabitacaoConfiguracaoDiaPagamento.Text = TraducaoService.Texto("HabitacaoConfiguracao_DiaPagamento");
            TxtHabitacaoConfiguracaoMetodoPagamento.Text = TraducaoService.Texto("HabitacaoConfiguracao_MetodoPagamento");

            DefinirTextoComboBoxItem(CmbMetodoPagamento, "bank_card", TraducaoService.Texto("Metodo_CartaoBancario"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "credit_card", TraducaoService.Texto("Metodo_CartaoCredito"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "meal_card", TraducaoService.Texto("Metodo_CartaoAlimentacao"));
            // The MB Way label is a fixed literal and is not looked up in the translations.
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "mb_way", "MB Way");
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "cash", TraducaoService.Texto("Metodo_Dinheiro"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "cheque", TraducaoService.Texto("Metodo_Cheque"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "other", TraducaoService.Texto("Metodo_Outro"));
            TxtHabitacaoConfiguracaoCartoesTitulo.Text = TraducaoService.Texto("HabitacaoConfiguracao_CartoesTitulo");
            TxtHabitacaoConfiguracaoCartoesDescricao.Text = TraducaoService.Texto("HabitacaoConfiguracao_CartoesDescricao");
            TxtSemCartoesHabitacao.Text = TraducaoService.Texto("HabitacaoConfiguracao_CartoesVazio");
            TxtHabitacaoConfiguracaoCustosTitulo.Text = TraducaoService.Texto("HabitacaoConfiguracao_CustosTitulo");
            TxtHabitacaoConfiguracaoCondominio.Text = TraducaoService.Texto("HabitacaoConfiguracao_CondominioMensal");
            TxtHabitacaoConfiguracaoSeguro.Text = TraducaoService.Texto("HabitacaoConfiguracao_SeguroMensal");
            TxtHabitacaoConfiguracaoImi.Text = TraducaoService.Texto("HabitacaoConfiguracao_ImiAnual");
            TxtHabitacaoConfiguracaoCustosAjuda.Text = TraducaoService.Texto("HabitacaoConfiguracao_CustosAjuda");

            TxtHabitacaoConfiguracaoCreditoTitulo.Text = TraducaoService.Texto("HabitacaoConfiguracao_CreditoTitulo");
            TxtHabitacaoConfiguracaoCapital.Text = TraducaoService.Texto("HabitacaoConfiguracao_CapitalDivida");
            TxtHabitacaoConfiguracaoTaxaJuro.Text = TraducaoService.Texto("HabitacaoConfiguracao_TaxaJuro");
            TxtHabitacaoConfiguracaoPrazo.Text = TraducaoService.Texto("HabitacaoConfiguracao_PrazoRestante");
            TxtHabitacaoConfiguracaoObservacoes.Text = TraducaoService.Texto("Geral_Observacoes");

            BtnHabitacaoConfiguracaoCancelar.Content = TraducaoService.Texto("Geral_Cancelar");
            BtnHabitacaoConfiguracaoGuardar.Content = TraducaoService.Texto("HabitacaoConfiguracao_Guardar");

            // Makes the type-dependent labels, help text and credit section match the type
            // selected right now.
            AtualizarEstadoVisualPorTipo();
        }

        /// <summary>
        /// Sets the content of the first ComboBoxItem whose Tag text equals tag and then stops;
        /// items that are not ComboBoxItem are skipped, and when nothing matches nothing changes.
        /// </summary>
        private static void DefinirTextoComboBoxItem(ComboBox comboBox, string tag, string texto)
        {
            foreach (var item in comboBox.Items)
            {
                if (item is ComboBoxItem cbi && cbi.Tag?.ToString() == tag)
                {
                    cbi.Content = texto;
                    return;
                }
            }
        }
        /// <summary>
        /// Reads the user's configuration and fills the whole form. When none exists, the fields
        /// are emptied, the day becomes "1", and the type and payment method fall back to
        /// "automatico" and "bank_card".
        /// </summary>
        private void CarregarConfiguracao()
        {
            configuracaoAtual =
                HabitacaoConfiguracaoService.ObterPorUtilizador(utilizadorId);

            // A stored tag that is not in the list selects the first item instead, through the
            // fallback in SelecionarComboPorTag.
            SelecionarComboPorTag(
                CmbTipoHabitacao,
                configuracaoAtual?.TipoHabitacao ?? "automatico");

            SelecionarComboPorTag(
                CmbMetodoPagamento,
                configuracaoAtual?.MetodoPagamento ?? "bank_card");

            if (configuracaoAtual == null)
            {
                TxtNomeHabitacao.Text = "";
                TxtEntidade.Text = "";
                TxtValorMensal.Text = "";
                // Day 1 is also the default ObterInteiroOuPadrao uses, so an untouched new form
                // passes the day check.
                TxtDiaPagamento.Text = "1";

                TxtValorCondominio.Text = "";
                TxtValorSeguro.Text = "";
                TxtValorImiAnual.Text = "";

                TxtCapitalEmDivida.Text = "";
                TxtTaxaJuro.Text = "";
                TxtPrazoRestanteMeses.Text = "";

                TxtObservacoes.Text = "";

                TxtEstado.Text = TraducaoService.Texto(
                    "HabitacaoConfiguracao_Estado_SemConfiguracao");
            }
            else
            {
                TxtNomeHabitacao.Text = configuracaoAtual.NomeHabitacao;
                TxtEntidade.Text = configuracaoAtual.Entidade;
                // Amounts are stored as strings and shown as they were saved, for example
                // "1500.00" as produced by NormalizarValorMoeda.
                TxtValorMensal.Text = configuracaoAtual.ValorMensal;
                TxtDiaPagamento.Text =
                    configuracaoAtual.DiaPagamento.ToString(AppCulture.CulturaAtual);

                TxtValorCondominio.Text = configuracaoAtual.ValorCondominio;
                TxtValorSeguro.Text = configuracaoAtual.ValorSeguro;
                TxtValorImiAnual.Text = configuracaoAtual.ValorImiAnual;

                TxtCapitalEmDivida.Text = configuracaoAtual.CapitalEmDivida;
                TxtTaxaJuro.Text = configuracaoAtual.TaxaJuro;
                TxtPrazoRestanteMeses.Text = configuracaoAtual.PrazoRestanteMeses;

                TxtObservacoes.Text = configuracaoAtual.Observacoes;

                TxtEstado.Text = TraducaoService.Texto(
                    "HabitacaoConfiguracao_Estado_Carregada");
            }

            // A null configuration or an empty id list gives "", which CarregarCartoesHabitacao
            // reads as every listed card being checked.
            CarregarCartoesHabitacao(configuracaoAtual?.CartoesIncluidosIds ?? "");

            // This second refresh runs after the stored type has been selected, so the credit
            // section and labels match it.
            AtualizarEstadoVisualPorTipo();
        }

        private void BtnGuardar_Click(
            object sender,
            RoutedEventArgs e)
        {
            // Nothing is written when a check fails; the failing check has already shown its
            // message.
            if (!ValidarFormulario())
                return;

            // Reusing the loaded object means that any property this form does not set keeps its
            // loaded value.
            var item =
                configuracaoAtual ?? new HabitacaoConfiguracao();

            item.UtilizadorId = utilizadorId;
            item.TipoHabitacao =
                ObterTagSelecionada(CmbTipoHabitacao, "automatico");

            item.NomeHabitacao = TxtNomeHabitacao.Text.Trim();
            item.Entidade = TxtEntidade.Text.Trim();

            // Amounts become invariant strings with two decimals, and empty text stays empty; for
            // example "1500,5 €" becomes "1500.50".
            item.ValorMensal = NormalizarValorMoeda(
                TxtValorMensal.Text);

            // Validation has already rejected parsed days outside 1–31, so the default 1 only
            // applies to text that does not parse.
            item.DiaPagamento =
                ObterInteiroOuPadrao(TxtDiaPagamento.Text, 1);

            item.MetodoPagamento =
                ObterTagSelecionada(CmbMetodoPagamento, "bank_card");

            // Compatibilidade: a Habitação deixa de depender de um único
            // cartão na configuração principal.
            item.CartaoId = null;

            // Holds the ids of the checked cards in list order, for example "7;3". The value is
            // empty when no card is listed, and on the next load an empty value checks every card
            // again.
            item.CartoesIncluidosIds =
                ConverterIdsCartoesSelecionadosParaTexto(opcoesCartoes);

            item.ValorCondominio = NormalizarValorMoeda(
                TxtValorCondominio.Text);

            item.ValorSeguro = NormalizarValorMoeda(
                TxtValorSeguro.Text);

            item.ValorImiAnual = NormalizarValorMoeda(
                TxtValorImiAnual.Text);

            item.CapitalEmDivida = NormalizarValorMoeda(
                TxtCapitalEmDivida.Text);

            // The rate is not checked by ValidarFormulario, so text that parses in neither culture
            // is saved as "0".
            item.TaxaJuro = NormalizarValorDecimalTexto(
                TxtTaxaJuro.Text);

            // The remaining term is only trimmed; no numeric check is made on it.
            item.PrazoRestanteMeses =
                TxtPrazoRestanteMeses.Text.Trim();

            item.Observacoes = TxtObservacoes.Text.Trim();
            // Saving always marks the configuration as active.
            item.Ativo = true;

            try
            {
                HabitacaoConfiguracaoService.Guardar(item);

                // DialogResult true tells the caller that opened the dialog with ShowDialog that
                // the save succeeded.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and shows the exception message, so the user
                // can correct the input and save again.
                MessageBox.Show(
                    "Não foi possível guardar a configuração da habitação.\n\n" +
                    ex.Message,
                    "Erro ao guardar",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs the checks in form order and stops at the first failure, focusing the offending
        /// field where there is one; it returns true only when every check passes.
        /// </summary>
        private bool ValidarFormulario()
        {
            var tipo =
                ObterTagSelecionada(CmbTipoHabitacao, "automatico");

            // Empty text, text that is not a number and numbers beyond int range all read as 1 and
            // pass; "0" or "40" fail.
            var dia =
                ObterInteiroOuPadrao(TxtDiaPagamento.Text, 1);

            if (dia < 1 || dia > 31)
            {
                MessageBox.Show(
                    "O dia de pagamento deve estar entre 1 e 31.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtDiaPagamento.Focus();
                return false;
            }

            // A name is required only for an explicit type; in automatic mode it may be left
            // empty.
            if (
                tipo != "automatico" &&
                string.IsNullOrWhiteSpace(TxtNomeHabitacao.Text))
            {
                MessageBox.Show(
                    "Indica um nome para a habitação. Exemplo: Casa principal, Apartamento, Casa do banco.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtNomeHabitacao.Focus();
                return false;
            }

            // Each amount may be empty or any text that ValorValidoOuVazio can parse. The interest
            // rate and the remaining term are not checked here.
            if (!ValorValidoOuVazio(TxtValorMensal.Text))
            {
                MessageBox.Show(
                    "O valor mensal não é válido.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorMensal.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtValorCondominio.Text))
            {
                MessageBox.Show(
                    "O valor do condomínio não é válido.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorCondominio.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtValorSeguro.Text))
            {
                MessageBox.Show(
                    "O valor do seguro não é válido.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorSeguro.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtValorImiAnual.Text))
            {
                MessageBox.Show(
                    "O valor do IMI anual não é válido.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorImiAnual.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtCapitalEmDivida.Text))
            {
                MessageBox.Show(
                    "O capital em dívida não é válido.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtCapitalEmDivida.Focus();
                return false;
            }

            // Applied only when cards are listed, because an empty list offers nothing to choose.
            // No field is focused for this failure.
            if (opcoesCartoes.Count > 0 && !opcoesCartoes.Any(c => c.Selecionado))
            {
                MessageBox.Show(
                    "Seleciona pelo menos um cartão para os cálculos da Habitação.",
                    "Validação",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return false;
            }

            return true;
        }

        private void CmbTipoHabitacao_SelectionChanged(
            object sender,
            SelectionChangedEventArgs e)
        {
            // Keeps the labels and the credit section in step with the type as the user changes
            // it.
            AtualizarEstadoVisualPorTipo();
        }

        /// <summary>
        /// Shows the credit section only for "comprada" or "mista" and picks label and help keys by
        /// type. Any other tag, including "automatico", uses the automatic texts.
        /// </summary>
        private void AtualizarEstadoVisualPorTipo()
        {
            // Returns early while the combo field is still null, as it is if a selection change
            // fires before InitializeComponent has assigned the named controls.
            if (CmbTipoHabitacao == null)
                return;

            var tipo =
                ObterTagSelecionada(CmbTipoHabitacao, "automatico");

            CardCreditoHabitacao.Visibility =
                tipo == "comprada" || tipo == "mista"
                    ? Visibility.Visible
                    : Visibility.Collapsed;

            if (tipo == "arrendada")
            {
                LblEntidade.Text =
                    TraducaoService.Texto(
                        "HabitacaoConfiguracao_Arrendada_Entidade");

                LblValorMensal.Text =
                    TraducaoService.Texto(
                        "HabitacaoConfiguracao_Arrendada_Valor");

                TxtAjudaTipoHabitacao.Text =
                    TraducaoService.Texto(
                        "HabitacaoConfiguracao_Arrendada_Ajuda");
            }
            else
            {
                if (tipo == "comprada")
                {
                    LblEntidade.Text =
                        TraducaoService.Texto(
                            "HabitacaoConfiguracao_Comprada_Entidade");

                    LblValorMensal.Text =
                        TraducaoService.Texto(
                            "HabitacaoConfiguracao_Comprada_Valor");

                    TxtAjudaTipoHabitacao.Text =
                        TraducaoService.Texto(
                            "HabitacaoConfiguracao_Comprada_Ajuda");
                }
                else
                {
                    if (tipo == "mista")
                    {
                        LblEntidade.Text =
                            TraducaoService.Texto(
                                "HabitacaoConfiguracao_Mista_Entidade");

                        LblValorMensal.Text =
                            TraducaoService.Texto(
                                "HabitacaoConfiguracao_Mista_Valor");

                        TxtAjudaTipoHabitacao.Text =
                            TraducaoService.Texto(
                                "HabitacaoConfiguracao_Mista_Ajuda");
                    }
                    else
                    {
                        LblEntidade.Text =
                            TraducaoService.Texto(
                                "HabitacaoConfiguracao_Automatica_Entidade");

                        LblValorMensal.Text =
                            TraducaoService.Texto(
                                "HabitacaoConfiguracao_Automatica_Valor");

                        TxtAjudaTipoHabitacao.Text =
                            TraducaoService.Texto(
                                "HabitacaoConfiguracao_Automatica_Ajuda");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the selected item's Tag text. It returns padrao when nothing is selected, when
        /// the selection is not a ComboBoxItem, or when its Tag is null.
        /// </summary>
        private static string ObterTagSelecionada(
            ComboBox combo,
            string padrao)
        {
            if (combo.SelectedItem is ComboBoxItem item &&
                item.Tag != null)
            {
                return item.Tag.ToString() ?? padrao;
            }

            return padrao;
        }

        /// <summary>
        /// Selects the first item whose Tag text equals tag; otherwise it falls back to index 0, so
        /// an unknown stored value shows the first entry instead of a blank combo. An empty combo
        /// is left as it is.
        /// </summary>
        private static void SelecionarComboPorTag(
            ComboBox combo,
            string tag)
        {
            foreach (var item in combo.Items)
            {
                if (item is ComboBoxItem cbi &&
                    cbi.Tag?.ToString() == tag)
                {
                    combo.SelectedItem = cbi;
                    return;
                }
            }

            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Trims the text and parses it with int.TryParse, returning padrao when parsing fails; for
        /// example " 15 " gives 15 and null gives padrao.
        /// </summary>
        private static int ObterInteiroOuPadrao(
            string texto,
            int padrao)
        {
            return int.TryParse(
                texto?.Trim(),
                out var valor)
                    ? valor
                    : padrao;
        }

        /// <summary>
        /// Empty or whitespace text is valid. Otherwise the euro sign is removed and the text must
        /// parse either under pt-PT rules, where the comma is the decimal separator, or under
        /// invariant rules after commas become dots. For example "99,90 €" becomes "99,90", which
        /// pt-PT accepts.
        /// </summary>
        private static bool ValorValidoOuVazio(string texto)
        {
            texto = (texto ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
                return true;

            texto = texto.Replace("€", "").Trim();

            return decimal.TryParse(
                       texto,
                       NumberStyles.Any,
                       new CultureInfo("pt-PT"),
                       out _) ||
                   decimal.TryParse(
                       texto.Replace(",", "."),
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out _);
        }

        /// <summary>
        /// Uses the same two parses as ValorValidoOuVazio, then formats with two decimals and a
        /// dot, so "99,90 €" becomes 99.90 and then "99.90". Empty input returns "" rather than
        /// zero.
        /// </summary>
        private static string NormalizarValorMoeda(string texto)
        {
            texto = (texto ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
                return "";

            texto = texto.Replace("€", "").Trim();

            if (!decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    new CultureInfo("pt-PT"),
                    out var valor))
            {
                // Its return value is not checked; when both parses fail, valor is left at 0 and
                // "0.00" is returned.
                decimal.TryParse(
                    texto.Replace(",", "."),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out valor);
            }

            return valor.ToString(
                "0.00",
                CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Works like NormalizarValorMoeda but strips "%" and uses "0.##", which rounds to at most
        /// two decimals and drops trailing zeros; for example "3,50 %" becomes 3.50 and then "3.5".
        /// Unparseable text gives "0".
        /// </summary>
        private static string NormalizarValorDecimalTexto(string texto)
        {
            texto = (texto ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
                return "";

            texto = texto.Replace("%", "").Trim();

            if (!decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    new CultureInfo("pt-PT"),
                    out var valor))
            {
                decimal.TryParse(
                    texto.Replace(",", "."),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out valor);
            }

            return valor.ToString(
                "0.##",
                CultureInfo.InvariantCulture);
        }

        private void ApenasNumerosDecimais_PreviewTextInput(
            object sender,
            TextCompositionEventArgs e)
        {
            // Setting Handled to true stops the typed text from reaching the box. Only digits,
            // commas and dots get through, so signs, spaces, "€" and "%" cannot be typed.
            e.Handled = !EntradaDecimalValida(e.Text);
        }

        private void ApenasNumerosInteiros_PreviewTextInput(
            object sender,
            TextCompositionEventArgs e)
        {
            // One non-digit anywhere in the typed chunk blocks the whole chunk.
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c))
                {
                    e.Handled = true;
                    return;
                }
            }

            e.Handled = false;
        }

        /// <summary>
        /// Returns true for empty text, because no character fails the test.
        /// </summary>
        private static bool EntradaDecimalValida(string texto)
        {
            foreach (char c in texto)
            {
                if (!char.IsDigit(c) &&
                    c != ',' &&
                    c != '.')
                {
                    return false;
                }
            }

            return true;
        }

        private void BarraSuperior_MouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // A double-click is ignored so that no drag starts on the second click; DragMove moves
            // the window while the left button is held.
            if (e.ClickCount == 2)
                return;

            DragMove();
        }

        private void BtnCancelar_Click(
            object sender,
            RoutedEventArgs e)
        {
            // Cancel and the close button both report false, so the caller can tell that nothing
            // was saved.
            DialogResult = false;
            Close();
        }

        private void BtnFechar_Click(
            object sender,
            RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Rebuilds the checklist by dropping meal cards, sorting by nickname and checking each
        /// card when no ids were stored or when its id is stored. For example, stored "3;7" with
        /// cards 3, 5 and 7 checks 3 and 7 and leaves 5 unchecked. If none of the stored ids
        /// matches a listed card, nothing is checked and validation then blocks saving.
        /// </summary>
        private void CarregarCartoesHabitacao(string cartoesSelecionadosTexto)
        {
            var idsSelecionados = ObterIdsCartoesSelecionados(cartoesSelecionadosTexto);

            var cartoesFiltrados = cartoesDisponiveis
                .Where(c => !EhCartaoAlimentacao(c))
                .OrderBy(c => c.Apelido)
                .ToList();

            opcoesCartoes.Clear();

            foreach (var cartao in cartoesFiltrados)
            {
                // Se ainda não existe considerados, assume todos os cartões válidos como considerados.
                var selecionado = idsSelecionados.Count == 0 || idsSelecionados.Contains(cartao.Id);

                // A card without a nickname is named from its id, and the type line reuses a text
                // key from the vehicle configuration.
                opcoesCartoes.Add(new CartaoHabitacaoOpcao
                {
                    Id = cartao.Id,
                    Nome = string.IsNullOrWhiteSpace(cartao.Apelido) ? $"Cartão {cartao.Id}" : cartao.Apelido,
                    Tipo = TraducaoService.Texto("ViaturaConfiguracao_CartaoDisponivel"),
                    Selecionado = selecionado
                });
            }

            // The empty-list message shows only when no card is left after the filter.
            ListaCartoesHabitacao.ItemsSource = opcoesCartoes;
            TxtSemCartoesHabitacao.Visibility = opcoesCartoes.Count == 0
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// Splits on ';' and skips empty pieces and pieces that are not integers; duplicates
        /// collapse, so "3;;x;7;3" gives {3, 7}. Empty text gives an empty set, which the caller
        /// reads as selecting every card.
        /// </summary>
        private static HashSet<int> ObterIdsCartoesSelecionados(string texto)
        {
            var ids = new HashSet<int>();
            if (string.IsNullOrWhiteSpace(texto))
                return ids;

            foreach (var parte in texto.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (int.TryParse(parte, out var id))
                    ids.Add(id);
            }

            return ids;
        }

        /// <summary>
        /// Joins the checked ids with ';' in list order, which is by nickname, for example "7;3";
        /// this is the format ObterIdsCartoesSelecionados reads back.
        /// </summary>
        private static string ConverterIdsCartoesSelecionadosParaTexto(IEnumerable<CartaoHabitacaoOpcao> opcoes)
        {
            return string.Join(";", opcoes
                .Where(o => o.Selecionado)
                .Select(o => o.Id));
        }

        /// <summary>
        /// Treats a card as a meal card when its nickname, lowercased and with accents removed,
        /// contains "alimentacao", "refeicao" or "meal". For example "Cartão Refeição" becomes
        /// "cartao refeicao" and is excluded. A null nickname gives "" and the card is kept.
        /// </summary>
        private static bool EhCartaoAlimentacao(Cartao cartao)
        {
            var texto = (cartao.Apelido ?? "").Trim().ToLowerInvariant();
            texto = RemoverAcentosLocal(texto);
            return texto.Contains("alimentacao") || texto.Contains("refeicao") || texto.Contains("meal");
        }

        /// <summary>
        /// Maps only lowercase accented letters, which works because the caller lowercases first;
        /// letters outside this list stay as they are.
        /// </summary>
        private static string RemoverAcentosLocal(string texto)
        {
            return texto
                .Replace("ç", "c")
                .Replace("ã", "a")
                .Replace("á", "a")
                .Replace("à", "a")
                .Replace("â", "a")
                .Replace("é", "e")
                .Replace("ê", "e")
                .Replace("í", "i")
                .Replace("ó", "o")
                .Replace("ô", "o")
                .Replace("õ", "o")
                .Replace("ú", "u");
        }
    }
}
