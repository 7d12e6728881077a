/*
 * Stores and maintains recurring income templates in the RecebimentosFixos table and turns them
 * into real rows in Recebimentos, one per template per cycle. The add, list, update and delete
 * methods each open their own SQLite connection and run a single parameterised statement.
 * GerarRecebimentosDoCiclo reads both tables and then writes through
 * RecebimentoService.AdicionarRecebimento. It tags each generated row with the template's Id and a
 * year-month cycle key, and checks that pair so a template is generated at most once per cycle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    public static class RecebimentoFixoService
    {
        public static void AdicionarRecebimentoFixo(
            int utilizadorId,
            RecebimentoFixo recebimentoFixo)
        {
            // A new connection is opened and disposed on every call, so no connection or
            // transaction is shared between methods.
            using var connection = new SqliteConnection(
                DatabaseService.ConnectionString);

            connection.Open();

            using var command = new SqliteCommand(@"
                INSERT INTO RecebimentosFixos
                (UtilizadorId, Descricao, Categoria, Origem, Valor, Metodo, DiaMovimento, EstadoInicial, Observacoes, Ativo)
                VALUES
                (@UtilizadorId, @Descricao, @Categoria, @Origem, @Valor, @Metodo, @DiaMovimento, @EstadoInicial, @Observacoes, @Ativo);
            ", connection);

            // Null text fields are stored as empty strings, and a null EstadoInicial becomes
            // "Pendente". The table therefore receives no NULLs from this method except possibly
            // DiaMovimento.
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@Descricao", recebimentoFixo.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", recebimentoFixo.Categoria ?? "");
            command.Parameters.AddWithValue("@Origem", recebimentoFixo.Origem ?? "");
            command.Parameters.AddWithValue("@Valor", recebimentoFixo.Valor ?? "");
            command.Parameters.AddWithValue("@Metodo", recebimentoFixo.Metodo ?? "");
            command.Parameters.AddWithValue("@DiaMovimento", recebimentoFixo.DiaMovimento);
            command.Parameters.AddWithValue("@EstadoInicial", recebimentoFixo.EstadoInicial ?? "Pendente");
            command.Parameters.AddWithValue("@Observacoes", recebimentoFixo.Observacoes ?? "");
            // Anything other than an explicit false is stored as 1, so a template is active by
            // default.
            command.Parameters.AddWithValue("@Ativo", recebimentoFixo.Ativo == false ? 0 : 1);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns every template of the user, newest first (Id DESC). Id, DiaMovimento and Ativo
        /// go through Convert.ToInt32, so those columns must hold numbers. Ativo is true only when
        /// the stored value is exactly 1.
        /// </summary>
        public static List<RecebimentoFixo> ObterRecebimentosFixos(int utilizadorId)
        {
            var lista = new List<RecebimentoFixo>();

            using var connection = new SqliteConnection(
                DatabaseService.ConnectionString);

            connection.Open();

            using var command = new SqliteCommand(@"
                SELECT Id, Descricao, Categoria, Origem, Valor, Metodo, DiaMovimento, EstadoInicial, Observacoes, Ativo
                FROM RecebimentosFixos
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ", connection);

            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                lista.Add(new RecebimentoFixo
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    Descricao = reader["Descricao"]?.ToString() ?? "",
                    Categoria = reader["Categoria"]?.ToString() ?? "",
                    Origem = reader["Origem"]?.ToString() ?? "",
                    Valor = reader["Valor"]?.ToString() ?? "",
                    Metodo = reader["Metodo"]?.ToString() ?? "",
                    DiaMovimento = Convert.ToInt32(reader["DiaMovimento"]),
                    EstadoInicial = reader["EstadoInicial"]?.ToString() ?? "Pendente",
                    Observacoes = reader["Observacoes"]?.ToString() ?? "",
                    Ativo = Convert.ToInt32(reader["Ativo"]) == 1
                });
            }

            return lista;
        }

        /// <summary>
        /// Rewrites every editable column of the row with the given Id; UtilizadorId is not in the
        /// SET, so the owner never changes. Rows already generated in Recebimentos are not touched
        /// here; RecebimentoService.AtualizarRecebimentosGeradosPorFixo updates the future,
        /// unedited ones.
        /// </summary>
        public static void AtualizarRecebimentoFixo(RecebimentoFixo recebimentoFixo)
        {
            using var connection = new SqliteConnection(
                DatabaseService.ConnectionString);

            connection.Open();

            using var command = new SqliteCommand(@"
                UPDATE RecebimentosFixos
                SET Descricao = @Descricao,
                    Categoria = @Categoria,
                    Origem = @Origem,
                    Valor = @Valor,
                    Metodo = @Metodo,
                    DiaMovimento = @DiaMovimento,
                    EstadoInicial = @EstadoInicial,
                    Observacoes = @Observacoes,
                    Ativo = @Ativo
                WHERE Id = @Id;
            ", connection);

            command.Parameters.AddWithValue("@Id", recebimentoFixo.Id);
            command.Parameters.AddWithValue("@Descricao", recebimentoFixo.Descricao ?? "");
            command.Parameters.AddWithValue("@Categoria", recebimentoFixo.Categoria ?? "");
            command.Parameters.AddWithValue("@Origem", recebimentoFixo.Origem ?? "");
            command.Parameters.AddWithValue("@Valor", recebimentoFixo.Valor ?? "");
            command.Parameters.AddWithValue("@Metodo", recebimentoFixo.Metodo ?? "");
            command.Parameters.AddWithValue("@DiaMovimento", recebimentoFixo.DiaMovimento);
            command.Parameters.AddWithValue("@EstadoInicial", recebimentoFixo.EstadoInicial ?? "Pendente");
            command.Parameters.AddWithValue("@Observacoes", recebimentoFixo.Observacoes ?? "");
            command.Parameters.AddWithValue("@Ativo", recebimentoFixo.Ativo == false ? 0 : 1);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes only the template row. Recebimentos rows that reference it keep their
        /// RecebimentoFixoId unless RecebimentoService.EliminarRecebimentosPorRecebimentoFixoId is
        /// also called.
        /// </summary>
        public static void EliminarRecebimentoFixo(int id)
        {
            using var connection = new SqliteConnection(
                DatabaseService.ConnectionString);

            connection.Open();

            using var command = new SqliteCommand(
                "DELETE FROM RecebimentosFixos WHERE Id = @Id",
                connection);

            command.Parameters.AddWithValue("@Id", id);

            command.ExecuteNonQuery();
        }

        // Garante, no ciclo mostrado, a linha de cada recebimento fixo ativo (criada uma só vez por ciclo).
        // Os ciclos já fechados ficam como estão.
        public static void GerarRecebimentosDoCiclo(int utilizadorId, PeriodoFinanceiro periodo)
        {
            // The comparison is strict, so a cycle ending today is still processed and only cycles
            // that ended before today return early.
            if (periodo.DataFim.Date < DateTime.Today)
            {
                return;
            }

            // The key is the start date's year and month in invariant culture, so a cycle that
            // runs into the next month is keyed by the month it starts in.
            string ciclo = periodo.DataInicio.ToString("yyyy-MM", CultureInfo.InvariantCulture);

            // Reads all of the user's receipts and keeps the template ids that already have a row
            // under this key.
            var jaGerados = RecebimentoService.ObterRecebimentos(utilizadorId)
                .Where(r => r.RecebimentoFixoId.HasValue && r.CicloReferencia == ciclo)
                .Select(r => r.RecebimentoFixoId!.Value)
                .ToHashSet();

            // Inactive and already-generated templates are skipped. Calling again for the same
            // cycle only adds templates that are new or have since been switched on.
            foreach (var fixo in ObterRecebimentosFixos(utilizadorId).Where(f => f.Ativo && !jaGerados.Contains(f.Id)))
            {
                // The period's DataDoDia turns the day number into a date. The dd/MM/yyyy layout
                // matters because CondicaoGeradosPorVir slices Data by character position.
                string data = periodo.DataDoDia(fixo.DiaMovimento).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

                // GeradoAutomaticamente together with RecebimentoFixoId is how later template
                // edits and deletions find these rows. The three date fields all get the same
                // date.
                RecebimentoService.AdicionarRecebimento(utilizadorId, new Recebimento
                {
                    Data = data,
                    DataReferenciaCiclo = data,
                    DataPagamentoReal = data,
                    Descricao = fixo.Descricao,
                    Categoria = fixo.Categoria,
                    Origem = fixo.Origem,
                    Valor = fixo.Valor,
                    Tipo = AppCodes.TipoFixo,
                    Metodo = fixo.Metodo,
                    Estado = fixo.EstadoInicial,
                    Observacoes = fixo.Observacoes,
                    GeradoAutomaticamente = true,
                    RecebimentoFixoId = fixo.Id,
                    CicloReferencia = ciclo
                });
            }
        }
    }
}
