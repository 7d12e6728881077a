/*
 * Shows a financial period as a month-by-month calendar grid, with each payment item placed on its
 * date and the user's holiday ranges marked on the days they cover. The constructor limits
 * navigation to the months holding the period's start and end, opens the current month when today
 * falls inside the period, sets the texts and then calls CarregarMesVisualizado, which rebuilds
 * the 42 day items bound to IcDiasCalendario. The month buttons move mesVisualizado within that
 * range and rebuild the grid. Clicking a day that has items opens a dialog listing all of them,
 * and the holidays dialog reloads ferias and rebuilds the grid when it reports a change. The
 * title-bar buttons maximize by sizing the window to the work area rather than keeping the
 * Maximized state.
 */
using GestaoFinanceira.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class CalendarioCicloWindow : Window
    {
        private readonly PeriodoFinanceiro periodo;
        /// <summary>
        /// Items placed on the grid and counted in the summary. It is never null after
        /// construction, because a null argument becomes an empty list.
        /// </summary>
        private readonly List<CalendarioPagamentoItem> pagamentos;
        private readonly int utilizadorId;

        /// <summary>
        /// The same collection stays bound as ItemsSource for the window's lifetime. Each month
        /// load clears it and refills it with exactly 42 day items.
        /// </summary>
        private readonly ObservableCollection<CalendarioDiaItem> diasCalendario =
            new ObservableCollection<CalendarioDiaItem>();

        /// <summary>
        /// Always day 1 of a month. The navigation handlers keep it between mesMinimo and
        /// mesMaximo.
        /// </summary>
        private DateTime mesVisualizado;
        /// <summary>
        /// Day 1 of the months holding the period's start and end, so comparing them with
        /// mesVisualizado compares whole months.
        /// </summary>
        private readonly DateTime mesMinimo;
        private readonly DateTime mesMaximo;

        /// <summary>
        /// Holiday ranges for this user within the period. The list is replaced whole after the
        /// holidays dialog reports a change.
        /// </summary>
        private List<Models.FeriasUtilizador> ferias = new List<Models.FeriasUtilizador>();

        public CalendarioCicloWindow(
            PeriodoFinanceiro periodo,
            List<CalendarioPagamentoItem> pagamentos,
            int utilizadorId)
        {
            InitializeComponent();

            AppIconService.Aplicar(this);

            this.periodo = periodo;
            // Substituting an empty list lets every later LINQ query over pagamentos run without
            // null checks.
            this.pagamentos = pagamentos ?? new List<CalendarioPagamentoItem>();
            this.utilizadorId = utilizadorId;

            // Loaded before the first CarregarMesVisualizado, which reads it for every cell.
            ferias = FeriasUtilizadorService.ObterPorPeriodo(utilizadorId, periodo.DataInicio, periodo.DataFim);

            mesMinimo = new DateTime(periodo.DataInicio.Year, periodo.DataInicio.Month, 1);
            mesMaximo = new DateTime(periodo.DataFim.Year, periodo.DataFim.Month, 1);

            DateTime hoje = DateTime.Today;

            // For a period from 15 March to 14 April viewed on 2 April, April opens. When today is
            // outside the period, the period's first month opens.
            mesVisualizado = hoje.Date >= periodo.DataInicio.Date && hoje.Date <= periodo.DataFim.Date
                ? new DateTime(hoje.Year, hoje.Month, 1)
                : mesMinimo;

            // Bound before loading, so items added later appear through collection notifications.
            IcDiasCalendario.ItemsSource = diasCalendario;

            AplicarTextosTraduzidos();
            CarregarMesVisualizado();
        }

        private void AplicarTextosTraduzidos()
        {
            this.Title = TraducaoService.Texto("Calendario_TituloJanela");


            TxtAppNomeCalendario.Text = TraducaoService.Texto("App_Nome");

            TxtLegendaCalendario.Text = TraducaoService.Texto("Calendario_Legenda");
            TxtLegendaRecebido.Text = TraducaoService.Texto("Estado_Recebido");
            TxtLegendaDespesaPaga.Text = TraducaoService.Texto("Calendario_Legenda_DespesaPaga");
            TxtLegendaPendente.Text = TraducaoService.Texto("Estado_Pendente");

            TxtDiaSemanaSeg.Text = TraducaoService.Texto("DiaSemana_Seg");
            TxtDiaSemanaTer.Text = TraducaoService.Texto("DiaSemana_Ter");
            TxtDiaSemanaQua.Text = TraducaoService.Texto("DiaSemana_Qua");
            TxtDiaSemanaQui.Text = TraducaoService.Texto("DiaSemana_Qui");
            TxtDiaSemanaSex.Text = TraducaoService.Texto("DiaSemana_Sex");
            TxtDiaSemanaSab.Text = TraducaoService.Texto("DiaSemana_Sab");
            TxtDiaSemanaDom.Text = TraducaoService.Texto("DiaSemana_Dom");

            TxtPeriodoCiclo.Text = string.Format(
                AppCulture.CulturaAtual,
                TraducaoService.Texto("Calendario_CicloSelecionado"),
                periodo.DataInicio.ToString("d", AppCulture.CulturaAtual),
                periodo.DataFim.ToString("d", AppCulture.CulturaAtual));

            AtualizarResumoTopo();
        }

        private bool HojeEstaDentroDoCiclo()
        {
            DateTime hoje = DateTime.Today;

            return hoje.Date >= periodo.DataInicio.Date && hoje.Date <= periodo.DataFim.Date;
        }

        private bool MesVisualizadoEhOMesAtual()
        {
            DateTime hoje = DateTime.Today;

            return mesVisualizado.Year == hoje.Year && mesVisualizado.Month == hoje.Month;
        }

        /// <summary>
        /// Queued at Background priority so it runs after the newly added cards are laid out.
        /// Without that, CentrarSemanaDaData would find no containers or positions for them.
        /// </summary>
        private void AjustarScrollInicialOuDoMes()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ScrollCalendario.UpdateLayout();
                IcDiasCalendario.UpdateLayout();

                // The grid is centred on today's week only when today is in the period and that
                // month is shown. Any other month scrolls to the top.
                if (HojeEstaDentroDoCiclo() && MesVisualizadoEhOMesAtual())
                {
                    CentrarSemanaDaData(DateTime.Today);
                }
                else
                {
                    ScrollCalendario.ScrollToVerticalOffset(0);
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MaximizarDentroDaAreaUtil();
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Whenever the window reaches the Maximized state, it is swapped for a Normal window
            // covering the work area. The reset to Normal raises StateChanged again, but that
            // second call fails this check, so it does not loop.
            if (WindowState == WindowState.Maximized)
            {
                MaximizarDentroDaAreaUtil();
            }
        }

        /// <summary>
        /// Maximizing is emulated by sizing the window to SystemParameters.WorkArea. The MaxWidth
        /// and MaxHeight caps set here are lifted again by BtnMaximizar_Click before it restores
        /// the window.
        /// </summary>
        private void MaximizarDentroDaAreaUtil()
        {
            var area = SystemParameters.WorkArea;

            WindowState = WindowState.Normal;

            Left = area.Left;
            Top = area.Top;
            Width = area.Width;
            Height = area.Height;
            MaxWidth = area.Width;
            MaxHeight = area.Height;
        }

        private void CentrarSemanaDaData(DateTime dataReferencia)
        {
            // Returns silently when the date is not among the 42 cells or its container has not
            // been generated yet.
            CalendarioDiaItem item = diasCalendario.FirstOrDefault(d => d.Data.Date == dataReferencia.Date);

            if (item == null)
            {
                return;
            }

            FrameworkElement container = IcDiasCalendario.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;

            if (container == null)
            {
                return;
            }

            System.Windows.Point posicao = container.TransformToAncestor(IcDiasCalendario)
                .Transform(new System.Windows.Point(0, 0));

            double y = posicao.Y;
            double alturaCartao = container.ActualHeight;

            // A card at y = 600 with height 120 in a 500-high viewport gives 600 − (500 − 120) / 2
            // = 410, which places the card mid-viewport. The result is then clamped to the range 0
            // to ScrollableHeight.
            double offset = y - ((ScrollCalendario.ViewportHeight - alturaCartao) / 2);

            if (offset < 0)
            {
                offset = 0;
            }

            if (offset > ScrollCalendario.ScrollableHeight)
            {
                offset = ScrollCalendario.ScrollableHeight;
            }

            ScrollCalendario.ScrollToVerticalOffset(offset);
        }

        private void AtualizarResumoTopo()
        {
            // OrdemEstado 0 counts as pending and 1 as received. Both 2 and 3 count toward paid
            // outflows.
            int pendentes = pagamentos.Count(p => p.OrdemEstado == 0);
            int recebidos = pagamentos.Count(p => p.OrdemEstado == 1);
            int saidasPagas = pagamentos.Count(p => p.OrdemEstado == 2 || p.OrdemEstado == 3);

            TxtResumoCalendario.Text = string.Format(
                TraducaoService.Texto("Calendario_ResumoTopo"),
                pendentes,
                recebidos,
                saidasPagas);
        }

        private void CarregarMesVisualizado()
        {
            diasCalendario.Clear();

            CultureInfo culturaAtual = AppCulture.CulturaAtual;

            string textoMes = mesVisualizado.ToString("MMMM yyyy", culturaAtual);
            // ToTitleCase capitalizes month names that the culture formats in lowercase.
            TxtMesAtual.Text = culturaAtual.TextInfo.ToTitleCase(textoMes);

            DateTime primeiroDiaMes = new DateTime(mesVisualizado.Year, mesVisualizado.Month, 1);
            // Converts .NET's Sunday-based DayOfWeek into a Monday-first offset. If the 1st is a
            // Sunday (0), desloc is (0 + 6) % 7 = 6, so the grid starts on the preceding Monday.
            int desloc = ((int)primeiroDiaMes.DayOfWeek + 6) % 7;
            DateTime inicioGrelha = primeiroDiaMes.AddDays(-desloc);

            // 42 cells make six full weeks. That covers the worst case of a 6-day offset plus 31
            // days, which is 37 cells.
            for (int i = 0; i < 42; i++)
            {
                DateTime dataDia = inicioGrelha.AddDays(i);

                bool pertenceMesVisualizado =
                    dataDia.Month == mesVisualizado.Month && dataDia.Year == mesVisualizado.Year;

                bool dentroPeriodo =
                    dataDia.Date >= periodo.DataInicio.Date && dataDia.Date <= periodo.DataFim.Date;

                // Matching uses the date only, so leading and trailing days from neighbouring
                // months also show their items. Each day is ordered by OrdemEstado and then by
                // description.
                var todosPagamentosDia = pagamentos
                    .Where(p => p.Data.Date == dataDia.Date)
                    .OrderBy(p => p.OrdemEstado)
                    .ThenBy(p => p.Descricao)
                    .ToList();

                // Holidays are marked only on cells of the viewed month, even when a range spans
                // the neighbouring days shown in the grid.
                var feriasDia = ferias
                    .Where(f => pertenceMesVisualizado && dataDia.Date >= f.DataInicioDate.Date && dataDia.Date <= f.DataFimDate.Date)
                    .ToList();

                bool estaDeFerias = pertenceMesVisualizado && feriasDia.Any();

                // At most three items appear on a card. With 5 items, 3 are shown and
                // TextoMaisItens reports the remaining 2.
                var pagamentosDisplay = todosPagamentosDia.Take(3).ToList();

                bool ehHoje = dataDia.Date == DateTime.Today;

                var diaItem = new CalendarioDiaItem
                {
                    Data = dataDia,
                    Fundo = ObterBrush(dentroPeriodo ? "#FFFFFF" : "#F3F4F6"),
                    Borda = ObterBrush(ehHoje ? "#2563EB" : "#E5E7EB"),
                    CorNumeroDia = ObterBrush(pertenceMesVisualizado ? "#111827" : "#9CA3AF"),
                    Opacidade = dentroPeriodo ? 1.0 : 0.55,

                    EstaDeFerias = estaDeFerias,
                    TextoFerias = estaDeFerias
                        ? (string.IsNullOrWhiteSpace(feriasDia.First().Descricao)
                            ? TraducaoService.Texto("Calendario_Ferias")
                            : feriasDia.First().Descricao)
                        : "",
                    MostrarFerias = estaDeFerias ? Visibility.Visible : Visibility.Collapsed,

                    PagamentosVisiveis = new ObservableCollection<CalendarioPagamentoItem>(pagamentosDisplay),
                    TodosPagamentos = new ObservableCollection<CalendarioPagamentoItem>(todosPagamentosDia),

                    TextoMaisItens = todosPagamentosDia.Count > 3
                        ? string.Format(TraducaoService.Texto("Calendario_MaisItens"), todosPagamentosDia.Count - 3)
                        : "",

                    MostrarMaisItens = todosPagamentosDia.Count > 3 ? Visibility.Visible : Visibility.Collapsed,

                    ResumoDia = todosPagamentosDia.Count > 0
                        ? string.Format(TraducaoService.Texto("Calendario_ResumoDia"), todosPagamentosDia.Count)
                        : "",

                    MostrarResumoDia = todosPagamentosDia.Count > 0 ? Visibility.Visible : Visibility.Collapsed
                };

                diasCalendario.Add(diaItem);
            }

            // Runs after the grid is filled, so the button states and the scroll position reflect
            // the new month.
            AtualizarEstadoNavegacao();
            AjustarScrollInicialOuDoMes();
        }

        private void AtualizarEstadoNavegacao()
        {
            BtnMesAnterior.IsEnabled = mesVisualizado > mesMinimo;
            BtnMesSeguinte.IsEnabled = mesVisualizado < mesMaximo;
        }

        private void BtnMesAnterior_Click(object sender, RoutedEventArgs e)
        {
            // This repeats the disabled-button rule, so the handler never moves past the period's
            // first month.
            if (mesVisualizado <= mesMinimo)
            {
                return;
            }

            mesVisualizado = mesVisualizado.AddMonths(-1);
            CarregarMesVisualizado();
        }

        private void BtnMesSeguinte_Click(object sender, RoutedEventArgs e)
        {
            if (mesVisualizado >= mesMaximo)
            {
                return;
            }

            mesVisualizado = mesVisualizado.AddMonths(1);
            CarregarMesVisualizado();
        }

        private void DiaCalendario_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!(sender is FrameworkElement fe))
            {
                return;
            }

            if (!(fe.DataContext is CalendarioDiaItem dia))
            {
                return;
            }

            if (dia.TodosPagamentos.Count == 0)
            {
                return;
            }

            MostrarMovimentosDoDia(dia);
        }

        private void MostrarMovimentosDoDia(CalendarioDiaItem dia)
        {
            var janela = new MovimentosDiaCalendarioWindow(dia.Data, dia.TodosPagamentos)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            janela.ShowDialog();
        }

        private Brush ObterBrush(string hex)
        {
            // Parses the hex text on each call, so every cell gets its own brush instances.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
        }

        private void BtnMinimizar_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void BtnMaximizar_Click(object sender, RoutedEventArgs e)
        {
            var area = SystemParameters.WorkArea;

            // The window counts as maximized if it is in the Maximized state or within 2 units of
            // the work area's size. The second test is needed because MaximizarDentroDaAreaUtil
            // leaves the window in the Normal state.
            bool janelaMaximizada =
                WindowState == WindowState.Maximized ||
                (Math.Abs(Width - area.Width) < 2 && Math.Abs(Height - area.Height) < 2);

            if (janelaMaximizada)
            {
                // Removes the caps that MaximizarDentroDaAreaUtil set from the work area, so the
                // fixed 1240×800 size is not clamped by them.
                MaxWidth = double.PositiveInfinity;
                MaxHeight = double.PositiveInfinity;

                WindowState = WindowState.Normal;
                Width = 1240;
                Height = 800;
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                MaximizarDentroDaAreaUtil();
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click on the title bar toggles the size like the maximize button. A single
            // press starts dragging the window.
            if (e.ClickCount == 2)
            {
                BtnMaximizar_Click(sender, e);
                return;
            }

            DragMove();
        }

        private void BtnGerirFerias_Click(object sender, RoutedEventArgs e)
        {
            var janela = new FeriasUtilizadorWindow(utilizadorId)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            janela.ShowDialog();

            // The holidays are reloaded and the grid rebuilt only when the dialog reports a
            // change.
            if (!janela.AlterouFerias)
            {
                return;
            }

            ferias = FeriasUtilizadorService.ObterPorPeriodo(utilizadorId, periodo.DataInicio, periodo.DataFim);
            CarregarMesVisualizado();
        }
    }
}
