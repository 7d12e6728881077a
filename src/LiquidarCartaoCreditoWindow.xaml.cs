/*
 * Shows a dialog for paying off a credit card's debt from one of the user's bank cards. The
 * constructor loads the user's active bank cards into the origin selector and prefills today's
 * date. It also prefills the amount with the credit card's outstanding debt, then applies
 * translated texts. On confirm, the amount, origin card and date are validated in that order,
 * copied into the public properties, and the dialog closes with DialogResult true. Setting
 * DialogResult throws in WPF unless the window was opened with ShowDialog, so callers must show it
 * modally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class LiquidarCartaoCreditoWindow : Window
    {
        private readonly Utilizador utilizadorAtual;
        private readonly Cartao cartaoCredito;
        /// <summary>
        /// Holds only active cards whose TipoCartao matches a bank-card label, and is also the
        /// combo box's item source.
        /// </summary>
        private readonly List<Cartao> cartoesBancarios;

        /// <summary>
        /// These three properties are set only after every check in BtnLiquidar_Click passes; on
        /// cancel or close they keep their defaults.
        /// </summary>
        public Cartao CartaoOrigemSelecionado { get; private set; }
        public decimal ValorLiquidar { get; private set; }
        public DateTime DataPagamento { get; private set; }

        public LiquidarCartaoCreditoWindow(Utilizador utilizador, Cartao cartao)
        {
            InitializeComponent();
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);

            utilizadorAtual = utilizador;
            cartaoCredito = cartao;

            cartoesBancarios = CartaoService.ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo && CartaoEhBancario(c))
                .ToList();

            CmbCartaoOrigem.ItemsSource = cartoesBancarios;
            CmbCartaoOrigem.DisplayMemberPath = "Apelido";
            CmbCartaoOrigem.SelectedValuePath = "Id";

            // With no bank cards nothing is selected, so confirming shows the origin-card error.
            if (cartoesBancarios.Count > 0)
            {
                CmbCartaoOrigem.SelectedIndex = 0;
            }

            DpDataPagamento.SelectedDate = DateTime.Today;

            // Runs again now that a date is selected, so the clear-and-restore step inside
            // re-renders the date text in the current culture.
            AplicarCulturaAosDatePickers();

            // Example: a debt of "1 234,50 €" is cleaned to "1234.50" and shown as "1234.50";
            // unparseable debt text shows "0.00".
            TxtValorLiquidar.Text = ObterValorEmDividaDecimal().ToString("F2", CultureInfo.InvariantCulture);

            AplicarTextosTraduzidos();
        }

        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("LiquidarCartaoCredito_TituloJanela");

            TxtTituloBarra.Text = TraducaoService.Texto("LiquidarCartaoCredito_TituloBarra");
            TxtTituloPrincipal.Text = TraducaoService.Texto("LiquidarCartaoCredito_TituloPrincipal");
            // The card's Apelido is inserted into the translated summary template using the app's
            // current culture.
            TxtResumo.Text = string.Format(AppCulture.CulturaAtual, TraducaoService.Texto("LiquidarCartaoCredito_Resumo"), cartaoCredito.Apelido);

            TxtLabelValorLiquidar.Text = TraducaoService.Texto("LiquidarCartaoCredito_ValorLiquidar");
            TxtLabelCartaoOrigem.Text = TraducaoService.Texto("LiquidarCartaoCredito_CartaoOrigem");
            TxtLabelDataPagamento.Text = TraducaoService.Texto("LiquidarCartaoCredito_DataPagamento");

            BtnCancelar.Content = TraducaoService.Texto("Geral_Cancelar");
            BtnLiquidar.Content = TraducaoService.Texto("LiquidarCartaoCredito_BotaoLiquidar");
        }

        private void AplicarCulturaAosDatePickers()
        {
            var language = System.Windows.Markup.XmlLanguage.GetLanguage(AppCulture.CulturaAtual.IetfLanguageTag);

            Language = language;

            if (DpDataPagamento != null)
            {
                var selectedDate = DpDataPagamento.SelectedDate;

                DpDataPagamento.Language = language;

                // Clearing and restoring the selected date forces the picker to redraw its text
                // with the new language.
                DpDataPagamento.SelectedDate = null;
                DpDataPagamento.SelectedDate = selectedDate;
            }
        }

        private bool CartaoEhBancario(Cartao cartao)
        {
            if (cartao == null)
            {
                return false;
            }

            // A null type counts as empty; surrounding spaces are trimmed and case is ignored, so
            // "CARTAO BANCARIO" matches one of the six labels.
            string tipoCartao = (cartao.TipoCartao ?? "").Trim();

            return tipoCartao.Equals("bank_card", StringComparison.OrdinalIgnoreCase)
                   || tipoCartao.Equals("cartao_bancario", StringComparison.OrdinalIgnoreCase)
                   || tipoCartao.Equals("Cartão Bancário", StringComparison.OrdinalIgnoreCase)
                   || tipoCartao.Equals("Cartao Bancario", StringComparison.OrdinalIgnoreCase)
                   || tipoCartao.Equals("Cartão bancário", StringComparison.OrdinalIgnoreCase)
                   || tipoCartao.Equals("Cartao bancario", StringComparison.OrdinalIgnoreCase);
        }

        private decimal ObterValorEmDividaDecimal()
        {
            // Removes euro signs and spaces and turns commas into dots so the invariant-culture
            // parse below accepts the value; on parse failure the method returns 0.
            string valorLimpo = cartaoCredito.ValorEmDivida
                .Replace("€", "")
                .Replace(" ", "")
                .Replace(",", ".");

            if (decimal.TryParse(
                    valorLimpo,
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valor))
            {
                return valor;
            }

            return 0;
        }

        private void BtnLiquidar_Click(object sender, RoutedEventArgs e)
        {
            // Hides any earlier error before validating again.
            TxtErro.Visibility = Visibility.Collapsed;

            string valorTexto = MoedaService.NormalizarValorEscrito(TxtValorLiquidar.Text);

            // The typed text is normalized first and then parsed with the invariant culture; zero
            // or negative amounts are rejected.
            if (!decimal.TryParse(
                    valorTexto,
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valor) || valor <= 0)
            {
                MostrarErro(TraducaoService.Texto("LiquidarCartaoCredito_ErroValor"));
                return;
            }

            // Validation stops at the first failure and shows its message, leaving the result
            // properties untouched.
            if (!(CmbCartaoOrigem.SelectedItem is Cartao cartaoOrigem))
            {
                MostrarErro(TraducaoService.Texto("LiquidarCartaoCredito_ErroCartaoOrigem"));
                return;
            }

            if (!DpDataPagamento.SelectedDate.HasValue)
            {
                MostrarErro(TraducaoService.Texto("LiquidarCartaoCredito_ErroDataPagamento"));
                return;
            }

            CartaoOrigemSelecionado = cartaoOrigem;
            ValorLiquidar = valor;
            DataPagamento = DpDataPagamento.SelectedDate.Value;

            // Setting DialogResult makes ShowDialog return true to the caller.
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

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, the same as
            // cancelling.
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this MouseLeftButtonDown handler
            // guarantees, so the borderless window can be moved by its title bar.
            DragMove();
        }
    }
}
