/*
 * Browses the documents kept under the current user's folder in local application data, plus a
 * group of older shared folders. The constructor first resolves the root folder and creates its
 * standard subfolders, then builds a TreeView in which each node's Tag holds a full path. Folders
 * with no files anywhere beneath them are left out of the tree. Selecting a node refills the
 * observable collection bound to the grid with every file under that folder, newest first, each
 * given an extension label and colours. Filesystem errors during scans are caught, so an
 * unreadable folder is skipped or counted as empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public partial class ArquivoDocumentosWindow : Window
    {
        /// <summary>
        /// May be null. A null user or an Id of zero or less makes the root the shared Utilizadores
        /// folder.
        /// </summary>
        private readonly Models.Utilizador? utilizadorAtual;
        /// <summary>
        /// Set once by DefinirPastaRaiz. BtnAbrirPasta_Click falls back to it while nothing is
        /// selected.
        /// </summary>
        private string pastaRaiz = "";
        /// <summary>
        /// Stays empty until a tree node with a non-null path Tag is selected. Refresh and the
        /// open-folder button both read it.
        /// </summary>
        private string pastaSelecionada = "";

        /// <summary>
        /// Bound to DgFicheiros once in the constructor, then cleared and refilled in place, so the
        /// grid keeps the same source.
        /// </summary>
        private readonly ObservableCollection<ArquivoDocumentoItem> ficheiros =
            new ObservableCollection<ArquivoDocumentoItem>();

        public ArquivoDocumentosWindow(Models.Utilizador? utilizador)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            utilizadorAtual = utilizador;
            DgFicheiros.ItemsSource = ficheiros;

            // Must run before CarregarPastas, which builds the tree from pastaRaiz.
            DefinirPastaRaiz();
            CarregarPastas();
        }

        /// <summary>
        /// Normalises the extension before matching, so ".PDF " becomes "pdf". Any unknown or empty
        /// extension falls to the grey FILE style. Colours are hex strings for the view to bind to.
        /// </summary>
        private void AplicarIconeAoFicheiro(ArquivoDocumentoItem item, string extensao)
        {
            extensao = extensao.Replace(".", "").Trim().ToLowerInvariant();

            switch (extensao)
            {
                case "pdf":
                    item.Icone = "PDF";
                    item.CorIcone = "#DC2626";
                    item.FundoIcone = "#FEE2E2";
                    break;

                case "jpg":
                case "jpeg":
                    item.Icone = "JPG";
                    item.CorIcone = "#9333EA";
                    item.FundoIcone = "#F3E8FF";
                    break;

                case "png":
                    item.Icone = "PNG";
                    item.CorIcone = "#2563EB";
                    item.FundoIcone = "#DBEAFE";
                    break;

                case "webp":
                    item.Icone = "IMG";
                    item.CorIcone = "#0891B2";
                    item.FundoIcone = "#CFFAFE";
                    break;

                case "doc":
                case "docx":
                    item.Icone = "DOC";
                    item.CorIcone = "#2563EB";
                    item.FundoIcone = "#DBEAFE";
                    break;

                case "xls":
                case "xlsx":
                    item.Icone = "XLS";
                    item.CorIcone = "#16A34A";
                    item.FundoIcone = "#DCFCE7";
                    break;

                case "txt":
                    item.Icone = "TXT";
                    item.CorIcone = "#475569";
                    item.FundoIcone = "#F1F5F9";
                    break;

                case "zip":
                case "rar":
                case "7z":
                    item.Icone = "ZIP";
                    item.CorIcone = "#D97706";
                    item.FundoIcone = "#FEF3C7";
                    break;

                default:
                    item.Icone = "FILE";
                    item.CorIcone = "#64748B";
                    item.FundoIcone = "#F1F5F9";
                    break;
            }
        }

        /// <summary>
        /// Prefers a folder named "Utilizador_{Id}" and falls back to one named with the bare Id if
        /// only that exists. Otherwise it creates the first form. For Id 7 it checks Utilizador_7,
        /// then 7.
        /// </summary>
        private void DefinirPastaRaiz()
        {
            string pastaDocumentosUtilizadores = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira",
                "Utilizadores");

            Directory.CreateDirectory(pastaDocumentosUtilizadores);

            // With no valid user the root is the shared folder itself, and the standard subfolders
            // below are not created.
            if (utilizadorAtual == null || utilizadorAtual.Id <= 0)
            {
                pastaRaiz = pastaDocumentosUtilizadores;
                return;
            }

            string pasta = Path.Combine(
                pastaDocumentosUtilizadores,
                $"Utilizador_{utilizadorAtual.Id}");

            string pastaAntiga = Path.Combine(
                pastaDocumentosUtilizadores,
                utilizadorAtual.Id.ToString());

            if (Directory.Exists(pasta))
            {
                pastaRaiz = pasta;
            }
            else if (Directory.Exists(pastaAntiga))
            {
                pastaRaiz = pastaAntiga;
            }
            else
            {
                pastaRaiz = pasta;
                Directory.CreateDirectory(pastaRaiz);
            }

            // These calls do nothing when the folders already exist. Empty folders still stay out
            // of the tree, because CriarItemPasta hides folders without files.
            Directory.CreateDirectory(Path.Combine(pastaRaiz, "Comprovativos"));
            Directory.CreateDirectory(Path.Combine(pastaRaiz, "Faturas"));
            Directory.CreateDirectory(Path.Combine(pastaRaiz, "Recibos"));
            Directory.CreateDirectory(Path.Combine(pastaRaiz, "DocumentosViaturas"));
            Directory.CreateDirectory(Path.Combine(pastaRaiz, "Backups"));
            Directory.CreateDirectory(Path.Combine(pastaRaiz, "Outros"));
        }

        /// <summary>
        /// Rebuilds the whole tree. The root node is relabelled with translated text instead of its
        /// folder name. If the root holds no files, CriarItemPasta returns null and no root node is
        /// shown.
        /// </summary>
        private void CarregarPastas()
        {
            TvPastas.Items.Clear();

            if (Directory.Exists(pastaRaiz))
            {
                var raiz = new DirectoryInfo(pastaRaiz);
                var itemRaiz = CriarItemPasta(raiz);

                if (itemRaiz != null)
                {
                    itemRaiz.Header = CriarCabecalhoPasta(
                        GestaoFinanceira.Services.TraducaoService.Texto("ArquivoDocumentos_PastaUtilizador"),
                        ContarFicheirosRecursivo(pastaRaiz));

                    itemRaiz.IsExpanded = true;
                    TvPastas.Items.Add(itemRaiz);
                    // Selecting the root raises SelectedItemChanged, which sets pastaSelecionada
                    // and loads the root's files into the grid.
                    itemRaiz.IsSelected = true;
                }
            }

            var pastasLegadas = CriarPastasLegadas();

            // The legacy group appears only when at least one of its folders contains a file.
            if (pastasLegadas.Items.Count > 0)
            {
                TvPastas.Items.Add(pastasLegadas);
            }
        }

        /// <summary>
        /// The group's Tag is null, so selecting it loads nothing. Its badge counts every file
        /// under the whole GestaoFinanceira folder, the Utilizadores tree included, not just the
        /// children listed under it.
        /// </summary>
        private TreeViewItem CriarPastasLegadas()
        {
            string pastaLocal = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira");

            var grupoLegado = new TreeViewItem
            {
                Header = CriarCabecalhoPasta(
                    GestaoFinanceira.Services.TraducaoService.Texto("ArquivoDocumentos_PastasAntigas"),
                    ContarFicheirosRecursivo(pastaLocal)),
                Tag = null
            };

            var pastas = new string[]
            {
                Path.Combine(pastaLocal, "ComprovativosDespesas"),
                Path.Combine(pastaLocal, "ComprovativosRecebimentos"),
                Path.Combine(pastaLocal, "ComprovativosDividas"),
                Path.Combine(pastaLocal, "ComprovativosDividasQuitacao"),
                Path.Combine(pastaLocal, "ComprovativosSaude"),
                Path.Combine(pastaLocal, "DocumentosViaturas"),
                Path.Combine(pastaLocal, "Faturas"),
                Path.Combine(pastaLocal, "Recibos"),
                Path.Combine(pastaLocal, "Outros")
            };

            // Missing folders are skipped, and any existing folder without files is dropped by
            // CriarItemPasta.
            foreach (var pasta in pastas)
            {
                if (!Directory.Exists(pasta))
                {
                    continue;
                }

                var item = CriarItemPasta(new DirectoryInfo(pasta));

                if (item != null)
                {
                    grupoLegado.Items.Add(item);
                }
            }

            return grupoLegado;
        }

        /// <summary>
        /// Recursive, and returns null when no file exists anywhere below, which prunes empty
        /// branches. Each level scans its subtree again via PastaTemFicheiros and
        /// ContarFicheirosRecursivo. Subfolders are added in name order.
        /// </summary>
        private TreeViewItem? CriarItemPasta(DirectoryInfo pasta)
        {
            if (!PastaTemFicheiros(pasta.FullName))
            {
                return null;
            }

            int totalFicheiros = ContarFicheirosRecursivo(pasta.FullName);

            var item = new TreeViewItem
            {
                Header = CriarCabecalhoPasta(
                    pasta.Name,
                    totalFicheiros),
                Tag = pasta.FullName
            };

            foreach (var sub in ObterSubpastasSeguro(pasta.FullName).OrderBy(p => p.Name))
            {
                var subItem = CriarItemPasta(sub);

                if (subItem != null)
                {
                    item.Items.Add(subItem);
                }
            }

            return item;
        }

        /// <summary>
        /// Builds a horizontal row with a folder glyph, the name and a rounded badge. The badge
        /// shows the file count formatted in the application's current culture.
        /// </summary>
        private object CriarCabecalhoPasta(
            string nome,
            int totalFicheiros)
        {
            var linha = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                VerticalAlignment = VerticalAlignment.Center
            };

            linha.Children.Add(
                new TextBlock
                {
                    Text = "📁",
                    FontSize = 15,
                    Margin = new Thickness(0, 0, 7, 0),
                    VerticalAlignment = VerticalAlignment.Center
                });

            linha.Children.Add(
                new TextBlock
                {
                    Text = nome,
                    FontSize = 13,
                    VerticalAlignment = VerticalAlignment.Center,
                    Foreground = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#0F172A"))
                });

            var badge = new Border
            {
                Background = new SolidColorBrush(
                    (Color)ColorConverter.ConvertFromString("#DBEAFE")),
                CornerRadius = new CornerRadius(10),
                Padding = new Thickness(7, 2, 7, 2),
                Margin = new Thickness(8, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
                Child = new TextBlock
                {
                    Text = totalFicheiros.ToString(AppCulture.CulturaAtual),
                    FontSize = 11,
                    FontWeight = FontWeights.SemiBold,
                    Foreground = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#2563EB"))
                }
            };

            linha.Children.Add(badge);

            return linha;
        }

        private void TvPastas_SelectedItemChanged(
            object sender,
            RoutedPropertyChangedEventArgs<object> e)
        {
            // Ignores deselection and nodes whose Tag is null, such as the legacy group header.
            if (TvPastas.SelectedItem is not TreeViewItem item)
            {
                return;
            }

            if (item.Tag == null)
            {
                return;
            }

            string? pasta = item.Tag.ToString();

            if (string.IsNullOrWhiteSpace(pasta))
            {
                return;
            }

            pastaSelecionada = pasta;
            CarregarFicheirosDaPasta(pastaSelecionada);
        }

        private void CarregarFicheirosDaPasta(string pasta)
        {
            // Clearing first means a folder that no longer exists leaves the grid empty. The
            // folder label and summary text keep their previous values in that case.
            ficheiros.Clear();

            if (!Directory.Exists(pasta))
            {
                return;
            }

            var info = new DirectoryInfo(pasta);

            // Walks the folder and all its subfolders, with the newest LastWriteTime first.
            var files = ObterFicheirosRecursivosSeguro(pasta)
                .OrderByDescending(f => f.LastWriteTime)
                .ToList();

            TxtPastaAtual.Text = info.Name ?? "";

            foreach (var file in files)
            {
                // Tipo is the extension in upper case without the dot, and empty for files with no
                // extension. "g" is the culture's short date plus short time.
                var item = new ArquivoDocumentoItem
                {
                    Nome = file.Name,
                    Caminho = file.FullName,
                    Tipo = file.Extension.Replace(".", "").ToUpperInvariant(),
                    Tamanho = FormatarTamanho(file.Length),
                    DataAlteracao = file.LastWriteTime.ToString("g", AppCulture.CulturaAtual)
                };

                AplicarIconeAoFicheiro(item, file.Extension);

                ficheiros.Add(item);
            }

            // Exactly one file uses the singular text. Any other count, zero included, fills the
            // plural text with the count as its format argument.
            TxtResumo.Text = ficheiros.Count == 1 ?
                GestaoFinanceira.Services.TraducaoService.Texto("ArquivoDocumentos_Resumo_1Ficheiro") :
                string.Format(AppCulture.CulturaAtual, GestaoFinanceira.Services.TraducaoService.Texto("ArquivoDocumentos_Resumo_VariosFicheiros"), ficheiros.Count);
        }

        /// <summary>
        /// Depth-first search that stops at the first file found. An exception anywhere in the walk
        /// at this level returns false, even if a sibling subfolder holds files.
        /// </summary>
        private bool PastaTemFicheiros(string pasta)
        {
            if (!Directory.Exists(pasta))
            {
                return false;
            }

            try
            {
                if (Directory.EnumerateFiles(pasta).Any())
                {
                    return true;
                }

                foreach (var subPasta in Directory.EnumerateDirectories(pasta))
                {
                    if (PastaTemFicheiros(subPasta))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// If enumeration throws, counting stops at that level but keeps what was already added to
        /// total.
        /// </summary>
        private int ContarFicheirosRecursivo(string pasta)
        {
            if (!Directory.Exists(pasta))
            {
                return 0;
            }

            int total = 0;

            try
            {
                total += Directory.EnumerateFiles(pasta).Count();

                foreach (var subPasta in Directory.EnumerateDirectories(pasta))
                {
                    total += ContarFicheirosRecursivo(subPasta);
                }
            }
            catch
            {
            }

            return total;
        }

        /// <summary>
        /// The array is read inside the try and yielded outside it, because C# forbids yield return
        /// inside a try block that has a catch clause. An unreadable folder therefore yields
        /// nothing instead of throwing to the caller.
        /// </summary>
        private IEnumerable<DirectoryInfo> ObterSubpastasSeguro(string pasta)
        {
            if (!Directory.Exists(pasta))
            {
                yield break;
            }

            DirectoryInfo[] subpastas;

            try
            {
                var info = new DirectoryInfo(pasta);
                subpastas = info.GetDirectories();
            }
            catch
            {
                yield break;
            }

            foreach (var subpasta in subpastas)
            {
                yield return subpasta;
            }
        }

        /// <summary>
        /// Yields the folder's own files first, then each subfolder's files recursively. If the
        /// folder's files can't be read, its subfolders are skipped too.
        /// </summary>
        private IEnumerable<FileInfo> ObterFicheirosRecursivosSeguro(string pasta)
        {
            if (!Directory.Exists(pasta))
            {
                yield break;
            }

            FileInfo[] ficheirosPasta;

            try
            {
                var info = new DirectoryInfo(pasta);
                ficheirosPasta = info.GetFiles();
            }
            catch
            {
                yield break;
            }

            foreach (var ficheiro in ficheirosPasta)
            {
                yield return ficheiro;
            }

            foreach (var subpasta in ObterSubpastasSeguro(pasta))
            {
                foreach (var ficheiro in ObterFicheirosRecursivosSeguro(subpasta.FullName))
                {
                    yield return ficheiro;
                }
            }
        }

        /// <summary>
        /// Uses 1024-based units with one decimal in the thread's current culture. For example,
        /// 1536 bytes gives 1.5 KB and 1048576 bytes gives 1.0 MB. Anything below 1024 is shown as
        /// whole bytes.
        /// </summary>
        private string FormatarTamanho(long bytes)
        {
            if (bytes < 1024)
            {
                return $"{bytes} B";
            }

            double kb = bytes / 1024.0;

            if (kb < 1024)
            {
                return $"{kb:N1} KB";
            }

            double mb = kb / 1024.0;

            if (mb < 1024)
            {
                return $"{mb:N1} MB";
            }

            double gb = mb / 1024.0;

            return $"{gb:N1} GB";
        }

        private ArquivoDocumentoItem? ObterFicheiroSelecionado()
        {
            if (DgFicheiros.SelectedItem is ArquivoDocumentoItem item)
            {
                return item;
            }

            return null;
        }

        /// <summary>
        /// Returns silently when nothing is selected or the file has since been deleted. Shell
        /// execution opens the file with its associated program, and launch errors appear in a
        /// warning box.
        /// </summary>
        private void AbrirFicheiroSelecionado()
        {
            var item = ObterFicheiroSelecionado();

            if (item == null)
            {
                return;
            }

            if (!File.Exists(item.Caminho))
            {
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = item.Caminho,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void BtnAbrirFicheiro_Click(object sender, RoutedEventArgs e)
        {
            AbrirFicheiroSelecionado();
        }

        private void DgFicheiros_MouseDoubleClick(
            object sender,
            MouseButtonEventArgs e)
        {
            AbrirFicheiroSelecionado();
        }

        private void BtnAbrirPasta_Click(object sender, RoutedEventArgs e)
        {
            // Falls back to the root when no folder has been selected. The folder is recreated if
            // it was deleted, so the shell can open it.
            string pasta = string.IsNullOrWhiteSpace(pastaSelecionada)
                ? pastaRaiz
                : pastaSelecionada;

            if (!Directory.Exists(pasta))
            {
                Directory.CreateDirectory(pasta);
            }

            Process.Start(new ProcessStartInfo
            {
                FileName = pasta,
                UseShellExecute = true
            });
        }

        private void BtnAtualizar_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilds the tree first, then reloads the grid from the last selected folder.
            CarregarPastas();

            if (!string.IsNullOrWhiteSpace(pastaSelecionada))
            {
                CarregarFicheirosDaPasta(pastaSelecionada);
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // Lets the window be dragged by its custom title bar.
            DragMove();
        }
    }

    /// <summary>
    /// Row model for the grid. It raises no change notifications, so every value is set before the
    /// item is added to the collection.
    /// </summary>
    public class ArquivoDocumentoItem
    {
        public string Nome { get; set; } = "";
        public string Caminho { get; set; } = "";
        public string Tipo { get; set; } = "";
        public string Tamanho { get; set; } = "";
        public string DataAlteracao { get; set; } = "";

        /// <summary>
        /// Replaced for every listed file, since AplicarIconeAoFicheiro sets Icone in all of its
        /// branches.
        /// </summary>
        public string Icone { get; set; } = "📄";
        public string CorIcone { get; set; } = "#64748B";
        public string FundoIcone { get; set; } = "#F1F5F9";
    }
}
