/*
 * Installs three process-wide exception hooks before normal startup runs: UI-thread, AppDomain and
 * unobserved task exceptions. Each hook passes the exception to GravarErro, which writes its full
 * text to a timestamped file under the local application data folder. Only the UI-thread hook also
 * shows a message box and marks the exception handled, so only there does the application keep
 * running.
 */
using System;
using System.Windows;
using System.IO;
using System.Threading.Tasks;

namespace GestaoFinanceira
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            // ExceptionObject is typed as object, so a thrown value that is not an Exception is
            // skipped and never logged.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            base.OnStartup(e);
        }

        private void App_DispatcherUnhandledException(
            object sender,
            System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            GravarErro(e.Exception);

            MessageBox.Show(
                "Ocorreu um erro inesperado ao iniciar a aplicação.\n\n"
                + e.Exception.Message
                + "\n\nFoi criado um ficheiro de erro na pasta da aplicação.",
                "Erro inesperado",
                MessageBoxButton.OK,
                MessageBoxImage.Error);

            // Marking the exception handled stops the dispatcher from terminating the application
            // after the message box closes.
            e.Handled = true;
        }

        private void CurrentDomain_UnhandledException(
            object sender,
            UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                GravarErro(ex);
            }
        }

        private void TaskScheduler_UnobservedTaskException(
            object? sender,
            UnobservedTaskExceptionEventArgs e)
        {
            GravarErro(e.Exception);
            // Marking the exception observed stops it from escalating when the task is finalized.
            e.SetObserved();
        }

        private static void GravarErro(Exception ex)
        {
            try
            {
                string pastaLogs = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "GestaoFinanceira",
                    "Logs");

                // Creating a folder that already exists does nothing, so this is safe to repeat on
                // every error.
                Directory.CreateDirectory(pastaLogs);

                // The timestamp has one-second resolution, so two errors in the same second write
                // to the same file and the later one replaces the earlier.
                string ficheiro = Path.Combine(
                    pastaLogs,
                    $"erro_{DateTime.Now:yyyyMMdd_HHmmss}.txt");

                File.WriteAllText(ficheiro, ex.ToString());
            }
            catch
            {
                // Se até o log falhar, não tentamos abrir outra MessageBox para evitar loop.
            }
        }
    }
}
