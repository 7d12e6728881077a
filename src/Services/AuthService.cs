/*
 * Manages the user accounts kept in the SQLite Utilizadores table: registration, login, profile
 * edits, password and recovery-PIN changes, password recovery with or without a PIN,
 * tutorial-version preferences, and wiping a user's financial records. Each method that touches
 * the database opens its own connection from DatabaseService.ConnectionString and disposes it on
 * return, so the database is the only state shared between calls. Emails go through
 * NormalizarEmail before every lookup and are matched against the lower-cased stored column.
 * Passwords and PINs are written as BCrypt hashes and checked with BCrypt.Verify. The PIN path
 * keeps a failure counter and a lock time in the same row.
 */
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using System;
using System.Linq;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// Static and stateless. Every method can be called in any order, because nothing is cached
    /// between calls.
    /// </summary>
    public static class AuthService
    {
        /// <summary>
        /// Address that no account may use. EmailReservado compares against it after normalising,
        /// so case and surrounding spaces do not matter. RecuperarPasswordComPin and
        /// RecuperarContaAntigaSemPin use this constant. CriarUtilizador and AtualizarUtilizador
        /// ask AdminService instead.
        /// </summary>
        private const string EmailAdminReservado = "admin@contas.example";

        // =========================
        // EXISTE UTILIZADOR
        // =========================
        public static bool ExisteUtilizador()
        {
            // Counts every row in Utilizadores with no filter, so a single account of any kind
            // makes the result true.
            using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
            conexao.Open();

            string sql = "SELECT COUNT(*) FROM Utilizadores";

            using var comando = new SqliteCommand(sql, conexao);
            // SQLite hands COUNT(*) back as a boxed 64-bit integer, so it must be unboxed as long.
            // Unboxing it straight to int would throw InvalidCastException.
            long total = (long)comando.ExecuteScalar()!;

            return total > 0;
        }

        // =========================
        // UTILIDADES EMAIL
        // =========================
        private static string NormalizarEmail(string email)
        {
            return (email ?? "").Trim().ToLowerInvariant();
        }

        private static bool EmailReservado(string email)
        {
            // Normalises first, so a padded or upper-case form of the reserved address is still
            // caught.
            email = NormalizarEmail(email);
            return string.Equals(email, EmailAdminReservado, StringComparison.OrdinalIgnoreCase);
        }

        // =========================
        // CRIAR UTILIZADOR
        // =========================
        public static bool CriarUtilizador(
            string nome,
            string email,
            string password,
            string pais,
            string moedaPrincipal,
            int diaInicioCiclo,
            string idioma,
            string pinRecuperacao)
        {
            // Normalising before the emptiness check means null, "" and all-space input all fail
            // here in the same way.
            email = NormalizarEmail(email);

            if (string.IsNullOrWhiteSpace(email))
                return false;

            // The checks run in a fixed order and every failure returns a bare false. The caller
            // cannot tell which rule rejected the input.
            if (AdminService.EmailReservado(email))
                return false;

            // The password needs at least 6 characters and cannot be all whitespace. For example,
            // "abc12" (5 characters) is rejected, while "abc123" passes.
            if (string.IsNullOrWhiteSpace(password) || password.Length < 6)
                return false;

            if (EmailJaExiste(email))
                return false;

            // The PIN must be 4 to 6 characters, all digits. For example, "0412" and "123456"
            // pass, "123" and "1234567" fail on length, and "12a4" fails the digit test.
            if (string.IsNullOrWhiteSpace(pinRecuperacao) ||
                pinRecuperacao.Length < 4 ||
                pinRecuperacao.Length > 6 ||
                !pinRecuperacao.All(char.IsDigit))
            {
                return false;
            }

            // Both secrets are hashed before the connection opens. Each HashPassword call adds a
            // random salt, so the same PIN hashed twice gives different strings and can only be
            // compared through Verify.
            string passwordHash = BCrypt.Net.BCrypt.HashPassword(password);
            string pinHash = BCrypt.Net.BCrypt.HashPassword(pinRecuperacao);

            using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
            conexao.Open();

            string sql = @"
                INSERT INTO Utilizadores
                (
                    Nome,
                    Email,
                    PasswordHash,
                    Pais,
                    MoedaPrincipal,
                    DiaInicioCiclo,
                    Idioma,
                    DataCriacao,
                    TemMbWay,
                    MbWayCartaoId,
                    PinRecuperacaoHash,
                    TentativasPinRecuperacao,
                    BloqueioPinRecuperacaoAte
                )
                VALUES
                (
                    @Nome,
                    @Email,
                    @PasswordHash,
                    @Pais,
                    @MoedaPrincipal,
                    @DiaInicioCiclo,
                    @Idioma,
                    @DataCriacao,
                    @TemMbWay,
                    @MbWayCartaoId,
                    @PinRecuperacaoHash,
                    @TentativasPinRecuperacao,
                    @BloqueioPinRecuperacaoAte
                )
            ";

            using var comando = new SqliteCommand(sql, conexao);
            comando.Parameters.AddWithValue("@Nome", nome);
            comando.Parameters.AddWithValue("@Email", email);
            comando.Parameters.AddWithValue("@PasswordHash", passwordHash);
            comando.Parameters.AddWithValue("@Pais", pais);
            comando.Parameters.AddWithValue("@MoedaPrincipal", moedaPrincipal);
            comando.Parameters.AddWithValue("@DiaInicioCiclo", diaInicioCiclo);
            comando.Parameters.AddWithValue("@Idioma", idioma);
            // The creation time is stored as local-time text in a fixed sortable format, not as a
            // DateTime value.
            comando.Parameters.AddWithValue("@DataCriacao", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // A new account starts with no MB Way card, zero PIN failures and no lock. These are
            // the values RecuperarPasswordComPin reads on its first attempt.
            comando.Parameters.AddWithValue("@TemMbWay", 0);
            comando.Parameters.AddWithValue("@MbWayCartaoId", DBNull.Value);

            comando.Parameters.AddWithValue("@PinRecuperacaoHash", pinHash);
            comando.Parameters.AddWithValue("@TentativasPinRecuperacao", 0);
            comando.Parameters.AddWithValue("@BloqueioPinRecuperacaoAte", DBNull.Value);

            // An exception from the insert, such as a constraint failure, propagates to the
            // caller. A false result only ever comes from the checks above.
            comando.ExecuteNonQuery();

            return true;
        }

        // =========================
        // VALIDAR LOGIN
        // =========================
        public static Utilizador? ValidarLogin(string email, string password)
        {
            // The lookup uses the normalised email, and the query lower-cases the stored column to
            // match it.
            email = NormalizarEmail(email);

            using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
            conexao.Open();

            string sql = @"
                SELECT
                    Id,
                    Nome,
                    Email,
                    PasswordHash,
                    Pais,
                    MoedaPrincipal,
                    DiaInicioCiclo,
                    Idioma,
                    DataCriacao,
                    ObjetivoPoupancaMensal,
                    TemMbWay,
                    MbWayCartaoId,
                    MostrarTutorialInicial
                FROM Utilizadores
                WHERE LOWER(Email) = @Email
            ";

            using var comando = new SqliteCommand(sql, conexao);
            comando.Parameters.AddWithValue("@Email", email);

            using var reader = comando.ExecuteReader();

            // An unknown email and a wrong password both end in null, so the caller sees one kind
            // of failure for both.
            if (!reader.Read())
                return null;

            // The stored hash is read before verification. A NULL or missing column yields an
            // empty string.
            string passwordHashGuardado = ObterTexto(reader, "PasswordHash");

            // With enhancedEntropy set to false, this checks the plain bcrypt hash produced by
            // HashPassword, which is how every write in this class stores passwords.
            bool passwordCorreta = BCrypt.Net.BCrypt.Verify(
                password,
                passwordHashGuardado,
                false,
                BCrypt.Net.HashType.SHA384
            );

            if (!passwordCorreta)
                return null;

            // The helpers fill in defaults when a column is NULL or absent: DiaInicioCiclo 25,
            // Idioma "pt-PT", ObjetivoPoupancaMensal "0", and MostrarTutorialInicial 1, which
            // makes the flag true. PasswordHash reuses the string already read, so no second read
            // is needed.
            return new Utilizador
            {
                Id = ObterInt(reader, "Id"),
                Nome = ObterTexto(reader, "Nome"),
                Email = ObterTexto(reader, "Email"),
                PasswordHash = passwordHashGuardado,
                Pais = ObterTexto(reader, "Pais"),
                MoedaPrincipal = ObterTexto(reader, "MoedaPrincipal"),
                DiaInicioCiclo = ObterInt(reader, "DiaInicioCiclo", 25),
                Idioma = ObterTexto(reader, "Idioma", "pt-PT"),
                DataCriacao = ObterTexto(reader, "DataCriacao"),
                ObjetivoPoupancaMensal = ObterTexto(reader, "ObjetivoPoupancaMensal", "0"),
                TemMbWay = ObterBool(reader, "TemMbWay", false),
                MbWayCartaoId = ObterNullableInt(reader, "MbWayCartaoId"),
                MostrarTutorialInicial = ObterInt(reader, "MostrarTutorialInicial", 1) == 1
            };
        }

        // =========================
        // HELPERS SEGUROS
        // =========================
        private static string ObterTexto(SqliteDataReader reader, string nomeColuna, string valorDefault = "")
        {
            // Finds the column by name. A missing or NULL column returns the given default. Any
            // other value is turned into text with ToString, so an integer 150 stored in a text
            // field comes back as "150".
            int indice = TentarObterOrdinal(reader, nomeColuna);

            if (indice < 0 || reader.IsDBNull(indice))
                return valorDefault;

            return reader.GetValue(indice)?.ToString() ?? valorDefault;
        }

        private static int ObterInt(SqliteDataReader reader, string nomeColuna, int valorDefault = 0)
        {
            // Convert.ToInt32 accepts the long that SQLite returns for integers. It throws
            // OverflowException for values outside the int range, and it also parses numeric text
            // such as "12".
            int indice = TentarObterOrdinal(reader, nomeColuna);

            if (indice < 0 || reader.IsDBNull(indice))
                return valorDefault;

            return Convert.ToInt32(reader.GetValue(indice));
        }

        private static int? ObterNullableInt(SqliteDataReader reader, string nomeColuna)
        {
            // Returns null instead of a default, so "no card linked" stays distinct from a card id
            // of 0.
            int indice = TentarObterOrdinal(reader, nomeColuna);

            if (indice < 0 || reader.IsDBNull(indice))
                return null;

            return Convert.ToInt32(reader.GetValue(indice));
        }

        private static bool ObterBool(SqliteDataReader reader, string nomeColuna, bool valorDefault = false)
        {
            // Only a stored value of exactly 1 gives true. Any other number, such as 0, 2 or -1,
            // gives false.
            int indice = TentarObterOrdinal(reader, nomeColuna);

            if (indice < 0 || reader.IsDBNull(indice))
                return valorDefault;

            return Convert.ToInt32(reader.GetValue(indice)) == 1;
        }

        private static int TentarObterOrdinal(SqliteDataReader reader, string nomeColuna)
        {
            // A linear, case-insensitive scan over the result columns. It returns -1 when the name
            // is absent, and the Obter helpers treat -1 like NULL, so a column left out of a
            // SELECT produces the default instead of failing.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(nomeColuna, StringComparison.OrdinalIgnoreCase))
                    return i;
            }

            return -1;
        }

        // =========================
        // EXISTE EMAIL
        // =========================
        public static bool EmailJaExiste(string email)
        {
            // Normalises here too, so callers may pass raw input.
            email = NormalizarEmail(email);

            using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
            conexao.Open();

            // The parameter is already lower-case and trimmed. The stored side is only lower-cased
            // here, so a stored email with stray spaces would not match.
            string sql = "SELECT COUNT(*) FROM Utilizadores WHERE LOWER(Email) = @Email";

            using var comando = new SqliteCommand(sql, conexao);
            comando.Parameters.AddWithValue("@Email", email);

            long total = (long)comando.ExecuteScalar()!;
            return total > 0;
        }

        // =========================
        // OBTER UTILIZADOR POR EMAIL
        // =========================
        public static Utilizador? ObterUtilizadorPorEmail(string email)
        {
            // Returns the first matching row or null, and does not check any password.
            email = NormalizarEmail(email);

            using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
            conexao.Open();

            string sql = @"
                SELECT
                    Id,
                    Nome,
                    Email,
                    PasswordHash,
                    Pais,
                    MoedaPrincipal,
                    DiaInicioCiclo,
                    ObjetivoPoupancaMensal,
                    Idioma,
                    DataCriacao,
                    TemMbWay,
                    MbWayCartaoId,
                    MostrarTutorialInicial
                FROM Utilizadores
                WHERE LOWER(Email) = @Email
                LIMIT 1
            ";

            using var comando = new SqliteCommand(sql, conexao);
            comando.Parameters.AddWithValue("@Email", email);

            using var reader = comando.ExecuteReader();

            if (!reader.Read())
                return null;

            // MoedaPrincipal defaults to "EUR" here. Idioma and MostrarTutorialInicial are read
            // through the indexer, which needs both columns in the SELECT. A NULL
            // MostrarTutorialInicial gives false.
            return new Utilizador
            {
                Id = ObterInt(reader, "Id"),
                Nome = ObterTexto(reader, "Nome"),
                Email = ObterTexto(reader, "Email"),
                PasswordHash = ObterTexto(reader, "PasswordHash"),
                Pais = ObterTexto(reader, "Pais"),
                MoedaPrincipal = ObterTexto(reader, "MoedaPrincipal", "EUR"),
                DiaInicioCiclo = ObterInt(reader, "DiaInicioCiclo", 25),
                Idioma = reader["Idioma"]?.ToString() ?? "pt-PT",
                DataCriacao = ObterTexto(reader, "DataCriacao"),
                ObjetivoPoupancaMensal = ObterTexto(reader, "ObjetivoPoupancaMensal", "0"),
                TemMbWay = ObterBool(reader, "TemMbWay", false),
                MbWayCartaoId = ObterNullableInt(reader, "MbWayCartaoId"),
                MostrarTutorialInicial =
                    reader["MostrarTutorialInicial"] != DBNull.Value &&
                    Convert.ToInt32(reader["MostrarTutorialInicial"]) == 1
            };
        }

        // =========================
        // ATUALIZAR UTILIZADOR
        // =========================
        public static bool AtualizarUtilizador(Utilizador utilizador, out string mensagem)
        {
            // Assigns the out parameter first, as C# requires it to be set on every return path.
            mensagem = "";
            // Writes the normalised email back into the caller's object, so the change is visible
            // to the caller even when the update is refused.
            utilizador.Email = NormalizarEmail(utilizador.Email);

            // The reserved check runs before the emptiness check. An empty email still reaches the
            // second message, because it cannot equal the reserved address.
            if (AdminService.EmailReservado(utilizador.Email))
            {
                mensagem = "Este email não pode ser usado.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(utilizador.Email))
            {
                mensagem = "O email é obrigatório.";
                return false;
            }

            using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
            conexao.Open();

            // Verificar se existe outro utilizador com o mesmo email
            string sqlVerificar = @"
                SELECT COUNT(*)
                FROM Utilizadores
                WHERE LOWER(Email) = @Email
                  AND Id <> @Id
            ";

            using (var comandoVerificar = new SqliteCommand(sqlVerificar, conexao))
            {
                comandoVerificar.Parameters.AddWithValue("@Email", utilizador.Email);
                comandoVerificar.Parameters.AddWithValue("@Id", utilizador.Id);

                long existe = (long)comandoVerificar.ExecuteScalar()!;

                if (existe > 0)
                {
                    mensagem = "Já existe outra conta com esse email.";
                    return false;
                }
            }

            // Changes profile fields only. PasswordHash, the PIN columns and DataCriacao are left
            // untouched, because AtualizarPassword and the PIN methods handle those.
            string sql = @"
                UPDATE Utilizadores
                SET Nome = @Nome,
                    Email = @Email,
                    Pais = @Pais,
                    MoedaPrincipal = @MoedaPrincipal,
                    DiaInicioCiclo = @DiaInicioCiclo,
                    Idioma = @Idioma,
                    ObjetivoPoupancaMensal = @ObjetivoPoupancaMensal,
                    TemMbWay = @TemMbWay,
                    MbWayCartaoId = @MbWayCartaoId,
                    MostrarTutorialInicial = @MostrarTutorialInicial
                WHERE Id = @Id
            ";

            using var comando = new SqliteCommand(sql, conexao);
            comando.Parameters.AddWithValue("@Id", utilizador.Id);
            comando.Parameters.AddWithValue("@Nome", utilizador.Nome);
            comando.Parameters.AddWithValue("@Email", utilizador.Email);
            comando.Parameters.AddWithValue("@Pais", utilizador.Pais);
            comando.Parameters.AddWithValue("@MoedaPrincipal", utilizador.MoedaPrincipal);
            comando.Parameters.AddWithValue("@DiaInicioCiclo", utilizador.DiaInicioCiclo);
            // A null language or savings goal falls back to the same defaults the read paths use,
            // so the columns never receive NULL from this method.
            comando.Parameters.AddWithValue("@Idioma", utilizador.Idioma ?? "pt-PT");
            comando.Parameters.AddWithValue("@ObjetivoPoupancaMensal", utilizador.ObjetivoPoupancaMensal ?? "0");
            // The boolean flags are stored as integers 1 and 0, the form that ObterBool and the
            // MostrarTutorialInicial mapping read back.
            comando.Parameters.AddWithValue("@TemMbWay", utilizador.TemMbWay == true ? 1 : 0);
            // The cast to object lets ?? choose DBNull.Value, so a null card id is written as SQL
            // NULL instead of causing an unset-parameter error.
            comando.Parameters.AddWithValue("@MbWayCartaoId", (object?)utilizador.MbWayCartaoId ?? DBNull.Value);
            comando.Parameters.AddWithValue("@MostrarTutorialInicial", utilizador.MostrarTutorialInicial == true ? 1 : 0);

            comando.ExecuteNonQuery();

            mensagem = "Utilizador atualizado com sucesso.";
            return true;
        }

        // ==============================
        // ATUALIZAR PASSWORD
        // ==============================
        public static void AtualizarPassword(int utilizadorId, string novaPassword)
        {
            // Encriptar a password com BCrypt
            string novoHash = BCrypt.Net.BCrypt.HashPassword(novaPassword);

            // Hashes and stores whatever password it is given, with no length check. PIN failure
            // counters and locks are left as they are. An Id with no row updates nothing and
            // raises no error.
            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                string sql = @"
                    UPDATE Utilizadores
                    SET PasswordHash = @PasswordHash
                    WHERE Id = @Id
                ";

                using (var comando = new SqliteCommand(sql, conexao))
                {
                    comando.Parameters.AddWithValue("@Id", utilizadorId);
                    comando.Parameters.AddWithValue("@PasswordHash", novoHash);

                    comando.ExecuteNonQuery();
                }
            }
        }

        // ========================================
        // RECUPERAR PASSWORD USANDO PIN
        // ========================================
        public static bool RecuperarPasswordComPin(
            string email,
            string pin,
            string novaPassword,
            out string mensagem)
        {
            mensagem = "";
            // Every check up to the database lookup happens before the connection opens, so a
            // missing PIN or a short password never counts as a failed attempt.
            email = NormalizarEmail(email);

            if (string.IsNullOrWhiteSpace(email))
            {
                mensagem = "O email é obrigatório.";
                return false;
            }

            // Uses the private EmailReservado helper. The email is already normalised, so
            // normalising again inside it has no further effect.
            if (EmailReservado(email))
            {
                mensagem = "Este email não pode ser usado.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(pin))
            {
                mensagem = "O PIN de recuperação é obrigatório.";
                return false;
            }

            // Same rule as registration: at least 6 characters, and not all whitespace.
            if (string.IsNullOrWhiteSpace(novaPassword) || novaPassword.Length < 6)
            {
                mensagem = "A nova palavra-passe deve ter pelo menos 6 caracteres.";
                return false;
            }

            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                // Buscar utilizador
                string sqlBuscar = @"
                    SELECT 
                        Id,
                        PinRecuperacaoHash,
                        TentativasPinRecuperacao,
                        BloqueioPinRecuperacaoAte
                    FROM Utilizadores
                    WHERE LOWER(Email) = @Email
                    LIMIT 1
                ";

                using (var comandoBuscar = new SqliteCommand(sqlBuscar, conexao))
                {
                    comandoBuscar.Parameters.AddWithValue("@Email", email);

                    using (var reader = comandoBuscar.ExecuteReader())
                    {
                        // The early return inside the using blocks still disposes the reader and
                        // the connection.
                        if (!reader.Read())
                        {
                            mensagem = "Não existe nenhuma conta com esse email.";
                            return false;
                        }

                        int utilizadorId = Convert.ToInt32(reader["Id"]);
                        // A NULL column comes through as DBNull, whose ToString gives "". The
                        // blank-hash check further down therefore catches both NULL and empty
                        // values.
                        string pinHashGuardado = reader["PinRecuperacaoHash"]?.ToString() ?? "";
                        // A NULL counter is read as 0, so rows without this column filled behave
                        // as if no attempt had failed.
                        int tentativas = reader["TentativasPinRecuperacao"] == DBNull.Value
                            ? 0
                            : Convert.ToInt32(reader["TentativasPinRecuperacao"]);

                        // The lock time is stored as text. As with the hash, NULL becomes "".
                        string bloqueioTexto = reader["BloqueioPinRecuperacaoAte"]?.ToString() ?? "";

                        // Verificar bloqueio
                        if (!string.IsNullOrWhiteSpace(bloqueioTexto))
                        {
                            // A lock counts only when its text parses and lies in the future.
                            // Unparseable or expired text is ignored, and the attempt goes on to
                            // the PIN check. The lock is checked before the PIN, so even a correct
                            // PIN is refused while a lock is active.
                            if (DateTime.TryParse(bloqueioTexto, out DateTime bloqueioAte) && DateTime.Now < bloqueioAte)
                            {
                                // Rounds up and never goes below 1. For example, 14.2 minutes left
                                // shows 15, and 20 seconds left shows 1 instead of 0.
                                int minutosRestantes = Math.Max(
                                    1,
                                    (int)Math.Ceiling((bloqueioAte - DateTime.Now).TotalMinutes)
                                );

                                mensagem = $"A recuperação está bloqueada. Tenta novamente dentro de {minutosRestantes} minuto(s).";
                                return false;
                            }
                        }

                        // Verificar se tem PIN configurado
                        if (string.IsNullOrWhiteSpace(pinHashGuardado))
                        {
                            mensagem = "Esta conta ainda não tem PIN de recuperação configurado.";
                            return false;
                        }

                        // Verificar PIN
                        bool pinCorreto = BCrypt.Net.BCrypt.Verify(
                            pin,
                            pinHashGuardado,
                            false,
                            BCrypt.Net.HashType.SHA384
                        );

                        // Fecha o reader antes do UPDATE
                        reader.Close();

                        // A wrong PIN only updates the counters; the password stays as it was.
                        if (!pinCorreto)
                        {
                            // The counter read from the row goes up by one. Three stored failures
                            // plus this one makes 4.
                            tentativas++;

                            DateTime? bloqueio = null;
                            // Five failures in a row trigger the lock. For example, 4 stored plus
                            // this failure makes 5, so the lock is set to now plus 15 minutes and
                            // the counter resets to 0. After the lock expires, the user gets a
                            // fresh set of five tries.
                            if (tentativas >= 5)
                            {
                                bloqueio = DateTime.Now.AddMinutes(15);
                                tentativas = 0;
                            }

                            // Writes both columns each time. When no new lock is set, @Bloqueio is
                            // NULL, which also clears any expired lock text left in the row.
                            string sqlErro = @"
                                UPDATE Utilizadores
                                SET TentativasPinRecuperacao = @Tentativas,
                                    BloqueioPinRecuperacaoAte = @Bloqueio
                                WHERE Id = @Id
                            ";

                            using (var comandoErro = new SqliteCommand(sqlErro, conexao))
                            {
                                comandoErro.Parameters.AddWithValue("@Id", utilizadorId);
                                comandoErro.Parameters.AddWithValue("@Tentativas", tentativas);
                                // Uses the same text format as DataCriacao, so the
                                // DateTime.TryParse above can read the lock time back on the next
                                // attempt.
                                comandoErro.Parameters.AddWithValue(
                                    "@Bloqueio",
                                    bloqueio.HasValue
                                        ? bloqueio.Value.ToString("yyyy-MM-dd HH:mm:ss")
                                        : (object)DBNull.Value
                                );

                                comandoErro.ExecuteNonQuery();
                            }

                            if (bloqueio.HasValue)
                            {
                                mensagem = "PIN incorreto. A recuperação foi bloqueada durante 15 minutos.";
                            }
                            else
                            {
                                // Shows how many tries remain before the lock. For example, 2
                                // failures so far gives "Tentativas restantes: 3".
                                int restantes = 5 - tentativas;
                                mensagem = $"PIN incorreto. Tentativas restantes: {restantes}.";
                            }

                            return false;
                        }

                        // PIN correto: atualizar password
                        string novaPasswordHash = BCrypt.Net.BCrypt.HashPassword(novaPassword);

                        // On success, the new password hash, a zero counter and a cleared lock are
                        // written in one statement, so a later failure starts counting from
                        // scratch.
                        string sqlPassword = @"
                            UPDATE Utilizadores
                            SET PasswordHash = @PasswordHash,
                                TentativasPinRecuperacao = 0,
                                BloqueioPinRecuperacaoAte = NULL
                            WHERE Id = @Id
                        ";

                        using (var comandoPassword = new SqliteCommand(sqlPassword, conexao))
                        {
                            comandoPassword.Parameters.AddWithValue("@Id", utilizadorId);
                            comandoPassword.Parameters.AddWithValue("@PasswordHash", novaPasswordHash);
                            comandoPassword.ExecuteNonQuery();
                        }

                        mensagem = "Palavra-passe alterada com sucesso.";
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// True only when a row exists and its PIN hash is not blank. A missing user and a NULL
        /// column both give false.
        /// </summary>
        public static bool UtilizadorTemPinRecuperacao(int utilizadorId)
        {
            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                string sql = @"
                SELECT PinRecuperacaoHash
                FROM Utilizadores
                WHERE Id = @Id
                LIMIT 1
            ";

                using (var comando = new SqliteCommand(sql, conexao))
                {
                    comando.Parameters.AddWithValue("@Id", utilizadorId);

                    // ExecuteScalar returns null when no row matches and DBNull.Value when the
                    // column is NULL. The check below handles both.
                    object? resultado = comando.ExecuteScalar();

                    if (resultado == null || resultado == DBNull.Value)
                        return false;

                    return !string.IsNullOrWhiteSpace(resultado.ToString());
                }
            }
        }

        /// <summary>
        /// Lets a signed-in user set a new PIN by proving the current password. Unlike
        /// RecuperarPasswordComPin, this path does not read or update the failure counter before
        /// the check.
        /// </summary>
        public static bool AlterarPinRecuperacao(int utilizadorId, string passwordAtual, string novoPin, out string mensagem)
        {
            mensagem = "";

            // Trim is called before any check, so neither argument may be null. The password is
            // trimmed before Verify, so it only matches a password that was hashed without leading
            // or trailing spaces.
            passwordAtual = passwordAtual.Trim();
            novoPin = novoPin.Trim();

            if (string.IsNullOrWhiteSpace(passwordAtual))
            {
                mensagem = "Introduz a tua palavra-passe atual.";
                return false;
            }

            // Same PIN rule as registration: 4 to 6 characters, all digits. For example, "98765"
            // passes.
            if (string.IsNullOrWhiteSpace(novoPin) ||
                novoPin.Length < 4 ||
                novoPin.Length > 6 ||
                !novoPin.All(char.IsDigit))
            {
                mensagem = "O PIN deve ter entre 4 e 6 dígitos.";
                return false;
            }

            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                string sqlBuscar = @"
                SELECT PasswordHash
                FROM Utilizadores
                WHERE Id = @Id
                LIMIT 1
            ";

                using (var comandoBuscar = new SqliteCommand(sqlBuscar, conexao))
                {
                    comandoBuscar.Parameters.AddWithValue("@Id", utilizadorId);

                    // The user Id comes from the caller. No row, or a NULL hash, returns
                    // "Utilizador não encontrado".
                    object? resultado = comandoBuscar.ExecuteScalar();

                    if (resultado == null || resultado == DBNull.Value)
                    {
                        mensagem = "Utilizador não encontrado.";
                        return false;
                    }

                    string passwordHashGuardada = resultado.ToString() ?? "";

                    // Same verification call as login, against the stored plain bcrypt hash.
                    bool passwordCorreta = BCrypt.Net.BCrypt.Verify(
                        passwordAtual,
                        passwordHashGuardada,
                        false,
                        BCrypt.Net.HashType.SHA384
                    );

                    if (!passwordCorreta)
                    {
                        mensagem = "A palavra-passe atual está incorreta.";
                        return false;
                    }

                    string pinHashNovo = BCrypt.Net.BCrypt.HashPassword(novoPin);

                    // Replacing the PIN also zeroes the counter and clears any lock, so a user
                    // locked out by wrong PINs can recover by changing it here.
                    string sqlUpdate = @"
                    UPDATE Utilizadores
                    SET PinRecuperacaoHash = @PinRecuperacaoHash,
                        TentativasPinRecuperacao = 0,
                        BloqueioPinRecuperacaoAte = NULL
                    WHERE Id = @Id
                ";

                    using (var comandoUpdate = new SqliteCommand(sqlUpdate, conexao))
                    {
                        comandoUpdate.Parameters.AddWithValue("@Id", utilizadorId);
                        comandoUpdate.Parameters.AddWithValue("@PinRecuperacaoHash", pinHashNovo);

                        comandoUpdate.ExecuteNonQuery();
                    }

                    mensagem = "PIN de recuperação alterado com sucesso.";
                    return true;
                }
            }
        }

        /// <summary>
        /// Sets a new password and a first recovery PIN for an account that has no PIN stored. No
        /// existing secret is checked; the only gate is that no PIN hash exists.
        /// </summary>
        public static bool RecuperarContaAntigaSemPin(
            string email,
            string novaPassword,
            string confirmarNovaPassword,
            string novoPin,
            string confirmarNovoPin,
            out string mensagem)
        {
            mensagem = "";
            email = NormalizarEmail(email);

            if (string.IsNullOrWhiteSpace(email))
            {
                mensagem = "O email é obrigatório.";
                return false;
            }

            if (EmailReservado(email))
            {
                mensagem = "Este email não pode ser usado.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(novaPassword) || novaPassword.Length < 6)
            {
                mensagem = "A nova palavra-passe deve ter pelo menos 6 caracteres.";
                return false;
            }

            // The confirmation must match exactly, with the same case and any spaces included.
            if (novaPassword != confirmarNovaPassword)
            {
                mensagem = "As palavras-passe não coincidem.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(novoPin) ||
                novoPin.Length < 4 ||
                novoPin.Length > 6 ||
                !novoPin.All(char.IsDigit))
            {
                mensagem = "O PIN deve ter entre 4 e 6 dígitos.";
                return false;
            }

            // Compared after the format check, so a mismatch is only reported for a well-formed
            // PIN.
            if (novoPin != confirmarNovoPin)
            {
                mensagem = "Os PINs não coincidem.";
                return false;
            }

            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                string sqlBuscar = @"
                SELECT 
                    Id,
                    PinRecuperacaoHash
                FROM Utilizadores
                WHERE LOWER(Email) = @Email
                LIMIT 1
            ";

                using (var comandoBuscar = new SqliteCommand(sqlBuscar, conexao))
                {
                    comandoBuscar.Parameters.AddWithValue("@Email", email);

                    using (var reader = comandoBuscar.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            mensagem = "Não existe nenhuma conta com esse email.";
                            return false;
                        }

                        int utilizadorId = Convert.ToInt32(reader["Id"]);

                        string pinHashGuardado = "";
                        // GetOrdinal is safe here because the column is named in the SELECT. A
                        // NULL value leaves the hash as an empty string.
                        int indicePin = reader.GetOrdinal("PinRecuperacaoHash");
                        if (!reader.IsDBNull(indicePin))
                        {
                            pinHashGuardado = reader.GetString(indicePin);
                        }

                        // The reader is closed before the PIN-exists decision and the UPDATE that
                        // follows on the same connection.
                        reader.Close();

                        // Só permite se ainda NÃO tiver PIN
                        if (!string.IsNullOrWhiteSpace(pinHashGuardado))
                        {
                            mensagem = "Esta conta já tem PIN de recuperação configurado. Usa a recuperação normal.";
                            return false;
                        }

                        // Both secrets are hashed with separate random salts before the single
                        // UPDATE.
                        string passwordHashNova = BCrypt.Net.BCrypt.HashPassword(novaPassword);
                        string pinHashNovo = BCrypt.Net.BCrypt.HashPassword(novoPin);

                        // The password and PIN are written in one statement, so the row never
                        // holds one without the other. The counters are reset as well.
                        string sqlUpdate = @"
                        UPDATE Utilizadores
                        SET PasswordHash = @PasswordHash,
                            PinRecuperacaoHash = @PinRecuperacaoHash,
                            TentativasPinRecuperacao = 0,
                            BloqueioPinRecuperacaoAte = NULL
                        WHERE Id = @Id
                    ";

                        using (var comandoUpdate = new SqliteCommand(sqlUpdate, conexao))
                        {
                            comandoUpdate.Parameters.AddWithValue("@Id", utilizadorId);
                            comandoUpdate.Parameters.AddWithValue("@PasswordHash", passwordHashNova);
                            comandoUpdate.Parameters.AddWithValue("@PinRecuperacaoHash", pinHashNovo);
                            comandoUpdate.ExecuteNonQuery();
                        }

                        mensagem = "Conta recuperada com sucesso. A partir de agora, usa o PIN criado para futuras recuperações.";
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// The four outcomes ObterEstadoRecuperacaoConta can return when choosing between the two
        /// recovery paths.
        /// </summary>
        public enum EstadoRecuperacaoConta
        {
            EmailVazio,
            NaoExiste,
            ExisteComPin,
            ExisteSemPin
        }


        /// <summary>
        /// Only classifies the account; no hash is verified and nothing is written.
        /// </summary>
        public static EstadoRecuperacaoConta ObterEstadoRecuperacaoConta(string email)
        {
            email = NormalizarEmail(email);

            if (string.IsNullOrWhiteSpace(email))
                return EstadoRecuperacaoConta.EmailVazio;

            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                // Adds TRIM to the stored side, so a stored email with stray spaces still matches
                // here, unlike in the other lookups.
                string sql = @"
                SELECT PinRecuperacaoHash
                FROM Utilizadores
                WHERE LOWER(TRIM(Email)) = @Email
                LIMIT 1
            ";

                using (var comando = new SqliteCommand(sql, conexao))
                {
                    comando.Parameters.AddWithValue("@Email", email);

                    using (var reader = comando.ExecuteReader())
                    {
                        if (!reader.Read())
                            return EstadoRecuperacaoConta.NaoExiste;

                        int indicePin = reader.GetOrdinal("PinRecuperacaoHash");

                        // NULL and blank hashes both give ExisteSemPin. This is the same condition
                        // under which RecuperarContaAntigaSemPin accepts the account.
                        if (reader.IsDBNull(indicePin))
                            return EstadoRecuperacaoConta.ExisteSemPin;

                        string pinHash = reader.GetString(indicePin);

                        if (string.IsNullOrWhiteSpace(pinHash))
                            return EstadoRecuperacaoConta.ExisteSemPin;

                        return EstadoRecuperacaoConta.ExisteComPin;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the user has no preferences row. When the row exists but the column is
        /// NULL, DBNull's ToString gives "".
        /// </summary>
        public static string? ObterUltimaVersaoTutorialVista(int utilizadorId)
        {
            using (SqliteConnection conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                using (SqliteCommand comando = new SqliteCommand(@"
                SELECT UltimaVersaoTutorialVista
                FROM PreferenciasUtilizador
                WHERE UtilizadorId = @UtilizadorId;
            ", conexao))
                {
                    comando.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                    object? resultado = comando.ExecuteScalar();

                    return resultado?.ToString();
                }
            }
        }

        /// <summary>
        /// Upsert keyed on UtilizadorId. The first call inserts a row and later calls overwrite the
        /// version. ON CONFLICT needs UtilizadorId to be unique or the primary key in
        /// PreferenciasUtilizador. The name excluded refers to the row that was about to be
        /// inserted.
        /// </summary>
        public static void GuardarUltimaVersaoTutorialVista(int utilizadorId, string versao)
        {
            using (SqliteConnection conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                using (SqliteCommand comando = new SqliteCommand(@"
                INSERT INTO PreferenciasUtilizador (UtilizadorId, UltimaVersaoTutorialVista)
                VALUES (@UtilizadorId, @Versao)
                ON CONFLICT(UtilizadorId)
                DO UPDATE SET UltimaVersaoTutorialVista = excluded.UltimaVersaoTutorialVista;
            ", conexao))
                {
                    comando.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                    comando.Parameters.AddWithValue("@Versao", versao);

                    comando.ExecuteNonQuery();
                }
            }
        }

        public static void EliminarDadosFinanceirosDoUtilizador(int utilizadorId)
        {
            // Ids of 0 or below are rejected before any connection opens.
            if (utilizadorId <= 0)
                throw new ArgumentException("Utilizador inválido.", nameof(utilizadorId));

            using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
            {
                conexao.Open();

                // Every step below runs in this one transaction. Either the account is fully
                // cleared or nothing changes.
                using (var transacao = conexao.BeginTransaction())
                {
                    try
                    {
                        string? nomeAtual = null;
                        string? emailAtual = null;
                        string? passwordHashAtual = null;
                        string? idiomaAtual = null;
                        string? moedaPrincipalAtual = null;

                        // ✅ Ler os dados atuais da conta
                        using (var comando = new SqliteCommand(@"
                            SELECT Nome, Email, PasswordHash, Idioma, MoedaPrincipal
                            FROM Utilizadores
                            WHERE Id = @UtilizadorId;
                        ", conexao, transacao))
                        {
                            comando.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                            // Snapshots the account's identity fields before anything is modified.
                            // These are the values written back at the end.
                            using (var reader = comando.ExecuteReader())
                            {
                                // A missing user throws inside the try, so the catch rolls back
                                // and rethrows it to the caller.
                                if (!reader.Read())
                                {
                                    throw new InvalidOperationException("Utilizador não encontrado.");
                                }

                                nomeAtual = reader["Nome"]?.ToString();
                                emailAtual = reader["Email"]?.ToString();
                                passwordHashAtual = reader["PasswordHash"]?.ToString();
                                idiomaAtual = reader["Idioma"]?.ToString();
                                moedaPrincipalAtual = reader["MoedaPrincipal"]?.ToString();
                            }
                        }

                        // ✅ Limpar configurações/relações financeiras do utilizador
                        using (var comando = new SqliteCommand(@"
                            UPDATE Utilizadores
                            SET 
                                TemMbWay = 0,
                                MbWayCartaoId = NULL,
                                ObjetivoPoupancaMensal = '0'
                            WHERE Id = @UtilizadorId;
                        ", conexao, transacao))
                        {
                            // Clears the MB Way link and resets the savings goal to "0" on the
                            // account row itself. The account row is not deleted.
                            comando.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                            comando.ExecuteNonQuery();
                        }

                        // ✅ Apagar todos os dados financeiros associados
                        string[] queriesApagar =
                        {
                            "DELETE FROM Recebimentos WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM Despesas WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM Vendas WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM ObjetivosPoupanca WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM Planeamentos WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM RecebimentosFixos WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM DespesasFixas WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM Dividas WHERE UtilizadorId = @UtilizadorId;",
                            "DELETE FROM Cartoes WHERE UtilizadorId = @UtilizadorId;"
                        };

                        // Runs nine DELETE statements in the array's order, all scoped to this
                        // user. A table with no rows for the user simply deletes nothing.
                        foreach (var sql in queriesApagar)
                        {
                            // The transaction is passed to each command. Microsoft.Data.Sqlite
                            // does not run a command on a connection with an open transaction
                            // unless the command carries that transaction.
                            using var comando = new SqliteCommand(sql, conexao, transacao);
                            comando.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                            comando.ExecuteNonQuery();
                        }

                        // ✅ Repor os dados principais da conta
                        using (var comando = new SqliteCommand(@"
                            UPDATE Utilizadores
                            SET 
                                Nome = @Nome,
                                Email = @Email,
                                PasswordHash = @PasswordHash,
                                Idioma = @Idioma,
                                MoedaPrincipal = @MoedaPrincipal
                            WHERE Id = @UtilizadorId;
                        ", conexao, transacao))
                        {
                            // Writes back the values read at the start, with "" for name, email
                            // and hash, "pt-PT" for language and "EUR" for currency when a read
                            // gave null.
                            comando.Parameters.AddWithValue("@Nome", nomeAtual ?? "");
                            comando.Parameters.AddWithValue("@Email", emailAtual ?? "");
                            comando.Parameters.AddWithValue("@PasswordHash", passwordHashAtual ?? "");
                            comando.Parameters.AddWithValue("@Idioma", idiomaAtual ?? "pt-PT");
                            comando.Parameters.AddWithValue("@MoedaPrincipal", moedaPrincipalAtual ?? "EUR");
                            comando.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                            comando.ExecuteNonQuery();
                        }

                        // Nothing is committed until every step has succeeded.
                        transacao.Commit();
                    }
                    catch
                    {
                        // Undoes every change made in this call, then rethrows the original
                        // exception so the caller still sees the failure.
                        transacao.Rollback();
                        throw;
                    }
                }
            }
        }
    }
}
