/*
 * Holds one record's fields as settable properties, with non-null text defaults for every string,
 * so a new instance never carries null text.
 */
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira
{
    public class DespesaPagamentoParcial
    {
        public int Id { get; set; }
        public int DespesaId { get; set; }
        public int UtilizadorId { get; set; }
        public string Descricao { get; set; } = "";
        /// <summary>
        /// The amount is kept as text and starts at "0.00", so callers must parse it before doing
        /// arithmetic.
        /// </summary>
        public string Valor { get; set; } = "0.00";
        public string DataPrevista { get; set; } = "";
        public string DataPagamentoReal { get; set; } = "";
        public string Estado { get; set; } = "pending";
        public string Metodo { get; set; } = "";
        /// <summary>
        /// The only nullable id, so it can be absent, unlike the other ids, which start at 0.
        /// </summary>
        public int? CartaoId { get; set; }
        public string Observacoes { get; set; } = "";
        public string CriadoEm { get; set; } = "";
        public string AtualizadoEm { get; set; } = "";
    }
}
