/*
 * Creates the SQLite tables that hold health data: settings, expenses, medicines, treatments,
 * reimbursements, insurance and dismissed alerts. GarantirTabelas opens one connection from
 * DatabaseService.ConnectionString and passes it to each table method in turn, and each of those
 * hands its CREATE TABLE IF NOT EXISTS statement to Executar. Because of IF NOT EXISTS the
 * sequence can run repeatedly, but an existing table is left exactly as it is, so a column added
 * to a definition here does not reach a table that already exists. Every table carries an
 * UtilizadorId column that ties rows to a user.
 */
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services.Saude
{
    public static class SaudeDatabaseService
    {
        /// <summary>
        /// Can run on every start-up because existing tables are skipped. The statements run
        /// outside any transaction, so if one throws, the tables created before it remain and the
        /// later ones are never attempted.
        /// </summary>
        public static void GarantirTabelas()
        {
            // One connection serves all seven creation steps, and the using block closes it even
            // when a step throws.
            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                // No table declares a foreign key to another, so the schema does not require this
                // order; SaudeDespesas.CartaoId and SaudeReembolsos.SaudeDespesaId are plain
                // nullable integers.
                CriarTabelaSaudeConfiguracao(connection);
                CriarTabelaSaudeDespesas(connection);
                CriarTabelaSaudeMedicamentos(connection);
                CriarTabelaSaudeTratamentos(connection);
                CriarTabelaSaudeReembolsos(connection);
                CriarTabelaSaudeSeguros(connection);
                CriarTabelaSaudeAlertasDispensados(connection);
            }
        }

        /// <summary>
        /// Runs one statement on the caller's open connection and disposes only the command; the
        /// caller owns the connection and keeps it open. A SqliteException reaches the caller
        /// unchanged.
        /// </summary>
        private static void Executar(SqliteConnection connection, string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        private static void CriarTabelaSaudeConfiguracao(SqliteConnection connection)
        {
            // Flags are stored as INTEGER 0/1, and only MostrarDespesas and MostrarBemEstar
            // default to 1; ReservaMesesSeguranca defaults to 3. UtilizadorId is not unique here,
            // so the schema itself does not limit a user to one settings row.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeConfiguracao (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    Perfil INTEGER NOT NULL DEFAULT 0,

                    MostrarDespesas INTEGER NOT NULL DEFAULT 1,
                    MostrarMedicacao INTEGER NOT NULL DEFAULT 0,
                    MostrarTratamentos INTEGER NOT NULL DEFAULT 0,
                    MostrarSeguro INTEGER NOT NULL DEFAULT 0,
                    MostrarReembolsos INTEGER NOT NULL DEFAULT 0,
                    MostrarReserva INTEGER NOT NULL DEFAULT 0,
                    MostrarBemEstar INTEGER NOT NULL DEFAULT 1,
                    MostrarTransportes INTEGER NOT NULL DEFAULT 0,
                    MostrarApoioCuidador INTEGER NOT NULL DEFAULT 0,

                    ReservaObjetivo REAL NOT NULL DEFAULT 0,
                    ReservaAtual REAL NOT NULL DEFAULT 0,
                    ReservaMesesSeguranca INTEGER NOT NULL DEFAULT 3,

                    OrcamentoMensalSaude REAL NOT NULL DEFAULT 0,

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }

        private static void CriarTabelaSaudeDespesas(SqliteConnection connection)
        {
            // A row inserted without them gets Estado 'pendente', ValorPago 0 and AfetaOrcamento
            // 1. Dates and timestamps are TEXT defaulting to '', so an unset date reads back as an
            // empty string and not as NULL.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeDespesas (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    Tipo TEXT NOT NULL DEFAULT 'consulta',
                    Descricao TEXT NOT NULL DEFAULT '',
                    Entidade TEXT NOT NULL DEFAULT '',

                    Data TEXT NOT NULL DEFAULT '',
                    Valor REAL NOT NULL DEFAULT 0,

                    MetodoPagamento TEXT NOT NULL DEFAULT '',
                    CartaoId INTEGER NULL,

                    Estado TEXT NOT NULL DEFAULT 'pendente',
                    ValorPago REAL NOT NULL DEFAULT 0,

                    Recorrente INTEGER NOT NULL DEFAULT 0,
                    Reembolsavel INTEGER NOT NULL DEFAULT 0,
                    Comparticipado INTEGER NOT NULL DEFAULT 0,
                    AfetaOrcamento INTEGER NOT NULL DEFAULT 1,

                    CaminhoComprovativo TEXT NOT NULL DEFAULT '',
                    NomeComprovativo TEXT NOT NULL DEFAULT '',

                    Observacoes TEXT NOT NULL DEFAULT '',

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }

        private static void CriarTabelaSaudeMedicamentos(SqliteConnection connection)
        {
            // Periodicidade defaults to 'mensal' and Estado to 'ativo'; ProximaCompra is text and
            // empty when unset.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeMedicamentos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    Nome TEXT NOT NULL DEFAULT '',
                    Observacao TEXT NOT NULL DEFAULT '',

                    CustoPorCompra REAL NOT NULL DEFAULT 0,
                    Periodicidade TEXT NOT NULL DEFAULT 'mensal',
                    ProximaCompra TEXT NOT NULL DEFAULT '',

                    FarmaciaHabitual TEXT NOT NULL DEFAULT '',

                    Comparticipado INTEGER NOT NULL DEFAULT 0,
                    ValorComparticipado REAL NOT NULL DEFAULT 0,

                    Estado TEXT NOT NULL DEFAULT 'ativo',

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }

        private static void CriarTabelaSaudeTratamentos(SqliteConnection connection)
        {
            // Per-session figures (CustoPorSessao, SessoesPorMes) and totals (ValorTotalPrevisto,
            // ValorPago) are separate stored columns, and nothing in the schema ties one to the
            // other.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeTratamentos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    Nome TEXT NOT NULL DEFAULT '',
                    Tipo TEXT NOT NULL DEFAULT 'tratamento',
                    Entidade TEXT NOT NULL DEFAULT '',

                    DataInicio TEXT NOT NULL DEFAULT '',
                    DataFimPrevista TEXT NOT NULL DEFAULT '',

                    Frequencia TEXT NOT NULL DEFAULT '',
                    CustoPorSessao REAL NOT NULL DEFAULT 0,
                    SessoesPorMes INTEGER NOT NULL DEFAULT 0,

                    ValorTotalPrevisto REAL NOT NULL DEFAULT 0,
                    ValorPago REAL NOT NULL DEFAULT 0,

                    Estado TEXT NOT NULL DEFAULT 'ativo',
                    Observacoes TEXT NOT NULL DEFAULT '',

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }

        private static void CriarTabelaSaudeReembolsos(SqliteConnection connection)
        {
            // SaudeDespesaId is nullable, so a reimbursement row can exist with no linked expense.
            // Estado starts at 'por_enviar', and the four amounts and three dates are independent
            // columns defaulting to 0 and ''.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeReembolsos (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    SaudeDespesaId INTEGER NULL,

                    Entidade TEXT NOT NULL DEFAULT '',

                    ValorPago REAL NOT NULL DEFAULT 0,
                    ValorPedido REAL NOT NULL DEFAULT 0,
                    ValorPrevisto REAL NOT NULL DEFAULT 0,
                    ValorRecebido REAL NOT NULL DEFAULT 0,

                    DataEnvio TEXT NOT NULL DEFAULT '',
                    DataEsperada TEXT NOT NULL DEFAULT '',
                    DataRecebido TEXT NOT NULL DEFAULT '',

                    Estado TEXT NOT NULL DEFAULT 'por_enviar',

                    CaminhoComprovativo TEXT NOT NULL DEFAULT '',
                    NomeComprovativo TEXT NOT NULL DEFAULT '',

                    Observacoes TEXT NOT NULL DEFAULT '',

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }

        private static void CriarTabelaSaudeSeguros(SqliteConnection connection)
        {
            // Ativo defaults to 0, so an insurance row inserted without it is inactive;
            // PlafondUsado is stored, not computed from other tables.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeSeguros (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    Ativo INTEGER NOT NULL DEFAULT 0,
                    Seguradora TEXT NOT NULL DEFAULT '',

                    Mensalidade REAL NOT NULL DEFAULT 0,
                    DataRenovacao TEXT NOT NULL DEFAULT '',

                    PlafondAnual REAL NOT NULL DEFAULT 0,
                    PlafondUsado REAL NOT NULL DEFAULT 0,
                    Franquia REAL NOT NULL DEFAULT 0,
                    PercentagemReembolsoMedia REAL NOT NULL DEFAULT 0,

                    Observacoes TEXT NOT NULL DEFAULT '',

                    DataCriacao TEXT NOT NULL DEFAULT '',
                    DataUltimaEdicao TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }

        private static void CriarTabelaSaudeAlertasDispensados(SqliteConnection connection)
        {
            // Each row records one dismissed alert as TipoAlerta plus ReferenciaId for a user.
            // ReferenciaId defaults to 0, and no unique constraint stops the same dismissal from
            // being stored twice.
            string sql = @"
                CREATE TABLE IF NOT EXISTS SaudeAlertasDispensados (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL,

                    TipoAlerta TEXT NOT NULL DEFAULT '',
                    ReferenciaId INTEGER NOT NULL DEFAULT 0,
                    DataDispensa TEXT NOT NULL DEFAULT ''
                );
            ";

            Executar(connection, sql);
        }
    }
}
