/*
 * Shows the receipt files attached to one sale and lets the user add, preview, open or remove
 * them. The constructor fills the sale header, loads the list through VendaComprovativoService,
 * resets the preview pane, applies translated texts and finally locks the window when it is opened
 * in consultation mode. Each add or remove goes through the service, then reloads the whole list
 * and clears the preview, so the grid, the count summary and the comprovativos field stay in step.
 * All user-facing text goes through T, which falls back to a Portuguese literal when no
 * translation is found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class ComprovativosVendaWindow : Window
    {
        /// <summary>
        /// Passed together with the sale id to the service calls that load, copy and store
        /// receipts.
        /// </summary>
        private readonly int utilizadorId;

        private readonly Venda venda;
        /// <summary>
        /// When true the window is read-only: the add button and the actions column are hidden and
        /// the subtitle explains why.
        /// </summary>
        private readonly bool modoConsulta;

        /// <summary>
        /// List currently bound to the grid. It is replaced on each reload and drives the count
        /// summary; it starts empty so AtualizarResumo never meets null.
        /// </summary>
        private List<VendaComprovativo> comprovativos = new();

        public ComprovativosVendaWindow(Venda venda, int utilizadorId, bool modoConsulta = false)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            this.venda = venda;
            this.utilizadorId = utilizadorId;
            this.modoConsulta = modoConsulta;

            CarregarDadosVenda();
            CarregarComprovativos();
            LimparPreview();
            // AplicarTraducoes must run before the consultation step, because that step finds the
            // actions column by its translated header and overwrites the subtitle set here.
            AplicarTraducoes();
            AplicarModoConsultaSeNecessario();
        }

        private void AplicarModoConsultaSeNecessario()
        {
            if (!modoConsulta)
                return;

            BtnAdicionarComprovativo.Visibility = Visibility.Collapsed;

            // Matches on header text and accepts the translated header plus the Portuguese and
            // English literals, so the column is hidden whichever text the header ended up with.
            foreach (DataGridColumn column in DgComprovativos.Columns)
            {
                if (column.Header?.ToString() == T("Coluna_Acoes", "Ações") ||
                    column.Header?.ToString() == "Ações" ||
                    column.Header?.ToString() == "Actions")
                {
                    column.Visibility = Visibility.Collapsed;
                }
            }

            TxtSubtitulo.Text = T("Comprovativos_ModoConsulta_Subtitulo",
                "Consulta os comprovativos associados a este registo. Este ciclo está fechado, por isso não é possível adicionar ou remover ficheiros.");
        }

        /// <summary>
        /// Looks up a key and treats a blank result, or one equal to the key itself, as missing. In
        /// that case the fallback is returned; for example, a missing "Coluna_Tipo" yields "Tipo".
        /// </summary>
        private static string T(string chave, string fallback)
        {
            string valor = GestaoFinanceira.Services.TraducaoService.Texto(chave);

            if (string.IsNullOrWhiteSpace(valor) || valor == chave)
                return fallback;

            return valor;
        }

        private void AplicarTraducoes()
        {
            Title = T("Titulo_ComprovativosVenda", "Comprovativos da venda");

            TxtTituloJanela.Text = T("Titulo_ComprovativosVenda", "Comprovativos da venda");
            TxtTitulo.Text = T("Titulo_ComprovativosVenda", "Comprovativos da venda");
            TxtSubtitulo.Text = T("ComprovativosVenda_Subtitulo", "Consulta, adiciona ou remove ficheiros associados a esta venda.");

            ColFicheiro.Header = T("Coluna_Ficheiro", "Ficheiro");
            ColTipo.Header = T("Coluna_Tipo", "Tipo");
            ColData.Header = T("Coluna_Data", "Data");
            ColAcoes.Header = T("Coluna_Acoes", "Ações");

            TxtPreviewTitulo.Text = T("Geral_PreVisualizacao", "Pré-visualização");
            TxtPreviewInfo.Text = T("ComprovativosVenda_PreviewInfo", "Seleciona uma imagem para pré-visualizar.");
            TxtSemPreview.Text = T("Comprovativos_SemPreview", "Sem pré-visualização");

            BtnAdicionarComprovativo.Content = T("Comprovativo_AdicionarFicheiro", "+ Adicionar ficheiro");
            BtnFechar.Content = T("Btn_Close_Window", "Fechar");
        }

        /// <summary>
        /// Builds the header as date • category • method, turning known codes into labels. For
        /// example, category "electronics" with method "mbway" and no translations gives "… •
        /// Eletrónica • MB Way"; unknown codes are shown as stored.
        /// </summary>
        private void CarregarDadosVenda()
        {
            TxtVendaDescricao.Text = venda.Descricao;

            string categoriaTraduzida =
                TraduzirCategoriaOuValor(venda.Categoria);

            string metodoTraduzido =
                TraduzirMetodoOuValor(venda.Metodo);

            TxtVendaDetalhes.Text =
                $"{venda.DataVenda} • {categoriaTraduzida} • {metodoTraduzido}";

            TxtVendaValor.Text = venda.PrecoVenda;
        }

        private void CarregarComprovativos()
        {
            comprovativos =
                VendaComprovativoService.ObterComprovativosPorVenda(
                    utilizadorId,
                    venda.Id
                );

            // Clearing ItemsSource first forces the DataGrid to rebind even if the service hands
            // back the same list instance.
            DgComprovativos.ItemsSource = null;
            DgComprovativos.ItemsSource = comprovativos;

            AtualizarResumo();
        }

        private void AtualizarResumo()
        {
            TxtResumoNumero.Text = comprovativos.Count.ToString();
            // Only a count of exactly 1 picks the singular label; 0 and 2 or more use the plural.
            TxtResumoTexto.Text = comprovativos.Count == 1 ? T("Comprovativo_Singular", "ficheiro") : T("Comprovativo_Plural", "ficheiros");
        }

        private void BtnAdicionarComprovativo_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = T("Titulo_SelecionarComprovativo", "Selecionar ficheiro"),
                Filter =
                    T("Filtro_Comprovativos", "Ficheiros suportados") + " (*.jpg;*.jpeg;*.png;*.pdf)|*.jpg;*.jpeg;*.png;*.pdf|" +
                    T("Filtro_Imagens", "Imagens") + " (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|" +
                    "PDF (*.pdf)|*.pdf|" +
                    T("Filtro_TodosFicheiros", "Todos os ficheiros") + " (*.*)|*.*",
                Multiselect = false
            };

            // ShowDialog returns null or false when the user cancels; only true continues.
            if (dialog.ShowDialog() != true)
                return;

            // The extension is lower-cased so ".JPG" or ".Pdf" pass. The "all files" filter lets
            // any type be picked, and this check then rejects it with a warning.
            string extensao =
                Path.GetExtension(dialog.FileName).ToLowerInvariant();

            bool formatoValido =
                extensao == ".jpg" ||
                extensao == ".jpeg" ||
                extensao == ".png" ||
                extensao == ".pdf";

            if (!formatoValido)
            {
                MessageBox.Show(
                    T("Msg_ComprovativoFormatoInvalido", "Formato inválido. Podes anexar JPG, JPEG, PNG ou PDF."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );

                return;
            }

            try
            {
                // The picked file is copied through the service, and the returned path, not the
                // picked one, is what the record keeps. If either the copy or the insert throws,
                // the catch shows the generic error and the list is not reloaded.
                string caminhoGuardado =
                    VendaComprovativoService.CopiarComprovativoParaPastaApp(
                        utilizadorId,
                        venda.Id,
                        dialog.FileName
                    );

                var comprovativo = new VendaComprovativo
                {
                    UtilizadorId = utilizadorId,
                    VendaId = venda.Id,
                    CaminhoFicheiro = caminhoGuardado,
                    NomeOriginal = Path.GetFileName(dialog.FileName),
                    TipoFicheiro = extensao.Replace(".", "").ToUpperInvariant(),
                    DataCriacao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")
                };

                VendaComprovativoService.AdicionarComprovativo(comprovativo);

                CarregarComprovativos();
                LimparPreview();
            }
            catch
            {
                MessageBox.Show(
                    T("Msg_AnexarComprovativoErro", "Não foi possível anexar o ficheiro."),
                    T("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );
            }
        }

        private void BtnVerComprovativo_Click(object sender, RoutedEventArgs e)
        {
            // The button sits inside a grid row, so its DataContext is that row's
            // VendaComprovativo; any other sender or context is ignored.
            if (sender is not Button botao)
                return;

            if (botao.DataContext is not VendaComprovativo comprovativo)
                return;

            // A blank path or a file no longer on disk stops here with a warning, before any
            // preview or shell launch is tried.
            if (string.IsNullOrWhiteSpace(comprovativo.CaminhoFicheiro) ||
                !File.Exists(comprovativo.CaminhoFicheiro))
            {
                MessageBox.Show(
                    T("Msg_ComprovativoNaoEncontrado", "O ficheiro não foi encontrado."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );

                return;
            }

            // Images are shown in the in-window pane; every other existing file is handed to the
            // operating system to open.
            if (comprovativo.EhImagem)
            {
                MostrarPreviewImagem(comprovativo);
                return;
            }

            AbrirFicheiroOriginal(comprovativo.CaminhoFicheiro);
        }

        /// <summary>
        /// Asks for confirmation, then deletes the file on disk before removing the record. A file
        /// that cannot be deleted does not block the record removal, but a failure in the service
        /// call shows the error message.
        /// </summary>
        private void BtnRemoverComprovativo_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button botao)
                return;

            if (botao.DataContext is not VendaComprovativo comprovativo)
                return;

            MessageBoxResult resultado = MessageBox.Show(
                T("Msg_RemoverComprovativoConfirmacao", "Queres remover este ficheiro?"),
                T("Titulo_RemoverComprovativo", "Remover comprovativo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question
            );

            if (resultado != MessageBoxResult.Yes)
                return;

            try
            {
                TentarEliminarFicheiro(comprovativo.CaminhoFicheiro);

                VendaComprovativoService.RemoverComprovativo(comprovativo.Id);

                CarregarComprovativos();
                LimparPreview();
            }
            catch
            {
                MessageBox.Show(
                    T("Msg_RemoverComprovativoErro", "Não foi possível remover o ficheiro."),
                    T("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );
            }
        }

        private void MostrarPreviewImagem(VendaComprovativo comprovativo)
        {
            try
            {
                var imagem = new System.Windows.Media.Imaging.BitmapImage();

                imagem.BeginInit();
                // OnLoad reads the whole image during EndInit, so the file is not left open for
                // later deletion. Freeze makes the bitmap read-only.
                imagem.CacheOption =
                    System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;

                // UriKind.Absolute throws for a relative path; the catch below turns that, or an
                // unreadable image, into a reset pane and a warning.
                imagem.UriSource =
                    new Uri(comprovativo.CaminhoFicheiro, UriKind.Absolute);

                imagem.EndInit();
                imagem.Freeze();

                ImgPreview.Source = imagem;
                ImgPreview.Visibility = Visibility.Visible;
                PainelSemPreview.Visibility = Visibility.Collapsed;

                TxtPreviewInfo.Text = comprovativo.NomeOriginal;
            }
            catch
            {
                LimparPreview();

                MessageBox.Show(
                    T("Msg_PreVisualizarComprovativoErro", "Não foi possível pré-visualizar este ficheiro."),
                    T("Titulo_Comprovativo", "Comprovativo"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );
            }
        }

        /// <summary>
        /// Puts the preview pane back to its empty state: no image, placeholder visible and default
        /// texts restored. It runs after each reload, so a removed file never stays on screen.
        /// </summary>
        private void LimparPreview()
        {
            ImgPreview.Source = null;
            ImgPreview.Visibility = Visibility.Collapsed;
            PainelSemPreview.Visibility = Visibility.Visible;
            TxtPreviewInfo.Text = T("ComprovativosVenda_PreviewInfo", "Seleciona uma imagem para pré-visualizar.");
            TxtSemPreview.Text = T("Comprovativos_SemPreview", "Sem pré-visualização");
        }

        /// <summary>
        /// UseShellExecute makes the operating system open the file with its associated
        /// application, such as a PDF viewer. Errors, for example no associated application, show a
        /// message instead of propagating.
        /// </summary>
        private void AbrirFicheiroOriginal(string caminho)
        {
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
                MessageBox.Show(
                    T("Msg_AbrirComprovativoErro", "Não foi possível abrir o ficheiro."),
                    T("Titulo_Erro", "Erro"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );
            }
        }

        /// <summary>
        /// Blank or nonexistent paths are skipped without error.
        /// </summary>
        private void TentarEliminarFicheiro(string caminho)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(caminho) &&
                    File.Exists(caminho))
                {
                    File.Delete(caminho);
                }
            }
            catch
            {
                // Se estiver em uso, não impede remover da base.
            }
        }

        /// <summary>
        /// Trims the value and maps only the exact lower-case codes listed. Any other value,
        /// including a differently cased code, is returned trimmed as is, and null becomes an empty
        /// string.
        /// </summary>
        private string TraduzirCategoriaOuValor(string categoria)
        {
            string valor = categoria?.Trim() ?? "";

            return valor switch
            {
                "clothing" => T("Categoria_Roupa", "Roupa"),
                "electronics" => T("Categoria_Eletronica", "Eletrónica"),
                "furniture" => T("Categoria_Mobiliario", "Mobiliário"),
                "accessories" => T("Categoria_Acessorios", "Acessórios"),
                "other" => T("Categoria_Outro", "Outro"),
                _ => valor
            };
        }

        /// <summary>
        /// Both "mb_way" and "mbway" map to the fixed label "MB Way", which is never looked up for
        /// translation.
        /// </summary>
        private string TraduzirMetodoOuValor(string metodo)
        {
            string valor = metodo?.Trim() ?? "";

            return valor switch
            {
                "bank_card" => T("Metodo_CartaoBancario", "Cartão bancário"),
                "credit_card" => T("Metodo_CartaoCredito", "Cartão de crédito"),
                "meal_card" => T("Metodo_CartaoAlimentacao", "Cartão alimentação"),
                "cash" => T("Metodo_Dinheiro", "Dinheiro"),
                "mb_way" => "MB Way",
                "mbway" => "MB Way",
                "cheque" => T("Metodo_Cheque", "Cheque"),
                "other" => T("Metodo_Outro", "Outro"),
                _ => valor
            };
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click returns without dragging, so only single presses start a window drag.
            if (e.ClickCount == 2)
                return;

            DragMove();
        }
    }
}
