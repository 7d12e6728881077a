/*
 * Shows a modal message dialog. The constructor fills in the title, message and button text, then
 * picks a background, glyph and glyph colour from the message type. Any type other than success,
 * warning or error gets the default style. The OK button ends the dialog with a true result, and
 * the title bar drags the window.
 */
using System.Windows;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class MensagemAppWindow : Window
    {
        public MensagemAppWindow(string titulo, string mensagem, TipoMensagemApp tipo, string textoBotao)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            // The title goes to the window caption and to both title text blocks.
            Title = titulo;
            TxtTituloJanela.Text = titulo;
            TxtTitulo.Text = titulo;
            TxtMensagem.Text = mensagem;
            BtnOk.Content = textoBotao;

            (string fundo, string icone, string cor) = tipo switch
            {
                TipoMensagemApp.Sucesso => ("#DCFCE7", "✓", "#16A34A"),
                TipoMensagemApp.Aviso => ("#FEF3C7", "!", "#D97706"),
                TipoMensagemApp.Erro => ("#FEE2E2", "✕", "#DC2626"),
                _ => ("#DBEAFE", "i", "#2563EB")
            };

            IconeContainer.Background = CriarBrush(fundo);
            TxtIcone.Text = icone;
            TxtIcone.Foreground = CriarBrush(cor);
        }

        private SolidColorBrush CriarBrush(string cor)
        {
            // ColorConverter parses the hex string, and a string it cannot parse throws.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(cor));
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
