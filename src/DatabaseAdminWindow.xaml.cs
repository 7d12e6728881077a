/*
 * Provides a window for browsing and editing a fixed set of SQLite tables. On construction it
 * lists the database tables that also appear in a whitelist, and selecting one loads all its rows
 * into a DataTable whose default view feeds the grid. The loaded table, its view, its name and its
 * detected primary key column are shared state that the save, delete, filter and column-generation
 * handlers all read, so each works on whichever table was loaded last. Saving writes back modified
 * rows one UPDATE at a time, and deleting runs in a transaction that first removes known dependent
 * rows.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GestaoFinanceira.Data;

namespace GestaoFinanceira
{
    public partial class DatabaseAdminWindow
    {
        /// <summary>
        /// Case-insensitive whitelist that gates both which tables appear in the combo box and
        /// which ones CarregarTabela will query; table names are put into SQL text only after
        /// passing this check. Database tables not listed here stay hidden, and listed names absent
        /// from the database simply do not appear.
        /// </summary>
        private readonly HashSet<string> tabelasPermitidas = new(StringComparer.OrdinalIgnoreCase)
        {
            "Utilizadores",
            "Recebimentos",
            "Despesas",
            "Dividas",
            "Vendas",
            "Cartoes",
            "RecebimentosFixos",
            "DespesasFixas",
            "ObjetivosPoupanca",
            "Planeamentos",
            "ResultadosCicloFinanceiro",
            "VendaComprovativos",
            "DespesasComprovativos",
            "DividaPrestacoesPagas",
            "PreferenciasUtilizador"
        };

        /// <summary>
        /// The rows of the loaded table; its RowState values tell the save handler which rows were
        /// edited since the last load or save.
        /// </summary>
        private DataTable? tabelaAtual;
        /// <summary>
        /// Default view of tabelaAtual, bound to the grid and used for text filtering.
        /// </summary>
        private DataView? viewAtual;
        private string nomeTabelaAtual = "";
        /// <summary>
        /// Name of the loaded table's primary key column, used as the WHERE key for updates and
        /// deletes and to make that grid column read-only; it stays "Id" when no key is declared.
        /// </summary>
        private string chavePrimariaAtual = "Id";

        public DatabaseAdminWindow()
        {
            InitializeComponent();
            AppIconService.Aplicar(this);
            // Runs after InitializeComponent because it fills CmbTabelas, and selecting its first
            // item here immediately loads that table.
            CarregarListaTabelas();
        }

        private void CarregarListaTabelas()
        {
            try
            {
                using var connection = new SqliteConnection(DatabaseService.ConnectionString);
                connection.Open();

                // The sqlite_% filter excludes SQLite's internal tables before the whitelist is
                // applied.
                using var command = new SqliteCommand(@"
                    SELECT name
                    FROM sqlite_master
                    WHERE type = 'table'
                      AND name NOT LIKE 'sqlite_%'
                    ORDER BY name;
                ", connection);

                using var reader = command.ExecuteReader();

                var tabelas = new List<string>();

                while (reader.Read())
                {
                    string nomeTabela = reader["name"]?.ToString() ?? "";

                    if (tabelasPermitidas.Contains(nomeTabela))
                    {
                        tabelas.Add(nomeTabela);
                    }
                }

                CmbTabelas.ItemsSource = tabelas;

                if (tabelas.Count > 0)
                {
                    // Changing SelectedIndex raises SelectionChanged, so the first table is loaded
                    // without a separate call.
                    CmbTabelas.SelectedIndex = 0;
                }

                TxtEstado.Text = "Tabelas carregadas.";
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Erro ao carregar tabelas:\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void CmbTabelas_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CmbTabelas.SelectedItem == null)
            {
                return;
            }

            // The items are plain strings, so ToString returns the table name itself.
            nomeTabelaAtual = CmbTabelas.SelectedItem.ToString() ?? "";

            if (string.IsNullOrWhiteSpace(nomeTabelaAtual))
            {
                return;
            }

            CarregarTabela(nomeTabelaAtual);
        }

        private void CarregarTabela(string nomeTabela)
        {
            // Repeats the whitelist check because the name is interpolated into the SELECT below.
            if (!tabelasPermitidas.Contains(nomeTabela))
            {
                MessageBox.Show(
                    "Tabela não permitida.",
                    "Bloqueado",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            try
            {
                using var connection = new SqliteConnection(DatabaseService.ConnectionString);
                connection.Open();

                // Must be set before the grid is rebound, because DgDados_AutoGeneratingColumn
                // reads it while the new columns are generated.
                chavePrimariaAtual = ObterChavePrimaria(connection, nomeTabela);

                // Rows come back in descending key order, so with an integer Id the most recently
                // inserted rows are shown first.
                using var command = new SqliteCommand(
                    $"SELECT * FROM [{nomeTabela}] ORDER BY [{chavePrimariaAtual}] DESC;",
                    connection);

                using var reader = command.ExecuteReader();

                var tabela = new DataTable(nomeTabela);
                tabela.Load(reader);

                tabelaAtual = tabela;
                viewAtual = tabelaAtual.DefaultView;

                DgDados.ItemsSource = viewAtual;

                // Clearing the filter raises TextChanged, and AplicarFiltro then resets RowFilter
                // on the new view just assigned above; the line count is written afterwards so it
                // reflects the full table.
                TxtFiltro.Text = "";
                TxtEstado.Text = "Tabela carregada: " + nomeTabela;
                TxtTotalLinhas.Text = $"{tabelaAtual.Rows.Count} linhas";
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Erro ao carregar a tabela " + nomeTabela + ":\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private string ObterChavePrimaria(SqliteConnection connection, string nomeTabela)
        {
            using var command = new SqliteCommand(
                "PRAGMA table_info([" + nomeTabela + "]);",
                connection);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                int pk = Convert.ToInt32(reader["pk"]);

                if (pk == 1)
                {
                    return reader["name"]?.ToString() ?? "Id";
                }
            }

            return "Id";
        }

        private void BtnRecarregar_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(nomeTabelaAtual))
            {
                return;
            }

            CarregarTabela(nomeTabelaAtual);
        }

        private void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            // Nothing to save until a table has been loaded.
            if (tabelaAtual == null || string.IsNullOrWhiteSpace(nomeTabelaAtual))
            {
                return;
            }

            try
            {
                // Pending edits in the grid's current cell and row are committed first; otherwise
                // the value being typed would not yet be in the DataRow and its RowState would not
                // be Modified.
                DgDados.CommitEdit(DataGridEditingUnit.Cell, true);
                DgDados.CommitEdit(DataGridEditingUnit.Row, true);

                using var connection = new SqliteConnection(DatabaseService.ConnectionString);
                connection.Open();

                int alteradas = 0;

                foreach (DataRow row in tabelaAtual.Rows)
                {
                    // Only edited rows are written back; rows in any other state are not sent to
                    // the database.
                    if (row.RowState == DataRowState.Modified)
                    {
                        AtualizarLinha(connection, nomeTabelaAtual, row);
                        alteradas++;
                    }
                }

                // Runs only after every UPDATE succeeded, resetting all rows to Unchanged so the
                // next save does not resend them. If an UPDATE throws, this is skipped, so the
                // rows keep their Modified state and a later save sends them again.
                tabelaAtual.AcceptChanges();

                TxtEstado.Text = alteradas == 1
                    ? "1 linha atualizada."
                    : $"{alteradas} linhas atualizadas.";

                MessageBox.Show(
                    "Alterações guardadas com sucesso.",
                    "Guardado",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Erro ao guardar alterações:\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void AtualizarLinha(
            SqliteConnection connection,
            string nomeTabela,
            DataRow row)
        {
            // Fails when the detected or default key column is not in the loaded data, which the
            // save handler reports as an error.
            if (!row.Table.Columns.Contains(chavePrimariaAtual))
            {
                throw new InvalidOperationException(
                    "A tabela não contém a chave primária " + chavePrimariaAtual + ".");
            }

            object idValor = row[chavePrimariaAtual];

            // The key column is left out of the SET list, so the key itself is never changed by a
            // save.
            var colunas = row.Table.Columns
                .Cast<DataColumn>()
                .Where(c => !c.ColumnName.Equals(chavePrimariaAtual, StringComparison.OrdinalIgnoreCase))
                .ToList();

            var setSql = string.Join(", ", colunas.Select(c =>
                "[" + c.ColumnName + "] = @" + c.ColumnName));

            using var command = new SqliteCommand(
                $@"
                UPDATE [{nomeTabela}]
                SET {setSql}
                WHERE [{chavePrimariaAtual}] = @__PK;
            ",
                connection);

            foreach (DataColumn coluna in colunas)
            {
                object valor = row[coluna];

                if (valor == DBNull.Value)
                {
                    command.Parameters.AddWithValue("@" + coluna.ColumnName, DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + coluna.ColumnName, valor);
                }
            }

            command.Parameters.AddWithValue("@__PK", idValor);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the selected grid row by primary key after the user confirms, removing known
        /// dependent rows first in the same transaction and then reloading the table.
        /// </summary>
        private void BtnApagarLinha_Click(object sender, RoutedEventArgs e)
        {
            if (DgDados.SelectedItem is not DataRowView rowView)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(nomeTabelaAtual))
            {
                return;
            }

            if (!rowView.Row.Table.Columns.Contains(chavePrimariaAtual))
            {
                MessageBox.Show(
                    "Não foi possível encontrar a chave primária da tabela.",
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                return;
            }

            // The key is read from the row currently held in memory, so it identifies the database
            // row as it was when the table was loaded.
            object idValor = rowView.Row[chavePrimariaAtual];

            var resposta = MessageBox.Show(
                $"Tens a certeza que queres apagar esta linha?\n\n" +
                $"Tabela: {nomeTabelaAtual}\n{chavePrimariaAtual}: {idValor}\n\n" +
                "Os registos dependentes associados também serão eliminados.",
                "Confirmar apagar",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (resposta != MessageBoxResult.Yes)
            {
                return;
            }

            try
            {
                using var connection = new SqliteConnection(DatabaseService.ConnectionString);
                connection.Open();

                // Dependent deletes and the main delete share this transaction, so either all of
                // them take effect or none do.
                using var transaction = connection.BeginTransaction();

                try
                {
                    ApagarRegistosDependentes(
                        connection,
                        transaction,
                        nomeTabelaAtual,
                        idValor);

                    using var command = new SqliteCommand(
                        $@"
                DELETE FROM [{nomeTabelaAtual}]
                WHERE [{chavePrimariaAtual}] = @Id;
            ",
                        connection,
                        transaction);

                    command.Parameters.AddWithValue("@Id", idValor);

                    int linhasAfetadas = command.ExecuteNonQuery();

                    // No matching row means it was already removed elsewhere; throwing here rolls
                    // back any dependent rows deleted above.
                    if (linhasAfetadas == 0)
                    {
                        throw new InvalidOperationException(
                            "A linha selecionada já não existe na base de dados.");
                    }

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    // Rethrowing sends the error to the outer catch, which shows it and skips the
                    // reload.
                    throw;
                }

                CarregarTabela(nomeTabelaAtual);
                TxtEstado.Text = "Linha apagada.";
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Erro ao apagar linha:\n" + ex.Message,
                    "Erro",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Only Despesas has dependents handled here; for any other table this does nothing and
        /// only the selected row is deleted.
        /// </summary>
        private void ApagarRegistosDependentes(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string nomeTabela,
            object id)
        {
            if (nomeTabela.Equals("Despesas", StringComparison.OrdinalIgnoreCase))
            {
                ExecutarDeleteDependenteSeTabelaExistir(
                    connection,
                    transaction,
                    "DespesasComprovativos",
                    "DespesaId",
                    id);

                ExecutarDeleteDependenteSeTabelaExistir(
                    connection,
                    transaction,
                    "DespesaPagamentosParciais",
                    "DespesaId",
                    id);
            }
        }

        /// <summary>
        /// Deletes the rows of a child table that point at the given id, doing nothing if that
        /// child table is not present, so the delete also works on databases that lack it.
        /// </summary>
        private void ExecutarDeleteDependenteSeTabelaExistir(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            string colunaEstrangeira,
            object id)
        {
            if (!TabelaExiste(connection, transaction, tabela))
            {
                return;
            }

            using var command = new SqliteCommand(
                $@"
                DELETE FROM [{tabela}]
                WHERE [{colunaEstrangeira}] = @Id;
            ",
                connection,
                transaction);

            command.Parameters.AddWithValue("@Id", id);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The table name is passed as a parameter rather than built into the SQL. The command is
        /// given the open transaction because Microsoft.Data.Sqlite requires commands on a
        /// connection with a pending transaction to be enlisted in it.
        /// </summary>
        private bool TabelaExiste(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string nomeTabela)
        {
            using var command = new SqliteCommand(
                @"
                SELECT COUNT(*)
                FROM sqlite_master
                WHERE type = 'table'
                  AND name = @NomeTabela;
            ",
                connection,
                transaction);

            command.Parameters.AddWithValue("@NomeTabela", nomeTabela);

            object resultado = command.ExecuteScalar();

            // COUNT(*) returns an integer (Int64), which is converted for the comparison.
            return Convert.ToInt32(resultado) > 0;
        }

        private void TxtFiltro_TextChanged(object sender, TextChangedEventArgs e)
        {
            AplicarFiltro();
        }

        /// <summary>
        /// Filters the grid with an OR of LIKE tests, one per string column, all using the same
        /// escaped text. For a table with Nome (string) and Valor (double), typing ab gives
        /// "Convert([Nome], 'System.String') LIKE '%ab%'", so numeric and date columns are never
        /// matched. A table with no string columns gives an empty filter and shows every row.
        /// </summary>
        private void AplicarFiltro()
        {
            if (viewAtual == null || tabelaAtual == null)
            {
                return;
            }

            string filtro = TxtFiltro.Text.Trim();

            // An empty or whitespace-only filter clears RowFilter and shows the unfiltered count.
            if (string.IsNullOrWhiteSpace(filtro))
            {
                viewAtual.RowFilter = "";
                TxtTotalLinhas.Text = $"{viewAtual.Count} linhas";
                return;
            }

            try
            {
                var condicoes = tabelaAtual.Columns
                    .Cast<DataColumn>()
                    .Where(c => c.DataType == typeof(string))
                    .Select(c => $"Convert([{c.ColumnName}], 'System.String') LIKE '%{EscaparFiltro(filtro)}%'")
                    .ToList();

                viewAtual.RowFilter = string.Join(" OR ", condicoes);
                TxtTotalLinhas.Text = $"{viewAtual.Count} linhas filtradas";
            }
            catch
            {
                // If the built expression is rejected by the DataView, the filter is cleared
                // instead of the exception reaching the UI.
                viewAtual.RowFilter = "";
            }
        }

        /// <summary>
        /// Makes user text literal inside a DataView LIKE expression: quotes are doubled, and the
        /// bracket and wildcard characters are wrapped in brackets. For example, O'Neil becomes
        /// O''Neil and 50% becomes 50[%].
        /// </summary>
        private string EscaparFiltro(string texto)
        {
            return texto
                .Replace("'", "''")
                .Replace("[", "[[]")
                .Replace("%", "[%]")
                .Replace("*", "[*]");
        }

        /// <summary>
        /// Called for each column while the grid binds to a newly loaded view; it relies on
        /// chavePrimariaAtual already holding that table's key name.
        /// </summary>
        private void DgDados_AutoGeneratingColumn(object? sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName.Equals(chavePrimariaAtual, StringComparison.OrdinalIgnoreCase))
            {
                // Making the key column read-only keeps key values from being edited in the grid,
                // since the key is what updates and deletes match on.
                if (e.Column is DataGridTextColumn colunaId)
                {
                    colunaId.IsReadOnly = true;
                }
            }

            // The header is set to the raw column name.
            e.Column.Header = e.PropertyName;

            // Only text columns get the styles; other generated column types keep their defaults.
            if (e.Column is DataGridTextColumn coluna)
            {
                coluna.ElementStyle = new Style(typeof(TextBlock))
                {
                    Setters =
            {
                new Setter(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center),
                new Setter(TextBlock.PaddingProperty, new Thickness(8, 0, 8, 0))
            }
                };

                coluna.EditingElementStyle = new Style(typeof(TextBox))
                {
                    Setters =
            {
                new Setter(TextBox.PaddingProperty, new Thickness(8, 0, 8, 0)),
                new Setter(TextBox.VerticalContentAlignmentProperty, VerticalAlignment.Center)
            }
                };
            }
        }

        private void BtnMinimizar_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void BtnMaximizar_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between maximized and normal, so a second click restores the previous size.
            WindowState = WindowState == WindowState.Maximized
                ? WindowState.Normal
                : WindowState.Maximized;
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
