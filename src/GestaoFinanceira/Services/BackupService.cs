/*
 * Exports and imports one user's financial rows as JSON through SQLite. Export reads every column
 * of nine tables filtered by UtilizadorId into dictionaries, places them in BackupFinanceiro and
 * writes them out indented. Import reads the same shape, can first delete the target user's rows,
 * and inserts everything in one transaction. Each row gets the target UtilizadorId and loses its
 * Id, so the database assigns new keys. Parent tables go first and record old-to-new Id maps,
 * which rewrite foreign keys in dependent rows before those are inserted. Any failure rolls the
 * whole import back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using GestaoFinanceira.Data;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class BackupService
    {
        /// <summary>
        /// Shape shared by export and import. Each list holds rows as column-name-to-value maps, so
        /// the columns are whatever the table had at export time. After deserialization the values
        /// are JsonElement instances, which ConverterValor turns back into plain values.
        /// </summary>
        public class BackupFinanceiro
        {
            public string VersaoBackup { get; set; } = "1.0";
            public DateTime CriadoEm { get; set; } = DateTime.Now;

            public List<Dictionary<string, object?>> Cartoes { get; set; } = new();
            public List<Dictionary<string, object?>> Dividas { get; set; } = new();
            public List<Dictionary<string, object?>> Recebimentos { get; set; } = new();
            public List<Dictionary<string, object?>> Despesas { get; set; } = new();
            public List<Dictionary<string, object?>> Vendas { get; set; } = new();
            public List<Dictionary<string, object?>> ObjetivosPoupanca { get; set; } = new();
            public List<Dictionary<string, object?>> Planeamentos { get; set; } = new();
            public List<Dictionary<string, object?>> RecebimentosFixos { get; set; } = new();
            public List<Dictionary<string, object?>> DespesasFixas { get; set; } = new();
        }

        /// <summary>
        /// Uses its own connection and no transaction, so the nine reads are separate queries.
        /// WriteAllText overwrites an existing file at the path.
        /// </summary>
        public static void ExportarBackupFinanceiro(int utilizadorId, string caminhoFicheiro)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            var backup = new BackupFinanceiro
            {
                Cartoes = LerTabelaPorUtilizador(connection, "Cartoes", utilizadorId),
                Dividas = LerTabelaPorUtilizador(connection, "Dividas", utilizadorId),
                Recebimentos = LerTabelaPorUtilizador(connection, "Recebimentos", utilizadorId),
                Despesas = LerTabelaPorUtilizador(connection, "Despesas", utilizadorId),
                Vendas = LerTabelaPorUtilizador(connection, "Vendas", utilizadorId),
                ObjetivosPoupanca = LerTabelaPorUtilizador(connection, "ObjetivosPoupanca", utilizadorId),
                Planeamentos = LerTabelaPorUtilizador(connection, "Planeamentos", utilizadorId),
                RecebimentosFixos = LerTabelaPorUtilizador(connection, "RecebimentosFixos", utilizadorId),
                DespesasFixas = LerTabelaPorUtilizador(connection, "DespesasFixas", utilizadorId)
            };

            var opcoes = new JsonSerializerOptions
            {
                WriteIndented = true
            };

            string json = JsonSerializer.Serialize(backup, opcoes);
            File.WriteAllText(caminhoFicheiro, json);
        }

        public static void ImportarBackupFinanceiro(
            int utilizadorIdDestino,
            string caminhoFicheiro,
            bool limparDadosFinanceirosAntes = false)
        {
            // Malformed JSON makes Deserialize throw before any database work. Properties missing
            // from the file keep their empty-list defaults, so those tables import nothing.
            string json = File.ReadAllText(caminhoFicheiro);

            var backup = JsonSerializer.Deserialize<BackupFinanceiro>(json);

            if (backup == null)
            {
                throw new InvalidOperationException("O ficheiro de backup é inválido.");
            }

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // The optional delete and every insert share this transaction. The catch rolls back
            // and rethrows, so the caller sees the original error and no partial import remains.
            using var transaction = connection.BeginTransaction();

            try
            {
                // When false, imported rows are added beside existing ones, so importing the same
                // file twice duplicates them.
                if (limparDadosFinanceirosAntes)
                {
                    EliminarDadosFinanceirosDoUtilizador(connection, transaction, utilizadorIdDestino);
                }

                // Each map takes an Id from the file to the rowid given on insert. Only tables
                // that other tables reference get a map.
                var mapaCartoes = new Dictionary<long, long>();
                var mapaDividas = new Dictionary<long, long>();
                var mapaRecebimentosFixos = new Dictionary<long, long>();
                var mapaDespesasFixas = new Dictionary<long, long>();

                // TABELAS BASE / PAI
                ImportarTabelaComMapa(
                    connection,
                    transaction,
                    "Cartoes",
                    backup.Cartoes,
                    utilizadorIdDestino,
                    mapaCartoes);

                ImportarTabelaComMapa(
                    connection,
                    transaction,
                    "Dividas",
                    backup.Dividas,
                    utilizadorIdDestino,
                    mapaDividas);

                ImportarTabelaSimples(
                    connection,
                    transaction,
                    "ObjetivosPoupanca",
                    backup.ObjetivosPoupanca,
                    utilizadorIdDestino);

                // Must be inserted before Recebimentos, so this map is complete when
                // RecebimentoFixoId is rewritten below.
                ImportarTabelaComMapa(
                    connection,
                    transaction,
                    "RecebimentosFixos",
                    backup.RecebimentosFixos,
                    utilizadorIdDestino,
                    mapaRecebimentosFixos);

                // DespesasFixas pode depender de Dividas
                RemapearCampo(backup.DespesasFixas, "DividaId", mapaDividas);

                // DividaId was rewritten just above, from the map filled by the Dividas import.
                ImportarTabelaComMapa(
                    connection,
                    transaction,
                    "DespesasFixas",
                    backup.DespesasFixas,
                    utilizadorIdDestino,
                    mapaDespesasFixas);

                // TABELAS DEPENDENTES
                RemapearCampo(backup.Recebimentos, "CartaoId", mapaCartoes);
                // A RecebimentoFixoId whose old value is not in the map becomes null, for example
                // a reference to a fixed income not present in the file.
                RemapearCampo(backup.Recebimentos, "RecebimentoFixoId", mapaRecebimentosFixos);

                ImportarTabelaSimples(
                    connection,
                    transaction,
                    "Recebimentos",
                    backup.Recebimentos,
                    utilizadorIdDestino);

                // Cartoes and DespesasFixas are already imported, so both maps are complete for
                // these rewrites.
                RemapearCampo(backup.Despesas, "CartaoId", mapaCartoes);
                RemapearCampo(backup.Despesas, "DespesaFixaId", mapaDespesasFixas);

                ImportarTabelaSimples(
                    connection,
                    transaction,
                    "Despesas",
                    backup.Despesas,
                    utilizadorIdDestino);

                // Vendas has no rewritten references; only UtilizadorId changes.
                ImportarTabelaSimples(
                    connection,
                    transaction,
                    "Vendas",
                    backup.Vendas,
                    utilizadorIdDestino);

                // Only CartaoId is rewritten for Planeamentos.
                RemapearCampo(backup.Planeamentos, "CartaoId", mapaCartoes);

                ImportarTabelaSimples(
                    connection,
                    transaction,
                    "Planeamentos",
                    backup.Planeamentos,
                    utilizadorIdDestino);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// The table name is interpolated into the SQL and comes from the fixed names in
        /// ExportarBackupFinanceiro, while the user id is bound as a parameter. Database NULL
        /// becomes null, and other values are whatever GetValue returns for the column.
        /// </summary>
        private static List<Dictionary<string, object?>> LerTabelaPorUtilizador(
            SqliteConnection connection,
            string tabela,
            int utilizadorId)
        {
            var resultado = new List<Dictionary<string, object?>>();

            using var cmd = new SqliteCommand(
                $"SELECT * FROM {tabela} WHERE UtilizadorId = @UtilizadorId;",
                connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                var item = new Dictionary<string, object?>();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string nome = reader.GetName(i);
                    object? valor = reader.IsDBNull(i) ? null : reader.GetValue(i);

                    item[nome] = valor;
                }

                resultado.Add(item);
            }

            return resultado;
        }

        /// <summary>
        /// For each row: copy it, read the old Id, drop identity fields, set the target user,
        /// insert, and record the id pair. Example: a file row with Id 7 inserted as rowid 42 adds
        /// mapaIds[7] = 42. Rows whose Id is missing or not positive are still inserted, but
        /// nothing can be remapped to them. A repeated old Id keeps the later pair.
        /// </summary>
        private static void ImportarTabelaComMapa(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            List<Dictionary<string, object?>> dados,
            int utilizadorIdDestino,
            Dictionary<long, long> mapaIds)
        {
            foreach (var itemOriginal in dados)
            {
                // Working on a copy leaves the deserialized row untouched.
                var item = new Dictionary<string, object?>(itemOriginal);

                long idAntigo = ObterIdAntigo(item);

                RemoverCamposIdentidade(item);

                item["UtilizadorId"] = utilizadorIdDestino;

                long idNovo = InserirRegisto(connection, transaction, tabela, item);

                if (idAntigo > 0)
                {
                    mapaIds[idAntigo] = idNovo;
                }
            }
        }

        /// <summary>
        /// Same steps as ImportarTabelaComMapa, without recording ids, for tables no other import
        /// refers to.
        /// </summary>
        private static void ImportarTabelaSimples(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            List<Dictionary<string, object?>> dados,
            int utilizadorIdDestino)
        {
            foreach (var itemOriginal in dados)
            {
                var item = new Dictionary<string, object?>(itemOriginal);

                RemoverCamposIdentidade(item);

                item["UtilizadorId"] = utilizadorIdDestino;

                InserirRegisto(connection, transaction, tabela, item);
            }
        }

        /// <summary>
        /// Builds the column list and parameter names from the keys that pass NomeCampoValido,
        /// binds values under the same names, and reads last_insert_rowid in the same command. Keys
        /// that fail the check are left out of both, so they never reach the SQL text.
        /// </summary>
        private static long InserirRegisto(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            Dictionary<string, object?> item)
        {
            var campos = new List<string>();
            var parametros = new List<string>();

            foreach (var campo in item.Keys)
            {
                if (!NomeCampoValido(campo))
                {
                    continue;
                }

                campos.Add(campo);
                parametros.Add("@" + campo);
            }

            string sql = $@"
                INSERT INTO {tabela} ({string.Join(", ", campos)})
                VALUES ({string.Join(", ", parametros)});
                SELECT last_insert_rowid();
            ";

            using var cmd = new SqliteCommand(sql, connection, transaction);

            foreach (var kvp in item)
            {
                if (!NomeCampoValido(kvp.Key))
                {
                    continue;
                }

                // A null from ConverterValor is replaced with DBNull.Value, so the column is bound
                // as SQL NULL.
                cmd.Parameters.AddWithValue("@" + kvp.Key, ConverterValor(kvp.Value) ?? DBNull.Value);
            }

            object? resultado = cmd.ExecuteScalar();

            return Convert.ToInt64(resultado);
        }

        /// <summary>
        /// Accepts plain identifiers: a letter or underscore, then letters, digits or underscores.
        /// "DividaId" passes; "Valor Total" and "Valor-Total" fail.
        /// </summary>
        private static bool NomeCampoValido(string campo)
        {
            return !string.IsNullOrEmpty(campo)
                   && Regex.IsMatch(campo, "^[A-Za-z_][A-Za-z0-9_]*$");
        }

        /// <summary>
        /// Values that are not JsonElement, such as remapped longs, pass through unchanged. Numbers
        /// become long when they fit and double otherwise: 3 gives 3L, 12.5 gives 12.5. Arrays and
        /// objects are stored as their raw JSON text.
        /// </summary>
        private static object? ConverterValor(object? valor)
        {
            if (valor is not JsonElement elemento)
            {
                return valor;
            }

            switch (elemento.ValueKind)
            {
                case JsonValueKind.String:
                    return elemento.GetString();
                case JsonValueKind.Number:
                    return elemento.TryGetInt64(out long inteiro) ? inteiro : elemento.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Null:
                case JsonValueKind.Undefined:
                    return null;
                default:
                    return elemento.GetRawText();
            }
        }

        /// <summary>
        /// Rewrites one reference column in place. A missing key, null, or text that is not an
        /// integer is left as it is, and a value of 0 or less becomes null. A value found in the
        /// map becomes the new id; any other becomes null. Example: CartaoId 3 with map {3→15}
        /// gives 15, and CartaoId 9 not in the map gives null. A JsonElement number prints as its
        /// raw text, so "3" parses, but "3.0" does not and stays unchanged.
        /// </summary>
        private static void RemapearCampo(
            List<Dictionary<string, object?>> dados,
            string nomeCampo,
            Dictionary<long, long> mapa)
        {
            foreach (var item in dados)
            {
                if (!item.ContainsKey(nomeCampo))
                {
                    continue;
                }

                object? valor = item[nomeCampo];

                if (valor == null)
                {
                    continue;
                }

                if (!long.TryParse(valor.ToString(), out long idAntigo))
                {
                    continue;
                }

                if (idAntigo <= 0)
                {
                    item[nomeCampo] = null;
                    continue;
                }

                if (mapa.TryGetValue(idAntigo, out long idNovo))
                {
                    item[nomeCampo] = idNovo;
                }
                else
                {
                    item[nomeCampo] = null;
                }
            }
        }

        /// <summary>
        /// Returns 0 when Id is absent, null or not parsable as an integer, and
        /// ImportarTabelaComMapa then records no mapping.
        /// </summary>
        private static long ObterIdAntigo(Dictionary<string, object?> item)
        {
            if (!item.ContainsKey("Id"))
            {
                return 0;
            }

            object? valor = item["Id"];

            if (valor == null)
            {
                return 0;
            }

            if (!long.TryParse(valor.ToString(), out long id))
            {
                return 0;
            }

            return id;
        }

        /// <summary>
        /// Dropping Id lets SQLite assign a fresh key. The user-identity columns are dropped too,
        /// so they are never copied from the file even if a row carries them.
        /// </summary>
        private static void RemoverCamposIdentidade(Dictionary<string, object?> item)
        {
            item.Remove("Id");
            item.Remove("PasswordHash");
            item.Remove("PasswordSalt");
            item.Remove("Email");
            item.Remove("Nome");
        }

        /// <summary>
        /// Deletes rows that may point to others (Recebimentos, Despesas, Planeamentos) before
        /// DespesasFixas, Dividas and Cartoes. This runs the reverse of the order the import
        /// inserts them in.
        /// </summary>
        private static void EliminarDadosFinanceirosDoUtilizador(
            SqliteConnection connection,
            SqliteTransaction transaction,
            int utilizadorId)
        {
            string[] tabelas =
            {
                "DELETE FROM Recebimentos WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM Despesas WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM Vendas WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM ObjetivosPoupanca WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM Planeamentos WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM RecebimentosFixos WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM DespesasFixas WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM Dividas WHERE UtilizadorId = @UtilizadorId;",
                "DELETE FROM Cartoes WHERE UtilizadorId = @UtilizadorId;"
            };

            foreach (string sql in tabelas)
            {
                using var cmd = new SqliteCommand(sql, connection, transaction);
                cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Public entry with its own connection and transaction, so the nine deletes commit
        /// together or are all rolled back before the exception is rethrown.
        /// </summary>
        public static void EliminarDadosFinanceirosDoUtilizador(int utilizadorId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using var transaction = connection.BeginTransaction();

            try
            {
                EliminarDadosFinanceirosDoUtilizador(connection, transaction, utilizadorId);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
    }
}
