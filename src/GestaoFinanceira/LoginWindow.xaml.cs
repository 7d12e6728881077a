/*
 * Runs the login screen. The constructor sets the language saved by the last login, translates
 * every label, fills the e-mail box from the history and restores the keep-session box. Once
 * loaded, the window sends the user to first-time setup if no account exists, otherwise it moves
 * focus. A successful login switches to the account's language, writes the session settings, adds
 * the e-mail to the history, opens MainWindow and closes the login screen. Creating an account
 * also closes this window, while password recovery opens as an owned modal over it.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Properties;
using GestaoFinanceira.Services;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class LoginWindow : Window
    {
        // Sem nenhuma conta, a criação de conta é oferecida uma vez por arranque.
        private static bool configuracaoInicialOferecida;

        public LoginWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            // Como a RecuperarPasswordWindow: abre no idioma da última conta que entrou (português sem nenhuma).
            TraducaoService.DefinirIdioma(Settings.Default.Idioma);
            // Must follow DefinirIdioma, because every text read here comes in whatever language
            // is set at that moment.
            AplicarTraducoes();
            CarregarEmails();

            // The setup redirect and focus are deferred to Loaded, so they happen once the window
            // is on screen.
            Loaded += LoginWindow_Loaded;
        }

        private void LoginWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Thanks to short-circuit evaluation, ExisteUtilizador is only queried while the flag
            // is false. Because the flag is static, a LoginWindow created later in the same run
            // skips the redirect even if there is still no account.
            if (!configuracaoInicialOferecida && !AuthService.ExisteUtilizador())
            {
                // The flag is set before the switch, so coming back from setup cannot loop
                // straight into it again.
                configuracaoInicialOferecida = true;
                AbrirConfiguracaoInicial();
                return;
            }

            // With an e-mail already filled in from the history, the cursor goes straight to the
            // password.
            if (string.IsNullOrWhiteSpace(CmbEmail.Text))
            {
                CmbEmail.Focus();
            }
            else
            {
                TxtPassword.Focus();
            }
        }

        private void AplicarTraducoes()
        {
            Title = TraducaoService.Texto("Login_TituloJanela");
            TxtTituloJanela.Text = Title;
            TxtBrandTitulo.Text = TraducaoService.Texto("Login_BrandTitulo");
            TxtBrandSubtitulo.Text = TraducaoService.Texto("Login_BrandSubtitulo");
            TxtBrandCard.Text = TraducaoService.Texto("Login_BrandCard");
            TxtBemVindo.Text = TraducaoService.Texto("Login_BemVindo");
            TxtSubtitulo.Text = TraducaoService.Texto("Login_Subtitulo");
            TxtLabelEmail.Text = TraducaoService.Texto("Login_Email");
            TxtLabelPassword.Text = TraducaoService.Texto("Login_Password");
            CmbEmail.ToolTip = TraducaoService.Texto("Login_PlaceholderEmail");
            TxtPassword.ToolTip = TraducaoService.Texto("Login_PlaceholderPassword");
            ChkManterSessao.Content = TraducaoService.Texto("Login_ManterSessao");
            BtnEntrar.Content = TraducaoService.Texto("Login_Entrar");
            BtnCriarConta.Content = TraducaoService.Texto("Login_CriarConta");
            BtnEsquecestePassword.Content = TraducaoService.Texto("Login_EsquecestePassword");
            MenuRemoverEmail.Header = TraducaoService.Texto("Geral_Remover");
            MenuLimparEmails.Header = TraducaoService.Texto("Geral_Limpar");
        }

        /// <summary>
        /// Reloading also resets the keep-session box to the saved setting. When the history is
        /// empty, ?? leaves the e-mail box as an empty string rather than null.
        /// </summary>
        private void CarregarEmails()
        {
            var emails = LoginEmailHistoricoService.ObterEmails();

            CmbEmail.ItemsSource = emails;
            CmbEmail.Text = emails.FirstOrDefault() ?? "";
            ChkManterSessao.IsChecked = Settings.Default.ManterSessaoIniciada;
        }

        /// <summary>
        /// Shows a green "found" or red "not found" hint for the trimmed e-mail, and hides the hint
        /// when the box is blank.
        /// </summary>
        private void CmbEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            string email = CmbEmail.Text.Trim();

            if (string.IsNullOrWhiteSpace(email))
            {
                TxtEstadoEmail.Visibility = Visibility.Collapsed;
                return;
            }

            bool existe = AuthService.EmailJaExiste(email);

            TxtEstadoEmail.Text = TraducaoService.Texto(existe ? "Login_EmailEncontrado" : "Login_EmailNaoEncontrado");
            TxtEstadoEmail.Foreground = existe ? Brushes.Green : Brushes.Red;
            TxtEstadoEmail.Visibility = Visibility.Visible;
        }

        private void BtnEntrar_Click(object sender, RoutedEventArgs e)
        {
            // The e-mail is trimmed but the password is used exactly as typed. A password made
            // only of spaces is still rejected by the check below.
            string email = CmbEmail.Text.Trim();
            string password = TxtPassword.Password;

            if (string.IsNullOrWhiteSpace(email))
            {
                MostrarErro(TraducaoService.Texto("Msg_EmailObrigatorio"));
                return;
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                MostrarErro(TraducaoService.Texto("Login_PasswordObrigatoria"));
                return;
            }

            // A null result covers every failed login, so the same credentials message is shown
            // whatever the cause.
            Utilizador? utilizador = AuthService.ValidarLogin(email, password);

            if (utilizador == null)
            {
                MostrarErro(TraducaoService.Texto("Login_ErroCredenciais"));
                return;
            }

            // Set before MainWindow is built, so the main window opens in the account's language
            // rather than the one the login screen used.
            TraducaoService.DefinirIdioma(utilizador.Idioma);

            bool manterSessao = ChkManterSessao.IsChecked == true;
            Settings.Default.ManterSessaoIniciada = manterSessao;
            // The e-mail is stored only while the session is kept, and is blanked otherwise. The
            // language below is saved either way, which is what the next LoginWindow opens in.
            Settings.Default.EmailUtilizador = manterSessao ? utilizador.Email : "";
            Settings.Default.Idioma = utilizador.Idioma;
            Settings.Default.Save();

            // Records the e-mail as the account has it, not as it was typed.
            LoginEmailHistoricoService.GuardarEmail(utilizador.Email);

            // The main window is shown before this one closes.
            new MainWindow(utilizador).Show();
            Close();
        }

        /// <summary>
        /// Errors stay visible until another message replaces them; nothing here hides them again.
        /// </summary>
        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        private void MenuRemoverEmail_Click(object sender, RoutedEventArgs e)
        {
            // Removes whatever text is in the box, trimmed, then reloads the list and the
            // prefilled e-mail.
            LoginEmailHistoricoService.RemoverEmail(CmbEmail.Text.Trim());
            CarregarEmails();
        }

        private void MenuLimparEmails_Click(object sender, RoutedEventArgs e)
        {
            LoginEmailHistoricoService.Limpar();
            CarregarEmails();
        }

        private void BtnCriarConta_Click(object sender, RoutedEventArgs e)
        {
            AbrirConfiguracaoInicial();
        }

        /// <summary>
        /// Setup opens as a separate non-modal window and the login screen closes behind it.
        /// </summary>
        private void AbrirConfiguracaoInicial()
        {
            new ConfiguracaoInicialWindow().Show();
            Close();
        }

        private void BtnEsquecestePassword_Click(object sender, RoutedEventArgs e)
        {
            // The recovery dialog is modal and owned, so the login screen stays open underneath
            // it.
            var janela = new RecuperarPasswordWindow
            {
                Owner = this
            };

            janela.ShowDialog();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by its own title bar while the left button is held.
            DragMove();
        }
    }
}
