/*
 * Turns the current cycle's dashboard movements into calendar entries and defines the item types a
 * month-grid calendar binds to. CriarPagamentosCalendario asks DashboardService for the user's
 * current period and keeps only receipts and expenses. For each one it parses the date, turns the
 * type, category and state codes into display text with the value converters, and assigns a
 * numeric state order. CalendarioPagamentoItem holds one such entry. CalendarioDiaItem holds one
 * day cell, with its colours, visibility flags and two payment collections.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    /// <summary>
    /// Display record for one receipt or expense; Valor and EstadoTexto arrive as ready-made text,
    /// so nothing here formats amounts or states.
    /// </summary>
    public class CalendarioPagamentoItem
    {
        public DateTime Data { get; set; }
        public string Tipo { get; set; } = "";
        public string Descricao { get; set; } = "";
        public string Categoria { get; set; } = "";
        public string Valor { get; set; } = "";
        public string EstadoTexto { get; set; } = "";

        public string SubtituloCalendario { get; set; } = "";
        /// <summary>
        /// Default brushes give a neutral grey badge with black text until the caller assigns
        /// colours for the state.
        /// </summary>
        public Brush FundoEstado { get; set; } = System.Windows.Media.Brushes.LightGray;
        public Brush CorEstado { get; set; } = System.Windows.Media.Brushes.Black;
        public Brush CorValor { get; set; } = System.Windows.Media.Brushes.Black;
        public int OrdemEstado { get; set; }
        public bool TemPagamentoParcial { get; set; }
        public string ValorSubtexto { get; set; } = "";

        public string ResumoTooltip
        {
            get
            {
                // Blank subtext is left out completely, so the tooltip never ends in an empty
                // line; with subtext "x" the result has five lines, the last being "x".
                if (!string.IsNullOrWhiteSpace(ValorSubtexto))
                {
                    return $"{Tipo}\n{Descricao}\n{Categoria}\n{Valor} • {EstadoTexto}\n{ValorSubtexto}";
                }

                return $"{Tipo}\n{Descricao}\n{Categoria}\n{Valor} • {EstadoTexto}";
            }
        }
    }

    /// <summary>
    /// One cell of the calendar grid; every Visibility flag starts Collapsed, so overflow, summary
    /// and holiday blocks stay hidden until a caller turns them on.
    /// </summary>
    public class CalendarioDiaItem
    {
        public DateTime Data { get; set; }
        /// <summary>
        /// Uses Data.Day unpadded, so the 7th shows "7", not "07".
        /// </summary>
        public string NumeroDia => Data.Day.ToString();

        public Brush Fundo { get; set; } = System.Windows.Media.Brushes.White;
        public Brush Borda { get; set; } = System.Windows.Media.Brushes.LightGray;
        public Brush CorNumeroDia { get; set; } = System.Windows.Media.Brushes.Black;
        public double Opacidade { get; set; } = 1;

        /// <summary>
        /// Each instance creates its own empty collections, so no two day cells ever share a list.
        /// </summary>
        public ObservableCollection<CalendarioPagamentoItem> PagamentosVisiveis { get; set; } = new();
        public ObservableCollection<CalendarioPagamentoItem> TodosPagamentos { get; set; } = new();

        public string TextoMaisItens { get; set; } = "";
        public Visibility MostrarMaisItens { get; set; } = Visibility.Collapsed;

        public string ResumoDia { get; set; } = "";
        public Visibility MostrarResumoDia { get; set; } = Visibility.Collapsed;

        public bool EstaDeFerias { get; set; } = false;
        public string TextoFerias { get; set; } = "";
        public Visibility MostrarFerias { get; set; } = Visibility.Collapsed;
    }

    public partial class MainWindow
    {
        // Os recebimentos e despesas do ciclo para o CalendarioCicloWindow, com a OrdemEstado que ele lê:
        // 0 pendente, 1 recebido, 2 despesa paga, 3 despesa paga em parte.
        private List<CalendarioPagamentoItem> CriarPagamentosCalendario()
        {
            // The converters are created once per call and reused by every element in the Select
            // below.
            var tipoTexto = new TipoMovimentoParaTextoConverter();
            var categoriaTexto = new CategoriaParaTextoConverter();
            var estadoTexto = new EstadoParaTextoConverter();

            // Only Movimentos from the dashboard result is used; any movement whose type is
            // neither receipt nor expense is dropped before projection.
            return DashboardService.Calcular(utilizador, periodoAtual).Movimentos
                .Where(m => m.Tipo == AppCodes.TipoRecebimento || m.Tipo == AppCodes.TipoDespesa)
                .Select(m => new CalendarioPagamentoItem
                {
                    Data = DateTime.ParseExact(m.Data, "dd/MM/yyyy", CultureInfo.InvariantCulture),
                    Tipo = tipoTexto.Convert(m.Tipo, typeof(string), null!, CultureInfo.CurrentCulture).ToString() ?? "",
                    Descricao = m.Descricao,
                    Categoria = categoriaTexto.Convert(m.Categoria, typeof(string), null!, CultureInfo.CurrentCulture).ToString() ?? "",
                    Valor = m.Valor,
                    EstadoTexto = m.Estado == AppCodes.EstadoParcial
                        ? TraducaoService.Texto("Estado_Parcial")
                        : estadoTexto.Convert(m.Estado, typeof(string), null!, CultureInfo.CurrentCulture).ToString() ?? "",
                    TemPagamentoParcial = m.TemPagamentoParcial,
                    OrdemEstado = m.Estado == AppCodes.EstadoRecebido ? 1
                        : m.Estado == AppCodes.EstadoPago ? 2
                        : m.Estado == AppCodes.EstadoParcial ? 3
                        : 0
                })
                .ToList();
        }
    }
}
