/*
 * Drives a password-recovery dialog that waits for a pause in typing the email, then asks
 * AuthService for that account's recovery state and shows the matching recovery path. Each edit of
 * the email box stops the timer, resets the form and restarts a 600 ms wait. The tick runs the
 * lookup off the UI thread and keeps the result in estadoContaAtual. That stored state controls
 * which panels are visible, and on submit it picks either the existing-PIN route or the route that
 * creates a new PIN. A successful change shows a confirmation dialog, then closes with
 * DialogResult true.
 */
using GestaoFinanceira.Resources;
using GestaoFinanceira.Services;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace GestaoFinanceira;

public partial class RecuperarPasswordWindow : Window
{
    /// <summary>
    /// Language code read from settings in the constructor, falling back to pt-PT when the setting
    /// is blank.
    /// </summary>
    private string idiomaAtual = "pt-PT";

    /// <summary>
    /// Last lookup result; anything other than ExisteSemPin sends the submit through the
    /// existing-PIN route.
    /// </summary>
    private AuthService.EstadoRecuperacaoConta estadoContaAtual = AuthService.EstadoRecuperacaoConta.EmailVazio;

    /// <summary>
    /// Debounce timer: a lookup runs only after 600 ms with no further edits to the email box.
    /// </summary>
    private readonly DispatcherTimer emailTimer;

    public RecuperarPasswordWindow()
    {
        InitializeComponent();
        AppIconService.Aplicar(this);

        idiomaAtual = Properties.Settings.Default.Idioma;

        if (string.IsNullOrWhiteSpace(idiomaAtual))
        {
            idiomaAtual = "pt-PT";
        }

        // Done before AplicarTraducoes, which reads the Traducao texts.
        TraducaoService.DefinirIdioma(idiomaAtual);

        emailTimer = new DispatcherTimer
        {
            Interval = TimeSpan.FromMilliseconds(600)
        };

        emailTimer.Tick += EmailTimer_Tick;

        AplicarTraducoes();
        // Starts with every status icon and panel hidden and the submit button disabled.
        LimparEstadoEmail();
    }

    private void AplicarTraducoes()
    {
        Title = Traducao.RecuperarPassword_TituloJanela;
        TxtTituloJanela.Text = Traducao.RecuperarPassword_TituloJanela;
        TxtTitulo.Text = Traducao.RecuperarPassword_Titulo;
        TxtSubtitulo.Text = Traducao.RecuperarPassword_SubtituloAuto;

        TxtLabelEmail.Text = Traducao.RecuperarPassword_Email;
        TxtLabelPin.Text = Traducao.RecuperarPassword_Pin;

        TxtLabelNovaPassword.Text = Traducao.RecuperarPassword_NovaPassword;
        TxtLabelConfirmarNovaPassword.Text = Traducao.RecuperarPassword_ConfirmarNovaPassword;

        TxtLabelNovoPin.Text = Traducao.RecuperarPassword_CriarPin;
        TxtLabelConfirmarNovoPin.Text = Traducao.RecuperarPassword_ConfirmarPin;

        TxtAvisoContaAntiga.Text = Traducao.RecuperarPassword_AvisoContaAntiga;

        BtnCancelar.Content = Traducao.Btn_Cancelar;
        BtnAlterar.Content = Traducao.RecuperarPassword_BtnAlterar;
    }

    private void TxtEmail_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
    {
        // Stopping on every keystroke restarts the wait, so typing six characters quickly triggers
        // one lookup, not six.
        emailTimer.Stop();
        LimparEstadoEmail();

        // Whitespace-only input leaves the form cleared, with no spinner and no timer running.
        if (string.IsNullOrWhiteSpace(TxtEmail.Text.Trim()))
        {
            return;
        }

        EmailStatusLoading.Visibility = Visibility.Visible;
        emailTimer.Start();
    }

    private async void EmailTimer_Tick(object? sender, EventArgs e)
    {
        // Stopped first so each pause in typing produces exactly one lookup.
        emailTimer.Stop();

        string email = TxtEmail.Text.Trim();

        if (string.IsNullOrWhiteSpace(email))
        {
            LimparEstadoEmail();
            return;
        }

        // The lookup runs on the thread pool so the window stays responsive; the await resumes on
        // the UI thread, where the controls below are updated.
        AuthService.EstadoRecuperacaoConta estado =
            await Task.Run(() => AuthService.ObterEstadoRecuperacaoConta(email));

        // Kept for BtnAlterar_Click, which uses it to choose the recovery route.
        estadoContaAtual = estado;

        EmailStatusLoading.Visibility = Visibility.Collapsed;

        switch (estadoContaAtual)
        {
            case AuthService.EstadoRecuperacaoConta.ExisteComPin:
                MostrarEstadoContaComPin();
                break;

            case AuthService.EstadoRecuperacaoConta.ExisteSemPin:
                MostrarEstadoContaSemPin();
                break;

            case AuthService.EstadoRecuperacaoConta.NaoExiste:
                MostrarEstadoEmailNaoExiste();
                break;

            // EmailVazio or any unexpected value resets the form and disables submit.
            default:
                LimparEstadoEmail();
                break;
        }
    }

    /// <summary>
    /// Account with a PIN: only the PIN field is shown.
    /// </summary>
    private void MostrarEstadoContaComPin()
    {
        EmailStatusOk.Visibility = Visibility.Visible;
        EmailStatusErro.Visibility = Visibility.Collapsed;
        EmailStatusLoading.Visibility = Visibility.Collapsed;

        TxtEstadoEmail.Text = "";
        TxtEstadoEmail.Visibility = Visibility.Collapsed;

        PainelPinExistente.Visibility = Visibility.Visible;
        PainelContaAntigaAviso.Visibility = Visibility.Collapsed;
        PainelCriarPin.Visibility = Visibility.Collapsed;

        BtnAlterar.IsEnabled = true;
    }

    /// <summary>
    /// Account without a PIN: shows the warning and the new-PIN fields instead of the PIN box.
    /// </summary>
    private void MostrarEstadoContaSemPin()
    {
        EmailStatusOk.Visibility = Visibility.Visible;
        EmailStatusErro.Visibility = Visibility.Collapsed;
        EmailStatusLoading.Visibility = Visibility.Collapsed;

        TxtEstadoEmail.Text = "";
        TxtEstadoEmail.Visibility = Visibility.Collapsed;

        PainelPinExistente.Visibility = Visibility.Collapsed;
        PainelContaAntigaAviso.Visibility = Visibility.Visible;
        PainelCriarPin.Visibility = Visibility.Visible;

        BtnAlterar.IsEnabled = true;
    }

    /// <summary>
    /// Unknown email: shows the error text and disables submit.
    /// </summary>
    private void MostrarEstadoEmailNaoExiste()
    {
        EmailStatusOk.Visibility = Visibility.Collapsed;
        EmailStatusErro.Visibility = Visibility.Visible;
        EmailStatusLoading.Visibility = Visibility.Collapsed;

        TxtEstadoEmail.Text = Traducao.RecuperarPassword_EmailNaoExiste;
        TxtEstadoEmail.Visibility = Visibility.Visible;

        PainelPinExistente.Visibility = Visibility.Collapsed;
        PainelContaAntigaAviso.Visibility = Visibility.Collapsed;
        PainelCriarPin.Visibility = Visibility.Collapsed;

        BtnAlterar.IsEnabled = false;
    }

    /// <summary>
    /// Also resets estadoContaAtual, so an old lookup result cannot pick the route after the email
    /// changes.
    /// </summary>
    private void LimparEstadoEmail()
    {
        estadoContaAtual = AuthService.EstadoRecuperacaoConta.EmailVazio;

        EmailStatusLoading.Visibility = Visibility.Collapsed;
        EmailStatusOk.Visibility = Visibility.Collapsed;
        EmailStatusErro.Visibility = Visibility.Collapsed;

        TxtEstadoEmail.Text = "";
        TxtEstadoEmail.Visibility = Visibility.Collapsed;

        TxtMensagem.Text = "";
        TxtMensagem.Visibility = Visibility.Collapsed;

        PainelPinExistente.Visibility = Visibility.Collapsed;
        PainelContaAntigaAviso.Visibility = Visibility.Collapsed;
        PainelCriarPin.Visibility = Visibility.Collapsed;

        BtnAlterar.IsEnabled = false;
    }

    private void BtnAlterar_Click(object sender, RoutedEventArgs e)
    {
        TxtMensagem.Visibility = Visibility.Collapsed;

        string email = TxtEmail.Text.Trim();
        string pin = TxtPin.Password.Trim();
        string password = TxtNovaPassword.Password.Trim();
        string confirmar = TxtConfirmarNovaPassword.Password.Trim();

        // Both values are trimmed first, so "abc " and "abc" count as equal.
        if (password != confirmar)
        {
            MostrarMensagem(Traducao.Msg_PalavraPasseNaoCoincidem, true);
            return;
        }

        string mensagem;
        // The button is enabled only after an ExisteComPin or ExisteSemPin result. ExisteSemPin
        // passes the new PIN and its confirmation to RecuperarContaAntigaSemPin; otherwise the
        // typed PIN goes to RecuperarPasswordComPin.
        bool alterado = estadoContaAtual == AuthService.EstadoRecuperacaoConta.ExisteSemPin
            ? AuthService.RecuperarContaAntigaSemPin(
                email,
                password,
                confirmar,
                TxtNovoPin.Password.Trim(),
                TxtConfirmarNovoPin.Password.Trim(),
                out mensagem)
            : AuthService.RecuperarPasswordComPin(
                email,
                pin,
                password,
                out mensagem);

        if (!alterado)
        {
            // The failure text comes from AuthService through the out parameter.
            MostrarMensagem(mensagem, true);
            return;
        }

        MensagemAppWindow janelaFeedback = new(
            Traducao.RecuperarPassword_TituloSucesso,
            Traducao.RecuperarPassword_MensagemSucesso,
            TipoMensagemApp.Sucesso,
            Traducao.Btn_Concluir)
        {
            Owner = this
        };

        // Modal, so this window closes only after the confirmation is dismissed.
        janelaFeedback.ShowDialog();

        // Tells the caller of ShowDialog that the password was changed.
        DialogResult = true;
        Close();
    }

    private void MostrarMensagem(string mensagem, bool erro)
    {
        TxtMensagem.Text = mensagem;
        // Red marks an error and green anything else.
        TxtMensagem.Foreground = erro ? Brushes.Red : Brushes.Green;
        TxtMensagem.Visibility = Visibility.Visible;
    }

    private void BtnCancelar_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
        Close();
    }

    private void BtnFechar_Click(object sender, RoutedEventArgs e)
    {
        // Closes without setting DialogResult, so a ShowDialog caller gets false, the same as
        // Cancelar.
        Close();
    }

    private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Lets the custom title bar move the window; DragMove needs the left button held down,
        // which this event guarantees.
        DragMove();
    }
}
