/*
 * Maps a user's currency code to a display symbol, formats amounts as comma-decimal text followed
 * by that symbol, and parses typed or stored amount text back into numbers. ObterCodigoMoeda feeds
 * both ObterSimboloMoeda overloads, which in turn feed FormatarMoeda. ObterValorDecimal and
 * NormalizarValorEscrito go the other way, from free text to a decimal or to an invariant-culture
 * string. The class holds no state.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GestaoFinanceira.Services
{
    public static class MoedaService
    {
        public static string ObterCodigoMoeda(GestaoFinanceira.Models.Utilizador? utilizador)
        {
            // A null user and a user with a null MoedaPrincipal both fall back to "EUR".
            return utilizador?.MoedaPrincipal ?? "EUR";
        }

        public static string ObterSimboloMoeda(string codigoMoeda)
        {
            // Unknown codes are returned unchanged as their own symbol, so "SEK" displays as
            // "SEK".
            return codigoMoeda switch
            {
                "EUR" => "€",
                "USD" => "$",
                "GBP" => "£",
                "BRL" => "R$",
                "CHF" => "CHF",
                "JPY" => "¥",
                "CAD" => "C$",
                "AUD" => "A$",
                "AOA" => "Kz",
                "MZN" => "MT",
                "CVE" => "$",
                _ => codigoMoeda
            };
        }

        public static string ObterSimboloMoeda(GestaoFinanceira.Models.Utilizador? utilizador)
        {
            var codigoMoeda = ObterCodigoMoeda(utilizador);
            return ObterSimboloMoeda(codigoMoeda);
        }

        public static string FormatarMoeda(decimal valor, GestaoFinanceira.Models.Utilizador? utilizador)
        {
            var simbolo = ObterSimboloMoeda(utilizador);

            // The invariant culture gives a fixed '.' that is then swapped for ',', so the result
            // does not depend on the machine culture. For example, 1234.5 for a EUR user gives
            // "1234,50 €", with no thousands separator.
            return valor.ToString("F2", CultureInfo.InvariantCulture)
                .Replace('.', ',') + " " + simbolo;
        }

        public static decimal ObterValorDecimal(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return 0m;
            }

            // Together with the regex below, this leaves only digits, ',', '.' and '-'. For
            // example, "€ 1.234,56" becomes "1.234,56".
            var normalizado = texto.Trim();

            // Remove símbolos monetários comuns
            normalizado = Regex.Replace(normalizado, @"[^\d,.\-]", "");

            normalizado = normalizado.Replace(" ", "");

            // Caso existam pontos e vírgulas em conjunto, assumimos formato PT:
            // 1.234,56 -> o ponto é milhar e a vírgula decimal
            if (normalizado.Contains(',') && normalizado.Contains('.'))
            {
                // "1.234,56" becomes "1234.56", which the invariant parse below reads as 1234.56.
                normalizado = normalizado.Replace(".", "").Replace(',', '.');
            }
            else if (normalizado.Contains(','))
            {
                // With a comma only, the comma is the decimal mark: "12,5" becomes "12.5".
                normalizado = normalizado.Replace(',', '.');
            }

            // Anything still unparseable, such as a lone "-" or text that held no digits, falls
            // through to 0.
            if (decimal.TryParse(
                normalizado,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var resultado))
            {
                return resultado;
            }

            return 0m;
        }

        // Valor escrito pelo utilizador, pronto a ler com a cultura invariante: com vírgula decimal,
        // ou só com pontos em grupos de três ("1.500"), o ponto separa os milhares; senão é a casa decimal.
        public static string NormalizarValorEscrito(string texto)
        {
            // The input must not be null, because Replace is called on it directly. Only "€" and
            // spaces are removed, so other symbols stay in the text.
            string limpo = texto.Replace("€", "").Replace(" ", "").Trim();

            // "1.500" matches the grouping pattern and becomes "1500". "1.5" does not match and is
            // kept. "1.234,56" has a comma, so its dots are dropped, giving "1234,56".
            if (limpo.Contains(',') || Regex.IsMatch(limpo, @"^-?\d{1,3}(\.\d{3})+$"))
            {
                limpo = limpo.Replace(".", "");
            }

            // A remaining comma becomes the decimal point: "1234,56" becomes "1234.56".
            return limpo.Replace(",", ".");
        }

    }
}
