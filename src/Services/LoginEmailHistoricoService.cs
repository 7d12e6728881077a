/*
 * Keeps a short, newest-first list of login e-mail addresses in a JSON array file under the user's
 * local application-data folder. Every call reads or rewrites the whole file. GuardarEmail and
 * RemoverEmail both start from ObterEmails, so its cleaning (trim, drop blanks, case-insensitive
 * de-duplication and the MaxEmails cap) is applied before every write. All file and JSON errors
 * are swallowed: reads return an empty list and writes silently do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GestaoFinanceira.Services
{
    public static class LoginEmailHistoricoService
    {
        /// <summary>
        /// Upper bound for both the list that is returned and the list that is written.
        /// </summary>
        private const int MaxEmails = 8;

        private static string PastaApp =>
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GestaoFinanceira");

        private static string CaminhoFicheiro =>
            Path.Combine(PastaApp, "emails_login.json");

        public static List<string> ObterEmails()
        {
            try
            {
                if (!File.Exists(CaminhoFicheiro))
                {
                    return new List<string>();
                }

                var json = File.ReadAllText(CaminhoFicheiro);

                // A file holding JSON null yields null here, while malformed JSON throws and ends
                // in the catch below.
                var emails = JsonSerializer.Deserialize<List<string>>(json);

                if (emails == null)
                {
                    return new List<string>();
                }

                // Distinct keeps the first occurrence, so with newest-first order the most recent
                // spelling of an address wins.
                return emails
                    .Where(e => !string.IsNullOrWhiteSpace(e))
                    .Select(e => e.Trim())
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .Take(MaxEmails)
                    .ToList();
            }
            catch
            {
                return new List<string>();
            }
        }

        public static void GuardarEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return;
            }

            email = email.Trim();

            try
            {
                Directory.CreateDirectory(PastaApp);

                var emails = ObterEmails();

                // Removing any case variant and then inserting at index 0 moves an existing
                // address to the top instead of duplicating it. For example, [b, a] plus "A" gives
                // [A, b].
                emails.RemoveAll(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase));

                emails.Insert(0, email);

                // Once the new entry pushes the count past 8, the oldest entries are dropped.
                emails = emails
                    .Where(e => !string.IsNullOrWhiteSpace(e))
                    .Take(MaxEmails)
                    .ToList();

                var json = JsonSerializer.Serialize(
                    emails,
                    new JsonSerializerOptions
                    {
                        WriteIndented = true
                    });

                File.WriteAllText(CaminhoFicheiro, json);
            }
            catch
            {
            }
        }

        public static void RemoverEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return;
            }

            try
            {
                var emails = ObterEmails();

                // Matching ignores case and the argument's surrounding spaces. The file is
                // rewritten even if nothing was removed.
                emails.RemoveAll(e =>
                    string.Equals(e, email.Trim(), StringComparison.OrdinalIgnoreCase));

                Directory.CreateDirectory(PastaApp);

                var json = JsonSerializer.Serialize(
                    emails,
                    new JsonSerializerOptions
                    {
                        WriteIndented = true
                    });

                File.WriteAllText(CaminhoFicheiro, json);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the whole file, after which ObterEmails returns an empty list.
        /// </summary>
        public static void Limpar()
        {
            try
            {
                if (File.Exists(CaminhoFicheiro))
                {
                    File.Delete(CaminhoFicheiro);
                }
            }
            catch
            {
            }
        }
    }
}
