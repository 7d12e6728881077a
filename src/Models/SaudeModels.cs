namespace GestaoFinanceira.Models.Saude;

// SaudeDespesa é cada pagamento ou ato de saúde.
// Pode ser consulta, MCDT, medicamento, tratamento, transporte, lar, ortopedia, próteses, dispositivo médico, seguro de saúde, psicologia ou outro.
// Valor = valor total da despesa.
// ValorPago = valor realmente suportado pelo utilizador/casa.
// AfetaOrcamento indica se a despesa deve contar no orçamento real de saúde.
public class SaudeDespesa
{
    public int Id { get; set; }
    public int UtilizadorId { get; set; }
    public string Tipo { get; set; } = "consulta"; // consulta, mcdt, medicamento, tratamento, transporte, lar, ortopedia, proteses, dispositivo_medico, seguro_saude, psicologia, outro
    public string Descricao { get; set; } = "";
    public string Entidade { get; set; } = "";
    public string Data { get; set; } = ""; // Data da despesa em formato texto.
    public decimal Valor { get; set; }
    public string MetodoPagamento { get; set; } = "";
    public int? CartaoId { get; set; }
    public string Estado { get; set; } = "pendente";
    public decimal ValorPago { get; set; }
    public bool Recorrente { get; set; }
    public bool Reembolsavel { get; set; }
    public bool Comparticipado { get; set; }
    public bool AfetaOrcamento { get; set; } = true; 
    public string CaminhoComprovativo { get; set; } = "";
    public string NomeComprovativo { get; set; } = "";
    public string Observacoes { get; set; } = ""; // Notas internas sobre a despesa de saúde.
    public string DataCriacao { get; set; } = "";
    public string DataUltimaEdicao { get; set; } = "";
}

// SaudeMedicamento representa medicação fixa.
public class SaudeMedicamento
{
    public int Id { get; set; }
    public int UtilizadorId { get; set; }
    public string Nome { get; set; } = "";
    public string Observacao { get; set; } = "";
    public decimal CustoPorCompra { get; set; }
    public string Periodicidade { get; set; } = "mensal";
    public string ProximaCompra { get; set; } = ""; // Data de referência da próxima compra.
    public bool Comparticipado { get; set; }
    public decimal ValorComparticipado { get; set; }
    public string FarmaciaHabitual { get; set; } = "";
    public string Estado { get; set; } = "ativo";
    public string DataCriacao { get; set; } = "";
    public string DataUltimaEdicao { get; set; } = "";
}

// SaudeTratamento representa um acompanhamento prolongado.
// custoPorSessao representa quanto custa cada sessão.
// sessoesPorMes representa quantas sessões ocorrem por mês.
public class SaudeTratamento
{
    public int Id { get; set; }
    public int UtilizadorId { get; set; }
    public string Nome { get; set; } = "";
    public string Tipo { get; set; } = "tratamento";
    public string Entidade { get; set; } = "";
    public string DataInicio { get; set; } = "";
    public string DataFimPrevista { get; set; } = "";
    public string Frequencia { get; set; } = ""; // Frequência do tratamento, por exemplo semanal ou mensal.
    public decimal CustoPorSessao { get; set; }
    public int SessoesPorMes { get; set; }
    public decimal ValorTotalPrevisto { get; set; }
    public decimal ValorPago { get; set; }
    public string Estado { get; set; } = "ativo";
    public string Observacoes { get; set; } = ""; // Notas sobre o tratamento de saúde.
    public string DataCriacao { get; set; } = ""; // Data de criação do registo no sistema.
    public string DataUltimaEdicao { get; set; } = ""; // Última alteração feita ao registo.
}

// SaudeSeguro representa o seguro de saúde privado.
public class SaudeSeguro
{
    public int Id { get; set; }
    public int UtilizadorId { get; set; }
    public string Seguradora { get; set; } = "";
    public bool Ativo { get; set; }
    public decimal Mensalidade { get; set; }
    public decimal PlafondAnual { get; set; }
    public decimal PlafondUsado { get; set; }
    public decimal Franquia { get; set; }
    public decimal PercentagemReembolsoMedia { get; set; }
    public string DataRenovacao { get; set; } = "";
    public string Observacoes { get; set; } = "";
    public string DataCriacao { get; set; } = "";
    public string DataUltimaEdicao { get; set; } = "";
}

// SaudeReembolso controla o ciclo de vida de cada envio de documentos ao seguro de saúde.
public class SaudeReembolso
{
    public int Id { get; set; }
    public int UtilizadorId { get; set; }
    public int? SaudeDespesaId { get; set; }
    public string Entidade { get; set; } = ""; // Entidade associada ao reembolso, normalmente a seguradora.
    public string DataEnvio { get; set; } = ""; // Data em que a despesa/documento foi enviada ao seguro.
    public decimal ValorPago { get; set; }
    public decimal ValorPedido { get; set; }
    public string DataEsperada { get; set; } = "";
    public decimal ValorPrevisto { get; set; }
    public string DataRecebido { get; set; } = "";
    public decimal ValorRecebido { get; set; }
    public string Estado { get; set; } = "por_enviar"; // Estado do reembolso.
    public string CaminhoComprovativo { get; set; } = ""; // Caminho do comprovativo/documento associado.
    public string NomeComprovativo { get; set; } = ""; // Nome do ficheiro do comprovativo/documento associado.
    public string Observacoes { get; set; } = ""; // Notas sobre o reembolso ou motivo do valor recebido.
    public string DataCriacao { get; set; } = ""; // Data de criação do registo no sistema.
    public string DataUltimaEdicao { get; set; } = ""; // Última alteração feita ao registo.
}

// Resumo mensal de saúde.
// Custo real estimado = totalPago + totalPendente + totalParcial - reembolsosPendentes - reembolsosRecebidos.
public class SaudeResumoMensal
{
    public decimal CustoRealEstimado => TotalPago + TotalPendente + TotalParcial - ReembolsosPendentes - ReembolsosRecebidos;
    public decimal TotalPago { get; set; }
    public decimal TotalPendente { get; set; }
    public decimal TotalParcial { get; set; }
    public decimal CustoMensalPrevisto { get; set; }
    public decimal CustoAnualPrevisto { get; set; }
    public decimal ReembolsosPendentes { get; set; }
    public decimal ReembolsosRecebidos { get; set; }
    public int ComprovativosEmFalta { get; set; }
    public int AlertasCriticos { get; set; }
}

// =====================================================
// CONFIGURAÇÃO/PERFIL DA SAÚDE
// Guarda o perfil do utilizador e as zonas do módulo de saúde a mostrar.
public class SaudeConfiguracao
{
    public int Id { get; set; }
    public int UtilizadorId { get; set; }
    public SaudePerfilUtilizador Perfil { get; set; }
    public bool MostrarMedicacao { get; set; }
    public bool MostrarTratamentos { get; set; }
    public bool MostrarSeguro { get; set; }
    public bool MostrarDespesas { get; set; } = true;
    public bool MostrarReembolsos { get; set; }
    public bool MostrarBemEstar { get; set; } = true;
    public decimal ReservaObjetivo { get; set; }
    public decimal ReservaAtual { get; set; }
    public int ReservaMesesSeguranca { get; set; } = 3;
    public bool MostrarReserva { get; set; }
    public decimal OrcamentoMensalSaude { get; set; }
    public bool MostrarTransportes { get; set; }
    public bool MostrarApoioCuidador { get; set; }
    public string DataCriacao { get; set; } = "";
    public string DataUltimaEdicao { get; set; } = "";
}
