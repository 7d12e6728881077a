/*
 * Shows the movements of one calendar day in a window with its own title bar. The constructor
 * copies the given movements into a list and then calls AplicarTextos. AplicarTextos puts the date
 * into the titles, picks a summary by count, sets a subtitle on each item and binds the list to
 * IcMovimentosDia. The remaining handlers make the custom title bar work: minimize,
 * maximize/restore, close, and drag, where a double-click toggles maximize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MovimentosDiaCalendarioWindow : Window
    {
        private readonly DateTime data;
        private readonly List<CalendarioPagamentoItem> movimentos;

        public MovimentosDiaCalendarioWindow(
            DateTime data,
            IEnumerable<CalendarioPagamentoItem> movimentos)
        {
            InitializeComponent();

            AppIconService.Aplicar(this);

            this.data = data;

            // A null sequence becomes an empty list, so AplicarTextos can read Count and loop
            // without null checks.
            this.movimentos = movimentos != null
                ? movimentos.ToList()
                : new List<CalendarioPagamentoItem>();

            // Must run after both fields are set, because it reads data and movimentos.
            AplicarTextos();
        }

        private void AplicarTextos()
        {
            string dataTexto =
                data.ToString("dd/MM/yyyy");

            Title =
                string.Format(
                    TraducaoService.Texto(
                        "Calendario_MovimentosDia_TituloJanela"),
                    dataTexto);

            TxtTituloBarra.Text =
                Title;

            TxtTitulo.Text =
                Title;

            // Only a count of exactly 1 uses the singular text, which takes no argument. Any other
            // count, including 0, goes through string.Format with the count as argument; for
            // example, 3 items pass 3 to the plural text.
            TxtResumo.Text =
                movimentos.Count == 1
                    ? TraducaoService.Texto(
                        "Calendario_MovimentosDia_ResumoSingular")
                    : string.Format(
                        TraducaoService.Texto(
                            "Calendario_MovimentosDia_ResumoPlural"),
                        movimentos.Count);

            // The subtitle is written onto the item objects themselves before binding. For
            // example, Tipo "Despesa" and Categoria "Lazer" give "Despesa • Lazer".
            foreach (var movimento in movimentos)
            {
                movimento.SubtituloCalendario =
                    movimento.Tipo
                    +
                    " • "
                    +
                    movimento.Categoria;
            }

            IcMovimentosDia.ItemsSource =
                movimentos;
        }

        private void BtnMinimizar_Click(
            object sender,
            RoutedEventArgs e)
        {
            WindowState =
                WindowState.Minimized;
        }

        private void BtnMaximizar_Click(
            object sender,
            RoutedEventArgs e)
        {
            WindowState =
                WindowState == WindowState.Maximized
                    ? WindowState.Normal
                    : WindowState.Maximized;
        }

        private void BtnFechar_Click(
            object sender,
            RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // A double-click toggles maximize and returns early, so DragMove is not also started
            // for the same press.
            if (e.ClickCount == 2)
            {
                BtnMaximizar_Click(
                    sender,
                    e);

                return;
            }

            DragMove();
        }
    }
}
