/*
 * Bindable model of one monthly planning entry. It stores name, type, category, amounts as display
 * text and filter options, and every setter raises PropertyChanged so a bound view refreshes.
 * Setters for type, category, amounts and Ativo also announce the derived properties that read
 * them, which keeps the subtitle and value summary current. Type and category labels are looked up
 * through TraducaoService on every read and accept English codes or Portuguese labels. The badge
 * text and brushes are excluded from JSON, and the brushes fall back to built-in defaults when
 * unset.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Windows.Media;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Models
{
    public class Planeamento : INotifyPropertyChanged
    {
        private int id;
        private int utilizadorId;
        private string nome = "";
        private string tipoPlaneamento = "";
        private string categoria = "";
        /// <summary>
        /// Amounts are held as display text with comma decimals and the euro sign, not as numbers.
        /// Nothing in this class parses them.
        /// </summary>
        private string valorPrevistoMensal = "0,00 €";
        private string valorRealMensal = "0,00 €";
        private string limiteMensal = "0,00 €";
        private string metodoPreferido = "";
        private System.Nullable<int> cartaoId;
        private string cartaoNome = "";
        private string observacoes = "";
        private bool ativo = true;
        private string dataCriacao = "";
        /// <summary>
        /// These are the starting values for objective, movement kind and filter state. These and
        /// the ApenasAutomaticos, ApenasFixos, IgnorarSemCartao and ComparacaoParcialCategoria
        /// flags notify only themselves when set.
        /// </summary>
        private string tipoObjetivo = "Limite máximo";
        private string tipoMovimento = "Despesa";
        private string estadoFiltro = "Todos";
        private string textoDescricaoFiltro = "";
        private string estadoBadgeTexto = "";
        /// <summary>
        /// The badge brush fields stay null until first read or assignment; the getters below then
        /// create their defaults.
        /// </summary>
        private Brush? estadoBadgeBackground;
        private Brush? estadoBadgeForeground;

        private bool apenasAutomaticos;
        private bool apenasFixos;
        private bool ignorarSemCartao;
        private bool comparacaoParcialCategoria;

        public int Id
        {
            get => id;
            // No setter compares old and new values, so every assignment raises PropertyChanged,
            // even when the value is unchanged.
            set { id = value; OnPropertyChanged(); }
        }

        public int UtilizadorId
        {
            get => utilizadorId;
            set { utilizadorId = value; OnPropertyChanged(); }
        }

        public string Nome
        {
            get => nome;
            set { nome = value; OnPropertyChanged(); }
        }

        public string TipoPlaneamento
        {
            get => tipoPlaneamento;
            set
            {
                // TipoPlaneamentoTexto and SubtituloPlaneamentoTexto both read this value, so both
                // are announced too. Without these calls, bound labels would keep showing the old
                // text.
                tipoPlaneamento = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(TipoPlaneamentoTexto));
                OnPropertyChanged(nameof(SubtituloPlaneamentoTexto));
            }
        }

        public string Categoria
        {
            get => categoria;
            set
            {
                // CategoriaTexto and the subtitle depend on Categoria, so both are re-announced
                // with it.
                categoria = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(CategoriaTexto));
                OnPropertyChanged(nameof(SubtituloPlaneamentoTexto));
            }
        }

        public string ValorPrevistoMensal
        {
            get => valorPrevistoMensal;
            set
            {
                // A change to the forecast amount refreshes ResumoValoresTexto. It also
                // re-announces the three badge properties, so bindings re-read whatever badge text
                // and brushes are currently stored.
                valorPrevistoMensal = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ResumoValoresTexto));
                OnPropertyChanged(nameof(EstadoBadgeTexto));
                OnPropertyChanged(nameof(EstadoBadgeBackground));
                OnPropertyChanged(nameof(EstadoBadgeForeground));
            }
        }
        public string LimiteMensal
        {
            get => limiteMensal;
            set
            {
                // LimiteMensal feeds neither the summary nor the badge, so only its own change is
                // raised.
                limiteMensal = value;
                OnPropertyChanged();
            }
        }

        public string ValorRealMensal
        {
            get => valorRealMensal;
            set
            {
                // This mirrors ValorPrevistoMensal; the real amount appears first in
                // ResumoValoresTexto.
                valorRealMensal = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ResumoValoresTexto));
                OnPropertyChanged(nameof(EstadoBadgeTexto));
                OnPropertyChanged(nameof(EstadoBadgeBackground));
                OnPropertyChanged(nameof(EstadoBadgeForeground));
            }
        }

        public string MetodoPreferido
        {
            get => metodoPreferido;

            set
            {
                metodoPreferido = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CartaoId and CartaoNome are separate properties, and each notifies only itself. Setting
        /// one leaves the other as it was.
        /// </summary>
        public int? CartaoId
        {
            get => cartaoId;
            set
            {
                cartaoId = value;
                OnPropertyChanged();
            }
        }

        public string CartaoNome
        {
            get => cartaoNome;
            set
            {
                cartaoNome = value;
                OnPropertyChanged();
            }
        }
        public string Observacoes
        {
            get => observacoes;
            set { observacoes = value; OnPropertyChanged(); }
        }

        public bool Ativo
        {
            get => ativo;
            set
            {
                // Besides itself, Ativo re-announces only the badge trio.
                ativo = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(EstadoBadgeTexto));
                OnPropertyChanged(nameof(EstadoBadgeBackground));
                OnPropertyChanged(nameof(EstadoBadgeForeground));
            }
        }

        public string DataCriacao
        {
            get => dataCriacao;
            set { dataCriacao = value; OnPropertyChanged(); }
        }

        public string TipoObjetivo
        {
            get => tipoObjetivo;
            set { tipoObjetivo = value; OnPropertyChanged(); }
        }

        public string TipoMovimento
        {
            get => tipoMovimento;
            set { tipoMovimento = value; OnPropertyChanged(); }
        }

        public string EstadoFiltro
        {
            get => estadoFiltro;
            set { estadoFiltro = value; OnPropertyChanged(); }
        }

        public string TextoDescricaoFiltro
        {
            get => textoDescricaoFiltro;
            set { textoDescricaoFiltro = value; OnPropertyChanged(); }
        }

        public bool ApenasAutomaticos
        {
            get => apenasAutomaticos;
            set { apenasAutomaticos = value; OnPropertyChanged(); }
        }

        public bool ApenasFixos
        {
            get => apenasFixos;
            set { apenasFixos = value; OnPropertyChanged(); }
        }

        public bool IgnorarSemCartao
        {
            get => ignorarSemCartao;
            set { ignorarSemCartao = value; OnPropertyChanged(); }
        }

        public bool ComparacaoParcialCategoria
        {
            get => comparacaoParcialCategoria;
            set { comparacaoParcialCategoria = value; OnPropertyChanged(); }
        }

        public string TipoPlaneamentoTexto
        {
            get
            {
                // Maps English codes and Portuguese labels, with and without accents, to one
                // translation key each. For example, "saving", "Poupança" and "Poupanca" all give
                // Planeamento_Tipo_Poupanca. Matching is exact and case-sensitive, so "despesa"
                // falls through and is returned as stored, and null becomes an empty string. The
                // lookup runs on every read, and nothing in this class raises a notification when
                // the language changes.
                return TipoPlaneamento switch
                {
                    "expense" => TraducaoService.Texto("Planeamento_Tipo_Despesa"),
                    "income" => TraducaoService.Texto("Planeamento_Tipo_Recebimento"),
                    "saving" => TraducaoService.Texto("Planeamento_Tipo_Poupanca"),
                    "fuel" => TraducaoService.Texto("Categoria_Combustivel"),
                    "food" => TraducaoService.Texto("Categoria_Alimentacao"),
                    "subscriptions" => TraducaoService.Texto("Categoria_Subscricoes"),
                    "monthly_budget" => TraducaoService.Texto("Categoria_OrcamentoMensal"),
                    "other" => TraducaoService.Texto("Categoria_Outro"),

                    "Despesa" => TraducaoService.Texto("Planeamento_Tipo_Despesa"),
                    "Recebimento" => TraducaoService.Texto("Planeamento_Tipo_Recebimento"),
                    "Poupança" => TraducaoService.Texto("Planeamento_Tipo_Poupanca"),
                    "Poupanca" => TraducaoService.Texto("Planeamento_Tipo_Poupanca"),
                    "Combustível" => TraducaoService.Texto("Categoria_Combustivel"),
                    "Combustivel" => TraducaoService.Texto("Categoria_Combustivel"),
                    "Alimentação" => TraducaoService.Texto("Categoria_Alimentacao"),
                    "Alimentacao" => TraducaoService.Texto("Categoria_Alimentacao"),
                    "Subscrições" => TraducaoService.Texto("Categoria_Subscricoes"),
                    "Subscricoes" => TraducaoService.Texto("Categoria_Subscricoes"),
                    "Orçamento mensal" => TraducaoService.Texto("Categoria_OrcamentoMensal"),
                    "Orcamento mensal" => TraducaoService.Texto("Categoria_OrcamentoMensal"),
                    "Outro" => TraducaoService.Texto("Categoria_Outro"),

                    _ => TipoPlaneamento ?? ""
                };
            }
        }

        public string CategoriaTexto
        {
            get
            {
                // Uses Categoria_ keys, so "saving" here gives Categoria_Poupanca, while
                // TipoPlaneamentoTexto gives Planeamento_Tipo_Poupanca for the same value.
                // "streaming", "clothing", "electronics", "furniture" and "accessories" have no
                // Portuguese alternative listed, so a stored "Roupa" is returned unchanged.
                // Unmatched values come back as stored, and null becomes empty.
                return Categoria switch
                {
                    "food" => TraducaoService.Texto("Categoria_Alimentacao"),
                    "housing" => TraducaoService.Texto("Categoria_Habitacao"),
                    "transport" => TraducaoService.Texto("Categoria_Transporte"),
                    "services" => TraducaoService.Texto("Categoria_Servicos"),
                    "streaming" => TraducaoService.Texto("Categoria_Streaming"),
                    "clothing" => TraducaoService.Texto("Categoria_Roupa"),
                    "electronics" => TraducaoService.Texto("Categoria_Eletronica"),
                    "furniture" => TraducaoService.Texto("Categoria_Mobiliario"),
                    "accessories" => TraducaoService.Texto("Categoria_Acessorios"),
                    "health" => TraducaoService.Texto("Categoria_Saude"),
                    "leisure" => TraducaoService.Texto("Categoria_Lazer"),
                    "other" => TraducaoService.Texto("Categoria_Outro"),
                    "fuel" => TraducaoService.Texto("Categoria_Combustivel"),
                    "subscriptions" => TraducaoService.Texto("Categoria_Subscricoes"),
                    "saving" => TraducaoService.Texto("Categoria_Poupanca"),
                    "monthly_budget" => TraducaoService.Texto("Categoria_OrcamentoMensal"),

                    "Alimentação" => TraducaoService.Texto("Categoria_Alimentacao"),
                    "Alimentacao" => TraducaoService.Texto("Categoria_Alimentacao"),

                    "Habitação" => TraducaoService.Texto("Categoria_Habitacao"),
                    "Habitacao" => TraducaoService.Texto("Categoria_Habitacao"),

                    "Transporte" => TraducaoService.Texto("Categoria_Transporte"),

                    "Serviços" => TraducaoService.Texto("Categoria_Servicos"),
                    "Servicos" => TraducaoService.Texto("Categoria_Servicos"),

                    "Saúde" => TraducaoService.Texto("Categoria_Saude"),
                    "Saude" => TraducaoService.Texto("Categoria_Saude"),

                    "Lazer" => TraducaoService.Texto("Categoria_Lazer"),
                    "Outro" => TraducaoService.Texto("Categoria_Outro"),

                    "Combustível" => TraducaoService.Texto("Categoria_Combustivel"),
                    "Combustivel" => TraducaoService.Texto("Categoria_Combustivel"),

                    "Subscrições" => TraducaoService.Texto("Categoria_Subscricoes"),
                    "Subscricoes" => TraducaoService.Texto("Categoria_Subscricoes"),

                    "Poupança" => TraducaoService.Texto("Categoria_Poupanca"),
                    "Poupanca" => TraducaoService.Texto("Categoria_Poupanca"),

                    "Orçamento mensal" => TraducaoService.Texto("Categoria_OrcamentoMensal"),
                    "Orcamento mensal" => TraducaoService.Texto("Categoria_OrcamentoMensal"),

                    _ => Categoria ?? ""
                };
            }
        }

        public string SubtituloPlaneamentoTexto
        {
            get
            {
                // A blank or whitespace label becomes "-", including raw whitespace values that
                // fell through the switch. For example, TipoPlaneamento "income" with an empty
                // Categoria gives the translated income label, then " • ", then "-". Each derived
                // getter is read twice here, so each translation is looked up twice.
                string tipo = string.IsNullOrWhiteSpace(TipoPlaneamentoTexto) ? "-" : TipoPlaneamentoTexto;
                string categoria = string.IsNullOrWhiteSpace(CategoriaTexto) ? "-" : CategoriaTexto;

                return $"{tipo} • {categoria}";
            }
        }

        public string ResumoValoresTexto
        {
            // Joins the stored strings without parsing them. With the defaults it yields "0,00 € /
            // 0,00 €", with the real amount first.
            get => $"{ValorRealMensal} / {ValorPrevistoMensal}";
        }

        /// <summary>
        /// JsonIgnore keeps System.Text.Json from writing or reading the badge state. The other
        /// computed text properties lack this attribute, so they are written, and because they have
        /// no setters they are skipped on read.
        /// </summary>
        [JsonIgnore]
        public string EstadoBadgeTexto
        {
            get => estadoBadgeTexto;
            set
            {
                estadoBadgeTexto = value;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public Brush EstadoBadgeBackground
        {
            // The ??= operator builds the default brush from a hex string on first read and caches
            // it. Assigning null makes the next read build the default again.
            get => estadoBadgeBackground ??= new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E5E7EB"));
            set
            {
                estadoBadgeBackground = value;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public Brush EstadoBadgeForeground
        {
            // Uses the same lazy default as the background, with its own hex colour.
            get => estadoBadgeForeground ??= new SolidColorBrush((Color)ColorConverter.ConvertFromString("#374151"));
            set
            {
                estadoBadgeForeground = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string? nomePropriedade = null)
        {
            // With no subscribers, PropertyChanged is null and ?. skips the call. CallerMemberName
            // supplies the setter's own property name, while derived properties are passed
            // explicitly with nameof.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nomePropriedade));
        }
    }
}
