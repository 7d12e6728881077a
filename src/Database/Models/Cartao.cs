/*
 * Holds a card record that notifies bound views of every property change and derives display
 * values from its raw fields: masked number, expiry text, amount owed, percentage of the limit
 * used, and whether the type denotes a credit card. Both limits are stored as euro-formatted text.
 * ValorEmDivida and PercentagemUtilizada parse that text through ConverterMoeda on every read, so
 * the limit setters also raise notifications for those derived properties, and the type setter
 * does the same for EhCartaoCredito.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Globalization;

using Microsoft.Win32;

namespace GestaoFinanceira
{
    public class Cartao : System.ComponentModel.INotifyPropertyChanged
    {
        private int id;
        private int utilizadorId;
        private string tipoCartao = "";
        private string apelido = "";
        private string titular = "";
        private string ultimos4Digitos = "";
        private string numeroCartaoProtegido = "";
        private string validadeMes = "";
        private string validadeAno = "";
        private string rede = "";
        private string metodoAssociado = "";
        private string corTema = "#1F2937";
        /// <summary>
        /// The limits start at the same text that the setters substitute for blank input.
        /// </summary>
        private string plafondTotal = "0,00 €";
        private string plafondDisponivel = "0,00 €";
        private int diaFecho;
        private int diaPagamento;
        private bool ativo = true;

        public int Id
        {
            get => id;
            set
            {
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public int UtilizadorId
        {
            get => utilizadorId;
            set
            {
                utilizadorId = value;
                OnPropertyChanged(nameof(UtilizadorId));
            }
        }

        public string TipoCartao
        {
            get => tipoCartao;
            set
            {
                tipoCartao = value;
                OnPropertyChanged(nameof(TipoCartao));
                // EhCartaoCredito is computed from TipoCartao, so bindings to it need this
                // notification.
                OnPropertyChanged(nameof(EhCartaoCredito));
            }
        }

        public string Apelido
        {
            get => apelido;
            set
            {
                apelido = value;
                OnPropertyChanged(nameof(Apelido));
            }
        }

        public string Titular
        {
            get => titular;
            set
            {
                titular = value;
                OnPropertyChanged(nameof(Titular));
            }
        }

        public string Ultimos4Digitos
        {
            get => ultimos4Digitos;
            set
            {
                ultimos4Digitos = value;
                OnPropertyChanged(nameof(Ultimos4Digitos));
                OnPropertyChanged(nameof(NumeroMascarado));
            }
        }

        public string NumeroCartaoProtegido
        {
            get => numeroCartaoProtegido;
            set
            {
                numeroCartaoProtegido = value;
                OnPropertyChanged(nameof(NumeroCartaoProtegido));
            }
        }

        public string ValidadeMes
        {
            get => validadeMes;
            set
            {
                validadeMes = value;
                OnPropertyChanged(nameof(ValidadeMes));
                OnPropertyChanged(nameof(ValidadeFormatada));
            }
        }

        public string ValidadeAno
        {
            get => validadeAno;
            set
            {
                validadeAno = value;
                OnPropertyChanged(nameof(ValidadeAno));
                OnPropertyChanged(nameof(ValidadeFormatada));
            }
        }

        public string Rede
        {
            get => rede;
            set
            {
                rede = value;
                OnPropertyChanged(nameof(Rede));
            }
        }

        public string MetodoAssociado
        {
            get => metodoAssociado;
            set
            {
                metodoAssociado = value;
                OnPropertyChanged(nameof(MetodoAssociado));
            }
        }

        public string CorTema
        {
            get => corTema;
            set
            {
                corTema = value;
                OnPropertyChanged(nameof(CorTema));
            }
        }

        public string PlafondTotal
        {
            get => plafondTotal;
            set
            {
                // Blank or null input is stored as "0,00 €", so the field is never empty and
                // ConverterMoeda reads it as zero.
                plafondTotal = string.IsNullOrWhiteSpace(value) ? "0,00 €" : value;
                OnPropertyChanged(nameof(PlafondTotal));
                OnPropertyChanged(nameof(ValorEmDivida));
                OnPropertyChanged(nameof(PercentagemUtilizada));
            }
        }

        public string PlafondDisponivel
        {
            get => plafondDisponivel;
            set
            {
                plafondDisponivel = string.IsNullOrWhiteSpace(value) ? "0,00 €" : value;
                OnPropertyChanged(nameof(PlafondDisponivel));
                OnPropertyChanged(nameof(ValorEmDivida));
                OnPropertyChanged(nameof(PercentagemUtilizada));
            }
        }

        public int DiaFecho
        {
            get => diaFecho;
            set
            {
                diaFecho = value;
                OnPropertyChanged(nameof(DiaFecho));
            }
        }

        public int DiaPagamento
        {
            get => diaPagamento;
            set
            {
                diaPagamento = value;
                OnPropertyChanged(nameof(DiaPagamento));
            }
        }

        public bool Ativo
        {
            get => ativo;
            set
            {
                ativo = value;
                OnPropertyChanged(nameof(Ativo));
            }
        }

        public string NumeroMascarado
        {
            get
            {
                // With no digits stored, the mask shows four groups of asterisks. Otherwise the
                // stored text is appended to three masked groups.
                if (string.IsNullOrWhiteSpace(Ultimos4Digitos))
                {
                    return "**** **** **** ****";
                }

                return "**** **** **** " + Ultimos4Digitos;
            }
        }

        public string ValidadeFormatada
        {
            get
            {
                // If either part is blank, "--/--" is shown. Otherwise the month is padded to two
                // digits, so "3" becomes "03".
                if (string.IsNullOrWhiteSpace(ValidadeMes) ||
                    string.IsNullOrWhiteSpace(ValidadeAno))
                {
                    return "--/--";
                }

                return ValidadeMes.PadLeft(2, '0') + "/" + ValidadeAno;
            }
        }

        public string ValorEmDivida
        {
            get
            {
                decimal total = ConverterMoeda(PlafondTotal);
                decimal disponivel = ConverterMoeda(PlafondDisponivel);

                // A total of "1.500,00 €" with "1.200,00 €" available gives 300, shown as "300.00
                // €" or "300,00 €" depending on the current culture, since F2 formatting uses it.
                decimal dividaBruta = total - disponivel;

                // An available amount above the total would give a negative debt, so the result is
                // floored at zero.
                if (dividaBruta < 0)
                {
                    dividaBruta = 0;
                }

                return dividaBruta.ToString("F2") + " €";
            }
        }

        public double PercentagemUtilizada
        {
            get
            {
                decimal total = ConverterMoeda(PlafondTotal);
                decimal disponivel = ConverterMoeda(PlafondDisponivel);

                // A zero or negative total returns 0, which also avoids dividing by zero.
                if (total <= 0)
                {
                    return 0;
                }

                decimal dividaBruta = total - disponivel;

                if (dividaBruta < 0)
                {
                    dividaBruta = 0;
                }

                // With the figures above, 300 / 1500 × 100 = 20.
                double percentagem = (double)(dividaBruta / total) * 100;

                if (percentagem < 0)
                {
                    percentagem = 0;
                }

                // A negative available amount can push the debt past the total. For example, a
                // total of 1000 with −500 available gives 150, which is capped to 100.
                if (percentagem > 100)
                {
                    percentagem = 100;
                }

                return percentagem;
            }
        }

        public bool EhCartaoCredito
        {
            get
            {
                // Null becomes an empty string. The trimmed text must exactly match one of the
                // listed labels, including case.
                string tipo = TipoCartao?.Trim() ?? "";

                return
                    tipo == "credit_card" ||
                    tipo == "Cartão de Crédito" ||
                    tipo == "Cartao de Credito" ||
                    tipo == "Credit card" ||
                    tipo == "Credit Card";
            }
        }

        private decimal ConverterMoeda(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return 0;
            }

            // Removes the euro sign and regular spaces before parsing.
            texto = texto
                .Replace("€", "")
                .Replace(" ", "");

            // When a comma is present, dots are treated as thousands separators and the comma as
            // the decimal mark, so "1.234,56" becomes "1234.56" for the invariant parse. Text
            // without a comma is parsed as it is.
            if (texto.Contains(','))
                texto = texto.Replace(".", "").Replace(",", ".");

            if (decimal.TryParse(
                texto,
                System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture,
                out decimal valor))
            {
                return valor;
            }

            // Text that fails to parse counts as zero, so the derived values never throw.
            return 0;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills the name when omitted. Every call in this class passes it
        /// explicitly with nameof.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string nome = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nome));
        }
    }
}
