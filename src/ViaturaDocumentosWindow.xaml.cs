/*
 * Shows the documents attached to one vehicle and lets the user add, open, replace and remove
 * them. The constructor sets up culture, translated texts, the type list, a vehicle summary and
 * the document list, in that order. Adding a document has two steps: the file picker only
 * remembers a path in caminhoFicheiroSelecionado, and the add button later validates it, copies
 * the file through ViaturaDocumentoService and saves a record. Dates and amounts are stored as
 * invariant strings and only converted to the app culture when rows are built for display. A
 * successful save, remove or replace sets houveAlteracoes, which becomes the DialogResult when the
 * window is closed with the close button.
 */
using Microsoft.Win32;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GestaoFinanceira
{
    public partial class ViaturaDocumentosWindow : Window
    {
        /// <summary>
        /// Written into each new document record as UtilizadorId; the rest of the window does not
        /// use it.
        /// </summary>
        private readonly int utilizadorId;
        /// <summary>
        /// Supplies the name and details for the summary, and its Id is used to load documents and
        /// to copy new files.
        /// </summary>
        private readonly Viatura viatura;

        /// <summary>
        /// Bound to the grid. CarregarDocumentos clears and refills it on every reload, so it
        /// always mirrors the latest query.
        /// </summary>
        private readonly ObservableCollection<ViaturaDocumentoListaItem> documentos =
            new ObservableCollection<ViaturaDocumentoListaItem>();

        /// <summary>
        /// Full path of the file chosen in the picker. An empty string means nothing has been
        /// chosen, and the add button refuses to continue. LimparFormulario resets it after each
        /// successful save.
        /// </summary>
        private string caminhoFicheiroSelecionado = "";

        /// <summary>
        /// Becomes the DialogResult in BtnFechar_Click. It is only ever set to true, so one
        /// successful change in the session is enough.
        /// </summary>
        private bool houveAlteracoes = false;

        public ViaturaDocumentosWindow(int utilizadorId, Viatura viatura)
        {
            // Must run first, because every later call reads controls created from the XAML.
            InitializeComponent();
            AplicarCulturaAosDatePickers();
            AppIconService.Aplicar(this);

            // Assigned before the load calls below, because CarregarResumoViatura and
            // CarregarDocumentos both read viatura.
            this.utilizadorId = utilizadorId;
            this.viatura = viatura;

            // Runs before CarregarResumoViatura, which replaces the plain TxtTituloJanela text set
            // here with a version that includes the vehicle name.
            AplicarTextosTraduzidos();
            CarregarTiposDocumento();
            CarregarResumoViatura();
            CarregarDocumentos();
        }

        private void AplicarTextosTraduzidos()
        {
            Title = TraducaoService.Texto("ViaturaDocumentos_TituloJanela");

            TxtTituloJanela.Text = TraducaoService.Texto("ViaturaDocumentos_TituloJanela");
            TxtTituloPrincipal.Text = TraducaoService.Texto("ViaturaDocumentos_TituloPrincipal");
            TxtLabelDocumentosResumo.Text = TraducaoService.Texto("ViaturaDocumentos_LabelDocumentos");

            TxtAdicionarDocumentoTitulo.Text =
                TraducaoService.Texto("ViaturaDocumentos_Adicionar_Titulo");
            TxtAdicionarDocumentoDescricao.Text =
                TraducaoService.Texto("ViaturaDocumentos_Adicionar_Descricao");
            BtnAdicionarDocumento.Content =
                TraducaoService.Texto("ViaturaDocumentos_Adicionar_Botao");

            TxtLabelTipoDocumento.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_TipoDocumento");
            TxtLabelTitulo.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Titulo");
            TxtLabelEntidade.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Entidade");
            TxtLabelData.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Data");
            TxtLabelValidade.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Validade");
            TxtLabelValor.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Valor");
            TxtLabelFicheiro.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Ficheiro");
            TxtLabelObservacoes.Text =
                TraducaoService.Texto("ViaturaDocumentos_Campo_Observacoes");

            BtnEscolherFicheiro.Content =
                TraducaoService.Texto("Geral_Escolher");

            TxtListaDocumentosTitulo.Text =
                TraducaoService.Texto("ViaturaDocumentos_Lista_Titulo");
            TxtListaDocumentosDescricao.Text =
                TraducaoService.Texto("ViaturaDocumentos_Lista_Descricao");

            ColTipo.Header =
                TraducaoService.Texto("ViaturaDocumentos_Coluna_Tipo");
            ColDocumento.Header =
                TraducaoService.Texto("ViaturaDocumentos_Coluna_Documento");
            ColData.Header =
                TraducaoService.Texto("ViaturaDocumentos_Coluna_Data");
            ColValidade.Header =
                TraducaoService.Texto("ViaturaDocumentos_Coluna_Validade");
            ColValor.Header =
                TraducaoService.Texto("ViaturaDocumentos_Coluna_Valor");
            ColAcoes.Header =
                TraducaoService.Texto("ViaturaDocumentos_Coluna_Acoes");

            TxtSemDocumentosTitulo.Text =
                TraducaoService.Texto("ViaturaDocumentos_SemDocumentos_Titulo");
            TxtSemDocumentosDescricao.Text =
                TraducaoService.Texto("ViaturaDocumentos_SemDocumentos_Descricao");

            BtnFechar.Content =
                TraducaoService.Texto("Geral_Fechar");
        }

        /// <summary>
        /// WPF formats DatePicker text from the element's Language property, not from the thread
        /// culture. Building an XmlLanguage from the app culture's IETF tag makes the pickers show
        /// dates the way the rest of the app does.
        /// </summary>
        private void AplicarCulturaAosDatePickers()
        {
            System.Windows.Markup.XmlLanguage cultura =
                System.Windows.Markup.XmlLanguage.GetLanguage(
                    AppCulture.CulturaAtual.IetfLanguageTag);

            // Setting it on the window lets child elements inherit it; the two pickers are also
            // set explicitly.
            Language = cultura;

            if (DpDataDocumento != null)
            {
                DpDataDocumento.Language = cultura;
            }

            if (DpDataValidade != null)
            {
                DpDataValidade.Language = cultura;
            }
        }

        private void CarregarTiposDocumento()
        {
            // The first argument of each option is the code stored in the record and the second is
            // the label shown. These codes must match the cases in TraduzirTipoDocumento, or saved
            // types fall back to the "other" label.
            CmbTipoDocumento.ItemsSource = new List<OpcaoCombo>
            {
                new OpcaoCombo("seguro", TraducaoService.Texto("Viaturas_Documento_Tipo_Seguro")),
                new OpcaoCombo("inspecao", TraducaoService.Texto("Viaturas_Documento_Tipo_Inspecao")),
                new OpcaoCombo("iuc", TraducaoService.Texto("Viaturas_Documento_Tipo_Iuc")),
                new OpcaoCombo("dua", TraducaoService.Texto("Viaturas_Documento_Tipo_Dua")),
                new OpcaoCombo("contrato_credito", TraducaoService.Texto("Viaturas_Documento_Tipo_ContratoCredito")),
                new OpcaoCombo("manutencao", TraducaoService.Texto("Viaturas_Documento_Tipo_Manutencao")),
                new OpcaoCombo("revisao", TraducaoService.Texto("Viaturas_Documento_Tipo_Revisao")),
                new OpcaoCombo("pneus", TraducaoService.Texto("Viaturas_Documento_Tipo_Pneus")),
                new OpcaoCombo("garantia", TraducaoService.Texto("Viaturas_Documento_Tipo_Garantia")),
                new OpcaoCombo("outro", TraducaoService.Texto("Viaturas_Documento_Tipo_Outro"))
            };

            // These defaults are the same ones LimparFormulario restores after a save.
            CmbTipoDocumento.SelectedValue = "seguro";
            DpDataDocumento.SelectedDate = DateTime.Today;
        }

        /// <summary>
        /// Builds a summary from the display name plus the plate, make/model and year that are
        /// present, joined with " • ". For example, plate "XX-00-XX", make "Fiat" and an empty
        /// model give details "XX-00-XX • Fiat", shown as "&lt;name&gt; • XX-00-XX • Fiat". With no
        /// details at all, a translated template containing only the name is used instead.
        /// </summary>
        private void CarregarResumoViatura()
        {
            string nomeViatura = ObterNomeVisualViatura(viatura);

            TxtTituloJanela.Text = string.Format(
                AppCulture.CulturaAtual,
                TraducaoService.Texto("ViaturaDocumentos_TituloJanelaComNome"),
                nomeViatura);

            string detalhes = "";

            if (!string.IsNullOrWhiteSpace(viatura.Matricula))
            {
                detalhes += viatura.Matricula;
            }

            // Concatenating a null string in C# gives "", and Trim drops the separating space when
            // either part is empty.
            string marcaModelo = (viatura.Marca + " " + viatura.Modelo).Trim();

            if (!string.IsNullOrWhiteSpace(marcaModelo))
            {
                // The bullet is added only when something is already present, so the result never
                // starts with a separator.
                detalhes += string.IsNullOrWhiteSpace(detalhes)
                    ? marcaModelo
                    : " • " + marcaModelo;
            }

            if (!string.IsNullOrWhiteSpace(viatura.Ano))
            {
                detalhes += string.IsNullOrWhiteSpace(detalhes)
                    ? viatura.Ano
                    : " • " + viatura.Ano;
            }

            TxtResumoViatura.Text =
                string.IsNullOrWhiteSpace(detalhes)
                    ? string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto("ViaturaDocumentos_ResumoSemDetalhes"),
                        nomeViatura)
                    : nomeViatura + " • " + detalhes;
        }

        /// <summary>
        /// Always reloads from the service rather than patching the list. It then updates the
        /// count, the status text, the empty-state panel and the footer to match the new total.
        /// </summary>
        private void CarregarDocumentos()
        {
            documentos.Clear();

            // ToList builds every row before any is added, so the grid does not receive a partial
            // list if the mapping step fails.
            var itens = ViaturaDocumentoService
                .ObterPorViatura(viatura.Id)
                .Select(CriarItemVisual)
                .ToList();

            foreach (var item in itens)
            {
                documentos.Add(item);
            }

            // Assigning the same instance again would not count as a property change; going
            // through null makes the grid rebind.
            DgDocumentosViatura.ItemsSource = null;
            DgDocumentosViatura.ItemsSource = documentos;

            int total = documentos.Count;

            TxtTotalDocumentos.Text = total.ToString(AppCulture.CulturaAtual);
            TxtEstadoDocumentos.Text = ObterTextoTotalDocumentos(total);

            // The empty-state panel is shown only at zero documents, so it cannot appear together
            // with rows.
            PainelSemDocumentos.Visibility =
                total == 0 ? Visibility.Visible : Visibility.Collapsed;

            TxtRodape.Text =
                total == 0
                    ? TraducaoService.Texto("ViaturaDocumentos_Rodape_SemDocumentos")
                    : TraducaoService.Texto("ViaturaDocumentos_Rodape_DocumentosCarregados");
        }

        /// <summary>
        /// Zero and one each have their own translated text; any other count fills the {0} slot of
        /// a plural template, so 3 becomes that template with 3 inserted.
        /// </summary>
        private string ObterTextoTotalDocumentos(int total)
        {
            if (total == 0)
            {
                return TraducaoService.Texto(
                    "ViaturaDocumentos_Total_ZeroDocumentos");
            }

            if (total == 1)
            {
                return TraducaoService.Texto(
                    "ViaturaDocumentos_Total_UmDocumento");
            }

            return string.Format(
                AppCulture.CulturaAtual,
                TraducaoService.Texto("ViaturaDocumentos_Total_VariosDocumentos"),
                total);
        }

        /// <summary>
        /// Converts a stored date string to the app culture's short date pattern ("d"). Empty input
        /// gives "-", and text that cannot be parsed by any of the three attempts is returned
        /// unchanged and trimmed.
        /// </summary>
        private static string FormatarDataDocumentoLocalizada(string? dataTexto)
        {
            if (string.IsNullOrWhiteSpace(dataTexto))
            {
                return "-";
            }

            string valor = dataTexto.Trim();

            // Dates saved by this window use the first pattern. The slash patterns are tried in
            // array order, so an ambiguous value such as 03/04/yyyy is read day-first.
            string[] formatosPossiveis =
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

            DateTime data;

            if (DateTime.TryParseExact(
                    valor,
                    formatosPossiveis,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out data))
            {
                return data.ToString("d", AppCulture.CulturaAtual);
            }

            // Second attempt: lenient parsing with the app culture, for text that none of the
            // exact patterns matched.
            if (DateTime.TryParse(
                    valor,
                    AppCulture.CulturaAtual,
                    System.Globalization.DateTimeStyles.None,
                    out data))
            {
                return data.ToString("d", AppCulture.CulturaAtual);
            }

            // Last attempt: this overload uses the thread's current culture, which can differ from
            // AppCulture.CulturaAtual.
            if (DateTime.TryParse(valor, out data))
            {
                return data.ToString("d", AppCulture.CulturaAtual);
            }

            return valor;
        }

        /// <summary>
        /// Maps a stored record to a grid row. An empty title falls back to the translated type
        /// label. The detail joins Entidade and NomeOriginal, for example "Insurer • policy.pdf".
        /// When both are empty, ExisteFicheiro chooses between the "file attached" and "no file"
        /// texts. DocumentoOrigem keeps the record behind the row.
        /// </summary>
        private ViaturaDocumentoListaItem CriarItemVisual(
            ViaturaDocumento documento)
        {
            string titulo = string.IsNullOrWhiteSpace(documento.Titulo)
                ? TraduzirTipoDocumento(documento.TipoDocumento)
                : documento.Titulo;

            string detalhe = "";

            if (!string.IsNullOrWhiteSpace(documento.Entidade))
            {
                detalhe = documento.Entidade;
            }

            if (!string.IsNullOrWhiteSpace(documento.NomeOriginal))
            {
                detalhe = string.IsNullOrWhiteSpace(detalhe)
                    ? documento.NomeOriginal
                    : detalhe + " • " + documento.NomeOriginal;
            }

            if (string.IsNullOrWhiteSpace(detalhe))
            {
                detalhe = documento.ExisteFicheiro
                    ? TraducaoService.Texto("ViaturaDocumentos_Detalhe_FicheiroAnexado")
                    : TraducaoService.Texto("ViaturaDocumentos_Detalhe_SemFicheiro");
            }

            return new ViaturaDocumentoListaItem
            {
                TipoVisual = TraduzirTipoDocumento(documento.TipoDocumento),
                TituloVisual = titulo,
                DetalheVisual = detalhe,

                DataDocumentoVisual =
                    FormatarDataDocumentoLocalizada(documento.DataDocumento),

                DataValidadeVisual =
                    FormatarDataDocumentoLocalizada(documento.DataValidade),

                ValorVisual =
                    string.IsNullOrWhiteSpace(documento.Valor)
                        ? "-"
                        : FormatarValorDocumento(documento.Valor),

                DocumentoOrigem = documento
            };
        }

        /// <summary>
        /// Only records the choice and shows its file name. Existence and extension are checked
        /// later in BtnAdicionarDocumento_Click, and cancelling keeps any earlier selection.
        /// </summary>
        private void BtnEscolherFicheiro_Click(
            object sender,
            RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Title =
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Dialog_SelecionarDocumento"),
                Filter = ObterFiltroDocumentosViatura()
            };

            if (dlg.ShowDialog() != true)
            {
                return;
            }

            caminhoFicheiroSelecionado = dlg.FileName;
            TxtFicheiroSelecionado.Text =
                Path.GetFileName(caminhoFicheiroSelecionado);
        }

        private string ObterFiltroDocumentosViatura()
        {
            // The filter is pipe-separated label|pattern pairs: documents and images, PDF, images,
            // and all files. Because the last option allows any file, the extension check on add
            // is still needed.
            return string.Format(
                AppCulture.CulturaAtual,
                "{0}|*.pdf;*.jpg;*.jpeg;*.png|PDF|*.pdf|{1}|*.jpg;*.jpeg;*.png|{2}|*.*",
                TraducaoService.Texto("ViaturaDocumentos_Filtro_DocumentosImagens"),
                TraducaoService.Texto("ViaturaDocumentos_Filtro_Imagens"),
                TraducaoService.Texto("ViaturaDocumentos_Filtro_TodosFicheiros"));
        }

        /// <summary>
        /// Checks run in this order: choose a title, check that a file was selected, that it still
        /// exists and that its extension is allowed, copy it, then save the record. Any failure
        /// shows an inline error and stops before the later steps.
        /// </summary>
        private void BtnAdicionarDocumento_Click(
            object sender,
            RoutedEventArgs e)
        {
            // Clears the error from a previous attempt so only the current one is visible.
            TxtErro.Visibility = Visibility.Collapsed;

            string tipo =
                CmbTipoDocumento.SelectedValue?.ToString()
                ?? "outro";

            string titulo = TxtTitulo.Text.Trim();
            string entidade = TxtEntidade.Text.Trim();
            // An amount that cannot be parsed, or is zero or negative, silently becomes an empty
            // string instead of raising an error.
            string valor = NormalizarValorMoeda(TxtValor.Text);
            string observacoes = TxtObservacoes.Text.Trim();

            // A blank title is replaced with the type label in the current language, and that
            // label is what gets stored.
            if (string.IsNullOrWhiteSpace(titulo))
            {
                titulo = TraduzirTipoDocumento(tipo);
            }

            if (string.IsNullOrWhiteSpace(caminhoFicheiroSelecionado))
            {
                MostrarErro(
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Erro_SelecionaFicheiro"));

                return;
            }

            // The file may have been moved or deleted after it was picked.
            if (!File.Exists(caminhoFicheiroSelecionado))
            {
                MostrarErro(
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Erro_FicheiroJaNaoExiste"));

                return;
            }

            // Lowercased so ".PDF" is accepted; a file with no extension gives "" and is rejected.
            string extensao =
                Path.GetExtension(caminhoFicheiroSelecionado)
                    .ToLowerInvariant();

            if (extensao != ".pdf" &&
                extensao != ".jpg" &&
                extensao != ".jpeg" &&
                extensao != ".png")
            {
                MostrarErro(
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Erro_TipoFicheiroInvalido"));

                return;
            }

            string caminhoGuardado;

            try
            {
                // The copy happens before the record is built, so the stored CaminhoFicheiro is
                // the returned copy path and not the user's original location.
                caminhoGuardado =
                    ViaturaDocumentoService.CopiarDocumentoParaPastaApp(
                        viatura.Id,
                        caminhoFicheiroSelecionado);
            }
            catch (Exception ex)
            {
                MostrarErro(
                    string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto(
                            "ViaturaDocumentos_Erro_CopiarFicheiro"),
                        ex.Message));

                return;
            }

            var documento = new ViaturaDocumento
            {
                ViaturaId = viatura.Id,
                UtilizadorId = utilizadorId,
                TipoDocumento = tipo,
                Titulo = titulo,
                Entidade = entidade,

                DataDocumento =
                    DpDataDocumento.SelectedDate?.ToString(
                        "yyyy-MM-dd",
                        System.Globalization.CultureInfo.InvariantCulture)
                    ?? "",

                DataValidade =
                    DpDataValidade.SelectedDate?.ToString(
                        "yyyy-MM-dd",
                        System.Globalization.CultureInfo.InvariantCulture)
                    ?? "",

                Valor = valor,

                CaminhoFicheiro = caminhoGuardado,

                NomeOriginal =
                    Path.GetFileName(caminhoFicheiroSelecionado),

                TipoFicheiro = extensao,

                Observacoes = observacoes
            };

            // The form is cleared and the list reloaded only when the save succeeds, so on failure
            // the user's input stays in place for another try.
            try
            {
                ViaturaDocumentoService.Guardar(documento);

                houveAlteracoes = true;

                LimparFormulario();
                CarregarDocumentos();
            }
            catch (Exception ex)
            {
                MostrarErro(
                    string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto(
                            "ViaturaDocumentos_Erro_GuardarDocumento"),
                        ex.Message));
            }
        }

        /// <summary>
        /// The clicked button's Tag carries the row's ViaturaDocumento. A missing path or file
        /// shows a warning. Otherwise the shell opens the file with its associated program;
        /// UseShellExecute is needed for a document path to be opened rather than run. A failure,
        /// such as having no associated program, is shown with its message.
        /// </summary>
        private void BtnVerDocumento_Click(
            object sender,
            RoutedEventArgs e)
        {
            if (sender is not Button botao)
            {
                return;
            }

            if (botao.Tag is not ViaturaDocumento documento)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(documento.CaminhoFicheiro) ||
                !File.Exists(documento.CaminhoFicheiro))
            {
                MessageBox.Show(
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Erro_FicheiroDocumentoNaoEncontrado"),
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Titulo_DocumentoIndisponivel"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            try
            {
                Process.Start(
                    new ProcessStartInfo
                    {
                        FileName = documento.CaminhoFicheiro,
                        UseShellExecute = true
                    });
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto(
                            "ViaturaDocumentos_Erro_AbrirDocumento"),
                        ex.Message),
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Titulo_ErroAbrir"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Asks for confirmation using the stored Titulo, then removes the record before deleting
        /// the file. If Remover throws, the file is left alone and the error is shown.
        /// </summary>
        private void BtnRemoverDocumento_Click(
            object sender,
            RoutedEventArgs e)
        {
            if (sender is not Button botao)
            {
                return;
            }

            if (botao.Tag is not ViaturaDocumento documento)
            {
                return;
            }

            var resultado = MessageBox.Show(
                string.Format(
                    AppCulture.CulturaAtual,
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Remover_Confirmacao"),
                    documento.Titulo),
                TraducaoService.Texto(
                    "ViaturaDocumentos_Remover_Titulo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (resultado != MessageBoxResult.Yes)
            {
                return;
            }

            try
            {
                ViaturaDocumentoService.Remover(documento.Id);

                // Runs only after the record removal succeeded. A file that cannot be deleted does
                // not undo the removal.
                TentarEliminarFicheiro(documento.CaminhoFicheiro);

                houveAlteracoes = true;

                CarregarDocumentos();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto(
                            "ViaturaDocumentos_Erro_RemoverDocumento"),
                        ex.Message),
                    TraducaoService.Texto(
                        "ViaturaDocumentos_Titulo_ErroRemover"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Restores the same defaults as CarregarTiposDocumento and clears the remembered path, so
        /// the next add requires a new file to be picked.
        /// </summary>
        private void LimparFormulario()
        {
            CmbTipoDocumento.SelectedValue = "seguro";

            TxtTitulo.Text = "";
            TxtEntidade.Text = "";

            DpDataDocumento.SelectedDate = DateTime.Today;
            DpDataValidade.SelectedDate = null;

            TxtValor.Text = "";
            TxtObservacoes.Text = "";

            caminhoFicheiroSelecionado = "";

            TxtFicheiroSelecionado.Text =
                TraducaoService.Texto(
                    "ViaturaDocumentos_Ficheiro_NenhumSelecionado");

            TxtErro.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows validation and service errors inline above the form. Each add attempt and
        /// LimparFormulario hide it again.
        /// </summary>
        private void MostrarErro(string mensagem)
        {
            TxtErro.Text = mensagem;
            TxtErro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Best-effort delete that ignores blank paths, missing files and any exception from
        /// File.Delete.
        /// </summary>
        private static void TentarEliminarFicheiro(string caminho)
        {
            if (string.IsNullOrWhiteSpace(caminho))
            {
                return;
            }

            if (!File.Exists(caminho))
            {
                return;
            }

            try
            {
                File.Delete(caminho);
            }
            catch
            {
                // Não bloqueia a remoção na base de dados se o ficheiro estiver aberto.
            }
        }

        /// <summary>
        /// Turns a stored type code into its translated label. Null and unknown codes get the
        /// "other" label, so this never throws for an unexpected value.
        /// </summary>
        private static string TraduzirTipoDocumento(string? tipo)
        {
            return tipo switch
            {
                "seguro" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Seguro"),

                "inspecao" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Inspecao"),

                "iuc" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Iuc"),

                "dua" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Dua"),

                "contrato_credito" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_ContratoCredito"),

                "manutencao" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Manutencao"),

                "revisao" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Revisao"),

                "pneus" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Pneus"),

                "garantia" =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Garantia"),

                _ =>
                    TraducaoService.Texto(
                        "Viaturas_Documento_Tipo_Outro")
            };
        }

        /// <summary>
        /// Prefers Nome, then make plus model, then a fixed untranslated fallback built from the
        /// Id; for example, Id 7 gives "Viatura #7".
        /// </summary>
        private static string ObterNomeVisualViatura(Viatura viatura)
        {
            if (!string.IsNullOrWhiteSpace(viatura.Nome))
            {
                return viatura.Nome;
            }

            string texto =
                (viatura.Marca + " " + viatura.Modelo).Trim();

            if (!string.IsNullOrWhiteSpace(texto))
            {
                return texto;
            }

            return $"Viatura #{viatura.Id}";
        }

        /// <summary>
        /// Turns typed amount text into an invariant "0.00" string, or "" when there is nothing
        /// usable. Currency symbols and spaces are removed first.
        /// </summary>
        private static string NormalizarValorMoeda(string? texto)
        {
            texto = (texto ?? "").Trim();

            if (string.IsNullOrWhiteSpace(texto))
            {
                return "";
            }

            texto =
                texto
                    .Replace("€", "")
                    .Replace("$", "")
                    .Replace("£", "")
                    .Replace(" ", "")
                    .Trim();

            // Thousands separators are not allowed in the first parse. In an English culture,
            // "12,50" would otherwise be read as 1250; instead that parse fails, and the fallback
            // turns it into "12.50", which is parsed invariantly as 12.50. In a culture with a
            // comma decimal separator, "12,50 €" becomes "12,50" and succeeds on the first parse.
            if (!decimal.TryParse(
                    texto,
                    System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands,
                    AppCulture.CulturaAtual,
                    out decimal valor) &&
                !decimal.TryParse(
                    texto.Replace(",", "."),
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out valor))
            {
                return "";
            }

            // Zero or negative amounts are treated as no amount.
            if (valor <= 0m)
            {
                return "";
            }

            // Stored with two decimals and a dot, so 12.5 becomes "12.50".
            return valor.ToString(
                "0.00",
                System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Formats a stored amount for display as N2 in the app culture followed by " €". The
        /// invariant parse comes first because values saved by this window are invariant, so
        /// "12.50" shows as "12,50 €" in a culture with a comma decimal separator. Text that
        /// neither parse accepts is shown unchanged.
        /// </summary>
        private static string FormatarValorDocumento(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return "-";
            }

            string normalizado =
                texto
                    .Replace("€", "")
                    .Replace("$", "")
                    .Replace("£", "")
                    .Trim();

            if (decimal.TryParse(
                    normalizado,
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out decimal valorInvariante))
            {
                return valorInvariante.ToString(
                    "N2",
                    AppCulture.CulturaAtual) + " €";
            }

            if (decimal.TryParse(
                    normalizado,
                    System.Globalization.NumberStyles.Any,
                    AppCulture.CulturaAtual,
                    out decimal valorCultura))
            {
                return valorCultura.ToString(
                    "N2",
                    AppCulture.CulturaAtual) + " €";
            }

            return texto;
        }
        /// <summary>
        /// Replaces the file of an existing record. It checks the button's record, then the picked
        /// file's extension, then asks for confirmation before calling the service with the record
        /// Id and the new path. On success it reloads the list and shows a confirmation; any
        /// exception is shown as a warning.
        /// </summary>
        private void BtnSubstituirDocumento_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button botao)
                return;

            if (botao.Tag is not ViaturaDocumento documento)
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaDocumentos_Erro_DocumentoNaoIdentificado"),
                    TraducaoService.Texto("ViaturaDocumentos_Substituir_Titulo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            var dialogo = new OpenFileDialog
            {
                Title = TraducaoService.Texto("ViaturaDocumentos_Dialog_SelecionarNovoFicheiro"),
                Filter = ObterFiltroDocumentosViatura(),
                Multiselect = false
            };

            // Passing this makes the window the dialog's owner, so the dialog stays on top of it.
            if (dialogo.ShowDialog(this) != true)
                return;

            // Repeats the extension check from the add path, because the "all files" filter lets
            // other types be chosen.
            string extensao = Path.GetExtension(dialogo.FileName).ToLowerInvariant();

            if (extensao != ".pdf" &&
                extensao != ".jpg" &&
                extensao != ".jpeg" &&
                extensao != ".png")
            {
                MessageBox.Show(
                    TraducaoService.Texto("ViaturaDocumentos_Erro_TipoFicheiroInvalido"),
                    TraducaoService.Texto("ViaturaDocumentos_Titulo_FicheiroInvalido"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            var resposta = MessageBox.Show(
                TraducaoService.Texto("ViaturaDocumentos_Substituir_Confirmacao"),
                TraducaoService.Texto("ViaturaDocumentos_Substituir_Titulo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (resposta != MessageBoxResult.Yes)
                return;

            try
            {
                ViaturaDocumentoService
                    .SubstituirFicheiro(
                        documento.Id,
                        dialogo.FileName);

                houveAlteracoes = true;

                CarregarDocumentos();

                MessageBox.Show(
                    TraducaoService.Texto("ViaturaDocumentos_Substituir_Sucesso"),
                    TraducaoService.Texto("ViaturaDocumentos_Titulo_DocumentoAtualizado"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppCulture.CulturaAtual,
                        TraducaoService.Texto("ViaturaDocumentos_Erro_SubstituirFicheiro"),
                        ex.Message),
                    TraducaoService.Texto("Geral_Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        private void BtnFechar_Click(
            object sender,
            RoutedEventArgs e)
        {
            // Lets the caller see whether anything changed. Assigning DialogResult only works when
            // the window was opened with ShowDialog; otherwise WPF throws
            // InvalidOperationException.
            DialogResult = houveAlteracoes;
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // Moves the window by its custom title bar. DragMove requires the left button to be
            // down, which this event guarantees.
            DragMove();
        }
        /// <summary>
        /// Passes wheel scrolling from the grid to the nearest outer ScrollViewer, so the page
        /// scrolls instead of the grid taking the wheel. Delta is positive when the wheel turns
        /// away from the user, so subtracting it moves the view up. Handled stops the grid from
        /// also scrolling itself.
        /// </summary>
        private void DataGrid_PreviewMouseWheel(
            object sender,
            System.Windows.Input.MouseWheelEventArgs e)
        {
            if (sender is not System.Windows.Controls.DataGrid dataGrid)
            {
                return;
            }

            // The search starts at the grid's parent, so the grid's own internal ScrollViewer,
            // which sits below it in the tree, is never matched.
            var scrollViewer = EncontrarPai<System.Windows.Controls.ScrollViewer>(dataGrid);

            if (scrollViewer == null)
            {
                return;
            }

            scrollViewer.ScrollToVerticalOffset(
                scrollViewer.VerticalOffset - e.Delta);

            e.Handled = true;
        }

        /// <summary>
        /// Walks up the visual tree from the parent of filho and returns the first ancestor of type
        /// T, or null after reaching the root without a match.
        /// </summary>
        private static T? EncontrarPai<T>(DependencyObject filho) where T : DependencyObject
        {
            DependencyObject? atual = System.Windows.Media.VisualTreeHelper.GetParent(filho);

            while (atual != null)
            {
                if (atual is T pai)
                    return pai;

                atual = System.Windows.Media.VisualTreeHelper.GetParent(atual);
            }

            return null;
        }
    }
}
