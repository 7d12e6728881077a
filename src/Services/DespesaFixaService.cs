/*
 * Stores recurring expense templates for a user in the SQLite table DespesasFixas and turns the
 * active ones into ordinary expense rows for the current financial period. The four CRUD methods
 * each open and dispose their own connection and bind every value as a parameter.
 * GerarDespesasDoCiclo reads the templates through ObterDespesasFixas and reads and writes
 * expenses through DespesaService. It uses the pair of template Id and a cycle key as the marker
 * that a template was already turned into an expense, so it can be called repeatedly for the same
 * period.
 */
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;
using System.Globalization;

namespace GestaoFinanceira.Services
{
    public static class DespesaFixaService
    {
        public static void AdicionarDespesaFixa(int utilizadorId, DespesaFixa despesaFixa)
        {
            // The connection lives only for this call and is disposed when the using block ends,
            // so no connection is shared between the methods.
            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                string sql = @"
                INSERT INTO DespesasFixas
                (UtilizadorId, Descricao, Categoria, Destino, Valor, Metodo, EstadoInicial, DiaMovimento, Observacoes, Ativo, DividaId)
                VALUES
                (@UtilizadorId, @Descricao, @Categoria, @Destino, @Valor, @Metodo, @EstadoInicial, @DiaMovimento, @Observacoes, @Ativo, @DividaId);
            ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                    // Null text fields are written as empty strings, and a null EstadoInicial
                    // becomes "Pendente". Valor is bound as text, so the amount is stored in
                    // whatever string form the caller gives.
                    command.Parameters.AddWithValue("@Descricao", despesaFixa.Descricao ?? "");
                    command.Parameters.AddWithValue("@Categoria", despesaFixa.Categoria ?? "");
                    command.Parameters.AddWithValue("@Destino", despesaFixa.Destino ?? "");
                    command.Parameters.AddWithValue("@Valor", despesaFixa.Valor ?? "");
                    command.Parameters.AddWithValue("@Metodo", despesaFixa.Metodo ?? "");
                    command.Parameters.AddWithValue("@DiaMovimento", despesaFixa.DiaMovimento);
                    command.Parameters.AddWithValue("@EstadoInicial", despesaFixa.EstadoInicial ?? "Pendente");
                    command.Parameters.AddWithValue("@Observacoes", despesaFixa.Observacoes ?? "");
                    command.Parameters.AddWithValue("@Ativo", despesaFixa.Ativo ? 1 : 0);
                    // The cast to object? lets the ?? operator mix an int? with DBNull.Value, so a
                    // template without a linked debt stores SQL NULL rather than 0.
                    command.Parameters.AddWithValue("@DividaId", (object?)despesaFixa.DividaId ?? DBNull.Value);

                    command.ExecuteNonQuery();
                }
            }
        }

        public static List<DespesaFixa> ObterDespesasFixas(int utilizadorId)
        {
            var lista = new List<DespesaFixa>();

            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                string sql = @"
                SELECT Id, Descricao, Categoria, Destino, Valor, Metodo, EstadoInicial,
                       DiaMovimento, Observacoes, Ativo, DividaId
                FROM DespesasFixas
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                    // Rows come back with the highest Id first. A user with no templates gets an
                    // empty list, not null.
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // This reverses the insert mapping: Ativo is true only when the stored
                            // integer is exactly 1, and a NULL DividaId becomes null.
                            // Convert.ToInt32 throws if Id, DiaMovimento or Ativo is NULL.
                            lista.Add(new DespesaFixa
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Descricao = reader["Descricao"]?.ToString() ?? "",
                                Categoria = reader["Categoria"]?.ToString() ?? "",
                                Destino = reader["Destino"]?.ToString() ?? "",
                                Valor = reader["Valor"]?.ToString() ?? "",
                                Metodo = reader["Metodo"]?.ToString() ?? "",
                                DiaMovimento = Convert.ToInt32(reader["DiaMovimento"]),
                                EstadoInicial = reader["EstadoInicial"]?.ToString() ?? "Pendente",
                                Observacoes = reader["Observacoes"]?.ToString() ?? "",
                                Ativo = Convert.ToInt32(reader["Ativo"]) == 1,
                                DividaId = reader["DividaId"] == DBNull.Value ? null : Convert.ToInt32(reader["DividaId"])
                            });
                        }
                    }
                }
            }

            return lista;
        }

        public static void AtualizarDespesaFixa(DespesaFixa despesaFixa)
        {
            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                string sql = @"
                UPDATE DespesasFixas
                SET Descricao = @Descricao,
                    Categoria = @Categoria,
                    Destino = @Destino,
                    Valor = @Valor,
                    Metodo = @Metodo,
                    EstadoInicial = @EstadoInicial,
                    DiaMovimento = @DiaMovimento,
                    Observacoes = @Observacoes,
                    Ativo = @Ativo,
                    DividaId = @DividaId
                WHERE Id = @Id;
            ";

                using (var command = new SqliteCommand(sql, connection))
                {
                    // The row is matched by Id alone. UtilizadorId is not in the SET list, so the
                    // owner never changes. An Id with no row updates zero rows without raising an
                    // error.
                    command.Parameters.AddWithValue("@Id", despesaFixa.Id);
                    command.Parameters.AddWithValue("@Descricao", despesaFixa.Descricao ?? "");
                    command.Parameters.AddWithValue("@Categoria", despesaFixa.Categoria ?? "");
                    command.Parameters.AddWithValue("@Destino", despesaFixa.Destino ?? "");
                    command.Parameters.AddWithValue("@Valor", despesaFixa.Valor ?? "");
                    command.Parameters.AddWithValue("@Metodo", despesaFixa.Metodo ?? "");
                    command.Parameters.AddWithValue("@DiaMovimento", despesaFixa.DiaMovimento);
                    command.Parameters.AddWithValue("@EstadoInicial", despesaFixa.EstadoInicial ?? "Pendente");
                    command.Parameters.AddWithValue("@Observacoes", despesaFixa.Observacoes ?? "");
                    command.Parameters.AddWithValue("@Ativo", despesaFixa.Ativo ? 1 : 0);
                    command.Parameters.AddWithValue("@DividaId", (object?)despesaFixa.DividaId ?? DBNull.Value);

                    command.ExecuteNonQuery();
                }
            }
        }

        public static void EliminarDespesaFixa(int id)
        {
            using (var connection = new SqliteConnection(DatabaseService.ConnectionString))
            {
                connection.Open();

                string sql = "DELETE FROM DespesasFixas WHERE Id = @Id";

                using (var command = new SqliteCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@Id", id);
                    command.ExecuteNonQuery();
                }
            }
        }

        // Garante, no ciclo mostrado, a linha de cada despesa fixa ativa (criada uma só vez por ciclo).
        // Os ciclos já fechados ficam como estão.
        public static void GerarDespesasDoCiclo(int utilizadorId, PeriodoFinanceiro periodo)
        {
            // Periods whose end date is before today are skipped. A period ending today is still
            // processed.
            if (periodo.DataFim.Date < DateTime.Today)
            {
                return;
            }

            // The cycle key is the year and month of the period's start date, formatted
            // invariantly. A period that starts late in one month and ends in the next is keyed by
            // the earlier month.
            string ciclo = periodo.DataInicio.ToString("yyyy-MM", CultureInfo.InvariantCulture);

            // Loads every expense of the user and keeps the template Ids already generated under
            // this cycle key. This set prevents a second copy when the method runs again for the
            // same period.
            var jaGeradas = DespesaService.ObterDespesas(utilizadorId)
                .Where(d => d.DespesaFixaId.HasValue && d.CicloReferencia == ciclo)
                .Select(d => d.DespesaFixaId!.Value)
                .ToHashSet();

            // Inactive templates are skipped, but expenses already generated from them stay
            // untouched. Each remaining template produces exactly one expense for the cycle.
            foreach (var fixa in ObterDespesasFixas(utilizadorId).Where(f => f.Ativo && !jaGeradas.Contains(f.Id)))
            {
                // The template's day number is resolved to a concrete date by the period. With the
                // invariant culture, "/" is always the separator, whatever the machine's locale.
                string data = periodo.DataDoDia(fixa.DiaMovimento).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

                // One date string fills the movement, cycle-reference and real-payment dates.
                // Setting DespesaFixaId and CicloReferencia is what makes the check above
                // recognise this row next time. Each expense is added in its own call, with no
                // transaction around the loop.
                DespesaService.AdicionarDespesa(utilizadorId, new Despesa
                {
                    Data = data,
                    DataReferenciaCiclo = data,
                    DataPagamentoReal = data,
                    Descricao = fixa.Descricao,
                    Categoria = fixa.Categoria,
                    Destino = fixa.Destino,
                    Valor = fixa.Valor,
                    Tipo = AppCodes.TipoFixo,
                    Metodo = fixa.Metodo,
                    Estado = fixa.EstadoInicial,
                    Observacoes = fixa.Observacoes,
                    GeradoAutomaticamente = true,
                    DespesaFixaId = fixa.Id,
                    CicloReferencia = ciclo
                });
            }
        }
    }
}
