/*
 * Reads and writes expense rows in the SQLite Despesas table for one user, and each call opens and
 * disposes its own connection from DatabaseService.ConnectionString. Writes bind values through
 * AdicionarParametros and reads map rows through LerDespesa. LerDespesa looks up columns by name
 * and falls back to defaults, so each SELECT column list has to stay in step with what LerDespesa
 * expects. Deleting an expense removes its receipt and partial-payment rows in one transaction and
 * only then deletes the receipt files. A fixed expense's future, unedited generated rows can be
 * updated or deleted as a group, and card limits and payment state are recomputed from the amounts
 * involved.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// Holds no state except one constant SQL fragment; every method opens its own connection, so
    /// calls need no particular order.
    /// </summary>
    public static class DespesaService
    {
        /// <summary>
        /// Inserts a row for the utilizadorId parameter, not despesa.UtilizadorId, returns the new
        /// id, and also writes it into despesa.Id so the caller's object matches the stored row.
        /// </summary>
        public static int AdicionarDespesa(int utilizadorId, Despesa despesa)
        {
            // These calls run before the connection is opened, and the INSERT names columns such
            // as PagaAntecipadamente, TemPagamentosParciais and ComprovativoDispensado, which must
            // exist for it to run.
            DatabaseService.GarantirColunasDespesasAntecipadas();
            DatabaseService.GarantirColunasDespesasPagamentosParciais();
            DatabaseService.GarantirColunaComprovativoDispensadoDespesas();

            // Pago is derived from Estado rather than taken from the caller, so the stored flag
            // agrees with the text state; for example " Pago " gives true and "partial" gives
            // false.
            despesa.Pago = EstadoPago(despesa.Estado);

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The INSERT and SELECT last_insert_rowid() run in one command on the same connection,
            // so the scalar read back is the id of this insert.
            using var command = new SqliteCommand(@"
                INSERT INTO Despesas
                (
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    PagaAntecipadamente,
                    Descricao,
                    Categoria,
                    Destino,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Pago,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    DespesaFixaId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoFatura,
                    NomeFatura,
                    TemPagamentosParciais,
                    ValorPagoParcial,
                    ValorPendenteParcial,
                    ComprovativoDispensado
                )
                VALUES
                (
                    @UtilizadorId,
                    @Data,
                    @DataReferenciaCiclo,
                    @DataPagamentoReal,
                    @PagaAntecipadamente,
                    @Descricao,
                    @Categoria,
                    @Destino,
                    @Valor,
                    @Tipo,
                    @Metodo,
                    @Estado,
                    @Pago,
                    @Referencia,
                    @Observacoes,
                    @GeradoAutomaticamente,
                    @DespesaFixaId,
                    @CicloReferencia,
                    @CartaoId,
                    @EditadoManualmente,
                    @DataUltimaEdicao,
                    @CaminhoFatura,
                    @NomeFatura,
                    @TemPagamentosParciais,
                    @ValorPagoParcial,
                    @ValorPendenteParcial,
                    @ComprovativoDispensado
                );

                SELECT last_insert_rowid();
            ", connection);

            // false because the INSERT has no @Id parameter; SQLite assigns the key.
            AdicionarParametros(command, utilizadorId, despesa, false);

            // Convert.ToInt32 narrows the 64-bit rowid, so an id beyond int range would throw
            // OverflowException.
            int id = Convert.ToInt32(command.ExecuteScalar());
            despesa.Id = id;

            return id;
        }

        /// <summary>
        /// Returns all of the user's expenses with the newest id first; an unknown user gives an
        /// empty list, not null.
        /// </summary>
        public static List<Despesa> ObterDespesas(int utilizadorId)
        {
            DatabaseService.GarantirColunasDespesasAntecipadas();
            DatabaseService.GarantirColunasDespesasPagamentosParciais();
            DatabaseService.GarantirColunaComprovativoDispensadoDespesas();

            List<Despesa> despesas = new();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // This column list must match what LerDespesa reads; any column left out here silently
            // gets LerDespesa's default, because lookups are by name.
            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    PagaAntecipadamente,
                    Descricao,
                    Categoria,
                    Destino,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Pago,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    DespesaFixaId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoFatura,
                    NomeFatura,
                    TemPagamentosParciais,
                    ValorPagoParcial,
                    ValorPendenteParcial,
                    ComprovativoDispensado
                FROM Despesas
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                despesas.Add(LerDespesa(reader));
            }

            return despesas;
        }

        /// <summary>
        /// Overwrites every mapped column of the row with despesa.Id. UtilizadorId is not in the
        /// SET list, so an update never moves a row to another user, and an id with no row changes
        /// nothing and raises no error.
        /// </summary>
        public static void AtualizarDespesa(Despesa despesa)
        {
            DatabaseService.GarantirColunasDespesasAntecipadas();
            DatabaseService.GarantirColunasDespesasPagamentosParciais();
            DatabaseService.GarantirColunaComprovativoDispensadoDespesas();

            // Uses the same derivation as AdicionarDespesa, so changing Estado alone is enough to
            // flip the stored Pago.
            despesa.Pago = EstadoPago(despesa.Estado);

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                UPDATE Despesas
                SET Data = @Data,
                    DataReferenciaCiclo = @DataReferenciaCiclo,
                    DataPagamentoReal = @DataPagamentoReal,
                    PagaAntecipadamente = @PagaAntecipadamente,
                    Descricao = @Descricao,
                    Categoria = @Categoria,
                    Destino = @Destino,
                    Valor = @Valor,
                    Tipo = @Tipo,
                    Metodo = @Metodo,
                    Estado = @Estado,
                    Pago = @Pago,
                    Referencia = @Referencia,
                    Observacoes = @Observacoes,
                    GeradoAutomaticamente = @GeradoAutomaticamente,
                    DespesaFixaId = @DespesaFixaId,
                    CicloReferencia = @CicloReferencia,
                    CartaoId = @CartaoId,
                    EditadoManualmente = @EditadoManualmente,
                    DataUltimaEdicao = @DataUltimaEdicao,
                    CaminhoFatura = @CaminhoFatura,
                    NomeFatura = @NomeFatura,
                    TemPagamentosParciais = @TemPagamentosParciais,
                    ValorPagoParcial = @ValorPagoParcial,
                    ValorPendenteParcial = @ValorPendenteParcial,
                    ComprovativoDispensado = @ComprovativoDispensado
                WHERE Id = @Id;
            ", connection);

            // true binds @Id, which the WHERE clause needs.
            AdicionarParametros(command, despesa.UtilizadorId, despesa, true);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes an expense together with its receipts and partial payments in one transaction,
        /// then removes the receipt files from disk.
        /// </summary>
        public static void EliminarDespesa(int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var transaction = connection.BeginTransaction();

            try
            {
                // The paths are collected before the rows are deleted, because the
                // DespesasComprovativos rows that hold them are gone afterwards.
                List<string> caminhosParaApagar = new();

                // This runs inside the transaction, and the reader is disposed at the end of the
                // block before the DELETE commands use the same connection.
                using (var command = new SqliteCommand(@"
            SELECT CaminhoFicheiro
            FROM DespesasComprovativos
            WHERE DespesaId = @DespesaId;
        ", connection, transaction))
                {
                    command.Parameters.AddWithValue("@DespesaId", id);

                    using var reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        // A NULL column yields DBNull, whose ToString is empty, so the blank check
                        // below skips it just as it skips an empty path.
                        string caminho = reader["CaminhoFicheiro"]?.ToString() ?? "";

                        if (!string.IsNullOrWhiteSpace(caminho))
                        {
                            caminhosParaApagar.Add(caminho);
                        }
                    }
                }

                // Both child tables are cleared in the same transaction as the expense, so either
                // all three deletions take effect or none do.
                using (var deleteComprovativos = new SqliteCommand(@"
            DELETE FROM DespesasComprovativos
            WHERE DespesaId = @DespesaId;
        ", connection, transaction))
                {
                    deleteComprovativos.Parameters.AddWithValue("@DespesaId", id);
                    deleteComprovativos.ExecuteNonQuery();
                }
                using (var comandoPagamentos = new SqliteCommand(@"
                    DELETE FROM DespesaPagamentosParciais
                    WHERE DespesaId = @DespesaId;
                ", connection, transaction))
                {
                    comandoPagamentos.Parameters.AddWithValue("@DespesaId", id);
                    comandoPagamentos.ExecuteNonQuery();
                }
                using (var deleteDespesa = new SqliteCommand(@"
            DELETE FROM Despesas
            WHERE Id = @Id;
        ", connection, transaction))
                {
                    deleteDespesa.Parameters.AddWithValue("@Id", id);
                    deleteDespesa.ExecuteNonQuery();
                }

                // Files are touched only after Commit, so a rollback can never leave rows that
                // point to files already removed.
                transaction.Commit();

                // Each file is deleted in its own try with an empty catch, so a missing or locked
                // file neither stops the loop nor reaches the outer catch, which would try to roll
                // back a committed transaction.
                foreach (string caminho in caminhosParaApagar)
                {
                    try
                    {
                        if (System.IO.File.Exists(caminho))
                        {
                            System.IO.File.Delete(caminho);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                // Reached on any failure before Commit; the exception is rethrown after the
                // rollback so the caller still sees it.
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Works like ObterDespesas but is limited to one card; rows whose CartaoId is NULL never
        /// match, because NULL = value is not true in SQL.
        /// </summary>
        public static List<Despesa> ObterDespesasPorCartao(int utilizadorId, int cartaoId)
        {
            DatabaseService.GarantirColunasDespesasAntecipadas();
            DatabaseService.GarantirColunasDespesasPagamentosParciais();
            DatabaseService.GarantirColunaComprovativoDispensadoDespesas();

            List<Despesa> despesas = new();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    PagaAntecipadamente,
                    Descricao,
                    Categoria,
                    Destino,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Pago,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    DespesaFixaId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoFatura,
                    NomeFatura,
                    TemPagamentosParciais,
                    ValorPagoParcial,
                    ValorPendenteParcial,
                    ComprovativoDispensado
                FROM Despesas
                WHERE UtilizadorId = @UtilizadorId
                  AND CartaoId = @CartaoId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@CartaoId", cartaoId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                despesas.Add(LerDespesa(reader));
            }

            return despesas;
        }

        /// <summary>
        /// Looks up by primary key alone, with no user filter.
        /// </summary>
        public static Despesa? ObterDespesaPorId(int id)
        {
            DatabaseService.GarantirColunasDespesasAntecipadas();
            DatabaseService.GarantirColunasDespesasPagamentosParciais();
            DatabaseService.GarantirColunaComprovativoDispensadoDespesas();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    UtilizadorId,
                    Data,
                    DataReferenciaCiclo,
                    DataPagamentoReal,
                    PagaAntecipadamente,
                    Descricao,
                    Categoria,
                    Destino,
                    Valor,
                    Tipo,
                    Metodo,
                    Estado,
                    Pago,
                    Referencia,
                    Observacoes,
                    GeradoAutomaticamente,
                    DespesaFixaId,
                    CicloReferencia,
                    CartaoId,
                    EditadoManualmente,
                    DataUltimaEdicao,
                    CaminhoFatura,
                    NomeFatura,
                    TemPagamentosParciais,
                    ValorPagoParcial,
                    ValorPendenteParcial,
                    ComprovativoDispensado
                FROM Despesas
                WHERE Id = @Id
                LIMIT 1;
            ", connection);

            command.Parameters.AddWithValue("@Id", id);

            using var reader = command.ExecuteReader();

            // With no matching row the method returns null rather than an empty Despesa.
            if (!reader.Read())
            {
                return null;
            }

            return LerDespesa(reader);
        }

        // Linhas geradas por uma fixa ainda por vir (data depois de hoje) e que ninguém editou à mão.
        private const string CondicaoGeradasPorVir = @"
                  AND GeradoAutomaticamente = 1
                  AND COALESCE(EditadoManualmente, 0) = 0
                  AND substr(Data, 7, 4) || '-' || substr(Data, 4, 2) || '-' || substr(Data, 1, 2) > @Hoje";

        /// <summary>
        /// Copies a fixed expense's description, category, destination, value and method onto the
        /// rows it generated that are dated after today and were never edited by hand. Past rows,
        /// today's rows and edited rows keep their values, and so do other columns such as Estado
        /// and Tipo.
        /// </summary>
        public static void AtualizarDespesasGeradasPorFixo(DespesaFixa fixa)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                UPDATE Despesas
                SET Descricao = @Descricao,
                    Categoria = @Categoria,
                    Destino = @Destino,
                    Valor = @Valor,
                    Metodo = @Metodo
                WHERE DespesaFixaId = @DespesaFixaId" + CondicaoGeradasPorVir + ";", connection);

            command.Parameters.AddWithValue("@Descricao", fixa.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", fixa.Categoria ?? "");
            command.Parameters.AddWithValue("@Destino", fixa.Destino ?? "");
            command.Parameters.AddWithValue("@Valor", fixa.Valor ?? "");
            command.Parameters.AddWithValue("@Metodo", fixa.Metodo ?? "");
            command.Parameters.AddWithValue("@DespesaFixaId", fixa.Id);
            // @Hoje uses the invariant-culture yyyy-MM-dd format so it compares as text with
            // CondicaoGeradasPorVir, which rebuilds a dd/MM/yyyy Data as year-month-day; the
            // strict > leaves out a row dated today.
            command.Parameters.AddWithValue("@Hoje", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the same set of future, unedited generated rows that
        /// AtualizarDespesasGeradasPorFixo would update.
        /// </summary>
        public static void EliminarDespesasPorDespesaFixaId(int despesaFixaId)
        {
            var ids = new List<int>();

            // The ids are read and this connection is closed before any deletion, because each
            // EliminarDespesa call opens its own connection and transaction.
            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using var command = new SqliteCommand(@"
                    SELECT Id
                    FROM Despesas
                    WHERE DespesaFixaId = @DespesaFixaId" + CondicaoGeradasPorVir + ";", connection);

                command.Parameters.AddWithValue("@DespesaFixaId", despesaFixaId);
                command.Parameters.AddWithValue("@Hoje", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

                using var reader = command.ExecuteReader();

                while (reader.Read())
                {
                    ids.Add(reader.GetInt32(0));
                }
            }

            // Each id gets its own transaction, along with its receipts, files and partial
            // payments. If one deletion throws, the loop stops and the rows already deleted stay
            // deleted.
            foreach (int id in ids)
            {
                EliminarDespesa(id);
            }
        }

        // O plafond do cartão de crédito segue as despesas pagas com ele: a nova consome-o, a editada acerta a
        // diferença (ou passa de um cartão para outro) e a eliminada repõe-no. Os outros cartões ficam como estão.
        public static void AcertarPlafondCredito(Despesa? anterior, Despesa? atual)
        {
            // A null side passes an empty string here, but that value is used only when the same
            // side has a card, which a null side never has.
            decimal valorAnterior = MoedaService.ObterValorDecimal(anterior?.Valor ?? "");
            decimal valorAtual = MoedaService.ObterValorDecimal(atual?.Valor ?? "");

            // When both sides have the same card, a single adjustment by the difference is made;
            // for example, card 3 going from 50 to 80 calls AjustarPlafondCredito(3, 30), and 80
            // to 50 passes -30.
            if (anterior?.CartaoId != null && anterior.CartaoId == atual?.CartaoId)
            {
                CartaoService.AjustarPlafondCredito(anterior.CartaoId.Value, valorAtual - valorAnterior);
                return;
            }

            // Otherwise the whole old amount is restored to the old card and the whole new amount
            // is consumed from the new one; for example, 50 on card 3 moved to 80 on card 5 gives
            // Repor(3, 50) then Consumir(5, 80). A new expense only consumes, a deletion only
            // restores, and with no card on either side nothing happens.
            if (anterior?.CartaoId != null)
            {
                CartaoService.ReporPlafondCredito(anterior.CartaoId.Value, valorAnterior);
            }

            if (atual?.CartaoId != null)
            {
                CartaoService.ConsumirPlafondCredito(atual.CartaoId.Value, valorAtual);
            }
        }

        // Depois de um pagamento parcial, o estado da despesa segue os pagamentos feitos, como a NovaDespesaWindow
        // o recalcula depois da PagamentoParcialDespesaWindow.
        public static void AtualizarEstadoPorPagamentosParciais(Despesa despesa)
        {
            // Totals are rebuilt from the stored payments for despesa.Id, so payment rows must be
            // saved before this call.
            var pagamentos = DespesaPagamentoParcialService.ObterPorDespesa(despesa.Id);

            decimal valorTotal = MoedaService.ObterValorDecimal(despesa.Valor);

            decimal valorPago = 0;

            // Only payments whose own Estado passes EstadoPago count; pending payments still make
            // TemPagamentosParciais true but add nothing to valorPago.
            foreach (var pagamento in pagamentos)
            {
                if (EstadoPago(pagamento.Estado))
                {
                    valorPago += MoedaService.ObterValorDecimal(pagamento.Valor);
                }
            }

            // For example, a value of 100 with paid payments of 30 and 20 plus a pending 10 stores
            // "50.00" paid, "50.00" pending and Estado "partial". On overpayment, Math.Max keeps
            // the pending total at "0.00".
            despesa.TemPagamentosParciais = pagamentos.Count > 0;
            despesa.ValorPagoParcial = valorPago.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            despesa.ValorPendenteParcial = Math.Max(0, valorTotal - valorPago).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

            // The order matters: an expense with nothing paid is "pending" even when its total is
            // 0, because this test runs before valorPago >= valorTotal.
            if (valorPago <= 0)
            {
                despesa.Estado = "pending";
            }
            else if (valorPago >= valorTotal)
            {
                despesa.Estado = "paid";
                // Only the paid branch sets DataPagamentoReal, to today in dd/MM/yyyy; pending and
                // partial keep whatever date the object already had.
                despesa.DataPagamentoReal = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                despesa.Estado = "partial";
            }

            // Saves every field, and AtualizarDespesa sets Pago true only when the state is
            // "paid".
            AtualizarDespesa(despesa);
        }

        /// <summary>
        /// Builds a Despesa from the current row by column name, so the column order in the SELECT
        /// does not matter and missing or NULL columns take defaults.
        /// </summary>
        private static Despesa LerDespesa(SqliteDataReader reader)
        {
            string dataPagamento = ObterTexto(reader, "Data", "");

            // A NULL or missing DataReferenciaCiclo or DataPagamentoReal falls back to Data. An
            // empty string stored there stays empty, unlike in AdicionarParametros, which also
            // treats blanks as missing.
            string dataReferenciaCiclo = ObterTexto(
                reader,
                "DataReferenciaCiclo",
                dataPagamento
            );

            string dataPagamentoReal = ObterTexto(
                reader,
                "DataPagamentoReal",
                dataPagamento
            );

            return new Despesa
            {
                Id = ObterInt(reader, "Id"),
                UtilizadorId = ObterInt(reader, "UtilizadorId"),

                Data = dataPagamento,
                DataReferenciaCiclo = dataReferenciaCiclo,
                DataPagamentoReal = dataPagamentoReal,
                PagaAntecipadamente = ObterBool(reader, "PagaAntecipadamente", false),

                Descricao = ObterTexto(reader, "Descricao"),
                Categoria = ObterTexto(reader, "Categoria"),
                Destino = ObterTexto(reader, "Destino"),
                Valor = ObterTexto(reader, "Valor"),
                Tipo = ObterTexto(reader, "Tipo"),
                Metodo = ObterTexto(reader, "Metodo"),
                Estado = ObterTexto(reader, "Estado"),
                Pago = ObterBool(reader, "Pago"),
                Referencia = ObterTexto(reader, "Referencia"),
                Observacoes = ObterTexto(reader, "Observacoes"),
                GeradoAutomaticamente = ObterBool(reader, "GeradoAutomaticamente"),
                DespesaFixaId = ObterNullableInt(reader, "DespesaFixaId"),
                CicloReferencia = ObterTexto(reader, "CicloReferencia"),
                CartaoId = ObterNullableInt(reader, "CartaoId"),
                EditadoManualmente = ObterBool(reader, "EditadoManualmente"),
                DataUltimaEdicao = ObterTexto(reader, "DataUltimaEdicao"),
                CaminhoFatura = ObterTexto(reader, "CaminhoFatura"),
                NomeFatura = ObterTexto(reader, "NomeFatura"),
                TemPagamentosParciais = ObterBool(reader, "TemPagamentosParciais", false),
                ValorPagoParcial = ObterTexto(reader, "ValorPagoParcial", "0.00"),
                ValorPendenteParcial = ObterTexto(reader, "ValorPendenteParcial", "0.00"),
                ComprovativoDispensado = ObterBool(reader, "ComprovativoDispensado", false)
            };
        }

        private static void AdicionarParametros(
            SqliteCommand command,
            int utilizadorId,
            Despesa despesa,
            bool incluirId)
        {
            if (incluirId)
            {
                command.Parameters.AddWithValue("@Id", despesa.Id);
            }

            // Blank or whitespace dates are replaced by Data before saving, so rows written here
            // carry a cycle date and a real payment date whenever Data is set.
            string dataReferenciaCiclo = !string.IsNullOrWhiteSpace(despesa.DataReferenciaCiclo)
                ? despesa.DataReferenciaCiclo
                : despesa.Data ?? "";

            string dataPagamentoReal = !string.IsNullOrWhiteSpace(despesa.DataPagamentoReal)
                ? despesa.DataPagamentoReal
                : despesa.Data ?? "";

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@Data", despesa.Data ?? "");
            command.Parameters.AddWithValue("@DataReferenciaCiclo", dataReferenciaCiclo);
            command.Parameters.AddWithValue("@DataPagamentoReal", dataPagamentoReal);
            // Flags are stored as 1 or 0, and == true makes both false and null store 0.
            command.Parameters.AddWithValue(
                "@PagaAntecipadamente",
                despesa.PagaAntecipadamente == true ? 1 : 0
            );

            command.Parameters.AddWithValue("@Descricao", despesa.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", despesa.Categoria ?? "");
            command.Parameters.AddWithValue("@Destino", despesa.Destino ?? "");
            command.Parameters.AddWithValue("@Valor", despesa.Valor ?? "");
            command.Parameters.AddWithValue("@Tipo", despesa.Tipo ?? "");
            command.Parameters.AddWithValue("@Metodo", despesa.Metodo ?? "");
            command.Parameters.AddWithValue("@Estado", despesa.Estado ?? "");
            command.Parameters.AddWithValue("@Pago", despesa.Pago == true ? 1 : 0);
            command.Parameters.AddWithValue("@Referencia", despesa.Referencia ?? "");
            command.Parameters.AddWithValue("@Observacoes", despesa.Observacoes ?? "");

            command.Parameters.AddWithValue(
                "@GeradoAutomaticamente",
                despesa.GeradoAutomaticamente == true ? 1 : 0
            );

            // DespesaFixaId, CartaoId and DataUltimaEdicao are written as SQL NULL when absent,
            // while other missing text becomes an empty string; a NULL CartaoId keeps the row out
            // of ObterDespesasPorCartao.
            command.Parameters.AddWithValue(
                "@DespesaFixaId",
                despesa.DespesaFixaId ?? (object)DBNull.Value
            );

            command.Parameters.AddWithValue(
                "@CicloReferencia",
                despesa.CicloReferencia ?? ""
            );

            command.Parameters.AddWithValue(
                "@CartaoId",
                despesa.CartaoId ?? (object)DBNull.Value
            );

            command.Parameters.AddWithValue(
                "@EditadoManualmente",
                despesa.EditadoManualmente == true ? 1 : 0
            );

            command.Parameters.AddWithValue(
                "@DataUltimaEdicao",
                despesa.DataUltimaEdicao ?? (object)DBNull.Value
            );

            command.Parameters.AddWithValue("@CaminhoFatura", despesa.CaminhoFatura ?? "");
            command.Parameters.AddWithValue("@NomeFatura", despesa.NomeFatura ?? "");

            command.Parameters.AddWithValue(
                "@TemPagamentosParciais",
                despesa.TemPagamentosParciais == true ? 1 : 0
            );

            // Missing partial totals default to "0.00", the same default LerDespesa uses.
            command.Parameters.AddWithValue(
                "@ValorPagoParcial",
                despesa.ValorPagoParcial ?? "0.00"
            );

            command.Parameters.AddWithValue(
                "@ValorPendenteParcial",
                despesa.ValorPendenteParcial ?? "0.00"
            );

            command.Parameters.AddWithValue(
                "@ComprovativoDispensado",
                despesa.ComprovativoDispensado == true ? 1 : 0
            );
        }

        /// <summary>
        /// Trims and lowercases the state, then accepts "paid", "pago" or "paga"; null counts as
        /// not paid. For example, " PAID " gives true and "partial" gives false.
        /// </summary>
        private static bool EstadoPago(string estado)
        {
            estado = (estado ?? "").Trim().ToLowerInvariant();

            return estado == "paid" ||
                   estado == "pago" ||
                   estado == "paga";
        }

        /// <summary>
        /// A missing column or a NULL value returns valorDefault; any other value is converted with
        /// ToString.
        /// </summary>
        private static string ObterTexto(
            SqliteDataReader reader,
            string coluna,
            string valorDefault = "")
        {
            int indice = TentarObterOrdinal(reader, coluna);

            if (indice < 0 || reader.IsDBNull(indice))
            {
                return valorDefault;
            }

            return reader.GetValue(indice)?.ToString() ?? valorDefault;
        }

        /// <summary>
        /// Non-null values go through Convert.ToInt32, so a non-numeric text value would throw
        /// FormatException.
        /// </summary>
        private static int ObterInt(
            SqliteDataReader reader,
            string coluna,
            int valorDefault = 0)
        {
            int indice = TentarObterOrdinal(reader, coluna);

            if (indice < 0 || reader.IsDBNull(indice))
            {
                return valorDefault;
            }

            return Convert.ToInt32(reader.GetValue(indice));
        }

        /// <summary>
        /// Works like ObterInt but returns null for a missing or NULL column, so "no card or fixed
        /// expense" stays distinct from id 0.
        /// </summary>
        private static int? ObterNullableInt(SqliteDataReader reader, string coluna)
        {
            int indice = TentarObterOrdinal(reader, coluna);

            if (indice < 0 || reader.IsDBNull(indice))
            {
                return null;
            }

            return Convert.ToInt32(reader.GetValue(indice));
        }

        private static bool ObterBool(
            SqliteDataReader reader,
            string coluna,
            bool valorDefault = false)
        {
            int indice = TentarObterOrdinal(reader, coluna);

            if (indice < 0 || reader.IsDBNull(indice))
            {
                return valorDefault;
            }

            // Only a stored 1 reads as true; 0, 2 or any other number reads as false.
            return Convert.ToInt32(reader.GetValue(indice)) == 1;
        }

        /// <summary>
        /// Searches the result columns one by one, ignoring case, and returns the first match or
        /// -1, so callers fall back to defaults instead of failing on a missing column.
        /// </summary>
        private static int TentarObterOrdinal(SqliteDataReader reader, string coluna)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(
                    coluna,
                    StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// Reports whether the fixed expense with this id has a positive DividaId; a null or
        /// non-positive id returns false without opening a connection.
        /// </summary>
        public static bool DespesaEstaAssociadaADivida(int? despesaFixaId)
        {
            if (!despesaFixaId.HasValue || despesaFixaId.Value <= 0)
            {
                return false;
            }

            using var connection = new SqliteConnection(
                DatabaseService.ConnectionString
            );

            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM DespesasFixas
                WHERE Id = @DespesaFixaId
                  AND DividaId IS NOT NULL
                  AND DividaId > 0;
            ", connection);

            command.Parameters.AddWithValue(
                "@DespesaFixaId",
                despesaFixaId.Value
            );

            // COUNT(*) comes back as a 64-bit integer, and a fixed expense that does not exist
            // yields 0, which gives false.
            long total = Convert.ToInt64(command.ExecuteScalar());

            return total > 0;
        }
    }
}
