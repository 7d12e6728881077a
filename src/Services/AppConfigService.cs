/*
 * Loads and saves the application settings as indented JSON in a GestaoFinanceira folder under the
 * user's application data directory. ObterConfig creates that folder when it is missing and writes
 * a default settings file on first run. If reading or parsing fails, it returns defaults without
 * rethrowing. Loading and saving both overwrite the version field with the one derived from the
 * running assembly, so callers never see a version stored in the file. ReporPadrao replaces the
 * stored file with the defaults.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    public static class AppConfigService
    {
        
        // Pasta onde guardamos o app_config.json
        private static readonly string PastaConfig =
            Path.Combine(
                Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData
                ),
                "GestaoFinanceira"
            );

        /// <summary>
        /// Full path of the settings file, computed once when the type is initialised and fixed for
        /// the rest of the process.
        /// </summary>
        private static readonly string CaminhoFicheiro =
            Path.Combine(PastaConfig, "app_config.json");

        /// <summary>
        /// Exposes the same cached path that ObterCaminhoFicheiro returns.
        /// </summary>
        public static string CaminhoConfig
        {
            get { return CaminhoFicheiro; }
        }
        public static string ObterCaminhoFicheiro()
        {
            return CaminhoFicheiro;
        }
        /// <summary>
        /// Does not throw. Any failure in folder creation, file reading, writing the first-run
        /// defaults or JSON parsing falls into the catch and yields in-memory defaults, which are
        /// not written back in that case.
        /// </summary>
        public static AppConfig ObterConfig()
        {
            try
            {
                GarantirPasta();

                // On first run the defaults are persisted, so later calls read the same file.
                if (!File.Exists(CaminhoFicheiro))
                {
                    AppConfig configPadrao = CriarConfigPadrao();
                    GuardarConfig(configPadrao);
                    return configPadrao;
                }

                string json = File.ReadAllText(CaminhoFicheiro);

                AppConfig? config =
                    JsonSerializer.Deserialize<AppConfig>(json);

                // Deserialize returns null for a file containing the JSON literal null. The
                // defaults used then are returned but not saved here.
                if (config == null)
                {
                    config = CriarConfigPadrao();
                }

                // The version always comes from the assembly, whatever value the file holds.
                config.VersaoDisplay = AppInfo.VersaoDisplay;

                return config;
            }
            catch
            {
                AppConfig config = CriarConfigPadrao();
                config.VersaoDisplay = AppInfo.VersaoDisplay;
                return config;
            }
        }

        /// <summary>
        /// Changes the VersaoDisplay of the object passed in before writing. Unlike ObterConfig,
        /// exceptions from folder creation or the write reach the caller.
        /// </summary>
        public static void GuardarConfig(AppConfig config)
        {
            GarantirPasta();

            config.VersaoDisplay = AppInfo.VersaoDisplay;

            JsonSerializerOptions options =
                new JsonSerializerOptions
                {
                    WriteIndented = true
                };

            string json =
                JsonSerializer.Serialize(config, options);

            // Overwrites any existing file in full with the serialised settings.
            File.WriteAllText(CaminhoFicheiro, json);
        }


        

        /// <summary>
        /// Derives the display version from the assembly's informational version attribute,
        /// re-reading it on each access.
        /// </summary>
        public static class AppInfo
        {
            public static string VersaoDisplay
            {
                get
                {
                    string? informacoes =
                        Assembly.GetExecutingAssembly()
                            .GetCustomAttribute<AssemblyInformationalVersionAttribute>()
                            ?.InformationalVersion;

                    // Fallback used when the attribute is missing or blank.
                    if (string.IsNullOrWhiteSpace(informacoes))
                    {
                        return "1.0.0";
                    }

                    // Drops build metadata after the first '+', so 1.2.3+abc123 becomes 1.2.3. A
                    // value without '+' is returned unchanged.
                    int indiceMais = informacoes.IndexOf('+');

                    if (indiceMais >= 0)
                    {
                        informacoes = informacoes.Substring(0, indiceMais);
                    }

                    return informacoes;
                }
            }
        }
        /// <summary>
        /// Replaces the stored settings with the defaults; write errors propagate from
        /// GuardarConfig.
        /// </summary>
        public static void ReporPadrao()
        {
            AppConfig configPadrao = CriarConfigPadrao();
            GuardarConfig(configPadrao);
        }
        /// <summary>
        /// The existence check only skips the CreateDirectory call when the folder is already
        /// there.
        /// </summary>
        private static void GarantirPasta()
        {
            if (!Directory.Exists(PastaConfig))
            {
                Directory.CreateDirectory(PastaConfig);
            }
        }

        /// <summary>
        /// Defaults used on first run, when the file cannot be read, and by ReporPadrao. Several
        /// link and text fields start empty, updates start enabled, and maintenance mode and the
        /// global message start off.
        /// </summary>
        private static AppConfig CriarConfigPadrao()
        {
            return new AppConfig
            {
                NomeApp = "Gestão Financeira",
                NomeCurto = "GF",
                VersaoDisplay = AppInfo.VersaoDisplay,
                Autor = "Rui Tavares",
                Copyright = "© 2026 Rui Tavares",

                ResumoApp =
                    "Aplicação de gestão financeira pessoal.",

                DescricaoApp =
                    "Ferramenta para controlar recebimentos, despesas, dívidas, cartões, vendas, poupança e relatórios.",

                LinkAvaliacao =
                    "https://script.google.com/macros/s/SCRIPT_ID_PLACEHOLDER/exec",

                LinkSiteOficial = "",
                LinkApoio =
                    "https://apoio.example/projeto",

                LinkAtualizacao = "",
                LinkSuporte = "",

                EmailSuporte = "",

                TextoTermosUso =
                    "Ao usar esta aplicação, aceitas utilizar a ferramenta de forma responsável.",

                TextoPoliticaPrivacidade =
                    "Os dados financeiros são guardados localmente no dispositivo do utilizador.",

                AtualizacoesAtivas = true,
                UltimaVersaoDisponivel = "",
                NotasAtualizacao = "",
                MostrarBadgeAtualizacaoManual = false,

                MostrarMensagemGlobal = false,
                MensagemGlobalTitulo = "",
                MensagemGlobalTexto = "",

                ModoManutencao = false,

                PermitirExportacaoBackup = true,
                PermitirImportacaoBackup = true,
                PermitirEliminarDadosFinanceiros = true
            };
        }
    }
}
