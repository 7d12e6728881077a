/*
 * Stores, lists, edits and deletes sales rows in the Vendas table of the SQLite database. Each
 * method opens its own connection from DatabaseService.ConnectionString and disposes it when it
 * returns. A sale is tied to a user only when it is inserted or listed: AdicionarVenda and
 * ObterVendas take the user id, while AtualizarVenda and EliminarVenda find the row by its Id
 * alone. Every value is passed as a named parameter, so the SQL text stays fixed, and all columns,
 * amounts included, are read back as text.
 */
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace GestaoFinanceira.Services
{
    public static class VendaService
    {
        /// <summary>
        /// Inserts one sale for the given user. The database assigns the row's Id, which is neither
        /// read back nor written into venda, so the object still holds its previous Id afterwards.
        /// </summary>
        public static void AdicionarVenda(int utilizadorId, Venda venda)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
                INSERT INTO Vendas
                (UtilizadorId, Descricao, Categoria, Comprador, PrecoVenda, CustoAquisicao, DataVenda, Metodo, Estado, Observacoes)
                VALUES
                (@UtilizadorId, @Descricao, @Categoria, @Comprador, @PrecoVenda, @CustoAquisicao, @DataVenda, @Metodo, @Estado, @Observacoes);
            ", conn);

            // The owner comes from the method argument, while venda supplies only the descriptive
            // columns below.
            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            cmd.Parameters.AddWithValue("@Descricao", venda.Descricao);
            cmd.Parameters.AddWithValue("@Categoria", venda.Categoria);
            cmd.Parameters.AddWithValue("@Comprador", venda.Comprador);
            cmd.Parameters.AddWithValue("@PrecoVenda", venda.PrecoVenda);
            cmd.Parameters.AddWithValue("@CustoAquisicao", venda.CustoAquisicao);
            cmd.Parameters.AddWithValue("@DataVenda", venda.DataVenda);
            cmd.Parameters.AddWithValue("@Metodo", venda.Metodo);
            cmd.Parameters.AddWithValue("@Estado", venda.Estado);
            cmd.Parameters.AddWithValue("@Observacoes", venda.Observacoes);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the user's sales newest first by Id (for example Ids 12, 9, 4), or an empty list
        /// when the user has none. The reader, command and connection are disposed only after the
        /// list is fully built.
        /// </summary>
        public static List<Venda> ObterVendas(int utilizadorId)
        {
            var vendas = new List<Venda>();

            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
                SELECT Id, Descricao, Categoria, Comprador, PrecoVenda, CustoAquisicao, DataVenda, Metodo, Estado, Observacoes
                FROM Vendas
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ", conn);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // Each column is turned into text. A NULL column arrives as DBNull, whose ToString
                // is empty, so missing values show up as empty strings, and PrecoVenda and
                // CustoAquisicao stay unparsed strings.
                vendas.Add(new Venda
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    Descricao = reader["Descricao"].ToString() ?? "",
                    Categoria = reader["Categoria"].ToString() ?? "",
                    Comprador = reader["Comprador"].ToString() ?? "",
                    PrecoVenda = reader["PrecoVenda"].ToString() ?? "",
                    CustoAquisicao = reader["CustoAquisicao"].ToString() ?? "",
                    DataVenda = reader["DataVenda"].ToString() ?? "",
                    Metodo = reader["Metodo"].ToString() ?? "",
                    Estado = reader["Estado"].ToString() ?? "",
                    Observacoes = reader["Observacoes"].ToString() ?? ""
                });
            }

            return vendas;
        }

        /// <summary>
        /// Overwrites every editable column of the row whose Id matches venda.Id. The row is found
        /// by Id alone, and its UtilizadorId column keeps its value. An Id with no row simply
        /// changes nothing.
        /// </summary>
        public static void AtualizarVenda(Venda venda)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
                UPDATE Vendas
                SET Descricao = @Descricao,
                    Categoria = @Categoria,
                    Comprador = @Comprador,
                    PrecoVenda = @PrecoVenda,
                    CustoAquisicao = @CustoAquisicao,
                    DataVenda = @DataVenda,
                    Metodo = @Metodo,
                    Estado = @Estado,
                    Observacoes = @Observacoes
                WHERE Id = @Id;
            ", conn);

            cmd.Parameters.AddWithValue("@Id", venda.Id);
            cmd.Parameters.AddWithValue("@Descricao", venda.Descricao);
            cmd.Parameters.AddWithValue("@Categoria", venda.Categoria);
            cmd.Parameters.AddWithValue("@Comprador", venda.Comprador);
            cmd.Parameters.AddWithValue("@PrecoVenda", venda.PrecoVenda);
            cmd.Parameters.AddWithValue("@CustoAquisicao", venda.CustoAquisicao);
            cmd.Parameters.AddWithValue("@DataVenda", venda.DataVenda);
            cmd.Parameters.AddWithValue("@Metodo", venda.Metodo);
            cmd.Parameters.AddWithValue("@Estado", venda.Estado);
            cmd.Parameters.AddWithValue("@Observacoes", venda.Observacoes);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes by Id. An unknown Id removes zero rows and raises no error.
        /// </summary>
        public static void EliminarVenda(int id)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"DELETE FROM Vendas WHERE Id = @Id", conn);
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.ExecuteNonQuery();
        }
    }
}
