/*
 * Loads and saves one user's housing configuration as a row of HabitacaoConfiguracao in SQLite,
 * opening a new connection for each call. The load takes the newest row for the user (highest Id)
 * and maps it to a HabitacaoConfiguracao, or returns null when there is none. The save inserts
 * when Id is zero or negative and writes the new key back into the object; otherwise it overwrites
 * every column of the row with that Id. Most money, rate and term fields are kept as text just as
 * the object holds them; only the day, the card id and the active flag are numbers.
 */
using System;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class HabitacaoConfiguracaoService
    {
        /// <summary>
        /// If a user has several rows, only the one with the highest Id is read. Saving an object
        /// whose Id is zero or negative always adds a new row, which then becomes the one read
        /// here.
        /// </summary>
        public static HabitacaoConfiguracao? ObterPorUtilizador(int utilizadorId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // SELECT * with lookups by name means each column named below must exist in the table,
            // or reading it throws.
            using var command = new SqliteCommand(@"
                SELECT *
                FROM HabitacaoConfiguracao
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC
                LIMIT 1;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            // No row for this user gives null, so callers must handle the not-configured case.
            if (!reader.Read())
                return null;

            // For a NULL column, reader["X"] gives DBNull.Value, whose ToString() is "". So NULL
            // text comes back as "", and the ?? defaults act only on a null object. DiaPagamento
            // and Ativo go through Convert.ToInt32, which throws on DBNull, so those columns must
            // hold values. CartaoId is the only integer checked for NULL. Ativo is true only for
            // exactly 1, so a stored 2 reads as false.
            return new HabitacaoConfiguracao
            {
                Id = Convert.ToInt32(reader["Id"]),
                UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                TipoHabitacao = reader["TipoHabitacao"]?.ToString() ?? "automatico",
                NomeHabitacao = reader["NomeHabitacao"]?.ToString() ?? "",
                Entidade = reader["Entidade"]?.ToString() ?? "",
                ValorMensal = reader["ValorMensal"]?.ToString() ?? "",
                DiaPagamento = Convert.ToInt32(reader["DiaPagamento"]),
                MetodoPagamento = reader["MetodoPagamento"]?.ToString() ?? "",
                CartaoId = reader["CartaoId"] == DBNull.Value ? null : Convert.ToInt32(reader["CartaoId"]),
                CartoesIncluidosIds = reader["CartoesIncluidosIds"]?.ToString() ?? "",
                ValorCondominio = reader["ValorCondominio"]?.ToString() ?? "",
                ValorSeguro = reader["ValorSeguro"]?.ToString() ?? "",
                ValorImiAnual = reader["ValorImiAnual"]?.ToString() ?? "",
                CapitalEmDivida = reader["CapitalEmDivida"]?.ToString() ?? "",
                TaxaJuro = reader["TaxaJuro"]?.ToString() ?? "",
                PrazoRestanteMeses = reader["PrazoRestanteMeses"]?.ToString() ?? "",
                Observacoes = reader["Observacoes"]?.ToString() ?? "",
                Ativo = Convert.ToInt32(reader["Ativo"]) == 1
            };
        }

        public static void Guardar(HabitacaoConfiguracao configuracao)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The insert branch ends with SELECT last_insert_rowid() in the same command. The
            // INSERT returns no rows, so ExecuteScalar yields that new rowid. The update branch
            // matches on Id alone and also rewrites UtilizadorId.
            string sql = configuracao.Id <= 0
                ? @"
                INSERT INTO HabitacaoConfiguracao
                (
                    UtilizadorId, TipoHabitacao, NomeHabitacao, Entidade, ValorMensal, DiaPagamento,
                    MetodoPagamento, CartaoId, CartoesIncluidosIds, ValorCondominio, ValorSeguro, ValorImiAnual,
                    CapitalEmDivida, TaxaJuro, PrazoRestanteMeses, Observacoes, Ativo
                )
                VALUES
                (
                    @UtilizadorId, @TipoHabitacao, @NomeHabitacao, @Entidade, @ValorMensal, @DiaPagamento,
                    @MetodoPagamento, @CartaoId, @CartoesIncluidosIds, @ValorCondominio, @ValorSeguro, @ValorImiAnual,
                    @CapitalEmDivida, @TaxaJuro, @PrazoRestanteMeses, @Observacoes, @Ativo
                );

                SELECT last_insert_rowid();
            "
                : @"
                UPDATE HabitacaoConfiguracao
                SET UtilizadorId = @UtilizadorId,
                    TipoHabitacao = @TipoHabitacao,
                    NomeHabitacao = @NomeHabitacao,
                    Entidade = @Entidade,
                    ValorMensal = @ValorMensal,
                    DiaPagamento = @DiaPagamento,
                    MetodoPagamento = @MetodoPagamento,
                    CartaoId = @CartaoId,
                    CartoesIncluidosIds = @CartoesIncluidosIds,
                    ValorCondominio = @ValorCondominio,
                    ValorSeguro = @ValorSeguro,
                    ValorImiAnual = @ValorImiAnual,
                    CapitalEmDivida = @CapitalEmDivida,
                    TaxaJuro = @TaxaJuro,
                    PrazoRestanteMeses = @PrazoRestanteMeses,
                    Observacoes = @Observacoes,
                    Ativo = @Ativo
                WHERE Id = @Id;
            ";

            using var command = new SqliteCommand(sql, connection);

            // Bound in both branches, but only the UPDATE text refers to @Id.
            command.Parameters.AddWithValue("@Id", configuracao.Id);
            command.Parameters.AddWithValue("@UtilizadorId", configuracao.UtilizadorId);
            // Null strings are written as "" and a null TipoHabitacao as "automatico", the same
            // defaults the load uses, so these text columns do not get NULL from this method.
            command.Parameters.AddWithValue("@TipoHabitacao", configuracao.TipoHabitacao ?? "automatico");
            command.Parameters.AddWithValue("@NomeHabitacao", configuracao.NomeHabitacao ?? "");
            command.Parameters.AddWithValue("@Entidade", configuracao.Entidade ?? "");
            command.Parameters.AddWithValue("@ValorMensal", configuracao.ValorMensal ?? "");
            command.Parameters.AddWithValue("@DiaPagamento", configuracao.DiaPagamento);
            command.Parameters.AddWithValue("@MetodoPagamento", configuracao.MetodoPagamento ?? "");
            // The cast to object? lets ?? mix an int? with DBNull. A null CartaoId is stored as
            // NULL, and the load turns NULL back into null.
            command.Parameters.AddWithValue("@CartaoId", (object?)configuracao.CartaoId ?? DBNull.Value);
            command.Parameters.AddWithValue("@CartoesIncluidosIds", configuracao.CartoesIncluidosIds ?? "");
            command.Parameters.AddWithValue("@ValorCondominio", configuracao.ValorCondominio ?? "");
            command.Parameters.AddWithValue("@ValorSeguro", configuracao.ValorSeguro ?? "");
            command.Parameters.AddWithValue("@ValorImiAnual", configuracao.ValorImiAnual ?? "");
            command.Parameters.AddWithValue("@CapitalEmDivida", configuracao.CapitalEmDivida ?? "");
            command.Parameters.AddWithValue("@TaxaJuro", configuracao.TaxaJuro ?? "");
            command.Parameters.AddWithValue("@PrazoRestanteMeses", configuracao.PrazoRestanteMeses ?? "");
            command.Parameters.AddWithValue("@Observacoes", configuracao.Observacoes ?? "");
            // Stored as 1 or 0 to match the load's == 1 test.
            command.Parameters.AddWithValue("@Ativo", configuracao.Ativo ? 1 : 0);

            if (configuracao.Id <= 0)
            {
                // The new key goes into the caller's object, so saving the same object again
                // updates that row instead of inserting a second one.
                configuracao.Id = Convert.ToInt32(command.ExecuteScalar());
            }
            else
            {
                // If no row has this Id, nothing changes and no error is raised.
                command.ExecuteNonQuery();
            }
        }
    }
}
