/*
 * Modal confirmation dialog with caller-supplied title, message and button texts, coloured and
 * styled according to a TipoConfirmacaoApp value. After it closes, the caller reads Confirmado or
 * the ShowDialog result. The confirm button sets both to true, the cancel button sets both to
 * false, and the close button only sets Confirmado to false without touching DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class ConfirmacaoAppWindow : Window
    {
        /// <summary>
        /// Stays false unless the confirm button is used, so closing the window any other way reads
        /// as not confirmed.
        /// </summary>
        public bool Confirmado { get; private set; }

        public ConfirmacaoAppWindow(
            string titulo,
            string mensagem,
            string textoConfirmar = "Confirmar",
            string textoCancelar = "Cancelar",
            TipoConfirmacaoApp tipo = TipoConfirmacaoApp.Aviso)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            Title = titulo;
            TxtTituloJanela.Text = titulo;
            TxtTitulo.Text = titulo;
            TxtMensagem.Text = mensagem;
            BtnConfirmar.Content = textoConfirmar;
            BtnCancelar.Content = textoCancelar;

            AplicarTipo(tipo);
        }

        private void AplicarTipo(TipoConfirmacaoApp tipo)
        {
            // Any unlisted value falls into the Aviso branch through default. Aviso and Perigo
            // both use the danger button style; only Informacao uses the primary style.
            // FindResource throws if a style key cannot be found.
            switch (tipo)
            {
                case TipoConfirmacaoApp.Aviso:
                default:
                    IconeContainer.Background = CriarBrush("#FEF3C7");
                    TxtIcone.Text = "?";
                    TxtIcone.Foreground = CriarBrush("#D97706");
                    BtnConfirmar.Style = (Style)FindResource("DangerButtonStyle");
                    break;

                case TipoConfirmacaoApp.Informacao:
                    IconeContainer.Background = CriarBrush("#DBEAFE");
                    TxtIcone.Text = "?";
                    TxtIcone.Foreground = CriarBrush("#2563EB");
                    BtnConfirmar.Style = (Style)FindResource("PrimaryButtonStyle");
                    break;

                case TipoConfirmacaoApp.Perigo:
                    IconeContainer.Background = CriarBrush("#FEE2E2");
                    TxtIcone.Text = "!";
                    TxtIcone.Foreground = CriarBrush("#DC2626");
                    BtnConfirmar.Style = (Style)FindResource("DangerButtonStyle");
                    break;
            }
        }

        /// <summary>
        /// Parses a hex colour string and creates a new brush on each call.
        /// </summary>
        private SolidColorBrush CriarBrush(string cor)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(cor));
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Confirmado = true;
            DialogResult = true;
            Close();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Confirmado = false;
            DialogResult = false;
            Close();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Confirmado = false;
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Starts a drag on every left press in the title bar, double clicks included.
            DragMove();
        }
    }
}
