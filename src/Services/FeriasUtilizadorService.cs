/*
 * Reads and writes user holiday periods in the SQLite table FeriasUtilizador. Every method opens
 * and disposes its own connection, so calls share no state and need no order. Dates are stored as
 * yyyy-MM-dd text, which makes text comparison and ORDER BY follow calendar order. LerFerias turns
 * the rows back into objects holding both the text and the parsed dates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class FeriasUtilizadorService
    {
        /// <summary>
        /// This format is used both to write and to parse dates, and a stored row in any other form
        /// makes ParseExact throw when it is read.
        /// </summary>
        private const string FormatoData = "yyyy-MM-dd";

        public static List<FeriasUtilizador> ObterTodas(int utilizadorId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT Id, UtilizadorId, DataInicio, DataFim, Descricao
                FROM FeriasUtilizador
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY DataInicio;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            return LerFerias(command);
        }

        public static List<FeriasUtilizador> ObterPorPeriodo(int utilizadorId, DateTime inicio, DateTime fim)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The overlap test is inclusive at both ends. A holiday from the 10th to the 20th
            // matches a query from the 15th to the 30th, since 10 <= 30 and 20 >= 15; it also
            // matches when it only touches one boundary day.
            using var command = new SqliteCommand(@"
                SELECT Id, UtilizadorId, DataInicio, DataFim, Descricao
                FROM FeriasUtilizador
                WHERE UtilizadorId = @UtilizadorId
                  AND DataInicio <= @Fim
                  AND DataFim >= @Inicio
                ORDER BY DataInicio;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            // The format keeps only the day, so any time of day on inicio or fim is dropped before
            // comparing.
            command.Parameters.AddWithValue("@Inicio", inicio.ToString(FormatoData, CultureInfo.InvariantCulture));
            command.Parameters.AddWithValue("@Fim", fim.ToString(FormatoData, CultureInfo.InvariantCulture));

            return LerFerias(command);
        }

        public static void Guardar(int utilizadorId, DateTime inicio, DateTime fim, string descricao)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT INTO FeriasUtilizador (UtilizadorId, DataInicio, DataFim, Descricao)
                VALUES (@UtilizadorId, @DataInicio, @DataFim, @Descricao);
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@DataInicio", inicio.ToString(FormatoData, CultureInfo.InvariantCulture));
            command.Parameters.AddWithValue("@DataFim", fim.ToString(FormatoData, CultureInfo.InvariantCulture));
            // A null description is stored as empty text.
            command.Parameters.AddWithValue("@Descricao", descricao ?? "");

            command.ExecuteNonQuery();
        }

        public static void Atualizar(int id, DateTime inicio, DateTime fim, string descricao)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Only the dates and the description change; the owning user stays as inserted.
            using var command = new SqliteCommand(@"
                UPDATE FeriasUtilizador
                SET DataInicio = @DataInicio,
                    DataFim = @DataFim,
                    Descricao = @Descricao
                WHERE Id = @Id;
            ", connection);

            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@DataInicio", inicio.ToString(FormatoData, CultureInfo.InvariantCulture));
            command.Parameters.AddWithValue("@DataFim", fim.ToString(FormatoData, CultureInfo.InvariantCulture));
            command.Parameters.AddWithValue("@Descricao", descricao ?? "");

            command.ExecuteNonQuery();
        }

        public static void Eliminar(int id)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // Deleting an id that does not exist affects no rows and raises no error.
            using var command = new SqliteCommand("DELETE FROM FeriasUtilizador WHERE Id = @Id;", connection);
            command.Parameters.AddWithValue("@Id", id);
            command.ExecuteNonQuery();
        }

        private static List<FeriasUtilizador> LerFerias(SqliteCommand command)
        {
            var lista = new List<FeriasUtilizador>();

            // The reader is disposed when this method returns, while the connection stays owned by
            // the calling method.
            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // A NULL column reads as DBNull, whose ToString is empty, so ParseExact then
                // throws and ends the whole read.
                string dataInicio = reader["DataInicio"]?.ToString() ?? "";
                string dataFim = reader["DataFim"]?.ToString() ?? "";

                // Each row keeps the text dates as stored and their parsed DateTime forms side by
                // side.
                lista.Add(new FeriasUtilizador
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                    DataInicio = dataInicio,
                    DataFim = dataFim,
                    DataInicioDate = DateTime.ParseExact(dataInicio, FormatoData, CultureInfo.InvariantCulture),
                    DataFimDate = DateTime.ParseExact(dataFim, FormatoData, CultureInfo.InvariantCulture),
                    Descricao = reader["Descricao"]?.ToString() ?? ""
                });
            }

            return lista;
        }
    }
}
