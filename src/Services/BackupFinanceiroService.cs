using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    public static class BackupFinanceiroService
    {
        /// <summary>
        /// Written into the "Formato" property of every export and compared with plain string
        /// equality on import. Any other value, a missing property or a JSON null makes
        /// ImportarBackup throw before the database is opened.
        /// </summary>
        private const string FormatoBackup = "GestaoFinanceiraBackup";
        /// <summary>
        /// Written into "Versao" of each exported backup. ObterVersaoBackup reads it back and
        /// treats a missing or unreadable value as 1.
        /// </summary>
        private const int VersaoBackup = 4;
        /// <summary>
        /// Order in which tables are read on export; it also becomes the key order of the "Tabelas"
        /// object. A table is exported only if it exists in the current database and either has a
        /// UtilizadorId column or is one of the child tables that ExportarTabelas reaches through a
        /// join to its parent.
        /// </summary>
        private static readonly string[] TabelasExportar = new[]
        {
            "Cartoes",
            "Dividas",
            "DividaPrestacoesPagas",
            "DividaQuitacaoComprovativos",
            "RecebimentosFixos",
            "DespesasFixas",
            "Planeamentos",
            "ObjetivosPoupanca",
            "Recebimentos",
            "RecebimentosComprovativos",
            "Despesas",
            "DespesaPagamentosParciais",
            "Vendas",
            "DespesasComprovativos",
            "VendaComprovativos",
            "SnapshotCiclos",
            "ResultadosCicloFinanceiro",
            "FeriasUtilizador",
            "HabitacaoConfiguracao",
            "Viaturas",
            "ViaturaDocumentos",
            "ResponsabilidadesConfirmadas"
        };

        /// <summary>
        /// Insert order for import. Each referenced table comes before the tables that point to it,
        /// for example Cartoes before Despesas (CartaoId), DespesasFixas before Despesas
        /// (DespesaFixaId) and Despesas before DespesasComprovativos (DespesaId). This way
        /// RemapearChaveEstrangeira already has the parent's old-to-new map when a child row is
        /// inserted. A child imported before its parent would find no map, and its reference would
        /// become NULL.
        /// </summary>
        private static readonly string[] OrdemImportacao = new[]
        {
            "Cartoes",
            "Dividas",
            "DividaPrestacoesPagas",
            "DividaQuitacaoComprovativos",
            "RecebimentosFixos",
            "DespesasFixas",
            "Planeamentos",
            "ObjetivosPoupanca",
            "Recebimentos",
            "RecebimentosComprovativos",
            "Despesas",
            "DespesaPagamentosParciais",
            "Vendas",
            "DespesasComprovativos",
            "VendaComprovativos",
            "SnapshotCiclos",
            "ResultadosCicloFinanceiro",
            "FeriasUtilizador",
            "HabitacaoConfiguracao",
            "Viaturas",
            "ViaturaDocumentos",
            "ResponsabilidadesConfirmadas"
        };

        /// <summary>
        /// Delete order used by EliminarDadosFinanceirosDoUtilizador. Tables holding references are
        /// listed before the tables they reference, roughly the reverse of OrdemImportacao, so
        /// children go before parents: Despesas before Cartoes and Dividas, and ViaturaDocumentos
        /// before Viaturas.
        /// </summary>
        private static readonly string[] OrdemEliminacao = new[]
        {
            "ResponsabilidadesConfirmadas",
            "ViaturaDocumentos",
            "Viaturas",
            "HabitacaoConfiguracao",
            "ResultadosCicloFinanceiro",
            "SnapshotCiclos",
            "FeriasUtilizador",
            "VendaComprovativos",
            "DespesasComprovativos",
            "DespesaPagamentosParciais",
            "RecebimentosComprovativos",
            "DividaQuitacaoComprovativos",
            "DividaPrestacoesPagas",
            "Recebimentos",
            "Despesas",
            "Vendas",
            "ObjetivosPoupanca",
            "Planeamentos",
            "RecebimentosFixos",
            "DespesasFixas",
            "Dividas",
            "Cartoes"
        };
        /// <summary>
        /// Target user of the import currently running. ImportarBackup sets it on entry, and
        /// CopiarFicheiroRestauradoParaUtilizador reads it when restored files are copied into the
        /// user's folders. The field is static, so every call in the process shares one value; it
        /// starts at 0, which the copy helper rejects.
        /// </summary>
        private static int _utilizadorIdDestinoImportacao;

        /// <summary>
        /// Reads "Versao" from the backup root and accepts either a JSON number or a numeric
        /// string. Examples: 4 gives 4, "4" gives 4, a missing property gives 1, and 4.5 gives 1
        /// because TryGetInt32 rejects it and it is not a string.
        /// </summary>
        private static int ObterVersaoBackup(JsonElement root)
        {
            if (!root.TryGetProperty("Versao", out JsonElement versaoElement))
            {
                return 1;
            }

            if (versaoElement.ValueKind == JsonValueKind.Number &&
                versaoElement.TryGetInt32(out int versaoNumero))
            {
                return versaoNumero;
            }

            if (versaoElement.ValueKind == JsonValueKind.String &&
                int.TryParse(versaoElement.GetString(), out int versaoTexto))
            {
                return versaoTexto;
            }

            return 1;
        }

        /// <summary>
        /// Builds the backup in a fresh temp folder named GestaoFinanceiraBackup_ plus a 32-hex
        /// GUID. Inside it go a files/ subfolder for attachment copies and a backup.json, and the
        /// folder's contents are then zipped to caminhoFicheiro. The finally block removes the temp
        /// folder whether the export succeeds or throws.
        /// </summary>
        public static void ExportarBackup(int utilizadorId, string caminhoFicheiro)
        {
            string pastaTempBackup = Path.Combine(
                Path.GetTempPath(),
                "GestaoFinanceiraBackup_" + Guid.NewGuid().ToString("N"));

            Directory.CreateDirectory(pastaTempBackup);

            try
            {
                string pastaFicheirosBackup = Path.Combine(pastaTempBackup, "files");
                Directory.CreateDirectory(pastaFicheirosBackup);

                // One connection serves all reads of the export. No transaction is opened, so the
                // tables, attachments and settings come from three separate reads.
                using var connection = new SqliteConnection(DatabaseService.ConnectionString);
                connection.Open();

                Dictionary<string, List<Dictionary<string, object?>>> tabelas =
                    ExportarTabelas(connection, utilizadorId);

                // Gathers attachment entries from every table that stores a file path. Each entry
                // holds the source path and the old ids of the row it belongs to, and
                // CaminhoNoBackup stays empty until the copy step.
                List<BackupFicheiroAnexo> ficheirosAnexos =
                    ObterFicheirosAnexosDoUtilizador(connection, utilizadorId);

                var definicoesUtilizador = ExportarDefinicoesUtilizador(connection, utilizadorId);

                // Copying has to happen before serialization at 160. It fills CaminhoNoBackup,
                // FicheiroEncontrado and Erro on the same entry objects, and those fields are what
                // the import later reads to find each file inside the archive.
                CopiarFicheirosAnexosParaBackup(ficheirosAnexos, pastaFicheirosBackup);

                // The top-level property names here are the ones ImportarBackup and its helpers
                // look up: Formato, Versao, Tabelas, DefinicoesUtilizador and FicheirosAnexos.
                // ExportadoEm is written in local time and is not read on import.
                var backup = new
                {
                    Formato = FormatoBackup,
                    Versao = VersaoBackup,
                    ExportadoEm = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    DefinicoesUtilizador = definicoesUtilizador,
                    Tabelas = tabelas,
                    FicheirosAnexos = ficheirosAnexos
                };

                var options = new JsonSerializerOptions
                {
                    WriteIndented = true,
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                };

                string ficheiroJsonTemp = Path.Combine(pastaTempBackup, "backup.json");
                string json = JsonSerializer.Serialize(backup, options);
                File.WriteAllText(ficheiroJsonTemp, json);

                // ZipFile.CreateFromDirectory throws if the destination file already exists, so
                // any existing file at the chosen path is deleted first.
                if (File.Exists(caminhoFicheiro))
                {
                    File.Delete(caminhoFicheiro);
                }

                // With includeBaseDirectory false, backup.json and files/... sit at the archive
                // root. That is the layout ValidarEstruturaBackupExtraido and
                // RestaurarFicheirosAnexos expect after extraction.
                ZipFile.CreateFromDirectory(
                    pastaTempBackup,
                    caminhoFicheiro,
                    CompressionLevel.Optimal,
                    false);
            }
            finally
            {
                // A failure while deleting the temp folder is swallowed. That way it cannot
                // replace an exception already thrown by the export or turn a finished export into
                // an error.
                try
                {
                    if (Directory.Exists(pastaTempBackup))
                    {
                        Directory.Delete(pastaTempBackup, true);
                    }
                }
                catch
                {
                    // Ignorar erro de limpeza temporária.
                }
            }
        }

        /// <summary>
        /// Restores a backup into utilizadorIdDestino. The steps are: detect zip or plain JSON,
        /// check the format marker and the presence of Tabelas, then delete, insert and remap
        /// inside one transaction with foreign keys off. After commit, attachment files are
        /// restored from the extracted folder. A plain JSON backup restores rows only, and its file
        /// paths stay as placeholders.
        /// </summary>
        public static void ImportarBackup(int utilizadorIdDestino, string caminhoFicheiro)
        {
            // Must be set before RestaurarFicheirosAnexos runs, because the file-copy helper reads
            // this static instead of taking the user id as a parameter.
            _utilizadorIdDestinoImportacao = utilizadorIdDestino;

            // An empty value marks a non-zip import. Both the file restore at 312 and the temp
            // cleanup in finally check for it and skip their work when it is blank.
            string pastaTempRestore = "";

            try
            {
                string json;

                // The decision rests on the file's first bytes, not its extension, so a renamed
                // zip is still extracted and a .zip-named JSON file is read as text.
                if (BackupEhZip(caminhoFicheiro))
                {
                    pastaTempRestore = Path.Combine(
                        Path.GetTempPath(),
                        "GestaoFinanceiraRestore_" + Guid.NewGuid().ToString("N"));

                    Directory.CreateDirectory(pastaTempRestore);

                    // Extraction goes into a folder that was just created and is still empty.
                    // Every archive entry therefore lands under pastaTempRestore, and that folder
                    // is the base RestaurarFicheirosAnexos later checks paths against.
                    ZipFile.ExtractToDirectory(caminhoFicheiro, pastaTempRestore);

                    ValidarEstruturaBackupExtraido(pastaTempRestore);

                    string caminhoJson = Path.Combine(pastaTempRestore, "backup.json");
                    // TrimStart lets leading whitespace or blank lines pass the "{" check that
                    // follows.
                    json = File.ReadAllText(caminhoJson).TrimStart();
                }
                else
                {
                    json = File.ReadAllText(caminhoFicheiro).TrimStart();
                }

                // A quick check before JsonDocument.Parse. Any file that does not start with an
                // object gets the application's message instead of a parser exception.
                if (!json.StartsWith("{"))
                {
                    throw new InvalidOperationException(
                        "O ficheiro selecionado não é um backup válido da aplicação.");
                }

                using JsonDocument document = JsonDocument.Parse(json);
                JsonElement root = document.RootElement;

                // GetString returns null for a JSON null, which fails the comparison and throws
                // the same message as a missing or different marker.
                if (!root.TryGetProperty("Formato", out JsonElement formatoElement) ||
                    formatoElement.GetString() != FormatoBackup)
                {
                    throw new InvalidOperationException(
                        "O ficheiro selecionado não é um backup válido da Gestão Financeira.");
                }

                int versaoBackup = ObterVersaoBackup(root);

                // Without "Tabelas" the import stops here, before the connection is opened and
                // before any existing data is deleted.
                if (!root.TryGetProperty("Tabelas", out JsonElement tabelasElement))
                {
                    throw new InvalidOperationException(
                        "O ficheiro de backup não contém dados financeiros.");
                }

                using var connection = new SqliteConnection(DatabaseService.ConnectionString);
                connection.Open();

                // Turned off before BeginTransaction because SQLite ignores a change to
                // foreign_keys while a transaction is open. With checks off, the deletes and the
                // inserts that carry temporarily unmapped ids go through, whatever the table
                // order.
                using (var pragmaOff = new SqliteCommand("PRAGMA foreign_keys = OFF;", connection))
                {
                    pragmaOff.ExecuteNonQuery();
                }

                using var transaction = connection.BeginTransaction();
                // Filled by ImportarTabela with one map per table, from the Id found in the backup
                // to the Id the row received here. Foreign-key remapping, user settings, card
                // lists and the later file restore all read it. A row whose old id is missing from
                // a map is treated as not imported.
                Dictionary<string, Dictionary<long, long>> mapasIds = new(); // tabela -> idAntigo -> idNovo

                try
                {
                    // Deleting happens inside the same transaction as the inserts, so any failure
                    // later in the try block rolls back the deletion as well and the user's
                    // previous data survives.
                    EliminarDadosFinanceirosDoUtilizador(connection, transaction, utilizadorIdDestino);
                    // A table listed here is skipped when the current database lacks it or when
                    // the backup has no property for it. Its map then stays absent, and references
                    // to it become NULL.
                    foreach (string tabela in OrdemImportacao)
                    {
                        if (!TabelaExiste(connection, transaction, tabela))
                        {
                            continue;
                        }

                        if (!tabelasElement.TryGetProperty(tabela, out JsonElement linhasElement))
                        {
                            continue;
                        }

                        ImportarTabela(
                            connection,
                            transaction,
                            tabela,
                            linhasElement,
                            utilizadorIdDestino,
                            mapasIds);
                    }

                    // Runs only after every table is inserted. This second pass goes over specific
                    // reference columns and the housing card list, using the complete maps.
                    CorrigirReferenciasDepoisImportacao(
                        connection,
                        transaction,
                        utilizadorIdDestino,
                        mapasIds);

                    // Must follow the table loop, because MbWayCartaoId in the settings is
                    // translated through the Cartoes map filled there.
                    ImportarDefinicoesUtilizador(
                        connection,
                        transaction,
                        utilizadorIdDestino,
                        root,
                        mapasIds);

                    // Must follow ImportarDefinicoesUtilizador, because the MB Way step reads
                    // Utilizadores.MbWayCartaoId as that call just wrote it.
                    CorrigirCartoesMovimentosDepoisImportacao(
                        connection,
                        transaction,
                        utilizadorIdDestino);

                    transaction.Commit();

                    using var pragmaOn = new SqliteCommand("PRAGMA foreign_keys = ON;", connection);
                    pragmaOn.ExecuteNonQuery();
                }
                catch
                {
                    // Rolling back restores the rows deleted at 257. Foreign keys are then
                    // switched back on for the connection before the original exception is
                    // rethrown.
                    transaction.Rollback();

                    using var pragmaOn = new SqliteCommand("PRAGMA foreign_keys = ON;", connection);
                    pragmaOn.ExecuteNonQuery();

                    throw;
                }

                if (!string.IsNullOrWhiteSpace(pastaTempRestore) &&
                    root.TryGetProperty("FicheirosAnexos", out JsonElement ficheirosAnexosElement))
                {
                    RestaurarFicheirosAnexos(ficheirosAnexosElement, pastaTempRestore, mapasIds);
                }
            }
            finally
            {
                // The extracted folder is removed on success and on failure. Cleanup errors are
                // ignored so they cannot hide the import's own exception.
                try
                {
                    if (!string.IsNullOrWhiteSpace(pastaTempRestore) &&
                        Directory.Exists(pastaTempRestore))
                    {
                        Directory.Delete(pastaTempRestore, true);
                    }
                }
                catch
                {
                    // Ignorar erro de limpeza temporária.
                }
            }
        }

        /// <summary>
        /// Assigns a card to the user's Despesas and Recebimentos rows whose CartaoId is NULL or 0.
        /// MB Way rows get the user's MbWayCartaoId. Rows paid by bank, credit or meal card get the
        /// user's single active card of that kind, and only when exactly one such card exists.
        /// Nothing runs when the Cartoes table is absent.
        /// </summary>
        private static void CorrigirCartoesMovimentosDepoisImportacao(
        SqliteConnection connection,
        SqliteTransaction transaction,
        int utilizadorId)
        {
            if (!TabelaExiste(connection, transaction, "Cartoes"))
            {
                return;
            }

            // The MB Way pass runs first. Each later pass changes only rows whose CartaoId is
            // still NULL or 0, so a row given a card here keeps it.
            CorrigirCartaoMbWayMovimentosSemCartao(
                connection,
                transaction,
                utilizadorId,
                "Despesas");

            CorrigirCartaoMbWayMovimentosSemCartao(
                connection,
                transaction,
                utilizadorId,
                "Recebimentos");

            // Each call pairs one movements table with one card kind. The variants cover the
            // stored code, Portuguese labels with and without accents, and English labels. The
            // same list is matched against the movement's Metodo and against the card's TipoCartao
            // or MetodoAssociado.
            CorrigirCartaoUnicoPorMetodo(
                connection,
                transaction,
                utilizadorId,
                tabelaMovimentos: "Despesas",
                metodoPrincipal: "bank_card",
                variantesMetodo: new[]
                {
            "bank_card",
            "Cartão bancário",
            "Cartao bancario",
            "Cartão Bancário",
            "Bank card",
            "Bank Card"
                },
                variantesCartao: new[]
                {
            "bank_card",
            "Cartão bancário",
            "Cartao bancario",
            "Cartão Bancário",
            "Bank card",
            "Bank Card"
                });

            CorrigirCartaoUnicoPorMetodo(
                connection,
                transaction,
                utilizadorId,
                tabelaMovimentos: "Recebimentos",
                metodoPrincipal: "bank_card",
                variantesMetodo: new[]
                {
            "bank_card",
            "Cartão bancário",
            "Cartao bancario",
            "Cartão Bancário",
            "Bank card",
            "Bank Card"
                },
                variantesCartao: new[]
                {
            "bank_card",
            "Cartão bancário",
            "Cartao bancario",
            "Cartão Bancário",
            "Bank card",
            "Bank Card"
                });

            CorrigirCartaoUnicoPorMetodo(
                connection,
                transaction,
                utilizadorId,
                tabelaMovimentos: "Despesas",
                metodoPrincipal: "credit_card",
                variantesMetodo: new[]
                {
            "credit_card",
            "Cartão de crédito",
            "Cartao de credito",
            "Cartão de Crédito",
            "Credit card",
            "Credit Card"
                },
                variantesCartao: new[]
                {
            "credit_card",
            "Cartão de crédito",
            "Cartao de credito",
            "Cartão de Crédito",
            "Credit card",
            "Credit Card"
                });

            CorrigirCartaoUnicoPorMetodo(
                connection,
                transaction,
                utilizadorId,
                tabelaMovimentos: "Recebimentos",
                metodoPrincipal: "credit_card",
                variantesMetodo: new[]
                {
            "credit_card",
            "Cartão de crédito",
            "Cartao de credito",
            "Cartão de Crédito",
            "Credit card",
            "Credit Card"
                },
                variantesCartao: new[]
                {
            "credit_card",
            "Cartão de crédito",
            "Cartao de credito",
            "Cartão de Crédito",
            "Credit card",
            "Credit Card"
                });

            CorrigirCartaoUnicoPorMetodo(
                connection,
                transaction,
                utilizadorId,
                tabelaMovimentos: "Despesas",
                metodoPrincipal: "meal_card",
                variantesMetodo: new[]
                {
            "meal_card",
            "Cartão de alimentação",
            "Cartao de alimentacao",
            "Cartão de Alimentação",
            "Meal card",
            "Meal Card"
                },
                variantesCartao: new[]
                {
            "meal_card",
            "Cartão de alimentação",
            "Cartao de alimentacao",
            "Cartão de Alimentação",
            "Meal card",
            "Meal Card"
                });

            CorrigirCartaoUnicoPorMetodo(
                connection,
                transaction,
                utilizadorId,
                tabelaMovimentos: "Recebimentos",
                metodoPrincipal: "meal_card",
                variantesMetodo: new[]
                {
            "meal_card",
            "Cartão de alimentação",
            "Cartao de alimentacao",
            "Cartão de Alimentação",
            "Meal card",
            "Meal Card"
                },
                variantesCartao: new[]
                {
            "meal_card",
            "Cartão de alimentação",
            "Cartao de alimentacao",
            "Cartão de Alimentação",
            "Meal card",
            "Meal Card"
                });
        }
        /// <summary>
        /// Sets CartaoId to the user's configured MB Way card on movements that use MB Way and have
        /// no card. It returns early when any required table or column is missing, or when the user
        /// has no MbWayCartaoId.
        /// </summary>
        private static void CorrigirCartaoMbWayMovimentosSemCartao(
    SqliteConnection connection,
    SqliteTransaction transaction,
    int utilizadorId,
    string tabelaMovimentos)
        {
            if (!TabelaExiste(connection, transaction, tabelaMovimentos))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaMovimentos, "CartaoId"))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaMovimentos, "Metodo"))
            {
                return;
            }

            if (!TabelaExiste(connection, transaction, "Utilizadores"))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, "Utilizadores", "MbWayCartaoId"))
            {
                return;
            }

            long? cartaoMbWayId = null;

            // ExecuteScalar yields null when the user row is missing or its MbWayCartaoId is NULL,
            // and both cases leave cartaoMbWayId unset.
            using (var cmd = new SqliteCommand(@"
        SELECT MbWayCartaoId
        FROM Utilizadores
        WHERE Id = @UtilizadorId
          AND MbWayCartaoId IS NOT NULL;
    ", connection, transaction))
            {
                cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                object? valor = cmd.ExecuteScalar();

                // The value goes through ToString and long.TryParse, so any integer form the
                // provider returns is accepted.
                if (valor != null &&
                    valor != DBNull.Value &&
                    long.TryParse(valor.ToString(), out long idCartao))
                {
                    cartaoMbWayId = idCartao;
                }
            }

            if (!cartaoMbWayId.HasValue)
            {
                return;
            }

            // The table name comes from the fixed literals passed by
            // CorrigirCartoesMovimentosDepoisImportacao. Metodo is compared with "=", which is
            // case-sensitive under SQLite's default collation: 'MbWay' matches, 'MBWAY' does not.
            using (var cmd = new SqliteCommand($@"
                UPDATE {tabelaMovimentos}
                SET CartaoId = @CartaoId
                WHERE UtilizadorId = @UtilizadorId
                  AND (CartaoId IS NULL OR CartaoId = 0)
                  AND (
                        Metodo = 'mbway'
                     OR Metodo = 'MB Way'
                     OR Metodo = 'MbWay'
                  );
            ", connection, transaction))
            {
                cmd.Parameters.AddWithValue("@CartaoId", cartaoMbWayId.Value);
                cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Gives movements of one payment method the user's only compatible active card. If
        /// ObterCartaoUnicoCompativel finds zero or several such cards, nothing is updated, so a
        /// movement is never linked to one card chosen among many.
        /// </summary>
        private static void CorrigirCartaoUnicoPorMetodo(
    SqliteConnection connection,
    SqliteTransaction transaction,
    int utilizadorId,
    string tabelaMovimentos,
    string metodoPrincipal,
    string[] variantesMetodo,
    string[] variantesCartao)
        {
            if (!TabelaExiste(connection, transaction, tabelaMovimentos))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaMovimentos, "CartaoId"))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaMovimentos, "Metodo"))
            {
                return;
            }

            long? cartaoUnicoId = ObterCartaoUnicoCompativel(
                connection,
                transaction,
                utilizadorId,
                variantesCartao);

            if (!cartaoUnicoId.HasValue)
            {
                return;
            }

            // The resulting text has the form "Metodo IN (@Metodo0, @Metodo1, ...)". The loop at
            // 631 binds those same parameter names from variantesMetodo, in the same order.
            string filtroMetodo = CriarFiltroIn("Metodo", variantesMetodo, "Metodo");

            string sql = $@"
        UPDATE {tabelaMovimentos}
        SET CartaoId = @CartaoId
        WHERE UtilizadorId = @UtilizadorId
          AND (CartaoId IS NULL OR CartaoId = 0)
          AND {filtroMetodo};
    ";

            using var cmd = new SqliteCommand(sql, connection, transaction);

            cmd.Parameters.AddWithValue("@CartaoId", cartaoUnicoId.Value);
            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            for (int i = 0; i < variantesMetodo.Length; i++)
            {
                cmd.Parameters.AddWithValue($"@Metodo{i}", variantesMetodo[i]);
            }

            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns a card Id only when exactly one active card of the user matches a variant in
        /// TipoCartao or in MetodoAssociado. For example, one active card with TipoCartao 'Credit
        /// card' returns its Id, while two such cards, or none, return null.
        /// </summary>
        private static long? ObterCartaoUnicoCompativel(
    SqliteConnection connection,
    SqliteTransaction transaction,
    int utilizadorId,
    string[] variantesCartao)
        {
            string filtroTipoCartao = CriarFiltroIn("TipoCartao", variantesCartao, "TipoCartao");
            string filtroMetodoAssociado = CriarFiltroIn("MetodoAssociado", variantesCartao, "MetodoAssociado");

            string sql = $@"
        SELECT Id
        FROM Cartoes
        WHERE UtilizadorId = @UtilizadorId
          AND Ativo = 1
          AND (
                {filtroTipoCartao}
             OR {filtroMetodoAssociado}
          );
    ";

            using var cmd = new SqliteCommand(sql, connection, transaction);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            // Each variant is bound twice, once per prefix, because the two IN filters use
            // separate parameter names.
            for (int i = 0; i < variantesCartao.Length; i++)
            {
                cmd.Parameters.AddWithValue($"@TipoCartao{i}", variantesCartao[i]);
                cmd.Parameters.AddWithValue($"@MetodoAssociado{i}", variantesCartao[i]);
            }

            using var reader = cmd.ExecuteReader();

            var ids = new List<long>();

            while (reader.Read())
            {
                ids.Add(Convert.ToInt64(reader["Id"]));
            }

            // Every matching Id is read before deciding, so two matches give null rather than the
            // first card found.
            return ids.Count == 1 ? ids[0] : null;
        }
        /// <summary>
        /// Adds one attachment entry for each sale proof of the user with a non-blank
        /// CaminhoFicheiro. The sale is found through the Vendas join, EntidadeIdAntigo holds the
        /// VendaId and SubEntidadeIdAntigo the proof row's Id.
        /// </summary>
        private static void ObterComprovativosVendas(
    SqliteConnection connection,
    int utilizadorId,
    List<BackupFicheiroAnexo> anexos)
        {
            if (!TabelaExiste(connection, null, "VendaComprovativos"))
            {
                return;
            }

            if (!TabelaExiste(connection, null, "Vendas"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "VendaComprovativos", "CaminhoFicheiro"))
            {
                return;
            }

            // When the NomeOriginal column is missing, the query selects the literal '' under that
            // alias. The reader column then still exists, and AdicionarAnexoSeExistir falls back
            // to the file name of the path.
            string nomeOriginalSql = ColunaExiste(connection, null, "VendaComprovativos", "NomeOriginal")
                ? "NomeOriginal"
                : "''";

            using var cmd = new SqliteCommand($@"
        SELECT
            vc.Id,
            vc.VendaId,
            vc.CaminhoFicheiro,
            {nomeOriginalSql} AS NomeOriginal
        FROM VendaComprovativos vc
        INNER JOIN Vendas v ON v.Id = vc.VendaId
        WHERE v.UtilizadorId = @UtilizadorId
          AND vc.CaminhoFicheiro IS NOT NULL
          AND TRIM(vc.CaminhoFicheiro) <> '';
    ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long id = Convert.ToInt64(reader["Id"]);
                long vendaId = Convert.ToInt64(reader["VendaId"]);
                string caminho = reader["CaminhoFicheiro"]?.ToString() ?? "";
                string nomeOriginal = reader["NomeOriginal"]?.ToString() ?? "";

                AdicionarAnexoSeExistir(
                    anexos,
                    "venda_comprovativo",
                    "VendaComprovativos",
                    vendaId,
                    id,
                    caminho,
                    nomeOriginal);
            }
        }
private static string CriarFiltroIn(string coluna, string[] valores, string prefixoParametro)
{
    var parametros = new List<string>();

    for (int i = 0; i < valores.Length; i++)
    {
        parametros.Add($"@{prefixoParametro}{i}");
    }

    return coluna + " IN (" + string.Join(", ", parametros) + ")";
}
        private static void LimparFicheirosFisicosDoUtilizadorAntesImportar()
        {
            // Os anexos são guardados por utilizador; não apagamos ficheiros
            // neste ponto para evitar remover os ficheiros recém-restaurados.
        }

        /// <summary>
        /// Zip archives begin with the bytes 0x50 0x4B ("PK"), and only those first two bytes are
        /// checked. Files shorter than four bytes, and any error while opening or reading, count as
        /// not zip, so the file is then read as plain text at 217.
        /// </summary>
        private static bool BackupEhZip(string caminhoFicheiro)
        {
            try
            {
                byte[] cabecalho = new byte[4];

                using var fs = File.OpenRead(caminhoFicheiro);

                if (fs.Length < 4)
                {
                    return false;
                }

                if (fs.Read(cabecalho, 0, 4) < 4)
                {
                    return false;
                }

                return cabecalho[0] == 0x50 && cabecalho[1] == 0x4B;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only confirms that backup.json exists at the root of the extracted archive. Its content
        /// is checked later by the same JSON checks used for a plain file.
        /// </summary>
        private static void ValidarEstruturaBackupExtraido(string pastaTemp)
        {
            string backupJson = Path.Combine(pastaTemp, "backup.json");

            if (!File.Exists(backupJson))
            {
                throw new InvalidOperationException(
                    "O ficheiro de backup não contém backup.json.");
            }
        }
        /// <summary>
        /// Walks the FicheirosAnexos manifest and restores each file that was copied at export
        /// time. Entries that were not found at export, that have no CaminhoNoBackup, that point
        /// outside the extracted folder or whose file is absent are skipped. Tipo selects the
        /// restore routine, and an unknown Tipo is ignored.
        /// </summary>
        private static void RestaurarFicheirosAnexos(
            JsonElement ficheirosAnexosElement,
            string pastaTempBackup,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (ficheirosAnexosElement.ValueKind != JsonValueKind.Array)
            {
                return;
            }

            foreach (var itemElement in ficheirosAnexosElement.EnumerateArray())
            {
                // Deserialized with default options, which match the PascalCase property names
                // that serialization wrote at export.
                var ficheiro = JsonSerializer.Deserialize<BackupFicheiroAnexo>(itemElement.GetRawText());

                if (ficheiro == null || !ficheiro.FicheiroEncontrado || string.IsNullOrWhiteSpace(ficheiro.CaminhoNoBackup))
                {
                    continue;
                }

                // CaminhoNoBackup is stored with '/' separators (see 1894) and is turned back into
                // the local separator before being combined with the extraction folder.
                string caminhoOrigem = Path.Combine(
                    pastaTempBackup,
                    ficheiro.CaminhoNoBackup.Replace("/", Path.DirectorySeparatorChar.ToString()));

                // An entry whose resolved path leaves the extraction folder, for example
                // "files/../../x.pdf", is skipped, so only files that came out of this archive are
                // copied.
                if (!CaminhoDentroDaPasta(pastaTempBackup, caminhoOrigem))
                {
                    continue;
                }

                if (!File.Exists(caminhoOrigem))
                {
                    continue;
                }

                switch (ficheiro.Tipo)
                {
                    case "despesa_comprovativo":
                        RestaurarFicheiroDespesaComprovativo(ficheiro, caminhoOrigem, mapasIds);
                        break;

                    case "despesa_fatura_antiga":
                        RestaurarFicheiroDespesaFaturaAntiga(ficheiro, caminhoOrigem, mapasIds);
                        break;

                    case "recebimento_comprovativo":
                        RestaurarFicheiroRecebimentoComprovativo(ficheiro, caminhoOrigem, mapasIds);
                        break;

                    case "divida_prestacao_comprovativo":
                        RestaurarFicheiroDividaPrestacaoComprovativo(ficheiro, caminhoOrigem, mapasIds);
                        break;
                    case "divida_quitacao_comprovativo":
                        RestaurarFicheiroDividaQuitacaoComprovativo(ficheiro, caminhoOrigem, mapasIds);
                        break;
                    case "venda_comprovativo":
                        RestaurarFicheiroVendaComprovativo(ficheiro, caminhoOrigem, mapasIds);
                        break;
                    case "viatura_documento":
                        RestaurarFicheiroViaturaDocumento(ficheiro, caminhoOrigem, mapasIds);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true when caminho resolves to a location inside pastaBase. The trailing
        /// separator stops a sibling such as "...\GestaoFinanceiraRestore_ab" from matching
        /// "...\GestaoFinanceiraRestore_abc\x". The comparison ignores case, and any path error
        /// from GetFullPath returns false.
        /// </summary>
        private static bool CaminhoDentroDaPasta(string pastaBase, string caminho)
        {
            try
            {
                string baseCompleta = Path.GetFullPath(pastaBase);

                if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar))
                {
                    baseCompleta += Path.DirectorySeparatorChar;
                }

                string caminhoCompleto = Path.GetFullPath(caminho);

                return caminhoCompleto.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Restores a vehicle document. Both the document row and its vehicle must have new ids,
        /// and the vehicle id names the subfolder Viatura_&lt;id&gt;. The update then replaces the
        /// placeholder CaminhoFicheiro, plus NomeOriginal and TipoFicheiro when those columns
        /// exist. The new connection has no transaction because this runs after the import commit.
        /// </summary>
        private static void RestaurarFicheiroViaturaDocumento(
    BackupFicheiroAnexo ficheiro,
    string caminhoOrigem,
    Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!ficheiro.SubEntidadeIdAntigo.HasValue)
            {
                return;
            }

            // By the convention of ObterDocumentosViaturas, SubEntidadeIdAntigo is the document
            // row's old Id and EntidadeIdAntigo is the vehicle's old Id.
            long? documentoIdNovo = ObterIdNovo(mapasIds, "ViaturaDocumentos",
                ficheiro.SubEntidadeIdAntigo.Value);

            long? viaturaIdNovo = ObterIdNovo(mapasIds, "Viaturas",
                ficheiro.EntidadeIdAntigo);

            if (!documentoIdNovo.HasValue || !viaturaIdNovo.HasValue)
            {
                return;
            }

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
        caminhoOrigem,
        "DocumentosViaturas",
        $"Viatura_{viaturaIdNovo.Value}",
        "documento",
        ficheiro.NomeOriginal,
        ".pdf");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (!ColunaExiste(connection, null, "ViaturaDocumentos", "CaminhoFicheiro"))
            {
                return;
            }

            bool temNomeOriginal =
                ColunaExiste(connection, null, "ViaturaDocumentos", "NomeOriginal");

            bool temTipoFicheiro =
                ColunaExiste(connection, null, "ViaturaDocumentos", "TipoFicheiro");

            string sql;

            if (temNomeOriginal && temTipoFicheiro)
            {
                sql = @"
            UPDATE ViaturaDocumentos
            SET CaminhoFicheiro = @CaminhoFicheiro,
                NomeOriginal = @NomeOriginal,
                TipoFicheiro = @TipoFicheiro
            WHERE Id = @Id;
        ";
            }
            else if (temNomeOriginal)
            {
                sql = @"
                    UPDATE ViaturaDocumentos
                    SET CaminhoFicheiro = @CaminhoFicheiro,
                        NomeOriginal = @NomeOriginal
                    WHERE Id = @Id;
                ";
            }
            else
            {
                sql = @"
                    UPDATE ViaturaDocumentos
                    SET CaminhoFicheiro = @CaminhoFicheiro
                    WHERE Id = @Id;
                ";
            }

            using var cmd = new SqliteCommand(sql, connection);
            cmd.Parameters.AddWithValue("@CaminhoFicheiro", caminhoDestino);
            cmd.Parameters.AddWithValue("@NomeOriginal", ficheiro.NomeOriginal ?? "");
            // TipoFicheiro is the destination extension without its dot and in upper case; for
            // example "manual.pdf" gives "PDF".
            cmd.Parameters.AddWithValue("@TipoFicheiro", Path.GetExtension(caminhoDestino).Replace(".", "").ToUpperInvariant());
            cmd.Parameters.AddWithValue("@Id", documentoIdNovo.Value);

            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Looks up the new Id for an old Id of one table. It returns null when that table was
        /// never imported, because it had no map, or when the old id is missing from the map
        /// because the row was skipped or had no Id.
        /// </summary>
        private static long? ObterIdNovo(
            Dictionary<string, Dictionary<long, long>> mapasIds,
            string tabela,
            long idAntigo)
        {
            if (!mapasIds.TryGetValue(tabela, out var mapa))
            {
                return null;
            }

            if (!mapa.TryGetValue(idAntigo, out long idNovo))
            {
                return null;
            }

            return idNovo;
        }

        private static string CopiarFicheiroRestaurado(
            string caminhoOrigem,
            string pastaDestino,
            string nomeOriginal)
        {
            Directory.CreateDirectory(pastaDestino);

            string extensao = "";

            if (!string.IsNullOrWhiteSpace(nomeOriginal))
            {
                extensao = Path.GetExtension(nomeOriginal) ?? "";
            }

            if (string.IsNullOrWhiteSpace(extensao))
            {
                extensao = Path.GetExtension(caminhoOrigem) ?? "";
            }

            if (string.IsNullOrWhiteSpace(extensao))
            {
                extensao = ".bin";
            }

            string nomeNovo = $"restaurado_{DateTime.Now:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}{extensao}";
            string caminhoDestino = Path.Combine(pastaDestino, nomeNovo);

            File.Copy(caminhoOrigem, caminhoDestino, true);

            return caminhoDestino;
        }

        /// <summary>
        /// Copies a restored file into the target user's storage through FicheiroUtilizadorService.
        /// The base name is the original file name without its extension, or prefixoNome when there
        /// is none. For example "Fatura março.pdf" gives "Fatura março", and a blank name gives
        /// "comprovativo". The returned path is what the caller writes into the row.
        /// </summary>
        private static string CopiarFicheiroRestauradoParaUtilizador(
    string caminhoOrigem,
    string tipoPasta,
    string subpasta,
    string prefixoNome,
    string nomeOriginal,
    string extensaoDefault)
        {
            // The static target is 0 until ImportarBackup sets it, so a call without a running
            // import throws before any file is copied.
            if (_utilizadorIdDestinoImportacao <= 0)
            {
                throw new InvalidOperationException(
                    "Utilizador destino inválido para restaurar ficheiro.");
            }

            string baseNome = !string.IsNullOrWhiteSpace(nomeOriginal)
                ? Path.GetFileNameWithoutExtension(nomeOriginal)
                : prefixoNome;

            if (string.IsNullOrWhiteSpace(baseNome))
            {
                baseNome = prefixoNome;
            }

            return FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                _utilizadorIdDestinoImportacao,
                tipoPasta,
                subpasta,
                baseNome,
                caminhoOrigem,
                extensaoDefault);
        }

        /// <summary>
        /// Restores a debt settlement proof. Both the proof row and the debt must have been mapped.
        /// The file goes under ComprovativosDividasQuitacao/Divida_&lt;newId&gt;, and the update
        /// replaces the placeholder CaminhoFicheiro and, when that column exists, NomeOriginal.
        /// </summary>
        private static void RestaurarFicheiroDividaQuitacaoComprovativo(
            BackupFicheiroAnexo ficheiro,
            string caminhoOrigem,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!ficheiro.SubEntidadeIdAntigo.HasValue)
            {
                return;
            }

            long? quitacaoIdNovo = ObterIdNovo(mapasIds, "DividaQuitacaoComprovativos",
                ficheiro.SubEntidadeIdAntigo.Value);

            long? dividaIdNovo = ObterIdNovo(mapasIds, "Dividas",
                ficheiro.EntidadeIdAntigo);

            if (!quitacaoIdNovo.HasValue || !dividaIdNovo.HasValue)
            {
                return;
            }

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
                caminhoOrigem,
                "ComprovativosDividasQuitacao",
                $"Divida_{dividaIdNovo.Value}",
                "quitacao",
                ficheiro.NomeOriginal,
                ".jpg");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (!ColunaExiste(connection, null, "DividaQuitacaoComprovativos", "CaminhoFicheiro"))
            {
                return;
            }

            bool temNomeOriginal = ColunaExiste(connection, null, "DividaQuitacaoComprovativos", "NomeOriginal");

            string sql = temNomeOriginal
                ? @"
                    UPDATE DividaQuitacaoComprovativos
                    SET CaminhoFicheiro = @CaminhoFicheiro,
                        NomeOriginal = @NomeOriginal
                    WHERE Id = @Id;
                "
                : @"
                    UPDATE DividaQuitacaoComprovativos
                    SET CaminhoFicheiro = @CaminhoFicheiro
                    WHERE Id = @Id;
                ";

            using var cmd = new SqliteCommand(sql, connection);

            cmd.Parameters.AddWithValue("@CaminhoFicheiro", caminhoDestino);
            cmd.Parameters.AddWithValue("@NomeOriginal", ficheiro.NomeOriginal ?? "");
            cmd.Parameters.AddWithValue("@Id", quitacaoIdNovo.Value);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Restores an expense proof. It needs the proof row and its expense to be mapped, copies
        /// the file under ComprovativosDespesas/Despesa_&lt;newId&gt;, and replaces the placeholder
        /// CaminhoFicheiro and, if present, NomeOriginal on the proof row.
        /// </summary>
        private static void RestaurarFicheiroDespesaComprovativo(
            BackupFicheiroAnexo ficheiro,
            string caminhoOrigem,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!ficheiro.SubEntidadeIdAntigo.HasValue)
            {
                return;
            }

            long? comprovativoIdNovo = ObterIdNovo(mapasIds, "DespesasComprovativos",
                ficheiro.SubEntidadeIdAntigo.Value);

            long? despesaIdNovo = ObterIdNovo(mapasIds, "Despesas",
                ficheiro.EntidadeIdAntigo);

            if (!comprovativoIdNovo.HasValue || !despesaIdNovo.HasValue)
            {
                return;
            }

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
                caminhoOrigem,
                "ComprovativosDespesas",
                $"Despesa_{despesaIdNovo.Value}",
                "comprovativo",
                ficheiro.NomeOriginal,
                ".jpg");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (!ColunaExiste(connection, null, "DespesasComprovativos", "CaminhoFicheiro"))
            {
                return;
            }

            bool temNomeOriginal = ColunaExiste(connection, null, "DespesasComprovativos", "NomeOriginal");

            string sql = temNomeOriginal
                ? @"
                    UPDATE DespesasComprovativos
                    SET CaminhoFicheiro = @CaminhoFicheiro,
                        NomeOriginal = @NomeOriginal
                    WHERE Id = @Id;
                "
                : @"
                    UPDATE DespesasComprovativos
                    SET CaminhoFicheiro = @CaminhoFicheiro
                    WHERE Id = @Id;
                ";

            using var cmd = new SqliteCommand(sql, connection);

            cmd.Parameters.AddWithValue("@CaminhoFicheiro", caminhoDestino);
            cmd.Parameters.AddWithValue("@NomeOriginal", ficheiro.NomeOriginal ?? "");
            cmd.Parameters.AddWithValue("@Id", comprovativoIdNovo.Value);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Restores the single invoice file stored directly on a Despesas row. No sub-entity
        /// exists, since the export passed null, so only the expense's new Id is needed. The update
        /// overwrites CaminhoFatura, and NomeFatura when that column exists.
        /// </summary>
        private static void RestaurarFicheiroDespesaFaturaAntiga(
            BackupFicheiroAnexo ficheiro,
            string caminhoOrigem,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            long? despesaIdNovo = ObterIdNovo(mapasIds, "Despesas",
                ficheiro.EntidadeIdAntigo);

            if (!despesaIdNovo.HasValue)
            {
                return;
            }

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
                caminhoOrigem,
                "FaturasDespesasAntigas",
                $"Despesa_{despesaIdNovo.Value}",
                "fatura",
                ficheiro.NomeOriginal,
                ".jpg");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (!ColunaExiste(connection, null, "Despesas", "CaminhoFatura"))
            {
                return;
            }

            bool temNomeFatura = ColunaExiste(connection, null, "Despesas", "NomeFatura");

            string sql = temNomeFatura
                ? @"
            UPDATE Despesas
            SET CaminhoFatura = @CaminhoFatura,
                NomeFatura = @NomeFatura
            WHERE Id = @Id;
        "
                : @"
            UPDATE Despesas
            SET CaminhoFatura = @CaminhoFatura
            WHERE Id = @Id;
        ";

            using var cmd = new SqliteCommand(sql, connection);
            cmd.Parameters.AddWithValue("@CaminhoFatura", caminhoDestino);
            cmd.Parameters.AddWithValue("@NomeFatura", ficheiro.NomeOriginal ?? "");
            cmd.Parameters.AddWithValue("@Id", despesaIdNovo.Value);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Restores a receipt proof into two places. The proof is written into the
        /// RecebimentosComprovativos table, by updating the mapped proof row or inserting a new one
        /// when there is no mapped row. It is also written into Recebimentos.CaminhoComprovativo,
        /// but only where that column is still empty or a placeholder.
        /// </summary>
        private static void RestaurarFicheiroRecebimentoComprovativo(
            BackupFicheiroAnexo ficheiro,
            string caminhoOrigem,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            long? recebimentoIdNovo = ObterIdNovo(mapasIds, "Recebimentos",
                ficheiro.EntidadeIdAntigo);

            if (!recebimentoIdNovo.HasValue)
            {
                return;
            }

            // Stays null for entries taken from Recebimentos.CaminhoComprovativo, which the export
            // adds with a null sub id, and for proof rows that were not mapped. Those cases take
            // the insert branch below.
            long? comprovativoIdNovo = null;

            if (ficheiro.SubEntidadeIdAntigo.HasValue)
            {
                comprovativoIdNovo = ObterIdNovo(
                    mapasIds,
                    "RecebimentosComprovativos",
                    ficheiro.SubEntidadeIdAntigo.Value);
            }

            string pastaBaseNome = $"Recebimento_{recebimentoIdNovo.Value}";

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
                caminhoOrigem,
                "ComprovativosRecebimentos",
                pastaBaseNome,
                "comprovativo",
                ficheiro.NomeOriginal,
                ".jpg");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (TabelaExiste(connection, null, "RecebimentosComprovativos") &&
                ColunaExiste(connection, null, "RecebimentosComprovativos", "CaminhoFicheiro"))
            {
                bool temNomeOriginal =
                    ColunaExiste(connection, null, "RecebimentosComprovativos", "NomeOriginal");

                bool temTipoFicheiro =
                    ColunaExiste(connection, null, "RecebimentosComprovativos", "TipoFicheiro");

                bool temDataCriacao =
                    ColunaExiste(connection, null, "RecebimentosComprovativos", "DataCriacao");

                // A mapped proof row already exists from the table import, so only its path, and
                // its name and type columns when present, are replaced.
                if (comprovativoIdNovo.HasValue)
                {
                    var campos = new List<string>
                    {
                        "CaminhoFicheiro = @CaminhoFicheiro"
                    };

                    if (temNomeOriginal)
                    {
                        campos.Add("NomeOriginal = @NomeOriginal");
                    }

                    if (temTipoFicheiro)
                    {
                        campos.Add("TipoFicheiro = @TipoFicheiro");
                    }

                    string sqlUpdate = $@"
                UPDATE RecebimentosComprovativos
                SET {string.Join(", ", campos)}
                WHERE Id = @Id;
            ";

                    using var cmd = new SqliteCommand(sqlUpdate, connection);

                    cmd.Parameters.AddWithValue("@CaminhoFicheiro", caminhoDestino);
                    cmd.Parameters.AddWithValue("@NomeOriginal", ficheiro.NomeOriginal ?? "");
                    cmd.Parameters.AddWithValue("@TipoFicheiro", Path.GetExtension(caminhoDestino).Replace(".", "").ToUpperInvariant());
                    cmd.Parameters.AddWithValue("@Id", comprovativoIdNovo.Value);

                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Builds the column and value lists from the columns that exist. The INSERT
                    // ... SELECT ... WHERE NOT EXISTS adds the row only when this receipt has no
                    // proof row with the same path.
                    var colunas = new List<string>
                    {
                        "RecebimentoId",
                        "CaminhoFicheiro"
                    };

                    var valores = new List<string>
                    {
                        "@RecebimentoId",
                        "@CaminhoFicheiro"
                    };

                    if (temNomeOriginal)
                    {
                        colunas.Add("NomeOriginal");
                        valores.Add("@NomeOriginal");
                    }

                    if (temTipoFicheiro)
                    {
                        colunas.Add("TipoFicheiro");
                        valores.Add("@TipoFicheiro");
                    }

                    if (temDataCriacao)
                    {
                        colunas.Add("DataCriacao");
                        valores.Add("@DataCriacao");
                    }

                    string sqlInsert = $@"
                INSERT INTO RecebimentosComprovativos
                ({string.Join(", ", colunas)})
                SELECT {string.Join(", ", valores)}
                WHERE NOT EXISTS
                (
                    SELECT 1
                    FROM RecebimentosComprovativos
                    WHERE RecebimentoId = @RecebimentoId
                      AND CaminhoFicheiro = @CaminhoFicheiro
                );
            ";

                    using var cmd = new SqliteCommand(sqlInsert, connection);

                    cmd.Parameters.AddWithValue("@RecebimentoId", recebimentoIdNovo.Value);
                    cmd.Parameters.AddWithValue("@CaminhoFicheiro", caminhoDestino);
                    cmd.Parameters.AddWithValue("@NomeOriginal", ficheiro.NomeOriginal ?? "");
                    cmd.Parameters.AddWithValue("@TipoFicheiro", Path.GetExtension(caminhoDestino).Replace(".", "").ToUpperInvariant());
                    // DataCriacao is written as dd/MM/yyyy HH:mm:ss text.
                    cmd.Parameters.AddWithValue("@DataCriacao", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                    cmd.ExecuteNonQuery();
                }
            }

            // Trace for a receipt with both a proof row file A and a column file B: row entries
            // come first in the manifest. Restoring A fills the placeholder in
            // CaminhoComprovativo. When B follows, its null sub id inserts a new proof row, and
            // the column update matches nothing because the column no longer holds a placeholder.
            if (TabelaExiste(connection, null, "Recebimentos") &&
            ColunaExiste(connection, null, "Recebimentos", "CaminhoComprovativo"))
            {
                bool temNomeComprovativoOriginal =
                    ColunaExiste(connection, null, "Recebimentos", "NomeComprovativoOriginal");

                bool temNomeComprovativoLegacy =
                    ColunaExiste(connection, null, "Recebimentos", "NomeComprovativo");

                string sqlUpdateRecebimento;

                if (temNomeComprovativoOriginal)
                {
                    // The WHERE clause lets only empty or placeholder values be replaced, so a
                    // path that an earlier entry already restored is kept.
                    sqlUpdateRecebimento = @"
                UPDATE Recebimentos
                SET CaminhoComprovativo = @CaminhoComprovativo,
                    NomeComprovativoOriginal = @NomeComprovativoOriginal
                WHERE Id = @Id
                  AND (
                        CaminhoComprovativo IS NULL
                     OR TRIM(CaminhoComprovativo) = ''
                     OR CaminhoComprovativo LIKE 'backup_restore_pending://%'
                  );
            ";
                }
                else if (temNomeComprovativoLegacy)
                {
                    // When only the NomeComprovativo column exists, it receives the same
                    // original-name parameter.
                    sqlUpdateRecebimento = @"
                UPDATE Recebimentos
                SET CaminhoComprovativo = @CaminhoComprovativo,
                    NomeComprovativo = @NomeComprovativoOriginal
                WHERE Id = @Id
                  AND (
                        CaminhoComprovativo IS NULL
                     OR TRIM(CaminhoComprovativo) = ''
                     OR CaminhoComprovativo LIKE 'backup_restore_pending://%'
                  );
            ";
                }
                else
                {
                    sqlUpdateRecebimento = @"
                UPDATE Recebimentos
                SET CaminhoComprovativo = @CaminhoComprovativo
                WHERE Id = @Id
                  AND (
                        CaminhoComprovativo IS NULL
                     OR TRIM(CaminhoComprovativo) = ''
                     OR CaminhoComprovativo LIKE 'backup_restore_pending://%'
                  );
            ";
                }

                using var cmdRecebimento = new SqliteCommand(sqlUpdateRecebimento, connection);

                cmdRecebimento.Parameters.AddWithValue("@CaminhoComprovativo", caminhoDestino);
                cmdRecebimento.Parameters.AddWithValue("@NomeComprovativoOriginal", ficheiro.NomeOriginal ?? "");
                cmdRecebimento.Parameters.AddWithValue("@Id", recebimentoIdNovo.Value);

                cmdRecebimento.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Restores a debt installment proof. The installment row and the debt must both be mapped,
        /// the file goes under ComprovativosDividas/Divida_&lt;newId&gt;, and the update replaces
        /// CaminhoComprovativo and, when present, NomeComprovativoOriginal.
        /// </summary>
        private static void RestaurarFicheiroDividaPrestacaoComprovativo(
            BackupFicheiroAnexo ficheiro,
            string caminhoOrigem,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!ficheiro.SubEntidadeIdAntigo.HasValue)
            {
                return;
            }

            long? prestacaoIdNovo = ObterIdNovo(mapasIds, "DividaPrestacoesPagas",
                ficheiro.SubEntidadeIdAntigo.Value);

            long? dividaIdNovo = ObterIdNovo(mapasIds, "Dividas", ficheiro.EntidadeIdAntigo);

            if (!prestacaoIdNovo.HasValue || !dividaIdNovo.HasValue)
            {
                return;
            }

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
                caminhoOrigem,
                "ComprovativosDividas",
                $"Divida_{dividaIdNovo.Value}",
                "prestacao",
                ficheiro.NomeOriginal,
                ".jpg");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (!ColunaExiste(connection, null, "DividaPrestacoesPagas", "CaminhoComprovativo"))
            {
                return;
            }

            bool temNomeOriginal = ColunaExiste(connection, null, "DividaPrestacoesPagas", "NomeComprovativoOriginal");

            string sql = temNomeOriginal
                ? @"
            UPDATE DividaPrestacoesPagas
            SET CaminhoComprovativo = @CaminhoComprovativo,
                NomeComprovativoOriginal = @NomeComprovativoOriginal
            WHERE Id = @Id;
        "
                : @"
            UPDATE DividaPrestacoesPagas
            SET CaminhoComprovativo = @CaminhoComprovativo
            WHERE Id = @Id;
        ";

            using var cmd = new SqliteCommand(sql, connection);
            cmd.Parameters.AddWithValue("@CaminhoComprovativo", caminhoDestino);
            cmd.Parameters.AddWithValue("@NomeComprovativoOriginal", ficheiro.NomeOriginal ?? "");
            cmd.Parameters.AddWithValue("@Id", prestacaoIdNovo.Value);

            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Restores a sale proof. The proof row and the sale must be mapped, the file goes under
        /// ComprovativosVendas/Venda_&lt;newId&gt;, and the update writes CaminhoFicheiro plus
        /// NomeOriginal and TipoFicheiro as far as those columns exist.
        /// </summary>
        private static void RestaurarFicheiroVendaComprovativo(
    BackupFicheiroAnexo ficheiro,
    string caminhoOrigem,
    Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!ficheiro.SubEntidadeIdAntigo.HasValue)
            {
                return;
            }

            long? comprovativoIdNovo = ObterIdNovo(mapasIds, "VendaComprovativos",
                ficheiro.SubEntidadeIdAntigo.Value);

            long? vendaIdNovo = ObterIdNovo(mapasIds, "Vendas",
                ficheiro.EntidadeIdAntigo);

            if (!comprovativoIdNovo.HasValue || !vendaIdNovo.HasValue)
            {
                return;
            }

            string caminhoDestino = CopiarFicheiroRestauradoParaUtilizador(
                caminhoOrigem,
                "ComprovativosVendas",
                $"Venda_{vendaIdNovo.Value}",
                "comprovativo",
                ficheiro.NomeOriginal,
                ".jpg");

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            if (!ColunaExiste(connection, null, "VendaComprovativos", "CaminhoFicheiro"))
            {
                return;
            }

            bool temNomeOriginal =
                ColunaExiste(connection, null, "VendaComprovativos", "NomeOriginal");

            bool temTipoFicheiro =
                ColunaExiste(connection, null, "VendaComprovativos", "TipoFicheiro");

            string sql;

            if (temNomeOriginal && temTipoFicheiro)
            {
                sql = @"
            UPDATE VendaComprovativos
            SET CaminhoFicheiro = @CaminhoFicheiro,
                NomeOriginal = @NomeOriginal,
                TipoFicheiro = @TipoFicheiro
            WHERE Id = @Id;
        ";
            }
            else if (temNomeOriginal)
            {
                sql = @"
            UPDATE VendaComprovativos
            SET CaminhoFicheiro = @CaminhoFicheiro,
                NomeOriginal = @NomeOriginal
            WHERE Id = @Id;
        ";
            }
            else
            {
                sql = @"
            UPDATE VendaComprovativos
            SET CaminhoFicheiro = @CaminhoFicheiro
            WHERE Id = @Id;
        ";
            }

            using var cmd = new SqliteCommand(sql, connection);
            cmd.Parameters.AddWithValue("@CaminhoFicheiro", caminhoDestino);
            cmd.Parameters.AddWithValue("@NomeOriginal", ficheiro.NomeOriginal ?? "");
            cmd.Parameters.AddWithValue("@TipoFicheiro", Path.GetExtension(caminhoDestino).Replace(".", "").ToUpperInvariant());
            cmd.Parameters.AddWithValue("@Id", comprovativoIdNovo.Value);

            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Reads every exportable table for the user into lists of column-name-to-value
        /// dictionaries, ordered by Id. A table with a UtilizadorId column is filtered directly.
        /// The listed child tables without one are filtered through a join to their parent, and any
        /// other table without the column is left out of the result.
        /// </summary>
        private static Dictionary<string, List<Dictionary<string, object?>>> ExportarTabelas(
            SqliteConnection connection,
            int utilizadorId)
        {
            var resultado = new Dictionary<string, List<Dictionary<string, object?>>>();

            foreach (var tabela in TabelasExportar)
            {
                if (!TabelaExiste(connection, null, tabela))
                {
                    continue;
                }

                string sql;

                // The UtilizadorId test comes first, so a child table that has its own
                // UtilizadorId column is filtered by it directly, and its join query below is used
                // only when that column is missing.
                if (ColunaExiste(connection, null, tabela, "UtilizadorId"))
                {
                    sql = $@"
                    SELECT *
                    FROM {tabela}
                    WHERE UtilizadorId = @UtilizadorId
                    ORDER BY Id;
                ";
                }
                else if (tabela.Equals("RecebimentosComprovativos", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT rc.*
                    FROM RecebimentosComprovativos rc
                    INNER JOIN Recebimentos r ON r.Id = rc.RecebimentoId
                    WHERE r.UtilizadorId = @UtilizadorId
                    ORDER BY rc.Id;
                ";
                }
                else if (tabela.Equals("DespesasComprovativos", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT dc.*
                    FROM DespesasComprovativos dc
                    INNER JOIN Despesas d ON d.Id = dc.DespesaId
                    WHERE d.UtilizadorId = @UtilizadorId
                    ORDER BY dc.Id;
                ";
                }
                else if (tabela.Equals("DespesaPagamentosParciais", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT dpp.*
                    FROM DespesaPagamentosParciais dpp
                    INNER JOIN Despesas d ON d.Id = dpp.DespesaId
                    WHERE d.UtilizadorId = @UtilizadorId
                    ORDER BY dpp.Id;
                ";
                }
                else if (tabela.Equals("DividaPrestacoesPagas", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT dpp.*
                    FROM DividaPrestacoesPagas dpp
                    INNER JOIN Dividas d ON d.Id = dpp.DividaId
                    WHERE d.UtilizadorId = @UtilizadorId
                    ORDER BY dpp.Id;
                ";
                }
                else if (tabela.Equals("DividaQuitacaoComprovativos", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT dqc.*
                    FROM DividaQuitacaoComprovativos dqc
                    INNER JOIN Dividas d ON d.Id = dqc.DividaId
                    WHERE d.UtilizadorId = @UtilizadorId
                    ORDER BY dqc.Id;
                ";
                }
                else if (tabela.Equals("VendaComprovativos", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT vc.*
                    FROM VendaComprovativos vc
                    INNER JOIN Vendas v ON v.Id = vc.VendaId
                    WHERE v.UtilizadorId = @UtilizadorId
                    ORDER BY vc.Id;
                ";
                }
                else if (tabela.Equals("ViaturaDocumentos", StringComparison.OrdinalIgnoreCase))
                {
                    sql = @"
                    SELECT vd.*
                    FROM ViaturaDocumentos vd
                    INNER JOIN Viaturas v ON v.Id = vd.ViaturaId
                    WHERE v.UtilizadorId = @UtilizadorId
                    ORDER BY vd.Id;
                ";
                }
                else
                {
                    continue;
                }

                using var cmd = new SqliteCommand(sql, connection);
                cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                using var reader = cmd.ExecuteReader();

                var linhas = new List<Dictionary<string, object?>>();

                while (reader.Read())
                {
                    var linha = new Dictionary<string, object?>();

                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string coluna = reader.GetName(i);
                        // A NULL value becomes a C# null, which serializes as JSON null and is
                        // read back on import as null, the case where PrepararValorImportacao
                        // applies its defaults.
                        object? valor = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        linha[coluna] = valor;
                    }

                    linhas.Add(linha);
                }

                resultado[tabela] = linhas;
            }

            return resultado;
        }

        /// <summary>
        /// Reads the user's settings columns from Utilizadores into a dictionary. When the table is
        /// absent or the user row is missing, the dictionary comes back empty, and import then
        /// falls back to its defaults for every field.
        /// </summary>
        private static Dictionary<string, object?> ExportarDefinicoesUtilizador(
            SqliteConnection connection,
            int utilizadorId)
        {
            var resultado = new Dictionary<string, object?>();

            if (!TabelaExiste(connection, null, "Utilizadores"))
            {
                return resultado;
            }

            using var cmd = new SqliteCommand(@"
                SELECT 
                    Pais,
                    MoedaPrincipal,
                    DiaInicioCiclo,
                    ObjetivoPoupancaMensal,
                    TemMbWay,
                    MbWayCartaoId,
                    MostrarTutorialInicial,
                    Idioma
                FROM Utilizadores
                WHERE Id = @UtilizadorId;
            ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            if (!reader.Read())
            {
                return resultado;
            }

            for (int i = 0; i < reader.FieldCount; i++)
            {
                string coluna = reader.GetName(i);
                object? valor = reader.IsDBNull(i) ? null : reader.GetValue(i);
                resultado[coluna] = valor;
            }

            return resultado;
        }
        /// <summary>
        /// Writes the backup's user settings onto the target user row inside the import
        /// transaction. Missing values take defaults: strings become "", DiaInicioCiclo 1, TemMbWay
        /// 0, MostrarTutorialInicial 1, and Idioma "pt-PT" when blank. MbWayCartaoId is translated
        /// through the Cartoes map and becomes NULL when it cannot be mapped. An absent or
        /// non-object DefinicoesUtilizador leaves the user row unchanged.
        /// </summary>
        private static void ImportarDefinicoesUtilizador(
    SqliteConnection connection,
    SqliteTransaction transaction,
    int utilizadorIdDestino,
    JsonElement root,
    Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!root.TryGetProperty("DefinicoesUtilizador", out JsonElement definicoesElement))
            {
                return;
            }

            if (definicoesElement.ValueKind != JsonValueKind.Object)
            {
                return;
            }

            string pais = ObterStringJson(definicoesElement, "Pais");
            string moedaPrincipal = ObterStringJson(definicoesElement, "MoedaPrincipal");
            // Read as text even though the value may have been exported as a number; a JSON number
            // such as 150.5 becomes "150.5".
            string objetivoPoupancaMensal = ObterStringJson(definicoesElement, "ObjetivoPoupancaMensal");
            string idioma = ObterStringJson(definicoesElement, "Idioma");
            int diaInicioCiclo = ObterIntJson(definicoesElement, "DiaInicioCiclo", 1);
            int temMbWay = ObterIntJson(definicoesElement, "TemMbWay", 0);
            int mostrarTutorialInicial = ObterIntJson(definicoesElement, "MostrarTutorialInicial", 1);

            long? mbWayCartaoIdAntigo = null;

            if (definicoesElement.TryGetProperty("MbWayCartaoId", out JsonElement mbWayElement))
            {
                mbWayCartaoIdAntigo = ObterLongNullable(mbWayElement);
            }

            // DBNull.Value stays unless the old card id is found in the Cartoes map. For example,
            // old id 4 with map {4→11} stores 11, while old id 9 not in the map stores NULL.
            object mbWayCartaoIdNovo = DBNull.Value;

            if (mbWayCartaoIdAntigo.HasValue &&
                mapasIds.TryGetValue("Cartoes", out var mapaCartoes) &&
                mapaCartoes.TryGetValue(mbWayCartaoIdAntigo.Value, out long mbWayCartaoIdResolvido))
            {
                mbWayCartaoIdNovo = mbWayCartaoIdResolvido;
            }

            using var cmd = new SqliteCommand(@"
        UPDATE Utilizadores
        SET
            Pais = @Pais,
            MoedaPrincipal = @MoedaPrincipal,
            DiaInicioCiclo = @DiaInicioCiclo,
            ObjetivoPoupancaMensal = @ObjetivoPoupancaMensal,
            TemMbWay = @TemMbWay,
            MbWayCartaoId = @MbWayCartaoId,
            MostrarTutorialInicial = @MostrarTutorialInicial,
            Idioma = @Idioma
        WHERE Id = @UtilizadorId;
    ", connection, transaction);

            cmd.Parameters.AddWithValue("@Pais", pais);
            cmd.Parameters.AddWithValue("@MoedaPrincipal", moedaPrincipal);
            cmd.Parameters.AddWithValue("@DiaInicioCiclo", diaInicioCiclo);
            cmd.Parameters.AddWithValue("@ObjetivoPoupancaMensal", objetivoPoupancaMensal);
            cmd.Parameters.AddWithValue("@TemMbWay", temMbWay);
            cmd.Parameters.AddWithValue("@MbWayCartaoId", mbWayCartaoIdNovo);
            cmd.Parameters.AddWithValue("@MostrarTutorialInicial", mostrarTutorialInicial);
            cmd.Parameters.AddWithValue("@Idioma", string.IsNullOrWhiteSpace(idioma) ? "pt-PT" : idioma);
            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorIdDestino);

            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the property's value as text. A missing property or a JSON null gives "", a
        /// string gives its content, and a number gives its JSON text.
        /// </summary>
        private static string ObterStringJson(JsonElement element, string propriedade)
        {
            if (!element.TryGetProperty(propriedade, out JsonElement valorElement))
            {
                return "";
            }

            if (valorElement.ValueKind == JsonValueKind.Null)
            {
                return "";
            }

            return valorElement.ToString() ?? "";
        }

        /// <summary>
        /// Returns an int from a JSON number or numeric string, else valorPadrao. For example "15"
        /// gives 15, a missing property gives valorPadrao, and true gives valorPadrao because it is
        /// neither a number nor a string.
        /// </summary>
        private static int ObterIntJson(JsonElement element, string propriedade, int valorPadrao)
        {
            if (!element.TryGetProperty(propriedade, out JsonElement valorElement))
            {
                return valorPadrao;
            }

            if (valorElement.ValueKind == JsonValueKind.Number &&
                valorElement.TryGetInt32(out int valorInt))
            {
                return valorInt;
            }

            if (valorElement.ValueKind == JsonValueKind.String &&
                int.TryParse(valorElement.GetString(), out int valorTexto))
            {
                return valorTexto;
            }

            return valorPadrao;
        }

        /// <summary>
        /// Gathers attachment entries from each source table in turn. The receipt step reads
        /// RecebimentosComprovativos before Recebimentos.CaminhoComprovativo so it can drop a
        /// column path already listed from a proof row.
        /// </summary>
        private static List<BackupFicheiroAnexo> ObterFicheirosAnexosDoUtilizador(
            SqliteConnection connection,
            int utilizadorId)
        {
            var anexos = new List<BackupFicheiroAnexo>();

            ObterComprovativosDespesas(connection, utilizadorId, anexos);
            ObterFaturasAntigasDespesas(connection, utilizadorId, anexos);
            ObterComprovativosRecebimentos(connection, utilizadorId, anexos);
            ObterComprovativosPrestacoesDividas(connection, utilizadorId, anexos);
            ObterComprovativosQuitacaoDividas(connection, utilizadorId, anexos);
            ObterComprovativosVendas(connection, utilizadorId, anexos);
            ObterDocumentosViaturas(connection, utilizadorId, anexos);

            return anexos;
        }

        /// <summary>
        /// Copies each listed file into files/&lt;subfolder&gt; and records the outcome on the
        /// entry itself. Missing or failing files are not fatal: the entry keeps FicheiroEncontrado
        /// false and an Erro text, stays in the manifest, and is skipped on restore.
        /// </summary>
        private static void CopiarFicheirosAnexosParaBackup(
            List<BackupFicheiroAnexo> ficheirosAnexos,
            string pastaFicheirosBackup)
        {
            if (ficheirosAnexos == null || ficheirosAnexos.Count == 0)
            {
                return;
            }

            Directory.CreateDirectory(pastaFicheirosBackup);

            foreach (var ficheiro in ficheirosAnexos)
            {
                if (string.IsNullOrWhiteSpace(ficheiro.CaminhoOriginal))
                {
                    ficheiro.FicheiroEncontrado = false;
                    ficheiro.Erro = "Caminho original vazio.";
                    continue;
                }

                if (!File.Exists(ficheiro.CaminhoOriginal))
                {
                    ficheiro.FicheiroEncontrado = false;
                    ficheiro.Erro = "Ficheiro original não encontrado.";
                    continue;
                }

                // The subfolder only groups files inside the archive; restore finds each file
                // through CaminhoNoBackup, not through this name.
                string pastaRelativa = ObterPastaRelativaAnexo(ficheiro.Tipo);
                string pastaDestino = Path.Combine(pastaFicheirosBackup, pastaRelativa);
                Directory.CreateDirectory(pastaDestino);

                // The extension comes first from the real file, then from the original name, then
                // ".bin". For example a path "…\abc" with NomeOriginal "recibo.pdf" is stored as
                // .pdf.
                string extensao = Path.GetExtension(ficheiro.CaminhoOriginal);

                if (string.IsNullOrWhiteSpace(extensao))
                {
                    extensao = Path.GetExtension(ficheiro.NomeOriginal);
                }

                if (string.IsNullOrWhiteSpace(extensao))
                {
                    extensao = ".bin";
                }

                // Example name: despesa_comprovativo_12_34_<32 hex>.jpg, where 12 is the entity id
                // and 34 the sub id, with 0 for entries that have none. The GUID keeps two entries
                // with equal ids from overwriting each other.
                string nomeFicheiro = $"{ficheiro.Tipo}_{ficheiro.EntidadeIdAntigo}_{ficheiro.SubEntidadeIdAntigo ?? 0}_{Guid.NewGuid():N}{extensao}";
                string caminhoDestino = Path.Combine(pastaDestino, nomeFicheiro);

                try
                {
                    File.Copy(ficheiro.CaminhoOriginal, caminhoDestino, true);

                    // Stored relative to the archive root with '/' separators, so the manifest
                    // reads the same on any OS. RestaurarFicheirosAnexos converts it back.
                    ficheiro.CaminhoNoBackup = Path
                        .Combine("files", pastaRelativa, nomeFicheiro)
                        .Replace("\\", "/");

                    ficheiro.FicheiroEncontrado = true;
                    ficheiro.Erro = "";
                }
                catch (Exception ex)
                {
                    // A copy error, such as a locked file or a denied read, is recorded with its
                    // message and the loop goes on to the next entry.
                    ficheiro.FicheiroEncontrado = false;
                    ficheiro.Erro = ex.Message;
                }
            }
        }

        /// <summary>
        /// Maps an attachment Tipo to its subfolder inside files/. An unrecognized Tipo lands in
        /// "outros".
        /// </summary>
        private static string ObterPastaRelativaAnexo(string tipo)
        {
            return tipo switch
            {
                "despesa_comprovativo" => "despesas",
                "despesa_fatura_antiga" => "despesas_antigas",
                "recebimento_comprovativo" => "recebimentos",
                "divida_prestacao_comprovativo" => "dividas",
                "divida_quitacao_comprovativo" => "dividas_quitacao",
                "venda_comprovativo" => "vendas",
                "viatura_documento" => "viaturas",
                _ => "outros"
            };
        }
        /// <summary>
        /// Adds an entry whenever the path is non-blank; whether the file exists is checked later,
        /// at copy time. When no original name is given, the file name of the path is used, so
        /// "C:\dados\abc.jpg" gives "abc.jpg".
        /// </summary>
        private static void AdicionarAnexoSeExistir(
            List<BackupFicheiroAnexo> anexos,
            string tipo,
            string tabela,
            long entidadeIdAntigo,
            long? subEntidadeIdAntigo,
            string caminhoOriginal,
            string? nomeOriginal)
        {
            if (string.IsNullOrWhiteSpace(caminhoOriginal))
            {
                return;
            }

            anexos.Add(new BackupFicheiroAnexo
            {
                Tipo = tipo,
                Tabela = tabela,
                EntidadeIdAntigo = entidadeIdAntigo,
                SubEntidadeIdAntigo = subEntidadeIdAntigo,
                CaminhoOriginal = caminhoOriginal,
                CaminhoNoBackup = "",
                NomeOriginal = !string.IsNullOrWhiteSpace(nomeOriginal)
                    ? nomeOriginal
                    : Path.GetFileName(caminhoOriginal)
            });
        }
        /// <summary>
        /// Collects debt settlement proofs of the user through the Dividas join. EntidadeIdAntigo
        /// holds the DividaId and SubEntidadeIdAntigo the proof row's Id, the pair
        /// RestaurarFicheiroDividaQuitacaoComprovativo maps back.
        /// </summary>
        private static void ObterComprovativosQuitacaoDividas(
    SqliteConnection connection,
    int utilizadorId,
    List<BackupFicheiroAnexo> anexos)
        {
            if (!TabelaExiste(connection, null, "DividaQuitacaoComprovativos"))
            {
                return;
            }

            if (!TabelaExiste(connection, null, "Dividas"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "DividaQuitacaoComprovativos", "CaminhoFicheiro"))
            {
                return;
            }

            string nomeOriginalSql = ColunaExiste(connection, null, "DividaQuitacaoComprovativos", "NomeOriginal")
                ? "NomeOriginal"
                : "''";

            using var cmd = new SqliteCommand($@"
        SELECT
            qc.Id,
            qc.DividaId,
            qc.CaminhoFicheiro,
            {nomeOriginalSql} AS NomeOriginal
        FROM DividaQuitacaoComprovativos qc
        INNER JOIN Dividas d ON d.Id = qc.DividaId
        WHERE d.UtilizadorId = @UtilizadorId
          AND qc.CaminhoFicheiro IS NOT NULL
          AND TRIM(qc.CaminhoFicheiro) <> '';
    ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long id = Convert.ToInt64(reader["Id"]);
                long dividaId = Convert.ToInt64(reader["DividaId"]);
                string caminho = reader["CaminhoFicheiro"]?.ToString() ?? "";
                string nomeOriginal = reader["NomeOriginal"]?.ToString() ?? "";

                AdicionarAnexoSeExistir(
                    anexos,
                    "divida_quitacao_comprovativo",
                    "DividaQuitacaoComprovativos",
                    dividaId,
                    id,
                    caminho,
                    nomeOriginal);
            }
        }

        /// <summary>
        /// Collects vehicle documents filtered by the document row's own UtilizadorId, not through
        /// Viaturas. Without that column, or without ViaturaId or CaminhoFicheiro, no vehicle
        /// document files enter the backup.
        /// </summary>
        private static void ObterDocumentosViaturas(
    SqliteConnection connection,
    int utilizadorId,
    List<BackupFicheiroAnexo> anexos)
        {
            if (!TabelaExiste(connection, null, "ViaturaDocumentos"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "ViaturaDocumentos", "CaminhoFicheiro"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "ViaturaDocumentos", "ViaturaId"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "ViaturaDocumentos", "UtilizadorId"))
            {
                return;
            }

            string nomeOriginalSql = ColunaExiste(connection, null, "ViaturaDocumentos", "NomeOriginal")
                ? "NomeOriginal"
                : "''";

            using var cmd = new SqliteCommand($@"
        SELECT
            Id,
            ViaturaId,
            CaminhoFicheiro,
            {nomeOriginalSql} AS NomeOriginal
        FROM ViaturaDocumentos
        WHERE UtilizadorId = @UtilizadorId
          AND CaminhoFicheiro IS NOT NULL
          AND TRIM(CaminhoFicheiro) <> '';
    ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long id = Convert.ToInt64(reader["Id"]);
                long viaturaId = Convert.ToInt64(reader["ViaturaId"]);
                string caminho = reader["CaminhoFicheiro"]?.ToString() ?? "";
                string nomeOriginal = reader["NomeOriginal"]?.ToString() ?? "";

                AdicionarAnexoSeExistir(
                    anexos,
                    "viatura_documento",
                    "ViaturaDocumentos",
                    viaturaId,
                    id,
                    caminho,
                    nomeOriginal);
            }
        }
        /// <summary>
        /// Collects expense proof files through the Despesas join. EntidadeIdAntigo is the
        /// DespesaId and SubEntidadeIdAntigo the proof row's Id.
        /// </summary>
        private static void ObterComprovativosDespesas(
            SqliteConnection connection,
            int utilizadorId,
            List<BackupFicheiroAnexo> anexos)
        {
            if (!TabelaExiste(connection, null, "DespesasComprovativos"))
            {
                return;
            }

            if (!TabelaExiste(connection, null, "Despesas"))
            {
                return;
            }

            using var cmd = new SqliteCommand(@"
                SELECT
                    dc.Id,
                    dc.DespesaId,
                    dc.CaminhoFicheiro,
                    dc.NomeOriginal
                FROM DespesasComprovativos dc
                INNER JOIN Despesas d ON d.Id = dc.DespesaId
                WHERE d.UtilizadorId = @UtilizadorId
                  AND dc.CaminhoFicheiro IS NOT NULL
                  AND TRIM(dc.CaminhoFicheiro) <> '';
            ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long id = Convert.ToInt64(reader["Id"]);
                long despesaId = Convert.ToInt64(reader["DespesaId"]);
                string caminho = reader["CaminhoFicheiro"]?.ToString() ?? "";
                string nomeOriginal = reader["NomeOriginal"]?.ToString() ?? "";

                AdicionarAnexoSeExistir(
                    anexos,
                    "despesa_comprovativo",
                    "DespesasComprovativos",
                    despesaId,
                    id,
                    caminho,
                    nomeOriginal);
            }
        }

        /// <summary>
        /// Collects the single invoice path stored on Despesas rows themselves. The sub id is null
        /// and Tabela is "Despesas", so restore maps it through the Despesas map alone.
        /// </summary>
        private static void ObterFaturasAntigasDespesas(
            SqliteConnection connection,
            int utilizadorId,
            List<BackupFicheiroAnexo> anexos)
        {
            if (!TabelaExiste(connection, null, "Despesas"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "Despesas", "CaminhoFatura"))
            {
                return;
            }

            string nomeFaturaSql = ColunaExiste(connection, null, "Despesas", "NomeFatura")
                ? "NomeFatura"
                : "''";

            using var cmd = new SqliteCommand($@"
                SELECT
                    Id,
                    CaminhoFatura,
                    {nomeFaturaSql} AS NomeFatura
                FROM Despesas
                WHERE UtilizadorId = @UtilizadorId
                  AND CaminhoFatura IS NOT NULL
                  AND TRIM(CaminhoFatura) <> '';
            ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long despesaId = Convert.ToInt64(reader["Id"]);
                string caminho = reader["CaminhoFatura"]?.ToString() ?? "";
                string nome = reader["NomeFatura"]?.ToString() ?? "";

                AdicionarAnexoSeExistir(
                    anexos,
                    "despesa_fatura_antiga",
                    "Despesas",
                    despesaId,
                    null,
                    caminho,
                    nome);
            }
        }

        /// <summary>
        /// Receipt proofs come from two places: rows of RecebimentosComprovativos, with a sub id,
        /// and the CaminhoComprovativo column of Recebimentos, without one. The first block runs
        /// only when the proof table and its path column exist; the second is independent of it.
        /// </summary>
        private static void ObterComprovativosRecebimentos(
            SqliteConnection connection,
            int utilizadorId,
            List<BackupFicheiroAnexo> anexos)
        {
            if (TabelaExiste(connection, null, "RecebimentosComprovativos") &&
                TabelaExiste(connection, null, "Recebimentos") &&
                ColunaExiste(connection, null, "RecebimentosComprovativos", "CaminhoFicheiro"))
            {
                string nomeOriginalSql = ColunaExiste(connection, null, "RecebimentosComprovativos", "NomeOriginal")
                    ? "rc.NomeOriginal"
                    : "''";

                using var cmdLegacy = new SqliteCommand($@"
            SELECT
                rc.Id,
                rc.RecebimentoId,
                rc.CaminhoFicheiro,
                {nomeOriginalSql} AS NomeOriginal
            FROM RecebimentosComprovativos rc
            INNER JOIN Recebimentos r ON r.Id = rc.RecebimentoId
            WHERE r.UtilizadorId = @UtilizadorId
              AND rc.CaminhoFicheiro IS NOT NULL
              AND TRIM(rc.CaminhoFicheiro) <> '';
        ", connection);

                cmdLegacy.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                using var readerLegacy = cmdLegacy.ExecuteReader();

                while (readerLegacy.Read())
                {
                    long id = Convert.ToInt64(readerLegacy["Id"]);
                    long recebimentoId = Convert.ToInt64(readerLegacy["RecebimentoId"]);
                    string caminho = readerLegacy["CaminhoFicheiro"]?.ToString() ?? "";
                    string nomeOriginal = readerLegacy["NomeOriginal"]?.ToString() ?? "";

                    AdicionarAnexoSeExistir(
                        anexos,
                        "recebimento_comprovativo",
                        "RecebimentosComprovativos",
                        recebimentoId,
                        id,
                        caminho,
                        nomeOriginal);
                }
            }

            if (!TabelaExiste(connection, null, "Recebimentos"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "Recebimentos", "CaminhoComprovativo"))
            {
                return;
            }

            string nomeOriginalNoRecebimentoSql = ColunaExiste(connection, null, "Recebimentos", "NomeComprovativoOriginal")
                ? "NomeComprovativoOriginal"
                : ColunaExiste(connection, null, "Recebimentos", "NomeComprovativo")
                    ? "NomeComprovativo"
                    : "''";

            using var cmd = new SqliteCommand($@"
        SELECT
            Id,
            CaminhoComprovativo,
            {nomeOriginalNoRecebimentoSql} AS NomeComprovativoOriginal
        FROM Recebimentos
        WHERE UtilizadorId = @UtilizadorId
          AND CaminhoComprovativo IS NOT NULL
          AND TRIM(CaminhoComprovativo) <> '';
    ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long recebimentoId = Convert.ToInt64(reader["Id"]);
                string caminho = reader["CaminhoComprovativo"]?.ToString() ?? "";
                string nomeOriginal = reader["NomeComprovativoOriginal"]?.ToString() ?? "";

                // Skips a column path already listed from a proof row of the same receipt,
                // comparing paths without case. For example proof row (Id 7, RecebimentoId 3,
                // "C:\r\a.jpg") plus Recebimentos 3 with "c:\r\a.jpg" yields one entry, not two.
                bool jaExiste = anexos.Any(a =>
                    a.Tipo == "recebimento_comprovativo" &&
                    a.EntidadeIdAntigo == recebimentoId &&
                    string.Equals(a.CaminhoOriginal, caminho, StringComparison.OrdinalIgnoreCase));

                if (!jaExiste)
                {
                    AdicionarAnexoSeExistir(
                        anexos,
                        "recebimento_comprovativo",
                        "Recebimentos",
                        recebimentoId,
                        null,
                        caminho,
                        nomeOriginal);
                }
            }
        }

        /// <summary>
        /// Collects installment proof files through the Dividas join. EntidadeIdAntigo is the
        /// DividaId and SubEntidadeIdAntigo the installment row's Id.
        /// </summary>
        private static void ObterComprovativosPrestacoesDividas(
            SqliteConnection connection,
            int utilizadorId,
            List<BackupFicheiroAnexo> anexos)
        {
            if (!TabelaExiste(connection, null, "DividaPrestacoesPagas"))
            {
                return;
            }

            if (!TabelaExiste(connection, null, "Dividas"))
            {
                return;
            }

            if (!ColunaExiste(connection, null, "DividaPrestacoesPagas", "CaminhoComprovativo"))
            {
                return;
            }

            string nomeOriginalSql = ColunaExiste(connection, null, "DividaPrestacoesPagas", "NomeComprovativoOriginal")
                ? "NomeComprovativoOriginal"
                : "''";

            using var cmd = new SqliteCommand($@"
                SELECT
                    p.Id,
                    p.DividaId,
                    p.CaminhoComprovativo,
                    {nomeOriginalSql} AS NomeComprovativoOriginal
                FROM DividaPrestacoesPagas p
                INNER JOIN Dividas d ON d.Id = p.DividaId
                WHERE d.UtilizadorId = @UtilizadorId
                  AND p.CaminhoComprovativo IS NOT NULL
                  AND TRIM(p.CaminhoComprovativo) <> '';
            ", connection);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                long id = Convert.ToInt64(reader["Id"]);
                long dividaId = Convert.ToInt64(reader["DividaId"]);
                string caminho = reader["CaminhoComprovativo"]?.ToString() ?? "";
                string nomeOriginal = reader["NomeComprovativoOriginal"]?.ToString() ?? "";

                AdicionarAnexoSeExistir(
                    anexos,
                    "divida_prestacao_comprovativo",
                    "DividaPrestacoesPagas",
                    dividaId,
                    id,
                    caminho,
                    nomeOriginal);
            }
        }
        /// <summary>
        /// Inserts one table's backup rows for the target user and records old Id → new Id in
        /// mapasIds[tabela]. Per row, the JSON columns that exist in the current schema are kept,
        /// Id is dropped, UtilizadorId is forced to the target, and other values are remapped,
        /// defaulted and given placeholder paths. Missing NOT NULL columns are then filled in, and
        /// a matching existing row is reused for tables with a known unique pair.
        /// </summary>
        private static void ImportarTabela(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela,
            JsonElement linhasElement,
            int utilizadorIdDestino,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (linhasElement.ValueKind != JsonValueKind.Array)
            {
                return;
            }

            // Columns come from the live schema in a case-insensitive dictionary. JSON properties
            // naming columns that no longer exist are dropped, and a table with no columns returns
            // without doing anything.
            var infoColunas = ObterInfoColunasTabela(connection, transaction, tabela);

            if (infoColunas.Count == 0)
            {
                return;
            }

            // The map is created before any row so that the assignments at 2469 and 2521 can index
            // it directly. A table with an empty array still gets an empty map.
            if (!mapasIds.ContainsKey(tabela))
            {
                mapasIds[tabela] = new Dictionary<long, long>();
            }

            foreach (JsonElement linhaElement in linhasElement.EnumerateArray())
            {
                if (linhaElement.ValueKind != JsonValueKind.Object)
                {
                    continue;
                }

                long? idAntigo = null;

                if (linhaElement.TryGetProperty("Id", out JsonElement idAntigoElement))
                {
                    idAntigo = ObterLongNullable(idAntigoElement);
                }

                var colunasInsert = new List<string>();
                var parametrosInsert = new List<string>();
                var valores = new List<object?>();

                foreach (JsonProperty prop in linhaElement.EnumerateObject())
                {
                    string coluna = prop.Name;

                    // The old Id is never inserted, so the database assigns a fresh one; it serves
                    // only as the key of the map.
                    if (coluna.Equals("Id", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    if (!infoColunas.TryGetValue(coluna, out var infoColuna) || infoColuna == null)
                    {
                        continue;
                    }

                    object? valor = ConverterJsonElementParaValor(prop.Value);

                    // Rows always belong to the import target, whatever user id the backup
                    // carried.
                    if (coluna.Equals("UtilizadorId", StringComparison.OrdinalIgnoreCase))
                    {
                        valor = utilizadorIdDestino;
                    }
                    else
                    {
                        // The order matters. Remapping runs first, on the raw id. Defaults come
                        // next, so an id turned into DBNull by remapping still gets a value when
                        // its column is NOT NULL. Placeholders come last. Example: CartaoId 5 with
                        // no Cartoes mapping becomes DBNull; for a NOT NULL INTEGER column
                        // ObterValorPadraoSeguro then gives its SQL default or 0.
                        valor = RemapearChaveEstrangeira(coluna, valor, mapasIds);
                        valor = PrepararValorImportacao(tabela, coluna, valor, infoColuna);
                        valor = PrepararValorEspecialImportacao(tabela, coluna, valor, idAntigo);
                    }

                    // The schema's spelling of the name is used, so a JSON key "utilizadorid" is
                    // inserted as "UtilizadorId".
                    colunasInsert.Add(infoColuna.Nome);
                    parametrosInsert.Add($"@p{valores.Count}");
                    valores.Add(valor);
                }

                // Covers rows exported from a table without UtilizadorId into a schema that now
                // has one, so the row still belongs to the target user.
                if (infoColunas.ContainsKey("UtilizadorId"))
                {
                    bool jaTem = colunasInsert.Any(c => c.Equals("UtilizadorId", StringComparison.OrdinalIgnoreCase));

                    if (!jaTem)
                    {
                        colunasInsert.Add("UtilizadorId");
                        parametrosInsert.Add($"@p{valores.Count}");
                        valores.Add(utilizadorIdDestino);
                    }
                }
                // NOT NULL columns that the JSON row lacks, such as a column added to the schema
                // after the backup was made, get a default so the INSERT does not fail on the
                // constraint. A column flagged as primary key is left for SQLite to fill.
                foreach (var kv in infoColunas)
                {
                    var infoColunaSql = kv.Value;

                    if (infoColunaSql == null)
                    {
                        continue;
                    }

                    if (infoColunaSql.ChavePrimaria)
                    {
                        continue;
                    }

                    if (!infoColunaSql.NotNull)
                    {
                        continue;
                    }

                    bool jaIncluida = colunasInsert.Any(c =>
                        c.Equals(infoColunaSql.Nome, StringComparison.OrdinalIgnoreCase));

                    if (jaIncluida)
                    {
                        continue;
                    }

                    object? valorPadrao = ObterValorPadraoSeguro(tabela, infoColunaSql);

                    colunasInsert.Add(infoColunaSql.Nome);
                    parametrosInsert.Add($"@p{valores.Count}");
                    valores.Add(valorPadrao);
                }
                // A row left with no columns is skipped, its old Id gets no mapping, and children
                // pointing to it receive NULL through RemapearChaveEstrangeira.
                if (colunasInsert.Count == 0)
                {
                    continue;
                }

                // For the five tables with a known unique pair, an existing row with the same pair
                // is reused and its Id mapped. For example a second DividaPrestacoesPagas row with
                // the same remapped DividaId and NumeroPrestacao maps to the first row instead of
                // being inserted.
                long? idExistente = ObterIdExistentePorRestricaoUnica(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores);

                if (idExistente.HasValue)
                {
                    if (idAntigo.HasValue)
                    {
                        mapasIds[tabela][idAntigo.Value] = idExistente.Value;
                    }

                    continue;
                }

                // OR IGNORE is used for the same five tables, so a conflict on their constraints
                // skips the row instead of aborting the transaction.
                bool usarInsertOrIgnore = TabelaTemRestricaoUnicaConhecida(tabela);

                string sqlInsert = $@"
            INSERT {(usarInsertOrIgnore ? "OR IGNORE" : "")} INTO {tabela}
            ({string.Join(", ", colunasInsert)})
            VALUES
            ({string.Join(", ", parametrosInsert)});
        ";

                using (var cmdInsert = new SqliteCommand(sqlInsert, connection, transaction))
                {
                    for (int i = 0; i < valores.Count; i++)
                    {
                        // A C# null is bound as DBNull.Value, since the provider needs a database
                        // null for a parameter.
                        cmdInsert.Parameters.AddWithValue($"@p{i}", valores[i] ?? DBNull.Value);
                    }

                    cmdInsert.ExecuteNonQuery();
                }

                // For the five paired tables the new row is found again by its pair. For other
                // tables this returns null and the new id comes from last_insert_rowid below.
                long? novoId = ObterIdExistentePorRestricaoUnica(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores);

                // last_insert_rowid is per connection and reflects the INSERT just run inside this
                // transaction. Only positive values are accepted as a new Id.
                if (!novoId.HasValue)
                {
                    using var cmdId = new SqliteCommand(
                        "SELECT last_insert_rowid();",
                        connection,
                        transaction);

                    object? resultado = cmdId.ExecuteScalar();

                    if (resultado != null &&
                        resultado != DBNull.Value &&
                        long.TryParse(resultado.ToString(), out long novoIdTemp) &&
                        novoIdTemp > 0)
                    {
                        novoId = novoIdTemp;
                    }
                }

                if (idAntigo.HasValue && novoId.HasValue)
                {
                    mapasIds[tabela][idAntigo.Value] = novoId.Value;
                }
            }
        }

        /// <summary>
        /// Lists the tables whose inserts use OR IGNORE. It matches, table for table, the tables
        /// that ObterIdExistentePorRestricaoUnica checks.
        /// </summary>
        private static bool TabelaTemRestricaoUnicaConhecida(string tabela)
        {
            return tabela.Equals("DividaPrestacoesPagas", StringComparison.OrdinalIgnoreCase) ||
                   tabela.Equals("DespesasComprovativos", StringComparison.OrdinalIgnoreCase) ||
                   tabela.Equals("VendaComprovativos", StringComparison.OrdinalIgnoreCase) ||
                   tabela.Equals("DividaQuitacaoComprovativos", StringComparison.OrdinalIgnoreCase) ||
                   tabela.Equals("ViaturaDocumentos", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Picks the column pair that identifies a row in each paired table: DividaId and
        /// NumeroPrestacao for installments, and the parent id plus CaminhoFicheiro for the four
        /// proof and document tables. Any other table returns null.
        /// </summary>
        private static long? ObterIdExistentePorRestricaoUnica(
    SqliteConnection connection,
    SqliteTransaction? transaction,
    string tabela,
    List<string> colunasInsert,
    List<object?> valores)
        {
            if (tabela.Equals("DividaPrestacoesPagas", StringComparison.OrdinalIgnoreCase))
            {
                return ObterIdExistentePorCampos(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores,
                    "DividaId",
                    "NumeroPrestacao");
            }

            if (tabela.Equals("DespesasComprovativos", StringComparison.OrdinalIgnoreCase))
            {
                return ObterIdExistentePorCampos(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores,
                    "DespesaId",
                    "CaminhoFicheiro");
            }

            if (tabela.Equals("VendaComprovativos", StringComparison.OrdinalIgnoreCase))
            {
                return ObterIdExistentePorCampos(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores,
                    "VendaId",
                    "CaminhoFicheiro");
            }

            if (tabela.Equals("DividaQuitacaoComprovativos", StringComparison.OrdinalIgnoreCase))
            {
                return ObterIdExistentePorCampos(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores,
                    "DividaId",
                    "CaminhoFicheiro");
            }

            if (tabela.Equals("ViaturaDocumentos", StringComparison.OrdinalIgnoreCase))
            {
                return ObterIdExistentePorCampos(
                    connection,
                    transaction,
                    tabela,
                    colunasInsert,
                    valores,
                    "ViaturaId",
                    "CaminhoFicheiro");
            }

            return null;
        }

        /// <summary>
        /// Finds the first row whose two columns equal the values being inserted. Both columns must
        /// be in the insert list with non-null values, otherwise null is returned. Comparison is as
        /// TEXT, so a long 12 matches a stored 12 or '12'. The search is table-wide, not limited to
        /// the user.
        /// </summary>
        private static long? ObterIdExistentePorCampos(
            SqliteConnection connection,
            SqliteTransaction? transaction,
            string tabela,
            List<string> colunasInsert,
            List<object?> valores,
            string campo1,
            string campo2)
        {
            int indice1 = ObterIndiceColunaImportacao(colunasInsert, campo1);
            int indice2 = ObterIndiceColunaImportacao(colunasInsert, campo2);

            if (indice1 < 0 || indice2 < 0)
            {
                return null;
            }

            object? valor1 = valores[indice1];
            object? valor2 = valores[indice2];

            if (valor1 == null || valor1 == DBNull.Value)
            {
                return null;
            }

            if (valor2 == null || valor2 == DBNull.Value)
            {
                return null;
            }

            string sql = $@"
        SELECT Id
        FROM {tabela}
        WHERE CAST({campo1} AS TEXT) = CAST(@Valor1 AS TEXT)
          AND CAST({campo2} AS TEXT) = CAST(@Valor2 AS TEXT)
        LIMIT 1;
    ";

            using var cmd = new SqliteCommand(sql, connection, transaction);
            cmd.Parameters.AddWithValue("@Valor1", valor1);
            cmd.Parameters.AddWithValue("@Valor2", valor2);

            object? resultado = cmd.ExecuteScalar();

            if (resultado == null || resultado == DBNull.Value)
            {
                return null;
            }

            if (long.TryParse(resultado.ToString(), out long id))
            {
                return id;
            }

            return null;
        }

        /// <summary>
        /// Case-insensitive position of a column in the insert list, or -1, which makes
        /// ObterIdExistentePorCampos give up.
        /// </summary>
        private static int ObterIndiceColunaImportacao(List<string> colunasInsert, string coluna)
        {
            for (int i = 0; i < colunasInsert.Count; i++)
            {
                if (colunasInsert[i].Equals(coluna, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Replaces imported file paths with a placeholder, because the backup's paths belong to
        /// the source machine. The proof and document tables get a placeholder for CaminhoFicheiro
        /// even when it was empty. Recebimentos.CaminhoComprovativo and Despesas.CaminhoFatura get
        /// one only when they held a path, so rows without a file stay empty.
        /// </summary>
        private static object? PrepararValorEspecialImportacao(
            string tabela,
            string coluna,
            object? valor,
            long? idAntigo)
        {
            if (string.IsNullOrWhiteSpace(tabela) || string.IsNullOrWhiteSpace(coluna))
            {
                return valor;
            }

            bool colunaCaminhoFicheiro = coluna.Equals("CaminhoFicheiro", StringComparison.OrdinalIgnoreCase);
            bool colunaCaminhoComprovativo = coluna.Equals("CaminhoComprovativo", StringComparison.OrdinalIgnoreCase);

            if (colunaCaminhoFicheiro)
            {
                if (tabela.Equals("DespesasComprovativos", StringComparison.OrdinalIgnoreCase) ||
                    tabela.Equals("RecebimentosComprovativos", StringComparison.OrdinalIgnoreCase) ||
                    tabela.Equals("VendaComprovativos", StringComparison.OrdinalIgnoreCase) ||
                    tabela.Equals("DividaQuitacaoComprovativos", StringComparison.OrdinalIgnoreCase) ||
                    tabela.Equals("ViaturaDocumentos", StringComparison.OrdinalIgnoreCase))
                {
                    return CriarCaminhoTemporarioBackup(tabela, idAntigo);
                }
            }

            if (colunaCaminhoComprovativo &&
                tabela.Equals("DividaPrestacoesPagas", StringComparison.OrdinalIgnoreCase))
            {
                return CriarCaminhoTemporarioBackup(tabela, idAntigo);
            }

            if (colunaCaminhoComprovativo &&
                tabela.Equals("Recebimentos", StringComparison.OrdinalIgnoreCase))
            {
                if (valor == null || valor == DBNull.Value || string.IsNullOrWhiteSpace(valor.ToString()))
                {
                    return valor;
                }

                return CriarCaminhoTemporarioBackup(tabela, idAntigo);
            }

            if (coluna.Equals("CaminhoFatura", StringComparison.OrdinalIgnoreCase) &&
                tabela.Equals("Despesas", StringComparison.OrdinalIgnoreCase))
            {
                if (valor == null || valor == DBNull.Value || string.IsNullOrWhiteSpace(valor.ToString()))
                {
                    return valor;
                }

                return CriarCaminhoTemporarioBackup(tabela, idAntigo);
            }

            return valor;
        }

        /// <summary>
        /// A missing old Id is written as "0". The GUID makes each placeholder distinct, so two
        /// rows never share one.
        /// </summary>
        private static string CriarCaminhoTemporarioBackup(string tabela, long? idAntigo)
        {
            string idTexto = idAntigo.HasValue
                ? idAntigo.Value.ToString()
                : "0";

            return $"backup_restore_pending://{tabela}/{idTexto}/{Guid.NewGuid():N}";
        }

        /// <summary>
        /// Gives specific columns of specific tables a default when the value is null or DBNull,
        /// using exact, case-sensitive names. A non-null value comes back untouched, and an
        /// unlisted column returns its null. Money values are stored as formatted text, mostly
        /// "0,00 €", while the two partial-payment columns of Despesas use "0.00".
        /// </summary>
        private static object? CorrigirValorNuloImportacao(
            string tabela,
            string coluna,
            object? valor)
        {
            if (valor != null && valor != DBNull.Value)
            {
                return valor;
            }

            if (tabela == "Cartoes")
            {
                switch (coluna)
                {
                    case "DiaFecho":
                        return 0;
                    case "DiaPagamento":
                        return 0;
                    case "Ativo":
                        return 1;
                    case "PlafondTotal":
                        return "0,00 €";
                    case "PlafondDisponivel":
                        return "0,00 €";
                    case "MetodoAssociado":
                        return "";
                }
            }

            if (tabela == "Dividas")
            {
                switch (coluna)
                {
                    case "Ativa":
                        return 1;
                    case "Liquidada":
                        return 0;
                    case "TemPrestacaoMensal":
                        return 0;
                    case "DiaPrestacao":
                        return 0;
                    case "ValorPrestacaoMensal":
                        return "0,00 €";
                    case "PrestacoesTotais":
                        return 0;
                    case "PrestacoesPagas":
                        return 0;
                    case "DataLiquidacao":
                        return "";
                    case "ComprovativoQuitacao":
                        return "";
                    case "NomeComprovativoQuitacao":
                        return "";
                    case "NomeComprovativoQuitacaoOriginal":
                        return "";
                }
            }

            if (tabela == "Recebimentos")
            {
                switch (coluna)
                {
                    case "GeradoAutomaticamente":
                        return 0;
                    case "Recebido":
                        return 0;
                    case "RecebidoAntecipadamente":
                        return 0;
                    case "CaminhoComprovativo":
                        return "";
                    case "NomeComprovativo":
                        return "";
                    case "NomeComprovativoOriginal":
                        return "";
                    case "DataReferenciaCiclo":
                        return "";
                    case "DataPagamentoReal":
                        return "";
                }
            }

            if (tabela == "Despesas")
            {
                switch (coluna)
                {
                    case "GeradoAutomaticamente":
                        return 0;
                    case "Pago":
                        return 0;
                    case "PagaAntecipadamente":
                        return 0;
                    case "ComprovativoDispensado":
                        return 0;
                    case "CaminhoFatura":
                        return "";
                    case "NomeFatura":
                        return "";
                    case "DataReferenciaCiclo":
                        return "";
                    case "DataPagamentoReal":
                        return "";
                    case "TemPagamentosParciais":
                        return 0;
                    case "ValorPagoParcial":
                        return "0.00";
                    case "ValorPendenteParcial":
                        return "0.00";
                }
            }

            if (tabela == "DespesasFixas" || tabela == "RecebimentosFixos")
            {
                switch (coluna)
                {
                    case "Ativo":
                        return 1;
                    case "GeradoAutomaticamente":
                        return 0;
                }
            }

            if (tabela == "Vendas")
            {
                switch (coluna)
                {
                    case "Vendida":
                        return 0;
                    case "ValorRecebido":
                        return "0,00 €";
                    case "ValorPendente":
                        return "0,00 €";
                }
            }

            if (tabela == "Planeamentos")
            {
                if (coluna == "Ativo")
                {
                    return 1;
                }
            }

            if (tabela == "ObjetivosPoupanca")
            {
                switch (coluna)
                {
                    case "Concluido":
                        return 0;
                    case "ValorAtual":
                        return "0,00 €";
                }
            }

            if (tabela == "HabitacaoConfiguracao")
            {
                switch (coluna)
                {
                    case "Ativo":
                        return 1;
                    case "ValorMensal":
                        return "0,00 €";
                    case "ValorCondominio":
                        return "0,00 €";
                    case "ValorSeguro":
                        return "0,00 €";
                    case "ValorImiAnual":
                        return "0,00 €";
                    case "CartoesIncluidosIds":
                        return "";
                }
            }

            if (tabela == "Viaturas")
            {
                switch (coluna)
                {
                    case "Ativo":
                        return 1;
                    case "ValorMensal":
                        return "0,00 €";
                    case "ValorSeguro":
                        return "0,00 €";
                    case "ValorIuc":
                        return "0,00 €";
                    case "ValorInspecao":
                        return "0,00 €";
                    case "ValorManutencaoAnual":
                        return "0,00 €";
                }
            }

            if (tabela == "ResponsabilidadesConfirmadas")
            {
                switch (coluna)
                {
                    case "DataConfirmacao":
                        // A missing confirmation date becomes the current local time in yyyy-MM-dd
                        // HH:mm:ss.
                        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    case "Observacoes":
                        return "";
                }
            }

            return valor;
        }

        private class InfoColunaBackup
        {
            public string Nome { get; set; } = "";
            public string Tipo { get; set; } = "";
            public bool NotNull { get; set; }
            /// <summary>
            /// Raw dflt_value text exactly as SQLite reports it, quotes and parentheses included,
            /// such as "'0,00 €'" or "(1)". ConverterValorPadraoSqlite unwraps it.
            /// </summary>
            public string ValorPadraoSql { get; set; } = "";
            public bool ChavePrimaria { get; set; }
        }

        /// <summary>
        /// Reads a table's columns into a case-insensitive dictionary keyed by name. NotNull is set
        /// when notnull is 1. ChavePrimaria is set only when pk is 1, meaning the first column of
        /// the primary key, which for a single-column key is the key itself.
        /// </summary>
        private static Dictionary<string, InfoColunaBackup> ObterInfoColunasTabela(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabela)
        {
            var colunas = new Dictionary<string, InfoColunaBackup>(
                StringComparer.OrdinalIgnoreCase);

            using var cmd = new SqliteCommand($"PRAGMA table_info({tabela});", connection, transaction);
            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                string nome = reader["name"]?.ToString() ?? "";

                if (string.IsNullOrWhiteSpace(nome))
                {
                    continue;
                }

                string tipo = reader["type"]?.ToString() ?? "";

                bool notNull = int.TryParse(reader["notnull"]?.ToString(), out int notNullInt)
                    && notNullInt == 1;

                string valorPadrao = reader["dflt_value"]?.ToString() ?? "";

                bool chavePrimaria = int.TryParse(reader["pk"]?.ToString(), out int pkInt)
                    && pkInt == 1;

                colunas[nome] = new InfoColunaBackup
                {
                    Nome = nome,
                    Tipo = tipo,
                    NotNull = notNull,
                    ValorPadraoSql = valorPadrao,
                    ChavePrimaria = chavePrimaria
                };
            }

            return colunas;
        }
        /// <summary>
        /// Resolves a null value in three steps. The table-specific default comes first; then, for
        /// a NOT NULL column, ObterValorPadraoSeguro; otherwise the null stays. For example
        /// Dividas.Ativa null gives 1, and a nullable unlisted column keeps null, which is bound as
        /// DBNull.
        /// </summary>
        private static object? PrepararValorImportacao(
            string tabela,
            string coluna,
            object? valor,
            InfoColunaBackup infoColuna)
        {
            if (valor != null && valor != DBNull.Value)
            {
                return valor;
            }

            object? valorCorrigido = CorrigirValorNuloImportacao(tabela, coluna, valor);

            if (valorCorrigido != null && valorCorrigido != DBNull.Value)
            {
                return valorCorrigido;
            }

            if (infoColuna.NotNull)
            {
                return ObterValorPadraoSeguro(tabela, infoColuna);
            }

            return valor;
        }

        /// <summary>
        /// Chooses a non-null value in this order: the table-specific default, the column's SQL
        /// DEFAULT, 0 for columns whose name or declared type looks numeric or flag-like, and ""
        /// otherwise. For example a NOT NULL "Quantidade" TEXT column without default gives 0
        /// through the name test, and "Descricao" TEXT gives "".
        /// </summary>
        private static object? ObterValorPadraoSeguro(
            string tabela,
            InfoColunaBackup infoColuna)
        {
            object? correcaoEspecifica = CorrigirValorNuloImportacao(tabela, infoColuna.Nome, null);

            if (correcaoEspecifica != null && correcaoEspecifica != DBNull.Value)
            {
                return correcaoEspecifica;
            }

            object? padraoSqlite = ConverterValorPadraoSqlite(infoColuna);

            if (padraoSqlite != null && padraoSqlite != DBNull.Value)
            {
                return padraoSqlite;
            }

            string nomeLower = infoColuna.Nome.Trim().ToLowerInvariant();
            string tipo = infoColuna.Tipo.Trim().ToUpperInvariant();

            if (nomeLower.Contains("dia") ||
                nomeLower.Contains("numero") ||
                nomeLower.Contains("quantidade") ||
                nomeLower.Contains("total") ||
                nomeLower.Contains("prestacoes") ||
                nomeLower.StartsWith("tem") ||
                nomeLower.StartsWith("is") ||
                nomeLower.StartsWith("mostrar") ||
                nomeLower.Contains("ativo") ||
                nomeLower.Contains("ativa") ||
                nomeLower.Contains("pago") ||
                nomeLower.Contains("paga") ||
                nomeLower.Contains("recebido") ||
                nomeLower.Contains("recebida") ||
                nomeLower.Contains("gerado") ||
                nomeLower.Contains("liquidado") ||
                nomeLower.Contains("liquidada") ||
                nomeLower.Contains("concluido") ||
                nomeLower.Contains("concluida") ||
                nomeLower.Contains("vendido") ||
                nomeLower.Contains("vendida") ||
                tipo.Contains("INT") ||
                tipo.Contains("REAL") ||
                tipo.Contains("NUM") ||
                tipo.Contains("DECIMAL") ||
                tipo.Contains("DOUBLE") ||
                tipo.Contains("FLOAT"))
            {
                return 0;
            }

            return "";
        }

        /// <summary>
        /// Turns a SQLite DEFAULT expression into a value. One pair of outer parentheses and then
        /// one pair of quotes are removed, and the rest is read according to the declared type.
        /// Examples: "(1)" on INTEGER gives 1L, "'0,00 €'" on TEXT gives "0,00 €", "'abc'" on
        /// INTEGER gives 0, and "NULL" or an empty default gives null.
        /// </summary>
        private static object? ConverterValorPadraoSqlite(InfoColunaBackup infoColuna)
        {
            string valorPadrao = infoColuna.ValorPadraoSql?.Trim() ?? "";

            if (string.IsNullOrWhiteSpace(valorPadrao))
            {
                return null;
            }

            if (valorPadrao.Equals("NULL", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (valorPadrao.StartsWith("(") &&
                valorPadrao.EndsWith(")") &&
                valorPadrao.Length > 2)
            {
                valorPadrao = valorPadrao.Substring(1, valorPadrao.Length - 2).Trim();
            }

            if ((valorPadrao.StartsWith("'") && valorPadrao.EndsWith("'")) ||
                (valorPadrao.StartsWith("\"") && valorPadrao.EndsWith("\"")))
            {
                valorPadrao = valorPadrao.Substring(1, valorPadrao.Length - 2);
            }

            // CURRENT_TIMESTAMP is evaluated at import time as local time in yyyy-MM-dd HH:mm:ss.
            if (valorPadrao.Equals("CURRENT_TIMESTAMP", StringComparison.OrdinalIgnoreCase))
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (valorPadrao.Equals("CURRENT_DATE", StringComparison.OrdinalIgnoreCase))
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (valorPadrao.Equals("CURRENT_TIME", StringComparison.OrdinalIgnoreCase))
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            string tipo = infoColuna.Tipo.Trim().ToUpperInvariant();

            if (tipo.Contains("INT"))
            {
                if (long.TryParse(valorPadrao, out long valorInt))
                {
                    return valorInt;
                }

                return 0;
            }

            if (tipo.Contains("REAL") ||
                tipo.Contains("NUM") ||
                tipo.Contains("DECIMAL") ||
                tipo.Contains("DOUBLE") ||
                tipo.Contains("FLOAT"))
            {
                // Parsed with the invariant culture, so "2.5" gives 2.5 whatever the machine's
                // regional settings are.
                if (decimal.TryParse(
                        valorPadrao,
                        NumberStyles.Any,
                        CultureInfo.InvariantCulture,
                        out decimal valorDecimal))
                {
                    return valorDecimal;
                }

                return 0;
            }

            return valorPadrao;
        }

        private static void AdicionarColunaSeExistirENaoIncluida(
            List<string> colunasTabela,
            List<string> colunasInsert,
            List<string> parametrosInsert,
            List<object?> valores,
            string tabela,
            string coluna,
            object? valorPadrao)
        {
            if (!colunasTabela.Contains(coluna))
            {
                return;
            }

            if (colunasInsert.Contains(coluna))
            {
                return;
            }

            object? valorCorrigido = CorrigirValorNuloImportacao(tabela, coluna, valorPadrao);

            colunasInsert.Add(coluna);
            parametrosInsert.Add($"@p{valores.Count}");
            valores.Add(valorCorrigido);
        }

        /// <summary>
        /// Translates an old foreign-key value into the new Id by column name, with an exact,
        /// case-sensitive match. A non-numeric value and an unlisted column pass through unchanged.
        /// A value of 0 or less becomes NULL, and so does an id whose referenced table has no map
        /// or no entry. For example DespesaId 34 with Despesas {34→120} gives 120, and DespesaId 99
        /// gives NULL.
        /// </summary>
        private static object? RemapearChaveEstrangeira(
            string coluna,
            object? valor,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (valor == null || valor == DBNull.Value)
            {
                return valor;
            }

            if (!long.TryParse(valor.ToString(), out long idAntigo))
            {
                return valor;
            }

            if (idAntigo <= 0)
            {
                return DBNull.Value;
            }

            string? tabelaReferencia = coluna switch
            {
                "CartaoId" => "Cartoes",
                "MbWayCartaoId" => "Cartoes",
                "DividaId" => "Dividas",
                "RecebimentoFixoId" => "RecebimentosFixos",
                "RecebimentoId" => "Recebimentos",
                "DespesaFixaId" => "DespesasFixas",
                "DespesaId" => "Despesas",
                "VendaId" => "Vendas",
                "ViaturaId" => "Viaturas",
                _ => null
            };

            if (tabelaReferencia == null)
            {
                return valor;
            }

            if (!mapasIds.TryGetValue(tabelaReferencia, out var mapa))
            {
                return DBNull.Value;
            }

            if (!mapa.TryGetValue(idAntigo, out long idNovo))
            {
                return DBNull.Value;
            }

            return idNovo;
        }

        /// <summary>
        /// Second pass over selected reference columns of the user's rows. For each column, every
        /// old→new pair of the referenced table's map rewrites values still equal to the old id.
        /// The housing card-id list is rewritten here as well.
        /// </summary>
        private static void CorrigirReferenciasDepoisImportacao(
            SqliteConnection connection,
            SqliteTransaction transaction,
            int utilizadorId,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            CorrigirTabela(connection, transaction, utilizadorId, "Recebimentos", "RecebimentoFixoId", "RecebimentosFixos", mapasIds);
            CorrigirTabela(connection, transaction, utilizadorId, "Despesas", "DespesaFixaId", "DespesasFixas", mapasIds);
            CorrigirTabela(connection, transaction, utilizadorId, "DespesasFixas", "DividaId", "Dividas", mapasIds);

            CorrigirTabela(connection, transaction, utilizadorId, "Recebimentos", "CartaoId", "Cartoes", mapasIds);
            CorrigirTabela(connection, transaction, utilizadorId, "Despesas", "CartaoId", "Cartoes", mapasIds);
            CorrigirTabela(connection, transaction, utilizadorId, "Planeamentos", "CartaoId", "Cartoes", mapasIds);

            CorrigirTabela(connection, transaction, utilizadorId, "HabitacaoConfiguracao", "CartaoId", "Cartoes", mapasIds);
            CorrigirCartoesIncluidosHabitacaoDepoisImportacao(
    connection,
    transaction,
    utilizadorId,
    mapasIds);
            CorrigirTabela(connection, transaction, utilizadorId, "ViaturaDocumentos", "ViaturaId", "Viaturas", mapasIds);
        }
        /// <summary>
        /// Rewrites the delimited card-id list in HabitacaoConfiguracao through the Cartoes map.
        /// The separator is ';' if present, else '|', else ','. Ids that are not numeric or not
        /// mapped are dropped. For example "3;7;x" with {3→10} becomes "10". Without a Cartoes map
        /// the lists are left as they are.
        /// </summary>
        private static void CorrigirCartoesIncluidosHabitacaoDepoisImportacao(
    SqliteConnection connection,
    SqliteTransaction transaction,
    int utilizadorId,
    Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!TabelaExiste(connection, transaction, "HabitacaoConfiguracao"))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, "HabitacaoConfiguracao", "CartoesIncluidosIds"))
            {
                return;
            }

            if (!mapasIds.TryGetValue("Cartoes", out var mapaCartoes))
            {
                return;
            }

            using var cmd = new SqliteCommand(@"
        SELECT Id, CartoesIncluidosIds
        FROM HabitacaoConfiguracao
        WHERE UtilizadorId = @UtilizadorId
          AND CartoesIncluidosIds IS NOT NULL
          AND TRIM(CartoesIncluidosIds) <> '';
    ", connection, transaction);

            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            var atualizacoes = new List<(long Id, string CartoesIdsNovos)>();

            // All new values are read first and written after the reader is disposed, so no row
            // changes while the SELECT is still iterating.
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    long id = Convert.ToInt64(reader["Id"]);
                    string valorAntigo = reader["CartoesIncluidosIds"]?.ToString() ?? "";

                    if (string.IsNullOrWhiteSpace(valorAntigo))
                    {
                        continue;
                    }

                    char separador = valorAntigo.Contains(";")
                        ? ';'
                        : valorAntigo.Contains("|")
                            ? '|'
                            : ',';

                    var idsNovos = new List<string>();

                    foreach (string parte in valorAntigo.Split(separador, StringSplitOptions.None))
                    {
                        if (long.TryParse(parte.Trim(), out long cartaoIdAntigo) &&
                            mapaCartoes.TryGetValue(cartaoIdAntigo, out long cartaoIdNovo))
                        {
                            idsNovos.Add(cartaoIdNovo.ToString());
                        }
                    }

                    string valorNovo = string.Join(separador.ToString(), idsNovos);

                    atualizacoes.Add((id, valorNovo));
                }
            }

            foreach (var atualizacao in atualizacoes)
            {
                using var cmdUpdate = new SqliteCommand(@"
            UPDATE HabitacaoConfiguracao
            SET CartoesIncluidosIds = @CartoesIncluidosIds
            WHERE Id = @Id;
        ", connection, transaction);

                cmdUpdate.Parameters.AddWithValue("@CartoesIncluidosIds", atualizacao.CartoesIdsNovos);
                cmdUpdate.Parameters.AddWithValue("@Id", atualizacao.Id);
                cmdUpdate.ExecuteNonQuery();
            }
        }
        private static void CorrigirTabelaSemUtilizadorId(
    SqliteConnection connection,
    SqliteTransaction transaction,
    string tabela,
    string coluna,
    string tabelaReferencia,
    Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!TabelaExiste(connection, transaction, tabela))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabela, coluna))
            {
                return;
            }

            if (!mapasIds.TryGetValue(tabelaReferencia, out var mapa))
            {
                return;
            }

            foreach (var kv in mapa)
            {
                long idAntigo = kv.Key;
                long idNovo = kv.Value;

                string sql = $@"
            UPDATE {tabela}
            SET {coluna} = @NovoId
            WHERE {coluna} = @AntigoId;
        ";

                using var cmd = new SqliteCommand(sql, connection, transaction);
                cmd.Parameters.AddWithValue("@NovoId", idNovo);
                cmd.Parameters.AddWithValue("@AntigoId", idAntigo);

                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Runs one UPDATE per pair in the referenced table's map, limited to the user's rows. For
        /// example with Cartoes {5→12}, Despesas rows of the user with CartaoId 5 get 12. It
        /// returns early when the table or the column is missing, when the table has no
        /// UtilizadorId, or when the referenced table has no map.
        /// </summary>
        private static void CorrigirTabela(
            SqliteConnection connection,
            SqliteTransaction transaction,
            int utilizadorId,
            string tabela,
            string coluna,
            string tabelaReferencia,
            Dictionary<string, Dictionary<long, long>> mapasIds)
        {
            if (!TabelaExiste(connection, transaction, tabela))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabela, coluna))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabela, "UtilizadorId"))
            {
                return;
            }

            if (!mapasIds.TryGetValue(tabelaReferencia, out var mapa))
            {
                return;
            }

            foreach (var kv in mapa)
            {
                long idAntigo = kv.Key;
                long idNovo = kv.Value;

                string sql = $@"
                    UPDATE {tabela}
                    SET {coluna} = @NovoId
                    WHERE UtilizadorId = @UtilizadorId
                      AND {coluna} = @AntigoId;
                ";

                using var cmd = new SqliteCommand(sql, connection, transaction);
                cmd.Parameters.AddWithValue("@NovoId", idNovo);
                cmd.Parameters.AddWithValue("@AntigoId", idAntigo);
                cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes all financial rows of one user; the Utilizadores row itself is not touched.
        /// Child tables are first cleared through their parents' ids, which covers children without
        /// a UtilizadorId column. Each table in OrdemEliminacao that has UtilizadorId is then
        /// deleted by that column.
        /// </summary>
        private static void EliminarDadosFinanceirosDoUtilizador(
            SqliteConnection connection,
            SqliteTransaction transaction,
            int utilizadorId)
        {
            // Antes de eliminar o pai, apagar primeiro filhos ligados às tabelas-pai do utilizador.
            EliminarFilhosPorTabelaPai(connection, transaction, "RecebimentosComprovativos", "RecebimentoId", "Recebimentos", utilizadorId);
            // These child deletes must run before the parent rows go, because the subquery finds
            // the parent ids through the parent's UtilizadorId.
            EliminarFilhosPorTabelaPai(connection, transaction, "DespesasComprovativos", "DespesaId", "Despesas", utilizadorId);
            EliminarFilhosPorTabelaPai(connection, transaction, "DespesaPagamentosParciais", "DespesaId", "Despesas", utilizadorId);
            EliminarFilhosPorTabelaPai(connection, transaction, "DividaPrestacoesPagas", "DividaId", "Dividas", utilizadorId);
            EliminarFilhosPorTabelaPai(connection, transaction, "DividaQuitacaoComprovativos", "DividaId", "Dividas", utilizadorId);
            EliminarFilhosPorTabelaPai(connection, transaction, "VendaComprovativos", "VendaId", "Vendas", utilizadorId);

            foreach (string tabela in OrdemEliminacao)
            {
                if (!TabelaExiste(connection, transaction, tabela))
                {
                    continue;
                }

                if (!ColunaExiste(connection, transaction, tabela, "UtilizadorId"))
                {
                    continue;
                }

                string sql = $"DELETE FROM {tabela} WHERE UtilizadorId = @UtilizadorId;";
                using var cmd = new SqliteCommand(sql, connection, transaction);
                cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes rows of tabelaFilha whose colunaFilha points to a tabelaPai row of the user. It
        /// returns early when either table is missing, or when the child key, the parent's Id or
        /// the parent's UtilizadorId column is missing.
        /// </summary>
        private static void EliminarFilhosPorTabelaPai(
            SqliteConnection connection,
            SqliteTransaction transaction,
            string tabelaFilha,
            string colunaFilha,
            string tabelaPai,
            int utilizadorId)
        {
            if (!TabelaExiste(connection, transaction, tabelaFilha))
            {
                return;
            }

            if (!TabelaExiste(connection, transaction, tabelaPai))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaFilha, colunaFilha))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaPai, "Id"))
            {
                return;
            }

            if (!ColunaExiste(connection, transaction, tabelaPai, "UtilizadorId"))
            {
                return;
            }

            string sql = $@"
                DELETE FROM {tabelaFilha}
                WHERE {colunaFilha} IN
                (
                    SELECT Id
                    FROM {tabelaPai}
                    WHERE UtilizadorId = @UtilizadorId
                );
            ";

            using var cmd = new SqliteCommand(sql, connection, transaction);
            cmd.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Checks sqlite_master for a table of exactly this name; views do not count. The
        /// transaction is passed whenever one is open, because Microsoft.Data.Sqlite refuses to run
        /// a command on a connection with a pending transaction unless the command is enlisted in
        /// it.
        /// </summary>
        private static bool TabelaExiste(
            SqliteConnection connection,
            SqliteTransaction? transaction,
            string tabela)
        {
            const string sql = @"
                SELECT COUNT(*)
                FROM sqlite_master
                WHERE type = 'table'
                  AND name = @Tabela;
            ";

            using var cmd = new SqliteCommand(sql, connection, transaction);
            cmd.Parameters.AddWithValue("@Tabela", tabela);

            long resultado = Convert.ToInt64(cmd.ExecuteScalar());
            return resultado > 0;
        }

        /// <summary>
        /// The column name comparison is exact and case-sensitive, unlike the case-insensitive
        /// dictionary of ObterInfoColunasTabela, so "utilizadorid" does not match "UtilizadorId"
        /// here.
        /// </summary>
        private static bool ColunaExiste(
            SqliteConnection connection,
            SqliteTransaction? transaction,
            string tabela,
            string coluna)
        {
            using var cmd = new SqliteCommand($"PRAGMA table_info({tabela});", connection, transaction);
            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                string nomeColuna = reader["name"]?.ToString() ?? "";

                if (nomeColuna == coluna)
                {
                    return true;
                }
            }

            return false;
        }

        private static List<string> ObterColunasTabela(
            SqliteConnection connection,
            SqliteTransaction? transaction,
            string tabela)
        {
            var colunas = new List<string>();

            using var cmd = new SqliteCommand($"PRAGMA table_info({tabela});", connection, transaction);
            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                string nomeColuna = reader["name"]?.ToString() ?? "";

                if (!string.IsNullOrWhiteSpace(nomeColuna))
                {
                    colunas.Add(nomeColuna);
                }
            }

            return colunas;
        }

        /// <summary>
        /// Maps a JSON value to what is bound to SQLite: null, a string, a number from
        /// ConverterNumero, and 1 or 0 for true and false, to suit integer flag columns. Objects
        /// and arrays are kept as their JSON text.
        /// </summary>
        private static object? ConverterJsonElementParaValor(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Null:
                    return null;

                case JsonValueKind.String:
                    return element.GetString();

                case JsonValueKind.Number:
                    return ConverterNumero(element);

                case JsonValueKind.True:
                    return 1;

                case JsonValueKind.False:
                    return 0;

                default:
                    return element.ToString();
            }
        }

        /// <summary>
        /// Integers come back as long; other numbers as decimal and then double; otherwise the raw
        /// text. For example 42 gives 42L and 12.5 gives 12.5m.
        /// </summary>
        private static object? ConverterNumero(JsonElement element)
        {
            if (element.TryGetInt64(out long vInt))
            {
                return vInt;
            }

            if (element.TryGetDecimal(out decimal vDecimal))
            {
                return vDecimal;
            }

            if (element.TryGetDouble(out double vDouble))
            {
                return vDouble;
            }

            return element.ToString();
        }

        /// <summary>
        /// Reads an id from a JSON integer or numeric string. For example 17 and "17" give 17,
        /// while 17.5, "abc", null and booleans give null.
        /// </summary>
        private static long? ObterLongNullable(JsonElement element)
        {
            if (element.ValueKind == JsonValueKind.Number &&
                element.TryGetInt64(out long vInt))
            {
                return vInt;
            }

            if (element.ValueKind == JsonValueKind.String &&
                long.TryParse(element.GetString(), out long vTextInt))
            {
                return vTextInt;
            }

            return null;
        }
        /// <summary>
        /// Deletes all financial data of a user without importing anything. It uses the same delete
        /// routine inside its own transaction, with foreign keys turned off before the transaction
        /// and back on after commit or rollback.
        /// </summary>
        public static void EliminarDadosFinanceirosCompletos(int utilizadorId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            using (var pragmaOff = new SqliteCommand("PRAGMA foreign_keys = OFF;", connection))
            {
                pragmaOff.ExecuteNonQuery();
            }

            using var transaction = connection.BeginTransaction();

            try
            {
                EliminarDadosFinanceirosDoUtilizador(connection, transaction, utilizadorId);

                transaction.Commit();

                using (var pragmaOn = new SqliteCommand("PRAGMA foreign_keys = ON;", connection))
                {
                    pragmaOn.ExecuteNonQuery();
                }
                LimparFicheirosFisicosDoUtilizadorAntesImportar();
            }
            catch
            {
                transaction.Rollback();

                using (var pragmaOn = new SqliteCommand("PRAGMA foreign_keys = ON;", connection))
                {
                    pragmaOn.ExecuteNonQuery();
                }

                throw;
            }
        }
    }
}
