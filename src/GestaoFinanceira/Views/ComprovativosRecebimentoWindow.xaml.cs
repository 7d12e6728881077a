/*
 * Shows the proof files attached to one Recebimento and lets the user add, preview, open and
 * remove them, and copy a file name. Adding copies the chosen file through
 * RecebimentoComprovativoService and stores a record; removing deletes the file and then the
 * record. After either change the list is reloaded from the service, and the count is written back
 * onto the Recebimento. The comprovativos collection is the grid's source, and modoConsulta makes
 * the window read-only. The constructor's call order matters, because the read-only step
 * overwrites a subtitle that an earlier step sets.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public partial class ComprovativosRecebimentoWindow : Window
    {
        /// <summary>
        /// The record being shown. Its Id keys every service query and file copy, and its
        /// QuantidadeComprovativos is overwritten on each reload.
        /// </summary>
        private readonly Recebimento recebimento;
        /// <summary>
        /// The grid's item source. It is cleared and refilled in place, so the same instance stays
        /// bound for the window's lifetime.
        /// </summary>
        private readonly ObservableCollection<RecebimentoComprovativo> comprovativos = new();
        /// <summary>
        /// When true, the add button is hidden and both the add and remove handlers refuse with a
        /// message. Viewing and previewing still work.
        /// </summary>
        private readonly bool modoConsulta;

        /// <summary>
        /// AplicarModoConsultaSeNecessario runs last because it replaces the subtitle text that
        /// CarregarDadosRecebimento writes. Calling it earlier would lose the read-only subtitle.
        /// </summary>
        public ComprovativosRecebimentoWindow(Recebimento recebimento, bool modoConsulta = false)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            this.recebimento = recebimento;
            this.modoConsulta = modoConsulta;

            AplicarTraducoesRecursos();

            CarregarDadosRecebimento();
            CarregarComprovativos();
            LimparPreview();

            AplicarModoConsultaSeNecessario();
        }

        /// <summary>
        /// Returns the fallback when the lookup is blank or equals the key itself, treating both as
        /// untranslated. For example, if Texto("Coluna_Tipo") returns "Coluna_Tipo", this returns
        /// "Tipo".
        /// </summary>
        private string T(string chave, string fallback)
        {
            string traducao = TraducaoService.Texto(chave);

            if (string.IsNullOrWhiteSpace(traducao) || traducao == chave)
                return fallback;

            return traducao;
        }

        private void AplicarTraducoesRecursos()
        {
            // Stores texts in the window's resource dictionary under these keys. Note that
            // Titulo_PreVisualizacao is filled from the differently named key
            // Geral_PreVisualizacao.
            Resources["Coluna_Ficheiro"] = T("Coluna_Ficheiro", "Ficheiro");
            Resources["Coluna_Tipo"] = T("Coluna_Tipo", "Tipo");
            Resources["Coluna_Data"] = T("Coluna_Data", "Data");
            Resources["Coluna_Acoes"] = T("Coluna_Acoes", "Ações");

            Resources["Geral_Ver"] = T("Geral_Ver", "Ver");
            Resources["Geral_Remover"] = T("Geral_Remover", "Remover");

            Resources["Btn_Close_Window"] = T("Btn_Close_Window", "Fechar");
            Resources["Titulo_PreVisualizacao"] = T("Geral_PreVisualizacao", "Pré-visualização");
            Resources["Txt_PreviewComprovativo"] = T("ComprovativosRecebimento_PreviewInfo", "Seleciona um comprovativo de imagem para pré-visualizar.");
            Resources["Txt_SemPreview"] = T("Comprovativos_SemPreview", "Sem pré-visualização");
            Resources["Btn_AdicionarComprovativo"] = T("Comprovativo_Adicionar", "+ Adicionar comprovativo");

            // The column headers are also assigned directly, using the same keys and fallbacks as
            // the resources above.
            ColFicheiroComprovativo.Header = T("Coluna_Ficheiro", "Ficheiro");
            ColTipoComprovativo.Header = T("Coluna_Tipo", "Tipo");
            ColDataComprovativo.Header = T("Coluna_Data", "Data");
            ColAcoesComprovativo.Header = T("Coluna_Acoes", "Ações");
        }

        private void AplicarModoConsultaSeNecessario()
        {
            if (!modoConsulta)
                return;

            BtnAdicionarComprovativo.Visibility = Visibility.Collapsed;

            // Overwrites the normal subtitle set during CarregarDadosRecebimento with the
            // read-only explanation.
            TxtSubtitulo.Text = T(
                "Comprovativos_ModoConsulta_Subtitulo",
                "Consulta os comprovativos associados a este registo. Este ciclo está fechado, por isso não é possível adicionar ou remover ficheiros.");
        }

        private void CarregarDadosRecebimento()
        {
            Title = T("Titulo_ComprovativosRecebimento", "Comprovativos do recebimento");

            TxtTituloJanela.Text = T("Titulo_ComprovativosRecebimento", "Comprovativos do recebimento");
            TxtTitulo.Text = T("Titulo_ComprovativosRecebimento", "Comprovativos do recebimento");
            TxtSubtitulo.Text = T("ComprovativosRecebimento_Subtitulo", "Consulta, adiciona ou remove comprovativos associados a este recebimento.");

            // Description, date and value are displayed as stored strings, with no formatting
            // applied here.
            TxtDescricao.Text = recebimento.Descricao;

            string categoriaTraduzida = TraduzirCategoriaOuValor(recebimento.Categoria);
            string metodoTraduzido = TraduzirMetodoOuValor(recebimento.Metodo);

            // Codes are translated before joining. For example, category "salary" and method
            // "cash" appear as the date, then Ordenado, then Dinheiro, separated by bullets.
            TxtDetalhes.Text = $"{recebimento.Data} • {categoriaTraduzida} • {metodoTraduzido}";
            TxtValor.Text = recebimento.Valor;
        }

        private void CarregarComprovativos()
        {
            comprovativos.Clear();

            var lista = RecebimentoComprovativoService.ObterComprovativosPorRecebimento(recebimento.Id);

            foreach (var comprovativo in lista)
                comprovativos.Add(comprovativo);

            // Setting ItemsSource to null and back forces the grid to rebind, even though the
            // collection instance is unchanged.
            DgComprovativos.ItemsSource = null;
            DgComprovativos.ItemsSource = comprovativos;

            // Writes the fresh count onto the Recebimento passed in, so the caller's object
            // reflects adds and removes after the window closes.
            recebimento.QuantidadeComprovativos = comprovativos.Count;

            AtualizarResumo();
        }

        private void AtualizarResumo()
        {
            // The singular label is used only for exactly one; zero and two or more both get the
            // plural.
            TxtResumoNumero.Text = comprovativos.Count.ToString();
            TxtResumoTexto.Text = comprovativos.Count == 1
                ? T("Comprovativo_Singular", "comprovativo")
                : T("Comprovativo_Plural", "comprovativos");
        }

        private void BtnAdicionarComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (modoConsulta)
            {
                MessageBox.Show(
                    T("Msg_CicloFechadoAlterarDados", "Este ciclo está fechado. Só é possível consultar os comprovativos."),
                    T("Titulo_CicloFechado", "Ciclo fechado"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            // An Id of zero or less is treated as a receipt not yet saved. Files are copied per
            // Id, so nothing can be attached before saving.
            if (recebimento.Id <= 0)
            {
                MessageBox.Show(
                    T("Msg_GravarAntesComprovativo", "Guarda primeiro o recebimento antes de anexar comprovativos."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            // The filter includes an "all files" option, but the extension check below still
            // rejects anything other than the four accepted types.
            var dialog = new OpenFileDialog
            {
                Title = T("Titulo_SelecionarComprovativo", "Selecionar comprovativo"),
                Filter =
                    $"{T("Filtro_Comprovativos", "Comprovativos")} (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf|" +
                    $"{T("Filtro_Imagens", "Imagens")} (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|" +
                    $"PDF (*.pdf)|*.pdf|" +
                    $"{T("Filtro_TodosFicheiros", "Todos os ficheiros")} (*.*)|*.*",
                Multiselect = false
            };

            if (dialog.ShowDialog() != true)
                return;

            // Lowercased so ".JPG" matches ".jpg". A file with no extension yields an empty string
            // and is rejected.
            string extensao = Path.GetExtension(dialog.FileName).ToLowerInvariant();

            if (extensao != ".jpg" &&
                extensao != ".jpeg" &&
                extensao != ".png" &&
                extensao != ".pdf")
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
                // The service returns the path of the copy, and that path, not the user's
                // original, is stored in the record.
                string caminhoGuardado = RecebimentoComprovativoService.CopiarComprovativoParaPastaApp(
                    recebimento.Id,
                    dialog.FileName);

                var comprovativo = new RecebimentoComprovativo
                {
                    RecebimentoId = recebimento.Id,
                    CaminhoFicheiro = caminhoGuardado,
                    NomeOriginal = Path.GetFileName(dialog.FileName),
                    TipoFicheiro = extensao.Replace(".", "").ToUpperInvariant(),
                    DataCriacao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")
                };

                RecebimentoComprovativoService.AdicionarComprovativo(comprovativo);

                // The list is reloaded from the service instead of adding the new object locally,
                // so the grid shows stored records with their assigned Ids.
                CarregarComprovativos();
                LimparPreview();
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

        /// <summary>
        /// Reads the clicked row's record from the button's DataContext. A missing or blank path
        /// stops here; PDFs open externally, images are previewed in the window, and any other type
        /// also opens externally.
        /// </summary>
        private void BtnVerComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button btn)
                return;

            if (btn.DataContext is not RecebimentoComprovativo comprovativo)
                return;

            if (string.IsNullOrWhiteSpace(comprovativo.CaminhoFicheiro) ||
                !File.Exists(comprovativo.CaminhoFicheiro))
            {
                MessageBox.Show(
                    T("Msg_ComprovativoNaoEncontrado", "O comprovativo não foi encontrado."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            // The PDF check comes first, so a record flagged as both PDF and image opens
            // externally.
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
                MessageBox.Show(
                    T("Msg_CicloFechadoAlterarDados", "Este ciclo está fechado. Só é possível consultar os comprovativos."),
                    T("Titulo_CicloFechado", "Ciclo fechado"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            if (sender is not Button btn)
                return;

            if (btn.DataContext is not RecebimentoComprovativo comprovativo)
                return;

            var confirmar = MessageBox.Show(
                T("Msg_RemoverComprovativoConfirmacao", "Queres remover este comprovativo?"),
                T("Titulo_RemoverComprovativo", "Remover comprovativo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (confirmar != MessageBoxResult.Yes)
                return;

            try
            {
                // Deletes the file before the database record. TentarEliminarFicheiroComprovativo
                // swallows its own errors, so a locked or missing file does not prevent the record
                // from being removed.
                TentarEliminarFicheiroComprovativo(comprovativo.CaminhoFicheiro);

                RecebimentoComprovativoService.RemoverComprovativo(comprovativo.Id);

                CarregarComprovativos();
                LimparPreview();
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

        /// <summary>
        /// Loads the image into the preview panel and shows the original file name. On any load
        /// error it resets the panel and warns the user.
        /// </summary>
        private void MostrarPreviewImagem(RecebimentoComprovativo comprovativo)
        {
            try
            {
                var bitmap = new BitmapImage();

                bitmap.BeginInit();
                // OnLoad reads the whole image during EndInit, so the file is not held open
                // afterwards and can later be deleted by the remove handler.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                // An absolute Uri needs a full path. A relative stored path throws here and lands
                // in the catch.
                bitmap.UriSource = new Uri(comprovativo.CaminhoFicheiro, UriKind.Absolute);
                bitmap.EndInit();
                // Freezing makes the bitmap read-only and usable from any thread.
                bitmap.Freeze();

                ImgPreview.Source = bitmap;
                ImgPreview.Visibility = Visibility.Visible;
                PainelSemPreview.Visibility = Visibility.Collapsed;
                TxtPreviewInfo.Text = comprovativo.NomeOriginal;
            }
            catch
            {
                // The panel is reset before the message, so a previous image does not stay visible
                // behind the warning.
                LimparPreview();

                MessageBox.Show(
                    T("Msg_PreVisualizarComprovativoErro", "Não foi possível pré-visualizar este comprovativo."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Restores the placeholder state. It runs at startup and after every add and remove, so a
        /// preview never shows a file that was just removed.
        /// </summary>
        private void LimparPreview()
        {
            ImgPreview.Source = null;
            ImgPreview.Visibility = Visibility.Collapsed;
            PainelSemPreview.Visibility = Visibility.Visible;
            TxtPreviewInfo.Text = T("ComprovativosRecebimento_PreviewInfo", "Seleciona um comprovativo de imagem para pré-visualizar.");
        }

        private void AbrirFicheiroOriginal(string caminho)
        {
            try
            {
                // UseShellExecute hands the path to the shell, which opens it with the associated
                // program. Without it, a PDF path would be started as an executable and fail.
                Process.Start(new ProcessStartInfo
                {
                    FileName = caminho,
                    UseShellExecute = true
                });
            }
            catch
            {
                MessageBox.Show(
                    T("Msg_AbrirComprovativoErro", "Não foi possível abrir o comprovativo."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Deletes the file only when a non-blank path exists on disk. Any deletion error is
        /// ignored.
        /// </summary>
        private void TentarEliminarFicheiroComprovativo(string caminho)
        {
            if (string.IsNullOrWhiteSpace(caminho))
                return;

            if (!File.Exists(caminho))
                return;

            try
            {
                File.Delete(caminho);
            }
            catch
            {
                // Não bloqueia a remoção na BD caso o ficheiro esteja bloqueado.
            }
        }

        /// <summary>
        /// Maps English or Portuguese method codes to a translated label. Input is trimmed and
        /// matched case-sensitively, so "Cash" is not matched and is shown as-is. Null becomes an
        /// empty string. The MB Way variants return a fixed, untranslated text.
        /// </summary>
        private string TraduzirMetodoOuValor(string metodo)
        {
            string valor = metodo?.Trim() ?? "";

            return valor switch
            {
                "bank_card" => T("Metodo_CartaoBancario", "Cartão bancário"),
                "debit_card" => T("Metodo_CartaoBancario", "Cartão bancário"),
                "cartao_bancario" => T("Metodo_CartaoBancario", "Cartão bancário"),

                "credit_card" => T("Metodo_CartaoCredito", "Cartão de crédito"),
                "cartao_credito" => T("Metodo_CartaoCredito", "Cartão de crédito"),

                "meal_card" => T("Metodo_CartaoAlimentacao", "Cartão alimentação"),
                "cartao_alimentacao" => T("Metodo_CartaoAlimentacao", "Cartão alimentação"),

                "mb_way" => "MB Way",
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
        /// Same scheme as the method mapping. The two spellings of the meal allowance, with and
        /// without the accent on "subsídio", both map to one key, and unknown values are returned
        /// trimmed but untranslated.
        /// </summary>
        private string TraduzirCategoriaOuValor(string categoria)
        {
            string valor = categoria?.Trim() ?? "";

            return valor switch
            {
                "salary" => T("Categoria_Ordenado", "Ordenado"),
                "meal_allowance" => T("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),
                "loan_repayment" => T("Categoria_Recebimento_DinheiroEmprestado", "Dinheiro emprestado"),
                "bonus" => T("Categoria_Recebimento_Premio", "Prémio"),
                "sale" => T("Categoria_Recebimento_Venda", "Venda"),
                "investment" => T("Categoria_Recebimento_Investimento", "Investimento"),
                "commission" => T("Categoria_Recebimento_Comissao", "Comissão"),
                "other" => T("Categoria_Outro", "Outro"),

                "ordenado" => T("Categoria_Ordenado", "Ordenado"),
                "subsídio de alimentação" => T("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),
                "subsidio de alimentação" => T("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),
                "outro" => T("Categoria_Outro", "Outro"),

                _ => valor
            };
        }

        /// <summary>
        /// A double-click returns without dragging. DragMove can throw when the left button is no
        /// longer pressed, and any such exception is ignored.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                return;

            try
            {
                DragMove();
            }
            catch
            {
            }
        }

        private void BtnMinimizar_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog gives the caller true and
            // also closes it; Close follows.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Copies the name held in the button's Tag to the clipboard. When the button's content is
        /// a Border holding a StackPanel, it then changes the named icon and text blocks and the
        /// background for 2.5 seconds before restoring them.
        /// </summary>
        private async void BtnCopiarNomeFicheiro_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button btn)
                return;

            // A null or blank Tag does nothing: no copy and no visual change.
            string nomeFicheiro = btn.Tag?.ToString()?.Trim() ?? "";

            if (string.IsNullOrWhiteSpace(nomeFicheiro))
                return;

            try
            {
                Clipboard.SetText(nomeFicheiro);

                // The visual feedback runs only when the content has this exact structure;
                // otherwise the copy still happens without any visible change.
                if (btn.Content is Border borderBotao &&
                    borderBotao.Child is StackPanel painel)
                {
                    var icone = painel.Children.OfType<TextBlock>().FirstOrDefault(t => t.Name == "IconeCopiar");
                    var texto = painel.Children.OfType<TextBlock>().FirstOrDefault(t => t.Name == "TextoCopiar");

                    if (icone != null)
                    {
                        // tik
                        icone.Text = "\uE73E";
                        icone.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#16A34A"));
                    }

                    if (texto != null)
                    {
                        texto.Text = "";
                        texto.Visibility = Visibility.Visible;
                        texto.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#16A34A"));
                    }

                    borderBotao.Background = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#DCFCE7"));

                    // The await frees the UI thread, and the continuation resumes on it, so the
                    // controls can be changed afterwards. Clicking again during the delay starts
                    // another overlapping cycle.
                    await System.Threading.Tasks.Task.Delay(2500);

                    if (icone != null)
                    {
                        icone.Text = "\uE8C8";
                        icone.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2563EB"));
                    }

                    if (texto != null)
                    {
                        texto.Text = "";
                        texto.Visibility = Visibility.Collapsed;
                    }

                    borderBotao.Background = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#EEF4FF"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Não foi possível copiar o nome do ficheiro.\n\n" + ex.Message,
                    "Copiar ficheiro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }
    }
}
