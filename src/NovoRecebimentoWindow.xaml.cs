/*
 * Shows a dialog for creating, editing or viewing one Recebimento and hands the result back
 * through NovoRecebimento. Each constructor first loads the user's active cards, then builds the
 * combo options from them, because the method list depends on which card types exist and whether
 * MB Way is linked. Changing the method filters the card combo to matching cards. A chosen
 * attachment stays a temporary path until save, when it is copied into a folder under local app
 * data. BtnGuardar_Click validates the form, writes into the edited object or a new one, and
 * closes with DialogResult true.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class NovoRecebimentoWindow : Window
    {
        /// <summary>
        /// Assigned only in BtnGuardar_Click, just before DialogResult becomes true, so callers
        /// should read it only after a true result. In edit mode it is the same instance that was
        /// passed in, updated in place.
        /// </summary>
        public Recebimento NovoRecebimento { get; private set; }

        /// <summary>
        /// Holds the current user's active cards with TipoCartao already normalised. It is filled
        /// by CarregarCartoes and read by the method options, the MB Way check, the card filter and
        /// the CartaoNome lookup at save.
        /// </summary>
        private List<Cartao> cartoes = new();
        private readonly Utilizador utilizadorAtual;
        /// <summary>
        /// Null in new mode. Set by the second constructor, which is also used for view mode.
        /// </summary>
        private readonly Recebimento? recebimentoEmEdicao;
        /// <summary>
        /// True for every instance built by the second constructor, including view mode, so any
        /// check on modoEdicao also applies while viewing.
        /// </summary>
        private readonly bool modoEdicao;
        private readonly bool modoVisualizacao;

        /// <summary>
        /// Stored attachment path of the record being edited; BtnRemoverComprovativo_Click clears
        /// it.
        /// </summary>
        private string caminhoComprovativoAtual = "";
        /// <summary>
        /// File picked in this session. It is not copied until save, so cancelling leaves nothing
        /// on disk.
        /// </summary>
        private string caminhoComprovativoTemporario = "";
        private string nomeComprovativoTemporario = "";
        /// <summary>
        /// Set by Remove and cleared by a new pick. At save it causes the stored file to be deleted
        /// and the record's attachment fields to be emptied.
        /// </summary>
        private bool removerComprovativoAtual;

        public NovoRecebimentoWindow(Utilizador utilizador)
        {
            InitializeComponent();

            // Gives the window its culture language before any text is set; it runs again after
            // the date is assigned so that date is shown in that culture.
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);

            utilizadorAtual = utilizador;
            modoEdicao = false;
            modoVisualizacao = false;

            AplicarTextosTraduzidos();
            // Must run before CarregarOpcoesTraduzidas, because the method options are built from
            // cartoes. Its inner AtualizarCartoesCompativeis sees no method selected yet, so the
            // card list it binds is empty.
            CarregarCartoes();
            CarregarOpcoesTraduzidas();

            DpData.SelectedDate = DateTime.Today;
            // The date was set after the first culture pass, so this pass clears and restores it
            // to redraw it in the app culture's format.
            AplicarCulturaAosDatePickers();

            CmbCategoria.SelectedIndex = 0;
            CmbTipo.SelectedIndex = 0;
            // The list always holds cash, cheque and other, so index 0 exists. It is the first
            // card type present, or else MB Way or cash: a user whose only card is a credit card
            // starts on credit_card.
            CmbMetodo.SelectedIndex = CmbMetodo.Items.Count > 0 ? 0 : -1;
            CmbEstado.SelectedIndex = 0;

            // Called explicitly so the card panel and card list match the default method, whether
            // or not the selection handler has already run.
            AtualizarVisibilidadeCartao();
            AtualizarCartoesCompativeis();
            AtualizarVisibilidadeCardComprovativoPorModo();
            AtualizarPreviewComprovativo();

            // Deferred because ActualWidth is still 0 before layout, and the resize method does
            // nothing at zero width.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                AjustarAlturaTextBoxAoTexto(TxtObservacoes, 70, 220);
            }));
        }

        /// <summary>
        /// Edit or view constructor. The order matters: the combos must have ItemsSource before
        /// PreencherCamposParaEdicao matches stored codes against them.
        /// </summary>
        public NovoRecebimentoWindow(
            Utilizador utilizador,
            Recebimento recebimentoExistente,
            bool modoVisualizacao = false)
        {
            InitializeComponent();

            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);

            utilizadorAtual = utilizador;
            recebimentoEmEdicao = recebimentoExistente;
            modoEdicao = true;
            this.modoVisualizacao = modoVisualizacao;

            AplicarTextosTraduzidos();
            CarregarCartoes();
            CarregarOpcoesTraduzidas();

            // Its subtitle replaces the edit-mode subtitle that AplicarTextosTraduzidos set just
            // before.
            PreencherCamposParaEdicao(recebimentoExistente);

            AplicarCulturaAosDatePickers();
            AtualizarVisibilidadeCartao();
            // Rebuilds the card list for the restored method, so the stored card can be found in
            // it.
            AtualizarCartoesCompativeis();

            // Reselects the stored card. If that card is inactive or its type does not match the
            // method, it is not in the list and the selection stays empty.
            if (recebimentoExistente.CartaoId.HasValue)
            {
                CmbCartaoAssociado.SelectedValue = recebimentoExistente.CartaoId.Value;
            }

            // Kept for the preview, although the attachment card is collapsed in edit and view
            // mode.
            caminhoComprovativoAtual = recebimentoExistente.CaminhoComprovativo ?? "";
            AtualizarVisibilidadeCardComprovativoPorModo();
            AtualizarPreviewComprovativo();

            Dispatcher.BeginInvoke(new Action(() =>
            {
                AjustarAlturaTextBoxAoTexto(TxtObservacoes, 70, 220);
            }));

            // Runs last so its titles and locking override everything set earlier by the
            // constructor.
            AplicarModoVisualizacaoSeNecessario();
        }

        /// <summary>
        /// Builds the method options. A card-type entry appears only when an active card of that
        /// type exists, MB Way only when MbWayEstaConfigurado passes, and cash, cheque and other
        /// always. For example, one bank card linked to MB Way gives bank_card, mb_way, cash,
        /// cheque, other.
        /// </summary>
        private List<OpcaoCombo> ObterOpcoesMetodoDisponiveis()
        {
            var opcoes = new List<OpcaoCombo>();

            bool temBancario = cartoes.Any(c => NormalizarTipoCartao(c.TipoCartao) == "bank_card");
            bool temCredito = cartoes.Any(c => NormalizarTipoCartao(c.TipoCartao) == "credit_card");
            bool temAlimentacao = cartoes.Any(c => NormalizarTipoCartao(c.TipoCartao) == "meal_card");

            if (temBancario)
            {
                opcoes.Add(new OpcaoCombo("bank_card", TextoTraduzido("Metodo_CartaoBancario", "Cartão bancário")));
            }

            if (temCredito)
            {
                opcoes.Add(new OpcaoCombo("credit_card", TextoTraduzido("Metodo_CartaoCredito", "Cartão de crédito")));
            }

            if (temAlimentacao)
            {
                opcoes.Add(new OpcaoCombo("meal_card", TextoTraduzido("Metodo_CartaoAlimentacao", "Cartão de alimentação")));
            }

            if (MbWayEstaConfigurado())
            {
                opcoes.Add(new OpcaoCombo("mb_way", "MB Way"));
            }

            opcoes.Add(new OpcaoCombo("cash", TextoTraduzido("Metodo_Dinheiro", "Dinheiro")));
            opcoes.Add(new OpcaoCombo("cheque", TextoTraduzido("Metodo_Cheque", "Cheque")));
            opcoes.Add(new OpcaoCombo("other", TextoTraduzido("Metodo_Outro", "Outro")));

            return opcoes;
        }

        /// <summary>
        /// MB Way counts as configured only when the user has the flag set, has a linked card id,
        /// and that id is one of the loaded active cards with type bank_card. An inactive or
        /// non-bank linked card hides the option.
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
                NormalizarTipoCartao(c.TipoCartao) == "bank_card");
        }

        /// <summary>
        /// New mode shows a 280-pixel attachment column beside the form. Edit and view collapse it
        /// to zero width, so an attachment can be added, replaced or removed only while creating.
        /// </summary>
        private void AtualizarVisibilidadeCardComprovativoPorModo()
        {
            if (modoEdicao || modoVisualizacao)
            {
                ((UIElement)CardComprovativoRecebimento).Visibility = Visibility.Collapsed;
                ColunaComprovativoRecebimento.Width = new GridLength(0);
                ColunaFormularioRecebimento.Width = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                ((UIElement)CardComprovativoRecebimento).Visibility = Visibility.Visible;
                ColunaComprovativoRecebimento.Width = new GridLength(280);
                ColunaFormularioRecebimento.Width = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Applies only in view mode: it relabels the window, hides save, turns cancel into close
        /// and locks the form.
        /// </summary>
        private void AplicarModoVisualizacaoSeNecessario()
        {
            if (!modoVisualizacao)
            {
                return;
            }

            Title = "Ver recebimento";
            TxtTituloJanela.Text = "Ver recebimento";
            TxtTituloFormulario.Text = "Detalhes do recebimento";
            TxtSubtituloFormulario.Text = "Consulta os dados deste recebimento.";

            ((UIElement)BtnGuardar).Visibility = Visibility.Collapsed;
            ((ContentControl)BtnCancelar).Content = "Fechar";

            ((UIElement)CardComprovativoRecebimento).Visibility = Visibility.Collapsed;
            ColunaComprovativoRecebimento.Width = new GridLength(0);
            ColunaFormularioRecebimento.Width = new GridLength(1, GridUnitType.Star);

            // Deferred to Loaded priority so the visual tree of the form panel has been generated;
            // VisualTreeHelper finds no children before that.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                BloquearControlosFormulario(PainelFormularioRecebimento);
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Walks the visual tree depth-first. TextBoxes become read-only and greyed rather than
        /// disabled, so their text stays readable. ComboBoxes, DatePickers and Buttons are
        /// disabled. Recursion continues into each child, including the template parts inside those
        /// controls.
        /// </summary>
        private void BloquearControlosFormulario(DependencyObject parent)
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is TextBox textBox)
                {
                    textBox.IsReadOnly = true;
                    textBox.IsTabStop = false;
                    textBox.Cursor = System.Windows.Input.Cursors.Arrow;
                    textBox.Background = CriarBrushLocal("#F8FAFC");
                    textBox.Foreground = CriarBrushLocal("#374151");
                    textBox.BorderBrush = CriarBrushLocal("#E5E7EB");
                }
                else if (child is ComboBox comboBox)
                {
                    comboBox.IsEnabled = false;
                    comboBox.IsTabStop = false;
                }
                else if (child is DatePicker datePicker)
                {
                    datePicker.IsEnabled = false;
                    datePicker.IsTabStop = false;
                }
                else if (child is Button button)
                {
                    button.IsEnabled = false;
                    button.IsTabStop = false;
                }

                BloquearControlosFormulario(child);
            }
        }

        /// <summary>
        /// Parses a hex colour string into a new brush; ColorConverter throws on text it cannot
        /// parse.
        /// </summary>
        private SolidColorBrush CriarBrushLocal(string cor)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(cor));
        }

        /// <summary>
        /// Re-fits the notes box height on every edit.
        /// </summary>
        private void TxtObservacoes_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not TextBox textBox) return;

            AjustarAlturaTextBoxAoTexto(textBox, 70, 220);
        }

        /// <summary>
        /// Measures the box at its current width with unlimited height, adds 8 pixels, then clamps
        /// the result. For example, a desired height of 40 gives 48, which is raised to the 70
        /// minimum; 300 gives 308, which is capped at 220. The scroll bar is enabled only when the
        /// cap is reached.
        /// </summary>
        private void AjustarAlturaTextBoxAoTexto(TextBox textBox, double alturaMinima, double alturaMaxima)
        {
            if (textBox.ActualWidth <= 0)
            {
                return;
            }

            textBox.Measure(new Size(textBox.ActualWidth, double.PositiveInfinity));

            double alturaNecessaria = textBox.DesiredSize.Height + 8;

            if (alturaNecessaria < alturaMinima)
            {
                alturaNecessaria = alturaMinima;
            }

            if (alturaNecessaria > alturaMaxima)
            {
                alturaNecessaria = alturaMaxima;
            }

            textBox.Height = alturaNecessaria;

            textBox.VerticalScrollBarVisibility = alturaNecessaria >= alturaMaxima
                ? ScrollBarVisibility.Auto
                : ScrollBarVisibility.Disabled;
        }

        /// <summary>
        /// Sets every label from translations with Portuguese fallbacks, using the new-mode titles
        /// first and replacing them when modoEdicao is set. View mode overwrites the titles later.
        /// </summary>
        private void AplicarTextosTraduzidos()
        {
            Title = TextoTraduzido("Recebimento_Janela_Titulo", "Novo recebimento");

            TxtTituloJanela.Text = TextoTraduzido("Recebimento_Janela_Titulo", "Novo recebimento");
            TxtTituloFormulario.Text = TextoTraduzido("Recebimento_Titulo_Novo", "Adicionar recebimento");
            TxtSubtituloFormulario.Text = TextoTraduzido("Recebimento_Subtitulo_Novo", "Regista uma nova entrada de dinheiro.");

            RunDescricao.Text = TextoTraduzido("Txt_Title_List_Descricao", "Descrição");
            RunCategoria.Text = TextoTraduzido("Txt_Title_List_Categoria", "Categoria");
            RunOrigem.Text = TextoTraduzido("Txt_Title_List_Origem", "Origem");
            RunData.Text = TextoTraduzido("Txt_Title_List_Data", "Data");
            RunValor.Text = TextoTraduzido("Txt_Title_List_Valor", "Valor");
            RunTipoRecebimento.Text = TextoTraduzido("Recebimento_Label_Tipo", "Tipo");
            RunMetodo.Text = TextoTraduzido("Txt_Title_List_Metodo", "Método");
            RunEstado.Text = TextoTraduzido("Txt_Title_List_Estado", "Estado");
            TxtCartaoAssociado.Text = TextoTraduzido("Txt_Title_List_Cartao", "Cartão");
            TxtReferencia.Text = TextoTraduzido("Geral_ReferenciaOpcional", "Referência opcional");
            TxtObservacoesLabel.Text = TextoTraduzido("Geral_ObservacoesOpcional", "Observações opcionais");

            ((ContentControl)BtnCancelar).Content = TextoTraduzido("Geral_Cancelar", "Cancelar");
            ((ContentControl)BtnGuardar).Content = TextoTraduzido("Geral_Guardar", "Guardar");

            TxtTituloComprovativo.Text = TextoTraduzido("Comprovativo_Titulo", "Comprovativo / recibo");
            TxtSubtituloComprovativo.Text = TextoTraduzido(
                "Comprovativo_Subtitulo_Recebimento",
                "Anexa um recibo de ordenado, comprovativo MB Way, transferência ou outro documento.");

            ((ContentControl)BtnAnexarComprovativo).Content = TextoTraduzido("Comprovativo_Anexar", "Anexar comprovativo");
            ((ContentControl)BtnVerComprovativo).Content = TextoTraduzido("Geral_Ver", "Ver");
            ((ContentControl)BtnRemoverComprovativo).Content = TextoTraduzido("Geral_Remover", "Remover");

            if (modoEdicao)
            {
                Title = TextoTraduzido("Titulo_EditarRecebimento", "Editar recebimento");
                TxtTituloJanela.Text = TextoTraduzido("Titulo_EditarRecebimento", "Editar recebimento");
                TxtTituloFormulario.Text = TextoTraduzido("Recebimento_Titulo_Editar", "Editar recebimento");
                TxtSubtituloFormulario.Text = TextoTraduzido("Recebimento_Subtitulo_Editar", "Atualiza os dados deste recebimento.");
                ((ContentControl)BtnGuardar).Content = TextoTraduzido("Geral_GuardarAlteracoes", "Guardar alterações");
            }
        }

        /// <summary>
        /// Treats a blank result, or a result equal to the key itself, as a missing translation and
        /// returns the fallback instead.
        /// </summary>
        private static string TextoTraduzido(string chave, string fallback)
        {
            string texto = TraducaoService.Texto(chave);

            if (string.IsNullOrWhiteSpace(texto) || texto == chave)
            {
                return fallback;
            }

            return texto;
        }

        /// <summary>
        /// Binds each combo to OpcaoCombo with Texto shown and Codigo as the value, so
        /// SelectedValue is a stable code such as "salary" whatever the language. These codes are
        /// what gets saved and matched when editing.
        /// </summary>
        private void CarregarOpcoesTraduzidas()
        {
            CmbCategoria.DisplayMemberPath = "Texto";
            CmbCategoria.SelectedValuePath = "Codigo";

            CmbTipo.DisplayMemberPath = "Texto";
            CmbTipo.SelectedValuePath = "Codigo";

            CmbMetodo.DisplayMemberPath = "Texto";
            CmbMetodo.SelectedValuePath = "Codigo";

            CmbEstado.DisplayMemberPath = "Texto";
            CmbEstado.SelectedValuePath = "Codigo";

            var categorias = new List<OpcaoCombo>
            {
                new OpcaoCombo("salary", TextoTraduzido("Categoria_Ordenado", "Ordenado")),
                new OpcaoCombo("loan_repayment", TextoTraduzido("Categoria_DinheiroEmprestado", "Dinheiro emprestado")),
                new OpcaoCombo("bonus", TextoTraduzido("Categoria_Premio", "Prémio")),
                new OpcaoCombo("sale", TextoTraduzido("Categoria_Venda", "Venda")),
                new OpcaoCombo("investment", TextoTraduzido("Categoria_Investimento", "Investimento")),
                new OpcaoCombo("commission", TextoTraduzido("Categoria_Comissao", "Comissão")),
                new OpcaoCombo("other", TextoTraduzido("Categoria_Outro", "Outro"))
            };

            var tipos = new List<OpcaoCombo>
            {
                new OpcaoCombo("fixed", TextoTraduzido("Txt_Tipo_Fixo", "Fixo")),
                new OpcaoCombo("variable", TextoTraduzido("Txt_Tipo_Variavel", "Variável")),
                new OpcaoCombo("extraordinary", TextoTraduzido("Txt_Tipo_Extraordinario", "Extraordinário"))
            };

            var metodos = ObterOpcoesMetodoDisponiveis();

            var estados = new List<OpcaoCombo>
            {
                new OpcaoCombo("received", TextoTraduzido("Estado_Recebido", "Recebido")),
                new OpcaoCombo("pending", TextoTraduzido("Estado_Pendente", "Pendente"))
            };

            CmbCategoria.ItemsSource = categorias;
            CmbTipo.ItemsSource = tipos;
            CmbMetodo.ItemsSource = metodos;
            CmbEstado.ItemsSource = estados;
        }

        /// <summary>
        /// Keeps only active cards and overwrites TipoCartao on each loaded Cartao with its
        /// normalised code, so later comparisons can use the codes directly.
        /// </summary>
        private void CarregarCartoes()
        {
            cartoes = CartaoService.ObterCartoes(utilizadorAtual.Id)
                .Where(c => c.Ativo)
                .ToList();

            foreach (var cartao in cartoes)
            {
                cartao.TipoCartao = NormalizarTipoCartao(cartao.TipoCartao);
            }

            AtualizarCartoesCompativeis();
        }

        /// <summary>
        /// Keeps the card panel and the card list in step with the chosen method.
        /// </summary>
        private void CmbMetodo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AtualizarVisibilidadeCartao();
            AtualizarCartoesCompativeis();
        }

        /// <summary>
        /// Returns while any of these controls is still null, so an early call does nothing.
        /// </summary>
        private void AtualizarVisibilidadeCartao()
        {
            if (CmbMetodo == null || PainelCartaoAssociado == null || CmbCartaoAssociado == null)
            {
                return;
            }

            string metodoAtual = ObterCodigoSelecionado(CmbMetodo);

            bool mostrar =
                metodoAtual == "bank_card" ||
                metodoAtual == "credit_card" ||
                metodoAtual == "meal_card";

            // The card panel is shown only for the three card methods.
            PainelCartaoAssociado.Visibility = mostrar ? Visibility.Visible : Visibility.Collapsed;

            // Clearing the selection when hidden keeps a card from a previous method from reaching
            // save.
            if (!mostrar)
            {
                CmbCartaoAssociado.SelectedItem = null;
            }
        }

        /// <summary>
        /// Rebuilds the card list for the current method and picks a selection in this order: the
        /// previous card if it is still compatible, then the edited record's card, then the only
        /// card when exactly one matches, else none. For example, moving from bank_card with card 5
        /// to credit_card with cards 7 and 9 leaves nothing selected; with only card 7, card 7 is
        /// selected.
        /// </summary>
        private void AtualizarCartoesCompativeis()
        {
            if (CmbMetodo == null || CmbCartaoAssociado == null)
                return;

            int? cartaoSelecionadoAntes = null;

            if (CmbCartaoAssociado.SelectedValue != null &&
                int.TryParse(CmbCartaoAssociado.SelectedValue.ToString(), out int idAnterior))
            {
                cartaoSelecionadoAntes = idAnterior;
            }

            string metodo = ObterCodigoSelecionado(CmbMetodo);

            var cartoesFiltrados = cartoes.Where(c =>
            {
                // Normalising again changes nothing for cards loaded by CarregarCartoes, since
                // every code maps to itself.
                var tipo = NormalizarTipoCartao(c.TipoCartao);

                if (metodo == "bank_card" && tipo == "bank_card") return true;
                if (metodo == "credit_card" && tipo == "credit_card") return true;
                if (metodo == "meal_card" && tipo == "meal_card") return true;

                return false;
            }).ToList();

            // Unbinding first drops the old items and selection before the filtered list is bound.
            CmbCartaoAssociado.ItemsSource = null;
            CmbCartaoAssociado.ItemsSource = cartoesFiltrados;
            CmbCartaoAssociado.DisplayMemberPath = "Apelido";
            CmbCartaoAssociado.SelectedValuePath = "Id";

            if (cartaoSelecionadoAntes.HasValue &&
                cartoesFiltrados.Any(c => c.Id == cartaoSelecionadoAntes.Value))
            {
                CmbCartaoAssociado.SelectedValue = cartaoSelecionadoAntes.Value;
                return;
            }

            if (modoEdicao &&
                recebimentoEmEdicao?.CartaoId.HasValue == true &&
                cartoesFiltrados.Any(c => c.Id == recebimentoEmEdicao.CartaoId.Value))
            {
                CmbCartaoAssociado.SelectedValue = recebimentoEmEdicao.CartaoId.Value;
                return;
            }

            if (cartoesFiltrados.Count == 1)
            {
                CmbCartaoAssociado.SelectedIndex = 0;
                return;
            }

            CmbCartaoAssociado.SelectedIndex = -1;
        }

        /// <summary>
        /// Builds an XmlLanguage from the app culture's IETF tag and applies it to the window and
        /// the date picker.
        /// </summary>
        private void AplicarCulturaAosDatePickers()
        {
            XmlLanguage lingua = XmlLanguage.GetLanguage(AppCulture.CulturaAtual.IetfLanguageTag);

            Language = lingua;

            if (DpData != null)
            {
                DateTime? dataAtual = DpData.SelectedDate;

                DpData.Language = lingua;
                // Clearing and restoring the date forces the picker to redraw its text in the new
                // language.
                DpData.SelectedDate = null;
                DpData.SelectedDate = dataAtual;
            }
        }

        /// <summary>
        /// Restores the form from a stored record. Combos are matched by code; when a stored code
        /// is not among the current options, such as meal_card with no active meal card, that combo
        /// falls back to its first option.
        /// </summary>
        private void PreencherCamposParaEdicao(Recebimento recebimento)
        {
            TxtTituloFormulario.Text = TextoTraduzido("Recebimento_Titulo_Editar", "Editar recebimento");
            TxtSubtituloFormulario.Text = recebimento.Descricao;
            ((ContentControl)BtnGuardar).Content = TextoTraduzido("Geral_GuardarAlteracoes", "Guardar alterações");

            TxtDescricao.Text = recebimento.Descricao;
            TxtOrigem.Text = recebimento.Origem;
            // A stored value such as "12.50 €", the format written at save, becomes "12,50".
            TxtValor.Text = ObterTextoDecimalParaInput(recebimento.Valor);
            TxtReferenciaInput.Text = recebimento.Referencia;
            TxtObservacoes.Text = recebimento.Observacoes;

            DateTime? dataConvertida = ConverterDataRecebimentoWindowOuNull(recebimento.Data);
            // A blank or unparseable stored date falls back to today.
            DpData.SelectedDate = dataConvertida ?? DateTime.Today;

            CmbCategoria.SelectedValue = recebimento.Categoria;
            CmbTipo.SelectedValue = recebimento.Tipo;
            CmbMetodo.SelectedValue = recebimento.Metodo;
            CmbEstado.SelectedValue = recebimento.Estado;

            if (CmbCategoria.SelectedIndex < 0) CmbCategoria.SelectedIndex = 0;
            if (CmbTipo.SelectedIndex < 0) CmbTipo.SelectedIndex = 0;
            if (CmbMetodo.SelectedIndex < 0) CmbMetodo.SelectedIndex = 0;
            if (CmbEstado.SelectedIndex < 0) CmbEstado.SelectedIndex = 0;
        }

        /// <summary>
        /// Tries the fixed formats with the invariant culture first, then the app culture, then the
        /// thread's current culture, and returns null when all three fail. Because dd/MM formats
        /// come before M/d ones, an ambiguous text beginning 05/03 is read as the 5th of month 3.
        /// Dates saved by this window use dd/MM/yyyy.
        /// </summary>
        private static DateTime? ConverterDataRecebimentoWindowOuNull(string dataTexto)
        {
            if (string.IsNullOrWhiteSpace(dataTexto))
                return null;

            string dataLimpa = dataTexto.Trim();

            string[] formatos = new[]
            {
                "yyyy-MM-dd",
                "yyyy-MM-dd HH:mm:ss",

                "dd/MM/yyyy",
                "dd/MM/yyyy HH:mm",
                "dd/MM/yyyy HH:mm:ss",

                "M/d/yyyy",
                "M/d/yyyy h:mm tt",
                "MM/dd/yyyy",
                "MM/dd/yyyy h:mm tt"
            };

            if (DateTime.TryParseExact(
                    dataLimpa,
                    formatos,
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out DateTime dataConvertida))
            {
                return dataConvertida;
            }

            if (DateTime.TryParse(
                    dataLimpa,
                    AppCulture.CulturaAtual,
                    DateTimeStyles.None,
                    out dataConvertida))
            {
                return dataConvertida;
            }

            // This overload parses with the thread's current culture.
            if (DateTime.TryParse(dataLimpa, out dataConvertida))
            {
                return dataConvertida;
            }

            return null;
        }

        /// <summary>
        /// Removes the euro sign and spaces and turns dots into commas for display; blank input
        /// shows "0,00". For example, "1234.50 €" becomes "1234,50".
        /// </summary>
        private string ObterTextoDecimalParaInput(string textoMoeda)
        {
            if (string.IsNullOrWhiteSpace(textoMoeda))
                return "0,00";

            return textoMoeda
                .Replace("€", "")
                .Replace(" ", "")
                .Trim()
                .Replace(".", ",");
        }

        /// <summary>
        /// Blank text becomes empty, which then fails the decimal parse at save. Any other text
        /// goes to MoedaService.NormalizarValorEscrito, and its output is parsed with the invariant
        /// culture.
        /// </summary>
        private string LimparTextoValorParaParse(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "";

            return MoedaService.NormalizarValorEscrito(texto);
        }

        /// <summary>
        /// Lets the user pick one file. The extension is checked again after the dialog because the
        /// "all files" filter allows any type.
        /// </summary>
        private void BtnAnexarComprovativo_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = TextoTraduzido("Titulo_SelecionarComprovativo", "Selecionar comprovativo"),
                Filter = "Comprovativos (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf|" +
                         "Imagens (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|" +
                         "PDF (*.pdf)|*.pdf|" +
                         "Todos os ficheiros (*.*)|*.*",
                Multiselect = false
            };

            if (dialog.ShowDialog() != true)
            {
                return;
            }

            string extensao = Path.GetExtension(dialog.FileName).ToLowerInvariant();

            if (extensao != ".jpg" &&
                extensao != ".jpeg" &&
                extensao != ".png" &&
                extensao != ".pdf")
            {
                System.Windows.MessageBox.Show(
                    TextoTraduzido("Msg_ComprovativoFormatoInvalido", "Formato inválido. Podes anexar JPG, JPEG, PNG ou PDF."),
                    TextoTraduzido("Titulo_Comprovativo", "Comprovativo"),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);

                return;
            }

            // Only remembered here; the copy into the app folder happens at save. Clearing the
            // remove flag means a pick made after Remove counts as a replacement.
            caminhoComprovativoTemporario = dialog.FileName;
            nomeComprovativoTemporario = Path.GetFileName(dialog.FileName);
            removerComprovativoAtual = false;
            AtualizarPreviewComprovativo();
        }

        /// <summary>
        /// Opens the visible attachment with the shell's default application. A missing file gets
        /// an information message, and any exception from Process.Start gets an error message.
        /// </summary>
        private void BtnVerComprovativo_Click(object sender, RoutedEventArgs e)
        {
            string caminho = ObterCaminhoComprovativoVisivel();

            if (string.IsNullOrWhiteSpace(caminho) || !File.Exists(caminho))
            {
                System.Windows.MessageBox.Show(
                    TextoTraduzido("Msg_ComprovativoNaoEncontrado", "O comprovativo não foi encontrado."),
                    TextoTraduzido("Titulo_Comprovativo", "Comprovativo"),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Information);

                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = caminho,
                    UseShellExecute = true
                });
            }
            catch
            {
                System.Windows.MessageBox.Show(
                    TextoTraduzido("Msg_AbrirComprovativoErro", "Não foi possível abrir o comprovativo."),
                    TextoTraduzido("Titulo_Erro", "Erro"),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Clears both paths and marks the stored file for removal. Nothing is deleted until save,
        /// so cancelling keeps the stored attachment.
        /// </summary>
        private void BtnRemoverComprovativo_Click(object sender, RoutedEventArgs e)
        {
            caminhoComprovativoTemporario = "";
            nomeComprovativoTemporario = "";
            caminhoComprovativoAtual = "";
            removerComprovativoAtual = true;

            AtualizarPreviewComprovativo();
        }

        /// <summary>
        /// Prefers the newly picked file, then the current stored path, then the edited record's
        /// path. After Remove this can still return the record's path, which is why
        /// AtualizarPreviewComprovativo checks removerComprovativoAtual first.
        /// </summary>
        private string ObterCaminhoComprovativoVisivel()
        {
            if (!string.IsNullOrWhiteSpace(caminhoComprovativoTemporario))
            {
                return caminhoComprovativoTemporario;
            }

            if (!string.IsNullOrWhiteSpace(caminhoComprovativoAtual))
            {
                return caminhoComprovativoAtual;
            }

            if (recebimentoEmEdicao != null &&
                !string.IsNullOrWhiteSpace(recebimentoEmEdicao.CaminhoComprovativo))
            {
                return recebimentoEmEdicao.CaminhoComprovativo;
            }

            return "";
        }

        /// <summary>
        /// Shows one of three states: no attachment when it was removed, has no path or the file is
        /// missing; a PDF notice; or an image preview. If the image cannot be loaded, it falls back
        /// to an error message.
        /// </summary>
        private void AtualizarPreviewComprovativo()
        {
            string caminhoVisivel = ObterCaminhoComprovativoVisivel();

            if (removerComprovativoAtual ||
                string.IsNullOrWhiteSpace(caminhoVisivel) ||
                !File.Exists(caminhoVisivel))
            {
                ImgPreviewComprovativo.Source = null;
                ((UIElement)ImgPreviewComprovativo).Visibility = Visibility.Collapsed;
                ((UIElement)PainelSemComprovativo).Visibility = Visibility.Visible;

                TxtEstadoComprovativo.Text = TextoTraduzido("Comprovativo_Nenhum", "Nenhum comprovativo anexado");
                TxtSubEstadoComprovativo.Text = TextoTraduzido("Comprovativo_FormatosAceites", "Podes anexar JPG, PNG, JPEG ou PDF.");
                TxtNomeComprovativo.Text = "";

                ((UIElement)BtnVerComprovativo).IsEnabled = false;
                ((UIElement)BtnRemoverComprovativo).IsEnabled = false;
                ((ContentControl)BtnAnexarComprovativo).Content = TextoTraduzido("Comprovativo_Anexar", "Anexar comprovativo");

                return;
            }

            // The displayed name comes from the picked file, then the record's NomeComprovativo,
            // then the path's file name.
            if (!string.IsNullOrWhiteSpace(nomeComprovativoTemporario))
            {
                TxtNomeComprovativo.Text = nomeComprovativoTemporario;
            }
            else if (recebimentoEmEdicao != null && !string.IsNullOrWhiteSpace(recebimentoEmEdicao.NomeComprovativo))
            {
                TxtNomeComprovativo.Text = recebimentoEmEdicao.NomeComprovativo;
            }
            else
            {
                TxtNomeComprovativo.Text = Path.GetFileName(caminhoVisivel);
            }

            ((UIElement)BtnVerComprovativo).IsEnabled = true;
            ((UIElement)BtnRemoverComprovativo).IsEnabled = true;
            ((ContentControl)BtnAnexarComprovativo).Content = TextoTraduzido("Comprovativo_Substituir", "Substituir comprovativo");

            if (FicheiroEhPdf(caminhoVisivel))
            {
                ImgPreviewComprovativo.Source = null;
                ((UIElement)ImgPreviewComprovativo).Visibility = Visibility.Collapsed;
                ((UIElement)PainelSemComprovativo).Visibility = Visibility.Visible;

                TxtEstadoComprovativo.Text = TextoTraduzido("Comprovativo_PdfAnexado", "PDF anexado");
                TxtSubEstadoComprovativo.Text = TextoTraduzido("Comprovativo_PdfAbrirOriginal", "Usa o botão Ver para abrir o PDF.");

                return;
            }

            try
            {
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad reads the whole image during EndInit, so the file is not held open
                // afterwards and can later be replaced or deleted.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(caminhoVisivel, UriKind.Absolute);
                bitmap.EndInit();
                // Freezing makes the bitmap read-only, which also lets it be used from other
                // threads.
                bitmap.Freeze();

                ImgPreviewComprovativo.Source = bitmap;
                ((UIElement)ImgPreviewComprovativo).Visibility = Visibility.Visible;

                ((UIElement)PainelSemComprovativo).Visibility = Visibility.Collapsed;
            }
            catch
            {
                ImgPreviewComprovativo.Source = null;
                ((UIElement)ImgPreviewComprovativo).Visibility = Visibility.Collapsed;
                ((UIElement)PainelSemComprovativo).Visibility = Visibility.Visible;

                TxtEstadoComprovativo.Text = TextoTraduzido("Comprovativo_ErroPreview", "Não foi possível pré-visualizar o comprovativo.");
                TxtSubEstadoComprovativo.Text = TextoTraduzido("Comprovativo_UsarBotaoVer", "Usa o botão Ver para abrir o ficheiro.");
            }
        }

        private bool FicheiroEhPdf(string caminho)
        {
            return Path.GetExtension(caminho).Equals(".pdf", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copies into a GestaoFinanceira\ComprovativosRecebimentos folder under local app data,
        /// creating it if needed. The name joins a timestamp and a 32-digit GUID so repeated saves
        /// in the same second get different names, e.g.
        /// comprovativo_recebimento_&lt;yyyyMMdd_HHmmss&gt;_&lt;guid&gt;.pdf. A file with no
        /// extension gets ".jpg". Copy exceptions are not caught here.
        /// </summary>
        private string CopiarComprovativoRecebimentoParaPastaApp(string caminhoOrigem)
        {
            string pasta = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira",
                "ComprovativosRecebimentos");

            Directory.CreateDirectory(pasta);

            string extensao = Path.GetExtension(caminhoOrigem).ToLowerInvariant();

            if (string.IsNullOrWhiteSpace(extensao))
            {
                extensao = ".jpg";
            }

            string nomeFinal = $"comprovativo_recebimento_{DateTime.Now:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}{extensao}";
            string destino = Path.Combine(pasta, nomeFinal);

            File.Copy(caminhoOrigem, destino, true);

            return destino;
        }

        /// <summary>
        /// Deletes a file only when it exists and its full path starts with the app's attachment
        /// folder; a path elsewhere, such as one under Documents, is left alone. Any exception is
        /// swallowed, so a failed delete never stops the save.
        /// </summary>
        private void TentarEliminarFicheiroComprovativoAntigo(string? caminho)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(caminho))
                {
                    return;
                }

                if (!File.Exists(caminho))
                {
                    return;
                }

                string pastaComprovativos = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "GestaoFinanceira",
                    "ComprovativosRecebimentos");

                string caminhoCompleto = Path.GetFullPath(caminho);
                string pastaCompleta = Path.GetFullPath(pastaComprovativos);

                if (!caminhoCompleto.StartsWith(pastaCompleta, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                File.Delete(caminhoCompleto);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Validates in a fixed order and stops at the first failure with a message: description,
        /// origin, category, date, value, then card. Only after all checks pass does it write the
        /// record, handle the attachment and close.
        /// </summary>
        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (modoVisualizacao) return;

            TxtErro.Visibility = Visibility.Collapsed;

            string descricao = TxtDescricao.Text.Trim();
            string origem = TxtOrigem.Text.Trim();
            string referencia = TxtReferenciaInput.Text.Trim();
            string observacoes = TxtObservacoes.Text.Trim();

            string categoria = ObterCodigoSelecionado(CmbCategoria);
            string tipo = ObterCodigoSelecionado(CmbTipo);
            string metodo = ObterCodigoSelecionado(CmbMetodo);
            string estado = ObterCodigoSelecionado(CmbEstado);

            // Turns display labels into codes; codes taken from SelectedValue pass through
            // unchanged.
            metodo = NormalizarMetodoLocal(metodo);

            DateTime? dataSelecionada = DpData.SelectedDate;
            int? cartaoId = null;

            if (string.IsNullOrWhiteSpace(descricao))
            {
                MostrarErro(TextoTraduzido("Msg_DescricaoObrigatoria", "A descrição é obrigatória."));
                return;
            }

            if (string.IsNullOrWhiteSpace(origem))
            {
                MostrarErro(TextoTraduzido("Msg_OrigemObrigatoria", "A origem é obrigatória."));
                return;
            }

            if (string.IsNullOrWhiteSpace(categoria))
            {
                MostrarErro(TextoTraduzido("Msg_SelecionarCategoria", "Seleciona uma categoria."));
                return;
            }

            if (!dataSelecionada.HasValue)
            {
                MostrarErro(TextoTraduzido("Msg_SelecionarData", "Seleciona uma data."));
                return;
            }

            // Parses with the invariant culture and NumberStyles.Any. Zero, negative values and
            // unparseable text are all rejected with the same message.
            if (!decimal.TryParse(
                    LimparTextoValorParaParse(TxtValor.Text),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valor) || valor <= 0)
            {
                MostrarErro(TextoTraduzido("Msg_ValorValidoSuperiorZero", "Introduz um valor válido superior a zero."));
                return;
            }

            // Card methods require a Cartao chosen in the filtered combo, and its Id is what gets
            // stored.
            if (metodo == "bank_card" || metodo == "credit_card" || metodo == "meal_card")
            {
                if (CmbCartaoAssociado.SelectedItem is not Cartao cartaoSelecionado)
                {
                    MostrarErro(TextoTraduzido("Msg_SelecionarCartaoAssociado", "Seleciona o cartão associado."));
                    return;
                }

                cartaoId = cartaoSelecionado.Id;
            }

            // MB Way stores the user's linked card id; when no id is linked, cartaoId stays null.
            if (metodo == "mb_way" && utilizadorAtual.TemMbWay)
            {
                if (utilizadorAtual.MbWayCartaoId.HasValue)
                {
                    cartaoId = utilizadorAtual.MbWayCartaoId.Value;
                }
            }

            // Always written as dd/MM/yyyy, which is one of the formats
            // ConverterDataRecebimentoWindowOuNull accepts first.
            string dataFormatada = dataSelecionada.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            // In edit mode the caller's object is changed in place, but only after every
            // validation has passed, so a failed save leaves it untouched.
            var recebimento = recebimentoEmEdicao ?? new Recebimento();

            recebimento.Data = dataFormatada;
            recebimento.Descricao = descricao;
            recebimento.Categoria = categoria;
            recebimento.Origem = origem;
            // For example, 1234.5 is stored as "1234.50 €".
            recebimento.Valor = valor.ToString("F2", CultureInfo.InvariantCulture) + " €";
            recebimento.Tipo = tipo;
            recebimento.Metodo = metodo;
            recebimento.Estado = estado;
            recebimento.Referencia = referencia;
            recebimento.Observacoes = observacoes;
            recebimento.CartaoId = cartaoId;

            // When editing a record flagged RecebidoAntecipadamente and now marked received, the
            // stored cycle reference and real payment dates are kept, each falling back to the
            // form date if blank. The flag is then recomputed: a real payment on the 3rd against a
            // reference on the 10th keeps it true, while equal dates make it false.
            if (modoEdicao &&
                recebimentoEmEdicao != null &&
                recebimentoEmEdicao.RecebidoAntecipadamente &&
                estado == "received")
            {
                recebimento.DataReferenciaCiclo = !string.IsNullOrWhiteSpace(recebimentoEmEdicao.DataReferenciaCiclo)
                    ? recebimentoEmEdicao.DataReferenciaCiclo
                    : dataFormatada;

                recebimento.DataPagamentoReal = !string.IsNullOrWhiteSpace(recebimentoEmEdicao.DataPagamentoReal)
                    ? recebimentoEmEdicao.DataPagamentoReal
                    : dataFormatada;

                recebimento.RecebidoAntecipadamente = DataTextoMenorQue(
                    recebimento.DataPagamentoReal,
                    recebimento.DataReferenciaCiclo);
            }
            else
            {
                // Every other case ties both dates to the form date and clears the early-receipt
                // flag.
                recebimento.DataReferenciaCiclo = dataFormatada;
                recebimento.DataPagamentoReal = dataFormatada;
                recebimento.RecebidoAntecipadamente = false;
            }

            if (cartaoId.HasValue)
            {
                // The card name comes from the card's Apelido. It is empty when the id is not
                // among the active cards, such as an MB Way card that is no longer active.
                var cartao = cartoes.FirstOrDefault(c => c.Id == cartaoId.Value);
                recebimento.CartaoNome = cartao?.Apelido ?? "";
            }
            else
            {
                recebimento.CartaoNome = "";
            }

            // Deletes the previously stored file, only if it lies in the app folder, and empties
            // both attachment fields.
            if (removerComprovativoAtual)
            {
                TentarEliminarFicheiroComprovativoAntigo(recebimento.CaminhoComprovativo);

                recebimento.CaminhoComprovativo = "";
                recebimento.NomeComprovativo = "";
            }

            // Copies the picked file into the app folder and deletes the record's previous stored
            // file when its path differs from the new copy.
            if (!string.IsNullOrWhiteSpace(caminhoComprovativoTemporario) &&
                File.Exists(caminhoComprovativoTemporario))
            {
                string novoCaminho = CopiarComprovativoRecebimentoParaPastaApp(caminhoComprovativoTemporario);

                if (!string.IsNullOrWhiteSpace(recebimento.CaminhoComprovativo) &&
                    recebimento.CaminhoComprovativo != novoCaminho)
                {
                    TentarEliminarFicheiroComprovativoAntigo(recebimento.CaminhoComprovativo);
                }

                recebimento.CaminhoComprovativo = novoCaminho;
                recebimento.NomeComprovativo = nomeComprovativoTemporario;
            }

            NovoRecebimento = recebimento;

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Compares calendar dates only, ignoring time. It returns false when either text cannot be
        /// parsed.
        /// </summary>
        private bool DataTextoMenorQue(string dataTexto1, string dataTexto2)
        {
            DateTime? data1 = ConverterDataRecebimentoWindowOuNull(dataTexto1);
            DateTime? data2 = ConverterDataRecebimentoWindowOuNull(dataTexto2);

            if (!data1.HasValue || !data2.HasValue)
            {
                return false;
            }

            return data1.Value.Date < data2.Value.Date;
        }

        /// <summary>
        /// Reads a combo's code: SelectedValue first (the Codigo set by SelectedValuePath), then
        /// OpcaoCombo.Codigo, then a ComboBoxItem's Tag or Content. It returns "" when nothing is
        /// selected.
        /// </summary>
        private string ObterCodigoSelecionado(ComboBox comboBox)
        {
            if (comboBox.SelectedValue != null)
            {
                return comboBox.SelectedValue.ToString() ?? "";
            }

            if (comboBox.SelectedItem is OpcaoCombo opcao)
            {
                return opcao.Codigo ?? "";
            }

            if (comboBox.SelectedItem is ComboBoxItem item)
            {
                string codigo = item.Tag?.ToString() ?? "";

                if (!string.IsNullOrWhiteSpace(codigo))
                {
                    return codigo;
                }

                return item.Content?.ToString() ?? "";
            }

            return "";
        }

        /// <summary>
        /// Maps codes and Portuguese or English labels, ignoring case, to method codes; any other
        /// text is returned trimmed. For example, "Cartao bancario" becomes "bank_card" and "MBWAY"
        /// becomes "mb_way".
        /// </summary>
        private string NormalizarMetodoLocal(string metodo)
        {
            var texto = (metodo ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
                return "";

            if (texto == "bank_card" ||
                texto == "bank_card" ||
                texto.Equals("Cartão bancário", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartao bancario", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartão Bancário", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartao Bancario", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Bank card", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Bank Card", StringComparison.OrdinalIgnoreCase))
            {
                return "bank_card";
            }

            if (texto == "credit_card" ||
                texto == "credit_card" ||
                texto.Equals("Cartão de crédito", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartao de credito", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartão de Crédito", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartao de Credito", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Credit card", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Credit Card", StringComparison.OrdinalIgnoreCase))
            {
                return "credit_card";
            }

            if (texto == "meal_card" ||
                texto == "meal_card" ||
                texto.Equals("Cartão de alimentação", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartao de alimentacao", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartão de Alimentação", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cartao de Alimentacao", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Meal card", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Meal Card", StringComparison.OrdinalIgnoreCase))
            {
                return "meal_card";
            }

            if (texto == "mb_way" ||
                texto.Equals("MB Way", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("MbWay", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("mbway", StringComparison.OrdinalIgnoreCase))
            {
                return "mb_way";
            }

            if (texto == "cash" ||
                texto.Equals("Dinheiro", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Cash", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("cash", StringComparison.OrdinalIgnoreCase))
            {
                return "cash";
            }

            if (texto == "cheque" ||
                texto.Equals("Cheque", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Check", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("cheque", StringComparison.OrdinalIgnoreCase))
            {
                return "cheque";
            }

            if (texto == "other" ||
                texto.Equals("Outro", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("Other", StringComparison.OrdinalIgnoreCase) ||
                texto.Equals("other", StringComparison.OrdinalIgnoreCase))
            {
                return "other";
            }

            return texto;
        }

        /// <summary>
        /// Matches exactly and case-sensitively after trimming, and returns the original untrimmed
        /// text when nothing matches. " Bank card " becomes "bank_card", but "bank card" in lower
        /// case stays as it is and so fits none of the three card methods.
        /// </summary>
        private string NormalizarTipoCartao(string? tipoCartao)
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

        /// <summary>
        /// Shows the message below the form. BtnGuardar_Click hides it again at the start of each
        /// attempt.
        /// </summary>
        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Closes with a false result and leaves NovoRecebimento unset.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, which ShowDialog reports as false.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets the custom title bar move the window. DragMove needs the left button to be down,
        /// which this event ensures.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
