/*
 * Reads and writes the Dividas table as Divida objects whose amounts and dates are strings.
 * AdicionarDivida inserts a debt and reads back its new id in the same command. ObterDividas lists
 * one user's debts, newest first. AtualizarDivida overwrites every column of a debt by Id.
 * EliminarDivida removes the debt's paid instalments through DividaPrestacaoService before
 * deleting the debt row. Each method opens its own connection.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// Has no state of its own: every call opens and closes its own SQLite connection.
    /// </summary>
    public static class DividaService
    {
        /// <summary>
        /// Returns the new id and also writes it into divida.Id, so the caller's object matches the
        /// stored row.
        /// </summary>
        public static int AdicionarDivida(int utilizadorId, Divida divida)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The INSERT yields no rows, so ExecuteScalar returns the value from the trailing
            // SELECT last_insert_rowid(), which is the id of the row just inserted on this
            // connection.
            using var command = new SqliteCommand(@"
                INSERT INTO Dividas
                (
                    UtilizadorId,
                    Descricao,
                    Entidade,
                    ValorTotal,
                    ValorPago,
                    DataInicio,
                    DataLimite,
                    Estado,
                    Observacoes,
                    TemPrestacaoMensal,
                    ValorPrestacaoMensal,
                    DiaPrestacao,
                    UltimoPagamento
                )
                VALUES
                (
                    @UtilizadorId,
                    @Descricao,
                    @Entidade,
                    @ValorTotal,
                    @ValorPago,
                    @DataInicio,
                    @DataLimite,
                    @Estado,
                    @Observacoes,
                    @TemPrestacaoMensal,
                    @ValorPrestacaoMensal,
                    @DiaPrestacao,
                    @UltimoPagamento
                );

                SELECT last_insert_rowid();
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@Descricao", divida.Descricao);
            command.Parameters.AddWithValue("@Entidade", divida.Entidade);
            command.Parameters.AddWithValue("@ValorTotal", divida.ValorTotal);
            command.Parameters.AddWithValue("@ValorPago", divida.ValorPago);
            command.Parameters.AddWithValue("@DataInicio", divida.DataInicio);
            command.Parameters.AddWithValue("@DataLimite", divida.DataLimite);
            command.Parameters.AddWithValue("@Estado", divida.Estado);
            command.Parameters.AddWithValue("@Observacoes", divida.Observacoes);
            // The flag is stored as 1 or 0; reads treat only 1 as true.
            command.Parameters.AddWithValue("@TemPrestacaoMensal", divida.TemPrestacaoMensal ? 1 : 0);
            command.Parameters.AddWithValue("@ValorPrestacaoMensal", divida.ValorPrestacaoMensal);
            command.Parameters.AddWithValue("@DiaPrestacao", divida.DiaPrestacao);
            command.Parameters.AddWithValue("@UltimoPagamento", divida.UltimoPagamento);

            // The scalar comes back as a 64-bit value and is narrowed to int here.
            var novoId = Convert.ToInt32(command.ExecuteScalar());
            divida.Id = novoId;

            return novoId;
        }

        /// <summary>
        /// Returns only this user's debts, newest first by descending Id; a user with none gets an
        /// empty list.
        /// </summary>
        public static List<Divida> ObterDividas(int utilizadorId)
        {
            var lista = new List<Divida>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // SELECT * is safe here only because every column is read by name below.
            using var command = new SqliteCommand(@"
                SELECT *
                FROM Dividas
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Null checks are skipped for DiaPrestacao and TemPrestacaoMensal; both go
                // straight through Convert.ToInt32.
                lista.Add(new Divida
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    Descricao = reader["Descricao"].ToString() ?? "",
                    Entidade = reader["Entidade"].ToString() ?? "",
                    ValorTotal = reader["ValorTotal"].ToString() ?? "",
                    ValorPago = reader["ValorPago"].ToString() ?? "",
                    DataInicio = reader["DataInicio"].ToString() ?? "",
                    DataLimite = reader["DataLimite"].ToString() ?? "",
                    Estado = reader["Estado"].ToString() ?? "",
                    Observacoes = reader["Observacoes"].ToString() ?? "",
                    TemPrestacaoMensal = Convert.ToInt32(reader["TemPrestacaoMensal"]) == 1,
                    ValorPrestacaoMensal = reader["ValorPrestacaoMensal"].ToString() ?? "",
                    DiaPrestacao = Convert.ToInt32(reader["DiaPrestacao"]),
                    UltimoPagamento = reader["UltimoPagamento"].ToString() ?? ""
                });
            }

            return lista;
        }

        /// <summary>
        /// Overwrites all columns from the object by Id without checking the user. An unknown Id
        /// updates nothing and raises no error. RecalcularDivida saves through this method.
        /// </summary>
        public static void AtualizarDivida(Divida divida)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Columns left unset on the object are written as they are, not kept from the stored
            // row.
            using var command = new SqliteCommand(@"
                UPDATE Dividas
                SET Descricao = @Descricao,
                    Entidade = @Entidade,
                    ValorTotal = @ValorTotal,
                    ValorPago = @ValorPago,
                    DataInicio = @DataInicio,
                    DataLimite = @DataLimite,
                    Estado = @Estado,
                    Observacoes = @Observacoes,
                    TemPrestacaoMensal = @TemPrestacaoMensal,
                    ValorPrestacaoMensal = @ValorPrestacaoMensal,
                    DiaPrestacao = @DiaPrestacao,
                    UltimoPagamento = @UltimoPagamento
                WHERE Id = @Id;
            ", connection);

            // The WHERE clause uses divida.Id, so it must already hold the stored debt's id.
            command.Parameters.AddWithValue("@Id", divida.Id);
            command.Parameters.AddWithValue("@Descricao", divida.Descricao);
            command.Parameters.AddWithValue("@Entidade", divida.Entidade);
            command.Parameters.AddWithValue("@ValorTotal", divida.ValorTotal);
            command.Parameters.AddWithValue("@ValorPago", divida.ValorPago);
            command.Parameters.AddWithValue("@DataInicio", divida.DataInicio);
            command.Parameters.AddWithValue("@DataLimite", divida.DataLimite);
            command.Parameters.AddWithValue("@Estado", divida.Estado);
            command.Parameters.AddWithValue("@Observacoes", divida.Observacoes);
            command.Parameters.AddWithValue("@TemPrestacaoMensal", divida.TemPrestacaoMensal ? 1 : 0);
            command.Parameters.AddWithValue("@ValorPrestacaoMensal", divida.ValorPrestacaoMensal);
            command.Parameters.AddWithValue("@DiaPrestacao", divida.DiaPrestacao);
            command.Parameters.AddWithValue("@UltimoPagamento", divida.UltimoPagamento);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Works by debt id alone. Each instalment is deleted in its own call, outside any
        /// transaction.
        /// </summary>
        public static void EliminarDivida(int id)
        {
            // As prestações pagas (e os seus comprovativos) apontam para a dívida: saem antes dela.
            foreach (DividaPrestacaoPaga prestacao in DividaPrestacaoService.ObterPrestacoesDaDivida(id))
                DividaPrestacaoService.EliminarPrestacao(prestacao.Id);

            // This connection is opened only after all the instalment deletions have finished. If
            // one of them throws, the debt row is not deleted.
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Deletes the debt row by Id alone; an unknown id deletes nothing.
            using var command = new SqliteCommand("DELETE FROM Dividas WHERE Id = @Id", connection);

            command.Parameters.AddWithValue("@Id", id);

            command.ExecuteNonQuery();
        }
    }
}
