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
        private Utilizador utilizador;

        // O ciclo mostrado: o atual, ou um anterior (modo histórico), cujos comprovativos abrem só para consulta.
        private PeriodoFinanceiro periodoAtual;

        private bool CicloFechado => periodoAtual.DataFim < DateTime.Today;

        public MainWindow(Utilizador utilizador)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            this.utilizador = utilizador;
            TxtUtilizador.Text = utilizador.Nome;
            periodoAtual = PeriodoFinanceiro.ObterCiclo(utilizador.DiaInicioCiclo, DateTime.Today);

            Loaded += (_, _) => CarregarTudo();
        }

        // Cada área (ficheiro MainWindow.*.cs) implementa o seu Carregar…; recarrega tudo depois de
        // mudar de ciclo, de importar uma cópia de segurança ou de fechar as janelas de administração.
        public void CarregarTudo()
        {
            CarregarDashboard();
            CarregarRecebimentos();
            CarregarDespesas();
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

        private void BtnTerminarSessao_Click(object sender, RoutedEventArgs e)
        {
            Settings.Default.ManterSessaoIniciada = false;
            Settings.Default.EmailUtilizador = "";
            Settings.Default.Save();

            new LoginWindow().Show();
            Close();
        }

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
