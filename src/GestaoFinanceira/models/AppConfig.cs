/*
 * Settings object for the app's display identity, outward links, legal texts, update-check
 * options, a global notice, a maintenance switch and backup permissions. Each setting carries a
 * default value, so a new instance is fully populated without loading anything.
 */
namespace GestaoFinanceira.Models
{
    public class AppConfig
    {
        public string NomeApp { get; set; } = "Gestão Financeira";
        public string NomeCurto { get; set; } = "GF";
        public string VersaoDisplay { get; set; } = "1.0.0";
        public string Autor { get; set; } = "Miguel Sardinha";
        public string Copyright { get; set; } = "© 2026 Miguel Sardinha";
        public string ResumoApp { get; set; } = "Aplicação de gestão financeira pessoal.";
        public string DescricaoApp { get; set; } = "Ferramenta para controlar recebimentos, despesas, dívidas, cartões, vendas, poupança e relatórios.";
        public string LinkAvaliacao { get; set; } = "https://script.google.com/macros/s/YOUR_SCRIPT_DEPLOYMENT_ID/exec";
        public string LinkSiteOficial { get; set; } = "";
        public string LinkApoio { get; set; } = "https://ko-fi.com/exemplo-apoio";
        public string LinkAtualizacao { get; set; } = "https://raw.githubusercontent.com/exemplo-dev/gestao-financeira-releases/main/version.json";
        public string LinkSuporte { get; set; } = "";
        public string EmailSuporte { get; set; } = "";
        public string TextoTermosUso { get; set; } = "Ao usar esta aplicação, aceitas utilizar a ferramenta de forma responsável.";
        public string TextoPoliticaPrivacidade { get; set; } = "Os dados financeiros são guardados localmente no dispositivo do utilizador.";
        /// <summary>
        /// AtualizacoesAtivas starts on, while the latest available version and the update notes
        /// start empty. MostrarBadgeAtualizacaoManual is a separate flag and is off by default.
        /// </summary>
        public bool AtualizacoesAtivas { get; set; } = true;
        public string UltimaVersaoDisponivel { get; set; } = "";
        public string NotasAtualizacao { get; set; } = "";
        public bool MostrarBadgeAtualizacaoManual { get; set; } = false;
        /// <summary>
        /// The global message texts start empty and MostrarMensagemGlobal starts off.
        /// ModoManutencao is likewise off unless it is set.
        /// </summary>
        public bool MostrarMensagemGlobal { get; set; } = false;
        public string MensagemGlobalTitulo { get; set; } = "";
        public string MensagemGlobalTexto { get; set; } = "";
        public bool ModoManutencao { get; set; } = false;
        /// <summary>
        /// Backup export, backup import and deletion of financial data are all allowed by default.
        /// This class only stores the flags.
        /// </summary>
        public bool PermitirExportacaoBackup { get; set; } = true;
        public bool PermitirImportacaoBackup { get; set; } = true;
        public bool PermitirEliminarDadosFinanceiros { get; set; } = true;
    }
}
