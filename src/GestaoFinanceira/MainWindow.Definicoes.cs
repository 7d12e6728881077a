/*
 * Runs the settings tab. CarregarDefinicoes fills the form from the in-memory utilizador, the
 * local Settings and AppConfig. Saving builds a new Utilizador from the form and persists it. Only
 * on success does it replace the shared utilizador, switch the language and recompute periodoAtual
 * when the cycle day changed, before reloading every tab. Backup import, data deletion and the
 * database window can change the stored account, so each rereads the user by e-mail afterwards.
 * The keep-session flag and the saved e-mail are always written together through
 * GuardarSessaoDefinicoes.
 */
using System.Windows;
using System.Windows.Controls;
using GestaoFinanceira.Models;
using GestaoFinanceira.Properties;
using GestaoFinanceira.Services;
using Microsoft.Win32;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarDefinicoes()
        {
            TxtDefNome.Text = utilizador.Nome;
            TxtDefEmail.Text = utilizador.Email;
            TxtDefPais.Text = utilizador.Pais;
            // Only two languages are offered. If nothing ends up selected, saving falls back to
            // the stored language through the ?? further down.
            CmbDefIdioma.ItemsSource = new List<IdiomaItem>
            {
                new IdiomaItem { Codigo = "pt-PT", Nome = "Português" },
                new IdiomaItem { Codigo = "en-GB", Nome = "English" }
            };
            CmbDefIdioma.SelectedValue = utilizador.Idioma;
            CmbDefMoeda.ItemsSource = MoedaItem.Disponiveis;
            CmbDefMoeda.SelectedValue = utilizador.MoedaPrincipal;

            // Days 1 to 31 are offered. Setting the selection also fires SelectionChanged, which
            // fills in the preview of the current period.
            CmbDefDiaInicioCiclo.ItemsSource = Enumerable.Range(1, 31).ToList();
            CmbDefDiaInicioCiclo.SelectedItem = utilizador.DiaInicioCiclo;
            TxtDefObjetivoPoupanca.Text = utilizador.ObjetivoPoupancaMensal;
            ChkDefTemMbWay.IsChecked = utilizador.TemMbWay;
            CmbDefCartaoMbWay.ItemsSource = CartaoService.ObterCartoes(utilizador.Id);
            CmbDefCartaoMbWay.SelectedValue = utilizador.MbWayCartaoId;

            // Shows only whether a recovery PIN exists, never the PIN itself.
            TxtDefEstadoPin.Text = TraducaoService.Texto(AuthService.UtilizadorTemPinRecuperacao(utilizador.Id)
                ? "Definicoes_PinRecuperacao_ResumoConfigurado"
                : "Definicoes_PinRecuperacao_ResumoSemPin");
            ChkDefManterSessao.IsChecked = Settings.Default.ManterSessaoIniciada;

            // The backup, import and data-deletion buttons follow the app configuration flags each
            // time the tab reloads.
            AppConfig config = AppConfigService.ObterConfig();
            BtnDefExportarBackup.IsEnabled = config.PermitirExportacaoBackup;
            BtnDefImportarBackup.IsEnabled = config.PermitirImportacaoBackup;
            BtnDefEliminarDados.IsEnabled = config.PermitirEliminarDadosFinanceiros;

            TxtDefNomeApp.Text = config.NomeApp;
            TxtDefVersao.Text = AppInfo.VersaoDisplay;
            TxtDefResumoApp.Text = config.ResumoApp;
            TxtDefDescricaoApp.Text = config.DescricaoApp;
            TxtDefCopyright.Text = config.Copyright;
        }

        private void CmbDefDiaInicioCiclo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Previews the cycle containing today for the chosen start day; nothing is saved until
            // Guardar is pressed.
            if (CmbDefDiaInicioCiclo.SelectedItem is int dia)
            {
                PeriodoFinanceiro ciclo = PeriodoFinanceiro.ObterCiclo(dia, DateTime.Today);
                TxtDefPeriodo.Text = string.Format(TraducaoService.Texto("Definicoes_PreviewPeriodoAtual"),
                    ciclo.DataInicio.ToString("dd/MM/yyyy"), ciclo.DataFim.ToString("dd/MM/yyyy"));
            }
        }

        private void BtnDefGuardar_Click(object sender, RoutedEventArgs e)
        {
            // A fresh object is built instead of editing utilizador, so a failed save leaves the
            // in-memory user untouched. The password hash, creation date and tutorial flag are
            // copied across so the update keeps them.
            var alterado = new Utilizador
            {
                Id = utilizador.Id,
                Nome = TxtDefNome.Text.Trim(),
                Email = TxtDefEmail.Text,
                PasswordHash = utilizador.PasswordHash,
                Pais = TxtDefPais.Text.Trim(),
                Idioma = CmbDefIdioma.SelectedValue as string ?? utilizador.Idioma,
                MoedaPrincipal = CmbDefMoeda.SelectedValue as string ?? utilizador.MoedaPrincipal,
                DataCriacao = utilizador.DataCriacao,
                ObjetivoPoupancaMensal = TxtDefObjetivoPoupanca.Text.Trim(),
                DiaInicioCiclo = CmbDefDiaInicioCiclo.SelectedItem as int? ?? utilizador.DiaInicioCiclo,
                MostrarTutorialInicial = utilizador.MostrarTutorialInicial,
                TemMbWay = ChkDefTemMbWay.IsChecked == true,
                MbWayCartaoId = CmbDefCartaoMbWay.SelectedValue as int?
            };

            // On failure, the message from AuthService is shown as is and nothing in memory or in
            // Settings changes.
            if (!AuthService.AtualizarUtilizador(alterado, out string mensagem))
            {
                MostrarMensagemDefinicoes("Titulo_Erro", mensagem, TipoMensagemApp.Erro);
                return;
            }

            // The comparison has to come before utilizador is replaced on the next step, which
            // loses the old cycle day.
            bool mudouCiclo = alterado.DiaInicioCiclo != utilizador.DiaInicioCiclo;
            utilizador = alterado;
            TxtUtilizador.Text = utilizador.Nome;
            TraducaoService.DefinirIdioma(utilizador.Idioma);
            // GuardarSessaoDefinicoes calls Settings.Default.Save, which also persists this
            // language. It also rewrites the stored e-mail in case it changed.
            Settings.Default.Idioma = utilizador.Idioma;
            GuardarSessaoDefinicoes(Settings.Default.ManterSessaoIniciada);

            // periodoAtual is recomputed only when the cycle day changed; any other change keeps
            // the period as it is.
            if (mudouCiclo)
                periodoAtual = PeriodoFinanceiro.ObterCiclo(utilizador.DiaInicioCiclo, DateTime.Today);

            CarregarTudo();
            MostrarMensagemDefinicoes("Menu_Definicoes", TraducaoService.Texto("Definicoes_GuardarSucesso"), TipoMensagemApp.Sucesso);
        }

        private void BtnDefAlterarPassword_Click(object sender, RoutedEventArgs e)
        {
            string novaPassword = TxtDefNovaPassword.Password;

            // Como na alteração do PIN: só com a palavra-passe atual.
            if (string.IsNullOrWhiteSpace(TxtDefPasswordAtual.Password))
            {
                MostrarMensagemDefinicoes("Titulo_Erro", TraducaoService.Texto("Msg_PasswordAtualObrigatoria"), TipoMensagemApp.Erro);
                return;
            }

            // The current password is checked by a login attempt against the stored e-mail.
            if (AuthService.ValidarLogin(utilizador.Email, TxtDefPasswordAtual.Password) == null)
            {
                MostrarMensagemDefinicoes("Titulo_Erro", TraducaoService.Texto("Msg_PasswordAtualIncorreta"), TipoMensagemApp.Erro);
                return;
            }

            // Only the length is checked, so any six characters pass.
            if (novaPassword.Length < 6)
            {
                MostrarMensagemDefinicoes("Titulo_Erro", TraducaoService.Texto("Msg_PalavraPasse6Digitos"), TipoMensagemApp.Erro);
                return;
            }

            if (novaPassword != TxtDefConfirmarPassword.Password)
            {
                MostrarMensagemDefinicoes("Titulo_Erro", TraducaoService.Texto("Msg_PalavraPasseNaoCoincidem"), TipoMensagemApp.Erro);
                return;
            }

            // The three password boxes are cleared only after a successful change, so a failed
            // attempt keeps what was typed.
            AuthService.AtualizarPassword(utilizador.Id, novaPassword);
            TxtDefPasswordAtual.Clear();
            TxtDefNovaPassword.Clear();
            TxtDefConfirmarPassword.Clear();
            MostrarMensagemDefinicoes("Definicoes_AlterarPassword", TraducaoService.Texto("Msg_GuardadoSucesso"), TipoMensagemApp.Sucesso);
        }

        private void BtnDefAlterarPin_Click(object sender, RoutedEventArgs e)
        {
            // Only the match between the two new PINs is checked here. The current password and
            // any rule on the PIN itself are left to AlterarPinRecuperacao, whose message is shown
            // if it fails.
            if (TxtDefNovoPin.Password != TxtDefConfirmarNovoPin.Password)
            {
                MostrarMensagemDefinicoes("Titulo_Erro", TraducaoService.Texto("Msg_PinNaoCoincidem"), TipoMensagemApp.Erro);
                return;
            }

            if (!AuthService.AlterarPinRecuperacao(utilizador.Id, TxtDefPasswordAtualPin.Password, TxtDefNovoPin.Password, out string mensagem))
            {
                MostrarMensagemDefinicoes("Titulo_Erro", mensagem, TipoMensagemApp.Erro);
                return;
            }

            TxtDefPasswordAtualPin.Clear();
            TxtDefNovoPin.Clear();
            TxtDefConfirmarNovoPin.Clear();
            // Reloads the tab so the PIN summary text changes to configured.
            CarregarDefinicoes();
            MostrarMensagemDefinicoes("Definicoes_PinRecuperacao", TraducaoService.Texto("Msg_PinRecuperacaoAlteradoSucesso"), TipoMensagemApp.Sucesso);
        }

        private void ChkDefManterSessao_Click(object sender, RoutedEventArgs e)
        {
            // Takes effect immediately, without waiting for Guardar.
            GuardarSessaoDefinicoes(ChkDefManterSessao.IsChecked == true);
        }

        // Como a LoginWindow: o e-mail só fica guardado enquanto a sessão se mantém iniciada.
        private void GuardarSessaoDefinicoes(bool manterSessao)
        {
            Settings.Default.ManterSessaoIniciada = manterSessao;
            Settings.Default.EmailUtilizador = manterSessao ? utilizador.Email : "";
            Settings.Default.Save();
        }

        private void BtnDefExportarBackup_Click(object sender, RoutedEventArgs e)
        {
            // The suggested file name carries today's date as year-month-day.
            var dialogo = new SaveFileDialog
            {
                Title = TraducaoService.Texto("Titulo_ExportarBackup"),
                Filter = "Backup (*.zip)|*.zip",
                FileName = $"GestaoFinanceira_Backup_{DateTime.Now:yyyy-MM-dd}.zip"
            };

            if (dialogo.ShowDialog(this) != true)
                return;

            try
            {
                BackupFinanceiroService.ExportarBackup(utilizador.Id, dialogo.FileName);
                MostrarMensagemDefinicoes("Titulo_ExportarBackup", TraducaoService.Texto("Msg_BackupExportadoSucesso"), TipoMensagemApp.Sucesso);
            }
            catch (Exception ex)
            {
                MostrarMensagemDefinicoes("Titulo_ExportarBackup", TraducaoService.Texto("Msg_BackupExportarErro") + "\n" + ex.Message, TipoMensagemApp.Erro);
            }
        }

        private void BtnDefImportarBackup_Click(object sender, RoutedEventArgs e)
        {
            var dialogo = new OpenFileDialog
            {
                Title = TraducaoService.Texto("Titulo_ImportarBackup"),
                Filter = "Backup (*.zip;*.json)|*.zip;*.json"
            };

            // Thanks to short-circuit evaluation, the danger confirmation only appears after a
            // file has been picked.
            if (dialogo.ShowDialog(this) != true || !ConfirmarDefinicoes("Titulo_ImportarBackup", "Msg_ImportarBackupConfirmacao"))
                return;

            try
            {
                // Both .zip and .json files are offered to the import.
                BackupFinanceiroService.ImportarBackup(utilizador.Id, dialogo.FileName);
                // The import can replace the account's own settings, so the user is reread before
                // reloading.
                RecarregarUtilizadorDefinicoes();
                MostrarMensagemDefinicoes("Titulo_ImportarBackup", TraducaoService.Texto("Msg_BackupImportadoSucesso"), TipoMensagemApp.Sucesso);
            }
            catch (Exception ex)
            {
                MostrarMensagemDefinicoes("Titulo_ImportarBackup", TraducaoService.Texto("Msg_BackupImportarErro") + "\n" + ex.Message, TipoMensagemApp.Erro);
            }
        }

        private void BtnDefEliminarDados_Click(object sender, RoutedEventArgs e)
        {
            if (!ConfirmarDefinicoes("Titulo_EliminarDadosFinanceiros", "Msg_EliminarDadosFinanceirosConfirmacao"))
                return;

            try
            {
                // Any exception is caught and its message shown under the translated error text;
                // the user is reread only on success.
                BackupFinanceiroService.EliminarDadosFinanceirosCompletos(utilizador.Id);
                RecarregarUtilizadorDefinicoes();
                MostrarMensagemDefinicoes("Titulo_DadosEliminados", TraducaoService.Texto("Msg_DadosFinanceirosEliminadosSucesso"), TipoMensagemApp.Sucesso);
            }
            catch (Exception ex)
            {
                MostrarMensagemDefinicoes("Titulo_EliminarDadosFinanceiros", TraducaoService.Texto("Msg_EliminarDadosFinanceirosErro") + "\n" + ex.Message, TipoMensagemApp.Erro);
            }
        }

        private void BtnDefTermos_Click(object sender, RoutedEventArgs e)
        {
            new TermosUsoWindow { Owner = this }.ShowDialog();
        }

        private void BtnDefPainelPrivado_Click(object sender, RoutedEventArgs e)
        {
            // The private panel and the database window are both gated by EmailReservado on the
            // current e-mail.
            if (!AdminService.EmailReservado(utilizador.Email))
            {
                MostrarMensagemDefinicoes("Titulo_AcessoNegado", TraducaoService.Texto("Msg_AcessoNegadoPainelPrivado"), TipoMensagemApp.Erro);
                return;
            }

            var janela = new PainelPrivadoWindow { Owner = this };
            // While the panel is open, every change it reports reloads this tab, so the backup
            // buttons and app texts follow the new configuration.
            janela.ConfiguracaoAlterada += () => CarregarDefinicoes();
            janela.ShowDialog();
        }

        private void BtnDefBaseDados_Click(object sender, RoutedEventArgs e)
        {
            if (!AdminService.EmailReservado(utilizador.Email))
            {
                MostrarMensagemDefinicoes("Titulo_AcessoNegado", TraducaoService.Texto("Msg_AcessoNegadoPainelPrivado"), TipoMensagemApp.Erro);
                return;
            }

            new DatabaseAdminWindow { Owner = this }.ShowDialog();
            // The user is reread after the database window closes, whether or not anything was
            // changed there.
            RecarregarUtilizadorDefinicoes();
        }

        // A importação repõe também as definições do utilizador (ciclo, moeda, MB WAY, idioma) e a janela da
        // base de dados pode alterá-las: relê o utilizador antes de recarregar tudo.
        private void RecarregarUtilizadorDefinicoes()
        {
            // If no account is found for the e-mail, the in-memory user is kept.
            utilizador = AuthService.ObterUtilizadorPorEmail(utilizador.Email) ?? utilizador;
            TraducaoService.DefinirIdioma(utilizador.Idioma);
            // Unlike Guardar, this always recomputes the cycle, because the reread user may carry
            // a different start day.
            periodoAtual = PeriodoFinanceiro.ObterCiclo(utilizador.DiaInicioCiclo, DateTime.Today);
            CarregarTudo();
        }

        private bool ConfirmarDefinicoes(string chaveTitulo, string chaveMensagem)
        {
            // True only when the user confirms; closing the window counts as cancelling.
            return new ConfirmacaoAppWindow(
                TraducaoService.Texto(chaveTitulo),
                TraducaoService.Texto(chaveMensagem),
                TraducaoService.Texto("Geral_Confirmar"),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this }.ShowDialog() == true;
        }

        private void MostrarMensagemDefinicoes(string chaveTitulo, string mensagem, TipoMensagemApp tipo)
        {
            new MensagemAppWindow(TraducaoService.Texto(chaveTitulo), mensagem, tipo, TraducaoService.Texto("Geral_Fechar")) { Owner = this }.ShowDialog();
        }
    }
}
