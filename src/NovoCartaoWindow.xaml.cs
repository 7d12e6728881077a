/*
 * Collects, validates and packages the data of a payment card in a dialog window, either for a new
 * card or for an existing one passed to the second constructor. Both constructors fill the month,
 * year and day lists and apply translated texts, which also rebuild the type and colour lists.
 * They then redraw the card preview and show or hide the credit panel; the editing constructor
 * also copies the existing card into the fields. Selection handlers keep the preview and the
 * credit panel in step with the form. On save, BtnGuardar_Click validates the input, builds a
 * Cartao in NovoCartao, sets DialogResult to true and closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class NovoCartaoWindow : Window
    {
        /// <summary>
        /// Result of the dialog, assigned only in BtnGuardar_Click after every check passes;
        /// cancelling or closing never sets it.
        /// </summary>
        public Cartao NovoCartao { get; private set; }

        /// <summary>
        /// The card being edited, or null for a new card. Its Id, owner, associated method and
        /// active flag are carried into the result, and so is its protected number when the number
        /// is left masked.
        /// </summary>
        private readonly Cartao? cartaoEditar;
        /// <summary>
        /// True only through the editing constructor; it stops AtualizarPainelCartaoCredito from
        /// clearing the credit fields loaded from the card.
        /// </summary>
        private readonly bool modoEdicao;

        /// <summary>
        /// Creates a new card, with every combo box starting at its first item. The index-0
        /// selections for type and colour are set before AplicarTraducoes rebuilds those lists, and
        /// the rebuild restores the same index.
        /// </summary>
        public NovoCartaoWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            modoEdicao = false;

            CarregarMeses();
            CarregarAnos();

            CarregarDiasCredito();

            CmbTipoCartao.SelectedIndex = 0;
            CmbRede.SelectedIndex = 0;
            CmbCorTema.SelectedIndex = 0;

            CmbMes.SelectedIndex = 0;
            CmbAno.SelectedIndex = 0;
            CmbDiaFecho.SelectedIndex = 0;
            CmbDiaPagamento.SelectedIndex = 0;

            // Runs before AtualizarPreview and AtualizarPainelCartaoCredito so both read the
            // rebuilt type and colour items.
            AplicarTraducoes();
            AtualizarPreview();
            AtualizarPainelCartaoCredito();
        }

        // Construtor de edição
        public NovoCartaoWindow(Cartao cartaoExistente)
        {
            // No index is forced to 0 here, so a month, year or day list whose stored value cannot
            // be matched is left without a selection.
            InitializeComponent();
            AppIconService.Aplicar(this);

            cartaoEditar = cartaoExistente;
            modoEdicao = true;

            // Carregar opções padrão
            CarregarMeses();
            CarregarAnos();

            CarregarDiasCredito();

            // Translations go first because they set the add-card title and the Guardar button
            // text. PreencherCamposEdicao then replaces these with the edit texts; in the reverse
            // order the window would show the new-card captions.
            AplicarTraducoes();

            // 🔥 Preencher os campos com os dados do cartão
            PreencherCamposEdicao();

            AtualizarPreview();
            AtualizarPainelCartaoCredito();
        }

        /// <summary>
        /// Copies the card into the controls. Stored type codes, network names and colour codes are
        /// matched against the list items, the number is shown masked, and the money value loses
        /// its euro sign so it can be edited.
        /// </summary>
        private void PreencherCamposEdicao()
        {
            if (cartaoEditar == null)
                return;

            // Título
            Title = TraducaoService.Texto("Titulo_EditarCartao");
            TxtTituloBarra.Text = TraducaoService.Texto("Titulo_EditarCartao");
            TxtTituloAdicionar.Text = TraducaoService.Texto("Titulo_EditarCartao");
            BtnGuardar.Content = TraducaoService.Texto("Geral_GuardarAlteracoes");

            // Tipo de cartão
            SelecionarTipoCartao(cartaoEditar.TipoCartao);

            // Rede
            SelecionarRede(cartaoEditar.Rede);

            // Cor
            SelecionarCor(cartaoEditar.CorTema);

            // Campos de texto
            TxtApelido.Text = cartaoEditar.Apelido;
            // The number shows as twelve asterisks plus the stored last four digits.
            // NumeroCartaoEstaMascarado recognises that exact text on save, so leaving it
            // untouched keeps the existing protected number.
            TxtTitular.Text = cartaoEditar.Titular;

            // Número do cartão: mostrar mascarado para não expor o número completo
            TxtNumeroCartao.Text = "************" + cartaoEditar.Ultimos4Digitos;

            // Validade
            CmbMes.SelectedItem = cartaoEditar.ValidadeMes;
            // Month and year items are two-digit strings, so the stored values must match them
            // exactly, for example "03" and not "3", for an item to be selected.
            CmbAno.SelectedItem = cartaoEditar.ValidadeAno;

            // Campos de cartão de crédito
            TxtPlafondTotal.Text = LimparMoedaParaInput(cartaoEditar.PlafondTotal);

            // A day of 0 means no day is stored, and the list is left unselected; switching such a
            // card to credit then makes the save ask for a day.
            if (cartaoEditar.DiaFecho > 0)
                CmbDiaFecho.SelectedItem = cartaoEditar.DiaFecho;

            if (cartaoEditar.DiaPagamento > 0)
                CmbDiaPagamento.SelectedItem = cartaoEditar.DiaPagamento;
        }

        /// <summary>
        /// Maps the stored type to a list tag and selects the item with that tag, falling back to
        /// the first item, the bank card, when none matches.
        /// </summary>
        private void SelecionarTipoCartao(string tipoCartao)
        {
            string tipoCodigo = ObterCodigoTipoCartao(tipoCartao);

            foreach (ComboBoxItem item in CmbTipoCartao.Items)
            {
                if ((item.Tag?.ToString() ?? "") == tipoCodigo)
                {
                    CmbTipoCartao.SelectedItem = item;
                    return;
                }
            }

            CmbTipoCartao.SelectedIndex = 0;
        }

        /// <summary>
        /// Reduces a stored or translated type text to one of three tags by substring, after
        /// trimming and lowercasing. "credit_card" or "Cartão de Crédito" give "credit",
        /// "meal_card" gives "meal", and anything else, including null, gives "bank". This reverses
        /// ObterCodigoInternoTipoCartao.
        /// </summary>
        private string ObterCodigoTipoCartao(string tipoCartao)
        {
            string tipo = (tipoCartao ?? "").Trim().ToLowerInvariant();

            if (tipo.Contains("credit") || tipo.Contains("crédito") || tipo.Contains("credito"))
                return "credit";

            if (tipo.Contains("meal") || tipo.Contains("aliment"))
                return "meal";

            return "bank";
        }

        /// <summary>
        /// Matches the network by the item's displayed text, ignoring case; an unknown value
        /// selects the first item.
        /// </summary>
        private void SelecionarRede(string rede)
        {
            foreach (ComboBoxItem item in CmbRede.Items)
            {
                string valor = item.Content?.ToString() ?? "";

                if (valor.Equals(rede, StringComparison.OrdinalIgnoreCase))
                {
                    CmbRede.SelectedItem = item;
                    return;
                }
            }

            CmbRede.SelectedIndex = 0;
        }

        /// <summary>
        /// Colour items keep the hex code in Tag and a swatch panel in Content, so the match is
        /// made on Tag, ignoring case, with the first colour as fallback.
        /// </summary>
        private void SelecionarCor(string corTema)
        {
            foreach (ComboBoxItem item in CmbCorTema.Items)
            {
                string valor = item.Tag?.ToString() ?? "";

                if (valor.Equals(corTema, StringComparison.OrdinalIgnoreCase))
                {
                    CmbCorTema.SelectedItem = item;
                    return;
                }
            }

            CmbCorTema.SelectedIndex = 0;
        }

        /// <summary>
        /// Removes only the euro sign and spaces, so "1500,00 €" becomes "1500,00"; decimal and
        /// grouping separators are left for the parser used on save.
        /// </summary>
        private string LimparMoedaParaInput(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "";

            return texto
                .Replace("€", "")
                .Replace(" ", "")
                .Trim();
        }

        /// <summary>
        /// True only when editing and the typed number, with spaces removed, is exactly the masked
        /// form written by PreencherCamposEdicao; for last digits "1234" that is
        /// "************1234". Any change to the text makes it false, and the number must then pass
        /// full validation.
        /// </summary>
        private bool NumeroCartaoEstaMascarado(string numero)
        {
            if (cartaoEditar == null)
                return false;

            string mascarado = "************" + cartaoEditar.Ultimos4Digitos;
            return numero.Replace(" ", "").Trim() == mascarado;
        }

        private void CarregarMeses()
        {
            CmbMes.Items.Clear();

            for (int i = 1; i <= 12; i++)
            {
                // "D2" pads to two digits, so 1 becomes "01"; the items are strings, not numbers.
                CmbMes.Items.Add(i.ToString("D2"));
            }
        }

        private void CarregarAnos()
        {
            CmbAno.Items.Clear();

            // Years are listed in two-digit form, from the current year through fifteen years
            // ahead, sixteen entries in all. If Year % 100 is 5, the items run from "05" to "20".
            int anoAtualDoisDigitos = DateTime.Today.Year % 100;

            for (int i = anoAtualDoisDigitos; i <= anoAtualDoisDigitos + 15; i++)
            {
                CmbAno.Items.Add(i.ToString("D2"));
            }
        }

        /// <summary>
        /// Days are added as boxed int values rather than strings, which the "is int" checks in
        /// BtnGuardar_Click rely on.
        /// </summary>
        private void CarregarDiasCredito()
        {
            CmbDiaFecho.Items.Clear();
            CmbDiaPagamento.Items.Clear();

            for (int i = 1; i <= 31; i++)
            {
                CmbDiaFecho.Items.Add(i);
                CmbDiaPagamento.Items.Add(i);
            }
        }

        /// <summary>
        /// Sets every label and button text from translation keys, then rebuilds the type and
        /// colour lists so their names are translated too.
        /// </summary>
        private void AplicarTraducoes()
        {
            Title = TraducaoService.Texto("NovoCartao_TituloJanela");
            TxtTituloBarra.Text = TraducaoService.Texto("NovoCartao_TituloJanela");
            TxtTituloAdicionar.Text = TraducaoService.Texto("NovoCartao_TituloAdicionar");

            TxtLabelTipoCartao.Text = TraducaoService.Texto("NovoCartao_TipoCartao");
            TxtLabelApelidoCartao.Text = TraducaoService.Texto("NovoCartao_ApelidoCartao");
            TxtLabelNomeTitular.Text = TraducaoService.Texto("NovoCartao_NomeTitular");
            TxtLabelNumeroCartao.Text = TraducaoService.Texto("NovoCartao_NumeroCartao");
            TxtLabelValidadeMes.Text = TraducaoService.Texto("NovoCartao_ValidadeMes");
            TxtLabelValidadeAno.Text = TraducaoService.Texto("NovoCartao_ValidadeAno");
            TxtLabelRede.Text = TraducaoService.Texto("NovoCartao_Rede");
            TxtLabelCorCartao.Text = TraducaoService.Texto("NovoCartao_CorCartao");
            TxtTextoSeguranca.Text = TraducaoService.Texto("NovoCartao_TextoSeguranca");

            TxtDadosCartaoCredito.Text = TraducaoService.Texto("NovoCartao_DadosCartaoCredito");
            TxtLabelPlafondTotal.Text = TraducaoService.Texto("NovoCartao_PlafondTotal");
            TxtLabelDiaFecho.Text = TraducaoService.Texto("NovoCartao_DiaFecho");
            TxtLabelDiaPagamento.Text = TraducaoService.Texto("NovoCartao_DiaPagamento");
            TxtInfoPlafond.Text = TraducaoService.Texto("NovoCartao_InfoPlafond");

            TxtPreviewLabelTitular.Text = TraducaoService.Texto("Cartao_Label_Titular").ToUpper();
            TxtPreviewLabelValidade.Text = TraducaoService.Texto("Cartao_Label_Validade").ToUpper();

            BtnCancelar.Content = TraducaoService.Texto("Btn_Cancelar");
            BtnGuardar.Content = TraducaoService.Texto("Btn_Guardar");

            AtualizarComboTipoCartao();
            AtualizarComboCores();
        }

        /// <summary>
        /// Clears and refills the type list while keeping the selected position. The item order
        /// bank, credit, meal must stay aligned with that index, and each Tag is the code the rest
        /// of the window reads. With no previous selection, index -1, the first item is chosen.
        /// </summary>
        private void AtualizarComboTipoCartao()
        {
            int indexAtual = CmbTipoCartao.SelectedIndex;

            CmbTipoCartao.Items.Clear();

            CmbTipoCartao.Items.Add(new ComboBoxItem
            {
                Content = TraducaoService.Texto("TipoCartao_Bancario"),
                Tag = "bank"
            });

            CmbTipoCartao.Items.Add(new ComboBoxItem
            {
                Content = TraducaoService.Texto("TipoCartao_Credito"),
                Tag = "credit"
            });

            CmbTipoCartao.Items.Add(new ComboBoxItem
            {
                Content = TraducaoService.Texto("TipoCartao_Alimentacao"),
                Tag = "meal"
            });

            CmbTipoCartao.SelectedIndex = indexAtual >= 0 ? indexAtual : 0;
        }

        /// <summary>
        /// Rebuilds the ten colour choices in the same way, keeping the selected index. The first
        /// hex code here is also the fallback used by the preview and by the saved card when
        /// nothing is selected.
        /// </summary>
        private void AtualizarComboCores()
        {
            int indexAtual = CmbCorTema.SelectedIndex;

            CmbCorTema.Items.Clear();

            AdicionarCor("#1F2937", TraducaoService.Texto("CorCartao_Grafite"));
            AdicionarCor("#0F766E", TraducaoService.Texto("CorCartao_VerdePetroleo"));
            AdicionarCor("#1D4ED8", TraducaoService.Texto("CorCartao_AzulRoyal"));
            AdicionarCor("#7C3AED", TraducaoService.Texto("CorCartao_RoxoVibrante"));
            AdicionarCor("#111827", TraducaoService.Texto("CorCartao_PretoCarbono"));
            AdicionarCor("#991B1B", TraducaoService.Texto("CorCartao_Bordo"));
            AdicionarCor("#9A3412", TraducaoService.Texto("CorCartao_TerracotaEscuro"));
            AdicionarCor("#365314", TraducaoService.Texto("CorCartao_OlivaEscuro"));
            AdicionarCor("#0C4A6E", TraducaoService.Texto("CorCartao_AzulPetroleo"));
            AdicionarCor("#312E81", TraducaoService.Texto("CorCartao_Indigo"));

            CmbCorTema.SelectedIndex = indexAtual >= 0 ? indexAtual : 0;
        }

        /// <summary>
        /// Builds an item showing a 14-pixel rounded swatch beside the translated name. The hex
        /// code goes in Tag because Content is a panel and cannot be compared as text, and the code
        /// must be in a form BrushConverter accepts.
        /// </summary>
        private void AdicionarCor(string codigoCor, string nome)
        {
            var painel = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };

            painel.Children.Add(new Border
            {
                Width = 14,
                Height = 14,
                Background = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString(codigoCor)!,
                CornerRadius = new CornerRadius(3),
                Margin = new Thickness(0, 0, 8, 0)
            });

            painel.Children.Add(new TextBlock
            {
                Text = nome
            });

            CmbCorTema.Items.Add(new ComboBoxItem
            {
                Tag = codigoCor,
                Content = painel
            });
        }

        /// <summary>
        /// Turns a list tag into the type code stored on the card; unknown tags become "bank_card".
        /// </summary>
        private string ObterCodigoInternoTipoCartao(string tipoCodigo)
        {
            return tipoCodigo switch
            {
                "credit" => "credit_card",
                "meal" => "meal_card",
                _ => "bank_card"
            };
        }

        /// <summary>
        /// Gives the translated type name for the preview from the tag, using the same three-way
        /// split as the other mappings.
        /// </summary>
        private string ObterTextoTipoCartao(string tipoCodigo)
        {
            return tipoCodigo switch
            {
                "credit" => TraducaoService.Texto("TipoCartao_Credito"),
                "meal" => TraducaoService.Texto("TipoCartao_Alimentacao"),
                _ => TraducaoService.Texto("TipoCartao_Bancario")
            };
        }

        /// <summary>
        /// A type change alters both the preview caption and whether the credit fields apply.
        /// </summary>
        private void CmbTipoCartao_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AtualizarPreview();
            AtualizarPainelCartaoCredito();
        }

        /// <summary>
        /// Shows the credit panel only for the "credit" tag; with no selection the tag defaults to
        /// "bank" and the panel is hidden.
        /// </summary>
        private void AtualizarPainelCartaoCredito()
        {
            var itemSelecionado = CmbTipoCartao.SelectedItem as ComboBoxItem;
            string tipoCodigo = itemSelecionado?.Tag?.ToString() ?? "bank";

            bool ehCartaoCredito = tipoCodigo == "credit";

            PainelResumoCredito.Visibility = ehCartaoCredito
                ? Visibility.Visible
                : Visibility.Collapsed;

            // For a new card, leaving credit clears the limit and resets both days to 1, the first
            // item, so values typed earlier don't linger. In edit mode they are kept, so returning
            // to credit restores the loaded values. Saving a non-credit card ignores these fields
            // either way.
            if (!ehCartaoCredito && !modoEdicao)
            {
                TxtPlafondTotal.Text = "";
                CmbDiaFecho.SelectedIndex = 0;
                CmbDiaPagamento.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The optional sender and event arguments let this method be attached as an event handler
        /// and also be called directly. Every value it reads has a fallback, so it works on a
        /// half-filled form.
        /// </summary>
        private void AtualizarPreview(object? sender = null, EventArgs? e = null)
        {
            var itemTipo = CmbTipoCartao.SelectedItem as ComboBoxItem;
            string tipoCodigo = itemTipo?.Tag?.ToString() ?? "bank";
            string tipoCartao = ObterTextoTipoCartao(tipoCodigo);

            var itemRede = CmbRede.SelectedItem as ComboBoxItem;
            string rede = itemRede?.Content?.ToString() ?? "VISA";

            string titular = !string.IsNullOrWhiteSpace(TxtTitular.Text)
                ? TxtTitular.Text.ToUpper()
                : TraducaoService.Texto("NovoCartao_PreviewTitular");

            string numeroLimpo = TxtNumeroCartao.Text.Replace(" ", "").Trim();
            string mes = CmbMes.SelectedItem?.ToString() ?? "00";
            string ano = CmbAno.SelectedItem?.ToString() ?? "00";

            var itemCor = CmbCorTema.SelectedItem as ComboBoxItem;
            string corTema = itemCor?.Tag?.ToString() ?? "#1F2937";

            // Shows the last four characters of whatever is typed, or "0000" when fewer than four
            // are typed. "4111 1111 1111 1111" shows "1111", and the masked edit text shows the
            // stored digits.
            string ultimos4 = numeroLimpo.Length < 4
                ? "0000"
                : numeroLimpo.Substring(numeroLimpo.Length - 4);

            TxtPreviewTipo.Text = tipoCartao;
            TxtPreviewRede.Text = rede;
            TxtPreviewTitular.Text = titular;
            TxtPreviewNumero.Text = "**** **** **** " + ultimos4;
            TxtPreviewValidade.Text = $"{mes}/{ano}";

            PreviewCartao.Background =
                (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString(corTema)!;
        }

        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Validates in order: nickname, holder, number, then for credit cards the limit and both
        /// days. It stops at the first failure and shows its message in TxtErro; only when every
        /// check passes is NovoCartao built and the window closed with a true result.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Hides any error left from a previous attempt before validating again.
            TxtErro.Visibility = Visibility.Collapsed;

            var itemTipo = CmbTipoCartao.SelectedItem as ComboBoxItem;
            string tipoCodigo = itemTipo?.Tag?.ToString() ?? "bank";

            string apelido = TxtApelido.Text.Trim();
            string titular = TxtTitular.Text.Trim();
            string numero = TxtNumeroCartao.Text.Replace(" ", "").Trim();

            if (string.IsNullOrWhiteSpace(apelido))
            {
                MostrarErro(TraducaoService.Texto("Msg_ApelidoCartaoObrigatorio"));
                return;
            }

            if (string.IsNullOrWhiteSpace(titular))
            {
                MostrarErro(TraducaoService.Texto("Msg_TitularCartaoObrigatorio"));
                return;
            }

            bool numeroMascarado = NumeroCartaoEstaMascarado(numero);

            // A masked number skips this check. Otherwise, once spaces are removed, it must be 13
            // to 19 characters long and made only of digits.
            if (!numeroMascarado && (numero.Length < 13 || numero.Length > 19 || !numero.All(char.IsDigit)))
            {
                MostrarErro(TraducaoService.Texto("Msg_NumeroCartaoValido"));
                return;
            }

            // Non-credit cards are saved with these values: a zero limit and days of 0.
            string plafondTotal = "0,00 €";
            int diaFecho = 0;
            int diaPagamento = 0;

            if (tipoCodigo == "credit")
            {
                // The text is stripped of the euro sign and spaces, passed through
                // MoedaService.NormalizarValorEscrito and parsed with the invariant culture; text
                // that cannot be parsed, zero and negative values are all rejected.
                if (!decimal.TryParse(
                    MoedaService.NormalizarValorEscrito(LimparMoedaParaInput(TxtPlafondTotal.Text)),
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out decimal plafond)
                    || plafond <= 0)
                {
                    MostrarErro(TraducaoService.Texto("Msg_PlafondCartaoCreditoValido"));
                    return;
                }

                if (CmbDiaFecho.SelectedItem is not int diaFechoSelecionado)
                {
                    MostrarErro(TraducaoService.Texto("Msg_SelecionarDiaFechoCartaoCredito"));
                    return;
                }

                if (CmbDiaPagamento.SelectedItem is not int diaPagamentoSelecionado)
                {
                    MostrarErro(TraducaoService.Texto("Msg_SelecionarDiaPagamentoCartaoCredito"));
                    return;
                }

                // The limit is stored with two decimals, a dot separator and a euro suffix, so
                // 1500 becomes "1500.00 €".
                plafondTotal = plafond.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " €";
                diaFecho = diaFechoSelecionado;
                diaPagamento = diaPagamentoSelecionado;
            }

            // The network is saved as the displayed item text and the colour as its hex Tag,
            // matching how SelecionarRede and SelecionarCor look them up when editing.
            var itemRede = CmbRede.SelectedItem as ComboBoxItem;
            var itemCor = CmbCorTema.SelectedItem as ComboBoxItem;

            // Id and UtilizadorId are 0 for a new card and copied when editing. The cartaoEditar!
            // uses hold because numeroMascarado is true only when cartaoEditar is set. A new
            // number keeps its last four digits in clear and goes whole to CryptoService.Proteger.
            // For the available limit: with an old total of 1000 and 300 available (700 used), a
            // new total of 1500 gives 300 + 1500 − 1000 = 800, still 700 used.
            NovoCartao = new Cartao
            {
                Id = cartaoEditar?.Id ?? 0,
                UtilizadorId = cartaoEditar?.UtilizadorId ?? 0,
                TipoCartao = ObterCodigoInternoTipoCartao(tipoCodigo),
                Apelido = apelido,
                Titular = titular,
                Ultimos4Digitos = numeroMascarado ? cartaoEditar!.Ultimos4Digitos : numero.Substring(numero.Length - 4),
                NumeroCartaoProtegido = numeroMascarado ? cartaoEditar!.NumeroCartaoProtegido : CryptoService.Proteger(numero),
                ValidadeMes = CmbMes.SelectedItem?.ToString() ?? "",
                ValidadeAno = CmbAno.SelectedItem?.ToString() ?? "",
                Rede = itemRede?.Content?.ToString() ?? "",
                MetodoAssociado = cartaoEditar?.MetodoAssociado ?? "",
                CorTema = itemCor?.Tag?.ToString() ?? "#1F2937",
                PlafondTotal = plafondTotal,
                // O que já estava usado continua usado: o disponível acompanha a mudança do plafond total.
                PlafondDisponivel = cartaoEditar != null && cartaoEditar.EhCartaoCredito && tipoCodigo == "credit"
                    ? (MoedaService.ObterValorDecimal(cartaoEditar.PlafondDisponivel) + MoedaService.ObterValorDecimal(plafondTotal)
                       - MoedaService.ObterValorDecimal(cartaoEditar.PlafondTotal))
                        .ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " €"
                    : plafondTotal,
                DiaFecho = diaFecho,
                DiaPagamento = diaPagamento,
                Ativo = cartaoEditar?.Ativo ?? true
            };

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Returns false to the caller without touching NovoCartao.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, so NovoCartao stays unassigned.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// DragMove lets the custom title bar move the window; it is called from a left-button-down
        /// event, which DragMove requires.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
