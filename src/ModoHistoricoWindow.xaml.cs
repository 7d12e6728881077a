/*
 * Shows a notice that the chosen financial period is in historical mode, with the period's name
 * and dates in the header and every other caption loaded by key from the translation service.
 * After it closes, the caller reads NaoMostrarNovamente: confirming copies the checkbox and sets
 * DialogResult to true, while the close button clears the flag.
 */
using System.Windows;

namespace GestaoFinanceira
{
    public partial class ModoHistoricoWindow : Window
    {
        /// <summary>
        /// Only the confirm button can make this true.
        /// </summary>
        public bool NaoMostrarNovamente { get; private set; }

        public ModoHistoricoWindow(PeriodoFinanceiro periodo)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            // In .NET custom formats '/' becomes the current culture's date separator, so the text
            // may not always use slashes.
            TxtPeriodo.Text = $"{periodo.Nome} • {periodo.DataInicio:dd/MM/yyyy} a {periodo.DataFim:dd/MM/yyyy}";
            AplicarTextosTraduzidos();
        }

        private void BtnEntendi_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate checkbox counts as unchecked.
            NaoMostrarNovamente = ChkNaoMostrarNovamente.IsChecked == true;
            DialogResult = true;
            Close();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            // Cleared on purpose, so a ticked box is ignored when the user dismisses instead of
            // confirming.
            NaoMostrarNovamente = false;
            Close();
        }

        private void AplicarTextosTraduzidos()
        {
            Title = Services.TraducaoService.Texto("ModoHistorico_TituloJanela");
            TxtModoHistoricoTitulo.Text = Services.TraducaoService.Texto("ModoHistorico_Titulo");
            TxtModoHistoricoSubtitulo.Text = Services.TraducaoService.Texto("ModoHistorico_Subtitulo");
            TxtModoHistoricoAvisoTitulo.Text = Services.TraducaoService.Texto("ModoHistorico_AvisoTitulo");
            TxtModoHistoricoDescricao.Text = Services.TraducaoService.Texto("ModoHistorico_Descricao");
            TxtModoHistoricoPeriodoTitulo.Text = Services.TraducaoService.Texto("ModoHistorico_PeriodoSelecionado");
            TxtModoHistoricoPeriodoAjuda.Text = Services.TraducaoService.Texto("ModoHistorico_PeriodoAjuda");
            TxtModoHistoricoRodape.Text = Services.TraducaoService.Texto("ModoHistorico_Rodape");
            ChkNaoMostrarNovamente.Content = Services.TraducaoService.Texto("ModoHistorico_NaoMostrarNovamente");
            BtnEntendi.Content = Services.TraducaoService.Texto("ModoHistorico_BtnEntendi");
        }
    }
}
