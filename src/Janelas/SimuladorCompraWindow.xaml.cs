/*
 * Shows a purchase simulator window. It tests whether a purchase amount fits in the user's free
 * margin, which is the current balance minus active liabilities, and shows a coloured verdict. The
 * constructor fixes the margin and the currency once. It then loads the user's active cards,
 * applies translated texts, builds the category and payment-method combos, fills the summary and
 * runs a first analysis. Each later analysis, started by the button or by typing in the amount
 * box, parses the amount and recomputes the margin after the purchase. It then picks one of five
 * verdicts, checked from most to least severe. The card list is shared state: it must be loaded
 * before the method combo is built, because card-based methods appear only for card types the user
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GestaoFinanceira.Models;

namespace GestaoFinanceira
{
    public partial class SimuladorCompraWindow : Window
    {
        private readonly decimal saldoAtual;
        private readonly decimal responsabilidadesAtivas;
        /// <summary>
        /// Computed once in the constructor and never updated. For example, a balance of 1000 and
        /// liabilities of 300 give 700.
        /// </summary>
        private readonly decimal margemAntes;
        private readonly string moedaPrincipal;
        /// <summary>
        /// Used both to format every amount shown and to strip the symbol from the typed amount
        /// before parsing.
        /// </summary>
        private readonly string simboloMoeda;
        private readonly Utilizador utilizadorAtual;

        /// <summary>
        /// After CarregarCartoes runs, this holds only active cards, each with TipoCartao rewritten
        /// to a canonical code. TemCartao and MbWayEstaConfigurado read it.
        /// </summary>
        private List<Cartao> cartoes = new List<Cartao>();

        public SimuladorCompraWindow(
            Utilizador utilizador,
            decimal saldoAtual,
            decimal responsabilidadesAtivas,
            string moedaPrincipal)
        {
            InitializeComponent();

            utilizadorAtual = utilizador;
            this.saldoAtual = saldoAtual;
            this.responsabilidadesAtivas = responsabilidadesAtivas;
            margemAntes = saldoAtual - responsabilidadesAtivas;

            // A null or blank currency falls back to EUR. Otherwise the code is trimmed and
            // upper-cased so it matches the codes in ObterSimboloMoeda.
            this.moedaPrincipal = string.IsNullOrWhiteSpace(moedaPrincipal)
                ? "EUR"
                : moedaPrincipal.Trim().ToUpperInvariant();

            simboloMoeda = ObterSimboloMoeda(this.moedaPrincipal);

            // Order matters here. The cards must be loaded before CarregarCombos decides which
            // payment methods to offer. AnalisarCompra runs last because TextChanged analysis is
            // skipped until the window has loaded.
            CarregarCartoes();
            AplicarTextosTraduzidos();
            CarregarCombos();
            AtualizarResumoInicial();
            AnalisarCompra();
        }

        private void AplicarTextosTraduzidos()
        {
            Title = Services.TraducaoService.Texto("SimuladorCompra_Titulo");

            TxtTituloBarraSimuladorCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_Titulo");

            TxtTituloSimuladorCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_Titulo");
            TxtSubtituloSimuladorCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_Subtitulo");

            TxtLabelSaldoAtual.Text = Services.TraducaoService.Texto("SimuladorCompra_SaldoAtual");
            TxtLabelResponsabilidades.Text = Services.TraducaoService.Texto("SimuladorCompra_Responsabilidades");
            TxtLabelMargemAntesCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_MargemAntesCompra");

            TxtDadosCompraTitulo.Text = Services.TraducaoService.Texto("SimuladorCompra_DadosCompra");
            TxtLabelValorCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_ValorCompra");
            TxtLabelCategoria.Text = Services.TraducaoService.Texto("SimuladorCompra_Categoria");
            TxtLabelMetodo.Text = Services.TraducaoService.Texto("SimuladorCompra_Metodo");

            ChkEssencial.Content = Services.TraducaoService.Texto("SimuladorCompra_CompraEssencial");
            BtnAnalisarCompra.Content = Services.TraducaoService.Texto("SimuladorCompra_Analisar");

            TxtLabelResultadoMargemAntes.Text = Services.TraducaoService.Texto("SimuladorCompra_MargemAntes");
            TxtLabelResultadoValorCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_ValorCompra");
            TxtLabelResultadoMargemDepois.Text = Services.TraducaoService.Texto("SimuladorCompra_MargemDepois");

            TxtRodapeSimuladorCompra.Text = Services.TraducaoService.Texto("SimuladorCompra_Rodape");
            BtnFecharSimuladorCompra.Content = Services.TraducaoService.Texto("Geral_Fechar");
        }

        private void CarregarCartoes()
        {
            // Inactive cards are dropped here, so no later check sees them.
            cartoes = Services.CartaoService.ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (var cartao in cartoes)
            {
                // Overwrites the type with its canonical code, so comparisons elsewhere work on
                // codes such as "bank_card" instead of display labels.
                cartao.TipoCartao = NormalizarTipoCartaoLocal(cartao.TipoCartao);
            }
        }

        private bool TemCartao(string tipoCartao)
        {
            // tipoCartao must be a canonical code. Normalising again is harmless because each
            // canonical code maps to itself.
            return cartoes.Any(c =>
                c.Ativo &&
                NormalizarTipoCartaoLocal(c.TipoCartao) == tipoCartao);
        }

        /// <summary>
        /// MB Way counts as configured only when the user has it enabled, has a linked card id, and
        /// that id matches a loaded active card of type bank_card. A link to a credit card or to an
        /// inactive card gives false.
        /// </summary>
        private bool MbWayEstaConfigurado()
        {
            if (utilizadorAtual == null)
            {
                return false;
            }

            if (!utilizadorAtual.TemMbWay)
            {
                return false;
            }

            if (!utilizadorAtual.MbWayCartaoId.HasValue)
            {
                return false;
            }

            return cartoes.Any(c =>
                c.Id == utilizadorAtual.MbWayCartaoId.Value &&
                NormalizarTipoCartaoLocal(c.TipoCartao) == "bank_card");
        }

        /// <summary>
        /// Maps Portuguese and English labels, with and without accents and in two capitalisations,
        /// to one code per card kind. An unmatched value is returned as given, without the trim,
        /// and null becomes an empty string.
        /// </summary>
        private string NormalizarTipoCartaoLocal(string tipoCartao)
        {
            return tipoCartao?.Trim() switch
            {
                "Cartão Bancário" => "bank_card",
                "Cartao Bancario" => "bank_card",
                "Bank card" => "bank_card",
                "Bank Card" => "bank_card",
                "bank_card" => "bank_card",

                "Cartão de Crédito" => "credit_card",
                "Cartao de Credito" => "credit_card",
                "Credit card" => "credit_card",
                "Credit Card" => "credit_card",
                "credit_card" => "credit_card",

                "Cartão de Alimentação" => "meal_card",
                "Cartao de Alimentacao" => "meal_card",
                "Meal card" => "meal_card",
                "Meal Card" => "meal_card",
                "meal_card" => "meal_card",

                _ => tipoCartao ?? ""
            };
        }

        private void CarregarCombos()
        {
            // Keeps the current choice so that rebuilding the list does not reset it. On the first
            // call nothing is selected, so "leisure" is used.
            string categoriaSelecionada = (CmbCategoria.SelectedValue?.ToString() ?? "leisure");

            CmbCategoria.ItemsSource = new List<OpcaoCombo>
            {
                new OpcaoCombo { Codigo = "food", Texto = Services.TraducaoService.Texto("Categoria_Alimentacao") },
                new OpcaoCombo { Codigo = "housing", Texto = Services.TraducaoService.Texto("Categoria_Habitacao") },
                new OpcaoCombo { Codigo = "transport", Texto = Services.TraducaoService.Texto("Categoria_Transporte") },
                new OpcaoCombo { Codigo = "health", Texto = Services.TraducaoService.Texto("Categoria_Saude") },
                new OpcaoCombo { Codigo = "leisure", Texto = Services.TraducaoService.Texto("Categoria_Lazer") },
                new OpcaoCombo { Codigo = "services", Texto = Services.TraducaoService.Texto("Categoria_Servicos") },
                new OpcaoCombo { Codigo = "subscriptions", Texto = Services.TraducaoService.Texto("Categoria_Subscricoes") },
                new OpcaoCombo { Codigo = "clothing", Texto = Services.TraducaoService.Texto("Categoria_Roupa") },
                new OpcaoCombo { Codigo = "electronics", Texto = Services.TraducaoService.Texto("Categoria_Eletronica") },
                new OpcaoCombo { Codigo = "vehicle", Texto = Services.TraducaoService.Texto("Categoria_Viatura") },
                new OpcaoCombo { Codigo = "other", Texto = Services.TraducaoService.Texto("Categoria_Outro") }
            };

            CmbCategoria.DisplayMemberPath = "Texto";
            CmbCategoria.SelectedValuePath = "Codigo";
            CmbCategoria.SelectedValue = categoriaSelecionada;

            // If the remembered code is not among the options, nothing gets selected, so the combo
            // falls back to leisure.
            if (CmbCategoria.SelectedIndex < 0)
            {
                CmbCategoria.SelectedValue = "leisure";
            }

            // Card methods are added only when a matching active card exists, and MB Way only when
            // it is configured. Cash and bank transfer are always appended, so the list has at
            // least two entries.
            string metodoSelecionado = (CmbMetodo.SelectedValue?.ToString() ?? "");
            List<OpcaoCombo> opcoesMetodo = new List<OpcaoCombo>();

            if (TemCartao("bank_card"))
            {
                opcoesMetodo.Add(new OpcaoCombo
                {
                    Codigo = "bank_card",
                    Texto = Services.TraducaoService.Texto("Metodo_CartaoBancario")
                });
            }

            if (TemCartao("credit_card"))
            {
                opcoesMetodo.Add(new OpcaoCombo
                {
                    Codigo = "credit_card",
                    Texto = Services.TraducaoService.Texto("Metodo_CartaoCredito")
                });
            }

            if (TemCartao("meal_card"))
            {
                opcoesMetodo.Add(new OpcaoCombo
                {
                    Codigo = "meal_card",
                    Texto = Services.TraducaoService.Texto("Metodo_CartaoAlimentacao")
                });
            }

            if (MbWayEstaConfigurado())
            {
                opcoesMetodo.Add(new OpcaoCombo
                {
                    Codigo = "mb_way",
                    Texto = "MB Way"
                });
            }

            opcoesMetodo.Add(new OpcaoCombo
            {
                Codigo = "cash",
                Texto = Services.TraducaoService.Texto("Metodo_Dinheiro")
            });

            opcoesMetodo.Add(new OpcaoCombo
            {
                Codigo = "bank_transfer",
                Texto = Services.TraducaoService.Texto("Metodo_Transferencia")
            });

            CmbMetodo.ItemsSource = opcoesMetodo;
            CmbMetodo.DisplayMemberPath = "Texto";
            CmbMetodo.SelectedValuePath = "Codigo";

            // Restores the previous method if it is still offered. A method whose card was removed
            // leaves the selection empty and falls through to the next check.
            if (!string.IsNullOrWhiteSpace(metodoSelecionado))
            {
                CmbMetodo.SelectedValue = metodoSelecionado;
            }

            if (CmbMetodo.SelectedIndex < 0 && opcoesMetodo.Count > 0)
            {
                CmbMetodo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the state before any amount is entered: a purchase of zero and a margin after that
        /// equals the margin before.
        /// </summary>
        private void AtualizarResumoInicial()
        {
            TxtSaldoAtual.Text = FormatarMoeda(saldoAtual);
            TxtResponsabilidades.Text = FormatarMoeda(responsabilidadesAtivas);
            TxtMargemAntes.Text = FormatarMoeda(margemAntes);

            TxtResultadoMargemAntes.Text = FormatarMoeda(margemAntes);
            TxtResultadoCompra.Text = FormatarMoeda(0);
            TxtResultadoMargemDepois.Text = FormatarMoeda(margemAntes);

            AplicarCorTexto(TxtMargemAntes, margemAntes);
            AplicarCorTexto(TxtResultadoMargemDepois, margemAntes);
        }

        private void BtnAnalisar_Click(object sender, RoutedEventArgs e)
        {
            AnalisarCompra();
        }

        private void TxtValorCompra_TextChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged can fire while the XAML is still being built, before the other controls
            // exist. Analysis therefore waits until load, and the constructor's own call covers
            // the initial state.
            if (!IsLoaded)
                return;

            AnalisarCompra();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AnalisarCompra()
        {
            // An empty, unparsable or zero amount yields 0, which leads to the initial verdict
            // below. Negative input arrives here as positive because of the absolute value taken
            // in ObterValorDecimal.
            decimal valorCompra = ObterValorDecimal(TxtValorCompra?.Text ?? "");

            TxtResultadoMargemAntes.Text = FormatarMoeda(margemAntes);
            TxtResultadoCompra.Text = FormatarMoeda(valorCompra);

            // The margin after the purchase is displayed and coloured before a verdict is chosen,
            // so it updates whatever branch follows.
            decimal margemDepois = margemAntes - valorCompra;
            TxtResultadoMargemDepois.Text = FormatarMoeda(margemDepois);
            AplicarCorTexto(TxtResultadoMargemDepois, margemDepois);

            if (valorCompra <= 0)
            {
                DefinirResultado(
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Inicial_Titulo"),
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Inicial_Subtitulo"),
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Inicial_Recomendacao"),
                    "?",
                    "#EFF6FF",
                    "#2563EB",
                    "#FFFFFF");
                return;
            }

            // The display texts, not the codes, are used because they are inserted into the
            // translated recommendation messages.
            string categoria = (CmbCategoria?.SelectedItem as OpcaoCombo)?.Texto ?? Services.TraducaoService.Texto("Categoria_Outro");
            string metodo = (CmbMetodo?.SelectedItem as OpcaoCombo)?.Texto ?? "";
            bool essencial = ChkEssencial?.IsChecked == true;

            // This is the share of the current margin that the purchase consumes. A margin of 700
            // and a purchase of 350 give 50. A margin of zero or less counts as 100 percent, which
            // avoids dividing by zero.
            decimal percentagemDaMargem = margemAntes > 0
                ? (valorCompra / margemAntes) * 100m
                : 100m;

            // Checked first, so a purchase that exceeds the margin is flagged as negative even
            // when it is marked essential.
            if (margemDepois < 0)
            {
                DefinirResultado(
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_MargemNegativa_Titulo"),
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_MargemNegativa_Subtitulo"),
                    string.Format(
                        AppCulture.CulturaAtual,
                        Services.TraducaoService.Texto("SimuladorCompra_Resultado_MargemNegativa_Recomendacao"),
                        FormatarMoeda(valorCompra),
                        categoria,
                        FormatarMoeda(margemDepois)),
                    "!",
                    "#FEE2E2",
                    "#DC2626",
                    "#FEF2F2");
                return;
            }

            // Only non-essential purchases reach this branch. For example, a margin of 700 and a
            // purchase of 500 give 71.4 percent, with 200 left, so this verdict is shown.
            if (!essencial && percentagemDaMargem >= 70m)
            {
                DefinirResultado(
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_ConsomeMargem_Titulo"),
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_ConsomeMargem_Subtitulo"),
                    string.Format(
                        AppCulture.CulturaAtual,
                        Services.TraducaoService.Texto("SimuladorCompra_Resultado_ConsomeMargem_Recomendacao"),
                        percentagemDaMargem.ToString("N1", AppCulture.CulturaAtual),
                        FormatarMoeda(margemDepois)),
                    "!",
                    "#FEE2E2",
                    "#DC2626",
                    "#FEF2F2");
                return;
            }

            // The caution verdict applies to essential purchases too when less than 50 would
            // remain. For example, a margin of 700 and a non-essential purchase of 300 give 42.9
            // percent, so caution is shown.
            if (margemDepois < 50m || (!essencial && percentagemDaMargem >= 40m))
            {
                DefinirResultado(
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Cuidado_Titulo"),
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Cuidado_Subtitulo"),
                    string.Format(
                        AppCulture.CulturaAtual,
                        Services.TraducaoService.Texto("SimuladorCompra_Resultado_Cuidado_Recomendacao"),
                        FormatarMoeda(valorCompra),
                        categoria,
                        FormatarMoeda(margemAntes),
                        FormatarMoeda(margemDepois),
                        metodo),
                    "!",
                    "#FEF3C7",
                    "#D97706",
                    "#FFFBEB");
                return;
            }

            // Reached by essential purchases that leave at least 50. Non-essential ones below 40
            // percent that leave at least 50 fall through to the safe verdict.
            if (essencial)
            {
                DefinirResultado(
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Essencial_Titulo"),
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Essencial_Subtitulo"),
                    string.Format(
                        AppCulture.CulturaAtual,
                        Services.TraducaoService.Texto("SimuladorCompra_Resultado_Essencial_Recomendacao"),
                        FormatarMoeda(margemDepois)),
                    "✓",
                    "#DCFCE7",
                    "#16A34A",
                    "#F0FDF4");
                return;
            }

            DefinirResultado(
                Services.TraducaoService.Texto("SimuladorCompra_Resultado_Segura_Titulo"),
                Services.TraducaoService.Texto("SimuladorCompra_Resultado_Segura_Subtitulo"),
                string.Format(
                    AppCulture.CulturaAtual,
                    Services.TraducaoService.Texto("SimuladorCompra_Resultado_Segura_Recomendacao"),
                    FormatarMoeda(margemAntes),
                    FormatarMoeda(margemDepois)),
                "✓",
                "#DCFCE7",
                "#16A34A",
                "#F0FDF4");
        }

        /// <summary>
        /// Fills the shared result panel. The three colour arguments are hex strings, turned into
        /// new brushes on each call.
        /// </summary>
        private void DefinirResultado(
            string titulo,
            string subtitulo,
            string recomendacao,
            string icone,
            string fundoBadge,
            string corIcone,
            string fundoResultado)
        {
            TxtTituloResultado.Text = titulo;
            TxtSubtituloResultado.Text = subtitulo;
            TxtRecomendacao.Text = recomendacao;
            TxtIconeResultado.Text = icone;

            BadgeResultado.Background = CriarBrush(fundoBadge);
            TxtIconeResultado.Foreground = CriarBrush(corIcone);
            BorderResultado.Background = CriarBrush(fundoResultado);
        }

        /// <summary>
        /// Parsing tries three ways in turn: the application culture, then pt-PT, then the
        /// invariant culture after commas become dots. The first success wins, and its absolute
        /// value is returned. Text that none of them can parse returns 0.
        /// </summary>
        private decimal ObterValorDecimal(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return 0;

            // Strips the symbol first, then the currency code, so input such as "25 €" or "25 EUR"
            // parses as 25.
            texto = texto
                .Replace(simboloMoeda, "")
                .Replace(moedaPrincipal, "")
                .Trim();

            if (decimal.TryParse(texto, NumberStyles.Number, AppCulture.CulturaAtual, out decimal valorAtual))
                return Math.Abs(valorAtual);

            if (decimal.TryParse(texto, NumberStyles.Number, new CultureInfo("pt-PT"), out decimal valorPT))
                return Math.Abs(valorPT);

            // This is the last attempt. For example, "12,5" becomes "12.5" and parses as 12.5
            // under the invariant culture.
            texto = texto.Replace(",", ".");

            if (decimal.TryParse(texto, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal valor))
                return Math.Abs(valor);

            return 0;
        }

        private string FormatarMoeda(decimal valor)
        {
            // Two decimals in the application culture, followed by a space and the symbol. For
            // example, 700 becomes "700.00 €" or "700,00 €", depending on the culture's
            // separators.
            return $"{valor.ToString("N2", AppCulture.CulturaAtual)} {simboloMoeda}";
        }

        private string ObterSimboloMoeda(string moeda)
        {
            // The code is normalised again here so the method also accepts raw input. An unlisted
            // code such as "SEK" is returned unchanged as its own symbol.
            moeda = (moeda ?? "").Trim().ToUpperInvariant();

            return moeda switch
            {
                "EUR" => "€",
                "USD" => "$",
                "BRL" => "R$",
                "GBP" => "£",
                "CHF" => "CHF",
                "JPY" => "¥",
                "CAD" => "C$",
                "AUD" => "A$",
                _ => moeda
            };
        }

        private SolidColorBrush CriarBrush(string hex)
        {
            // ConvertFromString throws on text it cannot read. Within this class it is only given
            // fixed hex colour literals.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
        }

        /// <summary>
        /// The thresholds mirror the verdict rules. A negative value is red, a value from 0 up to
        /// but not including 50 is amber, and anything else is green. For example, 30 is amber and
        /// 50 is green.
        /// </summary>
        private void AplicarCorTexto(TextBlock textBlock, decimal valor)
        {
            if (textBlock == null)
                return;

            if (valor < 0)
            {
                textBlock.Foreground = CriarBrush("#DC2626");
                return;
            }

            if (valor < 50)
            {
                textBlock.Foreground = CriarBrush("#D97706");
                return;
            }

            textBlock.Foreground = CriarBrush("#16A34A");
        }

        private void BarraTitulo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held down, so the press is checked before
            // moving the window.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void BtnFecharTopo_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moves the window when a title bar that uses this handler is pressed.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Item type for both combos. Codigo is the selected value and Texto is the displayed
        /// label.
        /// </summary>
        private sealed class OpcaoCombo
        {
            public string Codigo { get; set; } = "";
            public string Texto { get; set; } = "";
        }
    }
}
