using System;
using System.Windows;
using System.Windows.Controls;
using ClosedXML.Excel;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;
using QuestPDF.Fluent;
using QuestPDF.Helpers;

namespace GestaoFinanceira
{
    public class VendaComprovativo
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }
        public int VendaId { get; set; }
        public string CaminhoFicheiro { get; set; } = "";
        public string NomeOriginal { get; set; } = "";
        public string TipoFicheiro { get; set; } = "";
        public string DataCriacao { get; set; } = "";

        public bool EhPdf => TipoFicheiro.Equals("PDF", StringComparison.OrdinalIgnoreCase) ||
                             CaminhoFicheiro.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);

        public bool EhImagem => CaminhoFicheiro.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                                CaminhoFicheiro.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) ||
                                CaminhoFicheiro.EndsWith(".png", StringComparison.OrdinalIgnoreCase);
    }
}
