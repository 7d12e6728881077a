/*
 * Runs a two-step first-run wizard. Step one takes email, password, consent boxes and a recovery
 * PIN, and step two takes name, country, currency and cycle start day. The field passoAtual sets
 * which panel is visible, which texts and captions appear, and what the two shared buttons do.
 * Each step is validated before moving on. The last step creates the account through AuthService,
 * logs in with the same credentials and saves settings, then opens MainWindow, or LoginWindow if
 * no user came back. idiomaAtual drives every translated text through T, and AplicarIdioma
 * re-renders the window whenever the language changes.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Properties;
using GestaoFinanceira.Resources;
using GestaoFinanceira.Services;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class ConfiguracaoInicialWindow : Window
    {
        /// <summary>
        /// Wizard step. Only 1 and 2 are set: 1 shows the account panel, and any other value shows
        /// the configuration panel.
        /// </summary>
        private int passoAtual = 1;

        /// <summary>
        /// Culture name used by T for lookups and saved as the user's language. The buttons set
        /// only "pt-PT" or "en-GB", but the constructor may load any saved value.
        /// </summary>
        private string idiomaAtual = "pt-PT";

        /// <summary>
        /// Set by logging in right after the account is created. If that login returns null, this
        /// stays null and the main button opens LoginWindow instead of MainWindow.
        /// </summary>
        public Utilizador UtilizadorCriado { get; private set; }

        public ConfiguracaoInicialWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            // Days 1 to 31 are added as boxed ints, which is why later code tests and casts
            // SelectedItem as int and why 25 can be selected by value.
            for (int i = 1; i <= 31; i++)
            {
                CmbDiaInicioCiclo.Items.Add(i);
            }

            CmbDiaInicioCiclo.SelectedItem = 25;

            CarregarPaises();
            CarregarMoedas();

            // An empty or whitespace saved language falls back to pt-PT.
            idiomaAtual = string.IsNullOrWhiteSpace(Settings.Default.Idioma) ? "pt-PT" : Settings.Default.Idioma;

            // Runs last, so texts, language highlight and period preview are built once the saved
            // language is known.
            AplicarIdioma(idiomaAtual);
        }

        /// <summary>
        /// Looks the key up in the Traducao resources for idiomaAtual. When no string is found, the
        /// key itself is returned, so a missing translation shows the key instead of blank text.
        /// </summary>
        private string T(string chave)
        {
            var cultura = new CultureInfo(idiomaAtual);
            return Traducao.ResourceManager.GetString(chave, cultura) ?? chave;
        }

        private void AplicarIdioma(string cultura)
        {
            idiomaAtual = cultura;

            // Setting both thread cultures makes later formatting on the UI thread, such as the
            // date separator in GerarPreviewPeriodo, follow the chosen language.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultura);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultura);

            AtualizarPasso();
            AtualizarBotoesIdioma();

            // The preview is rebuilt here because its format string is translated.
            if (CmbDiaInicioCiclo.SelectedItem is int dia)
            {
                TxtPreviewPeriodo.Text = GerarPreviewPeriodo(dia);
            }
        }

        private void AtualizarBotoesIdioma()
        {
            // The active language button gets a blue border (RGB 37, 99, 235) and the other a
            // transparent one. A saved culture other than these two leaves both transparent.
            var azul = new SolidColorBrush(Color.FromRgb(37, 99, 235));

            BorderIdiomaPT.BorderBrush = idiomaAtual == "pt-PT" ? azul : Brushes.Transparent;
            BorderIdiomaEN.BorderBrush = idiomaAtual == "en-GB" ? azul : Brushes.Transparent;
        }

        private void AtualizarPasso()
        {
            // Clears any error left over from the other step or from before a language switch.
            TxtErro.Visibility = Visibility.Collapsed;

            bool primeiroPasso = passoAtual == 1;

            PassoContaPanel.Visibility = primeiroPasso ? Visibility.Visible : Visibility.Collapsed;
            PassoConfiguracaoPanel.Visibility = primeiroPasso ? Visibility.Collapsed : Visibility.Visible;

            AtualizarTextos();
        }

        /// <summary>
        /// Brand texts and the labels of both panels are set on every call, so switching panels
        /// needs no other refresh. Only the title, subtitle and button captions depend on the step.
        /// </summary>
        private void AtualizarTextos()
        {
            TxtBrandTitulo.Text = T("ConfigInicial_BrandTitulo");
            TxtBrandSubtitulo.Text = T("ConfigInicial_BrandSubtitulo");
            TxtBrandCard1Titulo.Text = T("ConfigInicial_BrandCard1Titulo");
            TxtBrandCard1Descricao.Text = T("ConfigInicial_BrandCard1Descricao");
            TxtBrandCard2Titulo.Text = T("ConfigInicial_BrandCard2Titulo");
            TxtBrandCard2Descricao.Text = T("ConfigInicial_BrandCard2Descricao");

            if (passoAtual == 1)
            {
                TxtTituloPasso.Text = T("ConfigInicial_Passo1_Titulo");
                TxtSubtituloPasso.Text = T("ConfigInicial_Passo1_Subtitulo");

                BtnSecundario.Content = T("Btn_Cancelar");
                BtnPrincipal.Content = T("ConfigInicial_Proximo");
            }
            else
            {
                TxtTituloPasso.Text = T("ConfigInicial_Passo2_Titulo");
                TxtSubtituloPasso.Text = T("ConfigInicial_Passo2_Subtitulo");

                BtnSecundario.Content = T("ConfigInicial_Voltar");
                BtnPrincipal.Content = T("ConfigInicial_GuardarContinuar");
            }

            LblEmail.Text = T("ConfigInicial_Email");
            LblPassword.Text = T("ConfigInicial_PalavraPasse");
            LblConfirmarPassword.Text = T("ConfigInicial_ConfirmarPalavraPasse");
            TxtInfoConta.Text = T("ConfigInicial_InfoConta");

            ChkTermos.Content = T("ConfigInicial_Termos");
            ChkMaiorIdade.Content = T("ConfigInicial_MaiorIdade");

            LblPinRecuperacao.Text = T("ConfigInicial_PinRecuperacao");
            LblConfirmarPinRecuperacao.Text = T("ConfigInicial_ConfirmarPinRecuperacao");

            LblNomeCompleto.Text = T("ConfigInicial_NomeCompleto");
            LblPais.Text = T("ConfigInicial_Pais");
            LblMoedaPrincipal.Text = T("ConfigInicial_MoedaPrincipal");
            LblDiaInicioCiclo.Text = T("ConfigInicial_DiaInicioCiclo");

            TxtComoFuncionaTitulo.Text = T("ConfigInicial_ComoFuncionaTitulo");
            TxtComoFuncionaDescricao.Text = T("ConfigInicial_ComoFuncionaDescricao");
        }

        /// <summary>
        /// On step one it only validates and advances, with nothing saved yet. On step two it
        /// validates, saves, then hands over to another window. Any failure returns early with the
        /// window still open and the error already shown.
        /// </summary>
        private void BtnPrincipal_Click(object sender, RoutedEventArgs e)
        {
            if (passoAtual == 1)
            {
                if (!ValidarPassoConta())
                {
                    return;
                }

                passoAtual = 2;
                AtualizarPasso();
                return;
            }

            if (!ValidarPassoConfiguracao())
            {
                return;
            }

            if (!GuardarConfiguracao())
            {
                return;
            }

            if (UtilizadorCriado == null)
            {
                var loginWindow = new LoginWindow();
                loginWindow.Show();
                Close();
                return;
            }

            // The new user's language goes to TraducaoService before MainWindow is built.
            TraducaoService.DefinirIdioma(UtilizadorCriado.Idioma);
            var mainWindow = new MainWindow(UtilizadorCriado);
            mainWindow.Show();
            Close();
        }

        /// <summary>
        /// On step one this cancels back to the login window. On step two it returns to step one,
        /// and the field values are kept because the panels are only hidden.
        /// </summary>
        private void BtnSecundario_Click(object sender, RoutedEventArgs e)
        {
            if (passoAtual == 1)
            {
                var loginWindow = new LoginWindow();
                loginWindow.Show();
                Close();
                return;
            }

            passoAtual = 1;
            AtualizarPasso();
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is shown. The PIN messages are
        /// literal Portuguese text and do not pass through T.
        /// </summary>
        private bool ValidarPassoConta()
        {
            string email = TxtEmail.Text.Trim();
            string password = TxtPassword.Password.Trim();
            string confirmarPassword = TxtConfirmarPassword.Password.Trim();

            if (string.IsNullOrWhiteSpace(email))
            {
                MostrarErro(T("Msg_EmailObrigatorio"));
                return false;
            }

            if (!EmailValido(email))
            {
                MostrarErro(T("Msg_EmailInvalido"));
                return false;
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                MostrarErro(T("ConfigInicial_MsgPasswordObrigatoria"));
                return false;
            }

            // The length is counted after Trim, so "  abc12 " counts as 5 characters and is
            // rejected.
            if (password.Length < 6)
            {
                MostrarErro(T("Msg_PalavraPasse6Digitos"));
                return false;
            }

            if (password != confirmarPassword)
            {
                MostrarErro(T("Msg_PalavraPasseNaoCoincidem"));
                return false;
            }

            if (ChkTermos.IsChecked != true)
            {
                MostrarErro(T("ConfigInicial_MsgTermosObrigatorios"));
                return false;
            }

            if (ChkMaiorIdade.IsChecked != true)
            {
                MostrarErro(T("ConfigInicial_MsgMaiorIdadeObrigatoria"));
                return false;
            }

            string pinRecuperacao = TxtPinRecuperacao.Password.Trim();
            string confirmarPinRecuperacao = TxtConfirmarPinRecuperacao.Password.Trim();

            if (string.IsNullOrWhiteSpace(pinRecuperacao))
            {
                MostrarErro("O PIN de recuperação é obrigatório.");
                return false;
            }

            if (pinRecuperacao.Length < 4 || pinRecuperacao.Length > 6)
            {
                MostrarErro("O PIN de recuperação deve ter entre 4 e 6 dígitos.");
                return false;
            }

            // With the 4–6 length check, "1234" passes, "123" fails on length, and "12a4" fails
            // here. char.IsDigit accepts any Unicode decimal digit, not only 0–9.
            if (!pinRecuperacao.All(char.IsDigit))
            {
                MostrarErro("O PIN de recuperação deve conter apenas números.");
                return false;
            }

            if (pinRecuperacao != confirmarPinRecuperacao)
            {
                MostrarErro("Os PIN's de recuperação não coincidem.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only null selections are checked. The name field is not validated, so an empty name
        /// reaches AuthService.CriarUtilizador.
        /// </summary>
        private bool ValidarPassoConfiguracao()
        {
            if (CmbPais.SelectedItem == null)
            {
                MostrarErro(T("Msg_SelecionarPais"));
                return false;
            }

            if (CmbMoedaPrincipal.SelectedValue == null)
            {
                MostrarErro(T("Msg_SelecionarMoeda"));
                return false;
            }

            if (CmbDiaInicioCiclo.SelectedItem == null)
            {
                MostrarErro(T("Msg_SelecionarInicioCiclo"));
                return false;
            }

            return true;
        }

        private bool GuardarConfiguracao()
        {
            // The password is trimmed the same way as in ValidarPassoConta, so the stored password
            // is the one that was checked.
            string email = TxtEmail.Text.Trim();
            string password = TxtPassword.Password.Trim();
            string nome = TxtNomeUtilizador.Text.Trim();

            // The Portugal and EUR fallbacks apply only to null selections, which
            // ValidarPassoConfiguracao already rejects. The int cast likewise depends on that
            // check having passed.
            string pais = CmbPais.SelectedItem?.ToString() ?? "Portugal";
            string moedaPrincipal = CmbMoedaPrincipal.SelectedValue?.ToString() ?? "EUR";
            int diaInicioCiclo = (int)CmbDiaInicioCiclo.SelectedItem;
            string idioma = idiomaAtual;
            string pinRecuperacao = TxtPinRecuperacao.Password.Trim();

            bool criado = AuthService.CriarUtilizador(
                nome,
                email,
                password,
                pais,
                moedaPrincipal,
                diaInicioCiclo,
                idioma,
                pinRecuperacao);

            // Any false result from CriarUtilizador is reported as an existing-account message.
            if (!criado)
            {
                MostrarErro(T("ConfigInicial_MsgContaExistente"));
                return false;
            }

            UtilizadorCriado = AuthService.ValidarLogin(email, password);

            // Settings are written only after creation succeeds. They mark the first-run setup as
            // done and keep the email, cycle day and language for later starts.
            Settings.Default.EmailUtilizador = email;
            Settings.Default.ConfiguracaoInicialConcluida = true;
            Settings.Default.DiaInicioCiclo = diaInicioCiclo;
            Settings.Default.Idioma = idiomaAtual;
            Settings.Default.Save();

            return true;
        }
        /// <summary>
        /// The close button behaves like cancel on step one and opens the login window.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            var loginWindow = new LoginWindow();
            loginWindow.Show();
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the custom title bar drag the window. DragMove must run while the left button
            // is down, which this handler guarantees.
            DragMove();
        }

        private void CmbDiaInicioCiclo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CmbDiaInicioCiclo.SelectedItem is int dia)
            {
                TxtPreviewPeriodo.Text = GerarPreviewPeriodo(dia);
            }
        }

        /// <summary>
        /// Builds the period from day dia of last month to the day before dia in this month, with
        /// each end clamped to its month's length. For today in March of a non-leap year and dia
        /// 31: February has 28 days, so the start is 28/02; March has 31, so the end is 31/03 minus
        /// one day, which is 30/03. For dia 25 in May, the period is 25/04 to 24/05.
        /// </summary>
        private string GerarPreviewPeriodo(int dia)
        {
            DateTime hoje = DateTime.Today;
            DateTime inicioMesAtual = new DateTime(hoje.Year, hoje.Month, 1);
            DateTime inicioMesAnterior = inicioMesAtual.AddMonths(-1);

            int diaCorrigidoAnterior = Math.Min(dia, DateTime.DaysInMonth(inicioMesAnterior.Year, inicioMesAnterior.Month));
            int diaCorrigidoAtual = Math.Min(dia, DateTime.DaysInMonth(inicioMesAtual.Year, inicioMesAtual.Month));

            DateTime inicio = new DateTime(inicioMesAnterior.Year, inicioMesAnterior.Month, diaCorrigidoAnterior);
            DateTime fim = new DateTime(inicioMesAtual.Year, inicioMesAtual.Month, diaCorrigidoAtual).AddDays(-1);

            // The culture only affects the translated format string. The dates use a fixed
            // day/month/year pattern whose "/" takes the current thread culture's date separator.
            var cultura = new CultureInfo(idiomaAtual);

            return string.Format(
                cultura,
                T("Definicoes_PreviewPeriodoAtual"),
                inicio.ToString("dd/MM/yyyy"),
                fim.ToString("dd/MM/yyyy"));
        }

        private bool EmailValido(string email)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(
                email,
                @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        private void MostrarErro(string mensagem)
        {
            // The message stays visible until AtualizarPasso hides it on the next step change or
            // language switch.
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        private void CarregarPaises()
        {
            // The names are plain Portuguese strings, and GuardarConfiguracao stores the selected
            // one exactly as written here.
            var paises = new List<string>
            {
                "Portugal",
                "Brasil",
                "Angola",
                "Moçambique",
                "Cabo Verde",
                "Guiné-Bissau",
                "São Tomé e Príncipe",
                "Timor-Leste",
                "Espanha",
                "França",
                "Alemanha",
                "Suíça",
                "Luxemburgo",
                "Reino Unido",
                "Estados Unidos",
                "Canadá"
            };

            CmbPais.ItemsSource = paises;
            CmbPais.SelectedItem = "Portugal";
        }

        private void CarregarMoedas()
        {
            var moedas = MoedaItem.Disponiveis;

            CmbMoedaPrincipal.ItemsSource = moedas;
            // Preselects by value, and "EUR" is also the fallback used in GuardarConfiguracao.
            CmbMoedaPrincipal.SelectedValue = "EUR";
        }

        private void BtnIdiomaPT_Click(object sender, RoutedEventArgs e)
        {
            // Switching language re-renders the current step without losing entered values.
            AplicarIdioma("pt-PT");
        }

        private void BtnIdiomaEN_Click(object sender, RoutedEventArgs e)
        {
            AplicarIdioma("en-GB");
        }
    }
}
