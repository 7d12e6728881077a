/*
 * Plain data holder for one file linked to a backed-up record, recording its old entity ids, its
 * original and in-backup locations, and whether it was found.
 */
namespace GestaoFinanceira.Services
{
    public class BackupFicheiroAnexo
    {
        public string Tipo { get; set; } = "";
        public string Tabela { get; set; } = "";

        public long EntidadeIdAntigo { get; set; }
        public long? SubEntidadeIdAntigo { get; set; }

        public string CaminhoOriginal { get; set; } = "";
        public string CaminhoNoBackup { get; set; } = "";
        public string NomeOriginal { get; set; } = "";

        /// <summary>
        /// Starts as true, so a new instance counts as found until something sets it otherwise.
        /// </summary>
        public bool FicheiroEncontrado { get; set; } = true;
        public string Erro { get; set; } = "";
    }
}
