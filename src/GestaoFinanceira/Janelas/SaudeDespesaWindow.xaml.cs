/*
 * Shows a dialog that creates a new health expense or edits an existing one, then saves it through
 * SaudeService. Both constructors load the user's active cards first, then translate the labels,
 * then drop payment methods the user has no card or MB Way set up for. The edit constructor fills
 * the form only after that filtering. Changes to the receipt are kept in two fields and applied
 * only on save. On save the form is validated, the paid amount is adjusted to the status, and the
 * expense is saved. The returned id is then used to remove and/or attach the receipt.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Models.Saude;
using GestaoFinanceira.Services;
using GestaoFinanceira.Services.Saude;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GestaoFinanceira
{
    public partial class SaudeDespesaWindow : Window
    {
        /// <summary>
        /// Pending removal of the stored receipt. Nothing is deleted until BtnGuardar_Click runs
        /// after a successful save. Choosing a new file resets this to false.
        /// </summary>
        private bool removerComprovativoAtual = false;
        /// <summary>
        /// Full path of a newly chosen receipt, attached after the save. An empty or blank value
        /// means no new file. When set, AtualizarEstadoComprovativo shows it ahead of the removal
        /// flag and of the stored receipt.
        /// </summary>
        private string caminhoNovoComprovativoSelecionado = "";
        private readonly Utilizador utilizadorAtual;
        private readonly int utilizadorId;

        /// <summary>
        /// Null when creating. When set, the save writes onto this same object instead of a new
        /// one. Its stored receipt path drives the open and remove buttons.
        /// </summary>
        private readonly SaudeDespesa despesaExistente;
        /// <summary>
        /// Only the user's active cards, with TipoCartao rewritten to a canonical code by
        /// CarregarCartoes. AplicarMetodosPagamentoDisponiveis and MbWayEstaConfigurado read this
        /// list.
        /// </summary>
        private List<Cartao> cartoes = new();

        public SaudeDespesaWindow(Utilizador utilizador)
        {
            InitializeComponent();

            AplicarCulturaAosDatePickers();

            utilizadorAtual = utilizador;
            utilizadorId = utilizador.Id;
            // Cards must be loaded before AplicarMetodosPagamentoDisponiveis, because that method
            // decides from this list which payment items to keep.
            CarregarCartoes();

            AplicarTextosTraduzidos();
            // Runs after the method labels are translated, since items are matched by tag or by
            // their current displayed text.
            AplicarMetodosPagamentoDisponiveis();

            // A new expense starts dated today with nothing paid. With despesaExistente null, the
            // receipt area then shows the "none" state.
            DpData.SelectedDate = DateTime.Today;
            TxtValorPago.Text = "0";
            AtualizarEstadoComprovativo();
        }

        /// <summary>
        /// Edit mode. despesaExistente is assigned before the title and receipt state are worked
        /// out, because both read it.
        /// </summary>
        public SaudeDespesaWindow(Utilizador utilizador, SaudeDespesa despesa)
        {
            InitializeComponent();

            AplicarCulturaAosDatePickers();

            utilizadorAtual = utilizador;
            utilizadorId = utilizador.Id;
            despesaExistente = despesa;
            CarregarCartoes();

            AplicarTextosTraduzidos();
            AplicarMetodosPagamentoDisponiveis();
            // Filled after the method filtering. If the saved method's item was removed,
            // SelecionarComboPorTag falls back to the first remaining item.
            PreencherFormulario(despesa);
            AtualizarEstadoComprovativo();
        }

        private void AplicarTextosTraduzidos()
        {
            // The same edit-or-new choice sets both the window title and the header text.
            bool editar = despesaExistente != null;

            Title = editar
                ? TraducaoService.Texto("SaudeDespesa_Editar_Titulo")
                : TraducaoService.Texto("SaudeDespesa_Nova_Titulo");

            TxtTituloJanela.Text = editar
                ? TraducaoService.Texto("SaudeDespesa_Editar_Titulo")
                : TraducaoService.Texto("SaudeDespesa_Nova_Titulo");

            TxtSubtituloJanela.Text = TraducaoService.Texto("SaudeDespesa_Subtitulo");
            TxtLabelTipo.Text = TraducaoService.Texto("SaudeDespesa_Campo_Tipo");
            TxtLabelEstado.Text = TraducaoService.Texto("SaudeDespesa_Campo_Estado");
            TxtLabelDescricao.Text = TraducaoService.Texto("SaudeDespesa_Campo_Descricao");
            TxtLabelEntidade.Text = TraducaoService.Texto("SaudeDespesa_Campo_Entidade");
            TxtLabelData.Text = TraducaoService.Texto("SaudeDespesa_Campo_Data");
            TxtLabelValorTotal.Text = TraducaoService.Texto("SaudeDespesa_Campo_ValorTotal");
            TxtLabelValorPago.Text = TraducaoService.Texto("SaudeDespesa_Campo_ValorPago");
            TxtLabelMetodoPagamento.Text = TraducaoService.Texto("SaudeDespesa_Campo_MetodoPagamento");
            TxtLabelObservacoes.Text = TraducaoService.Texto("Geral_Observacoes");

            ChkRecorrente.Content = TraducaoService.Texto("SaudeDespesa_Opcao_Recorrente");
            ChkReembolsavel.Content = TraducaoService.Texto("SaudeDespesa_Opcao_Reembolsavel");
            ChkComparticipado.Content = TraducaoService.Texto("SaudeDespesa_Opcao_Comparticipado");
            ChkAfetaOrcamento.Content = TraducaoService.Texto("SaudeDespesa_Opcao_AfetaOrcamento");

            TxtTituloComprovativo.Text = TraducaoService.Texto("SaudeDespesa_Comprovativo_Titulo");

            TxtBotaoAbrirComprovativo.Text = TraducaoService.Texto("Geral_Abrir");
            TxtBotaoSelecionarComprovativo.Text = TraducaoService.Texto("Geral_Selecionar");
            TxtBotaoRemoverComprovativo.Text = TraducaoService.Texto("Geral_Remover");

            BtnCancelar.Content = TraducaoService.Texto("Geral_Cancelar");
            BtnGuardar.Content = TraducaoService.Texto("Geral_Guardar");

            AplicarTextosTiposSaude();
            AplicarTextosEstadosSaude();
            AplicarTextosMetodosPagamento();
        }

        /// <summary>
        /// Sets the content of the first ComboBoxItem whose tag matches, ignoring case, then stops.
        /// Items that are not ComboBoxItem are skipped. If no tag matches, nothing changes.
        /// </summary>
        private static void DefinirTextoComboBoxItem(ComboBox comboBox, string tag, string texto)
        {
            foreach (var item in comboBox.Items)
            {
                if (item is ComboBoxItem comboItem)
                {
                    if (string.Equals(comboItem.Tag?.ToString(), tag, StringComparison.OrdinalIgnoreCase))
                    {
                        comboItem.Content = texto;
                        return;
                    }
                }
            }
        }

        private void AplicarTextosTiposSaude()
        {
            DefinirTextoComboBoxItem(CmbTipo, "consulta", TraducaoService.Texto("SaudeDespesa_Tipo_Consulta"));
            DefinirTextoComboBoxItem(CmbTipo, "farmacia", TraducaoService.Texto("SaudeDespesa_Tipo_Farmacia"));
            DefinirTextoComboBoxItem(CmbTipo, "dentista", TraducaoService.Texto("SaudeDespesa_Tipo_Dentista"));
            DefinirTextoComboBoxItem(CmbTipo, "exames", TraducaoService.Texto("SaudeDespesa_Tipo_Exames"));
            DefinirTextoComboBoxItem(CmbTipo, "analises", TraducaoService.Texto("SaudeDespesa_Tipo_Analises"));
            DefinirTextoComboBoxItem(CmbTipo, "oculos_lentes", TraducaoService.Texto("SaudeDespesa_Tipo_OculosLentes"));
            DefinirTextoComboBoxItem(CmbTipo, "seguro", TraducaoService.Texto("SaudeDespesa_Tipo_Seguro"));
            DefinirTextoComboBoxItem(CmbTipo, "psicologia", TraducaoService.Texto("SaudeDespesa_Tipo_Psicologia"));
            DefinirTextoComboBoxItem(CmbTipo, "fisioterapia", TraducaoService.Texto("SaudeDespesa_Tipo_Fisioterapia"));
            DefinirTextoComboBoxItem(CmbTipo, "nutricao", TraducaoService.Texto("SaudeDespesa_Tipo_Nutricao"));
            DefinirTextoComboBoxItem(CmbTipo, "vacinas", TraducaoService.Texto("SaudeDespesa_Tipo_Vacinas"));
            DefinirTextoComboBoxItem(CmbTipo, "urgencia", TraducaoService.Texto("SaudeDespesa_Tipo_Urgencia"));
            DefinirTextoComboBoxItem(CmbTipo, "hospital", TraducaoService.Texto("SaudeDespesa_Tipo_Hospital"));
            DefinirTextoComboBoxItem(CmbTipo, "transporte_medico", TraducaoService.Texto("SaudeDespesa_Tipo_TransporteMedico"));
            DefinirTextoComboBoxItem(CmbTipo, "equipamento_medico", TraducaoService.Texto("SaudeDespesa_Tipo_EquipamentoMedico"));
            DefinirTextoComboBoxItem(CmbTipo, "cuidador_apoio", TraducaoService.Texto("SaudeDespesa_Tipo_CuidadorApoio"));
            DefinirTextoComboBoxItem(CmbTipo, "bem_estar", TraducaoService.Texto("SaudeDespesa_Tipo_BemEstar"));
            DefinirTextoComboBoxItem(CmbTipo, "outro", TraducaoService.Texto("SaudeDespesa_Tipo_Outro"));
        }

        private void AplicarTextosEstadosSaude()
        {
            DefinirTextoComboBoxItem(CmbEstado, "pendente", TraducaoService.Texto("Estado_Pendente"));
            DefinirTextoComboBoxItem(CmbEstado, "pago", TraducaoService.Texto("Estado_Pago"));
            DefinirTextoComboBoxItem(CmbEstado, "parcial", TraducaoService.Texto("Estado_Parcial"));
            DefinirTextoComboBoxItem(CmbEstado, "previsto", TraducaoService.Texto("Estado_Previsto"));
            DefinirTextoComboBoxItem(CmbEstado, "cancelado", TraducaoService.Texto("Estado_Cancelado"));
        }

        private void AplicarTextosMetodosPagamento()
        {
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "cash", TraducaoService.Texto("Metodo_Dinheiro"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "bank_card", TraducaoService.Texto("Metodo_CartaoBancario"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "credit_card", TraducaoService.Texto("Metodo_CartaoCredito"));
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "bank_transfer", TraducaoService.Texto("Metodo_Transferencia"));
            // The MB Way label is a fixed string rather than a translation key.
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "mb_way", "MB Way");
            DefinirTextoComboBoxItem(CmbMetodoPagamento, "other", TraducaoService.Texto("Metodo_Outro"));
        }
        /// <summary>
        /// Takes the user's cards from CartaoService and keeps only active ones. It then rewrites
        /// each card's type in place to a canonical code such as bank_card, so later checks can
        /// compare against one string.
        /// </summary>
        private void CarregarCartoes()
        {
            cartoes = CartaoService.ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (var cartao in cartoes)
            {
                cartao.TipoCartao = NormalizarTipoCartaoLocal(cartao.TipoCartao);
            }
        }

        /// <summary>
        /// Removes payment method items that have no backing card, then makes sure something stays
        /// selected.
        /// </summary>
        private void AplicarMetodosPagamentoDisponiveis()
        {
            if (CmbMetodoPagamento == null)
                return;

            // Normalizing again is harmless, because each canonical code maps to itself.
            bool existeCartaoBancario = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
            bool existeCartaoCredito = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "credit_card");
            bool existeCartaoAlimentacao = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "meal_card");

            // Each call passes whether the method is available, followed by the tag and label
            // variants that identify its item. Every item matching any variant is removed when the
            // method is unavailable. For example, a user with only a credit card loses bank_card
            // and meal_card. That user also loses MB Way, because MB Way requires a bank card.
            RemoverMetodoSeIndisponivel(
                existeCartaoBancario,
                "bank_card",
                "bank_card",
                "cartao_bancario",
                "Cartão bancário",
                "Cartao bancario",
                "Bank card");

            RemoverMetodoSeIndisponivel(
                existeCartaoCredito,
                "credit_card",
                "credit_card",
                "cartao_credito",
                "Cartão de crédito",
                "Cartao de credito",
                "Credit card");

            RemoverMetodoSeIndisponivel(
                existeCartaoAlimentacao,
                "meal_card",
                "meal_card",
                "cartao_alimentacao",
                "Cartão de alimentação",
                "Cartao de alimentacao",
                "Meal card");

            RemoverMetodoSeIndisponivel(
                MbWayEstaConfigurado(),
                "mb_way",
                "mbway",
                "MB Way",
                "MbWay");

            // SelectedIndex is below zero when nothing was selected or the selected item was
            // removed. The first remaining item is then chosen.
            if (CmbMetodoPagamento.SelectedIndex < 0 &&
                CmbMetodoPagamento.Items.Count > 0)
            {
                CmbMetodoPagamento.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Does nothing when the method is available. Matching items are copied into a list first,
        /// so Items is not modified while it is being enumerated.
        /// </summary>
        private void RemoverMetodoSeIndisponivel(
            bool disponivel,
            params string[] valores)
        {
            if (disponivel)
                return;

            var itens = CmbMetodoPagamento.Items
                .OfType<ComboBoxItem>()
                .Where(item => ComboItemCorresponde(item, valores))
                .ToList();

            foreach (var item in itens)
            {
                CmbMetodoPagamento.Items.Remove(item);
            }
        }

        /// <summary>
        /// Trims the item's tag and its content text, then compares each to every value ignoring
        /// case. A match on either counts. A null tag or content becomes an empty string.
        /// </summary>
        private bool ComboItemCorresponde(
            ComboBoxItem item,
            params string[] valores)
        {
            string tag = item.Tag?.ToString()?.Trim() ?? "";
            string texto = item.Content?.ToString()?.Trim() ?? "";

            return valores.Any(v =>
                string.Equals(tag, v, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(texto, v, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// MB Way counts as set up only if the user has the flag and a linked card id, and that id
        /// belongs to an active card of type bank_card. A link to a credit card or an inactive card
        /// gives false, and the MB Way item is removed.
        /// </summary>
        private bool MbWayEstaConfigurado()
        {
            if (utilizadorAtual == null)
                return false;

            if (!utilizadorAtual.TemMbWay)
                return false;

            if (utilizadorAtual.MbWayCartaoId == null)
                return false;

            return cartoes.Any(c =>
                c.Id == utilizadorAtual.MbWayCartaoId.Value &&
                NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
        }

        /// <summary>
        /// Maps the listed Portuguese and English labels to bank_card, credit_card or meal_card,
        /// after trimming. The match is exact and case-sensitive, apart from the listed variants.
        /// Anything else comes back as passed in, untrimmed: "Bank card " gives bank_card, while
        /// "bank card" is returned unchanged. Null gives an empty string.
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
        /// Sets the window and the date picker language to the app culture, so dates are shown in
        /// its format.
        /// </summary>
        private void AplicarCulturaAosDatePickers()
        {
            var culturaXaml = XmlLanguage.GetLanguage(
                AppCulture.CulturaAtual.IetfLanguageTag);

            this.Language = culturaXaml;

            if (DpData != null)
            {
                var dataAtual = DpData.SelectedDate;
                DpData.Language = culturaXaml;
                // Clearing and restoring the selected date makes the DatePicker render its text
                // again under the new language.
                DpData.SelectedDate = null;
                DpData.SelectedDate = dataAtual;
            }
        }

        /// <summary>
        /// Combos are selected by tag, falling back to the first item. A date that cannot be parsed
        /// becomes today.
        /// </summary>
        private void PreencherFormulario(SaudeDespesa despesa)
        {
            SelecionarComboPorTag(CmbTipo, despesa.Tipo);
            SelecionarComboPorTag(CmbEstado, despesa.Estado);
            SelecionarComboPorTag(CmbMetodoPagamento, despesa.MetodoPagamento);

            TxtDescricao.Text = despesa.Descricao;
            TxtEntidade.Text = despesa.Entidade;

            DateTime? dataSaude = ConverterDataSaudeWindowOuNull(despesa.Data);
            DpData.SelectedDate = dataSaude ?? DateTime.Today;

            // Amounts are written with two decimals in the app culture; under en-US, 1234.5 shows
            // as 1,234.50. TentarConverterDecimal tries that same culture first when reading them
            // back.
            TxtValor.Text = despesa.Valor.ToString("N2", AppCulture.CulturaAtual);
            TxtValorPago.Text = despesa.ValorPago.ToString("N2", AppCulture.CulturaAtual);

            ChkRecorrente.IsChecked = despesa.Recorrente;
            ChkReembolsavel.IsChecked = despesa.Reembolsavel;
            ChkComparticipado.IsChecked = despesa.Comparticipado;
            ChkAfetaOrcamento.IsChecked = despesa.AfetaOrcamento;

            TxtObservacoes.Text = despesa.Observacoes;
        }
        /// <summary>
        /// Returns null for blank text. Otherwise it tries the fixed formats with the invariant
        /// culture, then the app culture, then the thread's current culture. The first success
        /// wins, and null is returned if all fail.
        /// </summary>
        private static DateTime? ConverterDataSaudeWindowOuNull(string dataTexto)
        {
            if (string.IsNullOrWhiteSpace(dataTexto))
                return null;

            var texto = dataTexto.Trim();

            // The order settles ambiguous texts. Saved values use yyyy-MM-dd and hit the first
            // entry. A text like 03/05 with a four-digit year matches dd/MM/yyyy before
            // MM/dd/yyyy, so it is read as day 3 of May.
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

            if (DateTime.TryParseExact(
                texto,
                formatos,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out var dataExata))
            {
                return dataExata;
            }

            if (DateTime.TryParse(
                texto,
                AppCulture.CulturaAtual,
                DateTimeStyles.None,
                out var dataCultura))
            {
                return dataCultura;
            }

            // This overload uses the current thread culture.
            if (DateTime.TryParse(
                texto,
                out var dataGenerica))
            {
                return dataGenerica;
            }

            return null;
        }

        /// <summary>
        /// Validates first; nothing is written if validation fails. The paid amount is then
        /// adjusted to the status before the expense is built.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidarFormulario(out decimal valor, out decimal valorPago))
                return;

            string estado = ObterTagSelecionada(CmbEstado);

            // A "pago" expense with no paid amount is treated as fully paid: total 50 and paid 0
            // give paid 50. A "parcial" amount was already checked by ValidarFormulario. Other
            // statuses keep what was typed.
            if (estado == "pago" && valorPago <= 0)
                valorPago = valor;

            // Pending and planned expenses never carry a paid amount, whatever was typed.
            if (estado == "pendente" || estado == "previsto")
                valorPago = 0;

            // In edit mode the fields are written onto the existing object before the service is
            // called.
            var despesa = despesaExistente ?? new SaudeDespesa();

            despesa.UtilizadorId = utilizadorId;
            despesa.Tipo = ObterTagSelecionada(CmbTipo);
            despesa.Estado = estado;
            despesa.Descricao = TxtDescricao.Text.Trim();
            despesa.Entidade = TxtEntidade.Text.Trim();
            // Stored as yyyy-MM-dd in the invariant culture, the first format
            // ConverterDataSaudeWindowOuNull tries. ValidarFormulario already requires a date
            // here.
            despesa.Data = DpData.SelectedDate.HasValue
                ? DpData.SelectedDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : "";
            despesa.Valor = valor;
            despesa.ValorPago = valorPago;
            despesa.MetodoPagamento = ObterTagSelecionada(CmbMetodoPagamento);

            despesa.Recorrente = ChkRecorrente.IsChecked == true;
            despesa.Reembolsavel = ChkReembolsavel.IsChecked == true;
            despesa.Comparticipado = ChkComparticipado.IsChecked == true;
            despesa.AfetaOrcamento = ChkAfetaOrcamento.IsChecked == true;
            despesa.Observacoes = TxtObservacoes.Text.Trim();

            try
            {
                // The returned id is needed for the receipt steps, since a new expense has no id
                // before this call. The removal runs before the attachment. The receipt handlers
                // keep the two pending changes from both being set at once.
                int despesaId = SaudeService.GuardarDespesa(despesa);

                if (removerComprovativoAtual)
                {
                    SaudeService.RemoverComprovativoDespesa(utilizadorId, despesaId);
                }

                if (!string.IsNullOrWhiteSpace(caminhoNovoComprovativoSelecionado))
                {
                    SaudeService.AnexarComprovativoDespesa(
                        utilizadorId,
                        despesaId,
                        caminhoNovoComprovativoSelecionado);
                }

                // DialogResult true tells the ShowDialog caller that the expense was saved. If any
                // of the three service calls throws, the window stays open with the message. A
                // throw in a receipt step comes after GuardarDespesa has already returned.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Não foi possível guardar a despesa de saúde.\n\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: description, date, a total above zero, a readable paid
        /// amount, then the partial rule. The first failure shows a translated warning, focuses its
        /// field and returns false. An empty paid box leaves valorPago at 0.
        /// </summary>
        private bool ValidarFormulario(out decimal valor, out decimal valorPago)
        {
            valor = 0;
            valorPago = 0;

            if (string.IsNullOrWhiteSpace(TxtDescricao.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("SaudeDespesa_Validacao_Descricao"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtDescricao.Focus();
                return false;
            }

            if (DpData.SelectedDate == null)
            {
                MessageBox.Show(
                    TraducaoService.Texto("SaudeDespesa_Validacao_Data"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                DpData.Focus();
                return false;
            }

            if (!TentarConverterDecimal(TxtValor.Text, out valor) || valor <= 0)
            {
                MessageBox.Show(
                    TraducaoService.Texto("SaudeDespesa_Validacao_Valor"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValor.Focus();
                return false;
            }

            if (!string.IsNullOrWhiteSpace(TxtValorPago.Text) &&
                !TentarConverterDecimal(TxtValorPago.Text, out valorPago))
            {
                MessageBox.Show(
                    TraducaoService.Texto("SaudeDespesa_Validacao_ValorPago"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorPago.Focus();
                return false;
            }

            string estado = ObterTagSelecionada(CmbEstado);

            if (estado == "parcial")
            {
                // A partial payment must lie strictly between zero and the total. With a total of
                // 100, a paid amount of 100 or 0 is rejected, while 40 is accepted.
                if (valorPago <= 0 || valorPago >= valor)
                {
                    MessageBox.Show(
                        TraducaoService.Texto("SaudeDespesa_Validacao_Parcial"),
                        TraducaoService.Texto("Geral_Validacao"),
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning);

                    TxtValorPago.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Removes any euro sign and trims. It then tries the app culture, then pt-PT, then the
        /// invariant culture, all with NumberStyles.Number. With a pt-PT app culture, "12,50 €"
        /// becomes 12.50 on the first try. On failure, valor is left at 0.
        /// </summary>
        private static bool TentarConverterDecimal(string texto, out decimal valor)
        {
            valor = 0;

            texto = (texto ?? "").Replace("€", "").Trim();

            if (decimal.TryParse(
                texto,
                NumberStyles.Number,
                AppCulture.CulturaAtual,
                out valor))
            {
                return true;
            }

            if (decimal.TryParse(
                texto,
                NumberStyles.Number,
                new CultureInfo("pt-PT"),
                out valor))
            {
                return true;
            }

            if (decimal.TryParse(
                texto,
                NumberStyles.Number,
                CultureInfo.InvariantCulture,
                out valor))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the selected item's tag, or an empty string when nothing is selected. The status
        /// checks in BtnGuardar_Click and ValidarFormulario compare this exactly, with case,
        /// against lowercase values.
        /// </summary>
        private static string ObterTagSelecionada(ComboBox comboBox)
        {
            if (comboBox.SelectedItem is ComboBoxItem item)
            {
                return item.Tag?.ToString() ?? "";
            }

            return "";
        }

        /// <summary>
        /// The requested tag is trimmed and compared ignoring case, but item tags are not trimmed.
        /// With no match, including a null or empty tag, the first item is selected when there is
        /// one.
        /// </summary>
        private static void SelecionarComboPorTag(ComboBox comboBox, string tag)
        {
            tag = (tag ?? "").Trim();

            foreach (var item in comboBox.Items)
            {
                if (item is ComboBoxItem comboItem)
                {
                    string itemTag = comboItem.Tag?.ToString() ?? "";

                    if (string.Equals(itemTag, tag, StringComparison.OrdinalIgnoreCase))
                    {
                        comboBox.SelectedItem = comboItem;
                        return;
                    }
                }
            }

            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Nothing is saved. Pending receipt changes exist only in this window's fields, so they
        /// are dropped as well.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Behaves the same as Cancel for the caller.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Lets the header drag the borderless window, and only while the left button is down.
        /// </summary>
        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Priority for the receipt display is: a new file, then a pending removal, then the stored
        /// receipt, then none. Open works only on the stored receipt, so it is disabled unless that
        /// file still exists on disk. Remove stays enabled while there is something to undo.
        /// </summary>
        private void AtualizarEstadoComprovativo()
        {
            string caminhoAtual = despesaExistente?.CaminhoComprovativo ?? "";
            string nomeAtual = despesaExistente?.NomeComprovativo ?? "";

            if (!string.IsNullOrWhiteSpace(caminhoNovoComprovativoSelecionado))
            {
                TxtComprovativoAtual.Text = string.Format(
                    AppCulture.CulturaAtual,
                    TraducaoService.Texto("SaudeDespesa_Comprovativo_NovoSelecionado"),
                    Path.GetFileName(caminhoNovoComprovativoSelecionado));

                BtnAbrirComprovativo.IsEnabled = false;
                BtnRemoverComprovativo.IsEnabled = true;
                return;
            }

            if (removerComprovativoAtual)
            {
                TxtComprovativoAtual.Text = TraducaoService.Texto("SaudeDespesa_Comprovativo_SeraRemovido");
                BtnAbrirComprovativo.IsEnabled = false;
                BtnRemoverComprovativo.IsEnabled = false;
                return;
            }

            if (!string.IsNullOrWhiteSpace(caminhoAtual))
            {
                TxtComprovativoAtual.Text = string.IsNullOrWhiteSpace(nomeAtual)
                    ? TraducaoService.Texto("SaudeDespesa_Comprovativo_Anexado")
                    : nomeAtual;

                BtnAbrirComprovativo.IsEnabled = File.Exists(caminhoAtual);
                BtnRemoverComprovativo.IsEnabled = true;
            }
            else
            {
                TxtComprovativoAtual.Text = TraducaoService.Texto("SaudeDespesa_Comprovativo_Nenhum");
                BtnAbrirComprovativo.IsEnabled = false;
                BtnRemoverComprovativo.IsEnabled = false;
            }
        }

        /// <summary>
        /// The dialog also offers an All files filter, so the extension is checked again after
        /// picking a file.
        /// </summary>
        private void BtnSelecionarComprovativo_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = "Selecionar comprovativo de saúde",
                Filter = "Documentos e imagens|*.pdf;*.jpg;*.jpeg;*.png|PDF|*.pdf|Imagens|*.jpg;*.jpeg;*.png|Todos os ficheiros|*.*",
                Multiselect = false
            };

            if (dialog.ShowDialog(this) != true)
                return;

            string extensao = Path.GetExtension(dialog.FileName).ToLowerInvariant();

            if (extensao != ".pdf" &&
                extensao != ".jpg" &&
                extensao != ".jpeg" &&
                extensao != ".png")
            {
                MessageBox.Show(
                    "Só podes anexar ficheiros PDF, JPG, JPEG ou PNG.",
                    "Ficheiro inválido",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            caminhoNovoComprovativoSelecionado = dialog.FileName;
            // A new file replaces any pending removal; the stored receipt is then dealt with only
            // by what the save does with the new file.
            removerComprovativoAtual = false;

            AtualizarEstadoComprovativo();
        }

        /// <summary>
        /// Opens only the stored receipt. If its path is blank or the file is gone, a message is
        /// shown and the state is refreshed, which disables the Open button.
        /// </summary>
        private void BtnAbrirComprovativo_Click(object sender, RoutedEventArgs e)
        {
            string caminho = despesaExistente?.CaminhoComprovativo ?? "";

            if (string.IsNullOrWhiteSpace(caminho) || !File.Exists(caminho))
            {
                MessageBox.Show(
                    "O comprovativo não foi encontrado.",
                    "Comprovativo",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);

                AtualizarEstadoComprovativo();
                return;
            }

            try
            {
                // UseShellExecute hands the file to the program the system associates with its
                // type.
                Process.Start(new ProcessStartInfo
                {
                    FileName = caminho,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Não foi possível abrir o comprovativo.\n\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// If a new file was chosen, the first click only drops that choice and shows the stored
        /// receipt again. Otherwise, after confirmation, it marks the stored receipt for removal at
        /// save time. Without a stored receipt it does nothing.
        /// </summary>
        private void BtnRemoverComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(caminhoNovoComprovativoSelecionado))
            {
                caminhoNovoComprovativoSelecionado = "";
                AtualizarEstadoComprovativo();
                return;
            }

            string caminhoAtual = despesaExistente?.CaminhoComprovativo ?? "";

            if (string.IsNullOrWhiteSpace(caminhoAtual))
                return;

            var resultado = MessageBox.Show(
                "Queres remover o comprovativo desta despesa de saúde?\n\nA remoção só será aplicada quando guardares a despesa.",
                "Remover comprovativo",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (resultado != MessageBoxResult.Yes)
                return;

            removerComprovativoAtual = true;

            AtualizarEstadoComprovativo();
        }
    }
}
