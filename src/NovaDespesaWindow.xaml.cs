/*
 * Creates, edits or displays one expense record in a modal window. The simpler constructor
 * prepares an empty form with defaults. The other fills the form from an existing Despesa and can
 * lock every control for viewing. The user's active cards are loaded first, because they decide
 * which payment methods are offered and which cards the associated-card combo lists. On save,
 * validated values are written into the edited Despesa or a new one, exposed through NovaDespesa,
 * and the dialog returns true. In edit mode a payment card summarises partial payments, and
 * recording new ones recomputes and persists the expense state at once, independently of saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Models;
using System.IO;
using GestaoFinanceira.Services;
using GestaoFinanceira.Data;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;

namespace GestaoFinanceira
{
    public partial class NovaDespesaWindow : Window
    {
        /// <summary>
        /// Set only in BtnGuardar_Click, right before DialogResult becomes true, so it stays null
        /// after cancel or close. In edit mode it is the same instance as despesaEditar, which
        /// means the edited object has been changed in place.
        /// </summary>
        public Despesa NovaDespesa { get; private set; }
        public string CaminhoNovoComprovativoTemporario => caminhoFaturaTemporaria;
        public string NomeNovoComprovativoTemporario => nomeFaturaTemporaria;
        /// <summary>
        /// True only while a path has been picked with BtnAnexarFatura_Click and that file still
        /// exists when the property is read. The picked file is never copied by this window; only
        /// its original path and name are exposed.
        /// </summary>
        public bool TemNovoComprovativoTemporario => !string.IsNullOrWhiteSpace(caminhoFaturaTemporaria) && File.Exists(caminhoFaturaTemporaria);
        /// <summary>
        /// Becomes true through BtnRemoverFatura_Click and false again when a new file is attached,
        /// so remove-then-attach counts as a replacement and not as a removal.
        /// </summary>
        public bool RemoveuFaturaAntiga => removerFaturaAtual;

        /// <summary>
        /// Holds the user's active cards with TipoCartao rewritten to codes by CarregarCartoes. It
        /// starts empty, so method and card lookups made before loading simply find no cards.
        /// </summary>
        private List<Cartao> cartoes = new List<Cartao>();
        /// <summary>
        /// Only the edit constructor can set this; when true, BtnGuardar_Click returns at once and
        /// the form is locked after load.
        /// </summary>
        private readonly bool modoVisualizacao;

        private readonly Utilizador utilizadorAtual;
        /// <summary>
        /// Null in new-expense mode, which is why the payment, preview and card-restore methods
        /// check it before use.
        /// </summary>
        private readonly Despesa despesaEditar;
        private readonly bool modoEdicao;
        /// <summary>
        /// Path and name of the attachment already stored on the edited expense; the path is
        /// cleared by BtnRemoverFatura_Click.
        /// </summary>
        private string caminhoFaturaAtual = "";
        private string nomeFaturaAtual = "";
        /// <summary>
        /// Path and name of a file picked in this session; this path takes priority over the stored
        /// attachment in the preview and the viewer.
        /// </summary>
        private string caminhoFaturaTemporaria = "";
        private string nomeFaturaTemporaria = "";
        /// <summary>
        /// Once set, the preview shows no attachment even though despesaEditar.CaminhoFatura still
        /// holds a path, and saving deletes that stored file.
        /// </summary>
        private bool removerFaturaAtual = false;

        // =========================
        // NOVO
        // =========================
        public NovaDespesaWindow(Utilizador utilizador)
        {
            // InitializeComponent has to run before any named control is touched. The culture is
            // applied twice: first to set the window language, and again after DpData receives
            // today's date so that date is redisplayed in that culture.
            InitializeComponent();
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);


            utilizadorAtual = utilizador;
            modoEdicao = false;

            // Cards must be loaded before CarregarOpcoesTraduzidas, because the method list is
            // built from them. When CarregarCartoes runs here the method combo has no items yet,
            // so its card refresh only clears the card combo.
            AplicarTextosTraduzidos();
            CarregarCartoes();
            CarregarOpcoesTraduzidas();

            DpData.SelectedDate = DateTime.Today;
            AplicarCulturaAosDatePickers();
            // Defaults pick the first entry of each list. For methods this depends on the cards: a
            // user with only a credit card gets credit_card first, which makes the card panel
            // visible and auto-selects that card when it is the only compatible one.
            CmbCategoria.SelectedIndex = 0;
            CmbTipo.SelectedIndex = 0;
            CmbMetodo.SelectedIndex = CmbMetodo.Items.Count > 0 ? 0 : -1;
            CmbEstado.SelectedIndex = 0;

            // Card visibility and the compatible-card list are refreshed now that a method is
            // selected. The payment card collapses because there is no expense being edited.
            AtualizarVisibilidadeCartao();
            AtualizarCartoesCompativeis();
            AtualizarVisibilidadeCardFaturaPorModo();
            AtualizarPreviewFatura();
            AtualizarCardPagamentoDespesa();
        }

        // =========================
        // EDITAR
        // =========================
        public NovaDespesaWindow(Utilizador utilizador, Despesa despesaExistente, bool modoVisualizacao = false)
        {
            // Same start as the new-expense constructor. The edit fields and the view flag are
            // stored before any helper runs, since those helpers branch on modoEdicao,
            // despesaEditar and modoVisualizacao.
            InitializeComponent();
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);


            utilizadorAtual = utilizador;
            despesaEditar = despesaExistente;
            modoEdicao = true;
            this.modoVisualizacao = modoVisualizacao;

            // PreencherCamposEdicaoDespesa must follow CarregarOpcoesTraduzidas, because it
            // selects combo entries by matching against items that must already exist.
            AplicarTextosTraduzidos();
            CarregarCartoes();
            CarregarOpcoesTraduzidas();
            PreencherCamposEdicaoDespesa();
            AplicarCulturaAosDatePickers();


            // Deferred through the dispatcher so the observations box has a real ActualWidth from
            // layout; measuring at zero width would size it for wrapped text that does not match
            // the final width.
            Dispatcher.BeginInvoke(() =>
            {
                AjustarAlturaTextBoxAoTexto(TxtObservacoes, 90, 220);
            });

            AtualizarVisibilidadeCartao();
            AtualizarCartoesCompativeis();

            // Restores the stored card after the compatible list has been rebuilt. If that card is
            // inactive or does not fit the method, it is not among the items and nothing gets
            // selected.
            if (despesaExistente.CartaoId.HasValue)
            {
                CmbCartaoAssociado.SelectedValue = despesaExistente.CartaoId.Value;
            }


            // These must be set before AtualizarPreviewFatura, which looks up the stored
            // attachment through them.
            caminhoFaturaAtual = despesaExistente.CaminhoFatura ?? "";
            nomeFaturaAtual = despesaExistente.NomeFatura ?? "";

            AtualizarVisibilidadeCardFaturaPorModo();
            AtualizarPreviewFatura();
            AtualizarCardPagamentoDespesa();
            // Runs last so its titles, button texts and hidden controls override what
            // AplicarTextosTraduzidos and AtualizarCardPagamentoDespesa set earlier.
            AplicarModoVisualizacaoSeNecessario();
        }

        /// <summary>
        /// Offers each card method only when at least one active card of that type exists, MB Way
        /// only when MbWayEstaConfigurado passes, and always appends cash, cheque and other. The
        /// order is fixed. For example, a user with one meal card and no MB Way gets meal_card,
        /// cash, cheque, other.
        /// </summary>
        private List<OpcaoCombo> ObterOpcoesMetodoDisponiveis()
        {
            List<OpcaoCombo> metodos = new List<OpcaoCombo>();

            bool temCartaoBancario = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
            bool temCartaoCredito = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "credit_card");
            bool temCartaoAlimentacao = cartoes.Any(c => NormalizarTipoCartaoLocal(c.TipoCartao) == "meal_card");

            if (temCartaoBancario)
                metodos.Add(new OpcaoCombo("bank_card", TextoTraduzido("Metodo_CartaoBancario", "Cartão bancário")));

            if (temCartaoCredito)
                metodos.Add(new OpcaoCombo("credit_card", TextoTraduzido("Metodo_CartaoCredito", "Cartão de crédito")));

            if (temCartaoAlimentacao)
                metodos.Add(new OpcaoCombo("meal_card", TextoTraduzido("Metodo_CartaoAlimentacao", "Cartão de alimentação")));

            if (MbWayEstaConfigurado())
                metodos.Add(new OpcaoCombo("mb_way", "MB Way"));

            metodos.Add(new OpcaoCombo("cash", TextoTraduzido("Metodo_Dinheiro", "Dinheiro")));
            metodos.Add(new OpcaoCombo("cheque", TextoTraduzido("Metodo_Cheque", "Cheque")));
            metodos.Add(new OpcaoCombo("other", TextoTraduzido("Metodo_Outro", "Outro")));

            return metodos;
        }

        /// <summary>
        /// MB Way counts as configured only when the user has it enabled, has a linked card id, and
        /// that id belongs to one of the loaded active cards whose type normalises to bank_card. A
        /// linked id pointing to a credit card, or to an inactive card, gives false.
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
        /// Matches the trimmed type exactly and with case sensitivity against Portuguese and
        /// English labels. For example " Bank card " becomes bank_card, while "bank card" matches
        /// nothing and comes back unchanged and untrimmed. Cards reaching this method have usually
        /// been normalised to codes by CarregarCartoes already.
        /// </summary>
        private string NormalizarTipoCartaoLocal(string tipoCartao)
        {
            switch ((tipoCartao ?? "").Trim())
            {
                case "Cartão Bancário":
                case "Cartao Bancario":
                case "Bank card":
                case "Bank Card":
                case "bank_card":
                    return "bank_card";

                case "Cartão de Crédito":
                case "Cartao de Credito":
                case "Credit card":
                case "Credit Card":
                case "credit_card":
                    return "credit_card";

                case "Cartão de Alimentação":
                case "Cartao de Alimentacao":
                case "Meal card":
                case "Meal Card":
                case "meal_card":
                    return "meal_card";

                default:
                    return tipoCartao ?? "";
            }
        }


        /// <summary>
        /// Turns the edit form into a read-only view. Locking is queued at Loaded priority because
        /// the visual tree, which BloquearControlosFormulario walks, has no template children
        /// before the window is loaded.
        /// </summary>
        private void AplicarModoVisualizacaoSeNecessario()
        {
            if (!modoVisualizacao)
                return;

            Title = "Ver despesa";
            TxtTituloJanela.Text = "Ver despesa";
            TxtTituloFormulario.Text = "Detalhes da despesa";
            TxtSubtituloFormulario.Text = "Consulta os dados desta despesa.";

            BtnGuardar.Visibility = Visibility.Collapsed;
            BtnCancelar.Content = "Fechar";

            CardFaturaComprovativo.Visibility = Visibility.Collapsed;
            if (BtnPagamentoParcialDespesa != null)
                BtnPagamentoParcialDespesa.Visibility = Visibility.Collapsed;
            Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Loaded,
                new Action(() =>
                {
                    BloquearControlosFormulario(PainelFormularioDespesa);
                }));
        }

        /// <summary>
        /// Walks the visual tree depth-first and keeps recursing into controls it has already
        /// matched. That reaches inner parts such as a DatePicker's text box, which derives from
        /// TextBox. Text boxes are made read-only and restyled instead of disabled; combos, date
        /// pickers and buttons are disabled.
        /// </summary>
        private void BloquearControlosFormulario(DependencyObject parent)
        {
            int childCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                if (child is TextBox txt)
                {
                    txt.IsReadOnly = true;
                    txt.IsTabStop = false;
                    txt.Cursor = Cursors.Arrow;
                    txt.Background = CriarBrush("#F8FAFC");
                    txt.Foreground = CriarBrush("#374151");
                    txt.BorderBrush = CriarBrush("#E5E7EB");
                }
                else if (child is ComboBox combo)
                {
                    combo.IsEnabled = false;
                    combo.IsTabStop = false;
                }
                else if (child is DatePicker datePicker)
                {
                    datePicker.IsEnabled = false;
                    datePicker.IsTabStop = false;
                }
                else if (child is Button btn)
                {
                    btn.IsEnabled = false;
                    btn.IsTabStop = false;
                }

                BloquearControlosFormulario(child);
            }
        }


        /// <summary>
        /// Re-fits the observations box on every text change, between 90 and 220 units high.
        /// </summary>
        private void TxtObservacoes_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not TextBox textBox) return;

            AjustarAlturaTextBoxAoTexto(textBox, 90, 220);
        }

        /// <summary>
        /// Measures the box at its current width with unlimited height, adds 8 units of padding,
        /// then clamps. A desired 40 becomes 48 and is raised to the 90 minimum; a desired 300
        /// becomes 308, is capped at 220, and only then gets an automatic vertical scrollbar.
        /// </summary>
        private void AjustarAlturaTextBoxAoTexto(TextBox textBox, double alturaMinima, double alturaMaxima)
        {
            textBox.Measure(new Size(textBox.ActualWidth, double.PositiveInfinity));

            double alturaDesejada = textBox.DesiredSize.Height + 8;

            if (alturaDesejada < alturaMinima)
                alturaDesejada = alturaMinima;

            if (alturaDesejada > alturaMaxima)
                alturaDesejada = alturaMaxima;

            textBox.Height = alturaDesejada;

            textBox.VerticalScrollBarVisibility =
                alturaDesejada >= alturaMaxima
                    ? ScrollBarVisibility.Auto
                    : ScrollBarVisibility.Disabled;
        }


        /// <summary>
        /// Shown only when editing. It sums the partial payments whose status normalises to paid,
        /// caps that sum at the expense total and derives the pending amount and percentage.
        /// Example: total 100 with payments of 30 (paid) and 20 (pending) gives 30 paid, 70 pending
        /// and 30%, which selects the partial branch.
        /// </summary>
        private void AtualizarCardPagamentoDespesa()
        {
            if (!modoEdicao || despesaEditar == null)
            {
                CardPagamentoDespesa.Visibility = Visibility.Collapsed;
                return;
            }

            CardPagamentoDespesa.Visibility = Visibility.Visible;

            // Payments are read from DespesaPagamentoParcialService on each call, so the card
            // reflects anything saved by the partial-payment dialog.
            var pagamentos = DespesaPagamentoParcialService.ObterPorDespesa(despesaEditar.Id);

            decimal valorTotal = MoedaService.ObterValorDecimal(despesaEditar.Valor);

            string estado = NormalizarEstadoLocal(despesaEditar.Estado);

            decimal valorPago = pagamentos
                .Where(p => NormalizarEstadoLocal(p.Estado) == "paid")
                .Sum(p => MoedaService.ObterValorDecimal(p.Valor));

            // fallback para despesas antigas sem pagamentos parciais
            if (estado == "paid" && valorPago <= 0)
                valorPago = valorTotal;

            // Overpayment is capped so the figures and the bar never go past the total: paying 120
            // on a total of 100 shows 100 paid and 100%.
            if (valorTotal > 0 && valorPago > valorTotal)
                valorPago = valorTotal;

            decimal valorPendente = Math.Max(0, valorTotal - valorPago);
            // A zero total gives 0%, which avoids dividing by zero.
            decimal percentagem = valorTotal > 0
                ? Math.Min(100m, (valorPago / valorTotal) * 100m)
                : 0m;

            TxtPagamentoDespesaValores.Text =
                FormatarMoedaLocal(valorPago) + " de " + FormatarMoedaLocal(valorTotal) + " pagos";

            TxtPagamentoDespesaPercentagem.Text =
                $"{percentagem:N0}%";

            // The paid look needs a positive total. A zero total with nothing paid has no pending
            // amount, yet it still falls through to the pending branch.
            if (valorPendente <= 0 && valorTotal > 0)
            {
                // APENAS para cores, SEM alterar a base de dados
                TxtBadgePagamentoDespesa.Text = "Pago";
                TxtResumoPagamentoDespesa.Text = "Esta despesa já está totalmente paga.";

                BadgePagamentoDespesa.Background = CriarBrush("#DCFCE7");
                BadgePagamentoDespesa.BorderBrush = CriarBrush("#BBF7D0");
                TxtBadgePagamentoDespesa.Foreground = CriarBrush("#166534");

                BarraPagamentoDespesa.Background = CriarBrush("#16A34A");
                BtnPagamentoParcialDespesa.Content = "✓ Pago";
            }
            else if (valorPago <= 0)
            {
                TxtBadgePagamentoDespesa.Text = "Pendente";
                TxtResumoPagamentoDespesa.Text = "Ainda falta pagar " + FormatarMoedaLocal(valorTotal) + ".";

                BadgePagamentoDespesa.Background = CriarBrush("#FEF3C7");
                BadgePagamentoDespesa.BorderBrush = CriarBrush("#FDE68A");
                TxtBadgePagamentoDespesa.Foreground = CriarBrush("#B45309");

                BarraPagamentoDespesa.Background = CriarBrush("#F59E0B");
                BtnPagamentoParcialDespesa.Content = "◐ Pagamento parcial";
            }
            else
            {
                TxtBadgePagamentoDespesa.Text = "◐ Parcial";
                TxtResumoPagamentoDespesa.Text =
                    "Parcialmente pago. Ainda falta " + FormatarMoedaLocal(valorPendente) + ".";

                BadgePagamentoDespesa.Background = CriarBrush("#FFEDD5");
                BadgePagamentoDespesa.BorderBrush = CriarBrush("#FDBA74");
                TxtBadgePagamentoDespesa.Foreground = CriarBrush("#C2410C");

                BarraPagamentoDespesa.Background = CriarBrush("#F59E0B");
                BtnPagamentoParcialDespesa.Content = "◐ Pagamento parcial";
            }

            // Lists the three most recent payments, sorted by DataPagamentoReal. Dates not in
            // dd/MM/yyyy become DateTime.MinValue and therefore sort last.
            ListaPagamentosParciais.ItemsSource = pagamentos
                .OrderByDescending(p => TentarObterDataLocal(p.DataPagamentoReal))
                .Take(3)
                .ToList();

            // The bar width is set after layout so GridBarraPagamentoDespesa has an ActualWidth.
            // If it is still zero, 300 is used: 30% then gives a bar 90 units wide.
            Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    double larguraTotal = GridBarraPagamentoDespesa.ActualWidth;
                    if (larguraTotal <= 0)
                        larguraTotal = 300;

                    BarraPagamentoDespesa.Width = larguraTotal * ((double)percentagem / 100.0);
                }));
        }

        /// <summary>
        /// Maps English and Portuguese status words, ignoring case, to the codes paid, pending and
        /// partial. Anything else comes back trimmed, so an unknown status never counts as paid in
        /// the sums.
        /// </summary>
        private string NormalizarEstadoLocal(string estado)
        {
            string valor = (estado ?? "").Trim();

            if (valor.Equals("paid", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pago", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Paga", StringComparison.OrdinalIgnoreCase))
            {
                return "paid";
            }

            if (valor.Equals("pending", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pendente", StringComparison.OrdinalIgnoreCase))
            {
                return "pending";
            }

            if (valor.Equals("partial", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Parcial", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("partial", StringComparison.OrdinalIgnoreCase))
            {
                return "partial";
            }

            return valor;
        }

        /// <summary>
        /// Uses the current culture for the digit grouping and decimal mark, with two decimals and
        /// a euro sign after the number.
        /// </summary>
        private string FormatarMoedaLocal(decimal valor)
        {
            return valor.ToString("N2", System.Globalization.CultureInfo.CurrentCulture) + " €";
        }

        /// <summary>
        /// Accepts only the exact dd/MM/yyyy form; everything else yields DateTime.MinValue, so it
        /// is safe to use as a sort key.
        /// </summary>
        private DateTime TentarObterDataLocal(string texto)
        {
            if (DateTime.TryParseExact(texto, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime resultado))
                return resultado;

            return DateTime.MinValue;
        }

        /// <summary>
        /// Builds a new brush from a hex string on every call; ColorConverter throws if the string
        /// is not a valid colour.
        /// </summary>
        private System.Windows.Media.SolidColorBrush CriarBrush(string corHex)
        {
            return new System.Windows.Media.SolidColorBrush(
                (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(corHex));
        }

        /// <summary>
        /// Opens the partial-payment dialog modally over this window. The expense state is
        /// recomputed and persisted, and the card refreshed, only when the dialog returns true. In
        /// view mode the button is collapsed, so this is not reachable.
        /// </summary>
        private void BtnPagamentoParcialDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (despesaEditar == null)
                return;

            PagamentoParcialDespesaWindow janela = new PagamentoParcialDespesaWindow(despesaEditar, utilizadorAtual.Id)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            bool? resultado = janela.ShowDialog();

            if (resultado == true)
            {
                AtualizarEstadoDespesaPorPagamentosParciaisLocal();
                AtualizarCardPagamentoDespesa();
            }
        }

        /// <summary>
        /// Recomputes the expense from its paid partial payments and saves it through
        /// DespesaService.AtualizarDespesa straight away, whether or not Guardar is pressed later.
        /// Amounts are stored as invariant "0.00" strings. Example: total 100 with 100 paid sets
        /// paid, Pago true and today's date as the payment date; 40 paid sets partial; 0 paid sets
        /// pending.
        /// </summary>
        private void AtualizarEstadoDespesaPorPagamentosParciaisLocal()
        {
            if (despesaEditar == null)
                return;

            var pagamentos = DespesaPagamentoParcialService.ObterPorDespesa(despesaEditar.Id);

            decimal valorTotal = MoedaService.ObterValorDecimal(despesaEditar.Valor);

            decimal valorPago = pagamentos
                .Where(p => NormalizarEstadoLocal(p.Estado) == "paid")
                .Sum(p => MoedaService.ObterValorDecimal(p.Valor));

            decimal valorPendente = Math.Max(0, valorTotal - valorPago);

            despesaEditar.TemPagamentosParciais = pagamentos.Any();
            despesaEditar.ValorPagoParcial = valorPago.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            despesaEditar.ValorPendenteParcial = valorPendente.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

            if (valorPago <= 0)
            {
                despesaEditar.Estado = "pending";
                despesaEditar.Pago = false;
            }
            else if (valorPago >= valorTotal)
            {
                despesaEditar.Estado = "paid";
                despesaEditar.Pago = true;
                despesaEditar.DataPagamentoReal = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                despesaEditar.Estado = "partial";
                despesaEditar.Pago = false;
            }

            DespesaService.AtualizarDespesa(despesaEditar);

            // Keeps the status combo in line with the recomputed status, so a later Guardar does
            // not overwrite it with the status shown before.
            SelecionarOpcaoComboPorCodigoOuTexto(CmbEstado, despesaEditar.Estado);
        }



        /// <summary>
        /// In edit mode the attachment card and its columns collapse, leaving the form full width,
        /// so attachments can only be picked while creating an expense. New mode splits the width
        /// 1.55 to 0.95, with a 20-unit gap between the two.
        /// </summary>
        private void AtualizarVisibilidadeCardFaturaPorModo()
        {
            if (modoEdicao)
            {
                CardFaturaComprovativo.Visibility = Visibility.Collapsed;
                ColunaFormularioDespesa.Width = new GridLength(1.0, GridUnitType.Star);
                ColunaSeparadorFaturaDespesa.Width = new GridLength(0);
                ColunaFaturaDespesa.Width = new GridLength(0);
            }
            else
            {
                CardFaturaComprovativo.Visibility = Visibility.Visible;
                ColunaFormularioDespesa.Width = new GridLength(1.55, GridUnitType.Star);
                ColunaSeparadorFaturaDespesa.Width = new GridLength(20);
                ColunaFaturaDespesa.Width = new GridLength(0.95, GridUnitType.Star);
            }
        }

        /// <summary>
        /// New-expense texts are applied first, and edit mode then overrides the titles and the
        /// save button. The attachment-card texts use the raw TraducaoService result, with no
        /// fallback text.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TextoTraduzido("Titulo_NovaDespesa", "Nova despesa");
            TxtTituloJanela.Text = TextoTraduzido("Titulo_NovaDespesa", "Nova despesa");
            TxtTituloFormulario.Text = TextoTraduzido("Despesa_TituloAdicionar", "Adicionar despesa");
            TxtSubtituloFormulario.Text = TextoTraduzido("Despesa_SubtituloAdicionar", "Regista uma nova saída de dinheiro.");

            TxtLblDescricao.Text = TextoTraduzido("Txt_Title_List_Descricao", "Descrição");
            TxtLblCategoria.Text = TextoTraduzido("Txt_Title_List_Categoria", "Categoria");
            TxtLblDestino.Text = TextoTraduzido("Txt_Title_List_Destino", "Destino");
            TxtLblData.Text = TextoTraduzido("Txt_Title_List_Data", "Data");
            TxtLblValor.Text = TextoTraduzido("Txt_Title_List_Valor", "Valor");
            TxtLblTipo.Text = TextoTraduzido("Txt_Title_List_Tipo", "Tipo");
            TxtLblMetodo.Text = TextoTraduzido("Txt_Title_List_Metodo", "Método");
            TxtLblEstado.Text = TextoTraduzido("Txt_Title_List_Estado", "Estado");
            TxtLblCartaoAssociado.Text = TextoTraduzido("Txt_Title_List_Cartao", "Cartão");
            TxtLblReferencia.Text = TextoTraduzido("Txt_Title_List_Referencia", "Referência");
            TxtLblObservacoes.Text = TextoTraduzido("Geral_Observacoes", "Observações");

            BtnCancelar.Content = TextoTraduzido("Geral_Cancelar", "Cancelar");
            BtnGuardar.Content = TextoTraduzido("Geral_Guardar", "Guardar");
            if (modoEdicao)
            {
                Title = TextoTraduzido("Titulo_EditarDespesa", "Editar despesa");
                TxtTituloJanela.Text = TextoTraduzido("Titulo_EditarDespesa", "Editar despesa");
                TxtTituloFormulario.Text = TextoTraduzido("Despesa_TituloEditar", "Editar despesa");
                TxtSubtituloFormulario.Text = TextoTraduzido("Despesa_SubtituloEditar", "Atualiza os dados desta despesa.");
                BtnGuardar.Content = TextoTraduzido("Geral_GuardarAlteracoes", "Guardar alterações");
            }

            TxtTituloFatura.Text = TraducaoService.Texto("Despesa_Fatura_Titulo");
            TxtSubtituloFatura.Text = TraducaoService.Texto("Despesa_Fatura_Subtitulo");

            BtnAnexarFatura.Content = TraducaoService.Texto("Despesa_Fatura_Anexar");
            BtnVerFatura.Content = TraducaoService.Texto("Geral_Ver");
            BtnRemoverFatura.Content = TraducaoService.Texto("Geral_Remover");
        }

        /// <summary>
        /// Treats an empty translation, or one that just echoes the key, as missing. For example,
        /// if Texto("Geral_Guardar") returns "Geral_Guardar", the result is "Guardar".
        /// </summary>
        private static string TextoTraduzido(string chave, string fallback)
        {
            string texto = TraducaoService.Texto(chave);
            return string.IsNullOrWhiteSpace(texto) || texto == chave ? fallback : texto;
        }

        /// <summary>
        /// Each combo shows Texto and yields Codigo as its value, so the values saved into Despesa
        /// are language-independent codes such as housing or paid, whatever language is displayed.
        /// </summary>
        private void CarregarOpcoesTraduzidas()
        {
            CmbCategoria.DisplayMemberPath = "Texto";
            CmbCategoria.SelectedValuePath = "Codigo";

            CmbTipo.DisplayMemberPath = "Texto";
            CmbTipo.SelectedValuePath = "Codigo";

            CmbMetodo.DisplayMemberPath = "Texto";
            CmbMetodo.SelectedValuePath = "Codigo";

            CmbEstado.DisplayMemberPath = "Texto";
            CmbEstado.SelectedValuePath = "Codigo";

            CmbCategoria.ItemsSource = new List<OpcaoCombo>
    {
        new OpcaoCombo("housing", TextoTraduzido("Categoria_Habitacao", "Habitação")),
        new OpcaoCombo("food", TextoTraduzido("Categoria_Alimentacao", "Alimentação")),
        new OpcaoCombo("transport", TextoTraduzido("Categoria_Transporte", "Transporte")),
        new OpcaoCombo("health", TextoTraduzido("Categoria_Saude", "Saúde")),
        new OpcaoCombo("leisure", TextoTraduzido("Categoria_Lazer", "Lazer")),
        new OpcaoCombo("services", TextoTraduzido("Categoria_Servicos", "Serviços")),
        new OpcaoCombo("other", TextoTraduzido("Categoria_Outro", "Outro"))
    };

            CmbTipo.ItemsSource = new List<OpcaoCombo>
    {
        new OpcaoCombo("fixed", TextoTraduzido("Txt_Tipo_Fixo", "Fixo")),
        new OpcaoCombo("variable", TextoTraduzido("Txt_Tipo_Variavel", "Variável")),
        new OpcaoCombo("extraordinary", TextoTraduzido("Txt_Tipo_Extraordinario", "Extraordinário"))
    };


            // Depends on cartoes, which is why the constructors load the cards before calling this
            // method.
            CmbMetodo.ItemsSource = ObterOpcoesMetodoDisponiveis();

            CmbEstado.ItemsSource = new List<OpcaoCombo>
    {
        new OpcaoCombo("paid", TextoTraduzido("Estado_Pago", "Pago")),
        new OpcaoCombo("pending", TextoTraduzido("Estado_Pendente", "Pendente")),
        new OpcaoCombo("partial", TextoTraduzido("Estado_Parcial", "Parcialmente pago"))
    };
        }
        /// <summary>
        /// Applies the application culture to the whole window and to the date picker. Setting
        /// SelectedDate to null and back forces the picker to redraw its date text in the new
        /// language; the null check covers a missing DpData.
        /// </summary>
        private void AplicarCulturaAosDatePickers()
        {
            System.Windows.Markup.XmlLanguage idioma = System.Windows.Markup.XmlLanguage.GetLanguage(AppCulture.CulturaAtual.IetfLanguageTag);
            Language = idioma;

            if (DpData != null)
            {
                DateTime? dataAtual = DpData.SelectedDate;
                DpData.Language = idioma;
                DpData.SelectedDate = null;
                DpData.SelectedDate = dataAtual;
            }
        }

        /// <summary>
        /// Copies the stored values into the form. A missing or unparseable date falls back to
        /// today. Any combo whose stored value matches no option falls back to its first entry: an
        /// expense saved with mb_way, opened when MB Way is no longer configured, shows the first
        /// available method.
        /// </summary>
        private void PreencherCamposEdicaoDespesa()
        {
            if (despesaEditar == null)
                return;

            TxtDescricao.Text = despesaEditar.Descricao;
            TxtDestino.Text = despesaEditar.Destino;
            TxtValor.Text = ObterTextoDecimalParaInput(despesaEditar.Valor);
            TxtReferencia.Text = despesaEditar.Referencia;
            TxtObservacoes.Text = despesaEditar.Observacoes;
            var dataDespesa = ConverterDataDespesaWindowOuNull(despesaEditar.Data);
            DpData.SelectedDate = dataDespesa ?? DateTime.Today;

            SelecionarOpcaoComboPorCodigoOuTexto(CmbCategoria, despesaEditar.Categoria);
            SelecionarOpcaoComboPorCodigoOuTexto(CmbTipo, despesaEditar.Tipo);
            SelecionarOpcaoComboPorCodigoOuTexto(CmbMetodo, despesaEditar.Metodo);
            SelecionarOpcaoComboPorCodigoOuTexto(CmbEstado, despesaEditar.Estado);

            if (CmbCategoria.SelectedIndex < 0)
                CmbCategoria.SelectedIndex = 0;

            if (CmbTipo.SelectedIndex < 0)
                CmbTipo.SelectedIndex = 0;

            if (CmbMetodo.SelectedIndex < 0)
                CmbMetodo.SelectedIndex = 0;

            if (CmbEstado.SelectedIndex < 0)
                CmbEstado.SelectedIndex = 0;
        }

        /// <summary>
        /// Tries the listed invariant formats first, then the application culture, then the current
        /// thread culture, and returns null if all fail. Formats are tried in list order, so a
        /// value that fits both dd/MM/yyyy and MM/dd/yyyy is read day-first.
        /// </summary>
        private static DateTime? ConverterDataDespesaWindowOuNull(string dataTexto)
        {
            if (string.IsNullOrWhiteSpace(dataTexto))
                return null;

            string valor = dataTexto.Trim();

            string[] formatosInvariantes = new[]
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
                valor,
                formatosInvariantes,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out DateTime dataConvertida))
            {
                return dataConvertida;
            }

            if (DateTime.TryParse(
                valor,
                AppCulture.CulturaAtual,
                System.Globalization.DateTimeStyles.None,
                out dataConvertida))
            {
                return dataConvertida;
            }

            if (DateTime.TryParse(valor, out dataConvertida))
                return dataConvertida;

            return null;
        }

        /// <summary>
        /// Selects the first item whose code or display text equals the trimmed value, ignoring
        /// case, so both "paid" and a translated "Pago" select the same status. ComboBoxItem
        /// entries match on Tag or Content. With no match the selection is cleared to -1.
        /// </summary>
        private void SelecionarOpcaoComboPorCodigoOuTexto(ComboBox comboBox, string valor)
        {
            string valorNormalizado = (valor ?? "").Trim();

            foreach (var item in comboBox.Items)
            {
                if (item is OpcaoCombo opcao)
                {
                    if ((opcao.Codigo ?? "").Equals(valorNormalizado, StringComparison.OrdinalIgnoreCase) ||
                        (opcao.Texto ?? "").Equals(valorNormalizado, StringComparison.OrdinalIgnoreCase))
                    {
                        comboBox.SelectedItem = opcao;
                        return;
                    }
                }
                else if (item is ComboBoxItem comboItem)
                {
                    string codigo = comboItem.Tag?.ToString() ?? "";
                    string texto = comboItem.Content?.ToString() ?? "";

                    if (codigo.Equals(valorNormalizado, StringComparison.OrdinalIgnoreCase) ||
                        texto.Equals(valorNormalizado, StringComparison.OrdinalIgnoreCase))
                    {
                        comboBox.SelectedItem = comboItem;
                        return;
                    }
                }
            }

            comboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Turns a stored amount into input text by removing the euro sign and spaces and swapping
        /// dots for commas. For example "12.50 €" becomes "12,50"; an empty value becomes "0,00".
        /// </summary>
        private string ObterTextoDecimalParaInput(string textoMoeda)
        {
            if (string.IsNullOrWhiteSpace(textoMoeda))
                return "0,00";

            return textoMoeda.Replace("€", "").Replace(" ", "").Trim().Replace(".", ",");
        }

        /// <summary>
        /// Empty input stays empty, so the later decimal parse fails and the value error is shown.
        /// </summary>
        private string LimparTextoValorParaParse(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "";

            return MoedaService.NormalizarValorEscrito(texto);
        }

        /// <summary>
        /// Validates in a fixed order (description, destination, category, date, value, card) and
        /// stops at the first failure with its message. The selected file is not copied here; only
        /// a requested removal of the stored attachment is carried out.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (modoVisualizacao)
                return;

            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            string destino = TxtDestino.Text.Trim();
            string referencia = TxtReferencia.Text.Trim();
            string observacoes = TxtObservacoes.Text.Trim();

            string categoria = ObterCodigoSelecionado(CmbCategoria);
            string tipo = ObterCodigoSelecionado(CmbTipo);
            string metodo = ObterCodigoSelecionado(CmbMetodo);
            string estado = ObterCodigoSelecionado(CmbEstado);
            DateTime? dataSelecionada = DpData.SelectedDate;

            // Stays null unless a card method or a linked MB Way card provides an id.
            int? cartaoId = null;

            if (string.IsNullOrWhiteSpace(descricao))
            {
                MostrarErro(TextoTraduzido("Msg_DescricaoObrigatoria", "A descrição é obrigatória."));
                return;
            }

            if (string.IsNullOrWhiteSpace(destino))
            {
                MostrarErro(TextoTraduzido("Msg_DestinoObrigatorio", "O destino é obrigatório."));
                return;
            }

            if (string.IsNullOrWhiteSpace(categoria))
            {
                MostrarErro(TextoTraduzido("Msg_SelecionarCategoria", "Seleciona uma categoria."));
                return;
            }

            if (dataSelecionada == null)
            {
                MostrarErro(TextoTraduzido("Msg_SelecionarData", "Seleciona uma data."));
                return;
            }

            // The normalised text is parsed with the invariant culture and NumberStyles.Any. Zero,
            // negative or unparseable values are all rejected with the same message.
            if (!decimal.TryParse(
                    LimparTextoValorParaParse(TxtValor.Text),
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out decimal valor) || valor <= 0)
            {
                MostrarErro(TextoTraduzido("Msg_ValorValidoSuperiorZero", "Introduz um valor válido superior a zero."));
                return;
            }

            metodo = NormalizarMetodoLocal(metodo);

            // Card methods require a selection in the associated-card combo; its items are Cartao
            // objects, and the id comes from the selected one.
            if (MetodoPrecisaCartao(metodo))
            {
                if (CmbCartaoAssociado.SelectedItem is not Cartao cartaoSelecionado)
                {
                    MostrarErro(TextoTraduzido("Msg_SelecionarCartaoAssociado", "Seleciona o cartão associado."));
                    return;
                }

                cartaoId = cartaoSelecionado.Id;
            }
            // MB Way has no card panel, so it uses the user's linked card id when one is set;
            // without a link the expense is saved with no card.
            if (metodo == "mb_way" && utilizadorAtual.TemMbWay)
            {
                if (utilizadorAtual.MbWayCartaoId.HasValue)
                {
                    cartaoId = utilizadorAtual.MbWayCartaoId.Value;
                }
            }

            // In edit mode the original object is changed directly, so callers holding
            // despesaEditar see the new values even before persisting them.
            Despesa despesa = despesaEditar ?? new Despesa();

            despesa.Data = dataSelecionada.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            despesa.Descricao = descricao;
            despesa.Categoria = categoria;
            despesa.Destino = destino;
            // Stored as an invariant two-decimal string with a euro sign: 12.5 becomes "12.50 €",
            // which ObterTextoDecimalParaInput turns back into "12,50" on the next edit.
            despesa.Valor = valor.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " €";
            despesa.Tipo = tipo;
            despesa.Metodo = metodo;
            despesa.Estado = estado;
            // Pago is true only for the paid code; partial and pending both leave it false.
            despesa.Pago = estado == "paid";
            despesa.Referencia = referencia;
            despesa.Observacoes = observacoes;
            despesa.CartaoId = cartaoId;

            if (cartaoId.HasValue)
            {
                // The card name is taken from the loaded active cards. An id that is not among
                // them, such as an MB Way link to an inactive card, leaves an empty name while the
                // id is still kept.
                Cartao? cartaoAssociado = cartoes.FirstOrDefault(c => c.Id == cartaoId.Value);
                despesa.CartaoNome = cartaoAssociado?.Apelido ?? "";
            }
            else
            {
                despesa.CartaoNome = "";
            }

            // The stored attachment is deleted from disk here, before DialogResult is set, and its
            // path and name are cleared on the record.
            if (removerFaturaAtual)
            {
                TentarEliminarFicheiroFaturaAntigo(despesa.CaminhoFatura);
                despesa.CaminhoFatura = "";
                despesa.NomeFatura = "";
            }

            NovaDespesa = despesa;

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Uses SelectedValue first, which is Codigo through SelectedValuePath, then the selected
        /// item's own code, Tag or Content. Returns empty when nothing is selected, which the
        /// required checks treat as missing.
        /// </summary>
        private string ObterCodigoSelecionado(ComboBox comboBox)
        {
            if (comboBox.SelectedValue != null)
                return comboBox.SelectedValue.ToString() ?? "";

            if (comboBox.SelectedItem is OpcaoCombo opcao)
                return opcao.Codigo ?? "";

            if (comboBox.SelectedItem is ComboBoxItem comboBoxItem)
            {
                string codigo = comboBoxItem.Tag?.ToString() ?? "";
                if (!string.IsNullOrWhiteSpace(codigo))
                    return codigo;

                return comboBoxItem.Content?.ToString() ?? "";
            }

            return "";
        }

        /// <summary>
        /// Only the three card methods need a card; MB Way, cash, cheque and other do not, so the
        /// card panel stays hidden for them.
        /// </summary>
        private bool MetodoPrecisaCartao(string metodo)
        {
            string metodoNormalizado = NormalizarMetodoLocal(metodo);
            return metodoNormalizado == "bank_card"
                || metodoNormalizado == "credit_card"
                || metodoNormalizado == "meal_card";
        }

        /// <summary>
        /// Maps Portuguese and English method labels, ignoring case, to method codes. For example
        /// "MbWay" and "mb way" are different: the first becomes mb_way, the second is returned
        /// unchanged. Unknown values come back trimmed.
        /// </summary>
        private string NormalizarMetodoLocal(string metodo)
        {
            string valor = (metodo ?? "").Trim();
            if (string.IsNullOrWhiteSpace(valor))
                return "";

            if (valor == "bank_card" ||
                valor == "bank_card" ||
                valor.Equals("Cartão bancário", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao bancario", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão Bancário", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao Bancario", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank Card", StringComparison.OrdinalIgnoreCase))
            {
                return "bank_card";
            }

            if (valor == "credit_card" ||
                valor == "credit_card" ||
                valor.Equals("Cartão de crédito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de credito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão de Crédito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de Credito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Credit card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Credit Card", StringComparison.OrdinalIgnoreCase))
            {
                return "credit_card";
            }

            if (valor == "meal_card" ||
                valor == "meal_card" ||
                valor.Equals("Cartão de alimentação", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de alimentacao", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão de Alimentação", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de Alimentacao", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Meal card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Meal Card", StringComparison.OrdinalIgnoreCase))
            {
                return "meal_card";
            }

            if (valor == "mb_way" ||
                valor.Equals("MB Way", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("MbWay", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("mbway", StringComparison.OrdinalIgnoreCase))
            {
                return "mb_way";
            }

            return valor;
        }

        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets DialogResult to false so the caller's ShowDialog returns false and NovaDespesa
        /// stays unset.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, which makes ShowDialog return false as well.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets the window be dragged by its custom title bar while the left button is held.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }


        /// <summary>
        /// Case-insensitive counterpart of NormalizarTipoCartaoLocal, used when loading cards and
        /// when checking compatibility. Blank input returns empty, and unknown types come back
        /// trimmed.
        /// </summary>
        private string NormalizarTipoCartao(string tipoCartao)
        {
            string valor = (tipoCartao ?? "").Trim();
            if (string.IsNullOrWhiteSpace(valor))
                return "";

            if (valor == "bank_card" || valor == "bank_card" ||
                valor.Equals("Cartão Bancário", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão bancário", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao Bancario", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao bancario", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank Card", StringComparison.OrdinalIgnoreCase))
            {
                return "bank_card";
            }

            if (valor == "credit_card" || valor == "credit_card" ||
                valor.Equals("Cartão de Crédito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão de crédito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de Credito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de credito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Credit card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Credit Card", StringComparison.OrdinalIgnoreCase))
            {
                return "credit_card";
            }

            if (valor == "meal_card" || valor == "meal_card" ||
                valor.Equals("Cartão de Alimentação", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão de alimentação", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de Alimentacao", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de alimentacao", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Meal card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Meal Card", StringComparison.OrdinalIgnoreCase))
            {
                return "meal_card";
            }

            return valor;
        }

        /// <summary>
        /// Keeps only the active cards and rewrites each TipoCartao in place to a code, so later
        /// checks can compare codes directly. The objects changed are the ones returned by
        /// CartaoService.
        /// </summary>
        private void CarregarCartoes()
        {
            cartoes = CartaoService.ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (Cartao cartao in cartoes)
            {
                cartao.TipoCartao = NormalizarTipoCartao(cartao.TipoCartao);
            }

            AtualizarCartoesCompativeis();
        }

        /// <summary>
        /// Changing the method refreshes the card panel first and then the list of cards that fit
        /// the new method.
        /// </summary>
        private void CmbMetodo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AtualizarVisibilidadeCartao();
            AtualizarCartoesCompativeis();
        }

        /// <summary>
        /// The null checks cover calls made while InitializeComponent is still connecting named
        /// controls, since selection events can fire then. A method that needs no card hides the
        /// panel and drops any chosen card.
        /// </summary>
        private void AtualizarVisibilidadeCartao()
        {
            if (CmbMetodo == null || PainelCartaoAssociado == null || CmbCartaoAssociado == null)
                return;

            string metodo = ObterCodigoSelecionado(CmbMetodo);
            metodo = NormalizarMetodoLocal(metodo);

            bool mostrarCartao = MetodoPrecisaCartao(metodo);
            PainelCartaoAssociado.Visibility = mostrarCartao ? Visibility.Visible : Visibility.Collapsed;

            if (!mostrarCartao)
            {
                CmbCartaoAssociado.SelectedItem = null;
            }
        }

        /// <summary>
        /// Rebuilds the card list for the current method. It keeps the previously chosen card if it
        /// still fits, otherwise uses the edited expense's card, otherwise auto-selects the only
        /// compatible card, otherwise selects nothing. Example: switching from credit to bank with
        /// one credit card and one bank card drops the credit card and auto-selects the bank card.
        /// </summary>
        private void AtualizarCartoesCompativeis()
        {
            if (CmbMetodo == null || CmbCartaoAssociado == null)
                return;

            int? cartaoSelecionadoAntes = null;
            if (CmbCartaoAssociado.SelectedValue != null && int.TryParse(CmbCartaoAssociado.SelectedValue.ToString(), out int cartaoIdAntigo))
            {
                cartaoSelecionadoAntes = cartaoIdAntigo;
            }

            string metodo = ObterCodigoSelecionado(CmbMetodo);
            metodo = NormalizarMetodoLocal(metodo);

            if (!MetodoPrecisaCartao(metodo))
            {
                CmbCartaoAssociado.ItemsSource = null;
                CmbCartaoAssociado.SelectedItem = null;
                return;
            }

            List<Cartao> cartoesCompativeis = cartoes
                .Where(c => CartaoServeParaMetodo(c, metodo))
                .ToList();

            // Clearing ItemsSource before assigning the new list makes the combo rebind even when
            // the list content looks the same.
            CmbCartaoAssociado.ItemsSource = null;
            CmbCartaoAssociado.ItemsSource = cartoesCompativeis;
            CmbCartaoAssociado.DisplayMemberPath = "Apelido";
            CmbCartaoAssociado.SelectedValuePath = "Id";

            if (cartaoSelecionadoAntes.HasValue && cartoesCompativeis.Any(c => c.Id == cartaoSelecionadoAntes.Value))
            {
                CmbCartaoAssociado.SelectedValue = cartaoSelecionadoAntes.Value;
                return;
            }

            if (modoEdicao && despesaEditar?.CartaoId.HasValue == true && cartoesCompativeis.Any(c => c.Id == despesaEditar.CartaoId.Value))
            {
                CmbCartaoAssociado.SelectedValue = despesaEditar.CartaoId.Value;
                return;
            }

            if (cartoesCompativeis.Count == 1)
            {
                CmbCartaoAssociado.SelectedIndex = 0;
            }
            else
            {
                CmbCartaoAssociado.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// A card fits a method when its type or its MetodoAssociado normalises to that method. A
        /// bank-type card whose MetodoAssociado is a credit-card label therefore appears under both
        /// bank_card and credit_card. Non-card methods always return false.
        /// </summary>
        private bool CartaoServeParaMetodo(Cartao cartao, string metodo)
        {
            string tipoCartaoNormalizado = NormalizarTipoCartao(cartao.TipoCartao);
            string metodoAssociadoNormalizado = NormalizarMetodoLocal(cartao.MetodoAssociado);

            if (metodo == "credit_card")
            {
                return tipoCartaoNormalizado == "credit_card"
                    || metodoAssociadoNormalizado == "credit_card";
            }

            if (metodo == "bank_card")
            {
                return tipoCartaoNormalizado == "bank_card"
                    || metodoAssociadoNormalizado == "bank_card";
            }

            if (metodo == "meal_card")
            {
                return tipoCartaoNormalizado == "meal_card"
                    || metodoAssociadoNormalizado == "meal_card";
            }

            return false;
        }

        /// <summary>
        /// The file dialog's all-files filter lets any file through, so the extension is checked
        /// again and anything other than JPG, JPEG, PNG or PDF is refused. An accepted file is only
        /// remembered by path, and the removal flag is cleared so the choice counts as a
        /// replacement.
        /// </summary>
        private void BtnAnexarFatura_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = TextoTraduzido("Despesa_Fatura_Selecionar", "Selecionar fatura"),
                Filter = "Faturas / comprovativos (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf|Imagens (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|PDF (*.pdf)|*.pdf|Todos os ficheiros (*.*)|*.*",
                Multiselect = false
            };

            if (dialog.ShowDialog() != true)
                return;

            string extensao = Path.GetExtension(dialog.FileName).ToLowerInvariant();

            if (extensao != ".jpg" && extensao != ".jpeg" && extensao != ".png" && extensao != ".pdf")
            {
                MessageBox.Show(
                    TextoTraduzido("Msg_ComprovativoFormatoInvalido", "Formato inválido. Podes anexar JPG, JPEG, PNG ou PDF."),
                    TextoTraduzido("Despesa_Fatura_Titulo", "Fatura / comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            caminhoFaturaTemporaria = dialog.FileName;
            nomeFaturaTemporaria = Path.GetFileName(dialog.FileName);
            removerFaturaAtual = false;
            AtualizarPreviewFatura();
        }

        /// <summary>
        /// Compares the extension with .pdf, ignoring case.
        /// </summary>
        private bool FicheiroEhPdf(string caminho)
        {
            return Path.GetExtension(caminho).Equals(".pdf", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Clears both the picked path and the stored path and sets the removal flag. The flag is
        /// what hides the attachment, since ObterCaminhoFaturaVisivel would otherwise fall back to
        /// despesaEditar.CaminhoFatura. The file itself is only deleted on save.
        /// </summary>
        private void BtnRemoverFatura_Click(object sender, RoutedEventArgs e)
        {
            caminhoFaturaTemporaria = "";
            nomeFaturaTemporaria = "";
            caminhoFaturaAtual = "";
            removerFaturaAtual = true;
            AtualizarPreviewFatura();
        }

        /// <summary>
        /// Opens the visible attachment with the system's default program. A missing file gets an
        /// information message, and any failure while starting the program gets an error message.
        /// </summary>
        private void BtnVerFatura_Click(object sender, RoutedEventArgs e)
        {
            string caminho = ObterCaminhoFaturaVisivel();

            if (string.IsNullOrWhiteSpace(caminho) || !File.Exists(caminho))
            {
                MessageBox.Show(
                    TextoTraduzido("Msg_FaturaNaoEncontrada", "A fatura não foi encontrada."),
                    TextoTraduzido("Despesa_Fatura_Titulo", "Fatura"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = caminho,
                    UseShellExecute = true
                });
            }
            catch
            {
                MessageBox.Show(
                    TextoTraduzido("Msg_AbrirFaturaErro", "Não foi possível abrir a fatura."),
                    TextoTraduzido("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Order of priority: a file picked in this session, then the stored path kept in this
        /// window, then the path on the edited expense. Empty when there is none.
        /// </summary>
        private string ObterCaminhoFaturaVisivel()
        {
            if (!string.IsNullOrWhiteSpace(caminhoFaturaTemporaria))
                return caminhoFaturaTemporaria;

            if (!string.IsNullOrWhiteSpace(caminhoFaturaAtual))
                return caminhoFaturaAtual;

            if (despesaEditar != null && !string.IsNullOrWhiteSpace(despesaEditar.CaminhoFatura))
                return despesaEditar.CaminhoFatura;

            return "";
        }

        /// <summary>
        /// With no attachment, a removal pending or a missing file, it shows the empty panel and
        /// disables viewing and removing. Otherwise it loads the image with OnLoad caching, so the
        /// file is not kept open, and freezes it. Files that cannot be decoded as images, PDFs
        /// included, end in the catch branch, which shows an error state but keeps the name and the
        /// buttons.
        /// </summary>
        private void AtualizarPreviewFatura()
        {
            string caminho = ObterCaminhoFaturaVisivel();

            if (removerFaturaAtual || string.IsNullOrWhiteSpace(caminho) || !File.Exists(caminho))
            {
                ImgPreviewFatura.Source = null;
                ImgPreviewFatura.Visibility = Visibility.Collapsed;
                PainelSemFatura.Visibility = Visibility.Visible;
                TxtEstadoFatura.Text = TraducaoService.Texto("Despesa_Fatura_Nenhuma");
                TxtSubtitleEstadoFatura.Text = TraducaoService.Texto("Despesa_Fatura_Subtitle_Nenhuma");
                TxtNomeFatura.Text = "";
                BtnVerFatura.IsEnabled = false;
                BtnRemoverFatura.IsEnabled = false;
                BtnAnexarFatura.Content = TextoTraduzido("Despesa_Fatura_Anexar", "Anexar fatura");
                return;
            }

            try
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(caminho, UriKind.Absolute);
                bitmap.EndInit();
                bitmap.Freeze();

                ImgPreviewFatura.Source = bitmap;
                ImgPreviewFatura.Visibility = Visibility.Visible;
                PainelSemFatura.Visibility = Visibility.Collapsed;
                TxtNomeFatura.Text = ObterNomeFaturaVisivel(caminho);
                BtnVerFatura.IsEnabled = true;
                BtnRemoverFatura.IsEnabled = true;
                BtnAnexarFatura.Content = TraducaoService.Texto("Despesa_Fatura_Substituir");
            }
            catch
            {
                ImgPreviewFatura.Source = null;
                ImgPreviewFatura.Visibility = Visibility.Collapsed;
                PainelSemFatura.Visibility = Visibility.Visible;
                TxtEstadoFatura.Text = TraducaoService.Texto("Despesa_Fatura_ErroPreview");
                TxtNomeFatura.Text = ObterNomeFaturaVisivel(caminho);
                BtnVerFatura.IsEnabled = File.Exists(caminho);
                BtnRemoverFatura.IsEnabled = true;
            }
        }

        /// <summary>
        /// Resolves the name in the same order as the path, preferring stored names over the file
        /// name. The last fallback is the file name of the given path.
        /// </summary>
        private string ObterNomeFaturaVisivel(string caminho)
        {
            if (!string.IsNullOrWhiteSpace(caminhoFaturaTemporaria))
                return string.IsNullOrWhiteSpace(nomeFaturaTemporaria)
                    ? Path.GetFileName(caminhoFaturaTemporaria)
                    : nomeFaturaTemporaria;

            if (!string.IsNullOrWhiteSpace(nomeFaturaAtual))
                return nomeFaturaAtual;

            if (despesaEditar != null && !string.IsNullOrWhiteSpace(despesaEditar.NomeFatura))
                return despesaEditar.NomeFatura;

            return Path.GetFileName(caminho);
        }

        /// <summary>
        /// Copies a file into the GestaoFinanceira\Faturas folder under the local application data
        /// folder, creating the folder if needed. The new name combines a timestamp and a GUID, so
        /// copies never collide, and a file with no extension gets .jpg. Returns the new full path.
        /// </summary>
        private string CopiarFaturaParaPastaApp(string caminhoOrigem)
        {
            string pastaRaiz = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira",
                "Faturas");

            Directory.CreateDirectory(pastaRaiz);

            string extensao = Path.GetExtension(caminhoOrigem);
            if (string.IsNullOrWhiteSpace(extensao))
                extensao = ".jpg";

            string nomeDestino = $"fatura_{DateTime.Now:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}{extensao}";
            string caminhoDestino = Path.Combine(pastaRaiz, nomeDestino);

            File.Copy(caminhoOrigem, caminhoDestino, true);

            return caminhoDestino;
        }

        /// <summary>
        /// Any exception is swallowed, so a failed delete never interrupts saving.
        /// </summary>
        private void TentarEliminarFicheiroFaturaAntigo(string caminho)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(caminho))
                    return;

                if (!File.Exists(caminho))
                    return;

                // só apaga se estiver dentro da pasta do próprio programa
                string pastaFaturas = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "GestaoFinanceira",
                    "Faturas");

                // Both paths are made absolute before the prefix check, so relative or dotted
                // paths are compared in their resolved form.
                string caminhoCompleto = Path.GetFullPath(caminho);
                string pastaCompleta = Path.GetFullPath(pastaFaturas);

                if (!caminhoCompleto.StartsWith(pastaCompleta, StringComparison.OrdinalIgnoreCase))
                    return;

                File.Delete(caminhoCompleto);
            }
            catch
            {
            }
        }
    }
}
