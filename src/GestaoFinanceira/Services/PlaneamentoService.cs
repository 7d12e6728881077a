/*
 * Stores, lists, changes and removes each user's plans in the SQLite table Planeamentos. Every
 * method opens its own connection from DatabaseService.ConnectionString and disposes it on return,
 * so no state is shared between calls and they can run in any order. Insert and update bind the
 * same fields with the same fallbacks: missing text becomes an empty string or a fixed default,
 * and a missing card becomes SQL NULL. Reading turns each row back into a Planeamento, adding the
 * card's nickname through a join. Amounts travel as formatted text such as "0,00 €", not as
 * numbers.
 */
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

using System;
using System.Collections.Generic;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// Stateless helper: the connection string is the only outside input every method reads.
    /// </summary>
    public static class PlaneamentoService
    {
        /// <summary>
        /// The new row's owner comes from utilizadorId, not from the object. Any Id on the object
        /// is not written here, so the table is expected to assign it.
        /// </summary>
        public static void AdicionarPlaneamento(int utilizadorId, Planeamento planeamento)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT INTO Planeamentos
                (
                    UtilizadorId,
                    Nome,
                    TipoPlaneamento,
                    Categoria,
                    ValorPrevistoMensal,
                    LimiteMensal,
                    MetodoPreferido,
                    CartaoId,
                    Observacoes,
                    Ativo,
                    DataCriacao,
                    TipoObjetivo,
                    TipoMovimento,
                    EstadoFiltro,
                    TextoDescricaoFiltro,
                    ApenasAutomaticos,
                    ApenasFixos,
                    IgnorarSemCartao,
                    ComparacaoParcialCategoria
                )
                VALUES
                (
                    @UtilizadorId,
                    @Nome,
                    @TipoPlaneamento,
                    @Categoria,
                    @ValorPrevistoMensal,
                    @LimiteMensal,
                    @MetodoPreferido,
                    @CartaoId,
                    @Observacoes,
                    @Ativo,
                    @DataCriacao,
                    @TipoObjetivo,
                    @TipoMovimento,
                    @EstadoFiltro,
                    @TextoDescricaoFiltro,
                    @ApenasAutomaticos,
                    @ApenasFixos,
                    @IgnorarSemCartao,
                    @ComparacaoParcialCategoria
                );
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@Nome", planeamento.Nome ?? "");
            command.Parameters.AddWithValue("@TipoPlaneamento", planeamento.TipoPlaneamento ?? "");
            command.Parameters.AddWithValue("@Categoria", planeamento.Categoria ?? "");
            command.Parameters.AddWithValue("@ValorPrevistoMensal", planeamento.ValorPrevistoMensal ?? "0,00 €");
            command.Parameters.AddWithValue("@LimiteMensal", planeamento.LimiteMensal ?? "0,00 €");
            command.Parameters.AddWithValue("@MetodoPreferido", planeamento.MetodoPreferido ?? "");
            // The cast to object? is needed because int? and DBNull share no type for ??. A plan
            // with no card binds DBNull.Value, so the column receives SQL NULL instead of 0.
            command.Parameters.AddWithValue("@CartaoId", (object?)planeamento.CartaoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@Observacoes", planeamento.Observacoes ?? "");
            // Only an explicit false stores 0. True, or null if the property is nullable, stores
            // 1. The four filter flags below follow the same rule.
            command.Parameters.AddWithValue("@Ativo", planeamento.Ativo != false ? 1 : 0);
            // Creation time is set only here, as local time in the sortable form yyyy-MM-dd
            // HH:mm:ss. It is used only when the caller gave none.
            command.Parameters.AddWithValue("@DataCriacao", planeamento.DataCriacao ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@TipoObjetivo", planeamento.TipoObjetivo ?? "Limite máximo");
            command.Parameters.AddWithValue("@TipoMovimento", planeamento.TipoMovimento ?? "Despesa");
            command.Parameters.AddWithValue("@EstadoFiltro", planeamento.EstadoFiltro ?? "Todos");
            command.Parameters.AddWithValue("@TextoDescricaoFiltro", planeamento.TextoDescricaoFiltro ?? "");
            command.Parameters.AddWithValue("@ApenasAutomaticos", planeamento.ApenasAutomaticos != false ? 1 : 0);
            command.Parameters.AddWithValue("@ApenasFixos", planeamento.ApenasFixos != false ? 1 : 0);
            command.Parameters.AddWithValue("@IgnorarSemCartao", planeamento.IgnorarSemCartao != false ? 1 : 0);
            command.Parameters.AddWithValue("@ComparacaoParcialCategoria", planeamento.ComparacaoParcialCategoria != false ? 1 : 0);

            // The affected-row count is discarded, and nothing is returned to the caller.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an empty list when the user has no plans. It never returns null.
        /// </summary>
        public static List<Planeamento> ObterPlaneamentos(int utilizadorId)
        {
            List<Planeamento> lista = new();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // LEFT JOIN keeps plans with no card, or whose card row is gone; CartaoNome is then
            // NULL. Ativo DESC puts active plans (1) before inactive ones (0), and each group is
            // sorted by name.
            using var command = new SqliteCommand(@"
                SELECT
                    p.Id,
                    p.UtilizadorId,
                    p.Nome,
                    p.TipoPlaneamento,
                    p.Categoria,
                    p.ValorPrevistoMensal,
                    p.LimiteMensal,
                    p.MetodoPreferido,
                    p.CartaoId,
                    p.Observacoes,
                    p.Ativo,
                    p.DataCriacao,
                    p.TipoObjetivo,
                    p.TipoMovimento,
                    p.EstadoFiltro,
                    p.TextoDescricaoFiltro,
                    p.ApenasAutomaticos,
                    p.ApenasFixos,
                    p.IgnorarSemCartao,
                    p.ComparacaoParcialCategoria,
                    c.Apelido AS CartaoNome
                FROM Planeamentos p
                LEFT JOIN Cartoes c ON c.Id = p.CartaoId
                WHERE p.UtilizadorId = @UtilizadorId
                ORDER BY p.Ativo DESC, p.Nome ASC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            // One Planeamento is built per row. The reader and connection stay open until the
            // method returns.
            while (reader.Read())
            {
                lista.Add(new Planeamento
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                    Nome = reader["Nome"]?.ToString() ?? "",
                    TipoPlaneamento = reader["TipoPlaneamento"]?.ToString() ?? "",
                    Categoria = reader["Categoria"]?.ToString() ?? "",
                    ValorPrevistoMensal = reader["ValorPrevistoMensal"]?.ToString() ?? "0,00 €",
                    LimiteMensal = reader["LimiteMensal"]?.ToString() ?? "0,00 €",
                    MetodoPreferido = reader["MetodoPreferido"]?.ToString() ?? "",
                    CartaoId = reader["CartaoId"] != DBNull.Value
    ? Convert.ToInt32(reader["CartaoId"])
    : null,
                    CartaoNome = reader["CartaoNome"]?.ToString() ?? "",
                    Observacoes = reader["Observacoes"]?.ToString() ?? "",
                    Ativo = reader["Ativo"] != DBNull.Value &&
            Convert.ToInt32(reader["Ativo"]) == 1,
                    DataCriacao = reader["DataCriacao"]?.ToString() ?? "",
                    TipoObjetivo = reader["TipoObjetivo"]?.ToString()
        ?? "Limite máximo",

                    TipoMovimento = reader["TipoMovimento"]?.ToString()
        ?? "Despesa",

                    EstadoFiltro = reader["EstadoFiltro"]?.ToString()
        ?? "Todos",

                    TextoDescricaoFiltro = reader["TextoDescricaoFiltro"]?.ToString()
        ?? "",

                    ApenasAutomaticos = reader["ApenasAutomaticos"] != DBNull.Value &&
                Convert.ToInt32(reader["ApenasAutomaticos"]) == 1,

                    ApenasFixos = reader["ApenasFixos"] != DBNull.Value &&
                Convert.ToInt32(reader["ApenasFixos"]) == 1,

                    IgnorarSemCartao = reader["IgnorarSemCartao"] != DBNull.Value &&
                Convert.ToInt32(reader["IgnorarSemCartao"]) == 1,

                    ComparacaoParcialCategoria = reader["ComparacaoParcialCategoria"] != DBNull.Value &&
                Convert.ToInt32(reader["ComparacaoParcialCategoria"]) == 1

                });
            }

            return lista;
        }

        /// <summary>
        /// The row is located by planeamento.Id alone. UtilizadorId and DataCriacao are not in the
        /// SET list, so the owner and creation time never change here. An Id with no matching row
        /// changes nothing and raises no error.
        /// </summary>
        public static void AtualizarPlaneamento(Planeamento planeamento)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                UPDATE Planeamentos
                SET Nome = @Nome,
                    TipoPlaneamento = @TipoPlaneamento,
                    Categoria = @Categoria,
                    ValorPrevistoMensal = @ValorPrevistoMensal,
                    LimiteMensal = @LimiteMensal,
                    MetodoPreferido = @MetodoPreferido,
                    CartaoId = @CartaoId,
                    Observacoes = @Observacoes,
                    Ativo = @Ativo,
                    TipoObjetivo = @TipoObjetivo,
                    TipoMovimento = @TipoMovimento,
                    EstadoFiltro = @EstadoFiltro,
                    TextoDescricaoFiltro = @TextoDescricaoFiltro,
                    ApenasAutomaticos = @ApenasAutomaticos,
                    ApenasFixos = @ApenasFixos,
                    IgnorarSemCartao = @IgnorarSemCartao,
                    ComparacaoParcialCategoria = @ComparacaoParcialCategoria
                WHERE Id = @Id;
            ", connection);

            // The fallbacks match the insert exactly. An update with null fields therefore writes
            // the same defaults a new plan would get.
            command.Parameters.AddWithValue("@Id", planeamento.Id);
            command.Parameters.AddWithValue("@Nome", planeamento.Nome ?? "");
            command.Parameters.AddWithValue("@TipoPlaneamento", planeamento.TipoPlaneamento ?? "");
            command.Parameters.AddWithValue("@Categoria", planeamento.Categoria ?? "");
            command.Parameters.AddWithValue("@ValorPrevistoMensal", planeamento.ValorPrevistoMensal ?? "0,00 €");
            command.Parameters.AddWithValue("@LimiteMensal", planeamento.LimiteMensal ?? "0,00 €");
            command.Parameters.AddWithValue("@MetodoPreferido", planeamento.MetodoPreferido ?? "");
            command.Parameters.AddWithValue("@CartaoId", (object?)planeamento.CartaoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@Observacoes", planeamento.Observacoes ?? "");
            // As in the insert, only an explicit false stores 0.
            command.Parameters.AddWithValue("@Ativo", planeamento.Ativo != false ? 1 : 0);
            command.Parameters.AddWithValue("@TipoObjetivo", planeamento.TipoObjetivo ?? "Limite máximo");
            command.Parameters.AddWithValue("@TipoMovimento", planeamento.TipoMovimento ?? "Despesa");
            command.Parameters.AddWithValue("@EstadoFiltro", planeamento.EstadoFiltro ?? "Todos");
            command.Parameters.AddWithValue("@TextoDescricaoFiltro", planeamento.TextoDescricaoFiltro ?? "");
            command.Parameters.AddWithValue("@ApenasAutomaticos", planeamento.ApenasAutomaticos != false ? 1 : 0);
            command.Parameters.AddWithValue("@ApenasFixos", planeamento.ApenasFixos != false ? 1 : 0);
            command.Parameters.AddWithValue("@IgnorarSemCartao", planeamento.IgnorarSemCartao != false ? 1 : 0);
            command.Parameters.AddWithValue("@ComparacaoParcialCategoria", planeamento.ComparacaoParcialCategoria != false ? 1 : 0);


            // The affected-row count is ignored, so the caller cannot tell whether any row
            // matched.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes by plan Id without checking the owner. An unknown Id deletes nothing and does
        /// not throw.
        /// </summary>
        public static void EliminarPlaneamento(int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(
                "DELETE FROM Planeamentos WHERE Id = @Id;",
                connection);

            command.Parameters.AddWithValue("@Id", id);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Tells whether the user owns at least one plan, by counting that user's rows.
        /// </summary>
        public static bool UtilizadorTemPlaneamentos(int utilizadorId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM Planeamentos
                WHERE UtilizadorId = @UtilizadorId;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            // SQLite returns COUNT(*) as a 64-bit integer, so the boxed result is a long.
            object? resultado = command.ExecuteScalar();

            // Any result that is not a long, such as null, counts as 0. The method then returns
            // false.
            long total = resultado is long valor ? valor : 0;

            // For example, a total of 3 returns true and a total of 0 returns false.
            return total > 0;
        }
    }
}
