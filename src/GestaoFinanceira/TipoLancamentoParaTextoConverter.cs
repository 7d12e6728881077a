/*
 * Converts stored entry-type codes ("fixed", "extraordinary") into translated display text from
 * TraducaoService, and converts display text back into those codes. Convert first normalizes
 * Portuguese and English spellings to a canonical code. ConvertBack checks the current translation
 * and then a set of known spellings. Unrecognized values pass through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public class TipoLancamentoParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Normalizing first means stored values such as "Fixa" or " FIXED " display the same
            // way as "fixed".
            string tipo = NormalizarTipoLancamento(value?.ToString());

            if (tipo == "fixed")
                return TraducaoService.Texto("Txt_Tipo_Fixo");

            if (tipo == "extraordinary")
                return TraducaoService.Texto("Txt_Tipo_Extraordinario");

            // Unrecognized values are shown as their original, untrimmed string, and null becomes
            // an empty string.
            return value?.ToString() ?? "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string valorTexto = value?.ToString()?.Trim() ?? "";

            // The translated text is compared exactly and case-sensitively. The fixed spellings
            // ignore case, so text typed in another language still maps back to the code.
            if (valorTexto == TraducaoService.Texto("Txt_Tipo_Fixo") ||
                valorTexto.Equals("Fixo", StringComparison.OrdinalIgnoreCase) ||
                valorTexto.Equals("Fixa", StringComparison.OrdinalIgnoreCase) ||
                valorTexto.Equals("Fixed", StringComparison.OrdinalIgnoreCase))
                return "fixed";

            if (valorTexto == TraducaoService.Texto("Txt_Tipo_Extraordinario") ||
                valorTexto.Equals("Extraordinária", StringComparison.OrdinalIgnoreCase) ||
                valorTexto.Equals("Extraordinaria", StringComparison.OrdinalIgnoreCase) ||
                valorTexto.Equals("Extraordinario", StringComparison.OrdinalIgnoreCase) ||
                valorTexto.Equals("Extraordinary", StringComparison.OrdinalIgnoreCase))
                return "extraordinary";

            // Unmatched text is returned trimmed rather than as a canonical code.
            return valorTexto;
        }

        /// <summary>
        /// Returns "fixed" or "extraordinary" for any listed spelling, ignoring case. Otherwise it
        /// returns the trimmed input, or an empty string for null.
        /// </summary>
        private static string NormalizarTipoLancamento(string? tipo)
        {
            string valor = tipo?.Trim() ?? "";

            if (valor.Equals("fixed", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Fixo", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Fixa", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Fixed", StringComparison.OrdinalIgnoreCase))
                return "fixed";

            if (valor.Equals("extraordinary", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Extraordinária", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Extraordinaria", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Extraordinario", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Extraordinary", StringComparison.OrdinalIgnoreCase))
                return "extraordinary";

            return valor;
        }
    }
}
