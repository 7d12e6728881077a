/*
 * A WPF dialog that collects a debt's description, entity, total and paid amounts, start and end
 * dates, status, notes and optional monthly-instalment data, validates them, and on success builds
 * NovaDivida and closes with DialogResult true. The parameterless constructor builds a translated,
 * culture-aware empty form. The second constructor chains to it, fills the controls from an
 * existing Divida, loads its planned instalments from DividaPrestacaoPlaneadaService, and in view
 * mode locks every input once layout has run. Planned instalments live in one observable
 * collection bound to the grid, where they can be generated month by month, edited or cleared. On
 * save, amounts are written as invariant two-decimal strings with a " €" suffix and dates as
 * dd/MM/yyyy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class NovaDividaWindow : Window
    {
        /// <summary>
        /// The grid's ItemsSource, so any add or clear here shows up in the grid. Generation,
        /// loading from the service, the summary line and save validation all read or change this
        /// one collection.
        /// </summary>
        private readonly ObservableCollection<DividaPrestacaoPlaneada> prestacoesPlaneadas = new();

        /// <summary>
        /// Null for a new debt; when set, its Id is copied into NovaDivida on save so an edit keeps
        /// the same Id, while a new debt gets 0.
        /// </summary>
        private readonly Divida? dividaEdicao;
        /// <summary>
        /// In view mode the save button is hidden, BtnGuardar_Click returns at once and the form
        /// controls are made read-only after layout.
        /// </summary>
        private readonly bool modoVisualizacao;
        /// <summary>
        /// True only while the edit constructor fills the controls. Setting
        /// ChkPrestacoesPersonalizadas.IsChecked from code raises its Checked/Unchecked handlers,
        /// and this flag stops them from generating or clearing rows during that load.
        /// </summary>
        private bool aCarregarDivida = false;

        /// <summary>
        /// Stays null until a save passes every check.
        /// </summary>
        public Divida? NovaDivida { get; private set; }

        /// <summary>
        /// Builds a new List on each call, but it holds the same instalment objects, including the
        /// rewrites save makes to their dates, values and status.
        /// </summary>
        public List<DividaPrestacaoPlaneada> PrestacoesPlaneadas
            => prestacoesPlaneadas.ToList();

        /// <summary>
        /// Reads the checkbox each time, so it reflects its state when the caller asks.
        /// </summary>
        public bool UsaPrestacoesPersonalizadas
            => ChkPrestacoesPersonalizadas.IsChecked == true;

        public NovaDividaWindow()
        {
            // Must run first: every named control used below is created by the XAML load.
            InitializeComponent();

            // Bound before anything adds rows, so later additions from generation or loading
            // appear in the grid without rebinding.
            DgPrestacoesPlaneadas.ItemsSource = prestacoesPlaneadas;

            // At this point the pickers have no date yet, so this call mainly sets the Language of
            // the window and pickers.
            AplicarCulturaAosDatePickers();

AppIconService.Aplicar(this);

            // Sets the new-debt titles and labels; the edit constructor overwrites the titles
            // afterwards.
            AplicarTextosTraduzidos();
            // Also selects "open", so a new debt starts in the open status.
            CarregarOpcoesTraduzidas();

            // Data de início por defeito: hoje.
            DpDataInicio.SelectedDate = DateTime.Today;

            // Data limite por defeito: 1 mês à frente.
            DpDataLimite.SelectedDate = DateTime.Today.AddMonths(1);

            // Runs again after the default dates are set, so those dates are redrawn in the app
            // culture's format.
            AplicarCulturaAosDatePickers();

            // Valor pago por defeito.
            TxtValorPago.Text = "0,00";

            // Enche os dias 1 a 31 da prestação mensal.
            for (int dia = 1; dia <= 31; dia++)
            {
                // Items are added as int, which is why other code casts SelectedItem straight to
                // int and the edit constructor assigns the int DiaPrestacao to SelectedItem.
                CmbDiaPrestacao.Items.Add(dia);
            }

            // Seleciona o dia 1 por defeito.
            CmbDiaPrestacao.SelectedIndex = 0;

            // Esconde a parte da prestação mensal até o utilizador marcar o checkbox.
            PrestacaoMensalPanel.Visibility = ChkTemPrestacaoMensal.IsChecked == true
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// Turns a stored date string into a DateTime, or null for blank or unreadable text. It
        /// tries the listed invariant formats first, then the app culture, then the thread's
        /// default culture. Example: "03/04/2025" matches dd/MM/yyyy before M/d/yyyy, so it reads
        /// as 3 April 2025.
        /// </summary>
        private static DateTime? ConverterDataDividaWindowOuNull(string dataTexto)
        {
            if (string.IsNullOrWhiteSpace(dataTexto))
                return null;

            string texto = dataTexto.Trim();

            string[] formatos = new[]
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

            // TryParseExact with an array accepts the first format that fits, so the order of the
            // list decides ambiguous day/month strings.
            if (DateTime.TryParseExact(
                    texto,
                    formatos,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out DateTime dataFormato))
            {
                return dataFormato;
            }

            // Reached only when no listed format fits, such as a month written out in words in the
            // app's language.
            if (DateTime.TryParse(
                    texto,
                    AppCulture.CulturaAtual,
                    System.Globalization.DateTimeStyles.None,
                    out DateTime dataCultura))
            {
                return dataCultura;
            }

            if (DateTime.TryParse(texto, out DateTime dataGenerica))
            {
                return dataGenerica;
            }

            return null;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so all defaults exist before the stored values
        /// overwrite them.
        /// </summary>
        public NovaDividaWindow(Divida divida, bool modoVisualizacao = false)
            : this()
        {
            dividaEdicao = divida;
            this.modoVisualizacao = modoVisualizacao;
            // Must be set before IsChecked is assigned below, so the custom-instalment handlers
            // skip generating and clearing while loading.
            aCarregarDivida = true;

            // The view-mode texts are fixed literals, while the edit-mode texts come from
            // TraducaoService.
            Title = modoVisualizacao
                ? "Ver dívida"
                : TraducaoService.Texto("Titulo_EditarDivida");

            if (modoVisualizacao)
            {
                TxtTituloJanela.Text = "Ver dívida";
                TxtTituloFormulario.Text = "Detalhes da dívida";
                TxtSubtituloFormulario.Text = "Consulta os dados desta dívida.";

                BtnGuardar.Visibility = Visibility.Collapsed;
                BtnCancelar.Content = "Fechar";
            }
            else
            {
                TxtTituloJanela.Text = TraducaoService.Texto("Titulo_EditarDivida");
                TxtTituloFormulario.Text = TraducaoService.Texto("Divida_TituloEditar");
                TxtSubtituloFormulario.Text = TraducaoService.Texto("Divida_SubtituloEditar");

                BtnGuardar.Content = TraducaoService.Texto("Geral_GuardarAlteracoes");
            }

            TxtDescricao.Text = divida.Descricao;
            TxtEntidade.Text = divida.Entidade;

            // Shows amounts without the euro sign or spaces: "1500.00 €" becomes "1500.00", which
            // the save parsing accepts again.
            TxtValorTotal.Text = LimparMoedaParaTextBox(divida.ValorTotal);
            TxtValorPago.Text = LimparMoedaParaTextBox(divida.ValorPago);

            DateTime? dataInicioDividaEditar = ConverterDataDividaWindowOuNull(divida.DataInicio);
            DateTime? dataLimiteDividaEditar = ConverterDataDividaWindowOuNull(divida.DataLimite);

            // If a stored date cannot be parsed, the default (today, or one month ahead) stays
            // selected.
            if (dataInicioDividaEditar.HasValue)
            {
                DpDataInicio.SelectedDate = dataInicioDividaEditar.Value;
            }

            if (dataLimiteDividaEditar.HasValue)
            {
                DpDataLimite.SelectedDate = dataLimiteDividaEditar.Value;
            }

            CmbEstado.SelectedValue = divida.Estado;
            TxtObservacoes.Text = divida.Observacoes;

            ChkTemPrestacaoMensal.IsChecked = divida.TemPrestacaoMensal;
            // Visibility is set directly here, because assigning a value equal to the current
            // IsChecked raises no Checked or Unchecked event.
            PrestacaoMensalPanel.Visibility = divida.TemPrestacaoMensal
                ? Visibility.Visible
                : Visibility.Collapsed;

            TxtValorPrestacaoMensal.Text = LimparMoedaParaTextBox(divida.ValorPrestacaoMensal);

            // A day of 0 or less means none was stored, so the default day 1 stays selected.
            if (divida.DiaPrestacao > 0)
            {
                CmbDiaPrestacao.SelectedItem = divida.DiaPrestacao;
            }

            DateTime? ultimoPagamentoDividaEditar = ConverterDataDividaWindowOuNull(divida.UltimoPagamento);

            // Assigned even when null, so a missing or unreadable last payment leaves the picker
            // empty.
            DpUltimoPagamento.SelectedDate = ultimoPagamentoDividaEditar;

            // Sets ChkPrestacoesPersonalizadas while aCarregarDivida is still true, so the loaded
            // rows are neither regenerated nor cleared.
            CarregarPrestacoesPlaneadasDaDivida(divida.Id);

            // From here on, the user toggling the custom-instalment checkbox generates or clears
            // rows.
            aCarregarDivida = false;

            // Redraws the loaded dates in the app culture's format.
            AplicarCulturaAosDatePickers();

            // Deferred, because the visual tree does not exist yet inside the constructor.
            AplicarModoVisualizacaoSeNecessario();
        }

        /// <summary>
        /// Builds an XmlLanguage from AppCulture.CulturaAtual and applies it to the window and the
        /// three date pickers.
        /// </summary>
        private void AplicarCulturaAosDatePickers()
        {
            var idioma = System.Windows.Markup.XmlLanguage.GetLanguage(
                AppCulture.CulturaAtual.IetfLanguageTag);

            Language = idioma;

            AplicarCulturaAoDatePicker(DpDataInicio, idioma);
            AplicarCulturaAoDatePicker(DpDataLimite, idioma);
            AplicarCulturaAoDatePicker(DpUltimoPagamento, idioma);
        }

        private static void AplicarCulturaAoDatePicker(DatePicker? datePicker, System.Windows.Markup.XmlLanguage idioma)
        {
            if (datePicker is null)
                return;

            // The current date is kept so it can be put back after the language change.
            var dataAtual = datePicker.SelectedDate;

            datePicker.Language = idioma;
            // Clearing and then restoring the date makes the picker format its text again in the
            // new language, without changing the value.
            datePicker.SelectedDate = null;
            datePicker.SelectedDate = dataAtual;
        }

        /// <summary>
        /// Fills in the texts for creating a debt; edit and view modes replace the titles
        /// afterwards.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("Txt_NovaDivida");

            TxtTituloJanela.Text = TraducaoService.Texto("Titulo_NovaDivida");
            TxtTituloFormulario.Text = TraducaoService.Texto("Divida_TituloAdicionar");
            TxtSubtituloFormulario.Text = TraducaoService.Texto("Divida_SubtituloAdicionar");

            TxtLblDescricao.Text = TraducaoService.Texto("Txt_Title_List_Descricao");
            TxtLblEntidade.Text = TraducaoService.Texto("Txt_Title_List_Entidade");
            TxtLblValorTotal.Text = TraducaoService.Texto("Txt_Title_List_ValorTotal");
            TxtLblValorPago.Text = TraducaoService.Texto("Txt_Title_List_ValorPago");

            TxtLblDataInicio.Text = TraducaoService.Texto("Txt_Title_List_DataInicio");
            TxtLblDataLimite.Text = TraducaoService.Texto("Txt_Title_List_DataLimite");

            TxtLblEstado.Text = TraducaoService.Texto("Txt_Title_List_Estado");

            ChkTemPrestacaoMensal.Content = TraducaoService.Texto("Divida_TemPrestacaoMensal");

            TxtLblValorPrestacaoMensal.Text = TraducaoService.Texto("Divida_ValorPrestacaoMensal");
            TxtLblDiaPrestacao.Text = TraducaoService.Texto("Txt_Title_List_DiaPrestacao");
            TxtLblUltimoPagamento.Text = TraducaoService.Texto("Divida_UltimoPagamento");

            TxtLblObservacoes.Text = TraducaoService.Texto("Geral_Observacoes");

            BtnCancelar.Content = TraducaoService.Texto("Geral_Cancelar");
            BtnGuardar.Content = TraducaoService.Texto("Geral_Guardar");
        }

        /// <summary>
        /// Each option pairs a fixed code with translated text. The combo shows Texto but
        /// SelectedValue returns Codigo, so "open" or "settled" is what gets saved whatever the
        /// language.
        /// </summary>
        private void CarregarOpcoesTraduzidas()
        {
            CmbEstado.DisplayMemberPath = "Texto";
            CmbEstado.SelectedValuePath = "Codigo";

            CmbEstado.ItemsSource = new List<OpcaoCombo>
            {
                new OpcaoCombo("open", TraducaoService.Texto("Estado_EmAberto")),
                new OpcaoCombo("settled", TraducaoService.Texto("Estado_Liquidada"))
            };

            CmbEstado.SelectedValue = "open";
        }

        private string ObterCodigoEstadoSelecionado()
        {
            // Returns an empty string when nothing is selected.
            return CmbEstado.SelectedValue?.ToString() ?? "";
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Strips every euro sign and every space, inner ones too, so "1 500,00 €" becomes
        /// "1500,00".
        /// </summary>
        private string LimparMoedaParaTextBox(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "";
            // Na janela de nova/editar dívida removemos o € para ficar fácil editar.
            return texto
                .Replace("€", "")
                .Replace(" ", "")
                .Trim();
        }

        /// <summary>
        /// Runs only in view mode. Loaded priority waits until layout has built the templated
        /// children, so the recursive walk also reaches controls inside templates.
        /// </summary>
        private void AplicarModoVisualizacaoSeNecessario()
        {
            if (!modoVisualizacao)
                return;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                BloquearControlosFormulario(PainelFormularioDivida);
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Walks the visual tree depth-first from parent. TextBoxes become read-only with muted
        /// colours; ComboBoxes, DatePickers, CheckBoxes and Buttons are disabled. All are taken out
        /// of tab order. It recurses into every child, including the ones it just locked, so nested
        /// parts such as a picker's inner text box or grid buttons are handled too.
        /// </summary>
        private void BloquearControlosFormulario(DependencyObject parent)
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                if (child is TextBox textBox)
                {
                    textBox.IsReadOnly = true;
                    textBox.IsTabStop = false;
                    textBox.Cursor = Cursors.Arrow;
                    textBox.Background = CriarBrushLocal("#F8FAFC");
                    textBox.Foreground = CriarBrushLocal("#374151");
                    textBox.BorderBrush = CriarBrushLocal("#E5E7EB");
                }
                else if (child is ComboBox comboBox)
                {
                    comboBox.IsEnabled = false;
                    comboBox.IsTabStop = false;
                }
                else if (child is DatePicker datePicker)
                {
                    datePicker.IsEnabled = false;
                    datePicker.IsTabStop = false;
                }
                else if (child is CheckBox checkBox)
                {
                    checkBox.IsEnabled = false;
                    checkBox.IsTabStop = false;
                }
                else if (child is Button button)
                {
                    button.IsEnabled = false;
                    button.IsTabStop = false;
                }

                BloquearControlosFormulario(child);
            }
        }

        /// <summary>
        /// Parses a hex colour string with ColorConverter and returns a new brush on each call.
        /// </summary>
        private SolidColorBrush CriarBrushLocal(string cor)
        {
            return new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString(cor));
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and returns with the dialog
        /// still open. Only when every check passes are NovaDivida and DialogResult set.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Guards the handler in view mode as well, even though the button is hidden there.
            if (modoVisualizacao)
                return;

            // Commits any cell and row still being edited in the grid, so typed values reach the
            // instalment objects before the sum and the per-row checks read them.
            DgPrestacoesPlaneadas.CommitEdit(DataGridEditingUnit.Cell, true);
            DgPrestacoesPlaneadas.CommitEdit(DataGridEditingUnit.Row, true);

            // Hides any earlier error so that only the current failure, if any, is shown.
            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            string entidade = TxtEntidade.Text.Trim();
            string estado = ObterCodigoEstadoSelecionado();
            string observacoes = TxtObservacoes.Text.Trim();

            DateTime? dataInicio = DpDataInicio.SelectedDate;
            DateTime? dataLimite = DpDataLimite.SelectedDate;

            bool temPrestacaoMensal = ChkTemPrestacaoMensal.IsChecked == true;
            string valorPrestacaoMensal = "";
            int diaPrestacao = 0;
            string ultimoPagamento = "";

            if (string.IsNullOrWhiteSpace(descricao))
            {
                MostrarErro(TraducaoService.Texto("Msg_DescricaoObrigatoria"));
                return;
            }

            if (string.IsNullOrWhiteSpace(entidade))
            {
                MostrarErro(TraducaoService.Texto("Msg_EntidadeObrigatoria"));
                return;
            }

            // Commas become dots before an invariant parse, so "1500,50" gives 1500.50. Under this
            // rule "1.234,56" becomes "1.234.56" and fails, which shows the total-value error.
            if (!decimal.TryParse(
                    TxtValorTotal.Text.Replace(',', '.'),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valorTotalNumero)
                || valorTotalNumero <= 0)
            {
                MostrarErro(TraducaoService.Texto("Msg_ValorTotalValido"));
                return;
            }

            if (!decimal.TryParse(
                    TxtValorPago.Text.Replace(',', '.'),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valorPagoNumero)
                || valorPagoNumero < 0)
            {
                MostrarErro(TraducaoService.Texto("Msg_ValorPagoValido"));
                return;
            }

            // Paid equal to total is allowed, and further down it forces the status to settled.
            if (valorPagoNumero > valorTotalNumero)
            {
                MostrarErro(TraducaoService.Texto("Msg_ValorPagoSuperiorValorTotal"));
                return;
            }

            if (!dataInicio.HasValue || !dataLimite.HasValue)
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarDatasDivida"));
                return;
            }

            // A deadline on the same day as the start is accepted.
            if (dataLimite.Value < dataInicio.Value)
            {
                MostrarErro(TraducaoService.Texto("Msg_DataLimiteAnteriorDataInicio"));
                return;
            }

            if (temPrestacaoMensal)
            {
                if (!decimal.TryParse(
                        TxtValorPrestacaoMensal.Text.Replace(',', '.'),
                        NumberStyles.Any,
                        CultureInfo.InvariantCulture,
                        out decimal valorMensalNumero)
                    || valorMensalNumero <= 0)
                {
                    MostrarErro(TraducaoService.Texto("Msg_ValorPrestacaoMensalValido"));
                    return;
                }

                // Stored as two invariant decimals plus the sign: 75.5 becomes "75.50 €".
                valorPrestacaoMensal = valorMensalNumero.ToString("F2", CultureInfo.InvariantCulture) + " €";

                if (CmbDiaPrestacao.SelectedItem is null)
                {
                    MostrarErro(TraducaoService.Texto("Msg_SelecionarDiaPrestacao"));
                    return;
                }

                diaPrestacao = (int)CmbDiaPrestacao.SelectedItem;

                // The last payment date is kept only when the monthly instalment is on; otherwise
                // it stays an empty string.
                if (DpUltimoPagamento.SelectedDate.HasValue)
                {
                    ultimoPagamento = DpUltimoPagamento.SelectedDate.Value.ToString(
                        "dd/MM/yyyy",
                        CultureInfo.InvariantCulture);
                }
            }

            // This check does not depend on the monthly-instalment checkbox; either, both or
            // neither can be on.
            if (ChkPrestacoesPersonalizadas.IsChecked == true)
            {
                if (prestacoesPlaneadas.Count == 0)
                {
                    MostrarErro(TraducaoService.Texto("Divida_PrestacoesPersonalizadas_Obrigatorias"));
                    return;
                }

                // Rows whose value cannot be read count as 0. The sum may differ from the total by
                // at most one cent.
                decimal somaPrestacoes = prestacoesPlaneadas.Sum(p => ObterValorDecimalLocal(p.ValorPrevisto));

                if (Math.Abs(somaPrestacoes - valorTotalNumero) > 0.01m)
                {
                    MostrarErro(
                        string.Format(
                            AppCulture.CulturaAtual,
                            TraducaoService.Texto("Divida_PrestacoesPersonalizadas_TotalDiferente"),
                            (somaPrestacoes.ToString("N2", AppCulture.CulturaAtual) + " €"),
                            (valorTotalNumero.ToString("N2", AppCulture.CulturaAtual) + " €")
                        )
                    );

                    return;
                }

                // Each row is rewritten in place to the stored formats: date dd/MM/yyyy, value
                // with two decimals and " €", and status "pending" when empty.
                foreach (DividaPrestacaoPlaneada prestacao in prestacoesPlaneadas)
                {
                    DateTime? data = ConverterDataDividaWindowOuNull(prestacao.DataPrevista);

                    if (!data.HasValue)
                    {
                        MostrarErro(TraducaoService.Texto("Divida_PrestacoesPersonalizadas_DataInvalida"));
                        return;
                    }

                    decimal valor = ObterValorDecimalLocal(prestacao.ValorPrevisto);

                    if (valor <= 0)
                    {
                        MostrarErro(TraducaoService.Texto("Divida_PrestacoesPersonalizadas_ValorInvalido"));
                        return;
                    }

                    prestacao.DataPrevista = data.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    prestacao.ValorPrevisto = valor.ToString("F2", CultureInfo.InvariantCulture) + " €";

                    if (string.IsNullOrWhiteSpace(prestacao.Estado))
                    {
                        prestacao.Estado = "pending";
                    }
                }

                // Replaces any monthly value entered above with the average: 1000 over 3 rows
                // gives "333.33 €".
                valorPrestacaoMensal = ((valorTotalNumero / prestacoesPlaneadas.Count)
                    .ToString("F2", CultureInfo.InvariantCulture)) + " €";
            }

            // A fully paid debt is always saved as settled. Otherwise the status chosen in the
            // combo is kept.
            if (valorPagoNumero == valorTotalNumero)
            {
                estado = "settled";
            }

            // The planned instalments are not part of this object; they are exposed separately
            // through PrestacoesPlaneadas.
            NovaDivida = new Divida
            {
                Id = dividaEdicao?.Id ?? 0,
                Descricao = descricao,
                Entidade = entidade,
                ValorTotal = valorTotalNumero.ToString("F2", CultureInfo.InvariantCulture) + " €",
                ValorPago = valorPagoNumero.ToString("F2", CultureInfo.InvariantCulture) + " €",
                DataInicio = dataInicio.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                DataLimite = dataLimite.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                Estado = estado,
                Observacoes = observacoes,
                TemPrestacaoMensal = temPrestacaoMensal,
                ValorPrestacaoMensal = valorPrestacaoMensal,
                DiaPrestacao = diaPrestacao,
                UltimoPagamento = ultimoPagamento
            };

            DialogResult = true;
            Close();
        }

        private void ChkTemPrestacaoMensal_Checked(object sender, RoutedEventArgs e)
        {
            PrestacaoMensalPanel.Visibility = Visibility.Visible;
        }

        private void ChkTemPrestacaoMensal_Unchecked(object sender, RoutedEventArgs e)
        {
            PrestacaoMensalPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the panel every time, but fills it with generated rows only when not loading and
        /// the grid is empty, so rows already there are kept.
        /// </summary>
        private void ChkPrestacoesPersonalizadas_Checked(object sender, RoutedEventArgs e)
        {
            PainelPrestacoesPersonalizadas.Visibility = Visibility.Visible;

            if (aCarregarDivida)
                return;

            if (prestacoesPlaneadas.Count == 0)
            {
                GerarPrestacoesPlaneadasAutomaticamente();
            }
        }

        /// <summary>
        /// Unchecking by the user discards every planned row and resets the summary.
        /// </summary>
        private void ChkPrestacoesPersonalizadas_Unchecked(object sender, RoutedEventArgs e)
        {
            PainelPrestacoesPersonalizadas.Visibility = Visibility.Collapsed;

            if (aCarregarDivida)
                return;

            prestacoesPlaneadas.Clear();
            AtualizarResumoPrestacoesPlaneadas();
        }

        private void BtnGerarPrestacoes_Click(object sender, RoutedEventArgs e)
        {
            GerarPrestacoesPlaneadasAutomaticamente();
        }

        /// <summary>
        /// Clears all rows without asking, and the summary then shows 0 rows with a total of 0.
        /// </summary>
        private void BtnLimparPrestacoes_Click(object sender, RoutedEventArgs e)
        {
            prestacoesPlaneadas.Clear();
            AtualizarResumoPrestacoesPlaneadas();
        }

        /// <summary>
        /// Clears the rows first, so if any check below fails the grid stays empty. It uses the day
        /// in CmbDiaPrestacao even when the monthly panel is hidden, which defaults to day 1.
        /// </summary>
        private void GerarPrestacoesPlaneadasAutomaticamente()
        {
            prestacoesPlaneadas.Clear();

            DateTime? dataInicio = DpDataInicio.SelectedDate;
            DateTime? dataLimite = DpDataLimite.SelectedDate;

            if (!dataInicio.HasValue || !dataLimite.HasValue)
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarDatasDivida"));
                return;
            }

            if (dataLimite.Value < dataInicio.Value)
            {
                MostrarErro(TraducaoService.Texto("Msg_DataLimiteAnteriorDataInicio"));
                return;
            }

            if (CmbDiaPrestacao.SelectedItem is null)
            {
                MostrarErro(TraducaoService.Texto("Msg_SelecionarDiaPrestacao"));
                return;
            }

            if (!decimal.TryParse(
                    TxtValorTotal.Text.Replace(',', '.'),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valorTotalNumero)
                || valorTotalNumero <= 0)
            {
                MostrarErro(TraducaoService.Texto("Msg_ValorTotalValido"));
                return;
            }

            // The cast is safe because the combo only ever holds ints 1 to 31.
            int diaPrestacao = (int)CmbDiaPrestacao.SelectedItem;

            List<DateTime> datas = GerarDatasPrestacoes(dataInicio.Value, dataLimite.Value, diaPrestacao);

            if (datas.Count == 0)
            {
                MostrarErro(TraducaoService.Texto("Divida_PrestacoesPersonalizadas_SemDatas"));
                return;
            }

            // Rounds each share down to the cent and puts the leftover cents on the last row.
            // Example: 1000 over 3 dates gives a base of 333.33, a base sum of 999.99 and a
            // difference of 0.01, so the rows are 333.33, 333.33 and 333.34. Rounding down means
            // the difference is never negative.
            decimal valorBase = Math.Floor((valorTotalNumero / datas.Count) * 100m) / 100m;
            decimal somaBase = valorBase * datas.Count;
            decimal diferenca = valorTotalNumero - somaBase;

            for (int i = 0; i < datas.Count; i++)
            {
                decimal valor = i == datas.Count - 1
                    ? valorBase + diferenca
                    : valorBase;

                prestacoesPlaneadas.Add(new DividaPrestacaoPlaneada
                {
                    NumeroPrestacao = i + 1,
                    DataPrevista = datas[i].ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    ValorPrevisto = valor.ToString("F2", CultureInfo.InvariantCulture) + " €",
                    ValorPago = "",
                    Estado = "pending",
                    ComprovativoCaminho = "",
                    DataPagamento = ""
                });
            }

            AtualizarResumoPrestacoesPlaneadas();
        }

        /// <summary>
        /// Makes one date per calendar month from the start's month up to the deadline, moving the
        /// day back to the month's last day when needed and dropping dates outside the range.
        /// Example: 15 Jan 2025 to 10 Apr 2025 with day 31 gives 31 Jan, 28 Feb and 31 Mar; 30 Apr
        /// is past the deadline.
        /// </summary>
        private List<DateTime> GerarDatasPrestacoes(DateTime dataInicio, DateTime dataLimite, int diaPrestacao)
        {
            List<DateTime> datas = new();

            // Steps from the first of each month, so AddMonths never drifts the way it would from
            // 31 to 28.
            DateTime mesAtual = new DateTime(dataInicio.Year, dataInicio.Month, 1);

            while (mesAtual.Date <= dataLimite.Date)
            {
                int diaReal = Math.Min(
                    diaPrestacao,
                    DateTime.DaysInMonth(mesAtual.Year, mesAtual.Month));

                DateTime dataPrestacao = new DateTime(
                    mesAtual.Year,
                    mesAtual.Month,
                    diaReal);

                // Drops a date in the first month that falls before the start day. So 10 to 20
                // March with day 5 gives no dates at all.
                if (dataPrestacao.Date >= dataInicio.Date && dataPrestacao.Date <= dataLimite.Date)
                {
                    datas.Add(dataPrestacao);
                }

                mesAtual = mesAtual.AddMonths(1);
            }

            return datas;
        }

        /// <summary>
        /// Adds up the planned values and writes the row count and the total in app-culture N2
        /// format with " €".
        /// </summary>
        private void AtualizarResumoPrestacoesPlaneadas()
        {
            decimal total = prestacoesPlaneadas.Sum(p => ObterValorDecimalLocal(p.ValorPrevisto));

            TxtResumoPrestacoesPlaneadas.Text =
                string.Format(
                    AppCulture.CulturaAtual,
                    "{0} prestações • Total: {1}",
                    prestacoesPlaneadas.Count,
                    total.ToString("N2", AppCulture.CulturaAtual) + " €");
        }

        /// <summary>
        /// Reads a stored amount, returning 0 for blank or unreadable text. Thousands separators
        /// are not allowed on the culture parse, so "333.33" is not taken as 33333 in a culture
        /// that uses "." for grouping. It fails there and is then read as 333.33 by the invariant
        /// parse.
        /// </summary>
        private decimal ObterValorDecimalLocal(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return 0m;

            string limpo = texto.Replace("€", "").Replace(" ", "").Trim();

            if (decimal.TryParse(limpo, NumberStyles.Number & ~NumberStyles.AllowThousands, AppCulture.CulturaAtual, out decimal resultadoCultura))
                return resultadoCultura;

            // A comma-decimal value that failed the culture parse is given a second try as an
            // invariant dot-decimal.
            limpo = limpo.Replace(",", ".");

            if (decimal.TryParse(limpo, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal resultadoInvariant))
                return resultadoInvariant;

            return 0m;
        }

        /// <summary>
        /// An Id of 0 or less has nothing stored, so the custom-instalment section is switched off
        /// and left empty.
        /// </summary>
        private void CarregarPrestacoesPlaneadasDaDivida(int dividaId)
        {
            prestacoesPlaneadas.Clear();

            if (dividaId <= 0)
            {
                ChkPrestacoesPersonalizadas.IsChecked = false;
                PainelPrestacoesPersonalizadas.Visibility = Visibility.Collapsed;
                AtualizarResumoPrestacoesPlaneadas();
                return;
            }

            foreach (DividaPrestacaoPlaneada prestacao in Services.DividaPrestacaoPlaneadaService.ObterPorDivida(dividaId))
            {
                prestacoesPlaneadas.Add(prestacao);
            }

            bool existemPrestacoes = prestacoesPlaneadas.Count > 0;

            // The checkbox follows whether rows exist. Its handlers run here while aCarregarDivida
            // is true, so they only change visibility.
            ChkPrestacoesPersonalizadas.IsChecked = existemPrestacoes;
            PainelPrestacoesPersonalizadas.Visibility = existemPrestacoes
                ? Visibility.Visible
                : Visibility.Collapsed;

            AtualizarResumoPrestacoesPlaneadas();
        }

        /// <summary>
        /// All checks share this one text block, so each new message replaces the previous one.
        /// </summary>
        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets the window be moved by dragging its custom title bar.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
