/*
 * Holds one account statement as ready-to-show text: header fields, totals, balance, pending and
 * receivable amounts are strings rather than numbers, and every string starts empty and the
 * movement list starts empty, never null.
 */
using System.Collections.Generic;

namespace GestaoFinanceira
{
    public class ExtratoRelatorio
    {
        public string Titulo { get; set; } = "";
        public string NomeUtilizador { get; set; } = "";
        public string TipoExtrato { get; set; } = "";
        public string Periodo { get; set; } = "";
        public string DataEmissao { get; set; } = "";
        public string TotalRecebido { get; set; } = "";
        public string TotalGasto { get; set; } = "";
        public string Saldo { get; set; } = "";
        public string Pendentes { get; set; } = "";
        public string PorReceber { get; set; } = "";
        public List<MovimentoRecente> Movimentos { get; set; } = new();
    }
}
