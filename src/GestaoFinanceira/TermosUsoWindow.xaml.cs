/*
 * A borderless terms-of-use window that fills its title, texts and button with strings looked up
 * by key from TraducaoService. It can be dragged by its top bar and is closed by its close button.
 */
using GestaoFinanceira.Services;
using System.Windows;
using System.Windows.Input;

namespace GestaoFinanceira
{
    public partial class TermosUsoWindow : Window
    {
        public TermosUsoWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            AplicarTextosTraduzidos();
        }

        /// <summary>
        /// Each control gets the string for its key, and the window title and the heading share the
        /// same key.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            this.Title = TraducaoService.Texto("TermosUso_Titulo");
            TxtTituloJanela.Text = TraducaoService.Texto("TermosUso_Titulo");
            TxtSubtituloJanela.Text = TraducaoService.Texto("TermosUso_Subtitulo");

            TxtIntroducao.Text = TraducaoService.Texto("TermosUso_Introducao");
            TxtTermosConteudo.Text = TraducaoService.Texto("TermosUso_Conteudo");
            TxtRodape.Text = TraducaoService.Texto("TermosUso_Rodape");

            BtnCompreendi.Content = TraducaoService.Texto("TermosUso_BotaoCompreendi");
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// DragMove is only called while the left button is still pressed, because it fails if
        /// called after release.
        /// </summary>
        private void BarraSuperior_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
