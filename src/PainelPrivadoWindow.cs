/*
 * Edits the application-wide settings held by AppConfigService through a form of text boxes and
 * check boxes. On construction the form is filled from ObterConfig. Saving reads every control
 * back into that same settings object, trims the text, and writes it with GuardarConfig. Resetting
 * asks for confirmation, restores the defaults in storage, and reloads the form. After either
 * succeeds, ConfiguracaoAlterada fires so other windows can refresh, and MostrarMensagem reports
 * the outcome on a coloured status line.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class PainelPrivadoWindow : Window
    {
        /// <summary>
        /// Raised only after a save or reset has completed without throwing; the ?. call means no
        /// subscriber is required.
        /// </summary>
        public event Action? ConfiguracaoAlterada;

        public PainelPrivadoWindow()
        {
            // InitializeComponent must run first because it creates the named controls that
            // CarregarConfig writes into.
            InitializeComponent();
            AppIconService.Aplicar(this);
            CarregarConfig();
        }

        /// <summary>
        /// Copies each stored setting into its control, which also discards unsaved edits when
        /// called after a reset, and ends with a success status.
        /// </summary>
        private void CarregarConfig()
        {
            var config = AppConfigService.ObterConfig();

            TxtNomeApp.Text = config.NomeApp;
            // A versão é gerida apenas pelo ficheiro .csproj. Este painel mostra-a em modo leitura.
            TxtNomeCurto.Text = config.NomeCurto;
            // The version comes from AppInfo, not from the settings object, and the box is made
            // non-editable, skipped by Tab and given an arrow cursor so it does not look like an
            // input.
            TxtVersaoDisplay.Text = AppInfo.VersaoDisplay;
            TxtVersaoDisplay.IsReadOnly = true;
            TxtVersaoDisplay.IsTabStop = false;
            TxtVersaoDisplay.Cursor = Cursors.Arrow;
            TxtVersaoDisplay.ToolTip = "A versão vem do ficheiro .csproj e não pode ser alterada aqui.";
            TxtAutor.Text = config.Autor;
            TxtCopyright.Text = config.Copyright;

            TxtResumoApp.Text = config.ResumoApp;
            TxtDescricaoApp.Text = config.DescricaoApp;

            TxtLinkAvaliacao.Text = config.LinkAvaliacao;
            TxtLinkSiteOficial.Text = config.LinkSiteOficial;
            TxtLinkApoio.Text = config.LinkApoio;
            TxtLinkAtualizacao.Text = config.LinkAtualizacao;
            TxtLinkSuporte.Text = config.LinkSuporte;
            TxtEmailSuporte.Text = config.EmailSuporte;

            TxtTermosUso.Text = config.TextoTermosUso;
            TxtPoliticaPrivacidade.Text = config.TextoPoliticaPrivacidade;

            ChkAtualizacoesAtivas.IsChecked = config.AtualizacoesAtivas;
            ChkMostrarBadgeAtualizacaoManual.IsChecked = config.MostrarBadgeAtualizacaoManual;
            TxtUltimaVersaoDisponivel.Text = config.UltimaVersaoDisponivel;
            TxtNotasAtualizacao.Text = config.NotasAtualizacao;

            ChkMostrarMensagemGlobal.IsChecked = config.MostrarMensagemGlobal;
            TxtMensagemGlobalTitulo.Text = config.MensagemGlobalTitulo;
            TxtMensagemGlobalTexto.Text = config.MensagemGlobalTexto;

            ChkModoManutencao.IsChecked = config.ModoManutencao;
            ChkPermitirExportacaoBackup.IsChecked = config.PermitirExportacaoBackup;
            ChkPermitirImportacaoBackup.IsChecked = config.PermitirImportacaoBackup;
            ChkPermitirEliminarDadosFinanceiros.IsChecked = config.PermitirEliminarDadosFinanceiros;
            // The settings file path is shown for reference only; saving never reads it back.
            TxtCaminhoConfig.Text = AppConfigService.ObterCaminhoFicheiro();

            MostrarMensagem("Configuração carregada.", false);
        }

        /// <summary>
        /// Starts from the stored settings and overwrites only the fields this form edits, so any
        /// other properties keep their stored values.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var config = AppConfigService.ObterConfig();

                // Trimming means a field holding only spaces is stored as an empty string.
                config.NomeApp = TxtNomeApp.Text.Trim();
                config.NomeCurto = TxtNomeCurto.Text.Trim();
                // Versão apenas para visualização; alterar o backend é feito no .csproj do projeto.
                config.VersaoDisplay = AppInfo.VersaoDisplay;
                config.Autor = TxtAutor.Text.Trim();
                config.Copyright = TxtCopyright.Text.Trim();

                config.ResumoApp = TxtResumoApp.Text.Trim();
                config.DescricaoApp = TxtDescricaoApp.Text.Trim();

                config.LinkAvaliacao = TxtLinkAvaliacao.Text.Trim();
                config.LinkSiteOficial = TxtLinkSiteOficial.Text.Trim();
                config.LinkApoio = TxtLinkApoio.Text.Trim();
                config.LinkAtualizacao = TxtLinkAtualizacao.Text.Trim();
                config.LinkSuporte = TxtLinkSuporte.Text.Trim();
                config.EmailSuporte = TxtEmailSuporte.Text.Trim();

                config.TextoTermosUso = TxtTermosUso.Text.Trim();
                config.TextoPoliticaPrivacidade = TxtPoliticaPrivacidade.Text.Trim();

                // IsChecked is a nullable bool, so comparing with true turns both unchecked
                // (false) and indeterminate (null) into false.
                config.AtualizacoesAtivas = ChkAtualizacoesAtivas.IsChecked == true;
                config.MostrarBadgeAtualizacaoManual = ChkMostrarBadgeAtualizacaoManual.IsChecked == true;

                config.UltimaVersaoDisponivel = TxtUltimaVersaoDisponivel.Text.Trim();
                config.NotasAtualizacao = TxtNotasAtualizacao.Text.Trim();

                config.MostrarMensagemGlobal = ChkMostrarMensagemGlobal.IsChecked == true;
                config.MensagemGlobalTitulo = TxtMensagemGlobalTitulo.Text.Trim();
                config.MensagemGlobalTexto = TxtMensagemGlobalTexto.Text.Trim();

                config.ModoManutencao = ChkModoManutencao.IsChecked == true;
                config.PermitirExportacaoBackup = ChkPermitirExportacaoBackup.IsChecked == true;
                config.PermitirImportacaoBackup = ChkPermitirImportacaoBackup.IsChecked == true;
                config.PermitirEliminarDadosFinanceiros = ChkPermitirEliminarDadosFinanceiros.IsChecked == true;

                // The event fires only once the write has returned; if GuardarConfig throws,
                // control jumps to the catch block and subscribers are not notified.
                AppConfigService.GuardarConfig(config);
                ConfiguracaoAlterada?.Invoke();

                MostrarMensagem("Alterações guardadas com sucesso.", false);

                MessageBox.Show(
                    "Alterações guardadas com sucesso.\n\n" +
                    "Algumas alterações podem precisar de reiniciar a aplicação para ficarem visíveis em todo o lado.",
                    "Painel privado",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // The form keeps the edited values, so the user can correct them and save again;
                // the exception text is shown as is.
                MostrarMensagem("Erro ao guardar alterações.", true);

                MessageBox.Show(
                    "Erro ao guardar configurações:\n\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnReporPadrao_Click(object sender, RoutedEventArgs e)
        {
            // Any answer other than Yes, including closing the dialog, returns before anything is
            // changed.
            var resultado = MessageBox.Show(
                "Queres mesmo repor as configurações padrão da aplicação?",
                "Repor padrão",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (resultado != MessageBoxResult.Yes)
                return;

            try
            {
                // The order matters: storage is reset first, then the form is reloaded to show the
                // defaults, and only then are subscribers told. The status set by CarregarConfig
                // is immediately replaced by the reset message.
                AppConfigService.ReporPadrao();
                CarregarConfig();
                ConfiguracaoAlterada?.Invoke();

                MostrarMensagem("Configuração padrão reposta.", false);
            }
            catch (Exception ex)
            {
                MostrarMensagem("Erro ao repor configuração padrão.", true);

                MessageBox.Show(
                    "Erro ao repor configuração:\n\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows one status line at a time, red for errors and green for success, and makes it
        /// visible on every call.
        /// </summary>
        private void MostrarMensagem(string mensagem, bool erro)
        {
            // Guards against being called before the control has been created, in which case the
            // message is silently dropped.
            if (TxtMensagem == null)
                return;

            TxtMensagem.Text = mensagem;
            TxtMensagem.Foreground = erro
                ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DC2626"))
                : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#16A34A"));
            TxtMensagem.Visibility = Visibility.Visible;
        }
    }
}
