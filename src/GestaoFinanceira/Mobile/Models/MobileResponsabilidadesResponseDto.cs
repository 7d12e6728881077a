/*
 * Response envelope for the mobile list: a success flag, a count and formatted totals around the
 * list of MobileResponsabilidadeDto items.
 */
using System.Collections.Generic;

namespace GestaoFinanceira.Mobile.Models
{
    public class MobileResponsabilidadesResponseDto
    {
        public bool Ok { get; set; }
        /// <summary>
        /// Total is set on its own and is not derived from the list's Count.
        /// </summary>
        public int Total { get; set; }

        public string ValorTotal { get; set; } = "";
        public string DataAtualizacao { get; set; } = "";

        public List<MobileResponsabilidadeDto> Responsabilidades { get; set; }
            = new List<MobileResponsabilidadeDto>();
    }
}
