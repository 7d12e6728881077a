using System;
using System.Globalization;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Controls;
using GestaoFinanceira.Data;

namespace GestaoFinanceira.Services
{
    public class ResponsabilidadeConfirmadaItem
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }
        public string CicloReferencia { get; set; } = "";
        public string ChaveResponsabilidade { get; set; } = "";
        public string Titulo { get; set; } = "";
        public string DataConfirmacao { get; set; } = "";

        public string DataConfirmacaoTexto
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DataConfirmacao))
                {
                    return "";
                }

                var dataTexto = DataConfirmacao.Trim();

                string[] formatosCompativeis =
                [
                    "yyyy-MM-dd",
                    "yyyy-MM-dd HH:mm:ss",
                    "dd/MM/yyyy",
                    "dd/MM/yyyy HH:mm",
                    "dd/MM/yyyy HH:mm:ss",
                    "M/d/yyyy",
                    "M/d/yyyy h:mm tt",
                    "MM/dd/yyyy",
                    "MM/dd/yyyy h:mm tt"
                ];

                if (DateTime.TryParseExact(
                        dataTexto,
                        formatosCompativeis,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out var dataExata))
                {
                    return dataExata.ToString("g", AppCulture.CulturaAtual);
                }

                if (DateTime.TryParse(
                        dataTexto,
                        AppCulture.CulturaAtual,
                        DateTimeStyles.None,
                        out var dataColturaAtual))
                {
                    return dataColturaAtual.ToString("g", AppCulture.CulturaAtual);
                }

                if (DateTime.TryParse(
                        dataTexto,
                        out var dataGeral))
                {
                    return dataGeral.ToString("g", AppCulture.CulturaAtual);
                }

                return DataConfirmacao;
            }
        }

        public string TextoBotaoDesfazer => TraducaoService.Texto("Geral_Desfazer");
        public string TooltipBotaoDesfazer => TraducaoService.Texto("Responsabilidades_Tooltip_DesfazerConfirmacao");
        public string TextoConfirmadaNesteCiclo => TraducaoService.Texto("Responsabilidades_ConfirmadaNesteCiclo");
    }
}
