/*
 * Collects a positive amount and an optional note for either adding to or withdrawing from a named
 * savings goal, with the constructor flag choosing every title, subtitle and button text.
 * Confirming parses the typed amount and, only when it is above zero, stores it with the trimmed
 * note and closes with DialogResult true for the caller to read.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace GestaoFinanceira
{
    public partial class MovimentoObjetivoPoupancaWindow : Window
    {
        public decimal ValorMovimento { get; private set; }
        public string Observacao { get; private set; } = "";
        public bool EhReforco { get; }

        public MovimentoObjetivoPoupancaWindow(string nomeObjetivo, bool ehReforco)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            EhReforco = ehReforco;

            TxtTituloJanela.Text = ehReforco ? "Reforçar objetivo" : "Retirar do objetivo";
            TxtTitulo.Text = ehReforco ? "Reforçar objetivo" : "Retirar do objetivo";
            TxtSubtitulo.Text = ehReforco
                ? $"Adiciona um valor ao objetivo \"{nomeObjetivo}\"."
                : $"Retira um valor do objetivo \"{nomeObjetivo}\".";

            BtnGuardar.Content = ehReforco ? "Reforçar" : "Retirar";
        }

        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            TxtErro.Visibility = Visibility.Collapsed;

            // Unparseable text, zero and negatives all show the error and keep the dialog open;
            // typing 0 fails the valor <= 0 check.
            if (!decimal.TryParse(Services.MoedaService.NormalizarValorEscrito(TxtValor.Text),
                NumberStyles.Any, CultureInfo.InvariantCulture, out decimal valor) || valor <= 0)
            {
                MostrarErro("Introduz um valor válido superior a zero.");
                return;
            }

            // Results are set only on success, so after cancelling ValorMovimento stays 0 and
            // Observacao stays empty.
            ValorMovimento = valor;
            Observacao = TxtObservacao.Text.Trim();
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
        /// Closes without setting DialogResult, so a ShowDialog caller gets false, as with cancel.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e) => Close();

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => DragMove();
    }
}
