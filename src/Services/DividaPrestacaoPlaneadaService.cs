/*
 * Stores each debt's plan of instalments in a SQLite table and derives the debt's paid amount and
 * state from it. Each public method opens its own connection, and all but RecalcularDivida call
 * GarantirTabela first; RecalcularDivida reaches it through ObterPorDivida. GuardarPlano replaces
 * a debt's whole plan in one transaction. AtualizarComprovativo and RemoverComprovativo move a
 * single instalment between 'paid' and 'pending'. RecalcularDivida reads the plan, sums what
 * counts as paid and writes the result back through DividaService. Amounts and dates are kept as
 * text, so sums depend on MoedaService parsing them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using System.Globalization;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// Has no state of its own: every call works directly against the database named by
    /// DatabaseService.ConnectionString.
    /// </summary>
    public static class DividaPrestacaoPlaneadaService
    {
        /// <summary>
        /// Can be called any number of times, because of CREATE TABLE IF NOT EXISTS; an existing
        /// table is left as it is, even if its columns differ from this definition.
        /// </summary>
        public static void GarantirTabela()
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Every text column is NOT NULL, and most default to '' or 'pending', so readers can
            // treat an empty string as "not set". Amounts such as ValorPrevisto are stored as
            // TEXT, not as numbers.
            using var command = new SqliteCommand(@"
                CREATE TABLE IF NOT EXISTS DividaPrestacoesPlaneadas
                (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,
                    DividaId INTEGER NOT NULL,
                    NumeroPrestacao INTEGER NOT NULL,
                    DataPrevista TEXT NOT NULL,
                    ValorPrevisto TEXT NOT NULL,
                    ValorPago TEXT NOT NULL DEFAULT '',
                    Estado TEXT NOT NULL DEFAULT 'pending',
                    ComprovativoCaminho TEXT NOT NULL DEFAULT '',
                    DataPagamento TEXT NOT NULL DEFAULT '',
                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ", connection);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Filters by DividaId only, not by user, and returns the rows in instalment order (1, 2,
        /// 3...). If the debt has no plan, the list is empty.
        /// </summary>
        public static List<DividaPrestacaoPlaneada> ObterPorDivida(int dividaId)
        {
            GarantirTabela();

            var lista = new List<DividaPrestacaoPlaneada>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT Id,
                       UtilizadorId,
                       DividaId,
                       NumeroPrestacao,
                       DataPrevista,
                       ValorPrevisto,
                       ValorPago,
                       Estado,
                       ComprovativoCaminho,
                       DataPagamento,
                       DataCriacao,
                       DataUltimaEdicao
                FROM DividaPrestacoesPlaneadas
                WHERE DividaId = @DividaId
                ORDER BY NumeroPrestacao ASC;
            ", connection);

            // The id is passed as a parameter and is never spliced into the SQL text.
            command.Parameters.AddWithValue("@DividaId", dividaId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Converts each column by name, so the mapping does not depend on the order of the
                // SELECT list.
                lista.Add(new DividaPrestacaoPlaneada
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                    DividaId = Convert.ToInt32(reader["DividaId"]),
                    NumeroPrestacao = Convert.ToInt32(reader["NumeroPrestacao"]),
                    DataPrevista = reader["DataPrevista"].ToString() ?? "",
                    ValorPrevisto = reader["ValorPrevisto"].ToString() ?? "",
                    ValorPago = reader["ValorPago"].ToString() ?? "",
                    Estado = reader["Estado"].ToString() ?? "",
                    ComprovativoCaminho = reader["ComprovativoCaminho"].ToString() ?? "",
                    DataPagamento = reader["DataPagamento"].ToString() ?? "",
                    DataCriacao = reader["DataCriacao"].ToString() ?? "",
                    DataUltimaEdicao = reader["DataUltimaEdicao"].ToString() ?? ""
                });
            }

            return lista;
        }

        /// <summary>
        /// Overwrites the plan: all rows for this user and debt are deleted and then one row is
        /// inserted per list item. The Id, UtilizadorId and DividaId on the items are ignored; the
        /// arguments and new autoincrement ids are used instead. An empty list simply clears the
        /// plan.
        /// </summary>
        public static void GuardarPlano(
            int utilizadorId,
            int dividaId,
            List<DividaPrestacaoPlaneada> prestacoes)
        {
            GarantirTabela();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // If anything throws before Commit, disposing the uncommitted transaction rolls it
            // back, so the old plan survives intact.
            using var transaction = connection.BeginTransaction();

            // The delete must join the transaction, or a failed insert would leave the debt with
            // no plan at all.
            using (var deleteCommand = new SqliteCommand(@"
                DELETE FROM DividaPrestacoesPlaneadas
                WHERE UtilizadorId = @UtilizadorId
                  AND DividaId = @DividaId;
            ", connection, transaction))
            {
                deleteCommand.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                deleteCommand.Parameters.AddWithValue("@DividaId", dividaId);
                deleteCommand.ExecuteNonQuery();
            }

            // One timestamp is taken for the whole save. Because rows are recreated, DataCriacao
            // is also reset to this moment on every save.
            var agora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            // A new command is built and disposed on each pass, with every command bound to the
            // same transaction.
            foreach (var prestacao in prestacoes)
            {
                using var insertCommand = new SqliteCommand(@"
                    INSERT INTO DividaPrestacoesPlaneadas
                    (
                        UtilizadorId,
                        DividaId,
                        NumeroPrestacao,
                        DataPrevista,
                        ValorPrevisto,
                        ValorPago,
                        Estado,
                        ComprovativoCaminho,
                        DataPagamento,
                        DataCriacao,
                        DataUltimaEdicao
                    )
                    VALUES
                    (
                        @UtilizadorId,
                        @DividaId,
                        @NumeroPrestacao,
                        @DataPrevista,
                        @ValorPrevisto,
                        @ValorPago,
                        @Estado,
                        @ComprovativoCaminho,
                        @DataPagamento,
                        @DataCriacao,
                        @DataUltimaEdicao
                    );
                ", connection, transaction);

                insertCommand.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                insertCommand.Parameters.AddWithValue("@DividaId", dividaId);
                insertCommand.Parameters.AddWithValue("@NumeroPrestacao", prestacao.NumeroPrestacao);
                insertCommand.Parameters.AddWithValue("@DataPrevista", prestacao.DataPrevista ?? "");
                insertCommand.Parameters.AddWithValue("@ValorPrevisto", prestacao.ValorPrevisto ?? "");
                insertCommand.Parameters.AddWithValue("@ValorPago", prestacao.ValorPago ?? "");
                // A blank or whitespace state is stored as 'pending', the same value as the column
                // default.
                insertCommand.Parameters.AddWithValue("@Estado", string.IsNullOrWhiteSpace(prestacao.Estado) ? "pending" : prestacao.Estado);
                insertCommand.Parameters.AddWithValue("@ComprovativoCaminho", prestacao.ComprovativoCaminho ?? "");
                insertCommand.Parameters.AddWithValue("@DataPagamento", prestacao.DataPagamento ?? "");
                insertCommand.Parameters.AddWithValue("@DataCriacao", agora);
                insertCommand.Parameters.AddWithValue("@DataUltimaEdicao", agora);

                insertCommand.ExecuteNonQuery();
            }

            // Nothing becomes visible until this point; all the deletes and inserts are applied
            // together.
            transaction.Commit();
        }

        /// <summary>
        /// Deletes outside any transaction and needs both ids to match; if nothing matches, nothing
        /// happens and no error is raised.
        /// </summary>
        public static void EliminarPorDivida(int utilizadorId, int dividaId)
        {
            GarantirTabela();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                DELETE FROM DividaPrestacoesPlaneadas
                WHERE UtilizadorId = @UtilizadorId
                  AND DividaId = @DividaId;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@DividaId", dividaId);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Marks one instalment as paid with its proof. ValorPago keeps any non-empty value;
        /// otherwise it copies ValorPrevisto, so an instalment planned at "150" with no paid value
        /// ends up with ValorPago "150". An unknown id updates no row and raises no error. The
        /// parent debt is not recalculated here.
        /// </summary>
        public static void AtualizarComprovativo(
            int prestacaoPlaneadaId,
            string caminhoComprovativo)
        {
            GarantirTabela();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The edit stamp uses yyyy-MM-dd HH:mm:ss, while DataPagamento below uses dd/MM/yyyy.
            // The two columns therefore hold different date formats.
            var agora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            var command = new SqliteCommand(@"
                UPDATE DividaPrestacoesPlaneadas
                SET
                    ComprovativoCaminho = @ComprovativoCaminho,
                    DataPagamento = @DataPagamento,
                    ValorPago = CASE
                        WHEN COALESCE(ValorPago, '') = '' THEN ValorPrevisto
                        ELSE ValorPago
                    END,
                    Estado = 'paid',
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id;
            ", connection);

            command.Parameters.AddWithValue("@Id", prestacaoPlaneadaId);
            command.Parameters.AddWithValue("@ComprovativoCaminho", caminhoComprovativo ?? "");
            // The payment date is always today, not a date chosen by the caller.
            command.Parameters.AddWithValue("@DataPagamento", DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            command.Parameters.AddWithValue("@DataUltimaEdicao", agora);

            // The using block disposes the command after it runs; the connection is closed at the
            // end of the method.
            using (command)
            {
                command.ExecuteNonQuery();
            }
        }

        // O valor pago e o estado de uma dívida com plano personalizado saem das prestações planeadas pagas
        // (ou com comprovativo): pelo valor pago ou, sem ele, pelo previsto.
        public static void RecalcularDivida(Divida divida)
        {
            // This reads the plan by debt id alone, using divida.Id.
            var planoPrestacoes = ObterPorDivida(divida.Id);

            // A debt with no planned instalments keeps its stored ValorPago and Estado untouched.
            if (planoPrestacoes.Count == 0)
            {
                return;
            }

            // An instalment counts if its state is "paid" in any letter case, or if it has a proof
            // path that exists on disk at this moment. A pending instalment with a proof file
            // therefore counts, while a paid one whose file was deleted still counts.
            decimal totalPago = planoPrestacoes
                .Where(p => string.Equals(p.Estado, "paid", StringComparison.OrdinalIgnoreCase) ||
                            (!string.IsNullOrWhiteSpace(p.ComprovativoCaminho) && System.IO.File.Exists(p.ComprovativoCaminho)))
                .Sum(p =>
                {
                    // If ValorPago parses to zero or less, for example when it is '', the planned
                    // value is used instead. So ValorPago "" with ValorPrevisto "200" adds 200.
                    decimal valorPago = MoedaService.ObterValorDecimal(p.ValorPago);
                    return valorPago > 0 ? valorPago : MoedaService.ObterValorDecimal(p.ValorPrevisto);
                });

            // A total that is zero or does not parse makes the test below fail, so such a debt
            // stays "open" whatever is paid.
            decimal totalDivida = MoedaService.ObterValorDecimal(divida.ValorTotal);

            // Always uses a dot and two decimals plus " €". For example, 1234.5 becomes "1234.50
            // €".
            divida.ValorPago = totalPago.ToString("F2", CultureInfo.InvariantCulture) + " €";
            // Allows 0.02 of tolerance for rounding. With a total of 1000, a payment of 999.98
            // gives "settled" and 999.97 gives "open".
            divida.Estado = totalDivida > 0 && totalPago >= totalDivida - 0.02m ? "settled" : "open";

            // Writes every column of the Divida object, so any other field the caller changed on
            // it is saved too.
            DividaService.AtualizarDivida(divida);
        }

        /// <summary>
        /// Undoes AtualizarComprovativo: it clears the proof path, the payment date and the paid
        /// value, and sets the state back to 'pending'. The proof file on disk and the parent debt
        /// are not touched here.
        /// </summary>
        public static void RemoverComprovativo(int prestacaoPlaneadaId)
        {
            GarantirTabela();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            var agora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            // ValorPago is cleared, so a later AtualizarComprovativo will copy ValorPrevisto into
            // it again.
            var command = new SqliteCommand(@"
                UPDATE DividaPrestacoesPlaneadas
                SET
                    ComprovativoCaminho = '',
                    DataPagamento = '',
                    ValorPago = '',
                    Estado = 'pending',
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id;
            ", connection);

            command.Parameters.AddWithValue("@Id", prestacaoPlaneadaId);
            command.Parameters.AddWithValue("@DataUltimaEdicao", agora);

            // This disposes the command after it runs, in the same way as AtualizarComprovativo.
            using (command)
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
