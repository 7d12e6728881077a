/*
 * Stores and reads a user's health-finance data in SQLite (a settings row, expenses, medication,
 * treatments, reimbursements and insurance) and turns it into a monthly summary. Each public data
 * method calls SaudeDatabaseService.GarantirTabelas, opens its own connection from
 * DatabaseService.ConnectionString and filters its query by UtilizadorId. Reads go through the
 * Ler* mappers, which turn NULL columns into 0, false or empty text. Writes go through the
 * Guardar* methods, which insert when Id is zero or negative and update otherwise. CalcularResumo
 * combines the readers, normalises state strings and sums amounts by state, and the receipt
 * methods copy a file, save the new path, then try to remove the old file.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Models.Saude;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GestaoFinanceira.Services.Saude
{
    /// <summary>
    /// Stateless static class with no fields, so every call starts from the database and its own
    /// arguments.
    /// </summary>
    public static class SaudeService
    {
        // ============================
        // CONFIGURAÇÃO
        // ============================

        public static SaudeConfiguracao ObterOuCriarConfiguracao(int utilizadorId)
        {
            // Returns the user's settings row and creates a default one on first use.
            // GarantirTabelas is called before any SQL, as in every public data method here.
            SaudeDatabaseService.GarantirTabelas();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeConfiguracao
                WHERE UtilizadorId = @UtilizadorId
                LIMIT 1;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            // LIMIT 1 plus this single Read means that if several rows exist for the user, only
            // the first one SQLite returns is used.
            if (reader.Read())
            {
                return LerConfiguracao(reader);
            }

            // The default profile is Simples with four sections shown. The remaining Mostrar flags
            // and the reserve and budget amounts keep whatever SaudeConfiguracao initialises them
            // to. The DataCriacao set here is overwritten by InserirConfiguracao with its own
            // timestamp.
            SaudeConfiguracao configuracao = new SaudeConfiguracao
            {
                UtilizadorId = utilizadorId,
                Perfil = SaudePerfilUtilizador.Simples,
                MostrarDespesas = true,
                MostrarBemEstar = true,
                MostrarSeguro = true,
                MostrarReembolsos = true,
                DataCriacao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                DataUltimaEdicao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };

            // The object built here still has Id 0, so GuardarConfiguracao takes the insert
            // branch.
            GuardarConfiguracao(configuracao);

            // InserirConfiguracao does not report the new row id, so the method calls itself to
            // read the row back. The second call finds the stored row and returns it with its
            // database Id and timestamps.
            return ObterOuCriarConfiguracao(utilizadorId);
        }

        /// <summary>
        /// Insert-or-update entry point for settings; a null argument throws before any database
        /// work. DataUltimaEdicao is stamped on the passed object itself as local time in
        /// "yyyy-MM-dd HH:mm:ss" form, so the caller sees the new value after the call.
        /// </summary>
        public static void GuardarConfiguracao(SaudeConfiguracao configuracao)
        {
            if (configuracao == null)
            {
                throw new ArgumentNullException(nameof(configuracao));
            }

            SaudeDatabaseService.GarantirTabelas();

            configuracao.DataUltimaEdicao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // An Id of zero or less means the row is not stored yet. The insert branch does not
            // write the new id back to the object, so a caller that needs it must read the row
            // back, as ObterOuCriarConfiguracao does.
            if (configuracao.Id <= 0)
            {
                InserirConfiguracao(connection, configuracao);
                return;
            }

            AtualizarConfiguracao(connection, configuracao);
        }

        private static void InserirConfiguracao(SqliteConnection connection, SaudeConfiguracao configuracao)
        {
            // Creation time is set only on insert. The update statement never writes DataCriacao,
            // so it stays fixed once stored.
            configuracao.DataCriacao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string sql = @"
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
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            // The shared filler binds booleans as 1/0 and Perfil as its integer value.
            PreencherParametrosConfiguracao(command, configuracao);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The update matches on both Id and UtilizadorId, so an object carrying another user's id
        /// changes no row and raises no error. UtilizadorId itself is never rewritten.
        /// </summary>
        private static void AtualizarConfiguracao(SqliteConnection connection, SaudeConfiguracao configuracao)
        {
            string sql = @"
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
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id
                  AND UtilizadorId = @UtilizadorId;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            PreencherParametrosConfiguracao(command, configuracao);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Binds the full set of parameter names used by the settings insert and update, so both
        /// statements share one filler.
        /// </summary>
        private static void PreencherParametrosConfiguracao(SqliteCommand command, SaudeConfiguracao configuracao)
        {
            command.Parameters.AddWithValue("@Id", configuracao.Id);
            command.Parameters.AddWithValue("@UtilizadorId", configuracao.UtilizadorId);
            // Perfil is stored as its enum number. LerInt also accepts the profile name as text
            // when reading it back.
            command.Parameters.AddWithValue("@Perfil", (int)configuracao.Perfil);
            // Flags become 1 or 0 so that LerBool, which treats only 1 as true, reads them back
            // unchanged.
            command.Parameters.AddWithValue("@MostrarDespesas", configuracao.MostrarDespesas ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarMedicacao", configuracao.MostrarMedicacao ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarTratamentos", configuracao.MostrarTratamentos ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarSeguro", configuracao.MostrarSeguro ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarReembolsos", configuracao.MostrarReembolsos ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarReserva", configuracao.MostrarReserva ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarBemEstar", configuracao.MostrarBemEstar ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarTransportes", configuracao.MostrarTransportes ? 1 : 0);
            command.Parameters.AddWithValue("@MostrarApoioCuidador", configuracao.MostrarApoioCuidador ? 1 : 0);
            command.Parameters.AddWithValue("@ReservaObjetivo", configuracao.ReservaObjetivo);
            command.Parameters.AddWithValue("@ReservaAtual", configuracao.ReservaAtual);
            command.Parameters.AddWithValue("@ReservaMesesSeguranca", configuracao.ReservaMesesSeguranca);
            command.Parameters.AddWithValue("@OrcamentoMensalSaude", configuracao.OrcamentoMensalSaude);
            // Null dates are stored as empty text rather than NULL. LerString returns empty text
            // for either case.
            command.Parameters.AddWithValue("@DataCriacao", configuracao.DataCriacao ?? "");
            command.Parameters.AddWithValue("@DataUltimaEdicao", configuracao.DataUltimaEdicao ?? "");
        }

        // ============================
        // DESPESAS DE SAÚDE
        // ============================

        public static List<SaudeDespesa> ObterDespesas(int utilizadorId)
        {
            // Returns all of the user's expenses, newest first by the Data column, with descending
            // Id breaking ties. The list is empty when there are none.
            SaudeDatabaseService.GarantirTabelas();

            List<SaudeDespesa> despesas = new List<SaudeDespesa>();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeDespesas
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Data DESC, Id DESC;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                despesas.Add(LerDespesa(reader));
            }

            return despesas;
        }

        /// <summary>
        /// Filters in memory after loading every expense of the user. A null period returns the
        /// full list unfiltered.
        /// </summary>
        public static List<SaudeDespesa> ObterDespesasDoPeriodo(
            int utilizadorId,
            PeriodoFinanceiro periodo)
        {
            List<SaudeDespesa> despesas = ObterDespesas(utilizadorId);

            if (periodo == null)
            {
                return despesas;
            }

            return despesas
                .Where(despesa =>
                {
                    // Data is stored as text, so each row is parsed. Rows with empty or
                    // unparseable dates are left out of any period.
                    DateTime? data = ConverterDataOuNull(despesa.Data);

                    if (!data.HasValue)
                    {
                        return false;
                    }

                    // Both bounds are inclusive and compared by calendar day only. Example: an
                    // expense at 23:00 on the period's last day is kept, because its .Date equals
                    // DataFim.Date.
                    return data.Value.Date >= periodo.DataInicio.Date &&
                           data.Value.Date <= periodo.DataFim.Date;
                })
                .ToList();
        }

        /// <summary>
        /// Looks up one expense scoped to the user. Returns null when the id does not exist or
        /// belongs to another user.
        /// </summary>
        public static SaudeDespesa? ObterDespesaPorId(
            int despesaId,
            int utilizadorId)
        {
            SaudeDatabaseService.GarantirTabelas();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeDespesas
                WHERE Id = @Id
                  AND UtilizadorId = @UtilizadorId
                LIMIT 1;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@Id", despesaId);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            if (reader.Read())
            {
                return LerDespesa(reader);
            }

            return null;
        }

        /// <summary>
        /// Returns a row id in both branches: the new id after an insert, or the unchanged
        /// despesa.Id after an update, even when the update matched no row.
        /// </summary>
        public static int GuardarDespesa(SaudeDespesa despesa)
        {
            if (despesa == null)
            {
                throw new ArgumentNullException(nameof(despesa));
            }

            SaudeDatabaseService.GarantirTabelas();

            // Stamps DataUltimaEdicao on the caller's object before either branch runs.
            despesa.DataUltimaEdicao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (despesa.Id <= 0)
            {
                return InserirDespesa(connection, despesa);
            }

            AtualizarDespesa(connection, despesa);
            return despesa.Id;
        }

        /// <summary>
        /// Runs the INSERT and SELECT last_insert_rowid() as one command on the same connection, so
        /// ExecuteScalar returns the id SQLite assigned to this insert.
        /// </summary>
        private static int InserirDespesa(SqliteConnection connection, SaudeDespesa despesa)
        {
            despesa.DataCriacao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string sql = @"
                INSERT INTO SaudeDespesas
                (
                    UtilizadorId,
                    Tipo,
                    Descricao,
                    Entidade,
                    Data,
                    Valor,
                    MetodoPagamento,
                    CartaoId,
                    Estado,
                    ValorPago,
                    Recorrente,
                    Reembolsavel,
                    Comparticipado,
                    AfetaOrcamento,
                    CaminhoComprovativo,
                    NomeComprovativo,
                    Observacoes,
                    DataCriacao,
                    DataUltimaEdicao
                )
                VALUES
                (
                    @UtilizadorId,
                    @Tipo,
                    @Descricao,
                    @Entidade,
                    @Data,
                    @Valor,
                    @MetodoPagamento,
                    @CartaoId,
                    @Estado,
                    @ValorPago,
                    @Recorrente,
                    @Reembolsavel,
                    @Comparticipado,
                    @AfetaOrcamento,
                    @CaminhoComprovativo,
                    @NomeComprovativo,
                    @Observacoes,
                    @DataCriacao,
                    @DataUltimaEdicao
                );

                SELECT last_insert_rowid();
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            PreencherParametrosDespesa(command, despesa);

            // last_insert_rowid is a 64-bit value that Convert.ToInt32 narrows, throwing
            // OverflowException beyond int range. Unlike the settings insert, the id is written
            // back to the object.
            int id = Convert.ToInt32(command.ExecuteScalar());
            despesa.Id = id;

            return id;
        }

        /// <summary>
        /// Uses the same user scoping as the settings update: Id and UtilizadorId must both match,
        /// and DataCriacao and UtilizadorId stay as stored.
        /// </summary>
        private static void AtualizarDespesa(SqliteConnection connection, SaudeDespesa despesa)
        {
            string sql = @"
                UPDATE SaudeDespesas
                SET
                    Tipo = @Tipo,
                    Descricao = @Descricao,
                    Entidade = @Entidade,
                    Data = @Data,
                    Valor = @Valor,
                    MetodoPagamento = @MetodoPagamento,
                    CartaoId = @CartaoId,
                    Estado = @Estado,
                    ValorPago = @ValorPago,
                    Recorrente = @Recorrente,
                    Reembolsavel = @Reembolsavel,
                    Comparticipado = @Comparticipado,
                    AfetaOrcamento = @AfetaOrcamento,
                    CaminhoComprovativo = @CaminhoComprovativo,
                    NomeComprovativo = @NomeComprovativo,
                    Observacoes = @Observacoes,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id
                  AND UtilizadorId = @UtilizadorId;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            PreencherParametrosDespesa(command, despesa);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Strings default to empty text, CartaoId to SQL NULL when absent, and Estado to
        /// "pendente" when null. A new expense without a state is therefore stored as pending and
        /// counted by CalcularResumo in TotalPendente.
        /// </summary>
        private static void PreencherParametrosDespesa(SqliteCommand command, SaudeDespesa despesa)
        {
            command.Parameters.AddWithValue("@Id", despesa.Id);
            command.Parameters.AddWithValue("@UtilizadorId", despesa.UtilizadorId);
            command.Parameters.AddWithValue("@Tipo", despesa.Tipo ?? "");
            command.Parameters.AddWithValue("@Descricao", despesa.Descricao ?? "");
            command.Parameters.AddWithValue("@Entidade", despesa.Entidade ?? "");
            command.Parameters.AddWithValue("@Data", despesa.Data ?? "");
            command.Parameters.AddWithValue("@Valor", despesa.Valor);
            command.Parameters.AddWithValue("@MetodoPagamento", despesa.MetodoPagamento ?? "");

            // A missing card is bound as DBNull.Value, which stores SQL NULL. LerIntOuNull turns
            // it back into null on read.
            if (despesa.CartaoId.HasValue)
            {
                command.Parameters.AddWithValue("@CartaoId", despesa.CartaoId.Value);
            }
            else
            {
                command.Parameters.AddWithValue("@CartaoId", DBNull.Value);
            }

            command.Parameters.AddWithValue("@Estado", despesa.Estado ?? "pendente");
            command.Parameters.AddWithValue("@ValorPago", despesa.ValorPago);
            command.Parameters.AddWithValue("@Recorrente", despesa.Recorrente ? 1 : 0);
            command.Parameters.AddWithValue("@Reembolsavel", despesa.Reembolsavel ? 1 : 0);
            command.Parameters.AddWithValue("@Comparticipado", despesa.Comparticipado ? 1 : 0);
            command.Parameters.AddWithValue("@AfetaOrcamento", despesa.AfetaOrcamento ? 1 : 0);
            command.Parameters.AddWithValue("@CaminhoComprovativo", despesa.CaminhoComprovativo ?? "");
            command.Parameters.AddWithValue("@NomeComprovativo", despesa.NomeComprovativo ?? "");
            command.Parameters.AddWithValue("@Observacoes", despesa.Observacoes ?? "");
            command.Parameters.AddWithValue("@DataCriacao", despesa.DataCriacao ?? "");
            command.Parameters.AddWithValue("@DataUltimaEdicao", despesa.DataUltimaEdicao ?? "");
        }

        /// <summary>
        /// Deletes only when both ids match. A missing or foreign id deletes nothing and does not
        /// throw. The row's receipt file is not touched here.
        /// </summary>
        public static void EliminarDespesa(int despesaId, int utilizadorId)
        {
            SaudeDatabaseService.GarantirTabelas();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                DELETE FROM SaudeDespesas
                WHERE Id = @Id
                  AND UtilizadorId = @UtilizadorId;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@Id", despesaId);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.ExecuteNonQuery();
        }

        // ============================
        // MEDICAÇÃO
        // ============================

        public static List<SaudeMedicamento> ObterMedicamentos(int utilizadorId)
        {
            // Orders by Estado text, then ProximaCompra text, then Nome, so the state groups
            // follow the alphabetical order of the stored state strings.
            SaudeDatabaseService.GarantirTabelas();

            List<SaudeMedicamento> medicamentos = new List<SaudeMedicamento>();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeMedicamentos
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Estado, ProximaCompra, Nome;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                medicamentos.Add(LerMedicamento(reader));
            }

            return medicamentos;
        }

        // ============================
        // TRATAMENTOS
        // ============================

        public static List<SaudeTratamento> ObterTratamentos(int utilizadorId)
        {
            // Sorted by Estado, then by the most recent DataInicio text first, then by Nome.
            SaudeDatabaseService.GarantirTabelas();

            List<SaudeTratamento> tratamentos = new List<SaudeTratamento>();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeTratamentos
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Estado, DataInicio DESC, Nome;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                tratamentos.Add(LerTratamento(reader));
            }

            return tratamentos;
        }

        // ============================
        // REEMBOLSOS
        // ============================

        public static List<SaudeReembolso> ObterReembolsos(int utilizadorId)
        {
            // Returns all of the user's reimbursements, latest DataEnvio text first, with Id as
            // the tie-breaker.
            SaudeDatabaseService.GarantirTabelas();

            List<SaudeReembolso> reembolsos = new List<SaudeReembolso>();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeReembolsos
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY DataEnvio DESC, Id DESC;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                reembolsos.Add(LerReembolso(reader));
            }

            return reembolsos;
        }

        // ============================
        // SEGURO DE SAÚDE
        // ============================

        public static SaudeSeguro? ObterSeguro(int utilizadorId)
        {
            // Picks one policy. Ativo DESC puts rows stored as 1 ahead of 0, and Id DESC then
            // picks the highest id, so an active policy wins over a newer inactive one. Returns
            // null when the user has none.
            SaudeDatabaseService.GarantirTabelas();

            using SqliteConnection connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string sql = @"
                SELECT *
                FROM SaudeSeguros
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Ativo DESC, Id DESC
                LIMIT 1;
            ";

            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using SqliteDataReader reader = command.ExecuteReader();

            if (reader.Read())
            {
                return LerSeguro(reader);
            }

            return null;
        }

        // ============================
        // RESUMO
        // ============================

        public static SaudeResumoMensal CalcularResumo(
            int utilizadorId,
            PeriodoFinanceiro periodo)
        {
            // Only expenses are limited to the period; reimbursements, medication and treatments
            // are loaded for the user as a whole. Each loader opens its own connection, and
            // settings are read with one more query further down.
            List<SaudeDespesa> despesas = ObterDespesasDoPeriodo(utilizadorId, periodo);
            List<SaudeReembolso> reembolsos = ObterReembolsos(utilizadorId);
            List<SaudeMedicamento> medicamentos = ObterMedicamentos(utilizadorId);
            List<SaudeTratamento> tratamentos = ObterTratamentos(utilizadorId);

            // A paid expense counts its ValorPago when positive, otherwise its full Valor.
            // Example: Valor 80 with ValorPago 0 adds 80, and Valor 80 with ValorPago 75 adds 75.
            decimal totalPago = despesas
                .Where(d => NormalizarEstado(d.Estado) == "pago")
                .Sum(d => d.ValorPago > 0 ? d.ValorPago : d.Valor);

            // "previsto" and "pendente" are summed together at full Valor, ignoring any ValorPago.
            decimal totalPendente = despesas
                .Where(d => NormalizarEstado(d.Estado) == "pendente" || NormalizarEstado(d.Estado) == "previsto")
                .Sum(d => d.Valor);

            // The outstanding part of a partly paid expense is clamped at zero. Example: Valor 100
            // and ValorPago 30 give 70 here and 30 in totalParcialPago, while ValorPago 120 gives
            // 0 here and 100 there. The two parts always add up to Valor.
            decimal totalParcial = despesas
                .Where(d => NormalizarEstado(d.Estado) == "parcial")
                .Sum(d => Math.Max(0m, d.Valor - d.ValorPago));

            decimal totalParcialPago = despesas
                .Where(d => NormalizarEstado(d.Estado) == "parcial")
                .Sum(d => Math.Min(d.ValorPago, d.Valor));

            // Open reimbursements are those in any of these four states. Each contributes
            // ValorPrevisto when positive, otherwise ValorPedido. A stored "Em análise" normalises
            // to "em_analise" and matches here.
            decimal reembolsosPendentes = reembolsos
                .Where(r =>
                    NormalizarEstado(r.Estado) == "por_enviar" ||
                    NormalizarEstado(r.Estado) == "enviado" ||
                    NormalizarEstado(r.Estado) == "em_analise" ||
                    NormalizarEstado(r.Estado) == "aprovado")
                .Sum(r => r.ValorPrevisto > 0 ? r.ValorPrevisto : r.ValorPedido);

            // Only rows in state "recebido" count, using ValorRecebido whatever was requested.
            decimal reembolsosRecebidos = reembolsos
                .Where(r => NormalizarEstado(r.Estado) == "recebido")
                .Sum(r => r.ValorRecebido);

            // Active medication adds its monthly estimate; any other state, including empty, adds
            // nothing.
            decimal medicacaoAtiva = medicamentos
                .Where(m => NormalizarEstado(m.Estado) == "ativo")
                .Sum(m => EstimarCustoMensalMedicamento(m));

            // Per-session data takes priority. Example: CustoPorSessao 25 and SessoesPorMes 4 give
            // 100 a month. With either of those missing, a ValorTotalPrevisto of 600 is spread
            // over 12 months as 50; with neither, the result is 0.
            decimal tratamentosAtivos = tratamentos
                .Where(t => NormalizarEstado(t.Estado) == "ativo")
                .Sum(t =>
                {
                    if (t.CustoPorSessao > 0 && t.SessoesPorMes > 0)
                    {
                        return t.CustoPorSessao * t.SessoesPorMes;
                    }

                    return t.ValorTotalPrevisto > 0 ? t.ValorTotalPrevisto / 12m : 0m;
                });

            // Both parts of a partial expense are added, so each partly paid expense contributes
            // its full Valor, and reimbursements are not subtracted. Example: paid 80, pending 50,
            // partial 70 plus 30 and medication 10 give 240, so CustoAnualPrevisto becomes 2880.
            decimal custoMensal = totalPago + totalPendente + totalParcial + totalParcialPago + medicacaoAtiva + tratamentosAtivos;

            // Missing receipts are counted only for paid expenses whose path is empty or
            // whitespace; pending and partial ones are not counted.
            int comprovativosEmFalta = despesas.Count(d =>
                string.IsNullOrWhiteSpace(d.CaminhoComprovativo) &&
                NormalizarEstado(d.Estado) == "pago");

            // AlertasCriticos counts conditions, not items, so it is at most three. There is one
            // each for missing receipts, open reimbursements and a reserve below its target, and
            // ten missing receipts still add only one.
            int alertas = 0;

            if (comprovativosEmFalta > 0)
            {
                alertas++;
            }

            if (reembolsosPendentes > 0)
            {
                alertas++;
            }

            // Reading settings here creates and stores the default settings row if the user has
            // none, so computing a summary can write to the database.
            SaudeConfiguracao configuracao = ObterOuCriarConfiguracao(utilizadorId);

            // A target of zero or less means there is no reserve goal, and it never raises the
            // alert.
            if (configuracao.ReservaObjetivo > 0 && configuracao.ReservaAtual < configuracao.ReservaObjetivo)
            {
                alertas++;
            }

            return new SaudeResumoMensal
            {
                TotalPago = totalPago,
                TotalPendente = totalPendente,
                TotalParcial = totalParcial,
                ReembolsosPendentes = reembolsosPendentes,
                ReembolsosRecebidos = reembolsosRecebidos,
                CustoMensalPrevisto = custoMensal,
                CustoAnualPrevisto = custoMensal * 12m,
                ComprovativosEmFalta = comprovativosEmFalta,
                AlertasCriticos = alertas
            };
        }

        /// <summary>
        /// Normalises Periodicidade like a state, so case, spaces and accents do not matter, then
        /// scales one purchase to a month using four weeks per month. Example: CustoPorCompra 30
        /// gives 120 semanal, 60 quinzenal, 15 bimestral, 10 trimestral, 5 semestral and 2.5 anual.
        /// Unknown or empty values fall back to monthly.
        /// </summary>
        private static decimal EstimarCustoMensalMedicamento(SaudeMedicamento medicamento)
        {
            string periodicidade = NormalizarEstado(medicamento.Periodicidade);

            return periodicidade switch
            {
                "semanal" => medicamento.CustoPorCompra * 4,
                "quinzenal" => medicamento.CustoPorCompra * 2,
                "mensal" => medicamento.CustoPorCompra,
                "bimestral" => medicamento.CustoPorCompra / 2,
                "trimestral" => medicamento.CustoPorCompra / 3,
                "semestral" => medicamento.CustoPorCompra / 6,
                "anual" => medicamento.CustoPorCompra / 12,
                _ => medicamento.CustoPorCompra
            };
        }

        // ============================
        // LEITURA
        // ============================

        private static SaudeConfiguracao LerConfiguracao(SqliteDataReader reader)
        {
            // Maps the row by column name. Perfil goes through LerInt, so either a stored number
            // or a profile name works, and an unmatched name becomes 0 cast to the enum.
            return new SaudeConfiguracao
            {
                Id = LerInt(reader, "Id"),
                UtilizadorId = LerInt(reader, "UtilizadorId"),
                Perfil = (SaudePerfilUtilizador)LerInt(reader, "Perfil"),
                MostrarDespesas = LerBool(reader, "MostrarDespesas"),
                MostrarMedicacao = LerBool(reader, "MostrarMedicacao"),
                MostrarTratamentos = LerBool(reader, "MostrarTratamentos"),
                MostrarSeguro = LerBool(reader, "MostrarSeguro"),
                MostrarReembolsos = LerBool(reader, "MostrarReembolsos"),
                MostrarReserva = LerBool(reader, "MostrarReserva"),
                MostrarBemEstar = LerBool(reader, "MostrarBemEstar"),
                MostrarTransportes = LerBool(reader, "MostrarTransportes"),
                MostrarApoioCuidador = LerBool(reader, "MostrarApoioCuidador"),
                ReservaObjetivo = LerDecimal(reader, "ReservaObjetivo"),
                ReservaAtual = LerDecimal(reader, "ReservaAtual"),
                ReservaMesesSeguranca = LerInt(reader, "ReservaMesesSeguranca"),
                OrcamentoMensalSaude = LerDecimal(reader, "OrcamentoMensalSaude"),
                DataCriacao = LerString(reader, "DataCriacao"),
                DataUltimaEdicao = LerString(reader, "DataUltimaEdicao")
            };
        }

        /// <summary>
        /// CartaoId is the only nullable field; every other NULL becomes 0, false or empty text. A
        /// NULL Estado therefore comes back as empty text and is saved again as empty text, not as
        /// the "pendente" default.
        /// </summary>
        private static SaudeDespesa LerDespesa(SqliteDataReader reader)
        {
            return new SaudeDespesa
            {
                Id = LerInt(reader, "Id"),
                UtilizadorId = LerInt(reader, "UtilizadorId"),
                Tipo = LerString(reader, "Tipo"),
                Descricao = LerString(reader, "Descricao"),
                Entidade = LerString(reader, "Entidade"),
                Data = LerString(reader, "Data"),
                Valor = LerDecimal(reader, "Valor"),
                MetodoPagamento = LerString(reader, "MetodoPagamento"),
                CartaoId = LerIntOuNull(reader, "CartaoId"),
                Estado = LerString(reader, "Estado"),
                ValorPago = LerDecimal(reader, "ValorPago"),
                Recorrente = LerBool(reader, "Recorrente"),
                Reembolsavel = LerBool(reader, "Reembolsavel"),
                Comparticipado = LerBool(reader, "Comparticipado"),
                AfetaOrcamento = LerBool(reader, "AfetaOrcamento"),
                CaminhoComprovativo = LerString(reader, "CaminhoComprovativo"),
                NomeComprovativo = LerString(reader, "NomeComprovativo"),
                Observacoes = LerString(reader, "Observacoes"),
                DataCriacao = LerString(reader, "DataCriacao"),
                DataUltimaEdicao = LerString(reader, "DataUltimaEdicao")
            };
        }

        /// <summary>
        /// Every column is read through the same helpers, so NULL amounts become 0 and NULL text
        /// becomes empty.
        /// </summary>
        private static SaudeMedicamento LerMedicamento(SqliteDataReader reader)
        {
            return new SaudeMedicamento
            {
                Id = LerInt(reader, "Id"),
                UtilizadorId = LerInt(reader, "UtilizadorId"),
                Nome = LerString(reader, "Nome"),
                Observacao = LerString(reader, "Observacao"),
                CustoPorCompra = LerDecimal(reader, "CustoPorCompra"),
                Periodicidade = LerString(reader, "Periodicidade"),
                ProximaCompra = LerString(reader, "ProximaCompra"),
                FarmaciaHabitual = LerString(reader, "FarmaciaHabitual"),
                Comparticipado = LerBool(reader, "Comparticipado"),
                ValorComparticipado = LerDecimal(reader, "ValorComparticipado"),
                Estado = LerString(reader, "Estado"),
                DataCriacao = LerString(reader, "DataCriacao"),
                DataUltimaEdicao = LerString(reader, "DataUltimaEdicao")
            };
        }

        /// <summary>
        /// SessoesPorMes and CustoPorSessao read as 0 when NULL, which sends CalcularResumo to the
        /// ValorTotalPrevisto fallback.
        /// </summary>
        private static SaudeTratamento LerTratamento(SqliteDataReader reader)
        {
            return new SaudeTratamento
            {
                Id = LerInt(reader, "Id"),
                UtilizadorId = LerInt(reader, "UtilizadorId"),
                Nome = LerString(reader, "Nome"),
                Tipo = LerString(reader, "Tipo"),
                Entidade = LerString(reader, "Entidade"),
                DataInicio = LerString(reader, "DataInicio"),
                DataFimPrevista = LerString(reader, "DataFimPrevista"),
                Frequencia = LerString(reader, "Frequencia"),
                CustoPorSessao = LerDecimal(reader, "CustoPorSessao"),
                SessoesPorMes = LerInt(reader, "SessoesPorMes"),
                ValorTotalPrevisto = LerDecimal(reader, "ValorTotalPrevisto"),
                ValorPago = LerDecimal(reader, "ValorPago"),
                Estado = LerString(reader, "Estado"),
                Observacoes = LerString(reader, "Observacoes"),
                DataCriacao = LerString(reader, "DataCriacao"),
                DataUltimaEdicao = LerString(reader, "DataUltimaEdicao")
            };
        }

        /// <summary>
        /// SaudeDespesaId stays null when the reimbursement is not linked to an expense row.
        /// </summary>
        private static SaudeReembolso LerReembolso(SqliteDataReader reader)
        {
            return new SaudeReembolso
            {
                Id = LerInt(reader, "Id"),
                UtilizadorId = LerInt(reader, "UtilizadorId"),
                SaudeDespesaId = LerIntOuNull(reader, "SaudeDespesaId"),
                Entidade = LerString(reader, "Entidade"),
                ValorPago = LerDecimal(reader, "ValorPago"),
                ValorPedido = LerDecimal(reader, "ValorPedido"),
                ValorPrevisto = LerDecimal(reader, "ValorPrevisto"),
                ValorRecebido = LerDecimal(reader, "ValorRecebido"),
                DataEnvio = LerString(reader, "DataEnvio"),
                DataEsperada = LerString(reader, "DataEsperada"),
                DataRecebido = LerString(reader, "DataRecebido"),
                Estado = LerString(reader, "Estado"),
                CaminhoComprovativo = LerString(reader, "CaminhoComprovativo"),
                NomeComprovativo = LerString(reader, "NomeComprovativo"),
                Observacoes = LerString(reader, "Observacoes"),
                DataCriacao = LerString(reader, "DataCriacao"),
                DataUltimaEdicao = LerString(reader, "DataUltimaEdicao")
            };
        }

        /// <summary>
        /// Ativo uses LerBool, so only a stored 1 counts as active, matching the Ativo DESC
        /// ordering in ObterSeguro.
        /// </summary>
        private static SaudeSeguro LerSeguro(SqliteDataReader reader)
        {
            return new SaudeSeguro
            {
                Id = LerInt(reader, "Id"),
                UtilizadorId = LerInt(reader, "UtilizadorId"),
                Ativo = LerBool(reader, "Ativo"),
                Seguradora = LerString(reader, "Seguradora"),
                Mensalidade = LerDecimal(reader, "Mensalidade"),
                DataRenovacao = LerString(reader, "DataRenovacao"),
                PlafondAnual = LerDecimal(reader, "PlafondAnual"),
                PlafondUsado = LerDecimal(reader, "PlafondUsado"),
                Franquia = LerDecimal(reader, "Franquia"),
                PercentagemReembolsoMedia = LerDecimal(reader, "PercentagemReembolsoMedia"),
                Observacoes = LerString(reader, "Observacoes"),
                DataCriacao = LerString(reader, "DataCriacao"),
                DataUltimaEdicao = LerString(reader, "DataUltimaEdicao")
            };
        }

        /// <summary>
        /// GetOrdinal throws when the column is absent from the result set, so each mapper needs
        /// SELECT * to include every column it names. The same holds for all the Ler helpers.
        /// </summary>
        private static string LerString(SqliteDataReader reader, string coluna)
        {
            int index = reader.GetOrdinal(coluna);

            if (reader.IsDBNull(index))
            {
                return "";
            }

            return reader.GetString(index);
        }

        private static int LerInt(SqliteDataReader reader, string coluna)
        {
            int index = reader.GetOrdinal(coluna);

            if (reader.IsDBNull(index))
            {
                return 0;
            }

            // GetValue can return a long, double or string depending on how SQLite stored the
            // value. The value is turned into text and parsed, so each storage type reads the same
            // way.
            object? valorLido = reader.GetValue(index);

            if (valorLido == null)
            {
                return 0;
            }

            string texto = valorLido.ToString()?.Trim() ?? "";

            if (string.IsNullOrWhiteSpace(texto))
            {
                return 0;
            }

            // Example: a stored "12" or 12 both return 12. Text such as "Recorrente" fails this
            // parse and falls to the name lookup below, returning
            // (int)SaudePerfilUtilizador.Recorrente.
            if (int.TryParse(texto, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int valorInteiro))
            {
                return valorInteiro;
            }

            // Any text that is neither an integer nor one of the four profile names yields 0, for
            // every column read through LerInt, not only Perfil.
            return texto.ToLowerInvariant() switch
            {
                "simples" => (int)SaudePerfilUtilizador.Simples,
                "recorrente" => (int)SaudePerfilUtilizador.Recorrente,
                "intensivo" => (int)SaudePerfilUtilizador.Intensivo,
                "personalizado" => (int)SaudePerfilUtilizador.Personalizado,
                _ => 0
            };
        }

        /// <summary>
        /// Unlike LerInt, non-numeric text here makes Convert.ToInt32 throw FormatException instead
        /// of yielding 0.
        /// </summary>
        private static int? LerIntOuNull(SqliteDataReader reader, string coluna)
        {
            int index = reader.GetOrdinal(coluna);

            if (reader.IsDBNull(index))
            {
                return null;
            }

            return Convert.ToInt32(reader.GetValue(index));
        }

        /// <summary>
        /// Conversion uses invariant culture, so a stored text like "12.50" reads as 12.50 whatever
        /// the machine's culture is.
        /// </summary>
        private static decimal LerDecimal(SqliteDataReader reader, string coluna)
        {
            int index = reader.GetOrdinal(coluna);

            if (reader.IsDBNull(index))
            {
                return 0m;
            }

            return Convert.ToDecimal(
                reader.GetValue(index),
                System.Globalization.CultureInfo.InvariantCulture
            );
        }

        /// <summary>
        /// Only exactly 1 is true; 0, 2 or -1 are false. Text "1" also converts, but text such as
        /// "true" makes Convert.ToInt32 throw.
        /// </summary>
        private static bool LerBool(SqliteDataReader reader, string coluna)
        {
            int index = reader.GetOrdinal(coluna);

            if (reader.IsDBNull(index))
            {
                return false;
            }

            return Convert.ToInt32(reader.GetValue(index)) == 1;
        }

        /// <summary>
        /// The four exact formats are tried first under invariant culture, so a day-first slash
        /// date is always read as day then month. Only when none of them match does
        /// DateTime.TryParse fall back to the current culture. Returns null for empty or
        /// unparseable input.
        /// </summary>
        private static DateTime? ConverterDataOuNull(string? data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return null;
            }

            string dataLimpa = data.Trim();

            string[] formatos =
            {
                "dd/MM/yyyy",
                "yyyy-MM-dd",
                "yyyy-MM-dd HH:mm:ss",
                "dd/MM/yyyy HH:mm:ss"
            };

            if (DateTime.TryParseExact(
                    dataLimpa,
                    formatos,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out DateTime resultado))
            {
                return resultado;
            }

            if (DateTime.TryParse(dataLimpa, out DateTime resultadoLivre))
            {
                return resultadoLivre;
            }

            return null;
        }

        /// <summary>
        /// Used for both states and periodicities. It trims, lowercases, turns spaces into
        /// underscores and strips common Portuguese accents, so "Em análise" becomes "em_analise"
        /// and " Pago " becomes "pago". Lowercasing runs first, so accented capitals are handled
        /// too.
        /// </summary>
        private static string NormalizarEstado(string? estado)
        {
            return (estado ?? "")
                .Trim()
                .ToLowerInvariant()
                .Replace(" ", "_")
                .Replace("á", "a")
                .Replace("à", "a")
                .Replace("ã", "a")
                .Replace("â", "a")
                .Replace("é", "e")
                .Replace("ê", "e")
                .Replace("í", "i")
                .Replace("ó", "o")
                .Replace("õ", "o")
                .Replace("ô", "o")
                .Replace("ú", "u")
                .Replace("ç", "c");
        }

        // ============================
        // COMPROVATIVOS
        // ============================

        public static void AnexarComprovativoDespesa(
            int utilizadorId,
            int despesaId,
            string caminhoOrigem)
        {
            // All checks run before any file or database work. Non-positive ids throw
            // InvalidOperationException, and an empty or missing source path throws
            // FileNotFoundException.
            if (utilizadorId <= 0)
            {
                throw new InvalidOperationException("Utilizador inválido.");
            }

            if (despesaId <= 0)
            {
                throw new InvalidOperationException("Despesa de saúde inválida.");
            }

            if (string.IsNullOrWhiteSpace(caminhoOrigem) ||
                !System.IO.File.Exists(caminhoOrigem))
            {
                throw new System.IO.FileNotFoundException(
                    "O comprovativo selecionado não foi encontrado.",
                    caminhoOrigem);
            }

            // The lookup is scoped to the user, so another user's expense is reported as no longer
            // existing.
            SaudeDespesa? despesa = ObterDespesaPorId(despesaId, utilizadorId);

            if (despesa == null)
            {
                throw new InvalidOperationException("A despesa de saúde já não existe.");
            }

            // The old path is captured before it is overwritten, so that file can be removed after
            // the save.
            string caminhoAtual = despesa.CaminhoComprovativo ?? "";

            // The copy happens before the database update, and the returned path, not the source
            // path, is what gets stored.
            string caminhoGuardado =
                FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                    utilizadorId,
                    "ComprovativosSaude",
                    $"DespesaSaude_{despesaId}",
                    "comprovativo_saude",
                    caminhoOrigem,
                    ".pdf"
                );

            despesa.CaminhoComprovativo = caminhoGuardado;
            // NomeComprovativo keeps the source file's name, which can differ from the stored
            // copy's name.
            despesa.NomeComprovativo = System.IO.Path.GetFileName(caminhoOrigem);

            // The new path is saved before the old file is removed. If saving throws, the old file
            // stays and the row still points to it.
            GuardarDespesa(despesa);

            // This runs even when caminhoAtual is empty, that is, when the expense had no receipt
            // before.
            FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                utilizadorId,
                caminhoAtual
            );
        }

        /// <summary>
        /// Removal is lenient where attaching is strict: invalid ids still throw, but a missing or
        /// foreign expense returns silently.
        /// </summary>
        public static void RemoverComprovativoDespesa(
            int utilizadorId,
            int despesaId)
        {
            if (utilizadorId <= 0)
            {
                throw new InvalidOperationException("Utilizador inválido.");
            }

            if (despesaId <= 0)
            {
                throw new InvalidOperationException("Despesa de saúde inválida.");
            }

            SaudeDespesa? despesa = ObterDespesaPorId(despesaId, utilizadorId);

            if (despesa == null)
            {
                return;
            }

            string caminhoAtual = despesa.CaminhoComprovativo ?? "";

            // Both path and name are cleared and saved first. The file is removed only afterwards,
            // so a failed save leaves both the file and the row unchanged.
            despesa.CaminhoComprovativo = "";
            despesa.NomeComprovativo = "";

            GuardarDespesa(despesa);

            FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                utilizadorId,
                caminhoAtual
            );
        }
    }
}
