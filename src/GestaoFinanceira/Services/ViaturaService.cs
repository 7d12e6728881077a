/*
 * Reads and writes vehicle rows in the Viaturas table, opening a new SQLite connection in every
 * public call. Reads go through LerViatura, which turns each row into a Viatura with almost every
 * field as text. Writes go through Guardar, which chooses Inserir or Atualizar by Id; both use
 * PreencherParametros, so the INSERT and UPDATE bind the same parameter names. No method here
 * deletes a row: Desativar and Reativar switch the Ativa flag, and ObterViaturas leaves inactive
 * vehicles out unless asked. Timestamps are written as local-time strings in dd/MM/yyyy HH:mm:ss
 * form.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace GestaoFinanceira.Services
{
    public static class ViaturaService
    {
        /// <summary>
        /// Returns the user's vehicles, or an empty list when there are none; with apenasAtivas
        /// false, active and inactive rows both come back.
        /// </summary>
        public static List<Viatura> ObterViaturas(int utilizadorId, bool apenasAtivas = true)
        {
            List<Viatura> lista = new List<Viatura>();

            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                string sql = @"
                SELECT
                    Id,
                    UtilizadorId,
                    Nome,
                    Matricula,
                    Marca,
                    Modelo,
                    Ano,
                    TipoAquisicao,
                    Entidade,
                    ValorCompra,
                    ValorMensal,
                    DiaPagamento,
                    CapitalEmDivida,
                    TaxaJuro,
                    PrazoRestanteMeses,
                    SeguroAnual,
                    IucAnual,
                    InspecaoAnual,
                    ManutencaoMensalPrevista,
                    CombustivelMensalPrevisto,
                    KmInicial,
                    KmAtual,
                    CartoesIncluidosIds,
                    Observacoes,
                    Ativa,
                    DataCriacao,
                    DataUltimaEdicao
                FROM Viaturas
                WHERE UtilizadorId = @UtilizadorId
            ";

                if (apenasAtivas)
                {
                    // A fixed literal is appended after the WHERE clause, so it narrows the user
                    // filter, and the user id is still bound as a parameter.
                    sql += " AND Ativa = 1 ";
                }

                // Id breaks ties between vehicles with the same Nome, so the order is the same on
                // every call.
                sql += " ORDER BY Nome ASC, Id ASC;";

                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lista.Add(LerViatura(reader));
                        }
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Matches on Id alone, with no user or Ativa filter, so an inactive vehicle is still
        /// returned; returns null when no row has that Id.
        /// </summary>
        public static Viatura ObterPorId(int id)
        {
            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using (SqliteCommand command = new SqliteCommand(@"
                SELECT
                    Id,
                    UtilizadorId,
                    Nome,
                    Matricula,
                    Marca,
                    Modelo,
                    Ano,
                    TipoAquisicao,
                    Entidade,
                    ValorCompra,
                    ValorMensal,
                    DiaPagamento,
                    CapitalEmDivida,
                    TaxaJuro,
                    PrazoRestanteMeses,
                    SeguroAnual,
                    IucAnual,
                    InspecaoAnual,
                    ManutencaoMensalPrevista,
                    CombustivelMensalPrevisto,
                    KmInicial,
                    KmAtual,
                    CartoesIncluidosIds,
                    Observacoes,
                    Ativa,
                    DataCriacao,
                    DataUltimaEdicao
                FROM Viaturas
                WHERE Id = @Id
                LIMIT 1;
            ", connection))
                {
                    command.Parameters.AddWithValue("@Id", id);

                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return null;
                        }

                        return LerViatura(reader);
                    }
                }
            }
        }

        public static int Guardar(Viatura viatura)
        {
            // An Id of 0 or below means a new vehicle. Otherwise the row is updated and the given
            // Id is returned even when no row matched, because an UPDATE on a missing Id changes
            // nothing and raises no error.
            if (viatura.Id <= 0)
            {
                // Inserir does not write the new Id back into viatura, so the caller must use this
                // return value; passing the same object to Guardar again would insert a second
                // row.
                return Inserir(viatura);
            }

            Atualizar(viatura);
            return viatura.Id;
        }

        private static int Inserir(Viatura viatura)
        {
            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                // One timestamp serves both fields, so a freshly created row has identical
                // DataCriacao and DataUltimaEdicao strings.
                string agora = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                // A creation date already on the object is kept; only a null, empty or whitespace
                // value is replaced.
                if (string.IsNullOrWhiteSpace(viatura.DataCriacao))
                {
                    viatura.DataCriacao = agora;
                }

                // These assignments also change the caller's object, not just the stored row.
                viatura.DataUltimaEdicao = agora;

                // The INSERT and the SELECT run as one batch on the same connection.
                // last_insert_rowid is per connection, so it returns this insert's rowid, and
                // ExecuteScalar takes it from the SELECT's single row.
                using (SqliteCommand command = new SqliteCommand(@"
                INSERT INTO Viaturas
                (
                    UtilizadorId,
                    Nome,
                    Matricula,
                    Marca,
                    Modelo,
                    Ano,
                    TipoAquisicao,
                    Entidade,
                    ValorCompra,
                    ValorMensal,
                    DiaPagamento,
                    CapitalEmDivida,
                    TaxaJuro,
                    PrazoRestanteMeses,
                    SeguroAnual,
                    IucAnual,
                    InspecaoAnual,
                    ManutencaoMensalPrevista,
                    CombustivelMensalPrevisto,
                    KmInicial,
                    KmAtual,
                    CartoesIncluidosIds,
                    Observacoes,
                    Ativa,
                    DataCriacao,
                    DataUltimaEdicao
                )
                VALUES
                (
                    @UtilizadorId,
                    @Nome,
                    @Matricula,
                    @Marca,
                    @Modelo,
                    @Ano,
                    @TipoAquisicao,
                    @Entidade,
                    @ValorCompra,
                    @ValorMensal,
                    @DiaPagamento,
                    @CapitalEmDivida,
                    @TaxaJuro,
                    @PrazoRestanteMeses,
                    @SeguroAnual,
                    @IucAnual,
                    @InspecaoAnual,
                    @ManutencaoMensalPrevista,
                    @CombustivelMensalPrevisto,
                    @KmInicial,
                    @KmAtual,
                    @CartoesIncluidosIds,
                    @Observacoes,
                    @Ativa,
                    @DataCriacao,
                    @DataUltimaEdicao
                );

                SELECT last_insert_rowid();
            ", connection))
                {
                    PreencherParametros(command, viatura);

                    object result = command.ExecuteScalar();

                    // With no rowid, 0 is returned, and Guardar passes it straight back.
                    if (result == null || result == DBNull.Value)
                    {
                        return 0;
                    }

                    // SQLite returns the rowid as a 64-bit integer; Convert.ToInt32 throws
                    // OverflowException if it exceeds Int32.MaxValue.
                    return Convert.ToInt32(result);
                }
            }
        }

        private static void Atualizar(Viatura viatura)
        {
            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                // Only the edit timestamp is refreshed here, because the UPDATE below never sets
                // DataCriacao.
                viatura.DataUltimaEdicao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                // UtilizadorId and DataCriacao are absent from SET, so an update never moves a
                // vehicle to another user or changes its creation date, whatever the object holds.
                using (SqliteCommand command = new SqliteCommand(@"
                UPDATE Viaturas
                SET
                    Nome = @Nome,
                    Matricula = @Matricula,
                    Marca = @Marca,
                    Modelo = @Modelo,
                    Ano = @Ano,
                    TipoAquisicao = @TipoAquisicao,
                    Entidade = @Entidade,
                    ValorCompra = @ValorCompra,
                    ValorMensal = @ValorMensal,
                    DiaPagamento = @DiaPagamento,
                    CapitalEmDivida = @CapitalEmDivida,
                    TaxaJuro = @TaxaJuro,
                    PrazoRestanteMeses = @PrazoRestanteMeses,
                    SeguroAnual = @SeguroAnual,
                    IucAnual = @IucAnual,
                    InspecaoAnual = @InspecaoAnual,
                    ManutencaoMensalPrevista = @ManutencaoMensalPrevista,
                    CombustivelMensalPrevisto = @CombustivelMensalPrevisto,
                    KmInicial = @KmInicial,
                    KmAtual = @KmAtual,
                    CartoesIncluidosIds = @CartoesIncluidosIds,
                    Observacoes = @Observacoes,
                    Ativa = @Ativa,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id;
            ", connection))
                {
                    // PreencherParametros binds the shared names, including @UtilizadorId and
                    // @DataCriacao, which this SQL does not use; @Id is added separately because
                    // only the UPDATE needs it.
                    PreencherParametros(command, viatura);
                    command.Parameters.AddWithValue("@Id", viatura.Id);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The row stays, and only Ativa and the edit timestamp change, so ObterViaturas with
        /// apenasAtivas true stops returning it. A missing Id updates nothing and raises no error.
        /// </summary>
        public static void Desativar(int id)
        {
            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using (SqliteCommand command = new SqliteCommand(@"
                UPDATE Viaturas
                SET Ativa = 0,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id;
            ", connection))
                {
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@DataUltimaEdicao", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reverses Desativar by setting Ativa back to 1 and stamping the edit time.
        /// </summary>
        public static void Reativar(int id)
        {
            using (SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                using (SqliteCommand command = new SqliteCommand(@"
                UPDATE Viaturas
                SET Ativa = 1,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id;
            ", connection))
                {
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@DataUltimaEdicao", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reads the current row by column name, so both SELECTs must list every column used here.
        /// Id, UtilizadorId, DiaPagamento and Ativa go through Convert.ToInt32, which throws on a
        /// NULL column; every other field becomes a string.
        /// </summary>
        private static Viatura LerViatura(SqliteDataReader reader)
        {
            // For a NULL column the indexer yields DBNull, whose ToString is empty, so the field
            // gets "" before ?? is reached; TipoAquisicao then reads as "" and not "outro". Ativa
            // is true only for exactly 1, and 0 or any other number reads as false.
            return new Viatura
            {
                Id = Convert.ToInt32(reader["Id"]),
                UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),

                Nome = reader["Nome"]?.ToString() ?? "",
                Matricula = reader["Matricula"]?.ToString() ?? "",
                Marca = reader["Marca"]?.ToString() ?? "",
                Modelo = reader["Modelo"]?.ToString() ?? "",
                Ano = reader["Ano"]?.ToString() ?? "",
                TipoAquisicao = reader["TipoAquisicao"]?.ToString() ?? "outro",
                Entidade = reader["Entidade"]?.ToString() ?? "",

                ValorCompra = reader["ValorCompra"]?.ToString() ?? "",
                ValorMensal = reader["ValorMensal"]?.ToString() ?? "",
                DiaPagamento = Convert.ToInt32(reader["DiaPagamento"]),
                CapitalEmDivida = reader["CapitalEmDivida"]?.ToString() ?? "",
                TaxaJuro = reader["TaxaJuro"]?.ToString() ?? "",
                PrazoRestanteMeses = reader["PrazoRestanteMeses"]?.ToString() ?? "",

                SeguroAnual = reader["SeguroAnual"]?.ToString() ?? "",
                IucAnual = reader["IucAnual"]?.ToString() ?? "",
                InspecaoAnual = reader["InspecaoAnual"]?.ToString() ?? "",
                ManutencaoMensalPrevista = reader["ManutencaoMensalPrevista"]?.ToString() ?? "",
                CombustivelMensalPrevisto = reader["CombustivelMensalPrevisto"]?.ToString() ?? "",

                KmInicial = reader["KmInicial"]?.ToString() ?? "",
                KmAtual = reader["KmAtual"]?.ToString() ?? "",

                CartoesIncluidosIds = reader["CartoesIncluidosIds"]?.ToString() ?? "",
                Observacoes = reader["Observacoes"]?.ToString() ?? "",

                Ativa = Convert.ToInt32(reader["Ativa"]) == 1,
                DataCriacao = reader["DataCriacao"]?.ToString() ?? "",
                DataUltimaEdicao = reader["DataUltimaEdicao"]?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Binds every name used by the INSERT and the UPDATE. A null string becomes ""
        /// (TipoAquisicao becomes "outro"), so each parameter gets a value and not null.
        /// </summary>
        private static void PreencherParametros(SqliteCommand command, Viatura viatura)
        {
            command.Parameters.AddWithValue("@UtilizadorId", viatura.UtilizadorId);
            command.Parameters.AddWithValue("@Nome", viatura.Nome ?? "");
            command.Parameters.AddWithValue("@Matricula", viatura.Matricula ?? "");
            command.Parameters.AddWithValue("@Marca", viatura.Marca ?? "");
            command.Parameters.AddWithValue("@Modelo", viatura.Modelo ?? "");
            command.Parameters.AddWithValue("@Ano", viatura.Ano ?? "");
            command.Parameters.AddWithValue("@TipoAquisicao", viatura.TipoAquisicao ?? "outro");
            command.Parameters.AddWithValue("@Entidade", viatura.Entidade ?? "");

            command.Parameters.AddWithValue("@ValorCompra", viatura.ValorCompra ?? "");
            command.Parameters.AddWithValue("@ValorMensal", viatura.ValorMensal ?? "");
            command.Parameters.AddWithValue("@DiaPagamento", viatura.DiaPagamento);
            command.Parameters.AddWithValue("@CapitalEmDivida", viatura.CapitalEmDivida ?? "");
            command.Parameters.AddWithValue("@TaxaJuro", viatura.TaxaJuro ?? "");
            command.Parameters.AddWithValue("@PrazoRestanteMeses", viatura.PrazoRestanteMeses ?? "");

            command.Parameters.AddWithValue("@SeguroAnual", viatura.SeguroAnual ?? "");
            command.Parameters.AddWithValue("@IucAnual", viatura.IucAnual ?? "");
            command.Parameters.AddWithValue("@InspecaoAnual", viatura.InspecaoAnual ?? "");
            command.Parameters.AddWithValue("@ManutencaoMensalPrevista", viatura.ManutencaoMensalPrevista ?? "");
            command.Parameters.AddWithValue("@CombustivelMensalPrevisto", viatura.CombustivelMensalPrevisto ?? "");

            command.Parameters.AddWithValue("@KmInicial", viatura.KmInicial ?? "");
            command.Parameters.AddWithValue("@KmAtual", viatura.KmAtual ?? "");

            command.Parameters.AddWithValue("@CartoesIncluidosIds", viatura.CartoesIncluidosIds ?? "");
            command.Parameters.AddWithValue("@Observacoes", viatura.Observacoes ?? "");

            // With != false, true binds 1 and false binds 0; if Ativa is a nullable bool, null
            // also binds 1, so an unset flag is saved as active.
            command.Parameters.AddWithValue("@Ativa", viatura.Ativa != false ? 1 : 0);
            command.Parameters.AddWithValue("@DataCriacao", viatura.DataCriacao ?? "");
            command.Parameters.AddWithValue("@DataUltimaEdicao", viatura.DataUltimaEdicao ?? "");
        }
    }
}
