/*
 * Stores savings goals in the SQLite table ObjetivosPoupanca, opening and disposing one connection
 * per call from DatabaseService.ConnectionString. ValorObjetivo and ValorAtual are kept as
 * formatted text such as "125,50 €", not as numbers. MovimentarObjetivo and
 * ObterTotalPoupancaAtualAtiva therefore parse that text with the private helper at the end of the
 * file. MovimentarObjetivo writes its result back through AtualizarObjetivo. Ativo is stored as 1
 * or 0 and becomes a bool when read.
 */
using System.Collections.Generic;
using System.Globalization;
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class ObjetivoPoupancaService
    {
        public static List<ObjetivoPoupanca> ObterObjetivos(int utilizadorId)
        {
            var lista = new List<ObjetivoPoupanca>();

            using var conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            // Active goals come first, and within each group the highest Id comes first.
            var query = @"
                SELECT Id, UtilizadorId, Nome, Descricao, ValorObjetivo, ValorAtual, Prazo, Observacoes, Ativo
                FROM ObjetivosPoupanca
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Ativo DESC, Id DESC;
            ";

            using var cmd = new SqliteCommand(query, conn);
            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // Each row becomes one object, and Ativo is true only when the stored value is
                // exactly 1.
                lista.Add(new ObjetivoPoupanca
                {
                    Id = System.Convert.ToInt32(reader["Id"]),
                    UtilizadorId = System.Convert.ToInt32(reader["UtilizadorId"]),
                    Nome = reader["Nome"].ToString() ?? "",
                    Descricao = reader["Descricao"].ToString() ?? "",
                    ValorObjetivo = reader["ValorObjetivo"].ToString() ?? "0,00 €",
                    ValorAtual = reader["ValorAtual"].ToString() ?? "0,00 €",
                    Prazo = reader["Prazo"].ToString() ?? "",
                    Observacoes = reader["Observacoes"].ToString() ?? "",
                    Ativo = System.Convert.ToInt32(reader["Ativo"]) == 1
                });
            }

            return lista;
        }

        public static void AdicionarObjetivo(ObjetivoPoupanca objetivo)
        {
            using var conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            // Id is left to the table to assign, and the passed object's Id is not updated after
            // the insert.
            var sql = @"
                INSERT INTO ObjetivosPoupanca
                (UtilizadorId, Nome, Descricao, ValorObjetivo, ValorAtual, Prazo, Observacoes, Ativo)
                VALUES
                (@UtilizadorId, @Nome, @Descricao, @ValorObjetivo, @ValorAtual, @Prazo, @Observacoes, @Ativo);
            ";

            using var cmd = new SqliteCommand(sql, conn);

            cmd.Parameters.AddWithValue("@UtilizadorId", objetivo.UtilizadorId);
            cmd.Parameters.AddWithValue("@Nome", objetivo.Nome);
            cmd.Parameters.AddWithValue("@Descricao", objetivo.Descricao);
            cmd.Parameters.AddWithValue("@ValorObjetivo", objetivo.ValorObjetivo);
            cmd.Parameters.AddWithValue("@ValorAtual", objetivo.ValorAtual);
            cmd.Parameters.AddWithValue("@Prazo", objetivo.Prazo);
            cmd.Parameters.AddWithValue("@Observacoes", objetivo.Observacoes);
            // The bool is stored as 1 or 0, matching the comparison used when reading.
            cmd.Parameters.AddWithValue("@Ativo", objetivo.Ativo ? 1 : 0);

            cmd.ExecuteNonQuery();
        }

        public static void AtualizarObjetivo(ObjetivoPoupanca objetivo)
        {
            using var conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            // UtilizadorId is not in the SET list, so an update never changes a goal's owner. Rows
            // are matched by Id alone, and an Id with no row updates nothing and raises no error.
            var sql = @"
                UPDATE ObjetivosPoupanca
                SET Nome = @Nome,
                    Descricao = @Descricao,
                    ValorObjetivo = @ValorObjetivo,
                    ValorAtual = @ValorAtual,
                    Prazo = @Prazo,
                    Observacoes = @Observacoes,
                    Ativo = @Ativo
                WHERE Id = @Id;
            ";

            using var cmd = new SqliteCommand(sql, conn);

            cmd.Parameters.AddWithValue("@Id", objetivo.Id);
            cmd.Parameters.AddWithValue("@Nome", objetivo.Nome);
            cmd.Parameters.AddWithValue("@Descricao", objetivo.Descricao);
            cmd.Parameters.AddWithValue("@ValorObjetivo", objetivo.ValorObjetivo);
            cmd.Parameters.AddWithValue("@ValorAtual", objetivo.ValorAtual);
            cmd.Parameters.AddWithValue("@Prazo", objetivo.Prazo);
            cmd.Parameters.AddWithValue("@Observacoes", objetivo.Observacoes);
            cmd.Parameters.AddWithValue("@Ativo", objetivo.Ativo ? 1 : 0);

            cmd.ExecuteNonQuery();
        }

        public static void EliminarObjetivo(int objetivoId)
        {
            using var conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            // Deletes by Id alone, and a missing Id affects no rows.
            var sql = @"DELETE FROM ObjetivosPoupanca WHERE Id = @Id";

            using var cmd = new SqliteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@Id", objetivoId);
            cmd.ExecuteNonQuery();
        }

        // Reforça ou retira do valor atual do objetivo; recusa (devolve false) retirar mais do que o valor atual.
        public static bool MovimentarObjetivo(ObjetivoPoupanca objetivo, decimal valor, bool ehReforco)
        {
            // Uses this class's private parser, which tries pt-PT rules before the invariant
            // fallback.
            decimal valorAtual = ObterValorDecimal(objetivo.ValorAtual);

            // A withdrawal larger than the balance returns false before anything changes.
            // Withdrawing exactly the balance is allowed and leaves 0.
            if (!ehReforco && valor > valorAtual)
            {
                return false;
            }

            valorAtual += ehReforco ? valor : -valor;

            // The object itself is changed before saving, so the caller sees the new text. For
            // example, a balance of "100,00 €" plus a reinforcement of 25.5 gives 125.50 and is
            // stored as "125,50 €".
            objetivo.ValorAtual = valorAtual.ToString("F2", CultureInfo.InvariantCulture).Replace('.', ',') + " €";
            // Rewrites every editable column from the object, not only ValorAtual.
            AtualizarObjetivo(objetivo);

            return true;
        }

        public static decimal ObterTotalPoupancaAtualAtiva(int utilizadorId)
        {
            decimal total = 0;

            // Reads all of the user's goals and sums the parsed ValorAtual of active ones only. A
            // user with no goals, or only inactive ones, gets 0.
            var objetivos = ObterObjetivos(utilizadorId);

            foreach (var objetivo in objetivos)
            {
                if (!objetivo.Ativo)
                {
                    continue;
                }

                total += ObterValorDecimal(objetivo.ValorAtual);
            }

            return total;
        }

        /// <summary>
        /// Differs from MoedaService.ObterValorDecimal: it strips only "€" and spaces, then tries
        /// the pt-PT culture before falling back. Null or blank text gives 0.
        /// </summary>
        private static decimal ObterValorDecimal(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return 0m;
            }

            texto = texto
                .Replace("€", "")
                .Replace(" ", "")
                .Trim();

            // Under pt-PT rules the comma is the decimal separator, so "125,50" parses to 125.50.
            if (decimal.TryParse(texto, NumberStyles.Any, new CultureInfo("pt-PT"), out var resultado))
            {
                return resultado;
            }

            // Used only when the pt-PT parse fails. If a comma is present, dots are treated as
            // thousands marks and dropped, and the comma becomes the decimal point. Text that
            // fails the invariant parse as well returns 0.
            if (texto.Contains(','))
                texto = texto.Replace(".", "").Replace(",", ".");

            if (decimal.TryParse(texto, NumberStyles.Any, CultureInfo.InvariantCulture, out resultado))
            {
                return resultado;
            }

            return 0m;
        }
    }
}
