/*
 * Housing cost settings for one user: housing kind, payee, monthly amount and payment day, payment
 * method, linked cards, extra charges, loan figures and an active flag.
 */
namespace GestaoFinanceira.Models;

public class HabitacaoConfiguracao
{
    public int Id { get; set; }

    public int UtilizadorId { get; set; }

    public string TipoHabitacao { get; set; } = "automatico";

    public string NomeHabitacao { get; set; } = "";

    public string Entidade { get; set; } = "";

    /// <summary>
    /// Amounts, rate and remaining term are stored as text, while DiaPagamento is an int that
    /// defaults to 1.
    /// </summary>
    public string ValorMensal { get; set; } = "";

    public int DiaPagamento { get; set; } = 1;

    public string MetodoPagamento { get; set; } = "";

    public int? CartaoId { get; set; }

    public string CartoesIncluidosIds { get; set; } = "";

    public string ValorCondominio { get; set; } = "";
    public string ValorSeguro { get; set; } = "";
    public string ValorImiAnual { get; set; } = "";
    public string CapitalEmDivida { get; set; } = "";
    public string TaxaJuro { get; set; } = "";
    public string PrazoRestanteMeses { get; set; } = "";

    public string Observacoes { get; set; } = "";

    public bool Ativo { get; set; } = true;
}
