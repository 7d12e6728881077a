/*
 * Records one partial payment against an expense. On opening it loads the expense's partial
 * payments, sums those whose state normalizes to paid, and shows the total, paid and missing
 * amounts, prefilling the amount box with what is missing. On save it validates the amount,
 * recomputes the missing amount from the stored payments, then saves a new payment and closes with
 * DialogResult true, while both cancel and close return false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class PagamentoParcialDespesaWindow : Window
    {
        /// <summary>
        /// The expense whose Id keys the partial payments and whose description, method and card
        /// seed the new payment.
        /// </summary>
        private readonly Despesa despesa;
        private readonly int utilizadorId;

        public PagamentoParcialDespesaWindow(Despesa despesa, int utilizadorId)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            this.despesa = despesa;
            this.utilizadorId = utilizadorId;

            CarregarEstados();
            CarregarDados();
        }

        private void CarregarEstados()
        {
            CmbEstado.ItemsSource = new[]
            {
                new OpcaoCombo("paid", "Pago"),
                new OpcaoCombo("pending", "Pendente")
            };

            // Defaults to paid, so a new payment counts toward the paid amount unless changed.
            CmbEstado.SelectedValue = "paid";
        }

        private void CarregarDados()
        {
            var pagamentos = DespesaPagamentoParcialService.ObterPorDespesa(despesa.Id);

            decimal valorTotal = MoedaService.ObterValorDecimal(despesa.Valor);
            // Only paid entries count. Example: total 100 with payments of 30 paid, 20 paid and 40
            // pending gives 50 paid and 50 missing.
            decimal valorPago = pagamentos
                .Where(p => NormalizarEstado(p.Estado) == "paid")
                .Sum(p => MoedaService.ObterValorDecimal(p.Valor));

            decimal valorEmFalta = Math.Max(0, valorTotal - valorPago);

            TxtResumoDespesa.Text = despesa.Descricao + " — " + FormatarMoeda(valorTotal);
            TxtValorTotal.Text = FormatarMoeda(valorTotal);
            TxtValorJaPago.Text = FormatarMoeda(valorPago);
            TxtValorEmFalta.Text = FormatarMoeda(valorEmFalta);

            TxtDescricao.Text = despesa.Descricao;
            // Written with the current culture so TentarObterDecimal's first attempt reads it
            // back; when nothing is missing the box shows 0,00, which saving rejects.
            TxtValor.Text = valorEmFalta > 0
                ? valorEmFalta.ToString("N2", CultureInfo.CurrentCulture)
                : "0,00";

            DpDataPrevista.SelectedDate = TentarObterData(despesa.Data);
            DpDataPagamento.SelectedDate = DateTime.Today;
        }

        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            if (string.IsNullOrWhiteSpace(descricao))
                descricao = despesa.Descricao;

            if (!TentarObterDecimal(TxtValor.Text, out decimal valor))
            {
                MostrarErro("Indica um valor válido.");
                return;
            }

            if (valor <= 0)
            {
                MostrarErro("O valor tem de ser superior a zero.");
                return;
            }

            // Recomputed rather than reused from CarregarDados, so the limit uses the payments
            // stored at save time.
            var pagamentos = DespesaPagamentoParcialService.ObterPorDespesa(despesa.Id);
            decimal valorTotal = MoedaService.ObterValorDecimal(despesa.Valor);
            decimal valorPago = pagamentos
                .Where(p => NormalizarEstado(p.Estado) == "paid")
                .Sum(p => MoedaService.ObterValorDecimal(p.Valor));
            decimal valorEmFalta = Math.Max(0, valorTotal - valorPago);

            // A pending payment is capped by the missing amount too, even though it will not
            // itself count as paid.
            if (valor > valorEmFalta)
            {
                MostrarErro("O valor não pode ser superior ao valor em falta: " + FormatarMoeda(valorEmFalta) + ".");
                return;
            }

            DateTime dataPrevista = DpDataPrevista.SelectedDate ?? DateTime.Today;
            DateTime dataPagamento = DpDataPagamento.SelectedDate ?? DateTime.Today;
            string estado = CmbEstado.SelectedValue?.ToString() ?? "paid";

            var pagamento = new DespesaPagamentoParcial
            {
                DespesaId = despesa.Id,
                UtilizadorId = utilizadorId,
                Descricao = descricao,
                Valor = valor.ToString("0.00", CultureInfo.InvariantCulture),
                DataPrevista = dataPrevista.ToString("dd/MM/yyyy"),
                DataPagamentoReal = dataPagamento.ToString("dd/MM/yyyy"),
                Estado = estado,
                Metodo = despesa.Metodo,
                CartaoId = despesa.CartaoId,
                Observacoes = TxtObservacoes.Text.Trim()
            };

            DespesaPagamentoParcialService.Guardar(pagamento);

            DialogResult = true;
            Close();
        }

        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Maps "paid"/"Pago" and "pending"/"Pendente" case-insensitively after trimming; other
        /// text comes back trimmed and null becomes empty, so neither matches paid.
        /// </summary>
        private string NormalizarEstado(string? estado)
        {
            string estadoLimpo = (estado ?? "").Trim();

            if (estadoLimpo.Equals("paid", StringComparison.OrdinalIgnoreCase) || estadoLimpo.Equals("Pago", StringComparison.OrdinalIgnoreCase))
                return "paid";

            if (estadoLimpo.Equals("pending", StringComparison.OrdinalIgnoreCase) || estadoLimpo.Equals("Pendente", StringComparison.OrdinalIgnoreCase))
                return "pending";

            return estadoLimpo;
        }

        /// <summary>
        /// Tries the current culture first and only then retries invariantly with commas turned
        /// into dots, so "12.50" can still be read when the first attempt fails.
        /// </summary>
        private bool TentarObterDecimal(string? texto, out decimal valor)
        {
            texto = (texto ?? "").Replace("€", "").Replace(" ", "").Trim();

            if (decimal.TryParse(texto, NumberStyles.Any, CultureInfo.CurrentCulture, out valor))
                return true;

            return decimal.TryParse(texto.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out valor);
        }

        /// <summary>
        /// A missing date or one not exactly in dd/MM/yyyy form falls back to today.
        /// </summary>
        private DateTime TentarObterData(string? texto)
        {
            if (DateTime.TryParseExact(texto, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var data))
                return data;

            return DateTime.Today;
        }

        private string FormatarMoeda(decimal valor)
        {
            return valor.ToString("N2", CultureInfo.CurrentCulture) + " €";
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is why it runs from the title bar's
            // left-button-down handler.
            DragMove();
        }
    }
}
