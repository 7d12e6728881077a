/*
 * Holiday period for a user, kept twice: once as text dates and once as DateTime values. Nothing
 * here keeps the two pairs in step.
 */
using System;

namespace GestaoFinanceira.Models
{
    public class FeriasUtilizador
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }

        public string DataInicio { get; set; } = "";
        public string DataFim { get; set; } = "";

        public DateTime DataInicioDate { get; set; }
        public DateTime DataFimDate { get; set; }

        public string Descricao { get; set; } = "";
    }
}
