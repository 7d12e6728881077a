/*
 * Creates and upgrades the application's SQLite database, a single file in a per-user local
 * application-data folder. InicializarBaseDeDados opens one connection and runs CREATE TABLE IF
 * NOT EXISTS for each table. It then runs a set chain of helpers that add missing columns, rename
 * or deduplicate a table, rewrite payment-method labels into short codes and copy single-file
 * attachment columns into attachment tables. Every step this class defines can run again on each
 * start: creations use IF NOT EXISTS, column additions test for the column first, and data
 * rewrites match only rows still in the earlier shape or produce the same values again. Later
 * steps read columns earlier ones add, so call order matters.
 */
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Data
{
    /// <summary>
    /// Holds no mutable state. The two read-only path fields are set when the type is first used,
    /// and every method either receives an open SqliteConnection from its caller or opens and
    /// disposes one itself, so calls share only the database file.
    /// </summary>
    public static class DatabaseService
    {
        // Pasta segura para o utilizador: AppData\Local
        private static readonly string pastaApp =
            System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira");

        // Caminho da base de dados dentro dessa pasta
        private static readonly string caminhoDb =
            System.IO.Path.Combine(pastaApp, "gestaofinanceira.db");

        /// <summary>
        /// Reading this property creates the application folder when it is missing, so a connection
        /// built from it can open even before InicializarBaseDeDados has run. With no Mode keyword,
        /// Microsoft.Data.Sqlite opens in read-write-create mode, so SQLite creates the file itself
        /// on first open, but it does not create a missing parent folder.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                // Garante que a pasta existe sempre que a ligação é criada
                if (!System.IO.Directory.Exists(pastaApp))
                {
                    System.IO.Directory.CreateDirectory(pastaApp);
                }

                // Only Data Source is set, so pooling, mode and every other option keep the
                // library defaults. Each caller in this class wraps the resulting connection in
                // using, which closes it when the block or method ends.
                return $"Data Source={caminhoDb}";
            }
        }

        private static bool ColunaExiste(SqliteConnection connection, string nomeTabela, string nomeColuna)
        {
            // The table name becomes part of the statement text rather than a bound parameter;
            // every caller in this class passes a constant name literal, directly or through
            // TentarAdicionarColuna and GarantirColunaUtilizadorId.
            string sql = $"PRAGMA table_info({nomeTabela});";

            using (var command = new SqliteCommand(sql, connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A DBNull value turns into an empty string through ToString, and the ??
                    // covers a null reference, so nomeAtual is never null when Equals is called on
                    // it.
                    string nomeAtual = reader["name"].ToString() ?? "";

                    if (nomeAtual.Equals(nomeColuna, StringComparison.OrdinalIgnoreCase))
                    {
                        // Returning from inside both using blocks still disposes the reader and
                        // then the command before the value reaches the caller.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Asks sqlite_master for an entry of type 'table' with the given name, so a view or index
        /// with that name does not count. The name is bound as a parameter, and the = comparison
        /// uses SQLite's default binary collation, so unlike ColunaExiste the match is
        /// case-sensitive.
        /// </summary>
        private static bool TabelaExiste(SqliteConnection connection, string nomeTabela)
        {
            string sql = @"
                SELECT COUNT(*)
                FROM sqlite_master
                WHERE type = 'table'
                  AND name = @NomeTabela;
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@NomeTabela", nomeTabela);

                // COUNT(*) comes back as a boxed 64-bit integer; Convert.ToInt64 unboxes it, and
                // any value above zero means the table is present.
                long total = Convert.ToInt64(command.ExecuteScalar());

                return total > 0;
            }
        }
        /// <summary>
        /// Brings Cartoes up to the current column set and then cleans its data. Each ADD COLUMN
        /// runs only when ColunaExiste says the column is missing, so a second start adds nothing.
        /// Cartoes must already exist, which InicializarBaseDeDados ensures by creating it first.
        /// SQLite accepts ADD COLUMN with NOT NULL only when a non-null default is given, which is
        /// why DiaFecho and DiaPagamento carry DEFAULT 0 and existing cards read 0 in both.
        /// </summary>
        private static void MigrarTabelaCartoes(SqliteConnection connection)
        {
            // MetodoAssociado is added nullable with no default, so every existing card reads NULL
            // here until the last UPDATE of this method copies TipoCartao into it.
            if (!ColunaExiste(connection, "Cartoes", "MetodoAssociado"))
            {
                string sqlAddColuna = @"
                    ALTER TABLE Cartoes
                    ADD COLUMN MetodoAssociado TEXT;
                ";

                using (var command = new SqliteCommand(sqlAddColuna, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // The '0,00 €' default reaches rows that exist when the column is added and later
            // inserts that omit it. A new Cartoes table from InicializarBaseDeDados declares
            // DEFAULT '0' instead, and the correction further down turns that '0' into '0,00 €' on
            // the next start.
            if (!ColunaExiste(connection, "Cartoes", "PlafondTotal"))
            {
                string sqlAddPlafondTotal = @"
                    ALTER TABLE Cartoes
                    ADD COLUMN PlafondTotal TEXT DEFAULT '0,00 €';
                ";

                using (var command = new SqliteCommand(sqlAddPlafondTotal, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // PlafondDisponivel follows the same rule as PlafondTotal: existing cards read '0,00
            // €' once the column is added, and the UPDATE below normalises NULL, blank and '0'
            // values.
            if (!ColunaExiste(connection, "Cartoes", "PlafondDisponivel"))
            {
                string sqlAddPlafondDisponivel = @"
                    ALTER TABLE Cartoes
                    ADD COLUMN PlafondDisponivel TEXT DEFAULT '0,00 €';
                ";

                using (var command = new SqliteCommand(sqlAddPlafondDisponivel, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            if (!ColunaExiste(connection, "Cartoes", "DiaFecho"))
            {
                string sqlAddDiaFecho = @"
                    ALTER TABLE Cartoes
                    ADD COLUMN DiaFecho INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sqlAddDiaFecho, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Cartoes", "DiaPagamento"))
            {
                string sqlAddDiaPagamento = @"
                    ALTER TABLE Cartoes
                    ADD COLUMN DiaPagamento INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sqlAddDiaPagamento, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // This correction runs on every start, not only after the column was added. It matches
            // NULL, empty or whitespace-only text and the bare '0'; the IS NULL test is needed
            // because TRIM(NULL) is NULL and NULL = '' is never true. Example: a card inserted
            // into a new table without a limit stores '0' from the table default, and the next
            // start rewrites it to '0,00 €', while '150,00 €' is left as it is.
            string sqlCorrigirPlafondTotal = @"
                UPDATE Cartoes
                SET PlafondTotal = '0,00 €'
                WHERE PlafondTotal IS NULL OR TRIM(PlafondTotal) = '' OR PlafondTotal = '0';
            ";

            using (var command = new SqliteCommand(sqlCorrigirPlafondTotal, connection))
            {
                command.ExecuteNonQuery();
            }

            // Same rule for the available limit, as a separate statement so each column is tested
            // on its own: a card with a blank available limit and a filled total limit has only
            // the blank one changed.
            string sqlCorrigirPlafondDisponivel = @"
                UPDATE Cartoes
                SET PlafondDisponivel = '0,00 €'
                WHERE PlafondDisponivel IS NULL OR TRIM(PlafondDisponivel) = '' OR PlafondDisponivel = '0';
            ";

            using (var command = new SqliteCommand(sqlCorrigirPlafondDisponivel, connection))
            {
                command.ExecuteNonQuery();
            }
            // Cards with no associated method inherit their card type. Example: TipoCartao 'Cartão
            // de crédito' with NULL MetodoAssociado ends with 'Cartão de crédito' in both columns,
            // and NormalizarTiposEMetodosCartoes, called right after this method at startup, then
            // turns both into 'credit_card'. This must follow the ADD COLUMN above, or the UPDATE
            // would name a column that is not there.
            string sqlAtualizarMetodoAssociado = @"
                UPDATE Cartoes
                SET MetodoAssociado = TipoCartao
                WHERE MetodoAssociado IS NULL OR TRIM(MetodoAssociado) = '';
            ";

            using (var command = new SqliteCommand(sqlAtualizarMetodoAssociado, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds a nullable card link to Recebimentos. No default is given, so existing income rows
        /// keep NULL; the CREATE TABLE in InicializarBaseDeDados already declares the column, so
        /// this only alters a table that lacks it.
        /// </summary>
        private static void MigrarTabelaRecebimentosCartaoId(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Recebimentos", "CartaoId"))
            {
                string sqlAddColuna = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN CartaoId INTEGER NULL;
                ";

                using (var command = new SqliteCommand(sqlAddColuna, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }   
        /// <summary>
        /// Same card link for Despesas: nullable with no default, so existing expenses read NULL,
        /// and a table created by InicializarBaseDeDados already has it.
        /// </summary>
        private static void MigrarTabelaDespesasCartaoId(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Despesas", "CartaoId"))
            {
                string sqlAddColuna = @"
                    ALTER TABLE Despesas
                    ADD COLUMN CartaoId INTEGER NULL;
                ";

                using (var command = new SqliteCommand(sqlAddColuna, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Adds the user profile columns one by one, each behind ColunaExiste. Pais and
        /// MoedaPrincipal are nullable with no default, so existing users read NULL for both until
        /// the application writes them.
        /// </summary>
        private static void MigrarTabelaUtilizadores(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Utilizadores", "Pais"))
            {
                string sqlAddPais = @"
                    ALTER TABLE Utilizadores
                    ADD COLUMN Pais TEXT;
                ";

                using (var command = new SqliteCommand(sqlAddPais, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Utilizadores", "MoedaPrincipal"))
            {
                string sqlAddMoeda = @"
                    ALTER TABLE Utilizadores
                    ADD COLUMN MoedaPrincipal TEXT;
                ";

                using (var command = new SqliteCommand(sqlAddMoeda, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // Existing users read '0' as their monthly savings target once this column is added;
            // like the other amounts in this schema, the value is kept as text.
            if (!ColunaExiste(connection, "Utilizadores", "ObjetivoPoupancaMensal"))
            {
                string sqlAddObjetivoPoupanca = @"
                    ALTER TABLE Utilizadores
                    ADD COLUMN ObjetivoPoupancaMensal TEXT DEFAULT '0';
                ";

                using (var command = new SqliteCommand(sqlAddObjetivoPoupanca, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // TemMbWay is a 0/1 flag and must carry DEFAULT 0 because SQLite refuses ADD COLUMN
            // with NOT NULL and no default; existing users read 0. MbWayCartaoId below is nullable
            // with no default, so those users read NULL for it.
            if (!ColunaExiste(connection, "Utilizadores", "TemMbWay"))
            {
                string sqlAddTemMbWay = @"
                    ALTER TABLE Utilizadores
                    ADD COLUMN TemMbWay INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sqlAddTemMbWay, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Utilizadores", "MbWayCartaoId"))
            {
                string sqlAddMbWayCartaoId = @"
                    ALTER TABLE Utilizadores
                    ADD COLUMN MbWayCartaoId INTEGER NULL;
                ";

                using (var command = new SqliteCommand(sqlAddMbWayCartaoId, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // Default 1 means every user present when the column is added reads 1 here, the same
            // value a new user row gets when the insert omits the column.
            if (!ColunaExiste(connection, "Utilizadores", "MostrarTutorialInicial"))
            {
                string sqlAddMostrarTutorialInicial = @"
                    ALTER TABLE Utilizadores
                    ADD COLUMN MostrarTutorialInicial INTEGER NOT NULL DEFAULT 1;
                ";

                using (var command = new SqliteCommand(sqlAddMostrarTutorialInicial, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Extends Recebimentos with the columns for generated entries, cycle tagging, attached
        /// proof and early receipt, then backfills them. InicializarBaseDeDados calls this before
        /// MigrarComprovativosAntigosParaRecebimentosComprovativos, which returns early unless
        /// CaminhoComprovativo and NomeComprovativo exist, so that copy depends on the columns
        /// added here.
        /// </summary>
        private static void MigrarTabelaRecebimentos(SqliteConnection connection)
        {
            // Existing income rows read 0 for GeradoAutomaticamente once the column is added;
            // RecebimentoFixoId and CicloReferencia below have no default, so those rows read NULL
            // for both.
            if (!ColunaExiste(connection, "Recebimentos", "GeradoAutomaticamente"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN GeradoAutomaticamente INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            
            if (!ColunaExiste(connection, "Recebimentos", "RecebimentoFixoId"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN RecebimentoFixoId INTEGER;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Recebimentos", "CicloReferencia"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN CicloReferencia TEXT;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // With DEFAULT '' existing rows get an empty path, which the attachment copy filters
            // out with TRIM(CaminhoComprovativo) <> '', so only rows that really hold a path are
            // copied.
            if (!ColunaExiste(connection, "Recebimentos", "CaminhoComprovativo"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN CaminhoComprovativo TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Recebimentos", "NomeComprovativo"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN NomeComprovativo TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // NomeComprovativoOriginal has to exist before the UPDATE below, which both reads and
            // writes it.
            if (!ColunaExiste(connection, "Recebimentos", "NomeComprovativoOriginal"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN NomeComprovativoOriginal TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // Copies NomeComprovativo into NomeComprovativoOriginal only where the latter is still
            // blank and the former is not. Example: NomeComprovativo 'recibo.pdf' with
            // NomeComprovativoOriginal '' ends with both set to 'recibo.pdf'; a row blank in both
            // is left alone. Once filled, a row no longer matches, so repeating this on each start
            // changes nothing.
            string sqlPreencherNomeOriginal = @"
                UPDATE Recebimentos
                SET NomeComprovativoOriginal = NomeComprovativo
                WHERE (NomeComprovativoOriginal IS NULL OR TRIM(NomeComprovativoOriginal) = '')
                  AND NomeComprovativo IS NOT NULL
                  AND TRIM(NomeComprovativo) <> '';
            ";

            using (var command = new SqliteCommand(sqlPreencherNomeOriginal, connection))
            {
                command.ExecuteNonQuery();
            }

            // DataReferenciaCiclo, DataPagamentoReal and RecebidoAntecipadamente are also added
            // and backfilled by GarantirColunasRecebimentosAntecipados at the end of this method;
            // since both paths test for the column and for blank values, each column is added
            // exactly once and the second backfill leaves values as they are.
            if (!ColunaExiste(connection, "Recebimentos", "DataReferenciaCiclo"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN DataReferenciaCiclo TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Recebimentos", "DataPagamentoReal"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN DataPagamentoReal TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // RecebidoAntecipadamente is a 0/1 flag; existing rows read 0, so none is flagged
            // until the application sets it.
            if (!ColunaExiste(connection, "Recebimentos", "RecebidoAntecipadamente"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN RecebidoAntecipadamente INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // Blank cycle dates fall back to the row's own Data, which the table declares NOT
            // NULL. Example: a row with Data D and DataReferenciaCiclo '' ends with
            // DataReferenciaCiclo D, while a row that already has its own cycle date keeps it.
            string preencherReferencia = @"
                UPDATE Recebimentos
                SET DataReferenciaCiclo = Data
                WHERE DataReferenciaCiclo IS NULL OR TRIM(DataReferenciaCiclo) = '';
            ";

            using (var command = new SqliteCommand(preencherReferencia, connection))
            {
                command.ExecuteNonQuery();
            }

            // Likewise a blank DataPagamentoReal takes Data, so after this step no row has a blank
            // DataPagamentoReal unless its Data is blank too.
            string preencherPagamentoReal = @"
                UPDATE Recebimentos
                SET DataPagamentoReal = Data
                WHERE DataPagamentoReal IS NULL OR TRIM(DataPagamentoReal) = '';
            ";

            using (var command = new SqliteCommand(preencherPagamentoReal, connection))
            {
                command.ExecuteNonQuery();
            }
            // Passes the connection already open, so this pass reuses it instead of going through
            // the public overload, which would open a second connection to the same file.
            GarantirColunasRecebimentosAntecipados(connection);
        }
        /// <summary>
        /// Entry point for callers outside startup: opens a connection of its own, runs the
        /// early-receipt column checks and backfills, and closes it, so it can be called at any
        /// time once Recebimentos exists.
        /// </summary>
        public static void GarantirColunasRecebimentosAntecipados()
        {
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();

                GarantirColunasRecebimentosAntecipados(connection);
            }
        }
        /// <summary>
        /// Adds the three early-receipt columns to Recebimentos when missing and fills blank cycle
        /// and payment dates from Data. Recebimentos must exist: ColunaExiste reports false for a
        /// missing table and the ALTER TABLE would then throw. Every step is guarded, so calling
        /// this many times gives the same table.
        /// </summary>
        private static void GarantirColunasRecebimentosAntecipados(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Recebimentos", "DataReferenciaCiclo"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN DataReferenciaCiclo TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Recebimentos", "DataPagamentoReal"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN DataPagamentoReal TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Recebimentos", "RecebidoAntecipadamente"))
            {
                string sql = @"
                    ALTER TABLE Recebimentos
                    ADD COLUMN RecebidoAntecipadamente INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // Example: a row with Data D, DataReferenciaCiclo NULL and DataPagamentoReal of only
            // spaces ends with both set to D; a row that already has its own cycle date keeps it.
            string preencherReferencia = @"
                UPDATE Recebimentos
                SET DataReferenciaCiclo = Data
                WHERE DataReferenciaCiclo IS NULL OR TRIM(DataReferenciaCiclo) = '';
            ";

            using (var command = new SqliteCommand(preencherReferencia, connection))
            {
                command.ExecuteNonQuery();
            }

            string preencherPagamentoReal = @"
                UPDATE Recebimentos
                SET DataPagamentoReal = Data
                WHERE DataPagamentoReal IS NULL OR TRIM(DataPagamentoReal) = '';
            ";

            using (var command = new SqliteCommand(preencherPagamentoReal, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Opens its own connection, creates DespesaPagamentosParciais and then its DespesaId
        /// index; the index step needs the table, so the two calls cannot be swapped.
        /// </summary>
        public static void GarantirTabelaDespesaPagamentosParciais()
        {
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();

                CriarTabelaDespesaPagamentosParciais(connection);
                GarantirIndiceDespesaPagamentosParciais(connection);

            }
        }
        /// <summary>
        /// Adds the three partial-payment columns to Despesas through TentarAdicionarColuna, so a
        /// missing Despesas table or a column already there is skipped without error.
        /// AtualizarTabelaDespesas adds the same columns at startup; whichever runs first adds them
        /// and the other finds them present.
        /// </summary>
        public static void GarantirColunasDespesasPagamentosParciais()
        {
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();

                TentarAdicionarColuna(
                    connection,
                    "Despesas",
                    "TemPagamentosParciais",
                    "INTEGER NOT NULL DEFAULT 0"
                );

                // Amounts default to the text '0.00' with a period, not the '0,00 €' used for card
                // limits, so existing expenses read '0.00' for both the paid and the pending part.
                TentarAdicionarColuna(
                    connection,
                    "Despesas",
                    "ValorPagoParcial",
                    "TEXT NOT NULL DEFAULT '0.00'"
                );

                TentarAdicionarColuna(
                    connection,
                    "Despesas",
                    "ValorPendenteParcial",
                    "TEXT NOT NULL DEFAULT '0.00'"
                );
            }
        }
        /// <summary>
        /// Public wrapper that opens its own connection for the Despesas early-payment columns; the
        /// startup path reaches the private overload through MigrarTabelaDespesas instead.
        /// </summary>
        public static void GarantirColunasDespesasAntecipadas()
        {
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();

                GarantirColunasDespesasAntecipadas(connection);
            }
        }
        /// <summary>
        /// Adds DataReferenciaCiclo, DataPagamentoReal and PagaAntecipadamente to Despesas when
        /// missing, then fills blank dates from Data. Despesas must exist, because ColunaExiste
        /// does not tell a missing table from a missing column. The flag here is named
        /// PagaAntecipadamente, not RecebidoAntecipadamente as in Recebimentos.
        /// </summary>
        private static void GarantirColunasDespesasAntecipadas(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Despesas", "DataReferenciaCiclo"))
            {
                string sql = @"
                    ALTER TABLE Despesas
                    ADD COLUMN DataReferenciaCiclo TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Despesas", "DataPagamentoReal"))
            {
                string sql = @"
                    ALTER TABLE Despesas
                    ADD COLUMN DataPagamentoReal TEXT DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Despesas", "PagaAntecipadamente"))
            {
                string sql = @"
                    ALTER TABLE Despesas
                    ADD COLUMN PagaAntecipadamente INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // Blank cycle dates take the expense's Data: Data D with DataReferenciaCiclo NULL ends
            // as D, while a non-blank value is kept. The next statement does the same for
            // DataPagamentoReal.
            string preencherReferencia = @"
                UPDATE Despesas
                SET DataReferenciaCiclo = Data
                WHERE DataReferenciaCiclo IS NULL OR TRIM(DataReferenciaCiclo) = '';
            ";

            using (var command = new SqliteCommand(preencherReferencia, connection))
            {
                command.ExecuteNonQuery();
            }

            string preencherPagamentoReal = @"
                UPDATE Despesas
                SET DataPagamentoReal = Data
                WHERE DataPagamentoReal IS NULL OR TRIM(DataPagamentoReal) = '';
            ";

            using (var command = new SqliteCommand(preencherPagamentoReal, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds the recurring-expense columns to Despesas and then runs the early-payment and
        /// waived-proof helpers on the same open connection. Because those helpers also alter
        /// Despesas, this method must run after the Despesas CREATE TABLE, which
        /// InicializarBaseDeDados executes much earlier.
        /// </summary>
        private static void MigrarTabelaDespesas(SqliteConnection connection)
        {
            // Existing expenses read 0 for GeradoAutomaticamente and NULL for DespesaFixaId and
            // CicloReferencia, which are added below without defaults.
            if (!ColunaExiste(connection, "Despesas", "GeradoAutomaticamente"))
            {
                string sql = @"
                    ALTER TABLE Despesas
                    ADD COLUMN GeradoAutomaticamente INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Despesas", "DespesaFixaId"))
            {
                string sql = @"
                    ALTER TABLE Despesas
                    ADD COLUMN DespesaFixaId INTEGER;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Despesas", "CicloReferencia"))
            {
                string sql = @"
                    ALTER TABLE Despesas
                    ADD COLUMN CicloReferencia TEXT;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // Both helpers take this connection, so no second connection is opened while this one
            // is in use.
            GarantirColunasDespesasAntecipadas(connection);
            GarantirColunaComprovativoDispensadoDespesas(connection);
        }
        /// <summary>
        /// Adds the balance, card, sales and top-category columns to ResultadosCicloFinanceiro when
        /// missing. Each is NOT NULL with a default, which SQLite requires for ADD COLUMN, so rows
        /// present when a column is added read '0.00' for amounts, '' for the category name and 0
        /// for its count. CriarTabelaResultadosCicloFinanceiro already declares all of them, so on
        /// a new table every check finds the column and nothing is altered.
        /// </summary>
        private static void MigrarTabelaResultadosCicloFinanceiro(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "SaldoInicial"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN SaldoInicial TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "SaldoCartaoBancario"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN SaldoCartaoBancario TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "SaldoCartaoAlimentacao"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN SaldoCartaoAlimentacao TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "SaldoCartaoCreditoDisponivel"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN SaldoCartaoCreditoDisponivel TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "AjusteCartaoCreditoTransitado"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN AjusteCartaoCreditoTransitado TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "TotalVendas"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN TotalVendas TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // Rows present when these three columns are added end up with an empty category name,
            // a '0.00' total and a count of 0.
            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "CategoriaPrincipal"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN CategoriaPrincipal TEXT NOT NULL DEFAULT '';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "CategoriaPrincipalTotal"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN CategoriaPrincipalTotal TEXT NOT NULL DEFAULT '0.00';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "ResultadosCicloFinanceiro", "CategoriaPrincipalQuantidade"))
            {
                string sql = @"
                    ALTER TABLE ResultadosCicloFinanceiro
                    ADD COLUMN CategoriaPrincipalQuantidade INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// DividaId is nullable with no default, so each existing recurring expense reads NULL; the
        /// DespesasFixas CREATE TABLE already includes the column.
        /// </summary>
        private static void MigrarTabelaDespesasFixas(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "DespesasFixas", "DividaId"))
            {
                string sql = @"
                    ALTER TABLE DespesasFixas
                    ADD COLUMN DividaId INTEGER NULL;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Adds the filter and objective columns to Planeamentos when missing.
        /// InicializarBaseDeDados calls it after CriarTabelaPlaneamentos, whose CREATE TABLE
        /// already lists every one of them, so it only alters a table that exists without them;
        /// CREATE TABLE IF NOT EXISTS never changes a table that is already there.
        /// </summary>
        private static void MigrarTabelaPlaneamentos(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Planeamentos", "TipoObjetivo"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN TipoObjetivo TEXT DEFAULT 'Limite máximo';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Planeamentos", "TipoMovimento"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN TipoMovimento TEXT DEFAULT 'Despesa';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Planeamentos", "EstadoFiltro"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN EstadoFiltro TEXT DEFAULT 'Todos';
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Planeamentos", "TextoDescricaoFiltro"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN TextoDescricaoFiltro TEXT;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            // The four integer options from here on are NOT NULL DEFAULT 0, so existing plans read
            // 0 for ApenasAutomaticos, ApenasFixos, IgnorarSemCartao and
            // ComparacaoParcialCategoria.
            if (!ColunaExiste(connection, "Planeamentos", "ApenasAutomaticos"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN ApenasAutomaticos INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!ColunaExiste(connection, "Planeamentos", "ApenasFixos"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN ApenasFixos INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            if (!ColunaExiste(connection, "Planeamentos", "IgnorarSemCartao"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN IgnorarSemCartao INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            if (!ColunaExiste(connection, "Planeamentos", "ComparacaoParcialCategoria"))
            {
                string sql = @"
                    ALTER TABLE Planeamentos
                    ADD COLUMN ComparacaoParcialCategoria INTEGER NOT NULL DEFAULT 0;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Adds missing columns to DividaPrestacoesPagas through TentarAdicionarColuna and returns
        /// at once when the table is absent. At startup it runs after the rename and CREATE steps
        /// and before RemoverPrestacoesDuplicadasDividas, which returns early without
        /// CaminhoComprovativo and partitions on DividaId and NumeroPrestacao, so those columns
        /// must be in place first.
        /// </summary>
        private static void MigrarTabelaDividaPrestacoesPagas(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "DividaPrestacoesPagas"))
            {
                return;
            }

            // Rows present when a column is added read its default: 1 for UtilizadorId, 0 for
            // DividaId and NumeroPrestacao, '' or '0.00' for the required text columns, and NULL
            // for CaminhoComprovativo and NomeComprovativoOriginal.
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "DividaId", "INTEGER NOT NULL DEFAULT 0");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "UtilizadorId", "INTEGER NOT NULL DEFAULT 1");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "NumeroPrestacao", "INTEGER NOT NULL DEFAULT 0");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "DataPagamento", "TEXT NOT NULL DEFAULT ''");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "ValorPago", "TEXT NOT NULL DEFAULT '0.00'");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "CaminhoComprovativo", "TEXT");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "NomeComprovativoOriginal", "TEXT");
            TentarAdicionarColuna(connection, "DividaPrestacoesPagas", "DataCriacao", "TEXT NOT NULL DEFAULT ''");
        }

        /// <summary>
        /// Adds UtilizadorId to the named table when missing, with NOT NULL DEFAULT 1, so every row
        /// present at that moment is assigned to user id 1. The table must exist: for a missing
        /// table ColunaExiste returns false and the ALTER TABLE throws. InicializarBaseDeDados
        /// calls it only for tables it has created above.
        /// </summary>
        private static void GarantirColunaUtilizadorId(SqliteConnection connection, string nomeTabela)
        {
            if (!ColunaExiste(connection, nomeTabela, "UtilizadorId"))
            {
                string sql = $@"
                    ALTER TABLE {nomeTabela}
                    ADD COLUMN UtilizadorId INTEGER NOT NULL DEFAULT 1;
                ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Adds Idioma to Utilizadores only when the table exists and lacks the column; the two
        /// early returns make a second call do nothing. Existing users read 'pt-PT', the same
        /// default the CREATE TABLE declares.
        /// </summary>
        private static void GarantirColunaIdiomaUtilizadores(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "Utilizadores"))
            {
                return;
            }

            if (ColunaExiste(connection, "Utilizadores", "Idioma"))
            {
                return;
            }

            string sql = @"
                ALTER TABLE Utilizadores
                ADD COLUMN Idioma TEXT NOT NULL DEFAULT 'pt-PT';
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Opens a separate connection and adds the three recovery-PIN columns to Utilizadores when
        /// missing. InicializarBaseDeDados calls it while its own connection is still open, so two
        /// connections to the same file are open at that moment. The local functions close over
        /// this connection and exist only inside this method.
        /// </summary>
        public static void GarantirColunasRecuperacaoPin()
        {
            using (var connection = new Microsoft.Data.Sqlite.SqliteConnection(ConnectionString))
            {
                connection.Open();

                bool ExisteColuna(string nomeColuna)
                {
                    using var command = new Microsoft.Data.Sqlite.SqliteCommand(
                        "PRAGMA table_info(Utilizadores);",
                        connection);

                    using var reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        var nome = reader["name"]?.ToString() ?? "";

                        if (nome.Equals(nomeColuna, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }

                    return false;
                }

                // Runs one ALTER TABLE statement; the using declaration disposes the command when
                // the local function returns.
                void AdicionarColuna(string sql)
                {
                    using var command =
                        new Microsoft.Data.Sqlite.SqliteCommand(sql, connection);

                    command.ExecuteNonQuery();
                }

                // PinRecuperacaoHash and, further down, BloqueioPinRecuperacaoAte are nullable
                // text with no default, so existing users read NULL for both.
                if (!ExisteColuna("PinRecuperacaoHash"))
                {
                    AdicionarColuna(
                        "ALTER TABLE Utilizadores ADD COLUMN PinRecuperacaoHash TEXT;");
                }

                // TentativasPinRecuperacao has DEFAULT 0 but no NOT NULL, so existing users read 0
                // and an insert may still store NULL explicitly.
                if (!ExisteColuna("TentativasPinRecuperacao"))
                {
                    AdicionarColuna(
                        "ALTER TABLE Utilizadores ADD COLUMN TentativasPinRecuperacao INTEGER DEFAULT 0;");
                }

                if (!ExisteColuna("BloqueioPinRecuperacaoAte"))
                {
                    AdicionarColuna(
                        "ALTER TABLE Utilizadores ADD COLUMN BloqueioPinRecuperacaoAte TEXT;");
                }
            }
        }
        /// <summary>
        /// Creates ObjetivosPoupanca only when absent; an existing table is left as is, and no
        /// helper in this class adds columns to it afterwards. ValorAtual starts at the text '0,00
        /// €' and Ativo at 1 when an insert omits them.
        /// </summary>
        private static void CriarTabelaObjetivosPoupanca(SqliteConnection connection)
        {
            string sql = @"
            CREATE TABLE IF NOT EXISTS ObjetivosPoupanca (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                UtilizadorId INTEGER NOT NULL,
                Nome TEXT NOT NULL,
                Descricao TEXT,
                ValorObjetivo TEXT NOT NULL,
                ValorAtual TEXT NOT NULL DEFAULT '0,00 €',
                Prazo TEXT,
                Observacoes TEXT,
                Ativo INTEGER NOT NULL DEFAULT 1
            );
        ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Creates Planeamentos with every column MigrarTabelaPlaneamentos would add, so a new
        /// database needs no ALTER. CartaoId is nullable; a plan with no card stores NULL, which
        /// the foreign key to Cartoes lets through.
        /// </summary>
        private static void CriarTabelaPlaneamentos(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS Planeamentos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,
                    Nome TEXT NOT NULL,
                    TipoPlaneamento TEXT NOT NULL,
                    Categoria TEXT,
                    ValorPrevistoMensal TEXT NOT NULL DEFAULT '0',
                    LimiteMensal TEXT NOT NULL DEFAULT '0',
                    MetodoPreferido TEXT,
                    CartaoId INTEGER NULL,
                    Observacoes TEXT,
                    Ativo INTEGER NOT NULL DEFAULT 1,
                    DataCriacao TEXT NOT NULL,
                    TipoObjetivo TEXT DEFAULT 'Limite máximo',
                    TipoMovimento TEXT DEFAULT 'Despesa',
                    EstadoFiltro TEXT DEFAULT 'Todos',
                    TextoDescricaoFiltro TEXT,
                    ApenasAutomaticos INTEGER NOT NULL DEFAULT 0,
                    ApenasFixos INTEGER NOT NULL DEFAULT 0,
                    IgnorarSemCartao INTEGER NOT NULL DEFAULT 0,
                    ComparacaoParcialCategoria INTEGER NOT NULL DEFAULT 0,
                    FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id),
                    FOREIGN KEY(CartaoId) REFERENCES Cartoes(Id)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds the manual-edit marker columns to Recebimentos through TentarAdicionarColuna.
        /// Existing rows read 0 for EditadoManualmente and NULL for DataUltimaEdicao. At startup it
        /// runs right after MigrarTabelaRecebimentos.
        /// </summary>
        private static void AtualizarTabelaRecebimentos(SqliteConnection connection)
        {
            TentarAdicionarColuna(
                connection,
                "Recebimentos",
                "EditadoManualmente",
                "INTEGER NOT NULL DEFAULT 0"
            );

            TentarAdicionarColuna(
                connection,
                "Recebimentos",
                "DataUltimaEdicao",
                "TEXT"
            );
        }

        /// <summary>
        /// Adds the manual-edit, invoice, partial-payment and waived-proof columns to Despesas
        /// through TentarAdicionarColuna, which skips any column already there.
        /// ComprovativoDispensado is also added by GarantirColunaComprovativoDispensadoDespesas,
        /// and the partial-payment ones by GarantirColunasDespesasPagamentosParciais; whichever
        /// runs first creates the column and the others see it.
        /// </summary>
        private static void AtualizarTabelaDespesas(SqliteConnection connection)
        {
            TentarAdicionarColuna(
                connection,
                "Despesas",
                "EditadoManualmente",
                "INTEGER NOT NULL DEFAULT 0"
            );

            TentarAdicionarColuna(
                connection,
                "Despesas",
                "DataUltimaEdicao",
                "TEXT"
            );

            // CaminhoFatura and NomeFatura default to '', so existing expenses carry no invoice
            // path and MigrarFaturasAntigasParaDespesasComprovativos, which copies only non-blank
            // paths, skips them.
            TentarAdicionarColuna(
                connection,
                "Despesas",
                "CaminhoFatura",
                "TEXT DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Despesas",
                "NomeFatura",
                "TEXT DEFAULT ''"
            );
            TentarAdicionarColuna(
                connection,
                "Despesas",
                "TemPagamentosParciais",
                "INTEGER NOT NULL DEFAULT 0"
            );

            TentarAdicionarColuna(
                connection,
                "Despesas",
                "ValorPagoParcial",
                "TEXT NOT NULL DEFAULT '0.00'"
            );

            TentarAdicionarColuna(
                connection,
                "Despesas",
                "ValorPendenteParcial",
                "TEXT NOT NULL DEFAULT '0.00'"
            );
            TentarAdicionarColuna(
                connection,
                "Despesas",
                "ComprovativoDispensado",
                "INTEGER NOT NULL DEFAULT 0"
            );
        }
        /// <summary>
        /// Guarded ADD COLUMN used by most migrations: it returns without doing anything when the
        /// table is missing or already has the column, so it can run any number of times. Example:
        /// (Despesas, NomeFatura, TEXT DEFAULT '') on a Despesas table without that column builds
        /// ALTER TABLE Despesas ADD COLUMN NomeFatura TEXT DEFAULT ''; and existing rows then read
        /// ''.
        /// </summary>
        private static void TentarAdicionarColuna(
            SqliteConnection connection,
            string tabela,
            string coluna,
            string definicao)
        {
            if (!TabelaExiste(connection, tabela))
            {
                return;
            }

            if (ColunaExiste(connection, tabela, coluna))
            {
                return;
            }

            // Table, column and definition are pasted into the statement as given, so definicao
            // must be valid SQLite column syntax, and a NOT NULL definition needs a non-null
            // DEFAULT for SQLite to accept the ALTER.
            string sql = $@"
                ALTER TABLE {tabela}
                ADD COLUMN {coluna} {definicao};
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Public and opening its own connection, so InicializarBaseDeDados, which calls it while
        /// its own connection is open, briefly holds two connections to the file. UtilizadorId is
        /// the INTEGER PRIMARY KEY, so the table holds at most one row per user and a second insert
        /// for the same user fails unless it replaces.
        /// </summary>
        public static void CriarTabelaPreferenciasUtilizador()
        {
            using (var connection = new Microsoft.Data.Sqlite.SqliteConnection(ConnectionString))
            {
                connection.Open();

                using var command = new Microsoft.Data.Sqlite.SqliteCommand(@"
                CREATE TABLE IF NOT EXISTS PreferenciasUtilizador (
                    UtilizadorId INTEGER PRIMARY KEY,
                    UltimaVersaoTutorialVista TEXT NULL,
                    FOREIGN KEY (UtilizadorId) REFERENCES Utilizadores(Id)
                );
            ", connection);

                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Holds proof files for settled debts, any number per Dividas row. Each text column is NOT
        /// NULL DEFAULT '', so readers get empty strings rather than NULL. ON DELETE CASCADE
        /// removes these rows along with their debt when SQLite enforces foreign keys on the
        /// connection.
        /// </summary>
        private static void CriarTabelaDividaQuitacaoComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS DividaQuitacaoComprovativos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    DividaId INTEGER NOT NULL,
                    CaminhoFicheiro TEXT NOT NULL DEFAULT '',
                    NomeOriginal TEXT NOT NULL DEFAULT '',
                    TipoFicheiro TEXT NOT NULL DEFAULT '',
                    DataCriacao TEXT NOT NULL DEFAULT '',

                    FOREIGN KEY (DividaId) REFERENCES Dividas(Id) ON DELETE CASCADE
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Non-unique index on DividaId, so one debt may have several proof rows while lookups by
        /// debt avoid a full table scan.
        /// </summary>
        private static void GarantirIndiceDividaQuitacaoComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE INDEX IF NOT EXISTS IX_DividaQuitacaoComprovativos_DividaId
                ON DividaQuitacaoComprovativos (DividaId);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the instalments of a split expense, any number per Despesas row. Every column
        /// except Id, DespesaId, UtilizadorId and CartaoId is NOT NULL with a default, so an insert
        /// need only give DespesaId and UtilizadorId; Estado starts as 'pending' and Valor as
        /// '0.00'. CartaoId is the only nullable column.
        /// </summary>
        private static void CriarTabelaDespesaPagamentosParciais(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS DespesaPagamentosParciais (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    DespesaId INTEGER NOT NULL,
                    UtilizadorId INTEGER NOT NULL,

                    Descricao TEXT NOT NULL DEFAULT '',
                    Valor TEXT NOT NULL DEFAULT '0.00',

                    DataPrevista TEXT NOT NULL DEFAULT '',
                    DataPagamentoReal TEXT NOT NULL DEFAULT '',

                    Estado TEXT NOT NULL DEFAULT 'pending',
                    Metodo TEXT NOT NULL DEFAULT '',
                    CartaoId INTEGER NULL,

                    Observacoes TEXT NOT NULL DEFAULT '',

                    CriadoEm TEXT NOT NULL DEFAULT '',
                    AtualizadoEm TEXT NOT NULL DEFAULT '',

                    FOREIGN KEY(DespesaId) REFERENCES Despesas(Id),
                    FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id),
                    FOREIGN KEY(CartaoId) REFERENCES Cartoes(Id)
                );
    ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Non-unique index so the instalments of one expense are found by DespesaId without
        /// scanning the table; both callers create it right after the table.
        /// </summary>
        private static void GarantirIndiceDespesaPagamentosParciais(SqliteConnection connection)
        {
            string sql = @"
                CREATE INDEX IF NOT EXISTS IX_DespesaPagamentosParciais_DespesaId
                ON DespesaPagamentosParciais (DespesaId);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Holiday periods per user; DataInicio and DataFim must be given on insert. CriadoEm
        /// defaults to SQLite's CURRENT_TIMESTAMP, which is UTC text in the form YYYY-MM-DD
        /// HH:MM:SS. The using declaration disposes the command when the method returns.
        /// </summary>
        private static void CriarTabelaFeriasUtilizador(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS FeriasUtilizador
                (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,
                    DataInicio TEXT NOT NULL,
                    DataFim TEXT NOT NULL,
                    Descricao TEXT DEFAULT '',
                    CriadoEm TEXT DEFAULT CURRENT_TIMESTAMP
                );
            ";

            using var command = new SqliteCommand(sql, connection);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Documents per vehicle. At startup it is created after CriarTabelaViaturas and
        /// MigrarTabelaViaturas, then MigrarTabelaViaturaDocumentos runs on it. ViaturaId and
        /// UtilizadorId are NOT NULL without default, so an insert must give both; every other text
        /// column defaults to '' and TipoDocumento to 'outro'.
        /// </summary>
        private static void CriarTabelaViaturaDocumentos(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS ViaturaDocumentos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    ViaturaId INTEGER NOT NULL,
                    UtilizadorId INTEGER NOT NULL,

                    TipoDocumento TEXT NOT NULL DEFAULT 'outro',
                    Titulo TEXT NOT NULL DEFAULT '',
                    Entidade TEXT NOT NULL DEFAULT '',

                    DataDocumento TEXT NOT NULL DEFAULT '',
                    DataValidade TEXT NOT NULL DEFAULT '',

                    Valor TEXT NOT NULL DEFAULT '',

                    CaminhoFicheiro TEXT NOT NULL DEFAULT '',
                    NomeOriginal TEXT NOT NULL DEFAULT '',
                    TipoFicheiro TEXT NOT NULL DEFAULT '',

                    Observacoes TEXT NOT NULL DEFAULT '',

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT '',

                    FOREIGN KEY(ViaturaId) REFERENCES Viaturas(Id),
                    FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Vehicles per user. Amounts, kilometres and year are NOT NULL text defaulting to '',
        /// while DiaPagamento and Ativa default to 1. CartoesIncluidosIds is a single text column
        /// and carries no foreign key to Cartoes.
        /// </summary>
        private static void CriarTabelaViaturas(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS Viaturas (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    Nome TEXT NOT NULL DEFAULT '',
                    Matricula TEXT NOT NULL DEFAULT '',
                    Marca TEXT NOT NULL DEFAULT '',
                    Modelo TEXT NOT NULL DEFAULT '',
                    Ano TEXT NOT NULL DEFAULT '',

                    TipoAquisicao TEXT NOT NULL DEFAULT 'outro',
                    Entidade TEXT NOT NULL DEFAULT '',

                    ValorCompra TEXT NOT NULL DEFAULT '',
                    ValorMensal TEXT NOT NULL DEFAULT '',
                    DiaPagamento INTEGER NOT NULL DEFAULT 1,

                    CapitalEmDivida TEXT NOT NULL DEFAULT '',
                    TaxaJuro TEXT NOT NULL DEFAULT '',
                    PrazoRestanteMeses TEXT NOT NULL DEFAULT '',

                    SeguroAnual TEXT NOT NULL DEFAULT '',
                    IucAnual TEXT NOT NULL DEFAULT '',
                    InspecaoAnual TEXT NOT NULL DEFAULT '',
                    ManutencaoMensalPrevista TEXT NOT NULL DEFAULT '',
                    CombustivelMensalPrevisto TEXT NOT NULL DEFAULT '',

                    KmInicial TEXT NOT NULL DEFAULT '',
                    KmAtual TEXT NOT NULL DEFAULT '',

                    CartoesIncluidosIds TEXT NOT NULL DEFAULT '',

                    Observacoes TEXT NOT NULL DEFAULT '',

                    Ativa INTEGER NOT NULL DEFAULT 1,

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT '',

                    FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Housing settings per user. Nothing in the schema makes UtilizadorId unique, so several
        /// rows per user are allowed. TipoHabitacao defaults to 'automatico', DiaPagamento and
        /// Ativo to 1, CartaoId is nullable and every other text column defaults to ''.
        /// </summary>
        private static void CriarTabelaHabitacaoConfiguracao(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS HabitacaoConfiguracao (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    TipoHabitacao TEXT NOT NULL DEFAULT 'automatico',
                    NomeHabitacao TEXT NOT NULL DEFAULT '',
                    Entidade TEXT NOT NULL DEFAULT '',

                    ValorMensal TEXT NOT NULL DEFAULT '',
                    DiaPagamento INTEGER NOT NULL DEFAULT 1,

                    MetodoPagamento TEXT NOT NULL DEFAULT '',
                    CartaoId INTEGER NULL,

                    CartoesIncluidosIds TEXT NOT NULL DEFAULT '',

                    ValorCondominio TEXT NOT NULL DEFAULT '',
                    ValorSeguro TEXT NOT NULL DEFAULT '',
                    ValorImiAnual TEXT NOT NULL DEFAULT '',

                    CapitalEmDivida TEXT NOT NULL DEFAULT '',
                    TaxaJuro TEXT NOT NULL DEFAULT '',
                    PrazoRestanteMeses TEXT NOT NULL DEFAULT '',

                    Observacoes TEXT NOT NULL DEFAULT '',
                    Ativo INTEGER NOT NULL DEFAULT 1,

                    FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id),
                    FOREIGN KEY(CartaoId) REFERENCES Cartoes(Id)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// One row of computed totals per user and cycle, a pairing the unique index created next
        /// enforces. CicloReferencia, NomePeriodo, DataInicio, DataFim and DataAtualizacao have no
        /// default, so each insert must supply them; every amount is text defaulting to '0.00' and
        /// Fechado starts at 0.
        /// </summary>
        private static void CriarTabelaResultadosCicloFinanceiro(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS ResultadosCicloFinanceiro (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    CicloReferencia TEXT NOT NULL,
                    NomePeriodo TEXT NOT NULL,
                    DataInicio TEXT NOT NULL,
                    DataFim TEXT NOT NULL,

                    SaldoInicial TEXT NOT NULL DEFAULT '0.00',

                    TotalRecebimentos TEXT NOT NULL DEFAULT '0.00',
                    TotalDespesas TEXT NOT NULL DEFAULT '0.00',
                    TotalVendas TEXT NOT NULL DEFAULT '0.00',
                    TotalDividas TEXT NOT NULL DEFAULT '0.00',

                    TotalPagamentosEfetuados TEXT NOT NULL DEFAULT '0.00',
                    TotalPagamentosPendentes TEXT NOT NULL DEFAULT '0.00',
                    TotalPorReceber TEXT NOT NULL DEFAULT '0.00',

                    ResultadoCiclo TEXT NOT NULL DEFAULT '0.00',
                    SaldoFinal TEXT NOT NULL DEFAULT '0.00',

                    SaldoCartaoBancario TEXT NOT NULL DEFAULT '0.00',
                    SaldoCartaoAlimentacao TEXT NOT NULL DEFAULT '0.00',
                    SaldoCartaoCreditoDisponivel TEXT NOT NULL DEFAULT '0.00',
                    AjusteCartaoCreditoTransitado TEXT NOT NULL DEFAULT '0.00',

                    TaxaGasto TEXT NOT NULL DEFAULT '0.00',
                    TaxaPoupanca TEXT NOT NULL DEFAULT '0.00',

                    CategoriaPrincipal TEXT NOT NULL DEFAULT '',
                    CategoriaPrincipalTotal TEXT NOT NULL DEFAULT '0.00',
                    CategoriaPrincipalQuantidade INTEGER NOT NULL DEFAULT 0,

                    Fechado INTEGER NOT NULL DEFAULT 0,
                    DataAtualizacao TEXT NOT NULL,

                    FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Unique over (UtilizadorId, CicloReferencia): a second insert for the same user and cycle
        /// fails with a constraint error unless the statement updates or replaces. CREATE UNIQUE
        /// INDEX itself fails if the table already holds two rows with the same pair. Both key
        /// columns are in the CREATE TABLE, so the index can be built before
        /// MigrarTabelaResultadosCicloFinanceiro runs.
        /// </summary>
        private static void GarantirIndiceResultadosCicloFinanceiro(SqliteConnection connection)
        {
            string sql = @"
                CREATE UNIQUE INDEX IF NOT EXISTS IX_ResultadosCicloFinanceiro_Utilizador_Ciclo
                ON ResultadosCicloFinanceiro (UtilizadorId, CicloReferencia);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds missing columns to HabitacaoConfiguracao through TentarAdicionarColuna.
        /// CriarTabelaHabitacaoConfiguracao, called just before at startup, already declares all of
        /// them, so this alters only a table that exists without some. Rows present when a column
        /// is added read its default: 'automatico', '', 1, or NULL for CartaoId.
        /// </summary>
        private static void MigrarTabelaHabitacaoConfiguracao(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "HabitacaoConfiguracao"))
            {
                return;
            }

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "TipoHabitacao",
                "TEXT NOT NULL DEFAULT 'automatico'"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "NomeHabitacao",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "Entidade",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "ValorMensal",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "DiaPagamento",
                "INTEGER NOT NULL DEFAULT 1"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "MetodoPagamento",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "CartaoId",
                "INTEGER NULL"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "CartoesIncluidosIds",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "ValorCondominio",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "ValorSeguro",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "ValorImiAnual",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "CapitalEmDivida",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "TaxaJuro",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "PrazoRestanteMeses",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "Observacoes",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "HabitacaoConfiguracao",
                "Ativo",
                "INTEGER NOT NULL DEFAULT 1"
            );
        }
        /// <summary>
        /// Adds missing columns to ViaturaDocumentos. Unlike GarantirColunaUtilizadorId, which uses
        /// 1, UtilizadorId and ViaturaId default to 0 here, so rows present when those columns are
        /// added read 0 for both.
        /// </summary>
        private static void MigrarTabelaViaturaDocumentos(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "ViaturaDocumentos"))
            {
                return;
            }

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "ViaturaId",
                "INTEGER NOT NULL DEFAULT 0"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "UtilizadorId",
                "INTEGER NOT NULL DEFAULT 0"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "TipoDocumento",
                "TEXT NOT NULL DEFAULT 'outro'"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "Titulo",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "Entidade",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "DataDocumento",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "DataValidade",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "Valor",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "CaminhoFicheiro",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "NomeOriginal",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "TipoFicheiro",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "Observacoes",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "DataCriacao",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "ViaturaDocumentos",
                "DataUltimaEdicao",
                "TEXT NOT NULL DEFAULT ''"
            );
        }
        /// <summary>
        /// Adds missing columns to Viaturas through TentarAdicionarColuna; CriarTabelaViaturas
        /// declares every one, so a new table is never altered. Existing rows read '' for text
        /// values, 'outro' for TipoAquisicao and 1 for DiaPagamento and Ativa.
        /// </summary>
        private static void MigrarTabelaViaturas(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "Viaturas"))
            {
                return;
            }

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Nome",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Matricula",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Marca",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Modelo",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Ano",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "TipoAquisicao",
                "TEXT NOT NULL DEFAULT 'outro'"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Entidade",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "ValorCompra",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "ValorMensal",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "DiaPagamento",
                "INTEGER NOT NULL DEFAULT 1"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "CapitalEmDivida",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "TaxaJuro",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "PrazoRestanteMeses",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "SeguroAnual",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "IucAnual",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "InspecaoAnual",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "ManutencaoMensalPrevista",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "CombustivelMensalPrevisto",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "KmInicial",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "KmAtual",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "CartoesIncluidosIds",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Observacoes",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "Ativa",
                "INTEGER NOT NULL DEFAULT 1"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "DataCriacao",
                "TEXT NOT NULL DEFAULT ''"
            );

            TentarAdicionarColuna(
                connection,
                "Viaturas",
                "DataUltimaEdicao",
                "TEXT NOT NULL DEFAULT ''"
            );
        }
        //METODO PRINCIPAL
        public static void InicializarBaseDeDados()
        {
            // The ConnectionString getter in the next statement makes the same check, so the
            // folder exists before Open whichever path runs first.
            if (!System.IO.Directory.Exists(pastaApp))
            {
                System.IO.Directory.CreateDirectory(pastaApp);
            }

            // One connection serves all the startup work and is closed when this block ends.
            // CriarTabelaPreferenciasUtilizador and GarantirColunasRecuperacaoPin open connections
            // of their own while this one is still open.
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();

                // Utilizadores is declared with every column that MigrarTabelaUtilizadores,
                // GarantirColunaIdiomaUtilizadores and GarantirColunasRecuperacaoPin would add, so
                // on a new database those checks all find their column. Email is UNIQUE, so SQLite
                // rejects a second user with the same email.
                string sqlUtilizadores = @"
                    CREATE TABLE IF NOT EXISTS Utilizadores (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        Nome TEXT NOT NULL,
                        Email TEXT NOT NULL UNIQUE,
                        PasswordHash TEXT NOT NULL,
                        Pais TEXT,
                        MoedaPrincipal TEXT,
                        DiaInicioCiclo INTEGER NOT NULL,
                        DataCriacao TEXT NOT NULL,
                        ObjetivoPoupancaMensal TEXT NOT NULL DEFAULT '0',
                        TemMbWay INTEGER NOT NULL DEFAULT 0,
                        MbWayCartaoId INTEGER NULL,
                        MostrarTutorialInicial INTEGER NOT NULL DEFAULT 1,
                        Idioma TEXT NOT NULL DEFAULT 'pt-PT',
                        PinRecuperacaoHash TEXT,
                        TentativasPinRecuperacao INTEGER DEFAULT 0,
                        BloqueioPinRecuperacaoAte TEXT
                    );
                ";

                // Recebimentos references Cartoes, which is created further down; SQLite allows a
                // foreign key to name a table that does not exist yet and only checks it when rows
                // are written with enforcement on.
                string sqlRecebimentos = @"
                    CREATE TABLE IF NOT EXISTS Recebimentos (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        Data TEXT NOT NULL,
                        DataReferenciaCiclo TEXT DEFAULT '',
                        DataPagamentoReal TEXT DEFAULT '',
                        RecebidoAntecipadamente INTEGER NOT NULL DEFAULT 0,
                        Descricao TEXT NOT NULL,
                        Categoria TEXT NOT NULL,
                        Origem TEXT NOT NULL,
                        Valor TEXT NOT NULL,
                        Tipo TEXT NOT NULL,
                        Metodo TEXT NOT NULL,
                        Estado TEXT NOT NULL,
                        Referencia TEXT,
                        Observacoes TEXT,
                        GeradoAutomaticamente INTEGER NOT NULL DEFAULT 0,
                        RecebimentoFixoId INTEGER,
                        CicloReferencia TEXT,
                        CartaoId INTEGER NULL,
                        EditadoManualmente INTEGER NOT NULL DEFAULT 0,
                        DataUltimaEdicao TEXT,
                        CaminhoComprovativo TEXT DEFAULT '',
                        NomeComprovativo TEXT DEFAULT '',
                        NomeComprovativoOriginal TEXT DEFAULT '',
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id),
                        FOREIGN KEY(CartaoId) REFERENCES Cartoes(Id)
                    );
                ";

                // Despesas includes every column added by MigrarTabelaDespesas,
                // AtualizarTabelaDespesas and the early-payment and waived-proof helpers, but not
                // Pago, which GarantirColunaPagoDespesas adds at the end of startup.
                string sqlDespesas = @"
                    CREATE TABLE IF NOT EXISTS Despesas (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        Data TEXT NOT NULL,
                        DataReferenciaCiclo TEXT DEFAULT '',
                        DataPagamentoReal TEXT DEFAULT '',
                        PagaAntecipadamente INTEGER NOT NULL DEFAULT 0,
                        Descricao TEXT NOT NULL,
                        Categoria TEXT NOT NULL,
                        Destino TEXT NOT NULL,
                        Valor TEXT NOT NULL,
                        Tipo TEXT NOT NULL,
                        Metodo TEXT NOT NULL,
                        Estado TEXT NOT NULL,
                        Referencia TEXT,
                        Observacoes TEXT,
                        GeradoAutomaticamente INTEGER NOT NULL DEFAULT 0,
                        DespesaFixaId INTEGER,
                        CicloReferencia TEXT,
                        CartaoId INTEGER NULL,
                        EditadoManualmente INTEGER NOT NULL DEFAULT 0,
                        DataUltimaEdicao TEXT,
                        CaminhoFatura TEXT DEFAULT '',
                        NomeFatura TEXT DEFAULT '',
                        TemPagamentosParciais INTEGER NOT NULL DEFAULT 0,
                        ValorPagoParcial TEXT NOT NULL DEFAULT '0.00',
                        ValorPendenteParcial TEXT NOT NULL DEFAULT '0.00',
                        ComprovativoDispensado INTEGER NOT NULL DEFAULT 0,
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id),
                        FOREIGN KEY(CartaoId) REFERENCES Cartoes(Id)
                    );
                ";

                // Dividas lists DataInicio, DataLimite and the instalment columns that
                // MigrarTabelaDividas adds when missing; an existing table keeps its own layout
                // until that step runs.
                string sqlDividas = @"
                    CREATE TABLE IF NOT EXISTS Dividas (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        Descricao TEXT NOT NULL,
                        Entidade TEXT NOT NULL,
                        ValorTotal TEXT NOT NULL,
                        ValorPago TEXT NOT NULL,
                        DataInicio TEXT NOT NULL,
                        DataLimite TEXT NOT NULL,
                        Estado TEXT NOT NULL,
                        Observacoes TEXT,
                        TemPrestacaoMensal INTEGER NOT NULL DEFAULT 0,
                        ValorPrestacaoMensal TEXT,
                        DiaPrestacao INTEGER NOT NULL DEFAULT 0,
                        UltimoPagamento TEXT,
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                    );
                ";

                // Vendas gets no later column from this class apart from UtilizadorId through
                // GarantirColunaUtilizadorId, which this CREATE already declares.
                string sqlVendas = @"
                    CREATE TABLE IF NOT EXISTS Vendas (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        Descricao TEXT NOT NULL,
                        Categoria TEXT NOT NULL,
                        Comprador TEXT NOT NULL,
                        PrecoVenda TEXT NOT NULL,
                        CustoAquisicao TEXT NOT NULL,
                        DataVenda TEXT NOT NULL,
                        Metodo TEXT NOT NULL,
                        Estado TEXT NOT NULL,
                        Observacoes TEXT,
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                    );
                ";

                // Cartoes declares PlafondTotal and PlafondDisponivel with DEFAULT '0', which
                // MigrarTabelaCartoes rewrites to '0,00 €' on each start for rows that still hold
                // '0'.
                string sqlCartoes = @"
                    CREATE TABLE IF NOT EXISTS Cartoes (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        TipoCartao TEXT NOT NULL,
                        Apelido TEXT NOT NULL,
                        Titular TEXT NOT NULL,
                        Ultimos4Digitos TEXT NOT NULL,
                        NumeroCartaoProtegido TEXT NOT NULL,
                        ValidadeMes TEXT NOT NULL,
                        ValidadeAno TEXT NOT NULL,
                        Rede TEXT NOT NULL,
                        MetodoAssociado TEXT,
                        CorTema TEXT NOT NULL,
                        PlafondTotal TEXT DEFAULT '0',
                        PlafondDisponivel TEXT DEFAULT '0',
                        DiaFecho INTEGER NOT NULL DEFAULT 0,
                        DiaPagamento INTEGER NOT NULL DEFAULT 0,
                        Ativo INTEGER NOT NULL DEFAULT 1,
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                    );
                ";

                // RecebimentosFixos and DespesasFixas hold recurring templates with a DiaMovimento
                // day; their Metodo values are rewritten by NormalizarMetodosRecebimentosFixos and
                // NormalizarMetodosDespesasFixas.
                string sqlRecebimentosFixos = @"
                    CREATE TABLE IF NOT EXISTS RecebimentosFixos (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        Descricao TEXT NOT NULL,
                        Categoria TEXT NOT NULL,
                        Origem TEXT NOT NULL,
                        Valor TEXT NOT NULL,
                        Metodo TEXT NOT NULL,
                        DiaMovimento INTEGER NOT NULL,
                        EstadoInicial TEXT NOT NULL,
                        Observacoes TEXT,
                        Ativo INTEGER NOT NULL DEFAULT 1,
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                    );
                ";

                string sqlDespesasFixas = @"
                    CREATE TABLE IF NOT EXISTS DespesasFixas (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        UtilizadorId INTEGER NOT NULL,
                        Descricao TEXT NOT NULL,
                        Categoria TEXT NOT NULL,
                        Destino TEXT NOT NULL,
                        Valor TEXT NOT NULL,
                        Metodo TEXT NOT NULL,
                        DiaMovimento INTEGER NOT NULL,
                        EstadoInicial TEXT NOT NULL,
                        Observacoes TEXT,
                        Ativo INTEGER NOT NULL DEFAULT 1,
                        DividaId INTEGER NULL,
                        FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
                    );
                ";

                // The CREATE statements run in nesting order, each table before the helpers that
                // read or alter it; the nested using blocks keep every command until the whole
                // chain has finished.
                using (var commandUtilizadores = new SqliteCommand(sqlUtilizadores, connection))
                using (var commandRecebimentos = new SqliteCommand(sqlRecebimentos, connection))
                {
                    commandUtilizadores.ExecuteNonQuery();
                    commandRecebimentos.ExecuteNonQuery();
                    // The receipt table and its index come right after Recebimentos; both use IF
                    // NOT EXISTS, so repeating them on later starts changes nothing.
                    CriarTabelaRecebimentosComprovativos(connection);
                    GarantirIndiceRecebimentosComprovativos(connection);
                    using (var commandDespesas = new SqliteCommand(sqlDespesas, connection))
                    {
                        commandDespesas.ExecuteNonQuery();
                        // DespesasComprovativos and its unique (DespesaId, CaminhoFicheiro) index
                        // are created here, long before
                        // MigrarFaturasAntigasParaDespesasComprovativos, whose INSERT OR IGNORE
                        // relies on that index to skip pairs already copied.
                        CriarTabelaDespesasComprovativos(connection);
                        GarantirIndiceUnicoDespesasComprovativos(connection);
                        CriarTabelaDespesaPagamentosParciais(connection);
                        GarantirIndiceDespesaPagamentosParciais(connection);
                        using (var commandDividas = new SqliteCommand(sqlDividas, connection))
                        {
                            commandDividas.ExecuteNonQuery();
                            // MigrarTabelaDividas runs right after the Dividas CREATE so the
                            // instalment columns exist before anything else touches debts.
                            MigrarTabelaDividas(connection);
                            // The rename must come before CriarTabelaDividasPrestacoesPagas: if
                            // the empty DividaPrestacoesPagas table were created first, the rename
                            // guard would see the target already present and leave the rows under
                            // the other name.
                            CorrigirNomeTabelaDividaPrestacoesPagas(connection);
                            CriarTabelaDividasPrestacoesPagas(connection);
                            // Columns are added before the duplicate cleanup, which needs
                            // CaminhoComprovativo, DividaId and NumeroPrestacao.
                            MigrarTabelaDividaPrestacoesPagas(connection);
                            CriarTabelaDividaQuitacaoComprovativos(connection);
                            GarantirIndiceDividaQuitacaoComprovativos(connection);
                            // Duplicates are removed before the unique index is built, since
                            // CREATE UNIQUE INDEX fails while two rows share the same DividaId and
                            // NumeroPrestacao.
                            RemoverPrestacoesDuplicadasDividas(connection);
                            GarantirIndiceUnicoDividasPrestacoesPagas(connection);
                            // Called with no argument, so it does not use this connection; it runs
                            // between the debt and sales steps.
                            GestaoFinanceira.Services.Saude.SaudeDatabaseService.GarantirTabelas();
                            using (var commandVendas = new SqliteCommand(sqlVendas, connection))
                            {
                                commandVendas.ExecuteNonQuery();
                                // VendaComprovativos and its index are created right after Vendas,
                                // the table its foreign key names.
                                CriarTabelaVendaComprovativos(connection);
                                GarantirIndiceVendaComprovativos(connection);
                                using (var commandCartoes = new SqliteCommand(sqlCartoes, connection))
                                {
                                    commandCartoes.ExecuteNonQuery();
                                    using (var commandRecebimentosFixos = new SqliteCommand(sqlRecebimentosFixos, connection))
                                    {
                                        commandRecebimentosFixos.ExecuteNonQuery();
                                        using (var commandDespesasFixas = new SqliteCommand(sqlDespesasFixas, connection))
                                        {
                                            commandDespesasFixas.ExecuteNonQuery();

                                            // From here every base table exists, so the column
                                            // migrations, value rewrites and data copies can run;
                                            // each migrate step comes before the rewrite or copy
                                            // that reads its columns.
                                            MigrarTabelaUtilizadores(connection);
                                            MigrarTabelaRecebimentos(connection);
                                            AtualizarTabelaRecebimentos(connection);
                                            NormalizarMetodosRecebimentos(connection);
                                            // Needs CaminhoComprovativo and NomeComprovativo,
                                            // added by MigrarTabelaRecebimentos three calls
                                            // earlier; without them it returns without copying.
                                            MigrarComprovativosAntigosParaRecebimentosComprovativos(connection);
                                            MigrarTabelaDespesas(connection);
                                            AtualizarTabelaDespesas(connection);
                                            NormalizarMetodosDespesas(connection);
                                            MigrarTabelaDespesasFixas(connection);
                                            NormalizarMetodosDespesasFixas(connection);

                                            // MigrarTabelaCartoes fills MetodoAssociado from
                                            // TipoCartao before NormalizarTiposEMetodosCartoes
                                            // rewrites both, so copied labels become codes in the
                                            // same start.
                                            MigrarTabelaCartoes(connection);
                                            NormalizarTiposEMetodosCartoes(connection);
                                            // Card links for Despesas and Recebimentos are added
                                            // once Cartoes exists; the CREATE statements already
                                            // include them, so these only alter tables without the
                                            // column.
                                            MigrarTabelaDespesasCartaoId(connection);
                                            MigrarTabelaRecebimentosCartaoId(connection);
                                            NormalizarMetodosRecebimentosFixos(connection);

                                            // Every table named here was created above with
                                            // UtilizadorId, so these calls alter only tables that
                                            // exist without it; GarantirColunaUtilizadorId does
                                            // not test for the table, which is why it comes after
                                            // the CREATE steps.
                                            GarantirColunaUtilizadorId(connection, "Recebimentos");
                                            GarantirColunaUtilizadorId(connection, "RecebimentosFixos");
                                            GarantirColunaUtilizadorId(connection, "Despesas");
                                            GarantirColunaUtilizadorId(connection, "DespesasFixas");
                                            GarantirColunaUtilizadorId(connection, "Dividas");
                                            GarantirColunaUtilizadorId(connection, "Vendas");
                                            GarantirColunaUtilizadorId(connection, "Cartoes");

                                            CriarTabelaObjetivosPoupanca(connection);
                                            CriarTabelaPlaneamentos(connection);
                                            CriarTabelaResultadosCicloFinanceiro(connection);
                                            // The unique index is built before the column
                                            // migration; it uses only UtilizadorId and
                                            // CicloReferencia, which the CREATE TABLE declares.
                                            GarantirIndiceResultadosCicloFinanceiro(connection);
                                            MigrarTabelaResultadosCicloFinanceiro(connection);
                                            // Opens its own connection to the same file while this
                                            // one stays open.
                                            CriarTabelaPreferenciasUtilizador();
                                            CriarTabelaFeriasUtilizador(connection);
                                            // Housing, vehicles and vehicle documents each follow
                                            // create-then-migrate, so every migration finds its
                                            // table.
                                            CriarTabelaHabitacaoConfiguracao(connection);
                                            MigrarTabelaHabitacaoConfiguracao(connection);
                                            CriarTabelaViaturas(
                                                connection);
                                            MigrarTabelaViaturas(connection);
                                            // ResponsabilidadesConfirmadas is created through the
                                            // private overload on this connection.
                                            GarantirTabelaResponsabilidadesConfirmadas(connection);
                                            CriarTabelaViaturaDocumentos(connection);
                                            MigrarTabelaViaturaDocumentos(connection);
                                            // Runs after CriarTabelaPlaneamentos, and
                                            // GarantirColunaUtilizadorId for Planeamentos runs
                                            // after it, because both need the table.
                                            MigrarTabelaPlaneamentos(connection);
                                            GarantirColunaUtilizadorId(connection, "Planeamentos");

                                            GarantirColunaIdiomaUtilizadores(connection);

                                            // Comes late because it needs CaminhoFatura and
                                            // NomeFatura from AtualizarTabelaDespesas and the
                                            // unique index created with DespesasComprovativos;
                                            // INSERT OR IGNORE keeps repeated starts from copying
                                            // a pair twice.
                                            MigrarFaturasAntigasParaDespesasComprovativos(connection);
                                            // Opens a second connection for the recovery-PIN
                                            // columns; on a new database they already come from
                                            // the Utilizadores CREATE TABLE.
                                            GarantirColunasRecuperacaoPin();
                                            // Last step: Pago is recomputed from Estado for every
                                            // expense on each start.
                                            GarantirColunaPagoDespesas(connection);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a 0/1 Pago column to Despesas if missing and then derives it from Estado for every
        /// row. Because the UPDATE has no WHERE, it runs over the whole table on each start and any
        /// Pago value written elsewhere is replaced by what Estado says.
        /// </summary>
        private static void GarantirColunaPagoDespesas(SqliteConnection connection)
        {
            if (!ColunaExiste(connection, "Despesas", "Pago"))
            {
                using var sqlAddColuna = new SqliteCommand(@"
                ALTER TABLE Despesas
                ADD COLUMN Pago INTEGER NOT NULL DEFAULT 0;
            ", connection);

                sqlAddColuna.ExecuteNonQuery();
            }

            // LOWER makes the match case-insensitive for these ASCII words. Example: Estado 'Pago'
            // becomes 'pago' and gives 1; 'PAID' gives 1; 'pending' gives 0; NULL makes IN yield
            // NULL, so the ELSE branch gives 0.
            using var sqlAtualizarPago = new SqliteCommand(@"
                UPDATE Despesas
                SET Pago = CASE
                    WHEN LOWER(Estado) IN ('paid', 'pago', 'paga') THEN 1
                    ELSE 0
                END;
            ", connection);

            sqlAtualizarPago.ExecuteNonQuery();
        }

        /// <summary>
        /// Counts rows per distinct Metodo in each of the four tables that store a payment method,
        /// joined with UNION ALL, and writes one line per group to the debug output.
        /// Debug.WriteLine is compiled only in DEBUG builds, so release builds print nothing. A
        /// NULL Metodo forms its own group and prints as [] because DBNull turns into an empty
        /// string.
        /// </summary>
        private static void DiagnosticarMetodosNaoNormalizados(SqliteConnection connection)
        {
            using (var command = new SqliteCommand(@"
        SELECT 'Despesas' AS Tabela, Metodo, COUNT(*) AS Total
        FROM Despesas
        GROUP BY Metodo

        UNION ALL

        SELECT 'Recebimentos' AS Tabela, Metodo, COUNT(*) AS Total
        FROM Recebimentos
        GROUP BY Metodo

        UNION ALL

        SELECT 'DespesasFixas' AS Tabela, Metodo, COUNT(*) AS Total
        FROM DespesasFixas
        GROUP BY Metodo

        UNION ALL

        SELECT 'RecebimentosFixos' AS Tabela, Metodo, COUNT(*) AS Total
        FROM RecebimentosFixos
        GROUP BY Metodo;
    ", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string tabela = reader["Tabela"]?.ToString();
                    string metodo = reader["Metodo"]?.ToString();
                    string total = reader["Total"]?.ToString();

                    System.Diagnostics.Debug.WriteLine($"{tabela} | [{metodo}] | {total}");
                }
            }
        }
        /// <summary>
        /// Proof files for sales, any number per Vendas row; unlike RecebimentosComprovativos it
        /// also stores UtilizadorId. Text columns default to '' and ON DELETE CASCADE removes the
        /// rows with their sale when foreign keys are enforced.
        /// </summary>
        private static void CriarTabelaVendaComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS VendaComprovativos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,
                    VendaId INTEGER NOT NULL,
                    CaminhoFicheiro TEXT NOT NULL DEFAULT '',
                    NomeOriginal TEXT NOT NULL DEFAULT '',
                    TipoFicheiro TEXT NOT NULL DEFAULT '',
                    DataCriacao TEXT NOT NULL DEFAULT '',

                    FOREIGN KEY (VendaId) REFERENCES Vendas(Id) ON DELETE CASCADE
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Proof files for income entries; one Recebimentos row can have many. Created right after
        /// Recebimentos at startup and filled from Recebimentos.CaminhoComprovativo by
        /// MigrarComprovativosAntigosParaRecebimentosComprovativos.
        /// </summary>
        private static void CriarTabelaRecebimentosComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS RecebimentosComprovativos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    RecebimentoId INTEGER NOT NULL,
                    CaminhoFicheiro TEXT NOT NULL DEFAULT '',
                    NomeOriginal TEXT NOT NULL DEFAULT '',
                    TipoFicheiro TEXT NOT NULL DEFAULT '',
                    DataCriacao TEXT NOT NULL DEFAULT '',

                    FOREIGN KEY (RecebimentoId) REFERENCES Recebimentos(Id) ON DELETE CASCADE
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Non-unique index on RecebimentoId; it serves lookups by receipt and the NOT EXISTS test
        /// in the attachment copy.
        /// </summary>
        private static void GarantirIndiceRecebimentosComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE INDEX IF NOT EXISTS IX_RecebimentosComprovativos_RecebimentoId
                ON RecebimentosComprovativos (RecebimentoId);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies each non-blank CaminhoComprovativo in Recebimentos into
        /// RecebimentosComprovativos. The four guards return quietly if either table or either
        /// source column is missing. The NOT EXISTS test skips a receipt whose path is already
        /// there, so running this on each start copies each path once.
        /// </summary>
        private static void MigrarComprovativosAntigosParaRecebimentosComprovativos(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "Recebimentos"))
            {
                return;
            }

            if (!TabelaExiste(connection, "RecebimentosComprovativos"))
            {
                return;
            }

            if (!ColunaExiste(connection, "Recebimentos", "CaminhoComprovativo"))
            {
                return;
            }

            if (!ColunaExiste(connection, "Recebimentos", "NomeComprovativo"))
            {
                return;
            }

            // Example: a receipt with Id 7, CaminhoComprovativo 'a/b.pdf' and NomeComprovativo ''
            // yields RecebimentoId 7, CaminhoFicheiro 'a/b.pdf', NomeOriginal 'a/b.pdf' because
            // the name falls back to the path when blank, TipoFicheiro '' and DataCriacao from
            // datetime('now'), UTC text in YYYY-MM-DD HH:MM:SS form.
            string sql = @"
                INSERT INTO RecebimentosComprovativos
                (
                    RecebimentoId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                )
                SELECT
                    r.Id,
                    r.CaminhoComprovativo,
                    CASE
                        WHEN r.NomeComprovativo IS NOT NULL AND TRIM(r.NomeComprovativo) <> ''
                        THEN r.NomeComprovativo
                        ELSE r.CaminhoComprovativo
                    END,
                    '',
                    datetime('now')
                FROM Recebimentos r
                WHERE r.CaminhoComprovativo IS NOT NULL
                  AND TRIM(r.CaminhoComprovativo) <> ''
                  AND NOT EXISTS
                  (
                      SELECT 1
                      FROM RecebimentosComprovativos rc
                      WHERE rc.RecebimentoId = r.Id
                        AND rc.CaminhoFicheiro = r.CaminhoComprovativo
                  );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Composite index led by UtilizadorId, so it serves lookups by user alone or by user and
        /// sale together.
        /// </summary>
        private static void GarantirIndiceVendaComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE INDEX IF NOT EXISTS IX_VendaComprovativos_UtilizadorId_VendaId
                ON VendaComprovativos (UtilizadorId, VendaId);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Moves rows stored under DividasPrestacoesPagas to the name DividaPrestacoesPagas. Four
        /// cases: only the plural name exists, so it is renamed; only the singular exists, or
        /// neither, so nothing happens; both exist, so nothing happens and the plural table keeps
        /// its rows. RENAME TO keeps the rows and indexes of the table.
        /// </summary>
        private static void CorrigirNomeTabelaDividaPrestacoesPagas(SqliteConnection connection)
        {
            bool existeTabelaEspecial;
            using (var commandEspecial = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM sqlite_master
                WHERE type = 'table'
                  AND name = 'DividasPrestacoesPagas';
            ", connection))
            {
                existeTabelaEspecial = Convert.ToInt64(commandEspecial.ExecuteScalar()) > 0;
            }

            bool existeTabelaCorreta;
            using (var commandCorrecta = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM sqlite_master
                WHERE type = 'table'
                    AND name = 'DividaPrestacoesPagas';
            ", connection))
            {
                existeTabelaCorreta = Convert.ToInt64(commandCorrecta.ExecuteScalar()) > 0;
            }

            if (existeTabelaEspecial && !existeTabelaCorreta)
            {
                using (var commandRename = new SqliteCommand(@"
                    ALTER TABLE DividasPrestacoesPagas
                    RENAME TO DividaPrestacoesPagas;
                ", connection))
                {
                    commandRename.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Creates the instalment payment table under the singular name, only when it is absent
        /// after the rename. NumeroPrestacao, DataPagamento, ValorPago and DataCriacao have no
        /// default, so inserts must supply them; CaminhoComprovativo and NomeComprovativoOriginal
        /// may stay NULL.
        /// </summary>
        private static void CriarTabelaDividasPrestacoesPagas(SqliteConnection connection)
        {
            string sql = @"
        CREATE TABLE IF NOT EXISTS DividaPrestacoesPagas (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,
            DividaId INTEGER NOT NULL,
            UtilizadorId INTEGER NOT NULL,
            NumeroPrestacao INTEGER NOT NULL,
            DataPagamento TEXT NOT NULL,
            ValorPago TEXT NOT NULL,
            CaminhoComprovativo TEXT,
            NomeComprovativoOriginal TEXT,
            DataCriacao TEXT NOT NULL,
            FOREIGN KEY(DividaId) REFERENCES Dividas(Id),
            FOREIGN KEY(UtilizadorId) REFERENCES Utilizadores(Id)
        );
    ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Keeps one payment row per (DividaId, NumeroPrestacao) and deletes the rest. ROW_NUMBER
        /// numbers the rows of each pair, putting rows with a non-blank CaminhoComprovativo first
        /// and then lower Id first, and only number 1 survives. Example: for debt 3, instalment 2,
        /// rows Id 5 without proof and Id 9 with proof get 2 and 1, so Id 5 is deleted. With no
        /// duplicates nothing is removed.
        /// </summary>
        private static void RemoverPrestacoesDuplicadasDividas(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "DividaPrestacoesPagas"))
            {
                return;
            }

            // The ORDER BY names CaminhoComprovativo, so the statement is skipped when that column
            // is missing rather than failing.
            if (!ColunaExiste(connection, "DividaPrestacoesPagas", "CaminhoComprovativo"))
            {
                return;
            }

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

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Unique over (DividaId, NumeroPrestacao), so each instalment of a debt has at most one
        /// payment row and a second insert for the same pair fails with a constraint error. It is
        /// built after RemoverPrestacoesDuplicadasDividas has left one row per pair.
        /// </summary>
        private static void GarantirIndiceUnicoDividasPrestacoesPagas(SqliteConnection connection)
        {
            string sql = @"
                CREATE UNIQUE INDEX IF NOT EXISTS IX_DividaPrestacoesPagas_Divida_Numero
                ON DividaPrestacoesPagas (DividaId, NumeroPrestacao);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Proof files for expenses; CaminhoFicheiro, NomeOriginal and DataCriacao are required
        /// with no default, and TipoFicheiro may be NULL. Filled from Despesas.CaminhoFatura by
        /// MigrarFaturasAntigasParaDespesasComprovativos.
        /// </summary>
        private static void CriarTabelaDespesasComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS DespesasComprovativos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    DespesaId INTEGER NOT NULL,
                    CaminhoFicheiro TEXT NOT NULL,
                    NomeOriginal TEXT NOT NULL,
                    TipoFicheiro TEXT,
                    DataCriacao TEXT NOT NULL,
                    FOREIGN KEY(DespesaId) REFERENCES Despesas(Id)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Unique over (DespesaId, CaminhoFicheiro), so one expense cannot list the same file
        /// twice; INSERT OR IGNORE in the invoice copy relies on it to skip pairs already present.
        /// </summary>
        private static void GarantirIndiceUnicoDespesasComprovativos(SqliteConnection connection)
        {
            string sql = @"
                CREATE UNIQUE INDEX IF NOT EXISTS IX_DespesasComprovativos_Despesa_Caminho
                ON DespesasComprovativos (DespesaId, CaminhoFicheiro);
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds the date and instalment columns to Dividas when missing, with the same defaults as
        /// the CREATE TABLE except that DataInicio and DataLimite get '' so the NOT NULL ADD COLUMN
        /// is accepted.
        /// </summary>
        private static void MigrarTabelaDividas(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "Dividas"))
            {
                return;
            }

            TentarAdicionarColuna(connection, "Dividas", "DataInicio", "TEXT NOT NULL DEFAULT ''");
            TentarAdicionarColuna(connection, "Dividas", "DataLimite", "TEXT NOT NULL DEFAULT ''");
            TentarAdicionarColuna(connection, "Dividas", "TemPrestacaoMensal", "INTEGER NOT NULL DEFAULT 0");
            TentarAdicionarColuna(connection, "Dividas", "ValorPrestacaoMensal", "TEXT");
            TentarAdicionarColuna(connection, "Dividas", "DiaPrestacao", "INTEGER NOT NULL DEFAULT 0");
            TentarAdicionarColuna(connection, "Dividas", "UltimoPagamento", "TEXT");
        }

        /// <summary>
        /// Copies each non-blank CaminhoFatura in Despesas into DespesasComprovativos, returning
        /// early when either table or column is absent. Example: expense 12 with CaminhoFatura
        /// 'f.pdf' and NomeFatura 'Fatura.pdf' yields DespesaId 12, CaminhoFicheiro 'f.pdf',
        /// NomeOriginal 'Fatura.pdf'; a blank NomeFatura gives NomeOriginal 'f.pdf'. On the next
        /// start the unique index makes INSERT OR IGNORE skip the same pair, so no duplicate
        /// appears.
        /// </summary>
        private static void MigrarFaturasAntigasParaDespesasComprovativos(SqliteConnection connection)
        {
            if (!TabelaExiste(connection, "Despesas"))
            {
                return;
            }

            if (!TabelaExiste(connection, "DespesasComprovativos"))
            {
                return;
            }

            if (!ColunaExiste(connection, "Despesas", "CaminhoFatura"))
            {
                return;
            }

            if (!ColunaExiste(connection, "Despesas", "NomeFatura"))
            {
                return;
            }

            string sql = @"
                INSERT OR IGNORE INTO DespesasComprovativos
                (
                    DespesaId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                )
                SELECT
                    Id,
                    CaminhoFatura,
                    CASE
                        WHEN NomeFatura IS NOT NULL AND TRIM(NomeFatura) <> ''
                        THEN NomeFatura
                        ELSE CaminhoFatura
                    END,
                    '',
                    datetime('now')
                FROM Despesas
                WHERE CaminhoFatura IS NOT NULL
                  AND TRIM(CaminhoFatura) <> '';
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Rewrites Despesas.Metodo from display labels to short codes. IN compares text exactly
        /// under SQLite's default binary collation, so each accepted spelling is listed and a value
        /// not listed, such as 'CASH', stays as it is. Codes already stored, such as 'bank_card',
        /// fall to ELSE and are unchanged, so the statement can run on every start. Example:
        /// 'Cartao de Credito' becomes 'credit_card'.
        /// </summary>
        private static void NormalizarMetodosDespesas(SqliteConnection connection)
        {
            string sql = @"
                UPDATE Despesas
                SET Metodo =
                    CASE
                        -- Cartão bancário
                        WHEN Metodo IN (
                            'Cartão bancário',
                            'Cartao bancario',
                            'Cartão Bancário',
                            'Cartao Bancario',
                            'Bank card',
                            'Bank Card'
                        ) THEN 'bank_card'

                        -- Cartão de crédito
                        WHEN Metodo IN (
                            'Cartão de crédito',
                            'Cartao de credito',
                            'Cartão de Crédito',
                            'Cartao de Credito',
                            'Credit card',
                            'Credit Card'
                        ) THEN 'credit_card'

                        -- Cartão de alimentação
                        WHEN Metodo IN (
                            'Cartão de alimentação',
                            'Cartao de alimentacao',
                            'Cartão de Alimentação',
                            'Cartao de Alimentacao',
                            'Meal card',
                            'Meal Card'
                        ) THEN 'meal_card'

                        -- MB Way
                        WHEN Metodo IN (
                            'MB Way',
                            'MbWay',
                            'mbway'
                        ) THEN 'mbway'

                        -- Dinheiro
                        WHEN Metodo IN (
                            'Dinheiro',
                            'Cash',
                            'cash'
                        ) THEN 'cash'

                        -- Cheque
                        WHEN Metodo IN (
                            'Cheque',
                            'Check',
                            'cheque'
                        ) THEN 'cheque'

                        -- Outro
                        WHEN Metodo IN (
                            'Outro',
                            'Other',
                            'other'
                        ) THEN 'other'

                        ELSE Metodo
                    END
                WHERE Metodo IS NOT NULL
                  AND TRIM(Metodo) <> '';
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Same mapping as NormalizarMetodosDespesas applied to Recebimentos; rows with NULL or
        /// blank Metodo are excluded by the WHERE and keep their value. Example: 'Dinheiro' becomes
        /// 'cash' and 'Check' becomes 'cheque'.
        /// </summary>
        private static void NormalizarMetodosRecebimentos(SqliteConnection connection)
        {
            string sql = @"
                UPDATE Recebimentos
                SET Metodo =
                    CASE
                        -- Cartão bancário
                        WHEN Metodo IN (
                            'Cartão bancário',
                            'Cartao bancario',
                            'Cartão Bancário',
                            'Cartao Bancario',
                            'Bank card',
                            'Bank Card'
                        ) THEN 'bank_card'

                        -- Cartão de crédito
                        WHEN Metodo IN (
                            'Cartão de crédito',
                            'Cartao de credito',
                            'Cartão de Crédito',
                            'Cartao de Credito',
                            'Credit card',
                            'Credit Card'
                        ) THEN 'credit_card'

                        -- Cartão de alimentação
                        WHEN Metodo IN (
                            'Cartão de alimentação',
                            'Cartao de alimentacao',
                            'Cartão de Alimentação',
                            'Cartao de Alimentacao',
                            'Meal card',
                            'Meal Card'
                        ) THEN 'meal_card'

                        -- MB Way
                        WHEN Metodo IN (
                            'MB Way',
                            'MbWay',
                            'mbway'
                        ) THEN 'mbway'

                        -- Dinheiro
                        WHEN Metodo IN (
                            'Dinheiro',
                            'Cash',
                            'cash'
                        ) THEN 'cash'

                        -- Cheque
                        WHEN Metodo IN (
                            'Cheque',
                            'Check',
                            'cheque'
                        ) THEN 'cheque'

                        -- Outro
                        WHEN Metodo IN (
                            'Outro',
                            'Other',
                            'other'
                        ) THEN 'other'

                        ELSE Metodo
                    END
                WHERE Metodo IS NOT NULL
                  AND TRIM(Metodo) <> '';
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// The same seven groups, one per line, applied to the recurring expense templates in
        /// DespesasFixas; 'MbWay' becomes 'mbway', and codes already stored are kept.
        /// </summary>
        private static void NormalizarMetodosDespesasFixas(SqliteConnection connection)
        {
            string sql = @"
                UPDATE DespesasFixas
                SET Metodo =
                    CASE
                        WHEN Metodo IN ('Cartão bancário', 'Cartao bancario', 'Cartão Bancário', 'Cartao Bancario', 'Bank card', 'Bank Card') THEN 'bank_card'
                        WHEN Metodo IN ('Cartão de crédito', 'Cartao de credito', 'Cartão de Crédito', 'Cartao de Credito', 'Credit card', 'Credit Card') THEN 'credit_card'
                        WHEN Metodo IN ('Cartão de alimentação', 'Cartao de alimentacao', 'Cartão de Alimentação', 'Cartao de Alimentacao', 'Meal card', 'Meal Card') THEN 'meal_card'
                        WHEN Metodo IN ('MB Way', 'MbWay', 'mbway') THEN 'mbway'
                        WHEN Metodo IN ('Dinheiro', 'Cash', 'cash') THEN 'cash'
                        WHEN Metodo IN ('Cheque', 'Check', 'cheque') THEN 'cheque'
                        WHEN Metodo IN ('Outro', 'Other', 'other') THEN 'other'
                        ELSE Metodo
                    END
                WHERE Metodo IS NOT NULL
                  AND TRIM(Metodo) <> '';
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Applies the same mapping to RecebimentosFixos. At startup it runs after the card steps
        /// rather than next to NormalizarMetodosRecebimentos; it reads and writes only Metodo in
        /// its own table.
        /// </summary>
        private static void NormalizarMetodosRecebimentosFixos(SqliteConnection connection)
        {
            string sql = @"
                UPDATE RecebimentosFixos
                SET Metodo =
                    CASE
                        WHEN Metodo IN ('Cartão bancário', 'Cartao bancario', 'Cartão Bancário', 'Cartao Bancario', 'Bank card', 'Bank Card') THEN 'bank_card'
                        WHEN Metodo IN ('Cartão de crédito', 'Cartao de credito', 'Cartão de Crédito', 'Cartao de Credito', 'Credit card', 'Credit Card') THEN 'credit_card'
                        WHEN Metodo IN ('Cartão de alimentação', 'Cartao de alimentacao', 'Cartão de Alimentação', 'Cartao de Alimentacao', 'Meal card', 'Meal Card') THEN 'meal_card'
                        WHEN Metodo IN ('MB Way', 'MbWay', 'mbway') THEN 'mbway'
                        WHEN Metodo IN ('Dinheiro', 'Cash', 'cash') THEN 'cash'
                        WHEN Metodo IN ('Cheque', 'Check', 'cheque') THEN 'cheque'
                        WHEN Metodo IN ('Outro', 'Other', 'other') THEN 'other'
                        ELSE Metodo
                    END
                WHERE Metodo IS NOT NULL
                  AND TRIM(Metodo) <> '';
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Maps both TipoCartao and MetodoAssociado to card codes in one UPDATE. Only the three
        /// card groups are listed, so values such as 'MB Way' or 'Dinheiro' stay as they are in
        /// these columns, and a NULL in either column stays NULL through the ELSE branch. Example:
        /// TipoCartao 'Meal Card' becomes 'meal_card'.
        /// </summary>
        private static void NormalizarTiposEMetodosCartoes(SqliteConnection connection)
        {
            string sql = @"
                UPDATE Cartoes
                SET
                    TipoCartao =
                        CASE
                            WHEN TipoCartao IN ('Cartão bancário', 'Cartao bancario', 'Cartão Bancário', 'Cartao Bancario', 'Bank card', 'Bank Card') THEN 'bank_card'
                            WHEN TipoCartao IN ('Cartão de crédito', 'Cartao de credito', 'Cartão de Crédito', 'Cartao de Credito', 'Credit card', 'Credit Card') THEN 'credit_card'
                            WHEN TipoCartao IN ('Cartão de alimentação', 'Cartao de alimentacao', 'Cartão de Alimentação', 'Cartao de Alimentacao', 'Meal card', 'Meal Card') THEN 'meal_card'
                            ELSE TipoCartao
                        END,
                    MetodoAssociado =
                        CASE
                            WHEN MetodoAssociado IN ('Cartão bancário', 'Cartao bancario', 'Cartão Bancário', 'Cartao Bancario', 'Bank card', 'Bank Card') THEN 'bank_card'
                            WHEN MetodoAssociado IN ('Cartão de crédito', 'Cartao de credito', 'Cartão de Crédito', 'Cartao de Credito', 'Credit card', 'Credit Card') THEN 'credit_card'
                            WHEN MetodoAssociado IN ('Cartão de alimentação', 'Cartao de alimentacao', 'Cartão de Alimentação', 'Cartao de Alimentacao', 'Meal card', 'Meal Card') THEN 'meal_card'
                            ELSE MetodoAssociado
                        END
                WHERE TipoCartao IS NOT NULL
                   OR MetodoAssociado IS NOT NULL;
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
        public static void GarantirColunaComprovativoDispensadoDespesas()
        {
            // Esta função garante que a tabela Despesas possui a coluna ComprovativoDispensado.
            // Assim, a aplicação não falha quando tenta guardar despesas antigas criadas
            // antes desta funcionalidade.

            using var connection = new SqliteConnection(ConnectionString);
            // The using declaration above closes this connection when the method returns.
            connection.Open();

            GarantirColunaComprovativoDispensadoDespesas(connection);
        }

        private static void GarantirColunaComprovativoDispensadoDespesas(SqliteConnection connection)
        {
            // Esta função usa uma ligação já aberta.
            // Serve para ser chamada durante a migração da base de dados,
            // sem abrir uma ligação nova dentro de outra ligação.

            if (!ColunaExiste(connection, "Despesas", "ComprovativoDispensado"))
            {
                // Existing expenses read 0 for ComprovativoDispensado; AtualizarTabelaDespesas
                // also adds this column through TentarAdicionarColuna, and whichever runs first
                // creates it.
                string sql = @"
            ALTER TABLE Despesas
            ADD COLUMN ComprovativoDispensado INTEGER NOT NULL DEFAULT 0;
        ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Public wrapper that opens its own connection; startup calls the private overload on the
        /// connection it already has open.
        /// </summary>
        public static void GarantirTabelaResponsabilidadesConfirmadas()
        {
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();
                GarantirTabelaResponsabilidadesConfirmadas(connection);
            }
        }

        /// <summary>
        /// Records confirmations per user, cycle and key. The table-level UNIQUE constraint allows
        /// one row per (UtilizadorId, CicloReferencia, ChaveResponsabilidade), so confirming the
        /// same key twice in one cycle fails with a constraint error unless the insert ignores or
        /// replaces. DataConfirmacao has no default and must be supplied.
        /// </summary>
        private static void GarantirTabelaResponsabilidadesConfirmadas(SqliteConnection connection)
        {
            string sql = @"
                CREATE TABLE IF NOT EXISTS ResponsabilidadesConfirmadas
                (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,
                    CicloReferencia TEXT NOT NULL,
                    ChaveResponsabilidade TEXT NOT NULL,
                    DataConfirmacao TEXT NOT NULL,
                    Observacoes TEXT DEFAULT '',

                    UNIQUE(UtilizadorId, CicloReferencia, ChaveResponsabilidade)
                );
            ";

            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
