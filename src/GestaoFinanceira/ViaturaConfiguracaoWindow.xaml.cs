/*
 * Lets the user create or edit one vehicle record together with its acquisition details, yearly
 * and monthly costs, mileage and the payment cards linked to it. The constructor fills in the
 * translated texts first and then loads either defaults or the values of the vehicle being edited.
 * The card list is built from the cards handed in, and the shared opcoesCartoes collection holds
 * each card's Selecionado flag, which validation and saving later read. On save, the form is
 * validated, every value is normalised into culture-independent text and written onto the Viatura,
 * which is then passed to ViaturaService.Guardar. The dialog closes with DialogResult true only
 * after a successful save, and with false on cancel or close.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GestaoFinanceira
{
    public partial class ViaturaConfiguracaoWindow : Window
    {
        /// <summary>
        /// Owner id written onto the vehicle on every save, whether the record is new or being
        /// edited.
        /// </summary>
        private readonly int utilizadorId;
        /// <summary>
        /// Cards the user may link to the vehicle; the card options are built only from this list,
        /// after meal cards are filtered out.
        /// </summary>
        private readonly List<Cartao> cartoesDisponiveis;
        /// <summary>
        /// Null means a new vehicle is being created; otherwise this same instance is filled from
        /// the form and saved.
        /// </summary>
        private readonly Viatura? viaturaEditar;

        /// <summary>
        /// Card options bound to ListaCartoesViatura; rebuilt in place by CarregarCartoesViatura,
        /// and read by ValidarFormulario and BtnGuardar_Click.
        /// </summary>
        private ObservableCollection<CartaoViaturaOpcao> opcoesCartoes = new();

        /// <summary>
        /// The card list may be null; the vehicle is optional and selects between create mode and
        /// edit mode.
        /// </summary>
        public ViaturaConfiguracaoWindow(
            int utilizadorId,
            List<Cartao> cartoesDisponiveis,
            Viatura? viaturaEditar = null)
        {
            InitializeComponent();

            this.utilizadorId = utilizadorId;
            // A null list becomes empty, so CarregarCartoesViatura can filter it without a null
            // check and simply shows the "no cards" text.
            this.cartoesDisponiveis = cartoesDisponiveis ?? new List<Cartao>();
            this.viaturaEditar = viaturaEditar;

            // Static texts go in before CarregarDados, which then overwrites the titles and status
            // text that depend on the mode.
            AplicarTextosTraduzidos();
            CarregarDados();
        }

        /// <summary>
        /// Sets every static label, tooltip and button caption from TraducaoService, and renames
        /// the acquisition combo items by their Tag, so the tags stay fixed while only the visible
        /// text changes.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("ViaturaConfiguracao_TituloJanela");

            TxtViaturaConfiguracaoSubtitulo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_Subtitulo");
            TxtViaturaConfiguracaoBadge.Text =
                TraducaoService.Texto("ViaturaConfiguracao_BadgeAutomovel");

            TxtViaturaConfiguracaoIdentificacaoTitulo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_IdentificacaoTitulo");
            TxtViaturaConfiguracaoNome.Text =
                TraducaoService.Texto("ViaturaConfiguracao_Nome");
            TxtNome.ToolTip =
                TraducaoService.Texto("ViaturaConfiguracao_Nome_Tooltip");
            TxtViaturaConfiguracaoMatricula.Text =
                TraducaoService.Texto("ViaturaConfiguracao_Matricula");
            TxtMatricula.ToolTip =
                TraducaoService.Texto("ViaturaConfiguracao_Matricula_Tooltip");
            TxtViaturaConfiguracaoMarca.Text =
                TraducaoService.Texto("ViaturaConfiguracao_Marca");
            TxtViaturaConfiguracaoModelo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_Modelo");
            TxtViaturaConfiguracaoAno.Text =
                TraducaoService.Texto("ViaturaConfiguracao_Ano");

            TxtViaturaConfiguracaoAquisicaoTitulo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_AquisicaoTitulo");
            TxtViaturaConfiguracaoTipoAquisicao.Text =
                TraducaoService.Texto("ViaturaConfiguracao_TipoAquisicao");

            DefinirTextoComboBoxItem(CmbTipoAquisicao, "compra_pronto",
                TraducaoService.Texto("ViaturaConfiguracao_Aquisicao_CompraPronto"));
            DefinirTextoComboBoxItem(CmbTipoAquisicao, "credito",
                TraducaoService.Texto("ViaturaConfiguracao_Aquisicao_Credito"));
            DefinirTextoComboBoxItem(CmbTipoAquisicao, "leasing",
                TraducaoService.Texto("ViaturaConfiguracao_Aquisicao_Leasing"));
            DefinirTextoComboBoxItem(CmbTipoAquisicao, "renting",
                TraducaoService.Texto("ViaturaConfiguracao_Aquisicao_Renting"));
            DefinirTextoComboBoxItem(CmbTipoAquisicao, "empresa",
                TraducaoService.Texto("ViaturaConfiguracao_Aquisicao_Empresa"));
            DefinirTextoComboBoxItem(CmbTipoAquisicao, "outro",
                TraducaoService.Texto("ViaturaConfiguracao_Aquisicao_Outro"));

            TxtViaturaConfiguracaoValorCompra.Text =
                TraducaoService.Texto("ViaturaConfiguracao_ValorCompra");
            TxtViaturaConfiguracaoDiaPagamento.Text =
                TraducaoService.Texto("ViaturaConfiguracao_DiaPagamento");
            TxtViaturaConfiguracaoPrazo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_PrazoRestante");
            TxtViaturaConfiguracaoCapital.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CapitalDivida");
            TxtViaturaConfiguracaoTaxaJuro.Text =
                TraducaoService.Texto("ViaturaConfiguracao_TaxaJuro");

            TxtViaturaConfiguracaoCustosTitulo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CustosTitulo");
            TxtViaturaConfiguracaoSeguroAnual.Text =
                TraducaoService.Texto("ViaturaConfiguracao_SeguroAnual");
            TxtViaturaConfiguracaoIucAnual.Text =
                TraducaoService.Texto("ViaturaConfiguracao_IucAnual");
            TxtViaturaConfiguracaoInspecaoAnual.Text =
                TraducaoService.Texto("ViaturaConfiguracao_InspecaoAnual");
            TxtViaturaConfiguracaoManutencao.Text =
                TraducaoService.Texto("ViaturaConfiguracao_ManutencaoAnual");
            TxtViaturaConfiguracaoCombustivel.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CombustivelMensal");
            TxtViaturaConfiguracaoCustosAjuda.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CustosAjuda");

            TxtViaturaConfiguracaoKmTitulo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_QuilometragemTitulo");
            TxtViaturaConfiguracaoKmInicial.Text =
                TraducaoService.Texto("ViaturaConfiguracao_KmInicial");
            TxtViaturaConfiguracaoKmAtual.Text =
                TraducaoService.Texto("ViaturaConfiguracao_KmAtual");

            TxtViaturaConfiguracaoCartoesTitulo.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CartoesTitulo");
            TxtViaturaConfiguracaoCartoesDescricao.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CartoesDescricao");
            TxtSemCartoesViatura.Text =
                TraducaoService.Texto("ViaturaConfiguracao_CartoesVazio");

            TxtViaturaConfiguracaoObservacoes.Text =
                TraducaoService.Texto("Geral_Observacoes");

            BtnViaturaConfiguracaoCancelar.Content =
                TraducaoService.Texto("Geral_Cancelar");
            BtnViaturaConfiguracaoGuardar.Content =
                TraducaoService.Texto("ViaturaConfiguracao_Guardar");

            // No item may be selected yet at this point, in which case ObterTagSelecionada falls
            // back to "outro" and the Outro labels are shown until CarregarDados picks a type.
            AtualizarEstadoVisualPorTipoAquisicao();
        }

        /// <summary>
        /// Fills the form for either mode and rebuilds the card options, then refreshes the labels
        /// that depend on the acquisition type.
        /// </summary>
        private void CarregarDados()
        {
            if (viaturaEditar == null)
            {
                TxtTituloJanela.Text =
                    TraducaoService.Texto("ViaturaConfiguracao_NovaTitulo");
                TxtTitulo.Text =
                    TraducaoService.Texto("ViaturaConfiguracao_NovaTitulo");

                // New vehicles start as "outro"; if no item carries that tag,
                // SelecionarComboPorTag selects the first item instead.
                SelecionarComboPorTag(CmbTipoAquisicao, "outro");

                // Default payment day, matching the fallback of 1 used when saving.
                TxtDiaPagamento.Text = "1";

                TxtEstado.Text =
                    TraducaoService.Texto("ViaturaConfiguracao_Estado_Nova");

                // An empty selection string makes every listed card start out selected.
                CarregarCartoesViatura("");
            }
            else
            {
                TxtTituloJanela.Text =
                    TraducaoService.Texto("ViaturaConfiguracao_EditarTitulo");
                TxtTitulo.Text =
                    TraducaoService.Texto("ViaturaConfiguracao_EditarTitulo");

                TxtNome.Text = viaturaEditar.Nome;
                TxtMatricula.Text = viaturaEditar.Matricula;
                TxtMarca.Text = viaturaEditar.Marca;
                TxtModelo.Text = viaturaEditar.Modelo;
                TxtAno.Text = viaturaEditar.Ano;

                // If the stored type matches no item's Tag, the first item is selected.
                SelecionarComboPorTag(CmbTipoAquisicao, viaturaEditar.TipoAquisicao);

                TxtEntidade.Text = viaturaEditar.Entidade;
                TxtValorCompra.Text = viaturaEditar.ValorCompra;
                TxtValorMensal.Text = viaturaEditar.ValorMensal;
                // Formatted with the app culture; ValidarFormulario and BtnGuardar_Click parse it
                // back with int.TryParse.
                TxtDiaPagamento.Text =
                    viaturaEditar.DiaPagamento.ToString(AppCulture.CulturaAtual);

                TxtCapitalEmDivida.Text = viaturaEditar.CapitalEmDivida;
                TxtTaxaJuro.Text = viaturaEditar.TaxaJuro;
                TxtPrazoRestanteMeses.Text = viaturaEditar.PrazoRestanteMeses;

                TxtSeguroAnual.Text = viaturaEditar.SeguroAnual;
                TxtIucAnual.Text = viaturaEditar.IucAnual;
                TxtInspecaoAnual.Text = viaturaEditar.InspecaoAnual;
                TxtManutencaoMensalPrevista.Text = viaturaEditar.ManutencaoMensalPrevista;
                TxtCombustivelMensalPrevisto.Text = viaturaEditar.CombustivelMensalPrevisto;

                TxtKmInicial.Text = viaturaEditar.KmInicial;
                TxtKmAtual.Text = viaturaEditar.KmAtual;

                TxtObservacoes.Text = viaturaEditar.Observacoes;

                TxtEstado.Text =
                    TraducaoService.Texto("ViaturaConfiguracao_Estado_Carregada");

                // If the stored id list is empty or holds no parseable ids, every card shows as
                // selected, just as for a new vehicle.
                CarregarCartoesViatura(viaturaEditar.CartoesIncluidosIds);
            }

            // Runs again because selecting the stored type above changes which labels apply.
            AtualizarEstadoVisualPorTipoAquisicao();
        }

        /// <summary>
        /// Sets the Content of the first ComboBoxItem whose Tag text equals tag. Items that are not
        /// ComboBoxItem are skipped, and if nothing matches the combo is left unchanged.
        /// </summary>
        private static void DefinirTextoComboBoxItem(
            ComboBox comboBox,
            string tag,
            string texto)
        {
            foreach (var item in comboBox.Items)
            {
                if (item is not ComboBoxItem comboItem)
                    continue;

                if (comboItem.Tag?.ToString() == tag)
                {
                    comboItem.Content = texto;
                    break;
                }
            }
        }

        /// <summary>
        /// Validates first, then copies each field from the form onto the vehicle, saves it, and
        /// closes the dialog only when the save succeeds.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is written to the vehicle when validation fails, so an edited instance is
            // left untouched.
            if (!ValidarFormulario())
                return;

            // In edit mode the caller's instance is changed in place, before Guardar runs.
            var viatura = viaturaEditar ?? new Viatura();

            viatura.UtilizadorId = utilizadorId;

            viatura.Nome = TxtNome.Text.Trim();
            // Plate is trimmed and upper-cased with invariant rules, e.g. " 12-ab-34 " becomes
            // "12-AB-34".
            viatura.Matricula = TxtMatricula.Text.Trim().ToUpperInvariant();
            viatura.Marca = TxtMarca.Text.Trim();
            viatura.Modelo = TxtModelo.Text.Trim();
            viatura.Ano = TxtAno.Text.Trim();

            // Falls back to "outro" when no item with a Tag is selected.
            viatura.TipoAquisicao = ObterTagSelecionada(CmbTipoAquisicao, "outro");
            viatura.Entidade = TxtEntidade.Text.Trim();

            viatura.ValorCompra = NormalizarValorMoeda(TxtValorCompra.Text);
            viatura.ValorMensal = NormalizarValorMoeda(TxtValorMensal.Text);
            // Validation has already ruled out parsed values outside 1–31; text that cannot be
            // parsed becomes 1 both here and in validation.
            viatura.DiaPagamento = ObterInteiroOuPadrao(TxtDiaPagamento.Text, 1);

            viatura.CapitalEmDivida = NormalizarValorMoeda(TxtCapitalEmDivida.Text);
            viatura.TaxaJuro = NormalizarValorDecimalTexto(TxtTaxaJuro.Text);
            // Only trimmed, not normalised, and not checked by ValidarFormulario.
            viatura.PrazoRestanteMeses = TxtPrazoRestanteMeses.Text.Trim();

            viatura.SeguroAnual = NormalizarValorMoeda(TxtSeguroAnual.Text);
            viatura.IucAnual = NormalizarValorMoeda(TxtIucAnual.Text);
            viatura.InspecaoAnual = NormalizarValorMoeda(TxtInspecaoAnual.Text);
            viatura.ManutencaoMensalPrevista = NormalizarValorMoeda(TxtManutencaoMensalPrevista.Text);
            viatura.CombustivelMensalPrevisto = NormalizarValorMoeda(TxtCombustivelMensalPrevisto.Text);

            viatura.KmInicial = NormalizarValorDecimalTexto(TxtKmInicial.Text);
            viatura.KmAtual = NormalizarValorDecimalTexto(TxtKmAtual.Text);

            // Selected ids are stored as a ';'-joined string, in the list's Apelido order.
            viatura.CartoesIncluidosIds = ConverterIdsCartoesSelecionadosParaTexto(opcoesCartoes);

            viatura.Observacoes = TxtObservacoes.Text.Trim();
            // Every save marks the vehicle as active, including an edit of an inactive one.
            viatura.Ativa = true;

            // If Guardar throws, the error text is shown and the window stays open, so the user
            // can try again.
            try
            {
                ViaturaService.Guardar(viatura);

                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                // The translated template receives the exception message as its {0} argument,
                // formatted with the app culture.
                MessageBox.Show(
                    string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto("ViaturaFormulario_Erro_GuardarViatura"),
                        ex.Message),
                    TraducaoService.Texto("ViaturaFormulario_Erro_GuardarTitulo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, showing a warning and,
        /// for the field checks, moving focus to the offending field. It returns true only if every
        /// check passes.
        /// </summary>
        private bool ValidarFormulario()
        {
            // Identification needs at least one of name, make or model; plate and year alone are
            // not enough.
            if (string.IsNullOrWhiteSpace(TxtNome.Text) &&
                string.IsNullOrWhiteSpace(TxtMarca.Text) &&
                string.IsNullOrWhiteSpace(TxtModelo.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_IdentificacaoObrigatoria"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtNome.Focus();
                return false;
            }

            // Empty or non-numeric text parses to the default 1 and passes. "0" or "32" fails.
            int diaPagamento = ObterInteiroOuPadrao(TxtDiaPagamento.Text, 1);

            if (diaPagamento < 1 || diaPagamento > 31)
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_DiaPagamento"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtDiaPagamento.Focus();
                return false;
            }

            // Money fields may be empty or any text that ValorValidoOuVazio can parse. Interest
            // rate, term and mileage are not checked here, and NormalizarValorDecimalTexto stores
            // unparseable input in those fields as "0".
            if (!ValorValidoOuVazio(TxtValorCompra.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_ValorCompra"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorCompra.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtValorMensal.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_ValorMensal"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtValorMensal.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtCapitalEmDivida.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_CapitalEmDivida"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtCapitalEmDivida.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtSeguroAnual.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_SeguroAnual"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtSeguroAnual.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtIucAnual.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_IucAnual"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtIucAnual.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtInspecaoAnual.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_InspecaoAnual"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtInspecaoAnual.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtManutencaoMensalPrevista.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_ManutencaoMensalPrevista"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtManutencaoMensalPrevista.Focus();
                return false;
            }

            if (!ValorValidoOuVazio(TxtCombustivelMensalPrevisto.Text))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_CombustivelMensalPrevisto"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                TxtCombustivelMensalPrevisto.Focus();
                return false;
            }

            // When cards are listed, at least one must stay selected. With no cards listed, the
            // check is skipped and an empty id string is saved.
            if (opcoesCartoes.Count > 0 && !opcoesCartoes.Any(c => c.Selecionado))
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaFormulario_Validacao_CartaoObrigatorio"),
                    TraducaoService.Texto("Geral_Validacao"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds opcoesCartoes from cartoesDisponiveis, keeping the selection encoded in
        /// cartoesSelecionadosTexto, and toggles the empty-list message.
        /// </summary>
        private void CarregarCartoesViatura(string cartoesSelecionadosTexto)
        {
            // An empty set here means "select every card", not "select none".
            HashSet<int> idsSelecionados = ObterIdsCartoesSelecionados(cartoesSelecionadosTexto);

            // Meal cards are left out; OrderBy keeps null Apelido values first.
            List<Cartao> cartoesOrdenados = cartoesDisponiveis
                .Where(c => !EhCartaoAlimentacao(c))
                .OrderBy(c => c.Apelido)
                .ToList();

            opcoesCartoes.Clear();

            foreach (Cartao cartao in cartoesOrdenados)
            {
                // Example: stored "3;5" with cards 3, 5 and 7 selects 3 and 5. Stored "" selects
                // all three.
                bool selecionado = idsSelecionados.Count == 0 || idsSelecionados.Contains(cartao.Id);

                // A blank Apelido shows as "Cartão {Id}".
                opcoesCartoes.Add(new CartaoViaturaOpcao
                {
                    Id = cartao.Id,
                    Nome = string.IsNullOrWhiteSpace(cartao.Apelido) ? $"Cartão {cartao.Id}" : cartao.Apelido,
                    Tipo = TraducaoService.Texto("ViaturaConfiguracao_CartaoDisponivel"),
                    Selecionado = selecionado
                });
            }

            // The same collection instance is reassigned, so the binding keeps pointing at
            // opcoesCartoes.
            ListaCartoesViatura.ItemsSource = opcoesCartoes;
            // The message shows only when no non-meal card is available.
            TxtSemCartoesViatura.Visibility = opcoesCartoes.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Parses a ';'-separated id list, skipping empty or non-integer parts and merging
        /// duplicates, e.g. "3;x;;5;3" gives {3, 5}. Null or blank text gives an empty set.
        /// </summary>
        private static HashSet<int> ObterIdsCartoesSelecionados(string? texto)
        {
            HashSet<int> ids = new();

            if (string.IsNullOrWhiteSpace(texto))
                return ids;

            // RemoveEmptyEntries drops the empty parts that ";;" or a trailing ';' would leave.
            var partes = texto.Split(';', StringSplitOptions.RemoveEmptyEntries);

            foreach (string parte in partes)
            {
                // Parts with spaces around them, such as " 5", still parse because int.TryParse
                // allows leading and trailing white space by default.
                if (int.TryParse(parte, out int id))
                    ids.Add(id);
            }

            return ids;
        }

        /// <summary>
        /// Joins the selected option ids with ';' in list order, e.g. selected 5 and 3 gives "5;3".
        /// No selection gives "".
        /// </summary>
        private static string ConverterIdsCartoesSelecionadosParaTexto(IEnumerable<CartaoViaturaOpcao> opcoes)
        {
            var ids = opcoes
                .Where(o => o.Selecionado)
                .Select(o => o.Id);

            // ObterIdsCartoesSelecionados reads this format back when the vehicle is edited again.
            return string.Join(";", ids);
        }

        /// <summary>
        /// Treats a card as a meal card when its trimmed, lower-cased, accent-stripped Apelido
        /// contains "alimentacao", "refeicao" or "meal" anywhere.
        /// </summary>
        private static bool EhCartaoAlimentacao(Cartao cartao)
        {
            // Lower-casing comes before accent removal, because RemoverAcentosLocal only maps
            // lower-case letters. "Cartão REFEIÇÃO" therefore becomes "cartao refeicao".
            string apelido = (cartao.Apelido ?? "").Trim().ToLowerInvariant();
            apelido = RemoverAcentosLocal(apelido);

            // This is a substring match, so any nickname containing these words is excluded, e.g.
            // "Premeal".
            return apelido.Contains("alimentacao")
                || apelido.Contains("refeicao")
                || apelido.Contains("meal");
        }

        /// <summary>
        /// Keeps the labels in step with the acquisition type while the user changes the combo.
        /// </summary>
        private void CmbTipoAquisicao_SelectionChanged(
            object sender,
            SelectionChangedEventArgs e)
        {
            AtualizarEstadoVisualPorTipoAquisicao();
        }

        /// <summary>
        /// Picks the Entidade and Valor Mensal label texts for the selected acquisition tag.
        /// "credito", "leasing", "renting" and "empresa" each get their own pair.
        /// </summary>
        private void AtualizarEstadoVisualPorTipoAquisicao()
        {
            // Guards against the handler running while the CmbTipoAquisicao field is still null.
            if (CmbTipoAquisicao == null)
                return;

            string tipoAquisicao =
                ObterTagSelecionada(CmbTipoAquisicao, "outro");

            // Each branch returns early so that only the fallback at the end handles the remaining
            // tags.
            if (tipoAquisicao == "credito")
            {
                LblEntidade.Text = TraducaoService.Texto("ViaturaConfiguracao_Credito_Entidade");
                LblValorMensal.Text = TraducaoService.Texto("ViaturaConfiguracao_Credito_ValorMensal");
                return;
            }

            if (tipoAquisicao == "leasing")
            {
                LblEntidade.Text = TraducaoService.Texto("ViaturaConfiguracao_Leasing_Entidade");
                LblValorMensal.Text = TraducaoService.Texto("ViaturaConfiguracao_Leasing_ValorMensal");
                return;
            }

            if (tipoAquisicao == "renting")
            {
                LblEntidade.Text = TraducaoService.Texto("ViaturaConfiguracao_Renting_Entidade");
                LblValorMensal.Text = TraducaoService.Texto("ViaturaConfiguracao_Renting_ValorMensal");
                return;
            }

            if (tipoAquisicao == "empresa")
            {
                LblEntidade.Text = TraducaoService.Texto("ViaturaConfiguracao_Empresa_Entidade");
                LblValorMensal.Text = TraducaoService.Texto("ViaturaConfiguracao_Empresa_ValorMensal");
                return;
            }

            // "compra_pronto", "outro", an unknown tag or no selection all end up here.
            LblEntidade.Text = TraducaoService.Texto("ViaturaConfiguracao_Outro_Entidade");
            LblValorMensal.Text = TraducaoService.Texto("ViaturaConfiguracao_Outro_ValorMensal");
        }

        /// <summary>
        /// Returns the selected ComboBoxItem's Tag as text, or padrao when nothing is selected, the
        /// item is not a ComboBoxItem, or its Tag is null.
        /// </summary>
        private static string ObterTagSelecionada(ComboBox combo, string padrao)
        {
            if (combo.SelectedItem is ComboBoxItem item &&
                item.Tag != null)
            {
                // Tag.ToString() can return null for some types, so padrao covers that case too.
                return item.Tag.ToString() ?? padrao;
            }

            return padrao;
        }

        /// <summary>
        /// Selects the first ComboBoxItem whose Tag text equals tag, and otherwise selects the
        /// first item so that the combo is never left empty when it has items.
        /// </summary>
        private static void SelecionarComboPorTag(ComboBox combo, string tag)
        {
            foreach (var item in combo.Items)
            {
                if (item is ComboBoxItem comboItem &&
                    comboItem.Tag?.ToString() == tag)
                {
                    combo.SelectedItem = comboItem;
                    return;
                }
            }

            // Used when a stored type matches no item, e.g. a value the combo no longer offers.
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Trims the text and parses it as an integer. Null, empty or non-numeric text, or a value
        /// out of int range, returns padrao.
        /// </summary>
        private static int ObterInteiroOuPadrao(string texto, int padrao)
        {
            if (int.TryParse(texto?.Trim(), out int valor))
                return valor;

            return padrao;
        }

        /// <summary>
        /// Accepts blank text, or text that parses as a decimal after the "€" signs are removed.
        /// Culture pt-PT is tried first, then the invariant culture with commas turned into dots.
        /// </summary>
        private static bool ValorValidoOuVazio(string texto)
        {
            texto = (texto ?? "").Trim();

            // Blank input counts as valid, since every cost field is optional.
            if (string.IsNullOrWhiteSpace(texto))
                return true;

            // "€" is removed before parsing so that a typed euro sign, which the pt-PT culture
            // does not have to treat as its currency symbol, cannot fail the parse.
            texto = texto.Replace("€", "").Trim();

            // NormalizarValorMoeda repeats exactly these two attempts, so any value that passes
            // here normalises to the same number when saved.
            return decimal.TryParse(
                       texto,
                       NumberStyles.Any,
                       new CultureInfo("pt-PT"),
                       out _)
                   || decimal.TryParse(
                       texto.Replace(",", "."),
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out _);
        }

        /// <summary>
        /// Turns money text into an invariant string with two decimals, e.g. "12,5 €" gives
        /// "12.50". Blank text gives "", so an empty field stays empty.
        /// </summary>
        private static string NormalizarValorMoeda(string texto)
        {
            texto = (texto ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
                return "";

            texto = texto.Replace("€", "").Trim();

            // The pt-PT culture reads the comma as the decimal separator, so "1234,5" parses as
            // 1234.5.
            if (!decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    new CultureInfo("pt-PT"),
                    out decimal valor))
            {
                // Fallback for dot-decimal input such as "12.5". If this also fails, valor is left
                // at 0 and "0.00" is returned.
                decimal.TryParse(
                    texto.Replace(",", "."),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out valor);
            }

            // The invariant culture makes the dot the separator whatever the app's culture is.
            return valor.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same parsing as NormalizarValorMoeda, but it removes "%" instead of "€" and keeps up to
        /// two decimals without trailing zeros, e.g. "3,50 %" gives "3.5" and "120000" gives
        /// "120000".
        /// </summary>
        private static string NormalizarValorDecimalTexto(string texto)
        {
            texto = (texto ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
                return "";

            // Removing "%" lets a rate typed as "4,5%" parse.
            texto = texto.Replace("%", "").Trim();

            if (!decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    new CultureInfo("pt-PT"),
                    out decimal valor))
            {
                decimal.TryParse(
                    texto.Replace(",", "."),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out valor);
            }

            // "0.##" rounds to two decimals and drops trailing zeros. A value that fails both
            // parses is stored as "0".
            return valor.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Setting Handled to true cancels the typed text whenever it contains anything other than
        /// digits, ',' or '.'.
        /// </summary>
        private void ApenasNumerosDecimais_PreviewTextInput(
            object sender,
            TextCompositionEventArgs e)
        {
            e.Handled = !EntradaDecimalValida(e.Text);
        }

        /// <summary>
        /// Rejects the whole composition if any of its characters is not a digit, so for example
        /// "-" and "," are both blocked.
        /// </summary>
        private void ApenasNumerosInteiros_PreviewTextInput(
            object sender,
            TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c))
                {
                    e.Handled = true;
                    return;
                }
            }

            e.Handled = false;
        }

        /// <summary>
        /// True when every character is a digit, ',' or '.'; an empty string is accepted. The count
        /// and position of separators are not checked, so "1,2.3" passes here and is left to the
        /// parsers.
        /// </summary>
        private static bool EntradaDecimalValida(string texto)
        {
            foreach (char c in texto)
            {
                if (char.IsDigit(c) || c == ',' || c == '.')
                    continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps only the listed lower-case Portuguese accented letters to their plain forms; any
        /// other character is kept unchanged.
        /// </summary>
        private static string RemoverAcentosLocal(string texto)
        {
            return texto
                .Replace("ç", "c")
                .Replace("ã", "a")
                .Replace("á", "a")
                .Replace("à", "a")
                .Replace("â", "a")
                .Replace("é", "e")
                .Replace("ê", "e")
                .Replace("í", "i")
                .Replace("ó", "o")
                .Replace("ô", "o")
                .Replace("õ", "o")
                .Replace("ú", "u");
        }

        /// <summary>
        /// Lets the custom title bar drag the window while the left button is held down.
        /// </summary>
        private void BarraSuperior_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click is ignored here, so no drag starts on the second click.
            if (e.ClickCount == 2)
                return;

            DragMove();
        }

        /// <summary>
        /// DialogResult false tells the caller that nothing was saved.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// The close button acts exactly like Cancelar.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
