/*
 * Shows one expense's details and its attached receipt files, and lets the user attach, preview,
 * open, remove and copy the names of those files. The constructor fills the header from the
 * Despesa, loads the receipts from DespesaComprovativoService into the shared comprovativos
 * collection bound to the grid, and resets the preview pane. Read-only mode is applied last.
 * Attaching and removing both go through the service and then reload the whole list, so the grid
 * and the count summary are rebuilt from stored data after each change. User-facing strings pass
 * through T, which falls back to built-in Portuguese text when no translation is found.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GestaoFinanceira
{
    public partial class ComprovativosDespesaWindow : Window
    {
        /// <summary>
        /// The expense whose Id scopes every service call in this window and whose fields fill the
        /// header.
        /// </summary>
        private readonly Despesa despesa;
        /// <summary>
        /// When true the window is read-only: the add button is hidden, and the add and remove
        /// handlers each refuse with a message even if they are somehow triggered.
        /// </summary>
        private readonly bool modoConsulta;
        /// <summary>
        /// One collection instance is kept for the window's lifetime; CarregarComprovativos clears
        /// and refills it rather than creating a new one.
        /// </summary>
        private ObservableCollection<DespesaComprovativo> comprovativos = new ObservableCollection<DespesaComprovativo>();

        public ComprovativosDespesaWindow(Despesa despesa, bool modoConsulta = false)
        {
            // Must run first, because every later step writes to named controls that the XAML
            // creates.
            InitializeComponent();
            AppIconService.Aplicar(this);

            this.despesa = despesa;
            this.modoConsulta = modoConsulta;

            // Header first, then the list, then the preview placeholder; read-only adjustments
            // come last so they can overwrite the subtitle set here.
            CarregarDadosDespesa();
            CarregarComprovativos();
            LimparPreview();

            AplicarModoConsultaSeNecessario();
        }

        private void AplicarModoConsultaSeNecessario()
        {
            if (!modoConsulta)
                return;

            // Neste modo só deve ser possível ver/pré-visualizar os comprovativos.
            // Não pode anexar nem remover.
            BtnAdicionarComprovativo.Visibility = Visibility.Collapsed;

            foreach (var c in DgComprovativos.Columns)
            {
                // Columns are located by header text, compared against the translated label and
                // against both literal Portuguese and English headers.
                if (c.Header?.ToString() == T("Coluna_Acoes", "Ações") ||
                    c.Header?.ToString() == "Ações" ||
                    c.Header?.ToString() == "Actions")
                {
                    c.Visibility = Visibility.Visible;
                }
            }

            // Replaces the subtitle written by CarregarDadosDespesa, which is why this method must
            // run after it.
            TxtSubtitulo.Text = T(
                "Comprovativos_ModoConsulta_Subtitulo",
                "Consulta os comprovativos associados a este registo. Este ciclo está fechado, por isso não é possível adicionar ou remover ficheiros.");
        }

        /// <summary>
        /// Treats a null, blank or unchanged key as "no translation"; for example, if the lookup
        /// for "Geral_Ver" returns "Geral_Ver" itself, T gives back "Ver".
        /// </summary>
        private string T(string chave, string fallback)
        {
            string valor = TraducaoService.Texto(chave);

            if (string.IsNullOrWhiteSpace(valor) || valor == chave)
                return fallback;

            return valor;
        }

        private void AplicarTraducoesRecursos()
        {
            Resources["Coluna_Ficheiro"] = T("Coluna_Ficheiro", "Ficheiro");
            Resources["Coluna_Tipo"] = T("Coluna_Tipo", "Tipo");
            Resources["Coluna_Data"] = T("Coluna_Data", "Data");
            Resources["Coluna_Acoes"] = T("Coluna_Acoes", "Ações");

            Resources["Geral_Ver"] = T("Geral_Ver", "Ver");
            Resources["Geral_Remover"] = T("Geral_Remover", "Remover");
            Resources["Btn_Close_Window"] = T("Btn_Close_Window", "Fechar");

            Resources["Titulo_PreVisualizacao"] = T("Geral_PreVisualizacao", "Pré-visualização");
            Resources["Txt_PreviewComprovativo"] = T("ComprovativosDespesa_PreviewInfo", "Seleciona um comprovativo de imagem para pré-visualizar.");
            Resources["Txt_SemPreview"] = T("Comprovativos_SemPreview", "Sem pré-visualização");
            Resources["Btn_AdicionarComprovativo"] = T("Comprovativo_Adicionar", "+ Adicionar comprovativo");

            ColFicheiroComprovativo.Header = T("Coluna_Ficheiro", "Ficheiro");
            ColTipoComprovativo.Header = T("Coluna_Tipo", "Tipo");
            ColDataComprovativo.Header = T("Coluna_Data", "Data");
            ColAcoesComprovativo.Header = T("Coluna_Acoes", "Ações");
        }

        private void CarregarDadosDespesa()
        {
            // The same title key feeds the window title, the custom title bar and the heading.
            Title = T("Titulo_ComprovativosDespesa", "Comprovativos da despesa");
            TxtTituloJanela.Text = T("Titulo_ComprovativosDespesa", "Comprovativos da despesa");
            TxtTitulo.Text = T("Titulo_ComprovativosDespesa", "Comprovativos da despesa");
            TxtSubtitulo.Text = T("ComprovativosDespesa_Subtitulo", "Consulta, adiciona ou remove comprovativos associados a esta despesa.");

            TxtDescricao.Text = despesa.Descricao;
            // Category and method may be stored as English or Portuguese codes; both map to one
            // translated label, and unknown values are shown as stored.
            var categoria = TraduzirCategoriaOuValor(despesa.Categoria);
            var metodo = TraduzirMetodoOuValor(despesa.Metodo);

            // Data and Valor are shown exactly as stored strings, with no parsing or formatting.
            TxtDetalhes.Text = $"{despesa.Data} • {categoria} • {metodo}";
            TxtValor.Text = despesa.Valor;
        }

        /// <summary>
        /// Matching is exact and case-sensitive after trimming, so "Cash" falls through to the
        /// default and is shown unchanged, and null becomes an empty string. "MB Way" is returned
        /// as fixed text without translation.
        /// </summary>
        private string TraduzirMetodoOuValor(string metodo)
        {
            var valor = metodo?.Trim() ?? "";

            return valor switch
            {
                "bank_card" => T("Metodo_CartaoBancario", "Cartão bancário"),
                "debit_card" => T("Metodo_CartaoBancario", "Cartão bancário"),
                "cartao_bancario" => T("Metodo_CartaoBancario", "Cartão bancário"),

                "credit_card" => T("Metodo_CartaoCredito", "Cartão de crédito"),
                "cartao_credito" => T("Metodo_CartaoCredito", "Cartão de crédito"),

                "meal_card" => T("Metodo_CartaoAlimentacao", "Cartão alimentação"),
                "cartao_alimentacao" => T("Metodo_CartaoAlimentacao", "Cartão alimentação"),

                "mbway" => "MB Way",
                "MB Way" => "MB Way",

                "cash" => T("Metodo_Dinheiro", "Dinheiro"),
                "dinheiro" => T("Metodo_Dinheiro", "Dinheiro"),

                "bank_transfer" => T("Metodo_Transferencia", "Transferência bancária"),
                "transferencia" => T("Metodo_Transferencia", "Transferência bancária"),

                "direct_debit" => T("Metodo_DebitoDireto", "Débito direto"),
                "debito_direto" => T("Metodo_DebitoDireto", "Débito direto"),

                "cheque" => T("Metodo_Cheque", "Cheque"),
                "check" => T("Metodo_Cheque", "Cheque"),

                _ => valor
            };
        }

        /// <summary>
        /// Accepts Portuguese codes with and without accents (e.g. "saude" and "saúde"), but only
        /// in lower case; anything unmatched is returned trimmed.
        /// </summary>
        private string TraduzirCategoriaOuValor(string categoria)
        {
            var valor = categoria?.Trim() ?? "";

            return valor switch
            {
                "housing" => T("Categoria_Habitacao", "Habitação"),
                "habitacao" => T("Categoria_Habitacao", "Habitação"),
                "habitação" => T("Categoria_Habitacao", "Habitação"),

                "food" => T("Categoria_Alimentacao", "Alimentação"),
                "alimentacao" => T("Categoria_Alimentacao", "Alimentação"),
                "alimentação" => T("Categoria_Alimentacao", "Alimentação"),

                "transport" => T("Categoria_Transporte", "Transporte"),
                "transporte" => T("Categoria_Transporte", "Transporte"),

                "health" => T("Categoria_Saude", "Saúde"),
                "saude" => T("Categoria_Saude", "Saúde"),
                "saúde" => T("Categoria_Saude", "Saúde"),

                "leisure" => T("Categoria_Lazer", "Lazer"),
                "lazer" => T("Categoria_Lazer", "Lazer"),

                "services" => T("Categoria_Servicos", "Serviços"),
                "servicos" => T("Categoria_Servicos", "Serviços"),
                "serviços" => T("Categoria_Servicos", "Serviços"),

                "streaming" => T("Categoria_Streaming", "Streaming"),

                "other" => T("Categoria_Outro", "Outro"),
                "outro" => T("Categoria_Outro", "Outro"),

                _ => valor
            };
        }

        private void CarregarComprovativos()
        {
            // The list is replaced wholesale from the service, so entries removed elsewhere also
            // disappear here.
            comprovativos.Clear();

            foreach (var comprovativo in DespesaComprovativoService.ObterComprovativosPorDespesa(despesa.Id))
            {
                comprovativos.Add(comprovativo);
            }

            // Assigning the same instance again would not register as a change, so ItemsSource is
            // cleared first to force the grid to rebind.
            DgComprovativos.ItemsSource = null;
            DgComprovativos.ItemsSource = comprovativos;

            AtualizarResumo();
        }

        private void AtualizarResumo()
        {
            TxtResumoNumero.Text = comprovativos.Count.ToString();
            // A count of 1 uses the singular; 0 and 2 or more use the plural, so an empty list
            // reads "0 comprovativos".
            TxtResumoTexto.Text = comprovativos.Count == 1
                ? T("Comprovativo_Singular", "comprovativo")
                : T("Comprovativo_Plural", "comprovativos");
        }

        private void BtnAdicionarComprovativo_Click(object sender, RoutedEventArgs e)
        {
            // Repeats the read-only rule here so that hiding the button is not the only guard.
            if (modoConsulta)
            {
                MessageBox.Show(T("Msg_CicloFechadoAlterarDados", "Este ciclo está fechado. Só é possível consultar os comprovativos."), T("Titulo_CicloFechado", "Ciclo fechado"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The "all files" entry lets any file be picked, which is why the extension is checked
            // again after the dialog closes.
            var dialogo = new OpenFileDialog
            {
                Title = T("Titulo_SelecionarComprovativo", "Selecionar comprovativo"),
                Filter = T("Filtro_Comprovativos", "Comprovativos") + " (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf|" +
                         T("Filtro_Imagens", "Imagens") + " (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|" +
                         "PDF (*.pdf)|*.pdf|" +
                         T("Filtro_TodosFicheiros", "Todos os ficheiros") + " (*.*)|*.*",
                Multiselect = false
            };

            // ShowDialog returns a nullable bool; cancel or close (false or null) leaves
            // everything unchanged.
            if (dialogo.ShowDialog() != true)
                return;

            // Lower-casing the extension lets ".PDF" and ".Pdf" pass the same check as ".pdf".
            var extensao = Path.GetExtension(dialogo.FileName).ToLowerInvariant();

            bool formatoPermitido =
                extensao == ".jpg" ||
                extensao == ".jpeg" ||
                extensao == ".png" ||
                extensao == ".pdf";

            if (!formatoPermitido)
            {
                MessageBox.Show(T("Msg_ComprovativoFormatoInvalido", "Formato inválido. Podes anexar JPG, JPEG, PNG ou PDF."), T("Titulo_Comprovativo", "Comprovativo"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                // The record stores the path returned by the service, not the picked file's path,
                // and the file is copied before the record is saved.
                var caminhoCopiado = DespesaComprovativoService.CopiarComprovativoParaPastaApp(despesa.Id, dialogo.FileName);

                var comprovativo = new DespesaComprovativo
                {
                    DespesaId = despesa.Id,
                    CaminhoFicheiro = caminhoCopiado,
                    NomeOriginal = Path.GetFileName(dialogo.FileName),
                    TipoFicheiro = extensao.Replace(".", "").ToUpperInvariant(),
                    DataCriacao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")
                };

                DespesaComprovativoService.AdicionarComprovativo(comprovativo);

                // Reloading from the service gives the new row whatever Id the service assigned;
                // the preview is then reset so it shows no stale image.
                CarregarComprovativos();
                LimparPreview();
            }
            catch
            {
                // Any failure in copying, saving or reloading ends here with a generic message,
                // and the exception details are not shown.
                MessageBox.Show(T("Msg_AnexarComprovativoErro", "Não foi possível anexar o comprovativo."), T("Titulo_Erro", "Erro"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void BtnVerComprovativo_Click(object sender, RoutedEventArgs e)
        {
            // Each row's button gets the row's DespesaComprovativo as its DataContext, so that
            // object identifies which receipt was clicked.
            if (sender is not Button button)
                return;

            if (button.DataContext is not DespesaComprovativo comprovativo)
                return;

            // Guards against records whose file was deleted or moved outside the app, before any
            // open or preview is attempted.
            if (string.IsNullOrWhiteSpace(comprovativo.CaminhoFicheiro) ||
                !File.Exists(comprovativo.CaminhoFicheiro))
            {
                MessageBox.Show(T("Msg_ComprovativoNaoEncontrado", "O comprovativo não foi encontrado."), T("Titulo_Comprovativo", "Comprovativo"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // PDFs and unknown types open in the external associated program; only images are
            // shown in the in-window preview.
            if (comprovativo.EhPdf)
            {
                AbrirFicheiroOriginal(comprovativo.CaminhoFicheiro);
                return;
            }

            if (comprovativo.EhImagem)
            {
                MostrarPreviewImagem(comprovativo);
                return;
            }

            AbrirFicheiroOriginal(comprovativo.CaminhoFicheiro);
        }

        private void BtnRemoverComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (modoConsulta)
            {
                MessageBox.Show(T("Msg_CicloFechadoAlterarDados", "Este ciclo está fechado. Só é possível consultar os comprovativos."), T("Titulo_CicloFechado", "Ciclo fechado"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Read-only mode is checked before the sender, so a refusal is shown even for clicks
            // without a usable row.
            if (sender is not Button button)
                return;

            if (button.DataContext is not DespesaComprovativo comprovativo)
                return;

            // Only an explicit Yes continues; No or closing the box leaves both the file and the
            // record in place.
            var resposta = MessageBox.Show(T("Msg_RemoverComprovativoConfirmacao", "Queres remover este comprovativo?"), T("Titulo_RemoverComprovativo", "Remover comprovativo"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (resposta != MessageBoxResult.Yes)
                return;

            try
            {
                // The file is deleted before the record, and failures to delete it are swallowed
                // inside that method, so only errors from the service or the reload reach the
                // catch below.
                TentarEliminarFicheiroComprovativo(comprovativo.CaminhoFicheiro);
                DespesaComprovativoService.RemoverComprovativo(comprovativo.Id);
                CarregarComprovativos();
                LimparPreview();
            }
            catch
            {
                MessageBox.Show(T("Msg_RemoverComprovativoErro", "Não foi possível remover o comprovativo."), T("Titulo_Erro", "Erro"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void MostrarPreviewImagem(DespesaComprovativo comprovativo)
        {
            try
            {
                // BeginInit/EndInit is needed because CacheOption and UriSource must be set before
                // loading.
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad reads the whole image into memory at EndInit and releases the file, so
                // the file can still be deleted later while it is previewed.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                // An absolute URI is required; a relative or malformed path throws here and is
                // handled by the catch below.
                bitmap.UriSource = new Uri(comprovativo.CaminhoFicheiro, UriKind.Absolute);
                bitmap.EndInit();
                // Freezing makes the bitmap immutable, which lets WPF share it without change
                // tracking.
                bitmap.Freeze();

                ImgPreview.Source = bitmap;
                ImgPreview.Visibility = Visibility.Visible;
                PainelSemPreview.Visibility = Visibility.Collapsed;

                // The caption shows the original file name, not the name of the copied file.
                TxtPreviewInfo.Text = comprovativo.NomeOriginal;
            }
            catch
            {
                // On failure the pane goes back to its placeholder, so it never shows a
                // half-updated preview.
                LimparPreview();
                MessageBox.Show(T("Msg_PreVisualizarComprovativoErro", "Não foi possível pré-visualizar este comprovativo."), T("Titulo_Comprovativo", "Comprovativo"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void LimparPreview()
        {
            ImgPreview.Source = null;
            ImgPreview.Visibility = Visibility.Collapsed;
            PainelSemPreview.Visibility = Visibility.Visible;

            // The placeholder texts are set again on every reset, so they follow the current
            // translation.
            TxtPreviewInfo.Text = T("ComprovativosDespesa_PreviewInfo", "Seleciona um comprovativo de imagem para pré-visualizar.");
            TxtSemPreview.Text = T("Comprovativos_SemPreview", "Sem pré-visualização");
        }

        private void AbrirFicheiroOriginal(string caminho)
        {
            try
            {
                // UseShellExecute lets the operating system open the file with its associated
                // program; without it, a document such as a PDF could not be started as a process.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = caminho,
                    UseShellExecute = true
                });
            }
            catch
            {
                MessageBox.Show(T("Msg_AbrirComprovativoErro", "Não foi possível abrir o comprovativo."), T("Titulo_Erro", "Erro"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes a receipt file only if it lies under the app's receipt folder in the user's
        /// LocalApplicationData; empty, missing or outside paths are left alone without any
        /// message.
        /// </summary>
        private void TentarEliminarFicheiroComprovativo(string caminho)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(caminho))
                    return;

                if (!File.Exists(caminho))
                    return;

                var pastaComprovativos = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "GestaoFinanceira",
                    "ComprovativosDespesas"
                );

                // Both paths are made absolute so that relative segments like ".." are resolved
                // before the prefix comparison.
                var caminhoCompleto = Path.GetFullPath(caminho);
                var pastaCompleta = Path.GetFullPath(pastaComprovativos);

                // The comparison ignores case, matching Windows paths; for example, a file under
                // ...\GestaoFinanceira\ComprovativosDespesas\ is deleted, but a file in the user's
                // Documents is left untouched.
                if (!caminhoCompleto.StartsWith(pastaCompleta, StringComparison.OrdinalIgnoreCase))
                    return;

                File.Delete(caminhoCompleto);
            }
            catch
            {
                // Se não for possível eliminar o ficheiro físico, a associação continua a ser removida da base de dados.
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The second click of a double-click is ignored so that it does not start another
            // window drag.
            if (e.ClickCount == 2)
                return;

            // DragMove requires the left button to be down, which holds because this handler runs
            // on MouseLeftButtonDown.
            DragMove();
        }

        /// <summary>
        /// async void because it is an event handler; the file name comes from the button's Tag, is
        /// trimmed, and a blank name does nothing.
        /// </summary>
        private async void BtnCopiarNomeFicheiro_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button botao)
                return;

            string nome = botao.Tag?.ToString()?.Trim() ?? "";

            if (string.IsNullOrWhiteSpace(nome))
                return;

            try
            {
                // Clipboard.SetText can throw if another process holds the clipboard; that case
                // lands in the catch below, and no visual feedback is shown.
                Clipboard.SetText(nome);

                // Mantém o comportamento visual atual:
                // fica verde durante 2.5 segundos e depois volta ao estado normal.
                if (botao.Content is Border border &&
                    border.Child is StackPanel painel)
                {
                    var icone = painel.Children
                        .OfType<TextBlock>()
                        .FirstOrDefault(t => t.Name == "IconeCopiar");

                    var texto = painel.Children
                        .OfType<TextBlock>()
                        .FirstOrDefault(t => t.Name == "TextoCopiar");

                    if (icone != null)
                    {
                        icone.Text = "\uE73E";
                        icone.Foreground = new SolidColorBrush(
                            (Color)ColorConverter.ConvertFromString("#16A34A")
                        );
                    }

                    if (texto != null)
                    {
                        texto.Text = "";
                        texto.Visibility = Visibility.Visible;
                        texto.Foreground = new SolidColorBrush(
                            (Color)ColorConverter.ConvertFromString("#16A34A")
                        );
                    }

                    border.Background = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#DCFCE7")
                    );

                    // The await frees the UI thread during the 2.5-second pause; clicking again
                    // meanwhile starts a second cycle, and each cycle restores the look after its
                    // own delay.
                    await System.Threading.Tasks.Task.Delay(2500);

                    // Restores the icon glyph, its colour and the background, and collapses the
                    // text again.
                    if (icone != null)
                    {
                        icone.Text = "\uE8C8";
                        icone.Foreground = new SolidColorBrush(
                            (Color)ColorConverter.ConvertFromString("#2563EB")
                        );
                    }

                    if (texto != null)
                    {
                        texto.Text = "";
                        texto.Visibility = Visibility.Collapsed;
                    }

                    border.Background = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#EEF4FF")
                    );
                }
            }
            catch (Exception ex)
            {
                // Unlike the rest of the window, this message and its title are fixed text that
                // does not go through T, and they include the exception's own message.
                MessageBox.Show(
                    "Não foi possível copiar o nome do ficheiro.\n\n" + ex.Message,
                    "Copiar ficheiro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );
            }
        }
    }
}
