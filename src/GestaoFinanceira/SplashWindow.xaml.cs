/*
 * Runs the application's startup sequence once the splash window has loaded. It prepares the
 * database on a background thread and re-reads the saved settings. It then opens the main window
 * for a remembered user, or the login window otherwise, and closes itself. Between steps it moves
 * a progress bar and a status text on the UI thread. Any exception shows an error box and shuts
 * the application down.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Services;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace GestaoFinanceira
{
    public partial class SplashWindow : Window
    {
        private readonly Stopwatch startupWatch = Stopwatch.StartNew();

        public SplashWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            // The startup work is started from Loaded rather than from the constructor, so the
            // progress updates land on a window that is already shown.
            Loaded += SplashWindow_Loaded;
        }

        /// <summary>
        /// This is an async void event handler, so any failure must be handled inside
        /// IniciarAplicacaoAsync; its catch block covers every step.
        /// </summary>
        private async void SplashWindow_Loaded(object sender, RoutedEventArgs e)
        {
            await IniciarAplicacaoAsync();
        }

        private async Task IniciarAplicacaoAsync()
        {
            try
            {
                LogStartup("Splash carregado");

                AtualizarProgresso(5, "A iniciar aplicação...");

                // Pequena pausa visual para o splash aparecer sem travar.
                await Task.Delay(80);

                AtualizarProgresso(15, "A preparar base de dados...");
                LogStartup("Antes de inicializar base de dados");

                // Inicialização pesada em background thread.
                await Task.Run(() =>
                {
                    DatabaseService.InicializarBaseDeDados();
                    DatabaseService.CriarTabelaPreferenciasUtilizador();
                });

                LogStartup("Depois de inicializar base de dados");

                AtualizarProgresso(35, "A carregar preferências...");
                await Task.Delay(60);

                // Reload discards the in-memory setting values and reads the persisted ones again
                // before the session flags are checked.
                Properties.Settings.Default.Reload();

                bool manterSessao = Properties.Settings.Default.ManterSessaoIniciada;
                // A null saved email becomes an empty string, so the check below needs both the
                // keep-session flag and a non-blank email.
                string emailGuardado = Properties.Settings.Default.EmailUtilizador ?? "";

                AtualizarProgresso(50, "A verificar sessão...");
                LogStartup("Preferências carregadas");

                if (manterSessao && !string.IsNullOrWhiteSpace(emailGuardado))
                {
                    AtualizarProgresso(65, "A carregar utilizador...");
                    LogStartup("Antes de obter utilizador");

                    Models.Utilizador? utilizadorGuardado = await Task.Run(() =>
                        Services.AuthService.ObterUtilizadorPorEmail(emailGuardado));

                    LogStartup("Depois de obter utilizador");

                    // If no user matches the saved email, execution falls through to the login
                    // path, even though keeping the session was requested.
                    if (utilizadorGuardado != null)
                    {
                        // The language is set before the main window is built, and falls back to
                        // "pt-PT" when the user has none stored.
                        TraducaoService.DefinirIdioma(utilizadorGuardado.Idioma ?? "pt-PT");

                        AtualizarProgresso(80, "A preparar interface...");
                        LogStartup("Antes de criar MainWindow");

                        MainWindow mainWindow = new MainWindow(utilizadorGuardado);

                        LogStartup("Depois de criar MainWindow");

                        AtualizarProgresso(100, "Pronto");

                        // The new window is shown before the splash closes. Under WPF's default
                        // shutdown mode, closing the only open window first would end the
                        // application.
                        mainWindow.Show();
                        this.Close();
                        return;
                    }
                }

                AtualizarProgresso(85, "A abrir login...");
                LogStartup("Antes de criar LoginWindow");

                LoginWindow loginWindow = new LoginWindow();

                LogStartup("Depois de criar LoginWindow");

                AtualizarProgresso(100, "Pronto");

                loginWindow.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                LogStartup("Erro no arranque: " + ex.Message);

                MessageBox.Show(
                    "Não foi possível iniciar a aplicação.\n\n" + ex.Message,
                    "Erro ao iniciar",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                // After a startup error the application ends instead of leaving the splash open.
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Callers pass fixed percentages. A remembered session goes 5, 15, 35, 50, 65, 80, 100,
        /// while the login path goes 5, 15, 35, 50, then 85 and 100.
        /// </summary>
        private void AtualizarProgresso(int valor, string estado)
        {
            ProgressCarga.Value = valor;
            TxtPercentagem.Text = $"{valor}%";
            TxtEstado.Text = estado;
        }

        private void LogStartup(string etapa)
        {
            // Mantido vazio intencionalmente.
            // Não cria base de dados.
            // Não grava logs.
        }
    }
}
