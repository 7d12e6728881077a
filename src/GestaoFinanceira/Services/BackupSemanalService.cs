/*
 * Makes an automatic zip backup for a user when the newest existing one is at least seven days
 * old, stores it in a Backups folder under that user's local data folder, and then keeps only the
 * twelve newest. CriarBackupSemanalSeNecessario is the entry point: it resolves the folder, checks
 * creation times, builds the zip and prunes. The zip is assembled in a unique temporary folder.
 * That folder holds a copy of the database file named by the connection string, a copy of the
 * user's folder without its Backups subfolder, and a JSON manifest, and it is deleted afterwards.
 * Any failure in the whole chain is swallowed, so callers never see an exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    public static class BackupSemanalService
    {
        /// <summary>
        /// A zip created less than seven days before now blocks a new one.
        /// </summary>
        private const int DiasEntreBackups = 7;
        /// <summary>
        /// Retention count for LimparBackupsAntigos; the thirteenth-newest zip and anything older
        /// are deleted.
        /// </summary>
        private const int MaxBackupsPorUtilizador = 12;

        /// <summary>
        /// A null user or a non-positive Id returns at once. Pruning runs only after a new zip was
        /// made, so an early return for a recent backup also skips cleanup.
        /// </summary>
        public static void CriarBackupSemanalSeNecessario(Utilizador utilizador)
        {
            if (utilizador == null || utilizador.Id <= 0)
            {
                return;
            }

            try
            {
                string pastaBackups = ObterPastaBackupsDoUtilizador(utilizador.Id);
                Directory.CreateDirectory(pastaBackups);

                if (JaExisteBackupRecente(pastaBackups))
                {
                    return;
                }

                CriarBackup(utilizador, pastaBackups);
                LimparBackupsAntigos(pastaBackups);
            }
            catch
            {
                // Garante que uma falha de backup não interrompe a aplicação.
            }
        }

        /// <summary>
        /// Only files matching backup_*.zip count, and the newest is chosen by CreationTime. The
        /// comparison is inclusive. Example: newest created at 10:00 on day 1 is still recent at
        /// 10:00 on day 8, but not at 10:01, so a new backup is made then.
        /// </summary>
        private static bool JaExisteBackupRecente(string pastaBackups)
        {
            var ficheirosBackup = Directory
                .GetFiles(pastaBackups, "backup_*.zip")
                .Select(f => new FileInfo(f))
                .OrderByDescending(f => f.CreationTime)
                .ToList();

            if (!ficheirosBackup.Any())
            {
                // An empty folder means no backup yet, so the caller creates one.
                return false;
            }

            DateTime ultimoBackup = ficheirosBackup.First().CreationTime;
            return ultimoBackup >= DateTime.Now.AddDays(-DiasEntreBackups);
        }

        private static void CriarBackup(Utilizador utilizador, string pastaBackups)
        {
            // Timestamp to the second with invariant culture, so names look like
            // backup_yyyy-MM-dd_HHmmss.zip whatever the user's locale. Two runs in the same second
            // get the same name.
            string dataFicheiro = DateTime.Now.ToString("yyyy-MM-dd_HHmmss", CultureInfo.InvariantCulture);
            string nomeZip = $"backup_{dataFicheiro}.zip";
            string caminhoZip = Path.Combine(pastaBackups, nomeZip);

            // A GUID in "N" format (no hyphens) gives each run its own scratch folder under the
            // system temp path.
            string pastaTemporaria = Path.Combine(
                Path.GetTempPath(),
                "GestaoFinanceira_Backup_" + Guid.NewGuid().ToString("N"));

            Directory.CreateDirectory(pastaTemporaria);

            try
            {
                // The zip root gets BaseDados, Documentos and manifesto_backup.json, because
                // CreateFromDirectory is called with includeBaseDirectory false.
                CopiarBaseDados(pastaTemporaria);
                CopiarDocumentosUtilizador(utilizador.Id, pastaTemporaria);
                CriarManifesto(utilizador, pastaTemporaria);

                // CreateFromDirectory throws if the destination already exists, so a same-named
                // zip from the same second is removed first.
                if (File.Exists(caminhoZip))
                {
                    File.Delete(caminhoZip);
                }

                ZipFile.CreateFromDirectory(
                    pastaTemporaria,
                    caminhoZip,
                    CompressionLevel.Optimal,
                    false);
            }
            finally
            {
                // Runs whether or not zipping succeeded. Its own exception is caught here so it
                // cannot replace an exception already leaving the try block.
                try
                {
                    if (Directory.Exists(pastaTemporaria))
                    {
                        Directory.Delete(pastaTemporaria, true);
                    }
                }
                catch
                {
                    // Não falhar a aplicação por causa da pasta temporária.
                }
            }
        }

        /// <summary>
        /// BaseDados is created before the path checks, so when no database file is found the zip
        /// still holds an empty BaseDados folder.
        /// </summary>
        private static void CopiarBaseDados(string pastaTemporaria)
        {
            string pastaBaseDados = Path.Combine(pastaTemporaria, "BaseDados");
            Directory.CreateDirectory(pastaBaseDados);

            string caminhoBaseDados = ObterCaminhoBaseDados();

            if (string.IsNullOrWhiteSpace(caminhoBaseDados))
            {
                return;
            }

            if (!File.Exists(caminhoBaseDados))
            {
                return;
            }

            string destino = Path.Combine(
                pastaBaseDados,
                Path.GetFileName(caminhoBaseDados));

            // Copies the single database file only, overwriting any file of the same name in the
            // scratch folder.
            File.Copy(caminhoBaseDados, destino, true);
        }

        /// <summary>
        /// Takes the text after the first case-insensitive "Data Source=" up to the next semicolon,
        /// then trims spaces and double quotes. Example: Data Source="C:\app\fin.db";Cache=Shared
        /// gives C:\app\fin.db. Returns null for an empty string or when the marker is absent, and
        /// the caller then copies no database.
        /// </summary>
        private static string? ObterCaminhoBaseDados()
        {
            string connectionString = DatabaseService.ConnectionString;

            if (string.IsNullOrWhiteSpace(connectionString))
            {
                return null;
            }

            const string marcador = "Data Source=";
            int indice = connectionString.IndexOf(marcador, StringComparison.OrdinalIgnoreCase);

            if (indice < 0)
            {
                return null;
            }

            string caminho = connectionString.Substring(indice + marcador.Length).Trim();

            int pontoVirgula = caminho.IndexOf(';');
            if (pontoVirgula >= 0)
            {
                caminho = caminho.Substring(0, pontoVirgula);
            }

            caminho = caminho.Trim().Trim('"');

            return caminho;
        }

        /// <summary>
        /// If the user's folder does not exist yet, nothing is copied and the zip has no Documentos
        /// folder.
        /// </summary>
        private static void CopiarDocumentosUtilizador(int utilizadorId, string pastaTemporaria)
        {
            string pastaOrigem = ObterPastaDocumentosUtilizador(utilizadorId);

            if (!Directory.Exists(pastaOrigem))
            {
                return;
            }

            string pastaDestino = Path.Combine(pastaTemporaria, "Documentos");

            // As cópias anteriores ficam de fora: cada uma levaria todas as outras dentro.
            CopiarDiretorio(pastaOrigem, pastaDestino, Path.Combine(pastaOrigem, "Backups"));
        }

        /// <summary>
        /// Prefers Utilizador_{id}, falls back to a folder named just by the id, and returns the
        /// prefixed path when neither exists. Example: id 5 with only Utilizadores\5 on disk
        /// resolves to that folder.
        /// </summary>
        private static string ObterPastaDocumentosUtilizador(int utilizadorId)
        {
            string baseFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira",
                "Utilizadores");

            string pastaNovaPadrao = Path.Combine(baseFolder, $"Utilizador_{utilizadorId}");
            string pastaAntigaSemPrefixo = Path.Combine(baseFolder, utilizadorId.ToString(CultureInfo.InvariantCulture));

            if (Directory.Exists(pastaNovaPadrao))
            {
                return pastaNovaPadrao;
            }

            if (Directory.Exists(pastaAntigaSemPrefixo))
            {
                return pastaAntigaSemPrefixo;
            }

            return pastaNovaPadrao;
        }

        /// <summary>
        /// Creating Backups here makes the user folder exist. When neither folder existed, it is
        /// created as Utilizador_{id}, and later lookups find that one.
        /// </summary>
        private static string ObterPastaBackupsDoUtilizador(int utilizadorId)
        {
            string pastaUtilizador = ObterPastaDocumentosUtilizador(utilizadorId);
            string pastaBackups = Path.Combine(pastaUtilizador, "Backups");

            Directory.CreateDirectory(pastaBackups);

            return pastaBackups;
        }

        /// <summary>
        /// Recursive copy that overwrites existing files. The exclusion is an exact string
        /// comparison with each child path. It matches because pastaExcluida and the paths from
        /// GetDirectories are built from the same root string, so only that one Backups folder is
        /// skipped.
        /// </summary>
        private static void CopiarDiretorio(string origem, string destino, string pastaExcluida)
        {
            Directory.CreateDirectory(destino);

            foreach (string ficheiroOrigem in Directory.GetFiles(origem))
            {
                string nomeFicheiro = Path.GetFileName(ficheiroOrigem);
                string ficheiroDestino = Path.Combine(destino, nomeFicheiro);

                File.Copy(ficheiroOrigem, ficheiroDestino, true);
            }

            foreach (string pastaOrigem in Directory.GetDirectories(origem))
            {
                if (pastaOrigem == pastaExcluida)
                {
                    continue;
                }

                string nomePasta = Path.GetFileName(pastaOrigem);
                string pastaDestino = Path.Combine(destino, nomePasta);

                CopiarDiretorio(pastaOrigem, pastaDestino, pastaExcluida);
            }
        }

        /// <summary>
        /// The anonymous object is serialized with its property names as JSON keys. CriadoEm is
        /// local time as invariant text, and VersaoApp may be an empty string.
        /// </summary>
        private static void CriarManifesto(Utilizador utilizador, string pastaTemporaria)
        {
            var manifesto = new
            {
                Tipo = "Backup semanal automático",
                CriadoEm = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                UtilizadorId = utilizador.Id,
                UtilizadorNome = utilizador.Nome,
                UtilizadorEmail = utilizador.Email,
                VersaoApp = ObterVersaoApp()
            };

            var opcoes = new JsonSerializerOptions
            {
                WriteIndented = true
            };

            string json = JsonSerializer.Serialize(manifesto, opcoes);

            File.WriteAllText(
                Path.Combine(pastaTemporaria, "manifesto_backup.json"),
                json);
        }

        /// <summary>
        /// Returns the executing assembly's version text, or an empty string if it has no version
        /// or reflection throws.
        /// </summary>
        private static string ObterVersaoApp()
        {
            try
            {
                return System.Reflection.Assembly
                           .GetExecutingAssembly()
                           .GetName()
                           .Version?
                           .ToString()
                       ?? "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Sorts newest first by CreationTime and skips the first twelve. Example: with 14 zips,
        /// the 2 oldest are deleted.
        /// </summary>
        private static void LimparBackupsAntigos(string pastaBackups)
        {
            var backupsParaRemover = Directory
                .GetFiles(pastaBackups, "backup_*.zip")
                .Select(f => new FileInfo(f))
                .OrderByDescending(f => f.CreationTime)
                .ToList()
                .Skip(MaxBackupsPorUtilizador)
                .ToList();

            foreach (FileInfo backup in backupsParaRemover)
            {
                // Each delete is guarded on its own, so a locked file does not stop the rest. The
                // locked file is retried on a later run.
                try
                {
                    backup.Delete();
                }
                catch
                {
                    // Ignora backup temporariamente bloqueado.
                }
            }
        }
    }
}
