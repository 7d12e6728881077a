/*
 * Stores one health-settings row per user in the SQLite table SaudeConfiguracao, and makes sure
 * the table and all of its columns exist before every read or write. ObterOuCriar looks up the
 * user's row; if there is none, it builds a default configuration, saves it through Guardar and
 * reads it back, so the caller always receives an object that carries the database Id. Guardar
 * inserts when Id is zero or negative and otherwise updates. Both statements share
 * PreencherParametros for their values. Flags are stored as 0/1 integers, amounts as invariant
 * "0.00" text and timestamps as "yyyy-MM-dd HH:mm:ss" text, and the Ler* helpers convert them
 * back, falling back to defaults when a value is missing or unreadable.
 */
using System;
using System.Globalization;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models.Saude;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services.Saude
{
    /// <summary>
    /// Stateless: each public method opens and disposes its own connection from
    /// DatabaseService.ConnectionString, so calls do not share a transaction.
    /// </summary>
    public static class SaudeConfiguracaoService
    {
        public static void GarantirTabela()
        {
            using var connection =
                new SqliteConnection(DatabaseService.ConnectionString);

            connection.Open();

            // Only the key columns are created here. Every other column goes through
            // GarantirColuna, so new and older databases end up with the same shape. The UNIQUE
            // constraint on UtilizadorId allows at most one row per user.
            using (var command = new SqliteCommand(@"
                CREATE TABLE IF NOT EXISTS SaudeConfiguracao
                (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UtilizadorId INTEGER NOT NULL UNIQUE
                );
            ", connection))
            {
                command.ExecuteNonQuery();
            }

            // These column defaults match the initial object built in ObterOuCriar and the
            // fallbacks passed to LerBool and LerInteiro (Simples; Despesas, Reembolsos and
            // BemEstar on; months 3). Keep all three places in step when a default changes.
            GarantirColuna(connection, "Perfil", "TEXT NOT NULL DEFAULT 'Simples'");
            GarantirColuna(connection, "MostrarDespesas", "INTEGER NOT NULL DEFAULT 1");
            GarantirColuna(connection, "MostrarMedicacao", "INTEGER NOT NULL DEFAULT 0");
            GarantirColuna(connection, "MostrarTratamentos", "INTEGER NOT NULL DEFAULT 0");
            GarantirColuna(connection, "MostrarSeguro", "INTEGER NOT NULL DEFAULT 0");
            GarantirColuna(connection, "MostrarReembolsos", "INTEGER NOT NULL DEFAULT 1");
            GarantirColuna(connection, "MostrarReserva", "INTEGER NOT NULL DEFAULT 0");
            GarantirColuna(connection, "MostrarBemEstar", "INTEGER NOT NULL DEFAULT 1");
            GarantirColuna(connection, "MostrarTransportes", "INTEGER NOT NULL DEFAULT 0");
            GarantirColuna(connection, "MostrarApoioCuidador", "INTEGER NOT NULL DEFAULT 0");
            // Amounts are TEXT columns holding invariant decimal strings. LerDecimal parses them
            // back, and a default of '0' reads as 0.
            GarantirColuna(connection, "ReservaObjetivo", "TEXT NOT NULL DEFAULT '0'");
            GarantirColuna(connection, "ReservaAtual", "TEXT NOT NULL DEFAULT '0'");
            GarantirColuna(connection, "ReservaMesesSeguranca", "INTEGER NOT NULL DEFAULT 3");
            GarantirColuna(connection, "OrcamentoMensalSaude", "TEXT NOT NULL DEFAULT '0'");
            // The date columns have no NOT NULL or default, so rows that existed before they were
            // added hold NULL. These rows read back as "", and the next Guardar fills DataCriacao.
            GarantirColuna(connection, "DataCriacao", "TEXT");
            GarantirColuna(connection, "DataUltimaEdicao", "TEXT");
        }

        private static void GarantirColuna(
            SqliteConnection connection,
            string nomeColuna,
            string definicao)
        {
            using var getColumnsCommand =
                new SqliteCommand("PRAGMA table_info(SaudeConfiguracao);", connection);

            using var reader =
                getColumnsCommand.ExecuteReader();

            while (reader.Read())
            {
                var colunaActual =
                    reader["name"]?.ToString() ?? "";

                if (string.Equals(
                    colunaActual,
                    nomeColuna,
                    StringComparison.OrdinalIgnoreCase))
                    return;
            }

            reader.Close();

            using var alterCommand =
                new SqliteCommand(
                    $"ALTER TABLE SaudeConfiguracao ADD COLUMN {nomeColuna} {definicao};",
                    connection);

            alterCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the user's stored configuration, or creates the default one when none exists. In
        /// both cases the returned object comes from LerConfiguracao.
        /// </summary>
        public static SaudeConfiguracao ObterOuCriar(int utilizadorId)
        {
            GarantirTabela();

            using var connection =
                new SqliteConnection(
                    DatabaseService.ConnectionString);

            connection.Open();

            // LIMIT 1 only restates what the UNIQUE constraint on UtilizadorId already guarantees.
            using (var command = new SqliteCommand(@"
                SELECT *
                FROM SaudeConfiguracao
                WHERE UtilizadorId = @UtilizadorId
                LIMIT 1;
            ", connection))
            {
                command.Parameters.AddWithValue(
                    "@UtilizadorId",
                    utilizadorId);

                using var reader = command.ExecuteReader();

                // The reader and command are disposed when this block ends, before the insert path
                // below opens its own connection through Guardar.
                if (reader.Read())
                {
                    return LerConfiguracao(reader);
                }
            }

            // Local time in invariant culture, so the digits and separators do not depend on the
            // machine's locale.
            var agora =
                DateTime.Now.ToString(
                    "yyyy-MM-dd HH:mm:ss",
                    CultureInfo.InvariantCulture);

            // Id is left at 0, which makes Guardar take the INSERT branch. Both timestamps are set
            // here, so Guardar keeps this DataCriacao.
            var configuracaoInicial =
                new SaudeConfiguracao
                {
                    UtilizadorId = utilizadorId,
                    Perfil = SaudePerfilUtilizador.Simples,
                    MostrarDespesas = true,
                    MostrarMedicacao = false,
                    MostrarTratamentos = false,
                    MostrarSeguro = false,
                    MostrarReembolsos = true,
                    MostrarReserva = false,
                    MostrarBemEstar = true,
                    MostrarTransportes = false,
                    MostrarApoioCuidador = false,
                    ReservaObjetivo = 0,
                    ReservaAtual = 0,
                    ReservaMesesSeguranca = 3,
                    OrcamentoMensalSaude = 0,
                    DataCriacao = agora,
                    DataUltimaEdicao = agora
                };

            // Guardar neither returns the new AUTOINCREMENT Id nor writes it back into the object.
            // The second ObterOuCriar call re-reads the row so the caller gets the real Id; on
            // that call the SELECT finds the row and returns at once.
            Guardar(configuracaoInicial);

            return ObterOuCriar(utilizadorId);
        }

        /// <summary>
        /// Changes the object it receives: it fills DataCriacao when blank and always stamps
        /// DataUltimaEdicao with the current time, before the SQL runs.
        /// </summary>
        public static void Guardar(
            SaudeConfiguracao configuracao)
        {
            GarantirTabela();

            using var connection =
                new SqliteConnection(
                    DatabaseService.ConnectionString);

            connection.Open();

            var agora =
                DateTime.Now.ToString(
                    "yyyy-MM-dd HH:mm:ss",
                    CultureInfo.InvariantCulture);

            // Keeps an existing creation date. Only a null, empty or whitespace value is replaced,
            // such as a row read back with a NULL date.
            if (string.IsNullOrWhiteSpace(
                configuracao.DataCriacao))
            {
                configuracao.DataCriacao = agora;
            }

            configuracao.DataUltimaEdicao = agora;

            // Id <= 0 means the row does not exist yet. A second insert for the same UtilizadorId
            // is rejected by the UNIQUE constraint.
            if (configuracao.Id <= 0)
            {
                using var insertCommand = new SqliteCommand(@"
                    INSERT INTO SaudeConfiguracao
                    (
                        UtilizadorId,
                        Perfil,
                        MostrarDespesas,
                        MostrarMedicacao,
                        MostrarTratamentos,
                        MostrarSeguro,
                        MostrarReembolsos,
                        MostrarReserva,
                        MostrarBemEstar,
                        MostrarTransportes,
                        MostrarApoioCuidador,
                        ReservaObjetivo,
                        ReservaAtual,
                        ReservaMesesSeguranca,
                        OrcamentoMensalSaude,
                        DataCriacao,
                        DataUltimaEdicao
                    )
                    VALUES
                    (
                        @UtilizadorId,
                        @Perfil,
                        @MostrarDespesas,
                        @MostrarMedicacao,
                        @MostrarTratamentos,
                        @MostrarSeguro,
                        @MostrarReembolsos,
                        @MostrarReserva,
                        @MostrarBemEstar,
                        @MostrarTransportes,
                        @MostrarApoioCuidador,
                        @ReservaObjetivo,
                        @ReservaAtual,
                        @ReservaMesesSeguranca,
                        @OrcamentoMensalSaude,
                        @DataCriacao,
                        @DataUltimaEdicao
                    );
                ", connection);

                PreencherParametros(insertCommand, configuracao);

                insertCommand.ExecuteNonQuery();

                return;
            }

            // The WHERE clause matches on both Id and UtilizadorId. An Id that belongs to another
            // user updates zero rows and reports no error. DataCriacao is rewritten with whatever
            // the object holds.
            using var updateCommand = new SqliteCommand(@"
                UPDATE SaudeConfiguracao
                SET
                    Perfil = @Perfil,
                    MostrarDespesas = @MostrarDespesas,
                    MostrarMedicacao = @MostrarMedicacao,
                    MostrarTratamentos = @MostrarTratamentos,
                    MostrarSeguro = @MostrarSeguro,
                    MostrarReembolsos = @MostrarReembolsos,
                    MostrarReserva = @MostrarReserva,
                    MostrarBemEstar = @MostrarBemEstar,
                    MostrarTransportes = @MostrarTransportes,
                    MostrarApoioCuidador = @MostrarApoioCuidador,
                    ReservaObjetivo = @ReservaObjetivo,
                    ReservaAtual = @ReservaAtual,
                    ReservaMesesSeguranca = @ReservaMesesSeguranca,
                    OrcamentoMensalSaude = @OrcamentoMensalSaude,
                    DataCriacao = @DataCriacao,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id
                  AND UtilizadorId = @UtilizadorId;
            ", connection);

            // @Id is added only here because PreencherParametros leaves it out; the INSERT has no
            // @Id.
            updateCommand.Parameters.AddWithValue(
                "@Id",
                configuracao.Id);

            PreencherParametros(updateCommand, configuracao);

            updateCommand.ExecuteNonQuery();
        }

        private static void PreencherParametros(
            SqliteCommand command,
            SaudeConfiguracao configuracao)
        {
            command.Parameters.AddWithValue(
                "@UtilizadorId",
                configuracao.UtilizadorId);

            // Saves the enum name, for example "Simples". LerPerfil accepts either a name or a
            // number when reading.
            command.Parameters.AddWithValue(
                "@Perfil",
                configuracao.Perfil.ToString());

            // Flags become 1 or 0, and LerBool treats only 1 as true.
            command.Parameters.AddWithValue(
                "@MostrarDespesas",
                configuracao.MostrarDespesas ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarMedicacao",
                configuracao.MostrarMedicacao ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarTratamentos",
                configuracao.MostrarTratamentos ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarSeguro",
                configuracao.MostrarSeguro ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarReembolsos",
                configuracao.MostrarReembolsos ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarReserva",
                configuracao.MostrarReserva ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarBemEstar",
                configuracao.MostrarBemEstar ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarTransportes",
                configuracao.MostrarTransportes ? 1 : 0);

            command.Parameters.AddWithValue(
                "@MostrarApoioCuidador",
                configuracao.MostrarApoioCuidador ? 1 : 0);

            // "0.00" always writes two decimals with a point and no group separator, whatever the
            // locale. For example, 1234.5 becomes "1234.50" and 0.129 becomes "0.13", so values
            // with more decimals lose precision on save.
            command.Parameters.AddWithValue(
                "@ReservaObjetivo",
                configuracao.ReservaObjetivo.ToString(
                    "0.00",
                    CultureInfo.InvariantCulture));

            command.Parameters.AddWithValue(
                "@ReservaAtual",
                configuracao.ReservaAtual.ToString(
                    "0.00",
                    CultureInfo.InvariantCulture));

            command.Parameters.AddWithValue(
                "@ReservaMesesSeguranca",
                configuracao.ReservaMesesSeguranca);

            command.Parameters.AddWithValue(
                "@OrcamentoMensalSaude",
                configuracao.OrcamentoMensalSaude.ToString(
                    "0.00",
                    CultureInfo.InvariantCulture));

            // Null dates are bound as empty strings. LerConfiguracao also turns NULL into "", so
            // both read back the same way.
            command.Parameters.AddWithValue(
                "@DataCriacao",
                configuracao.DataCriacao ?? "");

            command.Parameters.AddWithValue(
                "@DataUltimaEdicao",
                configuracao.DataUltimaEdicao ?? "");
        }

        /// <summary>
        /// Maps one result row by column name, so the SELECT * column order does not matter. Id and
        /// UtilizadorId go through Convert.ToInt32 because SQLite returns its integers as 64-bit
        /// values. Each flag passes the same default as its column definition.
        /// </summary>
        private static SaudeConfiguracao LerConfiguracao(
            SqliteDataReader reader)
        {
            return new SaudeConfiguracao
            {
                Id = Convert.ToInt32(reader["Id"]),
                UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),

                Perfil = LerPerfil(
                    reader["Perfil"]?.ToString()),

                MostrarDespesas = LerBool(
                    reader,
                    "MostrarDespesas",
                    true),

                MostrarMedicacao = LerBool(
                    reader,
                    "MostrarMedicacao",
                    false),

                MostrarTratamentos = LerBool(
                    reader,
                    "MostrarTratamentos",
                    false),

                MostrarSeguro = LerBool(
                    reader,
                    "MostrarSeguro",
                    false),

                MostrarReembolsos = LerBool(
                    reader,
                    "MostrarReembolsos",
                    true),

                MostrarReserva = LerBool(
                    reader,
                    "MostrarReserva",
                    false),

                MostrarBemEstar = LerBool(
                    reader,
                    "MostrarBemEstar",
                    true),

                MostrarTransportes = LerBool(
                    reader,
                    "MostrarTransportes",
                    false),

                MostrarApoioCuidador = LerBool(
                    reader,
                    "MostrarApoioCuidador",
                    false),

                ReservaObjetivo = LerDecimal(
                    reader,
                    "ReservaObjetivo"),

                ReservaAtual = LerDecimal(
                    reader,
                    "ReservaAtual"),

                ReservaMesesSeguranca = LerInteiro(
                    reader,
                    "ReservaMesesSeguranca",
                    3),

                OrcamentoMensalSaude = LerDecimal(
                    reader,
                    "OrcamentoMensalSaude"),

                DataCriacao =
                    reader["DataCriacao"]?.ToString() ?? "",

                DataUltimaEdicao =
                    reader["DataUltimaEdicao"]?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Tries, in order: blank text gives Simples; an integer defined in the enum is used as
        /// that value; then a case-insensitive enum name; then the fixed lowercase names below. Any
        /// text still unmatched falls back to Simples.
        /// </summary>
        private static SaudePerfilUtilizador LerPerfil(
            string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return SaudePerfilUtilizador.Simples;

            // Trimming first lets " Intensivo " match in the checks below.
            texto = texto.Trim();

            // Supports rows that stored the enum's numeric value. A number not defined in the enum
            // skips this branch.
            if (int.TryParse(texto, out var valorNumerico) &&
                Enum.IsDefined(
                    typeof(SaudePerfilUtilizador),
                    valorNumerico))
            {
                return (SaudePerfilUtilizador)valorNumerico;
            }

            if (Enum.TryParse<SaudePerfilUtilizador>(
                texto,
                ignoreCase: true,
                out var perfil))
            {
                return perfil;
            }

            // Last chance after the enum parse. Any other text, such as "basico", becomes Simples
            // rather than failing.
            return texto.ToLowerInvariant()
                switch
            {
                "simples" =>
                    SaudePerfilUtilizador.Simples,

                "recorrente" =>
                    SaudePerfilUtilizador.Recorrente,

                "intensivo" =>
                    SaudePerfilUtilizador.Intensivo,

                "personalizado" =>
                    SaudePerfilUtilizador.Personalizado,

                _ =>
                    SaudePerfilUtilizador.Simples
            };
        }

        /// <summary>
        /// Reads a 0/1 flag. Null, DBNull, text that is neither an integer nor a bool, and any
        /// exception from the reader (for example a missing column) all return padrao.
        /// </summary>
        private static bool LerBool(
            SqliteDataReader reader,
            string coluna,
            bool padrao)
        {
            try
            {
                var valor = reader[coluna];

                if (valor == null || valor == DBNull.Value)
                    return padrao;

                if (int.TryParse(
                    valor.ToString(),
                    out var numero))
                {
                    // Only exactly 1 is true. For example, "1" gives true, while "0", "2" and "-1"
                    // all give false, even though they parse as integers.
                    return numero == 1;
                }

                // Accepts "True"/"false" text in any case, as bool.TryParse does, for values not
                // stored as integers.
                if (bool.TryParse(
                    valor.ToString(),
                    out var boolean))
                {
                    return boolean;
                }

                return padrao;
            }
            catch
            {
                return padrao;
            }
        }

        /// <summary>
        /// Reads an amount stored as text, returning 0 when the column is NULL, unparsable or
        /// unreadable. DBNull turns into "", which fails both parses below.
        /// </summary>
        private static decimal LerDecimal(
            SqliteDataReader reader,
            string coluna)
        {
            try
            {
                var texto =
                    reader[coluna]?.ToString() ?? "";

                // The invariant culture is tried first because PreencherParametros writes
                // invariant text. "1234.50" therefore reads as 1234.50 on any machine.
                // NumberStyles.Any also allows signs, whitespace and currency symbols.
                if (decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out var valorInvariant))
                {
                    return valorInvariant;
                }

                // Current culture is only a second chance for text that the invariant parse
                // rejects.
                if (decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    CultureInfo.CurrentCulture,
                    out var valorCultura))
                {
                    return valorCultura;
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads an integer column, returning padrao on NULL (read as "") or on text such as "3.5"
        /// that is not a plain integer. It also returns padrao when the reader throws.
        /// </summary>
        private static int LerInteiro(
            SqliteDataReader reader,
            string coluna,
            int padrao)
        {
            try
            {
                if (int.TryParse(
                    reader[coluna]?.ToString() ?? "",
                    out var valor))
                {
                    return valor;
                }

                return padrao;
            }
            catch
            {
                return padrao;
            }
        }
    }
}
