/*
 * Holds one debt installment's payment data and proof file path, and derives from them whether
 * proof exists, whether the installment counts as paid, and a translated label for the proof
 * state, falling back to fixed text when no translation is found.
 */
using GestaoFinanceira.Services;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public class DividaPrestacaoComprovativoItem
    {
        public int Id { get; set; }

        public bool EhPlanoPersonalizado { get; set; }

        public int NumeroPrestacao { get; set; }

        public string DataPagamento { get; set; } = "";

        public string ValorPago { get; set; } = "";

        public string CaminhoComprovativo { get; set; } = "";

        public string NomeComprovativoOriginal { get; set; } = "";

        public string Estado { get; set; } = "";

        public bool TemComprovativo
        {
            get
            {
                // Proof counts only when the path is non-blank and the file exists on disk at the
                // moment of reading.
                return !string.IsNullOrWhiteSpace(CaminhoComprovativo)
                    && File.Exists(CaminhoComprovativo);
            }
        }

        public bool EstaPaga
        {
            get
            {
                // A proof file marks the installment paid whatever Estado holds; otherwise "paid"
                // matches in any letter case, such as "PAID".
                return TemComprovativo
                    || string.Equals(Estado, "paid", StringComparison.OrdinalIgnoreCase);
            }
        }

        public string EstadoComprovativoTexto
        {
            get
            {
                if (!TemComprovativo)
                {
                    return TextoOuPadrao("Comprovativo_SemComprovativo", "Sem comprovativo");
                }

                return TextoOuPadrao("Comprovativo_ComComprovativo", "Com comprovativo");
            }
        }

        private static string TextoOuPadrao(string chave, string padrao)
        {
            string texto = TraducaoService.Texto(chave);

            // A returned text equal to the key is treated as a missing translation.
            if (string.IsNullOrWhiteSpace(texto) || texto == chave)
            {
                return padrao;
            }

            return texto;
        }
    }
}
