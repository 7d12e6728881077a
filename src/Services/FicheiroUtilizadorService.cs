/*
 * Keeps each user's copied files in a folder tree under the local application-data folder and
 * finds which user owns a record. A copy builds its destination from the user root plus two
 * subfolders, creates that folder, and gives the file a name that does not repeat. A delete goes
 * ahead only for a file whose full path lies inside the same user root, and it ends silently on
 * any failure. The owner lookups all go through one query that reads UtilizadorId from a fixed
 * table name.
 */
using System;
using System.IO;
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class FicheiroUtilizadorService
    {
        /// <summary>
        /// For user 7 this gives
        /// &lt;LocalApplicationData&gt;/GestaoFinanceira/Utilizadores/Utilizador_7. Both the copy
        /// destination and the delete check are built from this path, so they must stay in step.
        /// </summary>
        private static string ObterPastaRaizUtilizador(int utilizadorId)
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira",
                "Utilizadores",
                $"Utilizador_{utilizadorId}");
        }

        public static string ObterPastaUtilizador(int utilizadorId, string tipoPasta, string subpasta)
        {
            return Path.Combine(ObterPastaRaizUtilizador(utilizadorId), tipoPasta, subpasta);
        }

        public static string CopiarParaPastaUtilizador(
            int utilizadorId,
            string tipoPasta,
            string subpasta,
            string prefixoNome,
            string caminhoOrigem,
            string extensaoPadrao)
        {
            string pastaDestino = ObterPastaUtilizador(utilizadorId, tipoPasta, subpasta);

            // Creates any missing parent folders too, and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(pastaDestino);

            string extensao = Path.GetExtension(caminhoOrigem);
            // GetExtension keeps the leading dot. A source without an extension gets the default
            // instead: a file named "scan" copied by the sale-proof caller ends in ".jpg".
            if (string.IsNullOrWhiteSpace(extensao))
                extensao = extensaoPadrao;

            // The timestamp goes down to the second, and the "N" GUID adds 32 hex digits with no
            // hyphens, so two copies made in the same second still get different names.
            string nomeDestino = $"{prefixoNome}_{DateTime.Now:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}{extensao}";
            string caminhoDestino = Path.Combine(pastaDestino, nomeDestino);

            File.Copy(caminhoOrigem, caminhoDestino, true);

            return caminhoDestino;
        }

        public static void TentarEliminarFicheiroDoUtilizador(int utilizadorId, string? caminho)
        {
            // Best effort: a blank path, a missing file, a path outside the user's root or any
            // exception all end with nothing deleted and nothing reported.
            try
            {
                if (string.IsNullOrWhiteSpace(caminho))
                    return;

                if (!File.Exists(caminho))
                    return;

                // só apaga se estiver dentro da pasta do próprio utilizador
                string caminhoCompleto = Path.GetFullPath(caminho);
                // The trailing separator stops the root of Utilizador_1 from matching files under
                // Utilizador_10 by prefix alone.
                string pastaCompleta = Path.GetFullPath(ObterPastaRaizUtilizador(utilizadorId)) + Path.DirectorySeparatorChar;

                if (!caminhoCompleto.StartsWith(pastaCompleta, StringComparison.OrdinalIgnoreCase))
                    return;

                File.Delete(caminhoCompleto);
            }
            catch
            {
            }
        }

        public static int? ObterUtilizadorIdDaDespesa(int despesaId)
        {
            return ObterUtilizadorId("Despesas", despesaId);
        }

        public static int? ObterUtilizadorIdDoRecebimento(int recebimentoId)
        {
            return ObterUtilizadorId("Recebimentos", recebimentoId);
        }

        public static int? ObterUtilizadorIdDaDivida(int dividaId)
        {
            return ObterUtilizadorId("Dividas", dividaId);
        }

        public static int? ObterUtilizadorIdDaViatura(int viaturaId)
        {
            return ObterUtilizadorId("Viaturas", viaturaId);
        }

        /// <summary>
        /// The table name is put into the SQL text while the id is bound as a parameter, so only
        /// the fixed names passed by the four wrappers above reach it. It returns null when no row
        /// matches or when UtilizadorId is NULL.
        /// </summary>
        private static int? ObterUtilizadorId(string tabela, int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand($"SELECT UtilizadorId FROM {tabela} WHERE Id = @Id LIMIT 1;", connection);
            command.Parameters.AddWithValue("@Id", id);

            object? resultado = command.ExecuteScalar();

            if (resultado == null || resultado == DBNull.Value)
                return null;

            // SQLite returns integer columns as Int64, which is why the value goes through
            // Convert.
            return Convert.ToInt32(resultado);
        }
    }
}
