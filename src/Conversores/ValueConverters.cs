/*
 * Converts stored finance codes and older Portuguese or English labels into localised display text
 * for WPF bindings. Most converters first pass the bound value through a private normalizer that
 * trims it and folds its known spellings into one canonical lowercase code. They then switch on
 * that code to fetch a resource string from TraducaoService.Texto. In the text converters,
 * unrecognised values fall through and are shown as received, so unknown data stays visible
 * instead of blank. Only the two category converters implement ConvertBack, turning a label back
 * into its code; every other converter returns Binding.DoNothing, so those bindings never write
 * back to the source.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    /// <summary>
    /// Shows a payment method, whether it is stored as a code such as "bank_card" or as an older
    /// label such as "Cartão Bancário".
    /// </summary>
    public class MetodoParaTextoConverter : IValueConverter
    {
        /// <summary>
        /// Example: " Dinheiro " is trimmed and normalised to "cash", which looks up
        /// Metodo_Dinheiro; "MB WAY" becomes "mb_way" and is shown as the fixed text "MB Way"
        /// without any translation lookup.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value becomes an empty string here, which no branch matches, so the final arm
            // returns "".
            var metodo = NormalizarMetodo(value?.ToString());

            return metodo switch
            {
                "cash" => TraducaoService.Texto("Metodo_Dinheiro"),
                "bank_transfer" => TraducaoService.Texto("Metodo_Transferencia"),
                "bank_card" => TraducaoService.Texto("Metodo_CartaoBancario"),
                "credit_card" => TraducaoService.Texto("Metodo_CartaoCredito"),
                "meal_card" => TraducaoService.Texto("Metodo_CartaoAlimentacao"),
                "mb_way" => "MB Way",
                _ => value?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Display-only: returning Binding.DoNothing leaves the source property unchanged if the
        /// target is ever edited.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Maps every accepted spelling of a method to the code used by the switch in Convert.
        /// Adding a new method means adding its code to that switch and its spellings here.
        /// </summary>
        private static string NormalizarMetodo(string? metodo)
        {
            // Trimming first lets labels with stray spaces still match; null collapses to "" so
            // the Equals calls below never see null.
            var valor = metodo?.Trim() ?? "";

            // All comparisons are OrdinalIgnoreCase, so "CASH" or "dinheiro" also match this
            // branch.
            if (valor.Equals("cash", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Dinheiro", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cash", StringComparison.OrdinalIgnoreCase))
                return "cash";

            if (valor.Equals("bank_transfer", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Transferência", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Transferencia", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank transfer", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank Transfer", StringComparison.OrdinalIgnoreCase))
                return "bank_transfer";

            if (valor.Equals("bank_card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão Bancário", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao Bancario", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Bank Card", StringComparison.OrdinalIgnoreCase))
                return "bank_card";

            if (valor.Equals("credit_card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão de Crédito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de Credito", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Credit card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Credit Card", StringComparison.OrdinalIgnoreCase))
                return "credit_card";

            if (valor.Equals("meal_card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartão de Alimentação", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Cartao de Alimentacao", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Meal card", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Meal Card", StringComparison.OrdinalIgnoreCase))
                return "meal_card";

            if (valor.Equals("mb_way", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("MB Way", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("MB WAY", StringComparison.OrdinalIgnoreCase))
                return "mb_way";

            // Values that match no branch are returned trimmed but otherwise untouched, and
            // Convert then shows the original value.
            return valor;
        }
    }

    /// <summary>
    /// Shows an expense category. Unlike the method converter, it switches directly on the trimmed
    /// text with exact, case-sensitive patterns, so "FOOD" or "food " after trimming to "FOOD" is
    /// not recognised.
    /// </summary>
    public class CategoriaDespesaParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null becomes "", which hits the default arm and is returned as an empty string.
            var categoria = value?.ToString()?.Trim() ?? "";

            return categoria switch
            {
                "housing" => TraducaoService.Texto("Categoria_Habitacao"),
                "food" => TraducaoService.Texto("Categoria_Alimentacao"),
                "transport" => TraducaoService.Texto("Categoria_Transporte"),
                "health" => TraducaoService.Texto("Categoria_Saude"),
                "leisure" => TraducaoService.Texto("Categoria_Lazer"),
                "services" => TraducaoService.Texto("Categoria_Servicos"),
                "streaming" => TraducaoService.Texto("Categoria_Streaming"),
                "gym" => TraducaoService.Texto("Categoria_Ginasio"),
                "other" => TraducaoService.Texto("Categoria_Outro"),

                "Habitação" => TraducaoService.Texto("Categoria_Habitacao"),
                "Habitacao" => TraducaoService.Texto("Categoria_Habitacao"),
                "Housing" => TraducaoService.Texto("Categoria_Habitacao"),

                "Alimentação" => TraducaoService.Texto("Categoria_Alimentacao"),
                "Alimentacao" => TraducaoService.Texto("Categoria_Alimentacao"),
                "Food" => TraducaoService.Texto("Categoria_Alimentacao"),

                "Transporte" => TraducaoService.Texto("Categoria_Transporte"),
                "Transport" => TraducaoService.Texto("Categoria_Transporte"),

                "Saúde" => TraducaoService.Texto("Categoria_Saude"),
                "Saude" => TraducaoService.Texto("Categoria_Saude"),
                "Health" => TraducaoService.Texto("Categoria_Saude"),

                "Lazer" => TraducaoService.Texto("Categoria_Lazer"),
                "Leisure" => TraducaoService.Texto("Categoria_Lazer"),

                "Serviços" => TraducaoService.Texto("Categoria_Servicos"),
                "Servicos" => TraducaoService.Texto("Categoria_Servicos"),
                "Services" => TraducaoService.Texto("Categoria_Servicos"),

                "Streaming" => TraducaoService.Texto("Categoria_Streaming"),

                "Ginásio" => TraducaoService.Texto("Categoria_Ginasio"),
                "Ginasio" => TraducaoService.Texto("Categoria_Ginasio"),
                "Gym" => TraducaoService.Texto("Categoria_Ginasio"),

                "Outro" => TraducaoService.Texto("Categoria_Outro"),
                "Other" => TraducaoService.Texto("Categoria_Outro"),

                _ => categoria
            };
        }

        /// <summary>
        /// Turns an edited label back into its stored code, e.g. "Saúde" or "Health" both become
        /// "health". A value that is already a code, such as "gym", hits the default arm and is
        /// returned unchanged, which is the same result.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Matching is exact after trimming, so a label in another case is passed back as
            // typed.
            var categoria = value?.ToString()?.Trim() ?? "";

            return categoria switch
            {
                "Habitação" => "housing",
                "Habitacao" => "housing",
                "Housing" => "housing",

                "Alimentação" => "food",
                "Alimentacao" => "food",
                "Food" => "food",

                "Transporte" => "transport",
                "Transport" => "transport",

                "Saúde" => "health",
                "Saude" => "health",
                "Health" => "health",

                "Lazer" => "leisure",
                "Leisure" => "leisure",

                "Serviços" => "services",
                "Servicos" => "services",
                "Services" => "services",

                "Streaming" => "streaming",

                "Ginásio" => "gym",
                "Ginasio" => "gym",
                "Gym" => "gym",

                "Outro" => "other",
                "Other" => "other",

                _ => categoria
            };
        }
    }

    /// <summary>
    /// Shows the status of a record, such as received, paid or open, accepting codes or Portuguese
    /// and English labels.
    /// </summary>
    public class EstadoParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Normalisation only covers received, pending, paid, settled, open and sold; "partial"
            // and "cancelled" reach their arms only when the trimmed value is exactly that
            // lowercase code.
            var estado = NormalizarEstado(value?.ToString());

            return estado switch
            {
                "received" => TraducaoService.Texto("Estado_Recebido"),
                "pending" => TraducaoService.Texto("Estado_Pendente"),
                "paid" => TraducaoService.Texto("Estado_Pago"),
                "settled" => TraducaoService.Texto("Estado_Liquidada"),
                "open" => TraducaoService.Texto("Estado_EmAberto"),
                "sold" => TraducaoService.Texto("Estado_Vendida"),
                "partial" => TraducaoService.Texto("Estado_Parcial"),
                "cancelled" => TraducaoService.Texto("Estado_Cancelada"),
                _ => value?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Status is read-only in the view, so nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Trims and folds case-insensitive spellings into the canonical lowercase status code;
        /// anything else comes back trimmed as-is.
        /// </summary>
        private static string NormalizarEstado(string? estado)
        {
            var valor = estado?.Trim() ?? "";

            if (valor.Equals("received", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Recebido", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Received", StringComparison.OrdinalIgnoreCase))
                return "received";

            if (valor.Equals("pending", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pendente", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pending", StringComparison.OrdinalIgnoreCase))
                return "pending";

            if (valor.Equals("paid", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pago", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Paid", StringComparison.OrdinalIgnoreCase))
                return "paid";

            if (valor.Equals("settled", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Liquidada", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Settled", StringComparison.OrdinalIgnoreCase))
                return "settled";

            // Both capitalisations of "Em aberto" are listed, though OrdinalIgnoreCase would match
            // either one alone.
            if (valor.Equals("open", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Em aberto", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Em Aberto", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Open", StringComparison.OrdinalIgnoreCase))
                return "open";

            if (valor.Equals("sold", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Vendida", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Sold", StringComparison.OrdinalIgnoreCase))
                return "sold";

            return valor;
        }
    }

    /// <summary>
    /// Shows the kind of a movement: income, expense or sale.
    /// </summary>
    public class TipoMovimentoParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // "Receita" and "Revenue" also normalise to "income", so they display the same text as
            // "Recebimento".
            var tipo = NormalizarTipoMovimento(value?.ToString());

            return tipo switch
            {
                "income" => TraducaoService.Texto("Txt_Tipo_Recebimento"),
                "expense" => TraducaoService.Texto("Txt_Tipo_Despesa"),
                "sale" => TraducaoService.Texto("Txt_Tipo_Venda"),
                _ => value?.ToString() ?? ""
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Same pattern as the other normalizers: trim, compare each accepted spelling ignoring
        /// case, and return the canonical code or the trimmed input.
        /// </summary>
        private static string NormalizarTipoMovimento(string? tipo)
        {
            var valor = tipo?.Trim() ?? "";

            if (valor.Equals("income", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Recebimento", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Receita", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Income", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Revenue", StringComparison.OrdinalIgnoreCase))
                return "income";

            if (valor.Equals("expense", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Despesa", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Expense", StringComparison.OrdinalIgnoreCase))
                return "expense";

            if (valor.Equals("sale", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Venda", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Sale", StringComparison.OrdinalIgnoreCase))
                return "sale";

            return valor;
        }
    }

    /// <summary>
    /// Renders a boolean as a localised yes or no word.
    /// </summary>
    public class BoolParaSimNaoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true yields Word_Sim; false, null and any non-bool value, including the
            // string "true", all yield Word_Nao.
            return value is bool booleano && booleano
                ? TraducaoService.Texto("Word_Sim")
                : TraducaoService.Texto("Word_Nao");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Chooses the caption of the button that toggles an income's received state.
    /// </summary>
    public class EstadoRecebimentoParaTextoBotaoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This class has its own private NormalizarEstado, separate from the one in
            // EstadoParaTextoConverter, so changing one does not affect the other.
            var estado = NormalizarEstado(value?.ToString());

            // The caption depends only on whether the status is "received": received shows
            // Btn_Desfazer, and pending, empty or unknown statuses all show Btn_MarcarRecebido.
            return estado == "received"
                ? TraducaoService.Texto("Btn_Desfazer")
                : TraducaoService.Texto("Btn_MarcarRecebido");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Recognises only received and pending spellings; every other value is returned trimmed.
        /// </summary>
        private static string NormalizarEstado(string? estado)
        {
            var valor = estado?.Trim() ?? "";

            if (valor.Equals("received", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Recebido", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Received", StringComparison.OrdinalIgnoreCase))
                return "received";

            if (valor.Equals("pending", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pendente", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pending", StringComparison.OrdinalIgnoreCase))
                return "pending";

            return valor;
        }
    }

    /// <summary>
    /// Shows a debt's payment standing from a stored label in Portuguese or English.
    /// </summary>
    public class EstadoPagamentoDividaParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No normalizer is used, so matching is exact and case-sensitive after trimming.
            var estado = value?.ToString()?.Trim() ?? "";

            // Each Portuguese label and its English counterpart share one resource key, e.g. "Em
            // atraso" and "Overdue" both show EstadoPagamento_EmAtraso.
            return estado switch
            {
                "Sem prestação" => TraducaoService.Texto("EstadoPagamento_SemPrestacao"),
                "No installment" => TraducaoService.Texto("EstadoPagamento_SemPrestacao"),

                "A vencer" => TraducaoService.Texto("EstadoPagamento_AVencer"),
                "Due soon" => TraducaoService.Texto("EstadoPagamento_AVencer"),

                "Em dia" => TraducaoService.Texto("EstadoPagamento_EmDia"),
                "Up to date" => TraducaoService.Texto("EstadoPagamento_EmDia"),

                "Em atraso" => TraducaoService.Texto("EstadoPagamento_EmAtraso"),
                "Overdue" => TraducaoService.Texto("EstadoPagamento_EmAtraso"),

                _ => estado
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Shows a category from a wider set covering expense, purchase and income categories such as
    /// clothing, salary or commission.
    /// </summary>
    public class CategoriaParaTextoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // NormalizarCategoria first reduces codes and labels to one code, so the switch below
            // only needs one arm per category.
            var categoriaNormalizada = NormalizarCategoria(value?.ToString());

            return categoriaNormalizada switch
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
                "other" => TraducaoService.Texto("Categoria_Outro"),

                "salary" => TraducaoService.Texto("Categoria_Ordenado"),
                "meal_allowance" => TraducaoService.Texto("Categoria_SubsidioAlimentacao"),
                "loan_repayment" => TraducaoService.Texto("Categoria_LoanRepayment"),
                "bonus" => TraducaoService.Texto("Categoria_Premio"),
                "sale" => TraducaoService.Texto("Categoria_Venda"),
                "investment" => TraducaoService.Texto("Categoria_Investimento"),
                "commission" => TraducaoService.Texto("Categoria_Comissao"),

                _ => categoriaNormalizada
            };
        }

        /// <summary>
        /// Maps an edited label back to its code; a code such as "salary" falls to the default arm
        /// and is returned unchanged, which gives the same result.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var categoria = value?.ToString()?.Trim() ?? "";

            // Patterns are exact and case-sensitive, so "Meal allowance" maps to "meal_allowance"
            // but "Meal Allowance" is passed back as typed.
            return categoria switch
            {
                "Alimentação" or "Alimentacao" or "Food" => "food",
                "Habitação" or "Habitacao" or "Housing" => "housing",
                "Transport" or "Transporte" => "transport",
                "Serviços" or "Servicos" or "Services" => "services",
                "Streaming" => "streaming",
                "Clothing" or "Roupa" => "clothing",
                "Electronics" or "Eletrónica" or "Eletronica" => "electronics",
                "Furniture" or "Mobiliário" or "Mobiliario" => "furniture",
                "Accessories" or "Acessórios" or "Acessorios" => "accessories",
                "Outro" or "Other" => "other",
                "Ordenado" or "Salary" => "salary",
                "Subsídio de alimentação" or "Subsidio de alimentacao" or "Meal allowance" => "meal_allowance",
                "Reembolso de empréstimo" or "Reembolso de emprestimo" or "Loan repayment" => "loan_repayment",
                "Bonus" or "Prémio" or "Premio" => "bonus",
                "Sale" or "Venda" => "sale",
                "Investment" or "Investimento" => "investment",
                "Commission" or "Comissão" or "Comissao" => "commission",
                _ => categoria
            };
        }

        /// <summary>
        /// Uses exact switch patterns rather than OrdinalIgnoreCase comparisons, so it accepts each
        /// code plus only the listed capitalisations of its labels.
        /// </summary>
        private static string NormalizarCategoria(string? categoria)
        {
            var valor = categoria?.Trim() ?? "";

            // Example: "Subsidio de alimentacao" becomes "meal_allowance", which Convert turns
            // into the Categoria_SubsidioAlimentacao text.
            return valor switch
            {
                "food" or "Alimentação" or "Alimentacao" or "Food" => "food",
                "housing" or "Habitação" or "Habitacao" or "Housing" => "housing",
                "transport" or "Transporte" or "Transport" => "transport",
                "services" or "Serviços" or "Servicos" or "Services" => "services",
                "streaming" or "Streaming" => "streaming",
                "clothing" or "Roupa" or "Clothing" => "clothing",
                "electronics" or "Eletrónica" or "Eletronica" or "Electronics" => "electronics",
                "furniture" or "Mobiliário" or "Mobiliario" or "Furniture" => "furniture",
                "accessories" or "Acessórios" or "Acessorios" or "Accessories" => "accessories",
                "other" or "Outro" or "Other" => "other",
                "salary" or "Ordenado" or "Salary" => "salary",
                "meal_allowance" or "Subsídio de alimentação" or "Subsidio de alimentacao" or "Meal allowance" => "meal_allowance",
                "loan_repayment" or "Reembolso de empréstimo" or "Reembolso de emprestimo" or "Loan repayment" => "loan_repayment",
                "bonus" or "Prémio" or "Premio" or "Bonus" => "bonus",
                "sale" or "Venda" or "Sale" => "sale",
                "investment" or "Investimento" or "Investment" => "investment",
                "commission" or "Comissão" or "Comissao" or "Commission" => "commission",
                _ => valor
            };
        }
    }

    /// <summary>
    /// Chooses the caption of the button that toggles an expense's paid state.
    /// </summary>
    public class EstadoDespesaParaTextoBotaoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var estado = NormalizarEstado(value?.ToString());

            // Only a "paid" status gets Btn_Desfazer; pending, empty or unknown statuses all get
            // Btn_MarcarPago.
            return estado == "paid"
                ? TraducaoService.Texto("Btn_Desfazer")
                : TraducaoService.Texto("Btn_MarcarPago");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Private to this class; recognises paid and pending spellings case-insensitively and
        /// returns any other value trimmed.
        /// </summary>
        private static string NormalizarEstado(string? estado)
        {
            var valor = estado?.Trim() ?? "";

            if (valor.Equals("paid", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pago", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Paid", StringComparison.OrdinalIgnoreCase))
                return "paid";

            if (valor.Equals("pending", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pendente", StringComparison.OrdinalIgnoreCase) ||
                valor.Equals("Pending", StringComparison.OrdinalIgnoreCase))
                return "pending";

            return valor;
        }
    }
}
