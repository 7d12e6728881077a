/*
 * Lists the current user's fixed incomes in a grid and lets the user create, edit and delete them
 * through a modal dialog. Changes are saved through RecebimentoFixoService, and edits and
 * deletions also call RecebimentoService with the affected fixed income. Category, method and
 * initial-state values are rewritten into lowercase codes such as "salary" or "bank_transfer" on
 * load and before every save, so the grid and storage hold one form.
 * CategoriaRecebimentoParaTextoConverter turns those codes back into translated labels for
 * display. After every change the whole list is reloaded from the service, rebound to the grid and
 * the active entries are recounted.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class RecebimentosFixosWindow : Window
    {
        /// <summary>
        /// Its Id scopes both the list that is loaded and the incomes that are added, and it is
        /// passed to every dialog this window opens.
        /// </summary>
        private readonly Utilizador utilizadorAtual;
        /// <summary>
        /// This one instance stays the grid's ItemsSource for the window's lifetime. It is cleared
        /// and refilled on each reload rather than replaced.
        /// </summary>
        private readonly ObservableCollection<RecebimentoFixo> recebimentosFixos = new ObservableCollection<RecebimentoFixo>();

        /// <summary>
        /// InitializeComponent must run first because it creates the named controls the text
        /// setters write to. utilizadorAtual must be assigned before CarregarRecebimentosFixos,
        /// which reads its Id.
        /// </summary>
        public RecebimentosFixosWindow(Utilizador utilizador)
        {
            InitializeComponent();
            AppIconService.Aplicar(this);

            utilizadorAtual = utilizador;

            AplicarTextosTraduzidos();
            CarregarRecebimentosFixos();
        }

        private void AplicarTextosTraduzidos()
        {
            Title = TextoTraduzido("Titulo_RecebimentosFixos", "Recebimentos Fixos");

            TxtTituloJanela.Text = TextoTraduzido("Titulo_RecebimentosFixos", "Recebimentos Fixos");
            TxtTituloPrincipal.Text = TextoTraduzido("Titulo_RecebimentosFixos", "Recebimentos Fixos");
            TxtSubtituloPrincipal.Text = TextoTraduzido(
                "RecebimentosFixos_Subtitulo",
                "Define os recebimentos que devem ser gerados automaticamente ao longo dos meses.");

            BtnNovoRecebimentoFixo.Content = TextoTraduzido("Btn_NovoRecebimentoFixo", "+ Definir recebimento");

            MenuEditarRecebimentoFixo.Header = TextoTraduzido("Word_Edit_Menu", "Editar");
            MenuEliminarRecebimentoFixo.Header = TextoTraduzido("Word_Delete_Menu", "Eliminar");

            ColDescricao.Header = TextoTraduzido("Txt_Title_List_Descricao", "Descrição");
            ColCategoria.Header = TextoTraduzido("Txt_Title_List_Categoria", "Categoria");
            ColOrigem.Header = TextoTraduzido("Txt_Title_List_Origem", "Origem");
            ColValor.Header = TextoTraduzido("Txt_Title_List_Valor", "Valor");
            ColMetodo.Header = TextoTraduzido("Txt_Title_List_Metodo", "Método");
            ColDia.Header = TextoTraduzido("Txt_Title_List_Dia", "Dia");
            ColEstadoInicial.Header = TextoTraduzido("Txt_Title_List_EstadoInicial", "Estado inicial");
            ColAtivo.Header = TextoTraduzido("Txt_Title_List_Ativo", "Ativo");

            TxtListaRecebimentosFixosTitulo.Text = TextoTraduzido(
                "RecebimentosFixos_Lista_Titulo",
                "Lista de recebimentos fixos");

            TxtListaRecebimentosFixosDescricao.Text = TextoTraduzido(
                "RecebimentosFixos_Lista_Descricao",
                "Clica com o botão direito numa linha para editar ou eliminar.");
        }

        /// <summary>
        /// Treats a blank result, or one equal to the key itself, as a missing translation. For
        /// example, if Texto("Titulo_RecebimentosFixos") returns "Titulo_RecebimentosFixos", the
        /// window shows "Recebimentos Fixos" instead of the raw key.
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

        private void CarregarRecebimentosFixos()
        {
            // Clearing first keeps a reload after an add, edit or delete from duplicating rows
            // already shown.
            recebimentosFixos.Clear();

            var lista = RecebimentoFixoService.ObterRecebimentosFixos(utilizadorAtual.Id);

            foreach (var recebimento in lista)
            {
                // Each loaded item is normalized in place before it enters the collection. Stored
                // legacy labels therefore reach the grid and the converter already as codes.
                recebimento.Categoria = NormalizarCategoriaRecebimento(recebimento.Categoria);
                recebimento.Metodo = NormalizarMetodo(recebimento.Metodo);
                recebimento.EstadoInicial = NormalizarEstado(recebimento.EstadoInicial);

                recebimentosFixos.Add(recebimento);
            }

            // The same collection instance is assigned again. Nulling it first makes the grid drop
            // its rows and rebuild them from the refilled collection.
            DgRecebimentosFixos.ItemsSource = null;
            DgRecebimentosFixos.ItemsSource = recebimentosFixos;

            AtualizarResumoRecebimentosFixos();
        }

        private void AtualizarResumoRecebimentosFixos()
        {
            // Returns without counting when the summary text block has not been created.
            if (TxtTotalRecebimentosFixos == null)
            {
                return;
            }

            // Only entries with Ativo set are counted. Three entries with two active give "2
            // ativos" through the plural template, formatted with AppCulture.CulturaAtual. Exactly
            // one uses the singular text, and zero uses the plural template ("0 ativos").
            int total = recebimentosFixos.Count(r => r.Ativo);

            TxtTotalRecebimentosFixos.Text = total == 1
                ? TextoTraduzido("RecebimentosFixos_Resumo_AtivoSingular", "1 ativo")
                : string.Format(
                    AppCulture.CulturaAtual,
                    TextoTraduzido("RecebimentosFixos_Resumo_AtivoPlural", "{0} ativos"),
                    total);
        }

        /// <summary>
        /// The value is trimmed before matching, and matching is case-sensitive. " Salário "
        /// becomes "salary", but "salário" is not listed, so it is returned unchanged. Unmatched
        /// values are returned as given, without the trim, and null becomes "".
        /// </summary>
        private static string NormalizarCategoriaRecebimento(string? categoria)
        {
            return categoria?.Trim() switch
            {
                "Ordenado" => "salary",
                "Salário" => "salary",
                "Salario" => "salary",
                "Salary" => "salary",
                "salary" => "salary",

                "Subsídio de alimentação" => "meal_allowance",
                "Subsidio de Alimentacao" => "meal_allowance",
                "Subsidio de alimentação" => "meal_allowance",
                "Meal allowance" => "meal_allowance",
                "Meal Allowance" => "meal_allowance",
                "meal_allowance" => "meal_allowance",

                "Renda" => "rent",
                "Rent" => "rent",
                "rent" => "rent",

                "Avença" => "retainer",
                "Avenca" => "retainer",
                "Retainer" => "retainer",
                "retainer" => "retainer",

                "Outro" => "other",
                "Other" => "other",
                "other" => "other",

                _ => categoria ?? ""
            };
        }

        /// <summary>
        /// Portuguese labels (with and without accents), English labels and the codes themselves
        /// all map to one code. For example, "Transferência bancária" and "Bank Transfer" both give
        /// "bank_transfer", and "Check" gives "cheque". Anything unmatched comes back as given, and
        /// null becomes "".
        /// </summary>
        private static string NormalizarMetodo(string? metodo)
        {
            return metodo?.Trim() switch
            {
                "Dinheiro" => "cash",
                "Numerário" => "cash",
                "Numerario" => "cash",
                "Cash" => "cash",
                "cash" => "cash",

                "Transferência" => "bank_transfer",
                "Transferencia" => "bank_transfer",
                "Transferência bancária" => "bank_transfer",
                "Transferencia bancaria" => "bank_transfer",
                "Bank transfer" => "bank_transfer",
                "Bank Transfer" => "bank_transfer",
                "bank_transfer" => "bank_transfer",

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

                "MB Way" => "mb_way",
                "MB WAY" => "mb_way",
                "mb_way" => "mb_way",

                "Cheque" => "cheque",
                "cheque" => "cheque",
                "Check" => "cheque",
                "check" => "cheque",

                "Outro" => "other",
                "Other" => "other",
                "other" => "other",

                _ => metodo ?? ""
            };
        }

        /// <summary>
        /// Only three states are recognised: paid, pending and received. Other text is kept as
        /// given, and null becomes "".
        /// </summary>
        private static string NormalizarEstado(string? estado)
        {
            return estado?.Trim() switch
            {
                "Pago" => "paid",
                "Paid" => "paid",
                "paid" => "paid",

                "Pendente" => "pending",
                "Pending" => "pending",
                "pending" => "pending",

                "Recebido" => "received",
                "Received" => "received",
                "received" => "received",

                _ => estado ?? ""
            };
        }

        /// <summary>
        /// The dialog is modal and owned by this window. Nothing is saved unless it closes with a
        /// true result and a non-null NovoRecebimentoFixo.
        /// </summary>
        private void BtnNovoRecebimentoFixo_Click(object sender, RoutedEventArgs e)
        {
            var janelaNovo = new NovoRecebimentoFixoWindow(utilizadorAtual)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            if (janelaNovo.ShowDialog() == true && janelaNovo.NovoRecebimentoFixo != null)
            {
                // The dialog's result is normalized before AdicionarRecebimentoFixo receives it,
                // so new entries are stored in the same code form as reloaded ones.
                janelaNovo.NovoRecebimentoFixo.Categoria =
                    NormalizarCategoriaRecebimento(janelaNovo.NovoRecebimentoFixo.Categoria);

                janelaNovo.NovoRecebimentoFixo.Metodo =
                    NormalizarMetodo(janelaNovo.NovoRecebimentoFixo.Metodo);

                janelaNovo.NovoRecebimentoFixo.EstadoInicial =
                    NormalizarEstado(janelaNovo.NovoRecebimentoFixo.EstadoInicial);

                RecebimentoFixoService.AdicionarRecebimentoFixo(
                    utilizadorAtual.Id,
                    janelaNovo.NovoRecebimentoFixo);

                CarregarRecebimentosFixos();
            }
        }

        /// <summary>
        /// Does nothing unless a row is selected. Otherwise it reuses the edit handler, which
        /// accepts the mouse arguments because they are RoutedEventArgs.
        /// </summary>
        private void DgRecebimentosFixos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DgRecebimentosFixos.SelectedItem is not RecebimentoFixo)
            {
                return;
            }

            MenuEditarRecebimentoFixo_Click(sender, e);
        }

        private void MenuEditarRecebimentoFixo_Click(object sender, RoutedEventArgs e)
        {
            if (DgRecebimentosFixos.SelectedItem is not RecebimentoFixo recebimentoSelecionado)
            {
                return;
            }

            // The selected item is handed to the dialog so it can prefill its fields. The result
            // is read back from the dialog's NovoRecebimentoFixo.
            var janelaEditar = new NovoRecebimentoFixoWindow(utilizadorAtual, recebimentoSelecionado)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            if (janelaEditar.ShowDialog() != true || janelaEditar.NovoRecebimentoFixo == null)
            {
                return;
            }

            var editado = janelaEditar.NovoRecebimentoFixo;

            // Every editable field is copied onto the selected item, normalizing the three coded
            // fields. The item's Id is not copied, so it keeps identifying the stored record.
            recebimentoSelecionado.Descricao = editado.Descricao;
            recebimentoSelecionado.Categoria = NormalizarCategoriaRecebimento(editado.Categoria);
            recebimentoSelecionado.Origem = editado.Origem;
            recebimentoSelecionado.Valor = editado.Valor;
            recebimentoSelecionado.Metodo = NormalizarMetodo(editado.Metodo);
            recebimentoSelecionado.DiaMovimento = editado.DiaMovimento;
            recebimentoSelecionado.EstadoInicial = NormalizarEstado(editado.EstadoInicial);
            recebimentoSelecionado.Observacoes = editado.Observacoes;
            recebimentoSelecionado.Ativo = editado.Ativo;

            // The fixed income is saved first, and the same updated object is then passed on for
            // the incomes linked to it. The reload afterwards replaces the grid's objects with
            // what the service returns.
            RecebimentoFixoService.AtualizarRecebimentoFixo(recebimentoSelecionado);
            RecebimentoService.AtualizarRecebimentosGeradosPorFixo(recebimentoSelecionado);

            CarregarRecebimentosFixos();
        }

        private void MenuEliminarRecebimentoFixo_Click(object sender, RoutedEventArgs e)
        {
            if (DgRecebimentosFixos.SelectedItem is not RecebimentoFixo recebimentoSelecionado)
            {
                return;
            }

            // Any answer other than Yes, including closing the box, leaves the entry untouched.
            var resultado = MessageBox.Show(
                TextoTraduzido(
                    "Msg_EliminarRecebimentoFixoConfirmacao",
                    "Tem a certeza que deseja eliminar este recebimento fixo? O histórico já gerado será mantido."),
                TextoTraduzido("Titulo_EliminarRecebimentoFixo", "Eliminar recebimento fixo"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (resultado != MessageBoxResult.Yes)
            {
                return;
            }

            // The fixed income is deleted by Id. That same Id is then passed to
            // RecebimentoService.EliminarRecebimentosPorRecebimentoFixoId.
            RecebimentoFixoService.EliminarRecebimentoFixo(recebimentoSelecionado.Id);
            RecebimentoService.EliminarRecebimentosPorRecebimentoFixoId(recebimentoSelecionado.Id);

            CarregarRecebimentosFixos();
        }

        /// <summary>
        /// Row selection on right-click is delegated to MainWindow only when it is this window's
        /// Owner. With any other owner nothing is done here, so the context menu acts on whatever
        /// row is already selected.
        /// </summary>
        private void DgRecebimentosFixos_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Owner is MainWindow mainWindow)
            {
                mainWindow.SelecionarLinhaDataGridNoCliqueDireito(DgRecebimentosFixos, e);
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging the title bar. DragMove is called from the
            // left-button-down handler, where it can start a drag.
            DragMove();
        }
    }

    /// <summary>
    /// Grid binding converter that shows both category codes and older stored labels as translated
    /// text. A trimmed value that matches none of the cases is shown as is, and null shows as "".
    /// </summary>
    public class CategoriaRecebimentoParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string categoria = value?.ToString()?.Trim() ?? "";

            return categoria switch
            {
                "salary" => TextoTraduzido("Categoria_Ordenado", "Ordenado"),
                "meal_allowance" => TextoTraduzido("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),
                "rent" => TextoTraduzido("Categoria_Renda", "Renda"),
                "retainer" => TextoTraduzido("Categoria_Avenca", "Avença"),
                "other" => TextoTraduzido("Categoria_Outro", "Outro"),

                "Ordenado" => TextoTraduzido("Categoria_Ordenado", "Ordenado"),
                "Salário" => TextoTraduzido("Categoria_Ordenado", "Ordenado"),
                "Salario" => TextoTraduzido("Categoria_Ordenado", "Ordenado"),
                "Salary" => TextoTraduzido("Categoria_Ordenado", "Ordenado"),

                "Subsídio de alimentação" => TextoTraduzido("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),
                "Subsidio de Alimentacao" => TextoTraduzido("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),
                "Meal allowance" => TextoTraduzido("Categoria_SubsidioAlimentacao", "Subsídio de alimentação"),

                "Renda" => TextoTraduzido("Categoria_Renda", "Renda"),
                "Rent" => TextoTraduzido("Categoria_Renda", "Renda"),

                "Avença" => TextoTraduzido("Categoria_Avenca", "Avença"),
                "Avenca" => TextoTraduzido("Categoria_Avenca", "Avença"),
                "Retainer" => TextoTraduzido("Categoria_Avenca", "Avença"),

                "Outro" => TextoTraduzido("Categoria_Outro", "Outro"),
                "Other" => TextoTraduzido("Categoria_Outro", "Outro"),

                _ => categoria
            };
        }

        /// <summary>
        /// Only the Portuguese fallback labels and some English labels are mapped back to codes,
        /// for example "Renda" to "rent". A translated label outside this list, or "Salário", is
        /// returned unchanged rather than as a code.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string texto = value?.ToString()?.Trim() ?? "";

            return texto switch
            {
                "Ordenado" => "salary",
                "Salary" => "salary",

                "Subsídio de alimentação" => "meal_allowance",
                "Meal allowance" => "meal_allowance",

                "Renda" => "rent",
                "Rent" => "rent",

                "Avença" => "retainer",
                "Retainer" => "retainer",

                "Outro" => "other",
                "Other" => "other",

                _ => texto
            };
        }

        /// <summary>
        /// Same rule as the window's helper: blank text, or text equal to the key, falls back to
        /// the given Portuguese default.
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
    }
}
