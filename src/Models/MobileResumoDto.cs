namespace GestaoFinanceira.Models.Mobile;

/// <summary>
/// DTO do dashboard usado pela app Android.
/// Esta classe existe apenas para comunicação/API e ecrã da aplicação.
/// Não envolve regras de criação/edição/remoção de dados financeiros.
/// </summary>
public class MobileDashboardDto
{
    public bool Ok { get; set; } = true;
    public string NomeUtilizador { get; set; } = "";
    public string Periodo { get; set; } = "";
    public int ResponsabilidadesAtivas { get; set; }
    public string RecebidoMes { get; set; } = "";
    public string DespesasMes { get; set; } = "";
    public string SaldoAtual { get; set; } = "";
    public string DividasEmAberto { get; set; } = "";
    public string VendasPessoais { get; set; } = "";
    public string PagamentosEfetuados { get; set; } = "";
    public string PagamentosPendentes { get; set; } = "";
    public string PorReceber { get; set; } = "";
    public string CartaoBancario { get; set; } = "";
    public string CartaoAlimentacao { get; set; } = "";
    public string CartaoCredito { get; set; } = "";
    public string ValorResponsabilidades { get; set; } = "";
    public string EstadoFinanceiro { get; set; } = "";
    public string DataAtualizacao { get; set; } = "";
}

public class MobileAcaoResponseDto
{
    public bool Ok { get; set; }
    public string Mensagem { get; set; } = "";
    public string Erro { get; set; } = "";
}
