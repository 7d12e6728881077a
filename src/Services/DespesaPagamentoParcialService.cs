/*
 * Reads and writes partial-payment rows of the DespesaPagamentosParciais table in SQLite, each
 * tied to a DespesaId and a UtilizadorId. Every public method first calls
 * DatabaseService.GarantirTabelaDespesaPagamentosParciais, then opens its own connection from
 * DatabaseService.ConnectionString and runs one parameterised command. The two query methods map
 * rows through LerPagamentoParcial. Guardar and Atualizar swap nulls in the payment for the same
 * defaults, so both writes store matching fallback values.
 */
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace GestaoFinanceira.Services
{
    public static class DespesaPagamentoParcialService
    {
        /// <summary>
        /// Returns the payments of one expense, ordered by ascending Id; an expense with no rows
        /// yields an empty list, not null.
        /// </summary>
        public static List<DespesaPagamentoParcial> ObterPorDespesa(int despesaId)
        {
            DatabaseService.GarantirTabelaDespesaPagamentosParciais();

            var lista = new List<DespesaPagamentoParcial>();

            // The connection is disposed at the end of this block, which also disposes the command
            // and reader declared with using inside it, so the list is fully built before anything
            // closes.
            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using var command = new SqliteCommand(@"
                SELECT *
                FROM DespesaPagamentosParciais
                WHERE DespesaId = @DespesaId
                ORDER BY Id ASC;
            ", connection);

                command.Parameters.AddWithValue("@DespesaId", despesaId);

                using var reader = command.ExecuteReader();

                while (reader.Read())
                {
                    lista.Add(LerPagamentoParcial(reader));
                }
            }

            return lista;
        }

        /// <summary>
        /// Same query shape as ObterPorDespesa, but filtered on the owning user, so it spans all of
        /// that user's expenses.
        /// </summary>
        public static List<DespesaPagamentoParcial> ObterPorUtilizador(int utilizadorId)
        {
            DatabaseService.GarantirTabelaDespesaPagamentosParciais();

            var lista = new List<DespesaPagamentoParcial>();

            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using var command = new SqliteCommand(@"
                SELECT *
                FROM DespesaPagamentosParciais
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id ASC;
            ", connection);

                command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                using var reader = command.ExecuteReader();

                while (reader.Read())
                {
                    lista.Add(LerPagamentoParcial(reader));
                }
            }

            return lista;
        }

        /// <summary>
        /// Inserts a new row; Id is not among the inserted columns and is not read back, so the
        /// passed object's Id stays as it was.
        /// </summary>
        public static void Guardar(DespesaPagamentoParcial pagamento)
        {
            DatabaseService.GarantirTabelaDespesaPagamentosParciais();

            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                // Local time in this fixed format sorts correctly as text, for example "2024-03-05
                // 09:07:00" sorts before "2024-03-05 10:00:00".
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                using var command = new SqliteCommand(@"
                INSERT INTO DespesaPagamentosParciais
                (
                    DespesaId,
                    UtilizadorId,
                    Descricao,
                    Valor,
                    DataPrevista,
                    DataPagamentoReal,
                    Estado,
                    Metodo,
                    CartaoId,
                    Observacoes,
                    CriadoEm,
                    AtualizadoEm
                )
                VALUES
                (
                    @DespesaId,
                    @UtilizadorId,
                    @Descricao,
                    @Valor,
                    @DataPrevista,
                    @DataPagamentoReal,
                    @Estado,
                    @Metodo,
                    @CartaoId,
                    @Observacoes,
                    @CriadoEm,
                    @AtualizadoEm
                );
            ", connection);

                command.Parameters.AddWithValue("@DespesaId", pagamento.DespesaId);
                command.Parameters.AddWithValue("@UtilizadorId", pagamento.UtilizadorId);
                // Nulls become defaults here, so the stored text columns hold these values rather
                // than SQL NULL: an empty string, "0.00" for Valor and "pending" for Estado.
                command.Parameters.AddWithValue("@Descricao", pagamento.Descricao ?? "");
                command.Parameters.AddWithValue("@Valor", pagamento.Valor ?? "0.00");
                command.Parameters.AddWithValue("@DataPrevista", pagamento.DataPrevista ?? "");
                command.Parameters.AddWithValue("@DataPagamentoReal", pagamento.DataPagamentoReal ?? "");
                command.Parameters.AddWithValue("@Estado", pagamento.Estado ?? "pending");
                command.Parameters.AddWithValue("@Metodo", pagamento.Metodo ?? "");

                // CartaoId is the one column that can be stored as SQL NULL; DBNull.Value is
                // passed because a bare null cannot be used as a parameter value.
                if (pagamento.CartaoId.HasValue)
                {
                    command.Parameters.AddWithValue("@CartaoId", pagamento.CartaoId.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@CartaoId", DBNull.Value);
                }

                command.Parameters.AddWithValue("@Observacoes", pagamento.Observacoes ?? "");
                // CriadoEm and AtualizadoEm get the same timestamp on insert, so a row whose two
                // values are equal has not yet gone through Atualizar.
                command.Parameters.AddWithValue("@CriadoEm", timestamp);
                command.Parameters.AddWithValue("@AtualizadoEm", timestamp);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites the editable fields of the row matching pagamento.Id. DespesaId, UtilizadorId
        /// and CriadoEm are not in the SET list, so they keep their inserted values.
        /// </summary>
        public static void Atualizar(DespesaPagamentoParcial pagamento)
        {
            DatabaseService.GarantirTabelaDespesaPagamentosParciais();

            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                // Only AtualizadoEm is refreshed; it uses the same format as Guardar so both
                // timestamp columns compare as text.
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                using var command = new SqliteCommand(@"
                UPDATE DespesaPagamentosParciais
                SET
                    Descricao = @Descricao,
                    Valor = @Valor,
                    DataPrevista = @DataPrevista,
                    DataPagamentoReal = @DataPagamentoReal,
                    Estado = @Estado,
                    Metodo = @Metodo,
                    CartaoId = @CartaoId,
                    Observacoes = @Observacoes,
                    AtualizadoEm = @AtualizadoEm
                WHERE Id = @Id;
            ", connection);

                command.Parameters.AddWithValue("@Id", pagamento.Id);
                command.Parameters.AddWithValue("@Descricao", pagamento.Descricao ?? "");
                command.Parameters.AddWithValue("@Valor", pagamento.Valor ?? "0.00");
                command.Parameters.AddWithValue("@DataPrevista", pagamento.DataPrevista ?? "");
                command.Parameters.AddWithValue("@DataPagamentoReal", pagamento.DataPagamentoReal ?? "");
                command.Parameters.AddWithValue("@Estado", pagamento.Estado ?? "pending");
                command.Parameters.AddWithValue("@Metodo", pagamento.Metodo ?? "");

                if (pagamento.CartaoId.HasValue)
                {
                    command.Parameters.AddWithValue("@CartaoId", pagamento.CartaoId.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@CartaoId", DBNull.Value);
                }

                command.Parameters.AddWithValue("@Observacoes", pagamento.Observacoes ?? "");
                command.Parameters.AddWithValue("@AtualizadoEm", timestamp);

                // The affected-row count is ignored, so an Id with no matching row completes
                // without error and changes nothing.
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes a single payment by its own Id; an unknown Id deletes nothing and raises no
        /// error.
        /// </summary>
        public static void Eliminar(int id)
        {
            DatabaseService.GarantirTabelaDespesaPagamentosParciais();

            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using var command = new SqliteCommand(@"
                DELETE FROM DespesaPagamentosParciais
                WHERE Id = @Id;
            ", connection);

                command.Parameters.AddWithValue("@Id", id);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every payment of one expense in a single statement.
        /// </summary>
        public static void EliminarPorDespesa(int despesaId)
        {
            DatabaseService.GarantirTabelaDespesaPagamentosParciais();

            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using var command = new SqliteCommand(@"
                DELETE FROM DespesaPagamentosParciais
                WHERE DespesaId = @DespesaId;
            ", connection);

                command.Parameters.AddWithValue("@DespesaId", despesaId);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps the current reader row by column name, which works because the queries above use
        /// SELECT * on this table.
        /// </summary>
        private static DespesaPagamentoParcial LerPagamentoParcial(SqliteDataReader reader)
        {
            // SQLite returns integers as 64-bit values, hence Convert.ToInt32 for the Id columns.
            // A SQL NULL comes back as DBNull, and DBNull's ToString gives an empty string, so the
            // ?? defaults take effect only when the indexer returns a null reference. CartaoId is
            // checked against DBNull.Value explicitly so it maps to null rather than failing in
            // Convert.
            var pagamento = new DespesaPagamentoParcial
            {
                Id = Convert.ToInt32(reader["Id"]),
                DespesaId = Convert.ToInt32(reader["DespesaId"]),
                UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                Descricao = reader["Descricao"]?.ToString() ?? "",
                Valor = reader["Valor"]?.ToString() ?? "0.00",
                DataPrevista = reader["DataPrevista"]?.ToString() ?? "",
                DataPagamentoReal = reader["DataPagamentoReal"]?.ToString() ?? "",
                Estado = reader["Estado"]?.ToString() ?? "pending",
                Metodo = reader["Metodo"]?.ToString() ?? "",
                CartaoId = reader["CartaoId"] == DBNull.Value
                    ? null
                    : Convert.ToInt32(reader["CartaoId"]),
                Observacoes = reader["Observacoes"]?.ToString() ?? "",
                CriadoEm = reader["CriadoEm"]?.ToString() ?? "",
                AtualizadoEm = reader["AtualizadoEm"]?.ToString() ?? ""
            };

            return pagamento;
        }
    }
}
