/*
 * Stores and manages the receipt files attached to expenses in SQLite. Each public method opens
 * its own connection from DatabaseService.ConnectionString and disposes it on return. Files are
 * copied into the user's folder through FicheiroUtilizadorService before their paths are recorded.
 * Removal deletes the row and any matching legacy fields on Despesas in one transaction, and only
 * then tries to delete the file. The legacy CaminhoFatura path can also be registered as an
 * ordinary receipt row without being copied.
 */
using System.IO;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// Stateless helper: every method works only through its arguments and the database, so calls
    /// can come in any order.
    /// </summary>
    public static class DespesaComprovativoService
    {
        /// <summary>
        /// Adiciona um comprovativo novo para uma despesa.
        /// Evita duplicados com base no mesmo caminho do ficheiro dentro da mesma despesa.
        /// </summary>
        public static int AdicionarComprovativo(DespesaComprovativo comprovativo)
        {
            // A new connection per call means this insert never joins a transaction opened by a
            // caller.
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Insert and lookup run as one batch. If a constraint makes the insert be ignored, the
            // SELECT still finds the existing row for that expense and path, so callers get its Id
            // either way.
            using var command = new SqliteCommand(@"
                INSERT OR IGNORE INTO DespesasComprovativos
                (
                    DespesaId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                )
                VALUES
                (
                    @DespesaId,
                    @CaminhoFicheiro,
                    @NomeOriginal,
                    @TipoFicheiro,
                    @DataCriacao
                );

                SELECT Id
                FROM DespesasComprovativos
                WHERE DespesaId = @DespesaId
                  AND CaminhoFicheiro = @CaminhoFicheiro
                LIMIT 1;
            ", connection);

            command.Parameters.AddWithValue("@DespesaId", comprovativo.DespesaId);
            // Null text fields are stored as empty strings, and the SELECT compares against that
            // same value, so a null path looks up the row stored with "".
            command.Parameters.AddWithValue("@CaminhoFicheiro", comprovativo.CaminhoFicheiro ?? "");
            command.Parameters.AddWithValue("@NomeOriginal", comprovativo.NomeOriginal ?? "");
            command.Parameters.AddWithValue("@TipoFicheiro", comprovativo.TipoFicheiro ?? "");
            // The default timestamp is local time as text with the day first and a 24-hour clock,
            // not an ISO format, so it does not sort chronologically as a string.
            command.Parameters.AddWithValue(
                "@DataCriacao",
                comprovativo.DataCriacao ?? DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

            // ExecuteScalar returns the first column of the first row of the last result set,
            // which here is the SELECT's Id.
            var result = command.ExecuteScalar();

            // Returns 0 when no matching row exists after the insert attempt, so callers must
            // treat 0 as "not stored".
            if (result == null || result == DBNull.Value)
                return 0;

            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Vai buscar todos os comprovativos associados a uma despesa.
        /// </summary>
        public static List<DespesaComprovativo> ObterComprovativosPorDespesa(int despesaId)
        {
            // Returns an empty list, never null, when the expense has no receipts or the id is
            // unknown.
            var lista = new List<DespesaComprovativo>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT
                    Id,
                    DespesaId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                FROM DespesasComprovativos
                WHERE DespesaId = @DespesaId
                ORDER BY Id ASC;
            ", connection);

            command.Parameters.AddWithValue("@DespesaId", despesaId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // NULL text columns arrive as DBNull, whose ToString gives "", so these properties
                // never end up null. A NULL Id or DespesaId would make Convert.ToInt32 throw.
                lista.Add(new DespesaComprovativo
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    DespesaId = Convert.ToInt32(reader["DespesaId"]),
                    CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                    NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                    TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                    DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
                });
            }

            return lista;
        }

        /// <summary>
        /// Conta quantos comprovativos existem para uma despesa.
        /// Útil para a DataGrid e para validações na UI.
        /// </summary>
        public static int ObterQuantidadeComprovativosPorDespesa(int despesaId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // COUNT(*) always yields one row, so the result is 0 for an expense with no receipts
            // rather than null.
            using var command = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM DespesasComprovativos
                WHERE DespesaId = @DespesaId;
            ", connection);

            command.Parameters.AddWithValue("@DespesaId", despesaId);

            var result = command.ExecuteScalar();

            if (result == null || result == DBNull.Value)
                return 0;

            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Remove um comprovativo pelo seu Id.
        /// Reaproveita a limpeza antiga de Despesas.CaminhoFatura
        /// apenas quando o comprovativo removido era o caminho legado.
        /// </summary>
        public static void RemoverComprovativo(int id)
        {
            // Non-positive ids are ignored silently instead of throwing.
            if (id <= 0)
                return;

            // The row is read before deleting it, on a separate connection, because its DespesaId
            // and path are still needed for legacy cleanup and file deletion afterwards.
            var comprovativo = ObterComprovativoPorId(id);

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The delete and the legacy field update must commit or roll back together, so a
            // legacy path is never cleared while its receipt row survives, or the reverse.
            using var transaction = connection.BeginTransaction();

            try
            {
                using (var deleteCommand = new SqliteCommand(@"
            DELETE FROM DespesasComprovativos
            WHERE Id = @Id;
        ", connection, transaction))
                {
                    deleteCommand.Parameters.AddWithValue("@Id", id);
                    deleteCommand.ExecuteNonQuery();
                }

                // A null here means the id did not exist. The delete then affects no rows, and no
                // cleanup or file deletion is attempted.
                if (comprovativo != null)
                {
                    LimparCamposAntigosDespesaSeNecessario(connection, transaction, comprovativo);
                }

                // Commit happens before touching the disk, so the file is deleted only once its
                // database reference is gone.
                transaction.Commit();

                if (comprovativo != null)
                {
                    // The owning user is looked up after commit. The expense row itself was not
                    // deleted, so it can still be resolved. No file deletion is tried when no user
                    // is found.
                    var utilizadorId = GestaoFinanceira.Services.FicheiroUtilizadorService
                        .ObterUtilizadorIdDaDespesa(comprovativo.DespesaId);

                    if (utilizadorId.HasValue)
                    {
                        GestaoFinanceira.Services.FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                            utilizadorId.Value,
                            comprovativo.CaminhoFicheiro);
                    }
                }
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Vai buscar um comprovativo específico pelo seu Id.
        /// Útil para remoção e validações.
        /// </summary>
        public static DespesaComprovativo? ObterComprovativoPorId(int id)
        {
            // Mirrors RemoverComprovativo's guard: ids of zero or below return null without
            // querying.
            if (id <= 0)
                return null;

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
        SELECT
            Id,
            DespesaId,
            CaminhoFicheiro,
            NomeOriginal,
            TipoFicheiro,
            DataCriacao
        FROM DespesasComprovativos
        WHERE Id = @Id
        LIMIT 1;
    ", connection);

            command.Parameters.AddWithValue("@Id", id);

            using var reader = command.ExecuteReader();

            if (!reader.Read())
                return null;

            return new DespesaComprovativo
            {
                Id = Convert.ToInt32(reader["Id"]),
                DespesaId = Convert.ToInt32(reader["DespesaId"]),
                CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                DataCriacao = reader["DataCriacao"]?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Se a despesa ainda estiver a usar o comprovativo antigo através de Despesas.CaminhoFatura,
        /// limpa esse campo legado quando o comprovativo removido era exatamente esse caminho.
        ///
        /// Nota:
        /// os campos antigos mantêm-se: o CaminhoFatura fica vazio e os campos NomeFatura/ComprovativoDispensado
        /// só são limpos quando existirem na tabela Despesas.
        /// </summary>
        private static void LimparCamposAntigosDespesaSeNecessario(
            SqliteConnection connection,
            SqliteTransaction transaction,
            DespesaComprovativo comprovativo)
        {
            // Uses the caller's connection and transaction so its reads and update belong to the
            // same commit as the delete.
            if (comprovativo.DespesaId <= 0)
                return;

            var caminhoRemovido = comprovativo.CaminhoFicheiro ?? "";

            // Se a coluna antiga nem existir, não há nada para limpar aqui.
            if (!ColunaExiste(connection, transaction, "Despesas", "CaminhoFatura"))
                return;

            const string selectSql = @"
        SELECT CaminhoFatura
        FROM Despesas
        WHERE Id = @Id
        LIMIT 1;
    ";

            string caminhoLegado = "";

            using (var selectCommand = new SqliteCommand(selectSql, connection, transaction))
            {
                selectCommand.Parameters.AddWithValue("@Id", comprovativo.DespesaId);
                // When the expense row is missing, ExecuteScalar returns null, so caminhoLegado
                // becomes "" and the UPDATE below runs but changes no rows.
                caminhoLegado = selectCommand.ExecuteScalar()?.ToString() ?? "";
            }

            // Se o comprovativo removido não for o caminho antigo principal, não mexe em nada.
            if (!string.IsNullOrWhiteSpace(caminhoLegado) &&
                !string.Equals(caminhoLegado, caminhoRemovido, StringComparison.OrdinalIgnoreCase) &&
                !caminhoLegado.StartsWith("backup_restore_pending://", StringComparison.OrdinalIgnoreCase) &&
                System.IO.File.Exists(caminhoLegado))
            {
                return;
            }

            // Mantém os campos antigos sincronizados com o estado atual,
            // mas de forma segura e compatível com o schema existente.
            bool existeNomeFatura = ColunaExiste(connection, transaction, "Despesas", "NomeFatura");
            // Each optional column is checked separately, so the SET list matches whatever schema
            // the database has.
            bool existeComprovativoDispensado = ColunaExiste(connection, transaction, "Despesas", "ComprovativoDispensado");

            // Example: with both optional columns present, the statement becomes "SET
            // CaminhoFatura = '', NomeFatura = '', ComprovativoDispensado = 0". With neither
            // present, only CaminhoFatura is reset.
            var setClauses = new List<string> { "CaminhoFatura = ''" };

            if (existeNomeFatura)
                setClauses.Add("NomeFatura = ''");

            if (existeComprovativoDispensado)
                setClauses.Add("ComprovativoDispensado = 0");

            // Only the fixed clause strings above are spliced into the SQL. The expense id still
            // goes through a parameter.
            var updateSql = $@"
        UPDATE Despesas
        SET {string.Join(", ", setClauses)}
        WHERE Id = @Id;
    ";

            using var updateCommand = new SqliteCommand(updateSql, connection, transaction);
            updateCommand.Parameters.AddWithValue("@Id", comprovativo.DespesaId);
            updateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Verifica se uma coluna existe numa tabela SQLite.
        /// </summary>
        private static bool ColunaExiste(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            string coluna)
        {
            using var command = new SqliteCommand($"PRAGMA table_info({tabela});", connection, transaction);
            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                var nomeColuna = reader["name"]?.ToString() ?? "";
                // The match ignores case, so "caminhofatura" finds "CaminhoFatura". A missing
                // table returns no rows and so yields false.
                if (nomeColuna.Equals(coluna, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Copia um comprovativo externo para a pasta própria da aplicação.
        /// Isto evita depender de ficheiros em Downloads, OneDrive ou pastas externas.
        /// </summary>
        public static string CopiarComprovativoParaPastaApp(int despesaId, string caminhoOrigem)
        {
            // Resolves the owner from the expense first. Without an owner there is no user folder,
            // so this throws instead of returning a path.
            var utilizadorId = GestaoFinanceira.Services.FicheiroUtilizadorService
                .ObterUtilizadorIdDaDespesa(despesaId);

            if (!utilizadorId.HasValue)
                throw new InvalidOperationException("Não foi possível identificar o utilizador da despesa.");

            return CopiarComprovativoParaPastaApp(utilizadorId.Value, despesaId, caminhoOrigem);
        }

        /// <summary>
        /// Overload for callers that already know the user id. It passes fixed folder and name
        /// arguments and returns whatever destination path FicheiroUtilizadorService produces.
        /// </summary>
        public static string CopiarComprovativoParaPastaApp(int utilizadorId, int despesaId, string caminhoOrigem)
        {
            return GestaoFinanceira.Services.FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                utilizadorId,
                "ComprovativosDespesas",
                $"Despesa_{despesaId}",
                "comprovativo",
                caminhoOrigem,
                ".jpg");
        }

        /// <summary>
        /// Não mexe nos campos antigos da despesa:
        /// apenas regista a nova fatura como um comprovativo adicional, caso o caminho ainda não exista.
        /// </summary>
        public static void SincronizarFaturaAntigaComoComprovativo(int despesaId, string caminhoFatura, string nomeFatura)
        {
            // All three guards return silently, so a blank, missing or zero-id input leaves the
            // database untouched with no error.
            if (despesaId <= 0)
                return;

            if (string.IsNullOrWhiteSpace(caminhoFatura))
                return;

            if (!File.Exists(caminhoFatura))
                return;

            // The legacy path is recorded as it stands. It is not copied into the application
            // folder, unlike AdicionarNovoComprovativoAPartirDeFicheiro.
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            var extensao = Path.GetExtension(caminhoFatura).ToLowerInvariant();
            // File type is the upper-case extension without its dot: "fatura.Pdf" gives ".pdf" and
            // then "PDF". A file without an extension gets "".
            var tipoFicheiro = string.IsNullOrWhiteSpace(extensao) ? "" : extensao.Replace(".", "").ToUpperInvariant();

            // Unlike AdicionarComprovativo, this batch has no SELECT, and the Id is not read back.
            using var command = new SqliteCommand(@"
                INSERT OR IGNORE INTO DespesasComprovativos
                (
                    DespesaId,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    DataCriacao
                )
                VALUES
                (
                    @DespesaId,
                    @CaminhoFicheiro,
                    @NomeOriginal,
                    @TipoFicheiro,
                    @DataCriacao
                );
            ", connection);

            command.Parameters.AddWithValue("@DespesaId", despesaId);
            command.Parameters.AddWithValue("@CaminhoFicheiro", caminhoFatura);
            // A blank display name falls back to the file name of the path, such as "fatura.pdf".
            command.Parameters.AddWithValue("@NomeOriginal", !string.IsNullOrWhiteSpace(nomeFatura) ? nomeFatura : Path.GetFileName(caminhoFatura));
            command.Parameters.AddWithValue("@TipoFicheiro", tipoFicheiro);
            command.Parameters.AddWithValue("@DataCriacao", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Adiciona um novo ficheiro como comprovativo de uma despesa existente.
        /// </summary>
        public static void AdicionarNovoComprovativoAPartirDeFicheiro(int despesaId, string caminhoOrigem, string nomeOriginal)
        {
            // The same silent guards as the sync method: nothing is copied or inserted for invalid
            // input.
            if (despesaId <= 0)
                return;

            if (string.IsNullOrWhiteSpace(caminhoOrigem))
                return;

            if (!File.Exists(caminhoOrigem))
                return;

            // Copying happens first, because the stored path must be the copy's destination rather
            // than the original location. A failure to resolve the user throws from here before
            // any row is written.
            var caminhoDestino = CopiarComprovativoParaPastaApp(despesaId, caminhoOrigem);
            var extensao = Path.GetExtension(caminhoOrigem).ToLowerInvariant();
            // The type comes from the origin file's extension, not from the destination path
            // returned by the copy.
            var tipoFicheiro = string.IsNullOrWhiteSpace(extensao) ? "" : extensao.Replace(".", "").ToUpperInvariant();

            // The Id returned by AdicionarComprovativo is discarded, so callers cannot tell
            // whether a row was inserted or an existing one matched.
            AdicionarComprovativo(new DespesaComprovativo
            {
                DespesaId = despesaId,
                CaminhoFicheiro = caminhoDestino,
                NomeOriginal = !string.IsNullOrWhiteSpace(nomeOriginal)
                    ? nomeOriginal
                    : Path.GetFileName(caminhoOrigem),
                TipoFicheiro = tipoFicheiro,
                DataCriacao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")
            });
        }
    }
}
