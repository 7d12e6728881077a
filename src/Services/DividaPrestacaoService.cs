/*
 * Stores and manages paid instalments of debts in the DividaPrestacoesPagas SQLite table. Each row
 * holds the debt, the user, the instalment number, the payment date, the amount as text and an
 * optional receipt file path. Each public method that runs SQL first calls GarantirTabelaExiste
 * and then opens its own short-lived connection from DatabaseService.ConnectionString. Receipt
 * files are copied into a per-user folder through FicheiroUtilizadorService. Clearing a receipt or
 * deleting an instalment first tries to delete the file and only then updates the row.
 * PagarProximaPrestacao and AnularUltimaPrestacao delegate to DividaPrestacaoPlaneadaService when
 * the debt has a planned schedule; otherwise they add or remove rows here and save the new paid
 * total, last payment date and state through DividaService.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    public static class DividaPrestacaoService
    {
        /// <summary>
        /// Idempotent per debt and instalment number. If a row for that pair already exists, its Id
        /// is returned and nothing is written, so saving instalment 3 twice leaves the first row
        /// and its receipt untouched. Otherwise the row is inserted and its new rowid returned.
        /// </summary>
        public static int AdicionarPrestacaoPaga(DividaPrestacaoPaga prestacao)
        {
            GarantirTabelaExiste();

            DividaPrestacaoPaga? existente =
                ObterPrestacaoPorNumero(
                    prestacao.DividaId,
                    prestacao.NumeroPrestacao
                );

            if (existente != null)
            {
                return existente.Id;
            }

            using SqliteConnection connection = new SqliteConnection(
                DatabaseService.ConnectionString
            );

            connection.Open();

            // last_insert_rowid() runs on the same connection in the same command text, so
            // ExecuteScalar returns the Id produced by this INSERT.
            string sql = @"
                INSERT INTO DividaPrestacoesPagas
                (
                    DividaId,
                    UtilizadorId,
                    NumeroPrestacao,
                    DataPagamento,
                    ValorPago,
                    CaminhoComprovativo,
                    NomeComprovativoOriginal,
                    DataCriacao
                )
                VALUES
                (
                    @DividaId,
                    @UtilizadorId,
                    @NumeroPrestacao,
                    @DataPagamento,
                    @ValorPago,
                    @CaminhoComprovativo,
                    @NomeComprovativoOriginal,
                    @DataCriacao
                );

                SELECT last_insert_rowid();
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue(
                "@DividaId",
                prestacao.DividaId
            );

            command.Parameters.AddWithValue(
                "@UtilizadorId",
                prestacao.UtilizadorId
            );

            command.Parameters.AddWithValue(
                "@NumeroPrestacao",
                prestacao.NumeroPrestacao
            );

            // Missing text fields are stored as empty strings rather than NULL. The amount is kept
            // as formatted text, not as a number.
            command.Parameters.AddWithValue(
                "@DataPagamento",
                prestacao.DataPagamento ?? ""
            );

            command.Parameters.AddWithValue(
                "@ValorPago",
                prestacao.ValorPago ?? ""
            );

            command.Parameters.AddWithValue(
                "@CaminhoComprovativo",
                prestacao.CaminhoComprovativo ?? ""
            );

            command.Parameters.AddWithValue(
                "@NomeComprovativoOriginal",
                prestacao.NomeComprovativoOriginal ?? ""
            );

            // When no creation stamp is given, the current local time is used as day-first text.
            command.Parameters.AddWithValue(
                "@DataCriacao",
                prestacao.DataCriacao ??
                DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")
            );

            // SQLite returns the rowid as a 64-bit integer, which is narrowed to int here.
            return Convert.ToInt32(command.ExecuteScalar());
        }
        /// <summary>
        /// Called at the start of each SQL method. It only delegates to
        /// DatabaseService.InicializarBaseDeDados, so that cost is paid on every call.
        /// </summary>
        private static void GarantirTabelaExiste()
        {
            DatabaseService.InicializarBaseDeDados();
        }
        /// <summary>
        /// Returns every row of one debt in ascending instalment order, including repeated rows
        /// with the same number. An unknown debt yields an empty list.
        /// </summary>
        public static List<DividaPrestacaoPaga> ObterPrestacoesDaDivida(int dividaId)
        {
            GarantirTabelaExiste();

            List<DividaPrestacaoPaga> prestacoes = new();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                SELECT
                    Id,
                    DividaId,
                    UtilizadorId,
                    NumeroPrestacao,
                    DataPagamento,
                    ValorPago,
                    CaminhoComprovativo,
                    NomeComprovativoOriginal,
                    DataCriacao
                FROM DividaPrestacoesPagas
                WHERE DividaId = @DividaId
                ORDER BY NumeroPrestacao ASC;
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);

            using SqliteDataReader reader =
                command.ExecuteReader();

            // Columns are read by name through ObterInt and ObterTexto, so NULL values become 0 or
            // empty text instead of throwing.
            while (reader.Read())
            {
                prestacoes.Add(new DividaPrestacaoPaga
                {
                    Id = ObterInt(reader, "Id"),
                    DividaId = ObterInt(reader, "DividaId"),
                    UtilizadorId = ObterInt(reader, "UtilizadorId"),
                    NumeroPrestacao = ObterInt(reader, "NumeroPrestacao"),
                    DataPagamento = ObterTexto(reader, "DataPagamento"),
                    ValorPago = ObterTexto(reader, "ValorPago"),
                    CaminhoComprovativo = ObterTexto(reader, "CaminhoComprovativo"),
                    NomeComprovativoOriginal = ObterTexto(reader, "NomeComprovativoOriginal"),
                    DataCriacao = ObterTexto(reader, "DataCriacao")
                });
            }

            return prestacoes;
        }
        /// <summary>
        /// The next number is the highest recorded number plus one, and IFNULL makes a debt with no
        /// rows start at 1. Gaps are not filled, so after instalments 1, 2 and 5 the result is 6.
        /// </summary>
        public static int ObterProximoNumeroPrestacao(int dividaId)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                SELECT IFNULL(MAX(NumeroPrestacao), 0) + 1
                FROM DividaPrestacoesPagas
                WHERE DividaId = @DividaId;
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);

            object? resultado = command.ExecuteScalar();

            return Convert.ToInt32(resultado);
        }
        /// <summary>
        /// Picks the highest instalment number and breaks ties between repeated numbers by the
        /// newest Id. Returns null when the debt has no rows.
        /// </summary>
        public static DividaPrestacaoPaga? ObterUltimaPrestacaoDaDivida(int dividaId)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                SELECT
                    Id,
                    DividaId,
                    UtilizadorId,
                    NumeroPrestacao,
                    DataPagamento,
                    ValorPago,
                    CaminhoComprovativo,
                    NomeComprovativoOriginal,
                    DataCriacao
                FROM DividaPrestacoesPagas
                WHERE DividaId = @DividaId
                ORDER BY NumeroPrestacao DESC, Id DESC
                LIMIT 1;
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);

            using SqliteDataReader reader =
                command.ExecuteReader();

            if (!reader.Read())
            {
                return null;
            }

            return new DividaPrestacaoPaga
            {
                Id = ObterInt(reader, "Id"),
                DividaId = ObterInt(reader, "DividaId"),
                UtilizadorId = ObterInt(reader, "UtilizadorId"),
                NumeroPrestacao = ObterInt(reader, "NumeroPrestacao"),
                DataPagamento = ObterTexto(reader, "DataPagamento"),
                ValorPago = ObterTexto(reader, "ValorPago"),
                CaminhoComprovativo = ObterTexto(reader, "CaminhoComprovativo"),
                NomeComprovativoOriginal = ObterTexto(reader, "NomeComprovativoOriginal"),
                DataCriacao = ObterTexto(reader, "DataCriacao")
            };
        }
        /// <summary>
        /// Alias of ObterPrestacoesDaDivida with identical results.
        /// </summary>
        public static List<DividaPrestacaoPaga> ObterPrestacoesPorDivida(int dividaId)
        {
            return ObterPrestacoesDaDivida(dividaId);
        }
        /// <summary>
        /// Overwrites only the two receipt columns. Any previous file is not deleted here, an
        /// unknown Id updates nothing without error, and null arguments are stored as empty text.
        /// </summary>
        public static void AtualizarComprovativo(
            int prestacaoId,
            string caminhoComprovativo,
            string nomeOriginal)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                UPDATE DividaPrestacoesPagas
                SET CaminhoComprovativo = @CaminhoComprovativo,
                    NomeComprovativoOriginal = @NomeComprovativoOriginal
                WHERE Id = @Id;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@Id", prestacaoId);
            command.Parameters.AddWithValue(
                "@CaminhoComprovativo",
                caminhoComprovativo ?? ""
            );
            command.Parameters.AddWithValue(
                "@NomeComprovativoOriginal",
                nomeOriginal ?? ""
            );

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Reads the row first so its current receipt file can be deleted, then blanks both receipt
        /// columns. The row and its payment data stay in place.
        /// </summary>
        public static void RemoverComprovativo(int prestacaoId)
        {
            GarantirTabelaExiste();

            DividaPrestacaoPaga? prestacao =
                ObterPrestacaoPorId(prestacaoId);

            // When the Id is unknown there is no file to delete, and the UPDATE below matches no
            // row.
            if (prestacao != null)
            {
                TentarEliminarFicheiro(prestacao.CaminhoComprovativo);
            }

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                UPDATE DividaPrestacoesPagas
                SET CaminhoComprovativo = '',
                    NomeComprovativoOriginal = ''
                WHERE Id = @Id;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@Id", prestacaoId);

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes the receipt file before the row. This order matters because
        /// TentarEliminarFicheiro finds the owning user by looking the path up in this same table,
        /// which would find nothing once the row is gone.
        /// </summary>
        public static void EliminarPrestacao(int prestacaoId)
        {
            GarantirTabelaExiste();

            DividaPrestacaoPaga? prestacao =
                ObterPrestacaoPorId(prestacaoId);

            if (prestacao != null)
            {
                TentarEliminarFicheiro(prestacao.CaminhoComprovativo);
            }

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = "DELETE FROM DividaPrestacoesPagas WHERE Id = @Id;";

            using SqliteCommand command = new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@Id", prestacaoId);

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the single row with this primary key, or null when absent.
        /// </summary>
        public static DividaPrestacaoPaga? ObterPrestacaoPorId(int prestacaoId)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                SELECT
                    Id,
                    DividaId,
                    UtilizadorId,
                    NumeroPrestacao,
                    DataPagamento,
                    ValorPago,
                    CaminhoComprovativo,
                    NomeComprovativoOriginal,
                    DataCriacao
                FROM DividaPrestacoesPagas
                WHERE Id = @Id
                LIMIT 1;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@Id", prestacaoId);

            using SqliteDataReader reader = command.ExecuteReader();

            if (!reader.Read())
            {
                return null;
            }

            return new DividaPrestacaoPaga
            {
                Id = ObterInt(reader, "Id"),
                DividaId = ObterInt(reader, "DividaId"),
                UtilizadorId = ObterInt(reader, "UtilizadorId"),
                NumeroPrestacao = ObterInt(reader, "NumeroPrestacao"),
                DataPagamento = ObterTexto(reader, "DataPagamento"),
                ValorPago = ObterTexto(reader, "ValorPago"),
                CaminhoComprovativo = ObterTexto(reader, "CaminhoComprovativo"),
                NomeComprovativoOriginal = ObterTexto(reader, "NomeComprovativoOriginal"),
                DataCriacao = ObterTexto(reader, "DataCriacao")
            };
        }
        /// <summary>
        /// Overload that looks up the debt's owner first. It throws InvalidOperationException when
        /// no owner is found, before any file is touched.
        /// </summary>
        public static string CopiarComprovativoParaPastaDivida(
            int dividaId,
            string caminhoOrigem,
            int numeroPrestacao)
        {
            int? utilizadorId =
                FicheiroUtilizadorService.ObterUtilizadorIdDaDivida(dividaId);

            if (utilizadorId == null)
            {
                throw new InvalidOperationException(
                    "Não foi possível identificar o utilizador da dívida."
                );
            }

            return CopiarComprovativoParaPastaDivida(
                utilizadorId.Value,
                dividaId,
                caminhoOrigem,
                numeroPrestacao
            );
        }
        /// <summary>
        /// For debt 12 and instalment 3, the values passed are the ComprovativosDividas area,
        /// Divida_12 and prestacao_3. How they are combined, how ".jpg" is used and the form of the
        /// returned path are decided by FicheiroUtilizadorService.CopiarParaPastaUtilizador.
        /// </summary>
        public static string CopiarComprovativoParaPastaDivida(
            int utilizadorId,
            int dividaId,
            string caminhoOrigem,
            int numeroPrestacao)
        {
            return FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                utilizadorId,
                "ComprovativosDividas",
                $"Divida_{dividaId}",
                $"prestacao_{numeroPrestacao}",
                caminhoOrigem,
                ".jpg"
            );
        }
        /// <summary>
        /// Best-effort file removal that skips blank paths and paths whose file no longer exists.
        /// The owner is taken from the first row referencing this exact path, and
        /// FicheiroUtilizadorService deletes the file for that user. Any exception is swallowed.
        /// </summary>
        private static void TentarEliminarFicheiro(string? caminho)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(caminho))
                {
                    return;
                }

                if (!System.IO.File.Exists(caminho))
                {
                    return;
                }

                using SqliteConnection connection = new SqliteConnection(
                    DatabaseService.ConnectionString
                );

                connection.Open();

                // The stored text must equal the path exactly. A path not recorded in this table
                // leaves the file in place.
                string sql = @"
                    SELECT UtilizadorId
                    FROM DividaPrestacoesPagas
                    WHERE CaminhoComprovativo = @CaminhoComprovativo
                    LIMIT 1;
                ";

                using SqliteCommand command = new SqliteCommand(sql, connection);

                command.Parameters.AddWithValue(
                    "@CaminhoComprovativo",
                    caminho
                );

                object? resultado = command.ExecuteScalar();

                if (resultado == null || resultado == DBNull.Value)
                {
                    return;
                }

                // The scalar may arrive as a 64-bit integer, so it is parsed from its text form.
                // Anything that does not fit an int stops the deletion.
                if (!int.TryParse(resultado.ToString(), out int utilizadorId))
                {
                    return;
                }

                FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                    utilizadorId,
                    caminho
                );
            }
            catch
            {
                // Se o ficheiro já não existir, não é grave.
            }
        }
        /// <summary>
        /// Reads a column by name and returns valorDefault when the column is absent or NULL. Any
        /// other value is converted with ToString, so numbers come back as their text form.
        /// </summary>
        private static string ObterTexto(
            Microsoft.Data.Sqlite.SqliteDataReader reader,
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
        /// Same lookup as ObterTexto, but converts with Convert.ToInt32, which throws if the value
        /// cannot be converted or is outside int range.
        /// </summary>
        private static int ObterInt(
            Microsoft.Data.Sqlite.SqliteDataReader reader,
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
        /// Case-insensitive linear search over the result's column names. With repeated names the
        /// first match wins, and a missing column gives -1 instead of an exception.
        /// </summary>
        private static int TentarObterOrdinal(
            Microsoft.Data.Sqlite.SqliteDataReader reader,
            string coluna)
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
        /// Counts the debt's rows whose receipt path is not NULL and not blank after trimming. A
        /// debt with no rows gives 0.
        /// </summary>
        public static int ObterQuantidadeComprovativosPorDivida(int dividaId)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                SELECT COUNT(*)
                FROM DividaPrestacoesPagas
                WHERE DividaId = @DividaId
                  AND CaminhoComprovativo IS NOT NULL
                  AND TRIM(CaminhoComprovativo) <> '';
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);

            object? resultado = command.ExecuteScalar();

            if (resultado == null || resultado == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToInt32(resultado);
        }
        /// <summary>
        /// Across all debts, keeps one row per debt and instalment number and deletes the rest.
        /// Within each group, a row with a non-blank receipt path is preferred, then the lowest Id.
        /// For Ids 4 (no receipt), 7 (receipt) and 9 (receipt), only 7 survives. Receipt files of
        /// the deleted rows are not removed.
        /// </summary>
        public static void RemoverPrestacoesDuplicadas()
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            // The inner query ranks the rows of each group with ROW_NUMBER. The DELETE then
            // removes every Id not ranked first.
            string sql = @"
                DELETE FROM DividaPrestacoesPagas
                WHERE Id NOT IN
                (
                    SELECT Id
                    FROM
                    (
                        SELECT
                            Id,
                            ROW_NUMBER() OVER
                            (
                                PARTITION BY DividaId, NumeroPrestacao
                                ORDER BY
                                    CASE
                                        WHEN CaminhoComprovativo IS NOT NULL
                                         AND TRIM(CaminhoComprovativo) <> ''
                                        THEN 0
                                        ELSE 1
                                    END,
                                    Id ASC
                            ) AS Ordem
                        FROM DividaPrestacoesPagas
                    )
                    WHERE Ordem = 1
                );
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Same ranking as RemoverPrestacoesDuplicadas, restricted to one debt in both the DELETE
        /// and the ranking subquery, so rows of other debts are not touched.
        /// </summary>
        public static void RemoverPrestacoesDuplicadasDaDivida(int dividaId)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                DELETE FROM DividaPrestacoesPagas
                WHERE DividaId = @DividaId
                  AND Id NOT IN (
                      SELECT Id
                      FROM (
                          SELECT 
                              Id,
                              ROW_NUMBER() OVER (
                                  PARTITION BY DividaId, NumeroPrestacao
                                  ORDER BY 
                                      CASE 
                                          WHEN CaminhoComprovativo IS NOT NULL 
                                               AND TRIM(CaminhoComprovativo) <> '' 
                                          THEN 0 
                                          ELSE 1 
                                      END,
                                      Id ASC
                              ) AS Linha
                          FROM DividaPrestacoesPagas
                          WHERE DividaId = @DividaId
                      )
                      WHERE Linha = 1
                  );
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the oldest row (lowest Id) for the debt and instalment pair, or null.
        /// AdicionarPrestacaoPaga relies on this to detect an instalment that is already recorded.
        /// </summary>
        public static DividaPrestacaoPaga? ObterPrestacaoPorNumero(
            int dividaId,
            int numeroPrestacao)
        {
            GarantirTabelaExiste();

            using SqliteConnection connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            string sql = @"
                SELECT
                    Id,
                    DividaId,
                    UtilizadorId,
                    NumeroPrestacao,
                    DataPagamento,
                    ValorPago,
                    CaminhoComprovativo,
                    NomeComprovativoOriginal,
                    DataCriacao
                FROM DividaPrestacoesPagas
                WHERE DividaId = @DividaId
                  AND NumeroPrestacao = @NumeroPrestacao
                ORDER BY Id ASC
                LIMIT 1;
            ";

            using SqliteCommand command =
                new SqliteCommand(sql, connection);

            command.Parameters.AddWithValue("@DividaId", dividaId);
            command.Parameters.AddWithValue("@NumeroPrestacao", numeroPrestacao);

            using SqliteDataReader reader =
                command.ExecuteReader();

            if (!reader.Read())
            {
                return null;
            }

            return new DividaPrestacaoPaga
            {
                Id = ObterInt(reader, "Id"),
                DividaId = ObterInt(reader, "DividaId"),
                UtilizadorId = ObterInt(reader, "UtilizadorId"),
                NumeroPrestacao = ObterInt(reader, "NumeroPrestacao"),
                DataPagamento = ObterTexto(reader, "DataPagamento"),
                ValorPago = ObterTexto(reader, "ValorPago"),
                CaminhoComprovativo = ObterTexto(reader, "CaminhoComprovativo"),
                NomeComprovativoOriginal = ObterTexto(reader, "NomeComprovativoOriginal"),
                DataCriacao = ObterTexto(reader, "DataCriacao")
            };
        }

        // Regista a próxima prestação (o valor mensal, sem passar do que falta) e põe o valor pago,
        // o último pagamento e o estado da dívida em dia.
        // Com um plano personalizado, paga a próxima prestação planeada por pagar (como ao anexar o seu comprovativo).
        public static void PagarProximaPrestacao(int utilizadorId, Divida divida, DateTime dataPagamento)
        {
            // A non-empty planned schedule switches to the planned-instalment path, and the rows
            // of this table are not used.
            List<DividaPrestacaoPlaneada> plano = DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id);

            if (plano.Count > 0)
            {
                // Takes the first planned instalment not in the paid state, in the order
                // ObterPorDivida returns them.
                DividaPrestacaoPlaneada? proxima = plano.FirstOrDefault(p => p.Estado != AppCodes.EstadoPago);

                if (proxima != null)
                {
                    // Passes the instalment's current receipt path back to AtualizarComprovativo,
                    // the same call made when a receipt is attached, then recalculates the debt
                    // from the plan.
                    DividaPrestacaoPlaneadaService.AtualizarComprovativo(proxima.Id, proxima.ComprovativoCaminho);
                    DividaPrestacaoPlaneadaService.RecalcularDivida(divida);
                }

                // Returns even when every planned instalment is already paid, so nothing is
                // recorded in that case.
                return;
            }

            decimal valorTotal = MoedaService.ObterValorDecimal(divida.ValorTotal);
            decimal valorPago = MoedaService.ObterValorDecimal(divida.ValorPago);
            // The amount is the monthly instalment capped at what is still owed: total 1000, paid
            // 900 and monthly 150 give 100. If the debt is already fully paid or overpaid, the cap
            // makes the amount zero or negative, and that value is used as it is.
            decimal valor = Math.Min(MoedaService.ObterValorDecimal(divida.ValorPrestacaoMensal), valorTotal - valorPago);

            // The number is taken as max plus one before inserting, so the duplicate check in
            // AdicionarPrestacaoPaga normally finds nothing. The date is stored day-first, and the
            // amount is stored with two decimals, an invariant dot and a euro suffix, such as
            // "100.00 €".
            DividaPrestacaoPaga prestacao = new DividaPrestacaoPaga
            {
                DividaId = divida.Id,
                UtilizadorId = utilizadorId,
                NumeroPrestacao = ObterProximoNumeroPrestacao(divida.Id),
                DataPagamento = dataPagamento.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                ValorPago = valor.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " €"
            };

            AdicionarPrestacaoPaga(prestacao);

            // The new paid total is the debt object's own paid value plus this amount, not a sum
            // of the rows in the table.
            AtualizarPagamentoDaDivida(divida, valorPago + valor, prestacao.DataPagamento);
        }

        // Desfaz a última prestação paga e devolve o seu valor ao que falta pagar da dívida.
        // Com um plano personalizado, a última prestação planeada paga volta a estar por pagar, sem o seu comprovativo.
        public static void AnularUltimaPrestacao(Divida divida)
        {
            List<DividaPrestacaoPlaneada> plano = DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id);

            if (plano.Count > 0)
            {
                // Takes the last planned instalment in the paid state, in the order ObterPorDivida
                // returns them.
                DividaPrestacaoPlaneada? ultimaPaga = plano.LastOrDefault(p => p.Estado == AppCodes.EstadoPago);

                if (ultimaPaga != null)
                {
                    // Deletes the receipt file, then clears the planned instalment's receipt, then
                    // recomputes the debt totals from the plan.
                    FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(ultimaPaga.UtilizadorId, ultimaPaga.ComprovativoCaminho);
                    DividaPrestacaoPlaneadaService.RemoverComprovativo(ultimaPaga.Id);
                    DividaPrestacaoPlaneadaService.RecalcularDivida(divida);
                }

                return;
            }

            DividaPrestacaoPaga? ultima = ObterUltimaPrestacaoDaDivida(divida.Id);

            if (ultima == null)
            {
                return;
            }

            // The row is deleted before the new last payment date is read below, so that second
            // lookup returns the previous instalment, or empty text when none is left.
            EliminarPrestacao(ultima.Id);

            // Subtracts the removed row's amount from the debt's stored paid value, and the result
            // is floored at zero below. Paid 300 minus an instalment of 100 gives 200.
            decimal valorPago = MoedaService.ObterValorDecimal(divida.ValorPago) - MoedaService.ObterValorDecimal(ultima.ValorPago);

            AtualizarPagamentoDaDivida(
                divida,
                Math.Max(valorPago, 0),
                ObterUltimaPrestacaoDaDivida(divida.Id)?.DataPagamento ?? "");
        }

        /// <summary>
        /// Writes the paid value as two-decimal invariant text with a euro suffix and sets the last
        /// payment date. The state becomes liquidated only when the total is positive and fully
        /// covered; otherwise it is open, so a debt with a zero total is never marked liquidated.
        /// The object passed in is changed before it is saved through
        /// DividaService.AtualizarDivida.
        /// </summary>
        private static void AtualizarPagamentoDaDivida(Divida divida, decimal valorPago, string ultimoPagamento)
        {
            decimal valorTotal = MoedaService.ObterValorDecimal(divida.ValorTotal);

            divida.ValorPago = valorPago.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " €";
            divida.UltimoPagamento = ultimoPagamento;
            divida.Estado = valorTotal > 0 && valorPago >= valorTotal
                ? AppCodes.EstadoLiquidada
                : AppCodes.EstadoEmAberto;

            DividaService.AtualizarDivida(divida);
        }
    }
}
