/*
 * Handles proof files attached to a sale. A file is copied into the user's
 * ComprovativosVendas/Venda_<id> folder through FicheiroUtilizadorService, which returns the new
 * path. The rows of VendaComprovativos record the path, the original name, the type and the
 * creation text. Each method opens its own connection. Removing a row leaves the copied file on
 * disk.
 */
using System;
using System.Collections.Generic;
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class VendaComprovativoService
    {
        /// <summary>
        /// Both the user and the sale must match, so a sale id alone does not return another user's
        /// proofs. Rows come in Id order, which is insertion order. No match gives an empty list,
        /// not null.
        /// </summary>
        public static List<VendaComprovativo> ObterComprovativosPorVenda(int utilizadorId, int vendaId)
        {
            var lista = new List<VendaComprovativo>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT Id, UtilizadorId, VendaId, CaminhoFicheiro, NomeOriginal, TipoFicheiro, DataCriacao
                FROM VendaComprovativos
                WHERE UtilizadorId = @UtilizadorId
                  AND VendaId = @VendaId
                ORDER BY Id;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@VendaId", vendaId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // NULL text columns come back as "", because DBNull.ToString() is empty.
                lista.Add(new VendaComprovativo
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                    VendaId = Convert.ToInt32(reader["VendaId"]),
                    CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                    NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                    TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                    DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
                });
            }

            return lista;
        }

        /// <summary>
        /// For user 3 and sale 12, the file goes to
        /// …/Utilizador_3/ComprovativosVendas/Venda_12/comprovativo_&lt;timestamp&gt;_&lt;guid&gt;
        /// plus the source's extension, or ".jpg" when the source has none.
        /// </summary>
        public static string CopiarComprovativoParaPastaApp(int utilizadorId, int vendaId, string caminhoOrigem)
        {
            return FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                utilizadorId,
                "ComprovativosVendas",
                $"Venda_{vendaId}",
                "comprovativo",
                caminhoOrigem,
                ".jpg");
        }

        /// <summary>
        /// The new row's Id is not read back, so the passed object keeps whatever Id it had. Null
        /// strings are stored as "", and DataCriacao is stored as the caller's text without
        /// parsing.
        /// </summary>
        public static void AdicionarComprovativo(VendaComprovativo comprovativo)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT INTO VendaComprovativos
                (UtilizadorId, VendaId, CaminhoFicheiro, NomeOriginal, TipoFicheiro, DataCriacao)
                VALUES
                (@UtilizadorId, @VendaId, @CaminhoFicheiro, @NomeOriginal, @TipoFicheiro, @DataCriacao);
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", comprovativo.UtilizadorId);
            command.Parameters.AddWithValue("@VendaId", comprovativo.VendaId);
            command.Parameters.AddWithValue("@CaminhoFicheiro", comprovativo.CaminhoFicheiro ?? "");
            command.Parameters.AddWithValue("@NomeOriginal", comprovativo.NomeOriginal ?? "");
            command.Parameters.AddWithValue("@TipoFicheiro", comprovativo.TipoFicheiro ?? "");
            command.Parameters.AddWithValue("@DataCriacao", comprovativo.DataCriacao ?? "");

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Matches on Id alone, and an unknown Id deletes nothing without error. The file named in
        /// CaminhoFicheiro stays; FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador is
        /// the call that removes files.
        /// </summary>
        public static void RemoverComprovativo(int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand("DELETE FROM VendaComprovativos WHERE Id = @Id;", connection);
            command.Parameters.AddWithValue("@Id", id);
            command.ExecuteNonQuery();
        }
    }
}
