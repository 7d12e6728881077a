/*
 * Holds fixed lowercase string codes for statuses, movement types, payment methods, card types,
 * planning types and goals, categories, expense kinds and simulator kinds, each under a Portuguese
 * constant name. Because these are const, each value is copied into the code that uses it at
 * compile time, so changing one means rebuilding every user. Several constants share a value, so a
 * stored string alone cannot tell which constant produced it.
 */
namespace GestaoFinanceira;

public static class AppCodes
{
    /// <summary>
    /// Status codes; EstadoCancelada further down belongs to this set too.
    /// </summary>
    public const string EstadoRecebido = "received";
    public const string EstadoPendente = "pending";
    public const string EstadoPago = "paid";
    public const string EstadoParcial = "partial";
    public const string EstadoLiquidada = "settled";
    public const string EstadoEmAberto = "open";
    public const string EstadoVendida = "sold";
    /// <summary>
    /// "sale" here is the same string as CategoriaRecebimentoVenda.
    /// </summary>
    public const string TipoRecebimento = "income";
    public const string TipoDespesa = "expense";
    public const string TipoVenda = "sale";
    /// <summary>
    /// Payment method codes; MetodoCheque, MetodoOutro and MetodoDebitoDireto further down extend
    /// this set.
    /// </summary>
    public const string MetodoDinheiro = "cash";
    public const string MetodoTransferencia = "bank_transfer";
    /// <summary>
    /// These three values equal the TipoCartao codes below, so a method value and a card type value
    /// compare equal.
    /// </summary>
    public const string MetodoCartaoBancario = "bank_card";
    public const string MetodoCartaoCredito = "credit_card";
    public const string MetodoCartaoAlimentacao = "meal_card";
    public const string MetodoMbWay = "mb_way";
    public const string TipoCartaoBancario = "bank_card";
    public const string TipoCartaoCredito = "credit_card";
    public const string TipoCartaoAlimentacao = "meal_card";
    /// <summary>
    /// Same strings as TipoDespesa and TipoRecebimento, and "saving" equals
    /// PlaneamentoTipoPoupanca.
    /// </summary>
    public const string TipoPlaneamentoDespesa = "expense";
    public const string TipoPlaneamentoRecebimento = "income";
    public const string TipoPlaneamentoPoupanca = "saving";
    /// <summary>
    /// Same three values as the PlaneamentoObjetivo constants below.
    /// </summary>
    public const string TipoObjetivoLimiteMaximo = "max_limit";
    public const string TipoObjetivoObjetivoMinimo = "min_goal";
    public const string TipoObjetivoValorPrevisto = "expected_value";
    /// <summary>
    /// "salary" equals CategoriaRecebimentoOrdenado, and "other" is shared with every other Outro
    /// constant.
    /// </summary>
    public const string CategoriaAlimentacao = "food";
    public const string CategoriaHabitacao = "housing";
    public const string CategoriaTransporte = "transport";
    public const string CategoriaServicos = "services";
    public const string CategoriaStreaming = "streaming";
    public const string CategoriaRoupa = "clothing";
    public const string CategoriaEletronica = "electronics";
    public const string CategoriaMobiliario = "furniture";
    public const string CategoriaAcessorios = "accessories";
    public const string CategoriaOutro = "other";
    public const string CategoriaOrdenado = "salary";
    public const string CategoriaSubsidioAlimentacao = "meal_allowance";
    /// <summary>
    /// Expense kind codes, distinct from every other value here.
    /// </summary>
    public const string TipoFixo = "fixed";
    public const string TipoVariavel = "variable";
    public const string TipoExtraordinario = "extraordinary";

    /// <summary>
    /// Income category codes; only loan_repayment, bonus, investment and commission are unique to
    /// this group.
    /// </summary>
    public const string CategoriaRecebimentoOrdenado = "salary";
    public const string CategoriaRecebimentoDinheiroEmprestado = "loan_repayment";
    public const string CategoriaRecebimentoPremio = "bonus";
    public const string CategoriaRecebimentoVenda = "sale";
    public const string CategoriaRecebimentoInvestimento = "investment";
    public const string CategoriaRecebimentoComissao = "commission";
    public const string CategoriaRecebimentoOutro = "other";

    public const string MetodoCheque = "cheque";
    public const string MetodoOutro = "other";

    /// <summary>
    /// housing, food, transport and services repeat the general category values above.
    /// </summary>
    public const string CategoriaDespesaHabitacao = "housing";
    public const string CategoriaDespesaAlimentacao = "food";
    public const string CategoriaDespesaTransporte = "transport";
    public const string CategoriaDespesaSaude = "health";
    public const string CategoriaDespesaLazer = "leisure";
    public const string CategoriaDespesaServicos = "services";
    public const string CategoriaDespesaOutro = "other";
    public const string EstadoCancelada = "cancelled";

    /// <summary>
    /// "food" repeats the food category and "saving" the saving planning type.
    /// </summary>
    public const string PlaneamentoTipoCombustivel = "fuel";
    public const string PlaneamentoTipoAlimentacao = "food";
    public const string PlaneamentoTipoSubscricoes = "subscriptions";
    public const string PlaneamentoTipoPoupanca = "saving";
    public const string PlaneamentoTipoOrcamentoMensal = "monthly_budget";
    public const string PlaneamentoTipoOutro = "other";
    public const string PlaneamentoObjetivoLimiteMaximo = "max_limit";
    public const string PlaneamentoObjetivoValorEsperado = "expected_value";
    public const string PlaneamentoObjetivoObjetivoMinimo = "min_goal";

    /// <summary>
    /// "both" and "all" do not collide with any other code.
    /// </summary>
    public const string TipoMovimentoAmbos = "both";
    public const string EstadoTodos = "all";

    public const string MetodoDebitoDireto = "direct_debit";

    /// <summary>
    /// Simulator kind codes, all distinct from each other and from the rest.
    /// </summary>
    public const string SimuladorPercentagemOrdenado = "salary_percentage";
    public const string SimuladorTaxaEsforco = "effort_rate";
    public const string SimuladorCredito = "loan_simulation";
    public const string SimuladorPrestacaoMensal = "monthly_payment";
    public const string SimuladorPoupancaMensal = "monthly_saving";
    public const string SimuladorObjetivoPoupanca = "saving_goal";
}
