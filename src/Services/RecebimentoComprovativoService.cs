/*
 * Stores, lists, counts and deletes the proof attachments of a payment receipt in the
 * RecebimentosComprovativos SQLite table, and manages their files in a per-user folder through
 * FicheiroUtilizadorService. Each method opens its own connection from
 * DatabaseService.ConnectionString, so calls share only the database and the file system. Removing
 * one attachment deletes its row and may blank the path and name columns on the Recebimentos row,
 * both inside one transaction. Only after the commit does it try to delete the file. Clearing
 * everything for a receipt takes two separate calls: one deletes the folder and one deletes the
 * rows.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;

namespace GestaoFinanceira.Services
{
    public static class RecebimentoComprovativoService
    {
        /// <summary>
        /// Inserts the row and reads back its Id in the same batch. The Id comes from the trailing
        /// SELECT, which picks the highest Id among rows with this receipt and path. If nothing
        /// comes back, the method returns 0.
        /// </summary>
        public static int AdicionarComprovativo(RecebimentoComprovativo comprovativo)
        {
            using var connection = new SqliteConnection(GestaoFinanceira.Data.DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT INTO RecebimentosComprovativos
                (
                    RecebimentoId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                )
                VALUES
                (
                    @RecebimentoId,
                    @CaminhoFicheiro,
                    @NomeOriginal,
                    @TipoFicheiro,
                    @DataCriacao
                );

                SELECT Id
                FROM RecebimentosComprovativos
                WHERE RecebimentoId = @RecebimentoId
                  AND CaminhoFicheiro = @CaminhoFicheiro
                ORDER BY Id DESC
                LIMIT 1;
            ", connection);

            command.Parameters.AddWithValue("@RecebimentoId", comprovativo.RecebimentoId);
            // Null text fields are stored as empty strings, so with a null path the SELECT looks
            // the row up with an empty string.
            command.Parameters.AddWithValue("@CaminhoFicheiro", comprovativo.CaminhoFicheiro ?? "");
            command.Parameters.AddWithValue("@NomeOriginal", comprovativo.NomeOriginal ?? "");
            command.Parameters.AddWithValue("@TipoFicheiro", comprovativo.TipoFicheiro ?? "");
            // When no creation date is given, the current local time is written as day-first text
            // in the form dd/MM/yyyy HH:mm:ss.
            command.Parameters.AddWithValue("@DataCriacao", comprovativo.DataCriacao ?? DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

            object? resultado = command.ExecuteScalar();

            if (resultado == null || resultado == DBNull.Value)
                return 0;

            return Convert.ToInt32(resultado);
        }

        /// <summary>
        /// Returns the receipt's attachments in ascending Id order. A receipt with no rows gives an
        /// empty list, not null.
        /// </summary>
        public static List<RecebimentoComprovativo> ObterComprovativosPorRecebimento(int recebimentoId)
        {
            List<RecebimentoComprovativo> comprovativos = new List<RecebimentoComprovativo>();

            using var connection = new SqliteConnection(GestaoFinanceira.Data.DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    RecebimentoId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                FROM RecebimentosComprovativos
                WHERE RecebimentoId = @RecebimentoId
                ORDER BY Id ASC;
            ", connection);

            command.Parameters.AddWithValue("@RecebimentoId", recebimentoId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                comprovativos.Add(new RecebimentoComprovativo
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    RecebimentoId = Convert.ToInt32(reader["RecebimentoId"]),
                    CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                    NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                    TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                    DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
                });
            }

            return comprovativos;
        }

        /// <summary>
        /// COUNT(*) without GROUP BY yields exactly one row, so a receipt with no attachments
        /// returns 0 through the normal path.
        /// </summary>
        public static int ObterQuantidadeComprovativosPorRecebimento(int recebimentoId)
        {
            using var connection = new SqliteConnection(GestaoFinanceira.Data.DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM RecebimentosComprovativos
                WHERE RecebimentoId = @RecebimentoId;
            ", connection);

            command.Parameters.AddWithValue("@RecebimentoId", recebimentoId);

            object? resultado = command.ExecuteScalar();

            if (resultado == null || resultado == DBNull.Value)
                return 0;

            return Convert.ToInt32(resultado);
        }

        /// <summary>
        /// Reads the attachment before deleting it, because its receipt Id and file path are needed
        /// for the cleanup afterwards. An Id that is zero or negative returns without touching the
        /// database.
        /// </summary>
        public static void RemoverComprovativo(int id)
        {
            if (id <= 0)
                return;

            // For an unknown Id this is null. The delete then affects nothing, no receipt columns
            // are cleared, no file is touched, and the empty transaction still commits.
            RecebimentoComprovativo? comprovativo = ObterComprovativoPorId(id);

            using var connection = new SqliteConnection(GestaoFinanceira.Data.DatabaseService.ConnectionString);
            connection.Open();

            using var transaction = connection.BeginTransaction();

            try
            {
                using (var deleteCommand = new SqliteCommand(@"
            DELETE FROM RecebimentosComprovativos
            WHERE Id = @Id;
        ", connection, transaction))
                {
                    deleteCommand.Parameters.AddWithValue("@Id", id);
                    deleteCommand.ExecuteNonQuery();
                }

                // The receipt cleanup runs on the same transaction, so it is undone together with
                // the delete if anything throws before the commit.
                if (comprovativo != null)
                {
                    LimparCamposAntigosRecebimentoSeNecessario(
                        connection,
                        transaction,
                        comprovativo);
                }

                // The file is deleted only after the commit, so a rolled-back delete never leaves
                // a row pointing at a removed file.
                transaction.Commit();

                if (comprovativo != null)
                {
                    int? utilizadorId =
                        FicheiroUtilizadorService.ObterUtilizadorIdDoRecebimento(
                            comprovativo.RecebimentoId);

                    // When no owning user can be found for the receipt, the file stays on disk.
                    if (utilizadorId.HasValue)
                    {
                        FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                            utilizadorId.Value,
                            comprovativo.CaminhoFicheiro);
                    }
                }
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns null for an Id that is zero or negative, or when no row has that Id.
        /// </summary>
        public static RecebimentoComprovativo? ObterComprovativoPorId(int id)
        {
            if (id <= 0)
                return null;

            using var connection = new SqliteConnection(GestaoFinanceira.Data.DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
        SELECT
            Id,
            RecebimentoId,
            CaminhoFicheiro,
            NomeOriginal,
            TipoFicheiro,
            DataCriacao
        FROM RecebimentosComprovativos
        WHERE Id = @Id
        LIMIT 1;
    ", connection);

            command.Parameters.AddWithValue("@Id", id);

            using var reader = command.ExecuteReader();

            if (!reader.Read())
                return null;

            return new RecebimentoComprovativo
            {
                Id = Convert.ToInt32(reader["Id"]),
                RecebimentoId = Convert.ToInt32(reader["RecebimentoId"]),
                CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
            };
        }

        private static void LimparCamposAntigosRecebimentoSeNecessario(
    SqliteConnection connection,
    SqliteTransaction transaction,
    RecebimentoComprovativo comprovativo)
        {
            if (comprovativo.RecebimentoId <= 0)
                return;

            string caminhoRemovido = comprovativo.CaminhoFicheiro ?? "";

            // A database without this column skips the whole step, so the method works on either
            // shape of the Recebimentos table.
            if (!ColunaExiste(connection, transaction, "Recebimentos", "CaminhoComprovativo"))
                return;

            const string consultarSql = @"
        SELECT CaminhoComprovativo
        FROM Recebimentos
        WHERE Id = @Id
        LIMIT 1;
    ";

            string caminhoAtualRecebimento = "";

            using (var consultarCommand = new SqliteCommand(consultarSql, connection, transaction))
            {
                consultarCommand.Parameters.AddWithValue("@Id", comprovativo.RecebimentoId);

                // If the receipt row is missing, the scalar is null and becomes an empty string.
                // The UPDATE below then matches no row.
                caminhoAtualRecebimento =
                    consultarCommand.ExecuteScalar()?.ToString() ?? "";
            }

            bool continuaIgual =
                string.Equals(
                    caminhoAtualRecebimento,
                    caminhoRemovido,
                    StringComparison.OrdinalIgnoreCase);

            bool estadoPendenteBackup =
                caminhoAtualRecebimento.StartsWith(
                    "backup_restore_pending://",
                    StringComparison.OrdinalIgnoreCase);

            // The pending-backup prefix is checked before File.Exists, so such a value never
            // counts as an existing file.
            bool ficheiroAtualAindaExiste =
                !string.IsNullOrWhiteSpace(caminhoAtualRecebimento)
                && !estadoPendenteBackup
                && File.Exists(caminhoAtualRecebimento);

            if (!continuaIgual && ficheiroAtualAindaExiste)
                return;

            bool temColunaNomeOriginal =
                ColunaExiste(
                    connection,
                    transaction,
                    "Recebimentos",
                    "NomeComprovativoOriginal");

            bool temColunaNome =
                ColunaExiste(
                    connection,
                    transaction,
                    "Recebimentos",
                    "NomeComprovativo");

            // The SET list holds only fixed literals, chosen by which columns exist. The receipt
            // Id is the only bound value.
            var campos = new List<string>
    {
        "CaminhoComprovativo = ''"
    };

            if (temColunaNomeOriginal)
                campos.Add("NomeComprovativoOriginal = ''");

            if (temColunaNome)
                campos.Add("NomeComprovativo = ''");

            string sql = @"
        UPDATE Recebimentos
        SET " + string.Join(", ", campos) + @"
        WHERE Id = @Id;
    ";

            using var updateCommand = new SqliteCommand(sql, connection, transaction);
            updateCommand.Parameters.AddWithValue("@Id", comprovativo.RecebimentoId);
            updateCommand.ExecuteNonQuery();
        }

        private static bool ColunaExiste(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            string coluna)
        {
            string sql = $"PRAGMA table_info({tabela});";

            using var command = new SqliteCommand(sql, connection, transaction);
            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                string nomeColuna =
                    reader["name"]?.ToString() ?? "";

                if (nomeColuna.Equals(coluna, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the owning user through the receipt and throws InvalidOperationException when
        /// there is none, so nothing is copied without an owner folder.
        /// </summary>
        public static string CopiarComprovativoParaPastaApp(
            int recebimentoId,
            string caminhoOrigem)
        {
            int? utilizadorId =
                FicheiroUtilizadorService.ObterUtilizadorIdDoRecebimento(recebimentoId);

            if (!utilizadorId.HasValue)
            {
                throw new InvalidOperationException(
                    "Não foi possível identificar o utilizador do recebimento.");
            }

            return CopiarComprovativoParaPastaApp(
                utilizadorId.Value,
                recebimentoId,
                caminhoOrigem);
        }

        /// <summary>
        /// Delegates to CopiarParaPastaUtilizador and returns its result. It passes the literals
        /// "comprovativo" and ".jpg", plus the two folder names; receipt 42 gives Recebimento_42.
        /// EliminarPastaComprovativosRecebimento uses the same two folder names to locate the
        /// folder.
        /// </summary>
        public static string CopiarComprovativoParaPastaApp(
            int utilizadorId,
            int recebimentoId,
            string caminhoOrigem)
        {
            return FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                utilizadorId,
                "ComprovativosRecebimentos",
                $"Recebimento_{recebimentoId}",
                "comprovativo",
                caminhoOrigem,
                ".jpg");
        }

        /// <summary>
        /// Returns quietly when the receipt has no owning user or the folder is absent. Database
        /// rows are left for EliminarComprovativosDaBasePorRecebimento.
        /// </summary>
        public static void EliminarPastaComprovativosRecebimento(int recebimentoId)
        {
            int? utilizadorId =
                FicheiroUtilizadorService.ObterUtilizadorIdDoRecebimento(recebimentoId);

            if (!utilizadorId.HasValue)
                return;

            string pastaRecebimento =
                FicheiroUtilizadorService.ObterPastaUtilizador(
                    utilizadorId.Value,
                    "ComprovativosRecebimentos",
                    $"Recebimento_{recebimentoId}");

            if (!Directory.Exists(pastaRecebimento))
                return;

            try
            {
                // Recursive deletion removes every file and subfolder, and any failure is
                // swallowed, so a locked file leaves the folder partly deleted with no error.
                Directory.Delete(pastaRecebimento, true);
            }
            catch
            {
                // Ignorado de propósito.
            }
        }

        /// <summary>
        /// Deletes every attachment row for the receipt in one statement. It does not touch files
        /// or the Recebimentos columns that RemoverComprovativo clears.
        /// </summary>
        public static void EliminarComprovativosDaBasePorRecebimento(int recebimentoId)
        {
            using var connection = new SqliteConnection(GestaoFinanceira.Data.DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                DELETE FROM RecebimentosComprovativos
                WHERE RecebimentoId = @RecebimentoId;
            ", connection);

            command.Parameters.AddWithValue("@RecebimentoId", recebimentoId);

            command.ExecuteNonQuery();
        }
    }
}
