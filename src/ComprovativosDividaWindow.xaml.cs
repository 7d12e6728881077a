/*
 * Shows one debt's details and its installments in a grid, and lets the user open, attach or
 * remove a proof file for each installment. The debt has either a custom plan of expected
 * installments, which drives the grid, the next-installment value and the progress count, or, when
 * no plan exists, its list of recorded payments. Each attach or remove first writes through the
 * matching service and then reloads the grid, debt fields and header summary via
 * CarregarPrestacoes. In consultation mode the attach and remove actions are blocked with a
 * closed-cycle message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GestaoFinanceira.Services;
using Microsoft.Win32;

namespace GestaoFinanceira
{
    public partial class ComprovativosDividaWindow : Window
    {
        /// <summary>
        /// The debt passed in by the caller; the totals and state shown on screen are re-read from
        /// its fields each time the data is reloaded.
        /// </summary>
        private readonly Divida divida;
        /// <summary>
        /// Rows bound to the grid, rebuilt from the service on every reload; the header summary
        /// also counts them.
        /// </summary>
        private List<DividaPrestacaoComprovativoItem> prestacoes = new List<DividaPrestacaoComprovativoItem>();
        /// <summary>
        /// True when the debt has at least one planned installment, which switches the grid source,
        /// the column headers and the meaning of the summary count.
        /// </summary>
        private bool usaPlanoPersonalizado;
        private readonly bool modoConsulta;

        /// <summary>
        /// Translations are applied before loading because CarregarPrestacoes then overrides the
        /// date and value column headers and the list title for the mode it detects.
        /// </summary>
        public ComprovativosDividaWindow(Divida dividaSelecionada, bool modoConsulta = false)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            AplicarTraducoes();

            divida = dividaSelecionada;
            this.modoConsulta = modoConsulta;
            CarregarDadosDivida();
            CarregarPrestacoes();
            AplicarModoConsultaSeNecessario();
        }

        private void AplicarModoConsultaSeNecessario()
        {
            if (!modoConsulta)
                return;
        }

        private void AplicarTraducoes()
        {
            Title = T("Titulo_ComprovativosDivida", "Comprovativos da dívida");

            TxtTituloJanela.Text = T("Titulo_ComprovativosDivida", "Comprovativos da dívida");
            TxtTituloComprovativos.Text = T("Titulo_ComprovativosPrestacoes", "Comprovativos das prestações");
            TxtSubtituloComprovativos.Text = T("ComprovativosDivida_Subtitulo", "Consulta as prestações desta dívida e gere os comprovativos associados.");

            Resources["Titulo_DadosDivida"] = T("Titulo_DadosDivida", "Dados da dívida");
            Resources["Titulo_PrestacoesPagas"] = T("Titulo_PrestacoesPagas", "Prestações pagas");
            Resources["Coluna_Numero"] = T("Coluna_Numero", "N.º");
            Resources["Coluna_Data"] = T("Coluna_Data", "Data");
            Resources["Coluna_Valor"] = T("Coluna_Valor", "Valor");
            Resources["Coluna_Comprovativo"] = T("Titulo_Comprovativo", "Comprovativo");
            Resources["Coluna_Acoes"] = T("Coluna_Acoes", "Ações");

            Resources["Coluna_Descricao"] = T("Coluna_Descricao", "Descrição");
            Resources["Coluna_Entidade"] = T("Coluna_Entidade", "Entidade");
            Resources["Coluna_ValorTotal"] = T("Coluna_ValorTotal", "Valor total");
            Resources["Coluna_ValorPago"] = T("Coluna_ValorPago", "Valor pago");
            Resources["Coluna_EmFalta"] = T("Coluna_EmFalta", "Em falta");
            Resources["Divida_ValorPrestacaoMensal"] = T("Divida_ValorPrestacaoMensal", "Valor da prestação");
            Resources["Geral_Ver"] = T("Geral_Ver", "Ver");
            Resources["Comprovativo_Anexar"] = T("Comprovativo_Anexar", "Anexar");
            Resources["Geral_Remover"] = T("Geral_Remover", "Remover");
            Resources["Btn_Close_Window"] = T("Btn_Close_Window", "Fechar");

            Coluna_Numero.Header = T("Coluna_Numero", "N.º");
            Coluna_Data.Header = T("Coluna_Data", "Data");
            Coluna_Valor.Header = T("Coluna_Valor", "Valor");
            Coluna_Comprovativo.Header = T("Titulo_Comprovativo", "Comprovativo");
            Coluna_Acoes.Header = T("Coluna_Acoes", "Ações");
        }

        /// <summary>
        /// Treats a blank result or a result equal to the key as a missing translation and uses the
        /// Portuguese fallback instead.
        /// </summary>
        private string T(string chave, string fallback)
        {
            string texto = TraducaoService.Texto(chave);
            return string.IsNullOrWhiteSpace(texto) || texto == chave ? fallback : texto;
        }

        private void CarregarDadosDivida()
        {
            TxtDescricao.Text = divida.Descricao;
            TxtEntidade.Text = divida.Entidade;
            TxtValorTotal.Text = divida.ValorTotal;
            TxtValorPago.Text = divida.ValorPago;
            TxtValorEmFalta.Text = divida.ValorEmFalta;
            // The plan is fetched here and again in CarregarPrestacoes, so this method stays
            // correct when called on its own.
            var planoPrestacoes = DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id);

            if (planoPrestacoes.Count > 0)
            {
                // Picks the lowest-numbered plan entry not marked "paid", compared
                // case-insensitively; when every entry is paid, the value shows "-".
                var proximaPrestacao = planoPrestacoes
                    .Where(p => !string.Equals(p.Estado, "paid", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.NumeroPrestacao)
                    .FirstOrDefault();

                TxtValorPrestacao.Text = proximaPrestacao != null
                    ? proximaPrestacao.ValorPrevisto
                    : "-";

                return;
            }

            // Without a plan, the debt's fixed monthly installment value is shown instead.
            TxtValorPrestacao.Text = divida.ValorPrestacaoMensal;
        }

        private void CarregarPrestacoes()
        {
            var prestacoesPlaneadas = DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id);

            usaPlanoPersonalizado = prestacoesPlaneadas.Count > 0;

            // Plan mode: every planned installment is listed, paid or not, so the headers say
            // expected date and expected value.
            if (usaPlanoPersonalizado)
            {
                Resources["Titulo_PrestacoesPagas"] = T("Titulo_PlanoPrestacoes", "Plano de prestações");
                Coluna_Data.Header = T("Coluna_DataPrevista", "Data prevista");
                Coluna_Valor.Header = T("Coluna_ValorPrevisto", "Valor previsto");

                // Plan entries keep their own state, and the shown file name is derived from the
                // stored path because plan entries hold no separate original name.
                prestacoes = prestacoesPlaneadas
                    .OrderBy(p => p.NumeroPrestacao)
                    .Select(p => new DividaPrestacaoComprovativoItem
                    {
                        Id = p.Id,
                        EhPlanoPersonalizado = true,
                        NumeroPrestacao = p.NumeroPrestacao,
                        DataPagamento = p.DataPrevista,
                        ValorPago = p.ValorPrevisto,
                        CaminhoComprovativo = p.ComprovativoCaminho,
                        NomeComprovativoOriginal = string.IsNullOrWhiteSpace(p.ComprovativoCaminho)
                            ? ""
                            : Path.GetFileName(p.ComprovativoCaminho),
                        Estado = p.Estado
                    })
                    .ToList();
            }
            else
            {
                // Payment mode: only recorded payments exist, so each row is forced to the "paid"
                // state.
                Resources["Titulo_PrestacoesPagas"] = T("Titulo_PrestacoesPagas", "Prestações pagas");
                Coluna_Data.Header = T("Coluna_DataPagamento", "Data pagamento");
                Coluna_Valor.Header = T("Coluna_ValorPago", "Valor pago");

                prestacoes = DividaPrestacaoService.ObterPrestacoesPorDivida(divida.Id)
                    .OrderBy(p => p.NumeroPrestacao)
                    .Select(p => new DividaPrestacaoComprovativoItem
                    {
                        Id = p.Id,
                        EhPlanoPersonalizado = false,
                        NumeroPrestacao = p.NumeroPrestacao,
                        DataPagamento = p.DataPagamento,
                        ValorPago = p.ValorPago,
                        CaminhoComprovativo = p.CaminhoComprovativo,
                        NomeComprovativoOriginal = p.NomeComprovativoOriginal,
                        Estado = "paid"
                    })
                    .ToList();
            }

            // Clearing the source first makes the grid drop its old rows before binding the
            // freshly built list.
            DgPrestacoes.ItemsSource = null;
            DgPrestacoes.ItemsSource = prestacoes;
            // Reloads the debt fields too, so values changed by the last write show without
            // reopening the window.
            CarregarDadosDivida();
            AtualizarResumoPrestacoesCabecalho();
        }

        private void BtnVerComprovativo_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the grid row, which identifies the installment;
            // anything else is ignored.
            if (sender is not FrameworkElement fe || fe.DataContext is not DividaPrestacaoComprovativoItem item)
                return;

            // A stored path whose file no longer exists on disk is reported the same way as having
            // no proof at all.
            if (!item.TemComprovativo || string.IsNullOrWhiteSpace(item.CaminhoComprovativo) || !File.Exists(item.CaminhoComprovativo))
            {
                MessageBox.Show(
                    T("Msg_ComprovativoNaoEncontrado", "O comprovativo não foi encontrado."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            try
            {
                // Shell execution opens the file with whatever program the system associates with
                // its type; any failure shows a generic error.
                Process.Start(new ProcessStartInfo
                {
                    FileName = item.CaminhoComprovativo,
                    UseShellExecute = true
                });
            }
            catch
            {
                MessageBox.Show(
                    T("Msg_AbrirComprovativoErro", "Não foi possível abrir o comprovativo."),
                    T("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnAnexarComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (modoConsulta)
            {
                // These messages use TraducaoService directly, without the fallback text that T
                // would supply.
                MessageBox.Show(TraducaoService.Texto("Msg_CicloFechadoAlterarDados"), TraducaoService.Texto("Titulo_CicloFechado"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (sender is not FrameworkElement fe || fe.DataContext is not DividaPrestacaoComprovativoItem item)
                return;

            // The last filter allows any file, so the extension is checked again after the dialog
            // closes.
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = T("Titulo_SelecionarComprovativo", "Selecionar comprovativo"),
                Filter = $"{T("Filtro_Comprovativos", "Comprovativos")} (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf" +
                         $"|{T("Filtro_Imagens", "Imagens")} (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png" +
                         $"|PDF (*.pdf)|*.pdf" +
                         $"|{T("Filtro_TodosFicheiros", "Todos os ficheiros")} (*.*)|*.*",
                Multiselect = false
            };

            if (dialog.ShowDialog() != true)
                return;

            // Lower-casing lets ".PDF" or ".Jpg" pass the check.
            string extensao = Path.GetExtension(dialog.FileName).ToLowerInvariant();
            if (extensao != ".jpg" && extensao != ".jpeg" && extensao != ".png" && extensao != ".pdf")
            {
                MessageBox.Show(
                    T("Msg_ComprovativoFormatoInvalido", "Formato inválido. Podes anexar JPG, JPEG, PNG ou PDF."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            try
            {
                // The chosen file is copied into the debt's folder under the installment number
                // first, and the copy's path is what gets stored.
                string caminhoComprovativo = DividaPrestacaoService.CopiarComprovativoParaPastaDivida(
                    divida.Id,
                    dialog.FileName,
                    item.NumeroPrestacao);

                // Plan entries store only the path and trigger a recalculation of the debt;
                // recorded payments also store the original file name.
                if (item.EhPlanoPersonalizado)
                {
                    DividaPrestacaoPlaneadaService.AtualizarComprovativo(item.Id, caminhoComprovativo);
                    DividaPrestacaoPlaneadaService.RecalcularDivida(divida);
                }
                else
                {
                    DividaPrestacaoService.AtualizarComprovativo(item.Id, caminhoComprovativo, Path.GetFileName(dialog.FileName));
                }

                // Reloading happens only after every write succeeds; any exception in the copy or
                // the updates shows one error message.
                CarregarPrestacoes();
            }
            catch
            {
                MessageBox.Show(
                    T("Msg_AnexarComprovativoErro", "Não foi possível anexar o comprovativo."),
                    T("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnRemoverComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (modoConsulta)
            {
                MessageBox.Show(TraducaoService.Texto("Msg_CicloFechadoAlterarDados"), TraducaoService.Texto("Titulo_CicloFechado"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (sender is not FrameworkElement fe || fe.DataContext is not DividaPrestacaoComprovativoItem item)
                return;

            // Rows with no proof have nothing to remove, so the click is ignored without asking.
            if (!item.TemComprovativo)
                return;

            var resultado = MessageBox.Show(
                T("Msg_RemoverComprovativoConfirmacao", "Queres remover este comprovativo?"),
                T("Titulo_RemoverComprovativo", "Remover comprovativo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (resultado != MessageBoxResult.Yes)
                return;

            try
            {
                if (item.EhPlanoPersonalizado)
                {
                    // As with attaching, a plan entry change is followed by a recalculation of the
                    // debt before the reload.
                    DividaPrestacaoPlaneadaService.RemoverComprovativo(item.Id);
                    DividaPrestacaoPlaneadaService.RecalcularDivida(divida);
                }
                else
                {
                    DividaPrestacaoService.RemoverComprovativo(item.Id);
                }

                CarregarPrestacoes();
            }
            catch
            {
                MessageBox.Show(
                    T("Msg_RemoverComprovativoErro", "Não foi possível remover o comprovativo."),
                    T("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click is ignored so it does not start a drag; single presses move the
            // window.
            if (e.ClickCount == 2) return;
            DragMove();
        }
        private void AtualizarResumoPrestacoesCabecalho()
        {
            // Plan mode counts plan rows as the total and rows whose EstaPaga is true as done;
            // payment mode counts recorded payments as done and derives the total from the
            // amounts, e.g. 3 payments of a 1000 debt at 300 a month show "3 / 4".
            int totalPrestacoes = usaPlanoPersonalizado
                ? prestacoes.Count
                : CalcularTotalPrestacoesDivida();

            int prestacoesPagas = usaPlanoPersonalizado
                ? prestacoes.Count(p => p.EstaPaga)
                : prestacoes.Count;

            TxtResumoPrestacoesNumero.Text = $"{prestacoesPagas} / {totalPrestacoes}";

            TxtResumoPrestacoesTexto.Text = usaPlanoPersonalizado
                ? T("Txt_PrestacoesComComprovativo", "prestações com comprovativo")
                : T("Txt_PrestacoesPagas", "prestações pagas");

            AtualizarBadgeUltimaPrestacao(prestacoesPagas, totalPrestacoes);
        }

        private void AtualizarBadgeUltimaPrestacao(int prestacoesPagas, int totalPrestacoes)
        {
            // Clamped at zero because recorded payments can outnumber the computed total, e.g. 5
            // payments against 4 expected.
            int prestacoesEmFalta = Math.Max(0, totalPrestacoes - prestacoesPagas);
            bool dividaLiquidada = DividaEstaLiquidada();

            // The badge appears when exactly one installment remains or the debt is settled;
            // settled takes precedence, so a settled debt with one row left still gets the
            // completed style.
            var deveMostrarBadge = (totalPrestacoes > 0 && prestacoesEmFalta == 1) || dividaLiquidada;

            BorderUltimaPrestacao.Visibility = deveMostrarBadge
                ? Visibility.Visible
                : Visibility.Collapsed;

            if (!deveMostrarBadge)
                return;

            if (dividaLiquidada)
            {
                AplicarBadgeDividaConcluida();
                return;
            }

            AplicarBadgeUltimaPrestacao();
        }

        private bool DividaEstaLiquidada()
        {
            decimal valorTotal = ObterValorDecimal(divida.ValorTotal);
            decimal valorPago = ObterValorDecimal(divida.ValorPago);
            decimal valorEmFalta = ObterValorDecimal(divida.ValorEmFalta);

            // Numeric test: something was owed, the paid amount reaches the total and at most 0.02
            // is still outstanding, which absorbs rounding leftovers.
            bool calculadaComoLiquidada =
                valorTotal > 0 &&
                valorPago >= valorTotal &&
                valorEmFalta <= 0.02m;

            // Either the numbers or a stored state matching AppCodes.EstadoLiquidada, trimmed and
            // case-insensitive, marks the debt settled; a null state compares as empty.
            bool estadoLiquidado =
                string.Equals(
                    (divida.Estado ?? "").Trim(),
                    AppCodes.EstadoLiquidada,
                    StringComparison.OrdinalIgnoreCase);

            return calculadaComoLiquidada || estadoLiquidado;
        }

        /// <summary>
        /// Restyles the shared badge elements for the one-installment-left state; the same elements
        /// are reused by AplicarBadgeDividaConcluida, so each method sets every brush and text it
        /// needs.
        /// </summary>
        private void AplicarBadgeUltimaPrestacao()
        {
            BorderUltimaPrestacao.Background = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#FFF7ED"));

            BorderUltimaPrestacao.BorderBrush = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#FED7AA"));

            BadgeUltimaPrestacaoIconeFundo.Background = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#F97316"));

            TxtUltimaPrestacaoIcone.Text = "1";
            TxtUltimaPrestacaoTitulo.Text = T("Badge_UltimaPrestacao_Titulo", "Última prestação");
            TxtUltimaPrestacaoTitulo.Foreground = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#C2410C"));

            TxtUltimaPrestacaoSubtitulo.Text = T(
                "Badge_UltimaPrestacao_Subtitulo",
                "Falta só 1 prestação para concluir esta dívida.");
            TxtUltimaPrestacaoSubtitulo.Foreground = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#9A3412"));
        }

        /// <summary>
        /// Restyles the same badge elements for a settled debt, replacing the number icon with a
        /// check mark.
        /// </summary>
        private void AplicarBadgeDividaConcluida()
        {
            BorderUltimaPrestacao.Background = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#DCFCE7"));

            BorderUltimaPrestacao.BorderBrush = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#86EFAC"));

            BadgeUltimaPrestacaoIconeFundo.Background = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#16A34A"));

            TxtUltimaPrestacaoIcone.Text = "✓";
            TxtUltimaPrestacaoTitulo.Text = T(
                "Badge_DividaConcluida_Titulo",
                "Dívida concluída");
            TxtUltimaPrestacaoTitulo.Foreground = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#166534"));

            TxtUltimaPrestacaoSubtitulo.Text = T(
                "Badge_DividaConcluida_Subtitulo",
                "Parabéns! Esta dívida foi totalmente liquidada.");
            TxtUltimaPrestacaoSubtitulo.Foreground = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#15803D"));
        }

        private int CalcularTotalPrestacoesDivida()
        {
            decimal valorTotal = ObterValorDecimal(divida.ValorTotal);
            decimal valorPrestacao = ObterValorDecimal(divida.ValorPrestacaoMensal);

            // An unparseable or zero amount yields 0, which also keeps the badge from showing a
            // last installment.
            if (valorTotal <= 0m || valorPrestacao <= 0m)
                return 0;

            // A single installment covers the whole debt, e.g. total 250 with installment 300
            // gives 1.
            if (valorTotal <= valorPrestacao)
                return 1;

            // Full installments plus a partial final one: total 1000 at 300 gives 3 full and 100
            // left, so 4; total 900 gives exactly 3; total 900.01 leaves 0.01, within tolerance,
            // so still 3.
            int prestacoesCompletas = (int)Math.Floor(valorTotal / valorPrestacao);
            decimal ultimaPrestacaoParcial = valorTotal - (prestacoesCompletas * valorPrestacao);

            return ultimaPrestacaoParcial <= 0.02m
                ? prestacoesCompletas
                : prestacoesCompletas + 1; // a última conta como prestação (mesmo se for apenas parcela parcial)
        }

        /// <summary>
        /// Turns a displayed amount into a number, returning 0 for blank or unparseable text, which
        /// callers treat as no value.
        /// </summary>
        private decimal ObterValorDecimal(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return 0;

            // "R$" is removed before "$" so no stray "R" is left behind; the currency codes are
            // matched case-sensitively.
            texto = texto.Replace("R$", "")
                         .Replace("€", "")
                         .Replace("$", "")
                         .Replace("£", "")
                         .Replace("EUR", "")
                         .Replace("USD", "")
                         .Replace("GBP", "")
                         .Replace("BRL", "")
                         .Replace(" ", "")
                         .Trim();

            // Portuguese formatting is tried first, so "12,50" reads as twelve and a half.
            if (decimal.TryParse(texto, System.Globalization.NumberStyles.Any, new System.Globalization.CultureInfo("pt-PT"), out decimal resultado))
                return resultado;

            // When that fails, commas become dots and the invariant culture is tried, so text
            // written with a dot decimal still parses.
            texto = texto.Replace(",", ".");

            if (decimal.TryParse(texto, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out resultado))
                return resultado;

            return 0;
        }
    }
}
