/*
 * The main window holds the signed-in user and the displayed financial cycle, which every area
 * file reads. The constructor picks the cycle containing today, starts a weekly backup in the
 * background, and on Loaded fills every area and shows the global message. The ciclo buttons move
 * periodoAtual through MudarParaCiclo and then reload everything with CarregarTudo. CicloFechado
 * switches the window into read-only history mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GestaoFinanceira.Models;
using GestaoFinanceira.Properties;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The signed-in user, set once in the constructor. All services get this user or its Id.
        /// </summary>
        private Utilizador utilizador;

        // O ciclo mostrado: o atual, ou um anterior (modo histórico), cujos comprovativos abrem só para consulta.
        private PeriodoFinanceiro periodoAtual;

        /// <summary>
        /// A cycle is closed only when its end date is before today. The cycle that contains today
        /// is still open.
        /// </summary>
        private bool CicloFechado => periodoAtual.DataFim < DateTime.Today;

        // Modo histórico: os movimentos de um ciclo fechado só se consultam; acrescentar, editar, eliminar ou pagar
        // é recusado com a mensagem das janelas de comprovativos.
        private bool RecusarNoCicloFechado()
        {
            if (!CicloFechado)
                return false;

            // The message is modal and owned by this window, and the caller stops when this
            // returns true.
            new MensagemAppWindow(TraducaoService.Texto("Titulo_CicloFechado"), TraducaoService.Texto("Msg_CicloFechadoAlterarDados"),
                TipoMensagemApp.Informacao, TraducaoService.Texto("Geral_Fechar")) { Owner = this }.ShowDialog();
            return true;
        }

        public MainWindow(Utilizador utilizador)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            this.utilizador = utilizador;
            TxtUtilizador.Text = utilizador.Nome;
            // The cycle containing today, based on the user's start day.
            periodoAtual = PeriodoFinanceiro.ObterCiclo(utilizador.DiaInicioCiclo, DateTime.Today);

            // The backup runs on the thread pool and is not awaited, so loading does not wait for
            // it.
            Task.Run(() => BackupSemanalService.CriarBackupSemanalSeNecessario(utilizador));

            // Loading waits for Loaded, so the data and the global message appear once the window
            // is shown.
            Loaded += (_, _) =>
            {
                CarregarTudo();
                MostrarMensagemGlobal();
            };
        }

        private void MostrarMensagemGlobal()
        {
            AppConfig config = AppConfigService.ObterConfig();

            // The title and text come straight from the config, without translation. Only the
            // close button is translated.
            if (config.MostrarMensagemGlobal)
            {
                new MensagemAppWindow(config.MensagemGlobalTitulo, config.MensagemGlobalTexto, TipoMensagemApp.Informacao,
                    TraducaoService.Texto("Geral_Fechar")) { Owner = this }.ShowDialog();
            }
        }

        // Cada área (ficheiro MainWindow.*.cs) implementa o seu Carregar…; recarrega tudo depois de
        // mudar de ciclo, de importar uma cópia de segurança ou de fechar as janelas de administração.
        public void CarregarTudo()
        {
            TxtPeriodoCiclo.Text = periodoAtual.Nome;
            TxtCicloFechado.Visibility = CicloFechado ? Visibility.Visible : Visibility.Collapsed;
            // Moving forward is allowed only from a closed cycle, so the user cannot go past the
            // current one.
            BtnCicloSeguinte.IsEnabled = CicloFechado;

            // O dashboard depois dos recebimentos e despesas: são estes que geram as linhas fixas do ciclo.
            CarregarRecebimentos();
            // After receipts and before the dashboard, because expenses also generate fixed lines
            // for the cycle.
            CarregarDespesas();
            CarregarDashboard();
            CarregarDividas();
            CarregarCartoes();
            CarregarPoupanca();
            CarregarVendas();
            CarregarPlaneamento();
            CarregarHabitacao();
            CarregarViaturas();
            CarregarSaude();
            CarregarSimuladores();
            CarregarResponsabilidades();
            CarregarRelatorios();
            CarregarDefinicoes();
        }

        /// <summary>
        /// Each area file implements one of these. A partial void without an implementation is
        /// allowed, and calls to it do nothing.
        /// </summary>
        partial void CarregarDashboard();
        partial void CarregarRecebimentos();
        partial void CarregarDespesas();
        partial void CarregarDividas();
        partial void CarregarCartoes();
        partial void CarregarPoupanca();
        partial void CarregarVendas();
        partial void CarregarPlaneamento();
        partial void CarregarHabitacao();
        partial void CarregarViaturas();
        partial void CarregarSaude();
        partial void CarregarSimuladores();
        partial void CarregarResponsabilidades();
        partial void CarregarRelatorios();
        partial void CarregarDefinicoes();

        // Muda para o ciclo que contém a data; ao entrar num ciclo passado avisa do modo histórico.
        private void MudarParaCiclo(DateTime data)
        {
            // This is read before the change, so the warning appears only when moving from an open
            // cycle into a closed one, not between two closed cycles.
            bool estavaFechado = CicloFechado;
            periodoAtual = PeriodoFinanceiro.ObterCiclo(utilizador.DiaInicioCiclo, data);

            if (CicloFechado && !estavaFechado && !Settings.Default.NaoMostrarAvisoModoHistorico)
            {
                var aviso = new ModoHistoricoWindow(periodoAtual) { Owner = this };

                // The preference is saved only if the user accepted the warning and ticked "don't
                // show again".
                if (aviso.ShowDialog() == true && aviso.NaoMostrarNovamente)
                {
                    Settings.Default.NaoMostrarAvisoModoHistorico = true;
                    Settings.Default.Save();
                }
            }

            CarregarTudo();
        }

        private void BtnCicloAnterior_Click(object sender, RoutedEventArgs e)
        {
            // The day before the cycle starts always lies in the previous cycle.
            MudarParaCiclo(periodoAtual.DataInicio.AddDays(-1));
        }

        private void BtnCicloSeguinte_Click(object sender, RoutedEventArgs e)
        {
            // The day after the cycle ends always lies in the next cycle.
            MudarParaCiclo(periodoAtual.DataFim.AddDays(1));
        }

        private void BtnCicloAtual_Click(object sender, RoutedEventArgs e)
        {
            MudarParaCiclo(DateTime.Today);
        }

        private void BtnTerminarSessao_Click(object sender, RoutedEventArgs e)
        {
            // This clears the remembered session so the next start asks for login again.
            Settings.Default.ManterSessaoIniciada = false;
            Settings.Default.EmailUtilizador = "";
            Settings.Default.Save();

            new LoginWindow().Show();
            Close();
        }

        /// <summary>
        /// A right-click does not select a row on its own, so this walks up the visual tree from
        /// the clicked element to its DataGridRow and selects and focuses it. A click outside any
        /// row leaves the selection unchanged.
        /// </summary>
        public void SelecionarLinhaDataGridNoCliqueDireito(DataGrid dataGrid, MouseButtonEventArgs e)
        {
            DependencyObject? elemento = e.OriginalSource as DependencyObject;

            while (elemento != null && elemento is not DataGridRow)
            {
                elemento = VisualTreeHelper.GetParent(elemento);
            }

            if (elemento is DataGridRow linha)
            {
                dataGrid.SelectedItem = linha.Item;
                linha.Focus();
            }
        }
    }
}
