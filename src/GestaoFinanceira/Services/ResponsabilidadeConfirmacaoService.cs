/*
 * Records, removes and lists one user's confirmations of responsibilities for a reference cycle in
 * the SQLite table ResponsabilidadesConfirmadas, and turns stored confirmation timestamps into
 * display text. Each service method opens and disposes its own connection, so the methods share no
 * state and can be called in any order. Rows read back become ResponsabilidadeConfirmadaItem
 * objects, which also expose translated button and label texts for display.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Controls;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    /// <summary>
    /// One confirmation row as read by ObterConfirmadas, with extra read-only properties for
    /// display.
    /// </summary>
    public class ResponsabilidadeConfirmadaItem
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }
        public string CicloReferencia { get; set; } = "";
        public string ChaveResponsabilidade { get; set; } = "";
        public string Titulo { get; set; } = "";
        public string DataConfirmacao { get; set; } = "";

        /// <summary>
        /// Parses the stored text in three stages and shows it in short date and short time form
        /// ("g") in the app culture. Exact patterns are tried first, then the app culture, then the
        /// thread's current culture. If every stage fails, the raw value is returned.
        /// </summary>
        public string DataConfirmacaoTexto
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DataConfirmacao))
                {
                    return "";
                }

                var dataTexto = DataConfirmacao.Trim();

                // The patterns are tried in array order and the first match wins, so a slash date
                // whose first two parts are both 12 or less is read day first. The second pattern
                // matches the text Confirmar writes.
                string[] formatosCompativeis =
                [
                    "yyyy-MM-dd",
                    "yyyy-MM-dd HH:mm:ss",
                    "dd/MM/yyyy",
                    "dd/MM/yyyy HH:mm",
                    "dd/MM/yyyy HH:mm:ss",
                    "M/d/yyyy",
                    "M/d/yyyy h:mm tt",
                    "MM/dd/yyyy",
                    "MM/dd/yyyy h:mm tt"
                ];

                if (DateTime.TryParseExact(
                        dataTexto,
                        formatosCompativeis,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out var dataExata))
                {
                    return dataExata.ToString("g", AppCulture.CulturaAtual);
                }

                // Catches texts written in the app culture's own layout, such as month names or
                // other separators.
                if (DateTime.TryParse(
                        dataTexto,
                        AppCulture.CulturaAtual,
                        DateTimeStyles.None,
                        out var dataCulturaAtual))
                {
                    return dataCulturaAtual.ToString("g", AppCulture.CulturaAtual);
                }

                if (DateTime.TryParse(
                        dataTexto,
                        out var dataGeral))
                {
                    return dataGeral.ToString("g", AppCulture.CulturaAtual);
                }

                // Returns the original untrimmed value, so text that cannot be parsed still shows
                // as stored.
                return DataConfirmacao;
            }
        }

        /// <summary>
        /// These labels are looked up on every read, not stored in the item.
        /// </summary>
        public string TextoBotaoDesfazer => TraducaoService.Texto("Geral_Desfazer");
        public string TooltipBotaoDesfazer => TraducaoService.Texto("Responsabilidades_Tooltip_DesfazerConfirmacao");
        public string TextoConfirmadaNesteCiclo => TraducaoService.Texto("Responsabilidades_ConfirmadaNesteCiclo");
    }

    // As confirmações das responsabilidades de um ciclo (tabela ResponsabilidadesConfirmadas, uma por ciclo e chave).
    public static class ResponsabilidadeConfirmacaoService
    {
        /// <summary>
        /// Stores the current local time as the confirmation time. INSERT OR IGNORE skips a row
        /// that would break a table constraint instead of throwing an error.
        /// </summary>
        public static void Confirmar(int utilizadorId, string cicloReferencia, string chaveResponsabilidade)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT OR IGNORE INTO ResponsabilidadesConfirmadas
                    (UtilizadorId, CicloReferencia, ChaveResponsabilidade, DataConfirmacao)
                VALUES
                    (@UtilizadorId, @CicloReferencia, @ChaveResponsabilidade, @DataConfirmacao);
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@CicloReferencia", cicloReferencia);
            command.Parameters.AddWithValue("@ChaveResponsabilidade", chaveResponsabilidade);
            // This is local time with no offset, written in invariant culture so
            // DataConfirmacaoTexto can read it back with its exact patterns.
            command.Parameters.AddWithValue("@DataConfirmacao", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes every row that matches the user, cycle and key. If no row matches, nothing
        /// changes and no error is raised.
        /// </summary>
        public static void Desfazer(int utilizadorId, string cicloReferencia, string chaveResponsabilidade)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                DELETE FROM ResponsabilidadesConfirmadas
                WHERE UtilizadorId = @UtilizadorId
                  AND CicloReferencia = @CicloReferencia
                  AND ChaveResponsabilidade = @ChaveResponsabilidade;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@CicloReferencia", cicloReferencia);
            command.Parameters.AddWithValue("@ChaveResponsabilidade", chaveResponsabilidade);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an empty list when the user has no confirmations in the cycle. Rows come back in
        /// no set order because the query has no ORDER BY.
        /// </summary>
        public static List<ResponsabilidadeConfirmadaItem> ObterConfirmadas(int utilizadorId, string cicloReferencia)
        {
            var lista = new List<ResponsabilidadeConfirmadaItem>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT Id, UtilizadorId, CicloReferencia, ChaveResponsabilidade, DataConfirmacao
                FROM ResponsabilidadesConfirmadas
                WHERE UtilizadorId = @UtilizadorId
                  AND CicloReferencia = @CicloReferencia;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@CicloReferencia", cicloReferencia);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Columns 2 to 4 must hold non-null text, because GetString reads them without
                // checking for NULL. Titulo is not filled here.
                lista.Add(new ResponsabilidadeConfirmadaItem
                {
                    Id = reader.GetInt32(0),
                    UtilizadorId = reader.GetInt32(1),
                    CicloReferencia = reader.GetString(2),
                    ChaveResponsabilidade = reader.GetString(3),
                    DataConfirmacao = reader.GetString(4)
                });
            }

            return lista;
        }
    }
}
