/*
 * Keeps a list of settlement proof files for each debt in the DividaQuitacaoComprovativos table.
 * Adicionar copies the chosen file into the debt owner's folder through FicheiroUtilizadorService,
 * then records the copy's path, original name and lowercased extension. Remover reads the record,
 * deletes the row and only then asks FicheiroUtilizadorService to delete the stored file. Each
 * method opens its own connection, and none of them creates the table, so it must already exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    public static class DividaQuitacaoComprovativoService
    {
        /// <summary>
        /// Resolves to GestaoFinanceira\Comprovativos\Dividas\Quitacoes under the current user's
        /// local application data folder.
        /// </summary>
        private static readonly string PastaBase = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "GestaoFinanceira",
            "Comprovativos",
            "Dividas",
            "Quitacoes"
        );

        /// <summary>
        /// Returns the newest records first, by descending Id. A debt with no proofs gives an empty
        /// list.
        /// </summary>
        public static List<DividaQuitacaoComprovativo> ObterPorDivida(int dividaId)
        {
            var lista = new List<DividaQuitacaoComprovativo>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The same columns are read here and in ObterPorId, so both methods build identical
            // objects.
            using var command = new SqliteCommand(@"
                SELECT Id, DividaId, CaminhoFicheiro, NomeOriginal, TipoFicheiro, DataCriacao
                FROM DividaQuitacaoComprovativos
                WHERE DividaId = @DividaId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                lista.Add(new DividaQuitacaoComprovativo
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    DividaId = Convert.ToInt32(reader["DividaId"]),
                    CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                    NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                    TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                    DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
                });
            }

            return lista;
        }

        /// <summary>
        /// Counts rows without loading them.
        /// </summary>
        public static int ContarPorDivida(int dividaId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM DividaQuitacaoComprovativos
                WHERE DividaId = @DividaId;
            ", connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);

            // COUNT(*) always returns one row, so a debt without proofs gives 0 and never null.
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Registers one proof for a debt. A blank path is ignored without error; a path to a
        /// missing file throws before anything is copied or inserted.
        /// </summary>
        public static void Adicionar(int dividaId, string caminhoOriginal)
        {
            if (string.IsNullOrWhiteSpace(caminhoOriginal))
                return;

            if (!File.Exists(caminhoOriginal))
                throw new FileNotFoundException("O ficheiro original não foi encontrado.", caminhoOriginal);

            // The copy happens before the insert, so the row stores the copy's path and not the
            // user's original. If no owner is found for the debt, this throws and no row is
            // written.
            var caminhoFinal = CopiarParaPastaDivida(dividaId, caminhoOriginal);
            var nomeOriginal = Path.GetFileName(caminhoOriginal);
            // For example, "Recibo.PDF" gives ".pdf", and a file with no extension gives "".
            var extensao = Path.GetExtension(caminhoOriginal).ToLowerInvariant();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT INTO DividaQuitacaoComprovativos
                (
                    DividaId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                )
                VALUES
                (
                    @DividaId,
                    @CaminhoFicheiro,
                    @NomeOriginal,
                    @TipoFicheiro,
                    @DataCriacao
                );
            ", connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);
            command.Parameters.AddWithValue("@CaminhoFicheiro", caminhoFinal);
            command.Parameters.AddWithValue("@NomeOriginal", nomeOriginal);
            command.Parameters.AddWithValue("@TipoFicheiro", extensao);
            // No culture is passed, so the "/" and ":" in the format take the current culture's
            // separators.
            command.Parameters.AddWithValue("@DataCriacao", DateTime.Now.ToString("dd/MM/yyyy HH:mm"));

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes one proof record and then its file. An unknown id removes nothing and touches no
        /// file.
        /// </summary>
        public static void Remover(int id)
        {
            // The record is read before the delete because its path and DividaId are needed after
            // the row is gone.
            var comprovativo = ObterPorId(id);

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                DELETE FROM DividaQuitacaoComprovativos
                WHERE Id = @Id;
            ", connection);

            command.Parameters.AddWithValue("@Id", id);

            // The row is removed before the file. If deleting the file fails, the record is
            // already gone.
            command.ExecuteNonQuery();

            // File removal is attempted only when the record existed and had a path.
            if (comprovativo != null && !string.IsNullOrWhiteSpace(comprovativo.CaminhoFicheiro))
            {
                // The file is deleted on behalf of the debt's owner; if no owner is found, the
                // file stays on disk.
                var utilizadorId = FicheiroUtilizadorService.ObterUtilizadorIdDaDivida(comprovativo.DividaId);

                if (utilizadorId.HasValue)
                {
                    FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                        utilizadorId.Value,
                        comprovativo.CaminhoFicheiro
                    );
                }
            }
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static DividaQuitacaoComprovativo? ObterPorId(int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT Id, DividaId, CaminhoFicheiro, NomeOriginal, TipoFicheiro, DataCriacao
                FROM DividaQuitacaoComprovativos
                WHERE Id = @Id
                LIMIT 1;
            ", connection);

            command.Parameters.AddWithValue("@Id", id);

            using var reader = command.ExecuteReader();

            // LIMIT 1 together with this single Read means at most one record is returned.
            if (!reader.Read())
                return null;

            return new DividaQuitacaoComprovativo
            {
                Id = Convert.ToInt32(reader["Id"]),
                DividaId = Convert.ToInt32(reader["DividaId"]),
                CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Finds the debt's owner and delegates the copy to that user's folder, returning the path
        /// that Adicionar stores.
        /// </summary>
        private static string CopiarParaPastaDivida(int dividaId, string caminhoOriginal)
        {
            var utilizadorId = FicheiroUtilizadorService.ObterUtilizadorIdDaDivida(dividaId);

            // Without an owner there is no target folder, so the whole add is aborted.
            if (!utilizadorId.HasValue)
                throw new InvalidOperationException("Não foi possível identificar o utilizador da dívida.");

            // The copy goes into a per-debt subfolder named Divida_ followed by the debt id, for
            // example Divida_7.
            return FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                utilizadorId.Value,
                "ComprovativosDividasQuitacao",
                $"Divida_{dividaId}",
                "quitacao",
                caminhoOriginal,
                ".jpg"
            );
        }

        /// <summary>
        /// Turns text into a usable file name. Null or blank text gives "quitacao".
        /// </summary>
        private static string LimparNomeFicheiro(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "quitacao";

            var invalidos = Path.GetInvalidFileNameChars();
            // Each character the platform rejects in file names is replaced with '_', so "a/b"
            // becomes "a_b".
            var limpo = new string(texto.Select(c => invalidos.Contains(c) ? '_' : c).ToArray());

            return string.IsNullOrWhiteSpace(limpo) ? "quitacao" : limpo;
        }
    }
}
