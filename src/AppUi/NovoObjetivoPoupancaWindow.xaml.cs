/*
 * A WPF dialog collects a savings goal's fields, checks them, and hands the result to the caller
 * through NovoObjetivo when DialogResult is true. The parameterless constructor builds the window
 * and sets translated add-mode texts. The editing constructor runs it first, then fills the
 * controls from an existing goal and replaces the titles with edit-mode texts. On save, amounts
 * are normalized, parsed with the invariant culture, and stored back as text with a euro suffix.
 * The deadline is stored as dd/MM/yyyy text.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;

namespace GestaoFinanceira
{
    public partial class NovoObjetivoPoupancaWindow : Window
    {
        /// <summary>
        /// Set only after every check in BtnGuardar_Click passes; cancelling or closing leaves it
        /// null.
        /// </summary>
        public ObjetivoPoupanca? NovoObjetivo { get; private set; }

        public NovoObjetivoPoupancaWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            AplicarTextosTraduzidos();
        }

        public NovoObjetivoPoupancaWindow(ObjetivoPoupanca objetivo)
            : this()
        {
            TxtNome.Text = objetivo.Nome;
            TxtDescricao.Text = objetivo.Descricao;
            // Stored amounts carry a euro suffix, so "1500,00 €" shows as "1500,00"; the comma is
            // left for NormalizarValorEscrito to handle on save.
            TxtValorObjetivo.Text = objetivo.ValorObjetivo.Replace("€", "").Trim();
            TxtValorAtual.Text = objetivo.ValorAtual.Replace("€", "").Trim();
            TxtObservacoes.Text = objetivo.Observacoes;
            ChkAtivo.IsChecked = objetivo.Ativo;

            // An empty or non-matching Prazo leaves the picker unset, and saving then writes an
            // empty deadline.
            if (DateTime.TryParseExact(objetivo.Prazo,
                                       "dd/MM/yyyy",
                                       CultureInfo.InvariantCulture,
                                       DateTimeStyles.None,
                                       out var prazo))
            {
                DpPrazo.SelectedDate = prazo;
            }

            // These must run after the chained constructor, because they overwrite the add-mode
            // texts that AplicarTextosTraduzidos set there.
            TxtTituloJanela.Text = Services.TraducaoService.Texto("Titulo_EditarObjetivoPoupanca");
            TxtTituloFormulario.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_TituloEditar");
            TxtSubtituloFormulario.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_SubtituloEditar");
            Title = Services.TraducaoService.Texto("Titulo_EditarObjetivoPoupanca");
        }

        private void AplicarTextosTraduzidos()
        {
            Title = Services.TraducaoService.Texto("Titulo_NovoObjetivoPoupanca");

            TxtTituloJanela.Text = Services.TraducaoService.Texto("Titulo_NovoObjetivoPoupanca");
            TxtTituloFormulario.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_TituloAdicionar");
            TxtSubtituloFormulario.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_SubtituloAdicionar");

            TxtLblNome.Text = Services.TraducaoService.Texto("Txt_Title_List_Nome");
            TxtLblDescricao.Text = Services.TraducaoService.Texto("Txt_Title_List_Descricao");
            TxtLblValorObjetivo.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_ValorObjetivo");
            TxtLblValorAtual.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_ValorAtual");
            TxtLblPrazo.Text = Services.TraducaoService.Texto("ObjetivoPoupanca_Prazo");
            ChkAtivo.Content = Services.TraducaoService.Texto("ObjetivoPoupanca_Ativo");
            TxtLblObservacoes.Text = Services.TraducaoService.Texto("Geral_Observacoes");

            BtnCancelar.Content = Services.TraducaoService.Texto("Geral_Cancelar");
            BtnGuardar.Content = Services.TraducaoService.Texto("Geral_Guardar");
        }

        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Hides the message from an earlier failed attempt, so only the current failure is
            // shown.
            TxtErro.Visibility = Visibility.Collapsed;

            var nome = TxtNome.Text.Trim();
            var descricao = TxtDescricao.Text.Trim();
            var observacoes = TxtObservacoes.Text.Trim();
            var ativo = ChkAtivo.IsChecked == true;

            if (string.IsNullOrWhiteSpace(nome))
            {
                MostrarErro(Services.TraducaoService.Texto("Msg_NomeObjetivoObrigatorio"));
                return;
            }

            // Unparsable input and a goal of zero or less are rejected, and the window stays open
            // for correction.
            if (!decimal.TryParse(Services.MoedaService.NormalizarValorEscrito(TxtValorObjetivo.Text),
                                  NumberStyles.Any,
                                  CultureInfo.InvariantCulture,
                                  out var valorObjetivo) ||
                valorObjetivo <= 0)
            {
                MostrarErro(Services.TraducaoService.Texto("Msg_ValorObjetivoValidoSuperiorZero"));
                return;
            }

            // Unlike the goal, the current amount may be zero, but it may not be negative.
            if (!decimal.TryParse(Services.MoedaService.NormalizarValorEscrito(TxtValorAtual.Text),
                                  NumberStyles.Any,
                                  CultureInfo.InvariantCulture,
                                  out var valorAtual) ||
                valorAtual < 0)
            {
                MostrarErro(Services.TraducaoService.Texto("Msg_ValorAtualValido"));
                return;
            }

            // Stays empty when no date is picked; otherwise it uses the same format the editing
            // constructor parses, so the value round-trips.
            var prazo = "";
            if (DpPrazo.SelectedDate.HasValue)
            {
                prazo = DpPrazo.SelectedDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }

            // Amounts are formatted with two decimals, a comma separator and " €", e.g. 1234.5
            // becomes "1234,50 €", the form the editing constructor strips back.
            NovoObjetivo = new ObjetivoPoupanca
            {
                Nome = nome,
                Descricao = descricao,
                ValorObjetivo = valorObjetivo.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',') + " €",
                ValorAtual = valorAtual.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',') + " €",
                Prazo = prazo,
                Observacoes = observacoes,
                Ativo = ativo
            };

            // Callers should read NovoObjetivo only after this true result.
            DialogResult = true;
            Close();
        }

        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = "✖ " + mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// DialogResult is not set here, so the caller sees the dialog as not confirmed and
        /// NovoObjetivo stays null.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets the custom title bar drag the window, since the handler runs while the left button
        /// is held.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
