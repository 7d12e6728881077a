/*
 * Lets the user list, create, edit and delete the holiday periods of one user, keeping the form
 * and the grid in step. The constructor sets the date culture and translated texts, resets the
 * form to today's date, then loads the grid. Selecting a grid row copies that record into the form
 * and remembers it in feriasSelecionadas, which decides whether Guardar inserts or updates and
 * what Remover deletes. After each save or removal the list is reloaded, the form is reset and
 * AlterouFerias is raised for the window's caller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class FeriasUtilizadorWindow : Window
    {
        private readonly int utilizadorId;
        private List<FeriasUtilizador> ferias = new();
        /// <summary>
        /// When null, Guardar creates a new period. Otherwise Guardar updates this record and
        /// Remover deletes it. Only a grid selection sets it, and only LimparFormulario clears it.
        /// </summary>
        private FeriasUtilizador? feriasSelecionadas;

        /// <summary>
        /// Set to true after every successful save or removal and never set back to false, so it
        /// stays true for the rest of the window's life.
        /// </summary>
        public bool AlterouFerias { get; private set; }

        public FeriasUtilizadorWindow(int utilizadorId)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            this.utilizadorId = utilizadorId;

            AplicarCulturaAosDatePickers();
            AplicarTextosTraduzidos();
            LimparFormulario();
            CarregarFerias();
        }

        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("Ferias_TituloJanela");
            TxtTituloBarraFerias.Text = TraducaoService.Texto("Ferias_TituloJanela");
            TxtTituloFerias.Text = TraducaoService.Texto("Ferias_Titulo");
            TxtSubtituloFerias.Text = TraducaoService.Texto("Ferias_Subtitulo");

            TxtLabelDataInicio.Text = TraducaoService.Texto("Ferias_DataInicio");
            TxtLabelDataFim.Text = TraducaoService.Texto("Ferias_DataFim");
            TxtLabelDescricao.Text = TraducaoService.Texto("Ferias_Descricao");

            TxtFeriasDefinidasTitulo.Text = TraducaoService.Texto("Ferias_Definidas_Titulo");
            TxtFeriasDefinidasDescricao.Text = TraducaoService.Texto("Ferias_Definidas_Descricao");

            BtnNovo.Content = TraducaoService.Texto("Geral_Novo");
            BtnRemover.Content = TraducaoService.Texto("Geral_Remover");
            BtnFechar.Content = TraducaoService.Texto("Geral_Fechar");
            BtnGuardar.Content = TraducaoService.Texto("Geral_Guardar");

            ColFeriasInicio.Header = TraducaoService.Texto("Ferias_Coluna_Inicio");
            ColFeriasFim.Header = TraducaoService.Texto("Ferias_Coluna_Fim");
            ColFeriasDescricao.Header = TraducaoService.Texto("Ferias_Coluna_Descricao");
        }

        private void AplicarCulturaAosDatePickers()
        {
            var language = System.Windows.Markup.XmlLanguage.GetLanguage(AppCulture.CulturaAtual.IetfLanguageTag);

            Language = language;
            DpDataInicio.Language = language;
            DpDataFim.Language = language;
        }

        private void CarregarFerias()
        {
            ferias = FeriasUtilizadorService.ObterTodas(utilizadorId);

            // Setting ItemsSource to null first makes the grid rebind even if the service hands
            // back the same list instance, since assigning an identical reference would not
            // refresh the rows.
            DgFerias.ItemsSource = null;
            DgFerias.ItemsSource = ferias;
        }

        private void LimparFormulario()
        {
            feriasSelecionadas = null;

            DpDataInicio.SelectedDate = DateTime.Today;
            DpDataFim.SelectedDate = DateTime.Today;
            TxtDescricao.Text = TraducaoService.Texto("Ferias_DescricaoPadrao");

            // Clearing the selection raises SelectionChanged with no record, which the handler
            // ignores. The defaults set above therefore stay in the form.
            if (DgFerias != null)
            {
                DgFerias.SelectedItem = null;
            }
        }

        private void DgFerias_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselection returns early and leaves feriasSelecionadas as it was. The local
            // variable shadows the field of the same name.
            if (DgFerias.SelectedItem is not FeriasUtilizador ferias)
            {
                return;
            }

            feriasSelecionadas = ferias;

            DpDataInicio.SelectedDate = ferias.DataInicioDate;
            DpDataFim.SelectedDate = ferias.DataFimDate;
            // A blank stored description shows the translated default text instead of an empty
            // box.
            TxtDescricao.Text = string.IsNullOrWhiteSpace(ferias.Descricao)
                ? TraducaoService.Texto("Ferias_DescricaoPadrao")
                : ferias.Descricao;
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            LimparFormulario();
        }

        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (!DpDataInicio.SelectedDate.HasValue || !DpDataFim.SelectedDate.HasValue)
            {
                MessageBox.Show(
                    TraducaoService.Texto("Ferias_Validacao_DatasObrigatorias"),
                    TraducaoService.Texto("Ferias_TituloMensagem"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            // Taking .Date drops any time part, so whole days are compared and saved. Equal dates
            // pass the check below, so a one-day period such as today to today is allowed.
            var inicio = DpDataInicio.SelectedDate.Value.Date;
            var fim = DpDataFim.SelectedDate.Value.Date;

            if (fim < inicio)
            {
                MessageBox.Show(
                    TraducaoService.Texto("Ferias_Validacao_DataFimAnterior"),
                    TraducaoService.Texto("Ferias_TituloMensagem"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            // A description that is empty or only spaces falls back to the translated default, so
            // this window never saves a blank description.
            var descricao = TxtDescricao.Text.Trim();

            if (string.IsNullOrWhiteSpace(descricao))
            {
                descricao = TraducaoService.Texto("Ferias_DescricaoPadrao");
            }

            // With no grid selection, a new record is created for utilizadorId. Otherwise the
            // selected record is updated by its own Id.
            if (feriasSelecionadas == null)
            {
                FeriasUtilizadorService.Guardar(utilizadorId, inicio, fim, descricao);
            }
            else
            {
                FeriasUtilizadorService.Atualizar(
                    feriasSelecionadas.Id,
                    inicio,
                    fim,
                    descricao);
            }

            AlterouFerias = true;

            // The list is reloaded before the form is cleared, so the cleared selection applies to
            // the fresh rows.
            CarregarFerias();
            LimparFormulario();
        }

        private void BtnRemover_Click(object sender, RoutedEventArgs e)
        {
            if (feriasSelecionadas == null)
            {
                MessageBox.Show(
                    TraducaoService.Texto("Ferias_Remover_SemSelecao"),
                    TraducaoService.Texto("Ferias_TituloMensagem"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);

                return;
            }

            // Only Yes continues. No, or closing the dialog, leaves everything unchanged.
            var resultado = MessageBox.Show(
                TraducaoService.Texto("Ferias_Remover_Confirmacao"),
                TraducaoService.Texto("Ferias_Remover_Titulo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (resultado != MessageBoxResult.Yes)
            {
                return;
            }

            // The reload and reset that follow drop the reference to the deleted record.
            FeriasUtilizadorService.Eliminar(feriasSelecionadas.Id);

            AlterouFerias = true;

            CarregarFerias();
            LimparFormulario();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
