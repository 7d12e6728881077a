/*
 * Record linking one stored proof file to a debt through DividaId. It keeps the stored path, the
 * original name, the file type and the creation date as text.
 */
namespace GestaoFinanceira.Models
{
    public class DividaQuitacaoComprovativo
    {
        public int Id { get; set; }
        public int DividaId { get; set; }
        public string CaminhoFicheiro { get; set; } = "";
        public string NomeOriginal { get; set; } = "";
        public string TipoFicheiro { get; set; } = "";
        public string DataCriacao { get; set; } = "";
    }
}
