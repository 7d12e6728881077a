/*
 * Runs the desktop side of pairing a phone with a local sync server hosted by MobileSyncService.
 * The constructor passes the optional dashboard, responsibilities and proof-upload delegates to
 * the service, subscribes to its client-connected event and shows the stopped state. Starting the
 * service fills the code, the test links and a QR code; a connected client switches the panels
 * through a Dispatcher call. Stopping or closing awaits PararAsync. The Closing handler cancels
 * the first close while the service is active and closes again afterwards, and the
 * encerramentoEmCurso flag lets that second close go through.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Models.Mobile;
using GestaoFinanceira.Mobile.Models;
using GestaoFinanceira.Services;
using Microsoft.AspNetCore.Http;
using QRCoder;
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GestaoFinanceira
{
    public partial class MobileSyncWindow : Window
    {
        private readonly Utilizador utilizador;
        private readonly MobileSyncService mobileSyncService;

        /// <summary>
        /// Set once shutdown begins, so the Close() issued after PararAsync goes straight through
        /// instead of cancelling again.
        /// </summary>
        private bool encerramentoEmCurso = false;

        /// <summary>
        /// The three delegates may be null and are handed to the service unchanged.
        /// </summary>
        public MobileSyncWindow(Utilizador utilizadorAtual, Func<MobileDashboardDto>? obterDashboard = null, Func<MobileResponsabilidadesResponseDto>? obterResponsabilidades = null, Func<int, IFormFile, Task<MobileAcaoResponseDto>>? anexarComprovativoDespesa = null)
        {
            InitializeComponent();

            utilizador = utilizadorAtual;
            mobileSyncService = new MobileSyncService(
                obterDashboard,
                obterResponsabilidades,
                anexarComprovativoDespesa);
            // Subscribes before any start, so a connection can never be missed; the handler runs
            // on whatever thread the service raises it from.
            mobileSyncService.ClienteLigado += MobileSyncService_ClienteLigado;

            AppIconService.Aplicar(this);
            AplicarTextosTraduzidos();
            // The window always opens in the stopped state, with only Iniciar enabled.
            AtualizarEstadoParado();
            this.Closing += MobileSyncWindow_Closing;
        }

        private void MostrarEstadoTelemovelLigado(string ipCliente)
        {
            PainelAguardarLigacao.Visibility = Visibility.Collapsed;
            PainelTelemovelLigado.Visibility = Visibility.Visible;
            // A blank IP falls back to the generic connected text, so the device field is never
            // empty.
            TxtLigadoIp.Text = string.IsNullOrWhiteSpace(ipCliente)
                ? TraducaoService.Texto("MobileSync_Estado_TelemovelLigado")
                : ipCliente;

            TxtEstado.Text = string.IsNullOrWhiteSpace(ipCliente)
                ? TraducaoService.Texto("MobileSync_Estado_TelemovelLigado")
                : string.Format(AppCulture.CulturaAtual, TraducaoService.Texto("MobileSync_Estado_TelemovelLigadoComIp"), ipCliente);
            // Green marks the connected state, blue waiting, orange stopping and red stopped or
            // error.
            TxtEstado.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#16A34A"));
        }

        private void MostrarEstadoAguardarLigacao()
        {
            PainelAguardarLigacao.Visibility = Visibility.Visible;
            PainelTelemovelLigado.Visibility = Visibility.Collapsed;
        }

        private void MostrarQrCodeLigacao()
        {
            string tokenSeguro = mobileSyncService.Token;
            string redeAtual = "local_wifi";
            // Serialised with the property names exactly as written; the expiry is local time plus
            // five minutes in round-trip "O" format, and the network label is fixed.
            var conteudoQr = new
            {
                servidor = "GestaoFinanceira",
                rede = redeAtual,
                endpoint = mobileSyncService.IpLocal,
                porta = mobileSyncService.Porta,
                tokenSeguro,
                validoAte = DateTime.Now.AddMinutes(5).ToString("O")
            };

            string json = JsonSerializer.Serialize(conteudoQr);
            BitmapImage imagemQr = GerarImagemQrCode(json);

            ImgQrCode.Source = imagemQr;
            ImgQrCode.Visibility = Visibility.Visible;
            TxtQrPlaceholder.Visibility = Visibility.Collapsed;
        }

        private BitmapImage GerarImagemQrCode(string conteudo)
        {
            using var gerador = new QRCodeGenerator();
            // Error-correction level Q trades some capacity for resilience to damage in the
            // printed or on-screen code.
            using var dados = gerador.CreateQrCode(conteudo, QRCodeGenerator.ECCLevel.Q);
            using var qrCode = new PngByteQRCode(dados);
            // 20 pixels per QR module, with the quiet-zone border drawn.
            byte[] imagem = qrCode.GetGraphic(20, true);

            using var ms = new MemoryStream(imagem);

            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole image during EndInit, which is required because the
            // MemoryStream is disposed when the method returns.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = ms;
            bitmap.EndInit();
            // Freezing makes the bitmap immutable and usable from any thread.
            bitmap.Freeze();

            return bitmap;
        }

        private void MobileSyncService_ClienteLigado(string ipCliente)
        {
            // Invoke marshals the UI updates onto the window's thread and blocks the service's
            // thread until they finish.
            Dispatcher.Invoke(() =>
            {
                TxtEstado.Text = string.IsNullOrWhiteSpace(ipCliente)
                    ? TraducaoService.Texto("MobileSync_Estado_TelemovelLigado")
                    : string.Format(AppCulture.CulturaAtual, TraducaoService.Texto("MobileSync_Estado_TelemovelLigadoComIp"), ipCliente);
                TxtEstado.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#16A34A"));
                // Replaces the placeholder text; it is only visible if the QR image is collapsed.
                TxtQrPlaceholder.Text = "✓";
                MostrarEstadoTelemovelLigado(ipCliente);
            });
        }

        private async void MobileSyncWindow_Closing(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            if (encerramentoEmCurso)
            {
                return;
            }

            // With the service inactive, the close is left to proceed normally.
            if (!mobileSyncService.EstaAtivo)
            {
                return;
            }

            // Se o serviço mobile estiver ativo, fecha-o de forma controlada antes de encerrar a janela.
            e.Cancel = true;
            encerramentoEmCurso = true;

            // Disabling the buttons stops a start, stop or second close from running while the
            // shutdown is awaited.
            BtnFechar.IsEnabled = false;
            BtnParar.IsEnabled = false;
            BtnIniciar.IsEnabled = false;

            await mobileSyncService.PararAsync();

            this.Close();
        }

        private void AplicarTextosTraduzidos()
        {
            this.Title = TraducaoService.Texto("MobileSync_Titulo");
            TxtTituloJanela.Text = TraducaoService.Texto("MobileSync_Titulo");

            TxtTitulo.Text = TraducaoService.Texto("MobileSync_Subtitulo");
            TxtSubtitulo.Text = TraducaoService.Texto("MobileSync_Janela_Subtitulo");

            TxtComoFuncionaTitulo.Text = TraducaoService.Texto("MobileSync_ComoFunciona_Titulo");
            TxtPasso1.Text = TraducaoService.Texto("MobileSync_Passo1");
            TxtPasso2.Text = TraducaoService.Texto("MobileSync_Passo2");
            TxtPasso3.Text = TraducaoService.Texto("MobileSync_Passo3");
            TxtPasso4.Text = TraducaoService.Texto("MobileSync_Passo4");

            TxtSegurancaTitulo.Text = TraducaoService.Texto("MobileSync_Seguranca_Titulo");
            TxtSegurancaDescricao.Text = TraducaoService.Texto("MobileSync_Seguranca_Descricao");

            TxtCodigoLigacaoTitulo.Text = TraducaoService.Texto("MobileSync_CodigoLigacao_Titulo");
            TxtEstadoTitulo.Text = TraducaoService.Texto("MobileSync_Estado_Titulo");
            TxtNotaRodape.Text = TraducaoService.Texto("MobileSync_NotaRodape");

            BtnIniciar.Content = TraducaoService.Texto("MobileSync_Btn_Iniciar");
            BtnParar.Content = TraducaoService.Texto("MobileSync_Btn_Parar");
            BtnFechar.Content = TraducaoService.Texto("Btn_Close_Window");

            TxtLigadoTitulo.Text = TraducaoService.Texto("MobileSync_Ligado_Titulo");
            TxtLigadoDescricao.Text = TraducaoService.Texto("MobileSync_Ligado_Descricao");
            TxtLigadoDispositivoTitulo.Text = TraducaoService.Texto("MobileSync_Ligado_Dispositivo");
            TxtLigadoNota.Text = TraducaoService.Texto("MobileSync_Ligado_Nota");

            BtnCopiarLinkTelemovel.Content = TraducaoService.Texto("MobileSync_Btn_CopiarLink");
        }

        /// <summary>
        /// Iniciar runs synchronously; if it throws, the buttons are left untouched (Iniciar stays
        /// enabled), so the user can retry.
        /// </summary>
        private void BtnIniciar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                mobileSyncService.Iniciar();

                MostrarEstadoAguardarLigacao();
                TxtCodigoLigacao.Text = mobileSyncService.CodigoLigacao;
                TxtEstado.Text = TraducaoService.Texto("MobileSync_Estado_AguardarLigacao");
                TxtEstado.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2563EB"));

                // Builds a localhost ping URL with the token as a query parameter, for testing
                // from the PC itself.
                TxtLinkPc.Text = $"http://localhost:{mobileSyncService.Porta}/api/mobile/ping?token={mobileSyncService.Token}";
                TxtLinkTelemovel.Text = mobileSyncService.UrlTeste;
                MostrarQrCodeLigacao();

                TxtLinkPcTitulo.Visibility = Visibility.Visible;
                TxtLinkPc.Visibility = Visibility.Visible;
                TxtLinkTelemovelTitulo.Visibility = Visibility.Visible;
                TxtLinkTelemovel.Visibility = Visibility.Visible;

                BtnIniciar.IsEnabled = false;
                BtnParar.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // The exception's type name and message go into both the status text and the
                // message box.
                string mensagemErro = $"{TraducaoService.Texto("MobileSync_Estado_ErroIniciar")}\n\n{ex.GetType().Name}\n{ex.Message}";
                TxtEstado.Text = mensagemErro;
                TxtEstado.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DC2626"));

                MessageBox.Show(
                    mensagemErro,
                    TraducaoService.Texto("MobileSync_Titulo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Iniciar is already disabled from the start, so all three buttons are inactive while the
        /// stop is awaited.
        /// </summary>
        private async void BtnParar_Click(object sender, RoutedEventArgs e)
        {
            BtnParar.IsEnabled = false;
            BtnFechar.IsEnabled = false;

            TxtEstado.Text = TraducaoService.Texto("MobileSync_Estado_AEncerrar");
            TxtEstado.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#EA580C"));

            await mobileSyncService.PararAsync();

            // Resetting to the stopped state is what re-enables Iniciar.
            AtualizarEstadoParado();
            BtnFechar.IsEnabled = true;
        }

        /// <summary>
        /// Shared by the constructor and BtnParar; it clears the code, QR, links and IP and
        /// restores the waiting panel.
        /// </summary>
        private void AtualizarEstadoParado()
        {
            TxtCodigoLigacao.Text = "-----";
            ImgQrCode.Source = null;
            ImgQrCode.Visibility = Visibility.Collapsed;
            TxtQrPlaceholder.Visibility = Visibility.Visible;
            TxtQrPlaceholder.Text = "QR Code";

            TxtEstado.Text = TraducaoService.Texto("MobileSync_Estado_ServidorParado");
            TxtEstado.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DC2626"));

            TxtLinkPc.Text = "";
            TxtLinkTelemovel.Text = "";
            TxtLinkPcTitulo.Visibility = Visibility.Collapsed;
            TxtLinkPc.Visibility = Visibility.Collapsed;
            TxtLinkTelemovelTitulo.Visibility = Visibility.Collapsed;
            TxtLinkTelemovel.Visibility = Visibility.Collapsed;

            PainelAguardarLigacao.Visibility = Visibility.Visible;
            PainelTelemovelLigado.Visibility = Visibility.Collapsed;

            TxtLigadoIp.Text = "-";
            BtnIniciar.IsEnabled = true;
            BtnParar.IsEnabled = false;
        }

        private void BtnCopiarLinkTelemovel_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is copied before the service has produced a test URL.
            if (string.IsNullOrWhiteSpace(mobileSyncService.UrlTeste))
            {
                return;
            }

            Clipboard.SetText(mobileSyncService.UrlTeste);
        }

        private async void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            BtnFechar.IsEnabled = false;
            BtnParar.IsEnabled = false;
            BtnIniciar.IsEnabled = false;

            // Stops the service before Close(); the Closing handler still runs its own EstaAtivo
            // check afterwards.
            await mobileSyncService.PararAsync();

            this.Close();
        }
        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2) return; // opcional: impedir maximizar
            // DragMove is only valid while the left button is held, which this handler guarantees;
            // a double-click returns without dragging.
            this.DragMove();
        }
    }
}
