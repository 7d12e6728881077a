/*
 * Stored proof file for a receipt, with helpers that check the file on disk and classify it by
 * extension.
 */
using System;
using System.IO;

namespace GestaoFinanceira.Models
{
    public class RecebimentoComprovativo
    {
        public int Id { get; set; }
        public int RecebimentoId { get; set; }
        public string CaminhoFicheiro { get; set; } = "";
        public string NomeOriginal { get; set; } = "";
        public string TipoFicheiro { get; set; } = "";
        public string DataCriacao { get; set; } = "";

        /// <summary>
        /// Checks the file system on every read. A blank path returns false before File.Exists
        /// runs.
        /// </summary>
        public bool ExisteFicheiro =>
            !string.IsNullOrWhiteSpace(CaminhoFicheiro) && File.Exists(CaminhoFicheiro);

        public bool EhPdf =>
            Path.GetExtension(CaminhoFicheiro).Equals(".pdf", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Extension checks ignore case, so "scan.JPG" counts as an image, while ".webp" counts as
        /// neither.
        /// </summary>
        public bool EhImagem =>
            Path.GetExtension(CaminhoFicheiro).ToLowerInvariant() is ".jpg" or ".jpeg" or ".png";
    }
}
