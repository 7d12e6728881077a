/*
 * Holds one savings goal as a bindable model in which every setter stores its field and raises
 * PropertyChanged. Target and current amounts are kept as euro text, and the two derived values,
 * amount missing and percentage done, re-parse that text through Converter on each read instead of
 * caching numbers. That is why the setters of both amounts also announce ValorEmFalta and
 * PercentagemConcluida: it is the only way a bound view learns that the computed values changed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace GestaoFinanceira
{
    public class ObjetivoPoupanca : INotifyPropertyChanged
    {
        private int id;
        private int utilizadorId;

        private string nome = "";
        private string descricao = "";
        private string valorObjetivo = "0,00 €";
        private string valorAtual = "0,00 €";
        private string prazo = "";
        private string observacoes = "";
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

        public string Nome
        {
            get => nome;
            set
            {
                nome = value;
                OnPropertyChanged(nameof(Nome));
            }
        }

        public string Descricao
        {
            get => descricao;
            set
            {
                descricao = value;
                OnPropertyChanged(nameof(Descricao));
            }
        }

        public string ValorObjetivo
        {
            get => valorObjetivo;
            set
            {
                valorObjetivo = value;
                OnPropertyChanged(nameof(ValorObjetivo));
                // Both derived properties read this field, so they must be re-announced here or
                // bound displays keep stale values.
                OnPropertyChanged(nameof(ValorEmFalta));
                OnPropertyChanged(nameof(PercentagemConcluida));
            }
        }

        public string ValorAtual
        {
            get => valorAtual;
            set
            {
                valorAtual = value;
                OnPropertyChanged(nameof(ValorAtual));
                OnPropertyChanged(nameof(ValorEmFalta));
                OnPropertyChanged(nameof(PercentagemConcluida));
            }
        }

        public string Prazo
        {
            get => prazo;
            set
            {
                prazo = value;
                OnPropertyChanged(nameof(Prazo));
            }
        }

        public string Observacoes
        {
            get => observacoes;
            set
            {
                observacoes = value;
                OnPropertyChanged(nameof(Observacoes));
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

        public string ValorEmFalta
        {
            get
            {
                decimal objetivo = Converter(ValorObjetivo);
                decimal atual = Converter(ValorAtual);

                // Example: target "1.000,00 €" and current "250,50 €" give 1000 − 250.50 = 749.50;
                // once current exceeds target the result is clamped to zero.
                decimal falta = objetivo - atual;

                if (falta < 0)
                    falta = 0;

                return falta.ToString("F2") + " €";
            }
        }

        public string PercentagemConcluida
        {
            get
            {
                decimal objetivo = Converter(ValorObjetivo);
                decimal atual = Converter(ValorAtual);

                // A zero, negative or unreadable target returns 0% early, which also keeps the
                // division below from dividing by zero.
                if (objetivo <= 0)
                    return "0%";

                decimal pct = (atual / objetivo) * 100;

                if (pct < 0) pct = 0;
                if (pct > 100) pct = 100;

                // Formatted invariantly and then the dot swapped for a comma, so 250 of 1000 gives
                // 25.0 and shows as "25,0%" on any machine; F1 adds no group separators, so the
                // decimal dot is the only one replaced.
                return pct.ToString("F1", CultureInfo.InvariantCulture).Replace('.', ',') + "%";
            }
        }

        /// <summary>
        /// Null or blank text gives 0, the euro sign and spaces are dropped, and a comma, when
        /// present, is taken as the decimal mark with dots as group separators. Example: "1.234,56
        /// €" becomes "1234.56" and parses to 1234.56, while text without a comma is read as-is;
        /// anything unparseable yields 0 rather than throwing.
        /// </summary>
        private decimal Converter(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return 0;

            texto = texto
                .Replace("€", "")
                .Replace(" ", "");

            if (texto.Contains(','))
                texto = texto.Replace(".", "").Replace(",", ".");

            if (decimal.TryParse(
                    texto,
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out decimal valor))
                return valor;

            return 0;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string? nomePropriedade = null)
        {
            PropertyChanged?.Invoke(
                this,
                new PropertyChangedEventArgs(nomePropriedade));
        }
    }
}
