/*
 * Reads and writes income rows in the Recebimentos table for a user, opening a new SQLite
 * connection per call. Inserts and full updates default blank DataReferenciaCiclo and
 * DataPagamentoReal to Data, and the readers apply the same default for NULL columns. Both readers
 * map rows through ObterTexto and ObterInteiro, which look columns up by name and fall back to
 * defaults. Two template operations share CondicaoGeradosPorVir so they only reach rows a template
 * generated that are still in the future and were never edited by hand. These are pushing template
 * changes onto its rows and deleting them together with their proof files.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    public static class RecebimentoService
    {
        /// <summary>
        /// Inserts one row and returns its new Id. GarantirColunasRecebimentosAntecipados runs
        /// before anything else, as it does in the other add, read and full-update methods.
        /// </summary>
        public static int AdicionarRecebimento(
            int utilizadorId,
            Recebimento recebimento)
        {
            DatabaseService.GarantirColunasRecebimentosAntecipados();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // A null, empty or whitespace-only DataReferenciaCiclo falls back to Data, and a null
            // Data becomes an empty string. For example, if DataReferenciaCiclo is " " and Data
            // holds a dd/MM/yyyy string, that string is stored in both columns.
            var dataReferencia = !string.IsNullOrWhiteSpace(recebimento.DataReferenciaCiclo)
                ? recebimento.DataReferenciaCiclo
                : recebimento.Data ?? "";

            var dataPagamentoReal = !string.IsNullOrWhiteSpace(recebimento.DataPagamentoReal)
                ? recebimento.DataPagamentoReal
                : recebimento.Data ?? "";

            // The INSERT and SELECT last_insert_rowid() run as one batch on this connection.
            // last_insert_rowid is tracked per connection, so the value returned is this insert's
            // Id.
            using var command = new SqliteCommand(@"
                INSERT INTO Recebimentos
                (
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    RecebidoAntecipadamente,
                    Descricao,
                    Categoria,
                    Origem,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    RecebimentoFixoId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoComprovativo,
                    NomeComprovativo
                )
                VALUES
                (
                    @UtilizadorId,
                    @Data,
                    @DataReferenciaCiclo,
                    @DataPagamentoReal,
                    @RecebidoAntecipadamente,
                    @Descricao,
                    @Categoria,
                    @Origem,
                    @Valor,
                    @Tipo,
                    @Metodo,
                    @Estado,
                    @Referencia,
                    @Observacoes,
                    @GeradoAutomaticamente,
                    @RecebimentoFixoId,
                    @CicloReferencia,
                    @CartaoId,
                    @EditadoManualmente,
                    @DataUltimaEdicao,
                    @CaminhoComprovativo,
                    @NomeComprovativo
                );

                SELECT last_insert_rowid();
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@Data", recebimento.Data ?? "");
            command.Parameters.AddWithValue("@DataReferenciaCiclo", dataReferencia);
            command.Parameters.AddWithValue("@DataPagamentoReal", dataPagamentoReal);
            // Anything other than an explicit false is written as 1; the same rule applies to
            // GeradoAutomaticamente and EditadoManualmente.
            command.Parameters.AddWithValue("@RecebidoAntecipadamente",
                recebimento.RecebidoAntecipadamente != false ? 1 : 0);

            command.Parameters.AddWithValue("@Descricao", recebimento.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", recebimento.Categoria ?? "");
            command.Parameters.AddWithValue("@Origem", recebimento.Origem ?? "");
            command.Parameters.AddWithValue("@Valor", recebimento.Valor ?? "");
            command.Parameters.AddWithValue("@Tipo", recebimento.Tipo ?? "");
            command.Parameters.AddWithValue("@Metodo", recebimento.Metodo ?? "");
            command.Parameters.AddWithValue("@Estado", recebimento.Estado ?? "");
            command.Parameters.AddWithValue("@Referencia", recebimento.Referencia ?? "");
            command.Parameters.AddWithValue("@Observacoes", recebimento.Observacoes ?? "");
            command.Parameters.AddWithValue("@GeradoAutomaticamente", recebimento.GeradoAutomaticamente != false ? 1 : 0);
            // The (object?) cast lets ?? mix a nullable int with DBNull.Value. A missing template
            // or card id is stored as NULL, not 0, which keeps IS NULL and equality tests
            // meaningful.
            command.Parameters.AddWithValue("@RecebimentoFixoId", (object?)recebimento.RecebimentoFixoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@CicloReferencia", recebimento.CicloReferencia ?? "");
            command.Parameters.AddWithValue("@CartaoId", (object?)recebimento.CartaoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@EditadoManualmente", recebimento.EditadoManualmente != false ? 1 : 0);
            // DataUltimaEdicao stays NULL when absent, unlike the other text fields, which become
            // empty strings.
            command.Parameters.AddWithValue("@DataUltimaEdicao", (object?)recebimento.DataUltimaEdicao ?? DBNull.Value);
            command.Parameters.AddWithValue("@CaminhoComprovativo", recebimento.CaminhoComprovativo ?? "");
            command.Parameters.AddWithValue("@NomeComprovativo", recebimento.NomeComprovativo ?? "");

            // ExecuteScalar returns the first column of the first row produced, which comes from
            // the trailing SELECT because the INSERT yields no rows.
            return Convert.ToInt32(command.ExecuteScalar());
        }
        /// <summary>
        /// Returns every row of the user, newest first by Id.
        /// </summary>
        public static List<Recebimento> ObterRecebimentos(int utilizadorId)
        {
            DatabaseService.GarantirColunasRecebimentosAntecipados();

            var lista = new List<Recebimento>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    RecebidoAntecipadamente,
                    Descricao,
                    Categoria,
                    Origem,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    RecebimentoFixoId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoComprovativo,
                    NomeComprovativo
                FROM Recebimentos
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Data is read first because it is the fallback for both dependent dates when
                // their columns are NULL. Empty strings are returned as they are, not replaced.
                var dataBase = ObterTexto(reader, "Data");
                var dataReferencia = ObterTexto(reader, "DataReferenciaCiclo", dataBase);
                var dataPagamentoReal = ObterTexto(reader, "DataPagamentoReal", dataBase);

                lista.Add(new Recebimento
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = reader["UtilizadorId"] == DBNull.Value
                        ? 0
                        : Convert.ToInt32(reader["UtilizadorId"]),
                    Data = dataBase,
                    DataReferenciaCiclo = dataReferencia,
                    DataPagamentoReal = dataPagamentoReal,
                    RecebidoAntecipadamente = ObterInteiro(reader, "RecebidoAntecipadamente") == 1,
                    Descricao = ObterTexto(reader, "Descricao"),
                    Categoria = ObterTexto(reader, "Categoria"),
                    Origem = ObterTexto(reader, "Origem"),
                    Valor = ObterTexto(reader, "Valor"),
                    Tipo = ObterTexto(reader, "Tipo"),
                    Metodo = ObterTexto(reader, "Metodo"),
                    Estado = ObterTexto(reader, "Estado"),
                    Referencia = ObterTexto(reader, "Referencia"),
                    Observacoes = ObterTexto(reader, "Observacoes"),
                    GeradoAutomaticamente = ObterInteiro(reader, "GeradoAutomaticamente") == 1,
                    RecebimentoFixoId = reader["RecebimentoFixoId"] == DBNull.Value
                        ? null
                        : Convert.ToInt32(reader["RecebimentoFixoId"]),
                    CicloReferencia = ObterTexto(reader, "CicloReferencia"),
                    CartaoId = reader["CartaoId"] == DBNull.Value
                        ? null
                        : Convert.ToInt32(reader["CartaoId"]),
                    EditadoManualmente = ObterInteiro(reader, "EditadoManualmente") == 1,
                    DataUltimaEdicao = ObterTexto(reader, "DataUltimaEdicao"),
                    CaminhoComprovativo = ObterTexto(reader, "CaminhoComprovativo"),
                    NomeComprovativo = ObterTexto(reader, "NomeComprovativo")
                });
            }

            return lista;
        }

        // Linhas geradas por um fixo ainda por vir (data depois de hoje) e que ninguém editou à mão.
        private const string CondicaoGeradosPorVir = @"
                  AND GeradoAutomaticamente = 1
                  AND COALESCE(EditadoManualmente, 0) = 0
                  AND substr(Data, 7, 4) || '-' || substr(Data, 4, 2) || '-' || substr(Data, 1, 2) > @Hoje";

        /// <summary>
        /// Copies the template's description, category, origin, value and method onto its future,
        /// unedited rows. Date, Estado and past or hand-edited rows keep their values. Rows are
        /// matched by RecebimentoFixoId alone.
        /// </summary>
        public static void AtualizarRecebimentosGeradosPorFixo(RecebimentoFixo fixo)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                UPDATE Recebimentos
                SET Descricao = @Descricao,
                    Categoria = @Categoria,
                    Origem = @Origem,
                    Valor = @Valor,
                    Metodo = @Metodo
                WHERE RecebimentoFixoId = @RecebimentoFixoId" + CondicaoGeradosPorVir + ";", connection);

            command.Parameters.AddWithValue("@Descricao", fixo.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", fixo.Categoria ?? "");
            command.Parameters.AddWithValue("@Origem", fixo.Origem ?? "");
            command.Parameters.AddWithValue("@Valor", fixo.Valor ?? "");
            command.Parameters.AddWithValue("@Metodo", fixo.Metodo ?? "");
            command.Parameters.AddWithValue("@RecebimentoFixoId", fixo.Id);
            // Today is formatted in invariant culture so it matches the yyyy-MM-dd text built in
            // CondicaoGeradosPorVir.
            command.Parameters.AddWithValue("@Hoje", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Overwrites every column of the row with the given Id from the object. Fields left null
        /// become empty strings or NULL, so the caller should pass a fully loaded Recebimento.
        /// </summary>
        public static void AtualizarRecebimento(Recebimento recebimento)
        {
            DatabaseService.GarantirColunasRecebimentosAntecipados();

            using var connection = new SqliteConnection(
                DatabaseService.ConnectionString);
            connection.Open();

            // Same blank-date fallback as in AdicionarRecebimento, so the two dependent dates are
            // never written blank while Data is set.
            var dataReferencia = !string.IsNullOrWhiteSpace(recebimento.DataReferenciaCiclo)
                ? recebimento.DataReferenciaCiclo
                : recebimento.Data ?? "";

            var dataPagamentoReal = !string.IsNullOrWhiteSpace(recebimento.DataPagamentoReal)
                ? recebimento.DataPagamentoReal
                : recebimento.Data ?? "";

            using var command = new SqliteCommand(@"
                UPDATE Recebimentos
                SET Data = @Data,
                    DataReferenciaCiclo = @DataReferenciaCiclo,
                    DataPagamentoReal = @DataPagamentoReal,
                    RecebidoAntecipadamente = @RecebidoAntecipadamente,
                    Descricao = @Descricao,
                    Categoria = @Categoria,
                    Origem = @Origem,
                    Valor = @Valor,
                    Tipo = @Tipo,
                    Metodo = @Metodo,
                    Estado = @Estado,
                    Referencia = @Referencia,
                    Observacoes = @Observacoes,
                    GeradoAutomaticamente = @GeradoAutomaticamente,
                    RecebimentoFixoId = @RecebimentoFixoId,
                    CicloReferencia = @CicloReferencia,
                    CartaoId = @CartaoId,
                    EditadoManualmente = @EditadoManualmente,
                    DataUltimaEdicao = @DataUltimaEdicao,
                    CaminhoComprovativo = @CaminhoComprovativo,
                    NomeComprovativo = @NomeComprovativo
                WHERE Id = @Id;
            ", connection);

            command.Parameters.AddWithValue("@Id", recebimento.Id);
            command.Parameters.AddWithValue("@Data", recebimento.Data ?? "");
            command.Parameters.AddWithValue("@DataReferenciaCiclo", dataReferencia);
            command.Parameters.AddWithValue("@DataPagamentoReal", dataPagamentoReal);
            command.Parameters.AddWithValue("@RecebidoAntecipadamente", recebimento.RecebidoAntecipadamente != false ? 1 : 0);
            command.Parameters.AddWithValue("@Descricao", recebimento.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", recebimento.Categoria ?? "");
            command.Parameters.AddWithValue("@Origem", recebimento.Origem ?? "");
            command.Parameters.AddWithValue("@Valor", recebimento.Valor ?? "");
            command.Parameters.AddWithValue("@Tipo", recebimento.Tipo ?? "");
            command.Parameters.AddWithValue("@Metodo", recebimento.Metodo ?? "");
            command.Parameters.AddWithValue("@Estado", recebimento.Estado ?? "");
            command.Parameters.AddWithValue("@Referencia", recebimento.Referencia ?? "");
            command.Parameters.AddWithValue("@Observacoes", recebimento.Observacoes ?? "");
            command.Parameters.AddWithValue("@GeradoAutomaticamente", recebimento.GeradoAutomaticamente != false ? 1 : 0);
            command.Parameters.AddWithValue("@RecebimentoFixoId", (object?)recebimento.RecebimentoFixoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@CicloReferencia", recebimento.CicloReferencia ?? "");
            command.Parameters.AddWithValue("@CartaoId", (object?)recebimento.CartaoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@EditadoManualmente", recebimento.EditadoManualmente != false ? 1 : 0);
            command.Parameters.AddWithValue("@DataUltimaEdicao", (object?)recebimento.DataUltimaEdicao ?? DBNull.Value);
            command.Parameters.AddWithValue("@CaminhoComprovativo", recebimento.CaminhoComprovativo ?? "");
            command.Parameters.AddWithValue("@NomeComprovativo", recebimento.NomeComprovativo ?? "");

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes only the row in Recebimentos; proof-file folders and records are removed
        /// separately through RecebimentoComprovativoService.
        /// </summary>
        public static void EliminarRecebimento(int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(
                "DELETE FROM Recebimentos WHERE Id = @Id",
                connection);

            command.Parameters.AddWithValue("@Id", id);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes a template's future, unedited rows and the proof files attached to each one.
        /// Past or hand-edited rows stay.
        /// </summary>
        public static void EliminarRecebimentosPorRecebimentoFixoId(int recebimentoFixoId)
        {
            var ids = new List<int>();

            // The ids are collected and this connection and reader are closed before any deletion
            // starts. Each delete then opens its own connection without a SELECT still open.
            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using var command = new SqliteCommand(@"
                    SELECT Id
                    FROM Recebimentos
                    WHERE RecebimentoFixoId = @RecebimentoFixoId" + CondicaoGeradosPorVir + ";", connection);

                command.Parameters.AddWithValue("@RecebimentoFixoId", recebimentoFixoId);
                // Today's date is taken once for the query, so a call running past midnight still
                // uses the day it started.
                command.Parameters.AddWithValue("@Hoje", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

                using var reader = command.ExecuteReader();

                while (reader.Read())
                {
                    ids.Add(reader.GetInt32(0));
                }
            }

            // Como a área de recebimentos elimina um recebimento: a pasta e os comprovativos vão com ele.
            foreach (int id in ids)
            {
                // For each id the steps are: remove its proof folder, then the row, then its proof
                // records in the database.
                RecebimentoComprovativoService.EliminarPastaComprovativosRecebimento(id);
                EliminarRecebimento(id);
                RecebimentoComprovativoService.EliminarComprovativosDaBasePorRecebimento(id);
            }
        }

        public static List<Recebimento> ObterRecebimentosPorCartao(int utilizadorId, int cartaoId)
        {
            DatabaseService.GarantirColunasRecebimentosAntecipados();

            var lista = new List<Recebimento>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    RecebidoAntecipadamente,
                    Descricao,
                    Categoria,
                    Origem,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    RecebimentoFixoId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoComprovativo,
                    NomeComprovativo
                FROM Recebimentos
                WHERE UtilizadorId = @UtilizadorId
                  AND CartaoId = @CartaoId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@CartaoId", cartaoId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                var dataBase = ObterTexto(reader, "Data");
                var dataReferencia = ObterTexto(reader, "DataReferenciaCiclo", dataBase);
                var dataPagamentoReal = ObterTexto(reader, "DataPagamentoReal", dataBase);

                lista.Add(new Recebimento
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = reader["UtilizadorId"] == DBNull.Value
                        ? 0
                        : Convert.ToInt32(reader["UtilizadorId"]),
                    Data = dataBase,
                    DataReferenciaCiclo = dataReferencia,
                    DataPagamentoReal = dataPagamentoReal,
                    RecebidoAntecipadamente = ObterInteiro(reader, "RecebidoAntecipadamente") == 1,
                    Descricao = ObterTexto(reader, "Descricao"),
                    Categoria = ObterTexto(reader, "Categoria"),
                    Origem = ObterTexto(reader, "Origem"),
                    Valor = ObterTexto(reader, "Valor"),
                    Tipo = ObterTexto(reader, "Tipo"),
                    Metodo = ObterTexto(reader, "Metodo"),
                    Estado = ObterTexto(reader, "Estado"),
                    Referencia = ObterTexto(reader, "Referencia"),
                    Observacoes = ObterTexto(reader, "Observacoes"),
                    GeradoAutomaticamente = ObterInteiro(reader, "GeradoAutomaticamente") == 1,
                    RecebimentoFixoId = reader["RecebimentoFixoId"] == DBNull.Value
                        ? null
                        : Convert.ToInt32(reader["RecebimentoFixoId"]),
                    CicloReferencia = ObterTexto(reader, "CicloReferencia"),
                    CartaoId = reader["CartaoId"] == DBNull.Value
                        ? null
                        : Convert.ToInt32(reader["CartaoId"]),
                    EditadoManualmente = ObterInteiro(reader, "EditadoManualmente") == 1,
                    DataUltimaEdicao = ObterTexto(reader, "DataUltimaEdicao"),
                    CaminhoComprovativo = ObterTexto(reader, "CaminhoComprovativo"),
                    NomeComprovativo = ObterTexto(reader, "NomeComprovativo")
                });
            }

            return lista;
        }

        /// <summary>
        /// Returns the column as text. The fallback is returned when the column is absent from the
        /// result or NULL; an empty string is returned as it is. The readers pass Data as the
        /// fallback for the two dependent dates.
        /// </summary>
        private static string ObterTexto(SqliteDataReader reader, string coluna, string valorDefault = "")
        {
            int indice = TentarObterOrdinal(reader, coluna);

            if (indice < 0 || reader.IsDBNull(indice))
            {
                return valorDefault;
            }

            return reader.GetValue(indice)?.ToString() ?? valorDefault;
        }

        /// <summary>
        /// Converts with Convert.ToInt32 because SQLite hands integers back as 64-bit values. A
        /// missing or NULL column yields the fallback, 0 by default, which the callers read as
        /// false.
        /// </summary>
        private static int ObterInteiro(SqliteDataReader reader, string coluna, int valorDefault = 0)
        {
            int indice = TentarObterOrdinal(reader, coluna);

            if (indice < 0 || reader.IsDBNull(indice))
            {
                return valorDefault;
            }

            return Convert.ToInt32(reader.GetValue(indice));
        }

        /// <summary>
        /// Case-insensitive linear search over the result's column names that returns -1 when none
        /// matches. This lets the two getters use their fallbacks.
        /// </summary>
        private static int TentarObterOrdinal(SqliteDataReader reader, string coluna)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(coluna, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
