namespace GestaoFinanceira.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Traducao {
        
        public static string Titulo_NovoRecebimentoFixo {
            get {
                return ResourceManager.GetString("Titulo_NovoRecebimentoFixo", resourceCulture);
            }
        }
        
        public static string Titulo_Periodo {
            get {
                return ResourceManager.GetString("Titulo_Periodo", resourceCulture);
            }
        }
        
        public static string Titulo_PlanoPrestacoes {
            get {
                return ResourceManager.GetString("Titulo_PlanoPrestacoes", resourceCulture);
            }
        }
        
        public static string Titulo_PrestacoesPagas {
            get {
                return ResourceManager.GetString("Titulo_PrestacoesPagas", resourceCulture);
            }
        }
        
        public static string Titulo_PreVisualizacaoExtrato {
            get {
                return ResourceManager.GetString("Titulo_PreVisualizacaoExtrato", resourceCulture);
            }
        }
        
        public static string Titulo_RecebimentosFixos {
            get {
                return ResourceManager.GetString("Titulo_RecebimentosFixos", resourceCulture);
            }
        }
        
        public static string Titulo_RemoverComprovativo {
            get {
                return ResourceManager.GetString("Titulo_RemoverComprovativo", resourceCulture);
            }
        }
        
        public static string Titulo_ReporConfiguracaoInicial {
            get {
                return ResourceManager.GetString("Titulo_ReporConfiguracaoInicial", resourceCulture);
            }
        }
        
        public static string Titulo_SelecionarComprovativo {
            get {
                return ResourceManager.GetString("Titulo_SelecionarComprovativo", resourceCulture);
            }
        }
        
        public static string Tooltip_EditorBaseDados {
            get {
                return ResourceManager.GetString("Tooltip_EditorBaseDados", resourceCulture);
            }
        }
        
        public static string Topo_Mes {
            get {
                return ResourceManager.GetString("Topo_Mes", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_Anterior {
            get {
                return ResourceManager.GetString("Tutorial_Btn_Anterior", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_Comecar {
            get {
                return ResourceManager.GetString("Tutorial_Btn_Comecar", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_ExportarBackup {
            get {
                return ResourceManager.GetString("Tutorial_Btn_ExportarBackup", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_ImportarBackup {
            get {
                return ResourceManager.GetString("Tutorial_Btn_ImportarBackup", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_NovaDespesa {
            get {
                return ResourceManager.GetString("Tutorial_Btn_NovaDespesa", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_NovaDivida {
            get {
                return ResourceManager.GetString("Tutorial_Btn_NovaDivida", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_NovaVenda {
            get {
                return ResourceManager.GetString("Tutorial_Btn_NovaVenda", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_NovoObjetivo {
            get {
                return ResourceManager.GetString("Tutorial_Btn_NovoObjetivo", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_NovoRecebimento {
            get {
                return ResourceManager.GetString("Tutorial_Btn_NovoRecebimento", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_Seguinte {
            get {
                return ResourceManager.GetString("Tutorial_Btn_Seguinte", resourceCulture);
            }
        }
        
        public static string Tutorial_Btn_VerMovimentos {
            get {
                return ResourceManager.GetString("Tutorial_Btn_VerMovimentos", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_Dica1", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_Dica2", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_Dica3", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_Nota", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_TabelaTitulo {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_TabelaTitulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Cartoes_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Cartoes_Titulo", resourceCulture);
            }
        }
        
        public static string Tutorial_CicloAtual {
            get {
                return ResourceManager.GetString("Tutorial_CicloAtual", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Categoria {
            get {
                return ResourceManager.GetString("Tutorial_Col_Categoria", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Comprador {
            get {
                return ResourceManager.GetString("Tutorial_Col_Comprador", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Custo {
            get {
                return ResourceManager.GetString("Tutorial_Col_Custo", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Data {
            get {
                return ResourceManager.GetString("Tutorial_Col_Data", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Col_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Destino {
            get {
                return ResourceManager.GetString("Tutorial_Col_Destino", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_EmFalta {
            get {
                return ResourceManager.GetString("Tutorial_Col_EmFalta", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Entidade {
            get {
                return ResourceManager.GetString("Tutorial_Col_Entidade", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Estado {
            get {
                return ResourceManager.GetString("Tutorial_Col_Estado", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Lucro {
            get {
                return ResourceManager.GetString("Tutorial_Col_Lucro", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Metodo {
            get {
                return ResourceManager.GetString("Tutorial_Col_Metodo", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Origem {
            get {
                return ResourceManager.GetString("Tutorial_Col_Origem", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Pago {
            get {
                return ResourceManager.GetString("Tutorial_Col_Pago", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Preco {
            get {
                return ResourceManager.GetString("Tutorial_Col_Preco", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_ProximoPagamento {
            get {
                return ResourceManager.GetString("Tutorial_Col_ProximoPagamento", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Tipo {
            get {
                return ResourceManager.GetString("Tutorial_Col_Tipo", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Total {
            get {
                return ResourceManager.GetString("Tutorial_Col_Total", resourceCulture);
            }
        }
        
        public static string Tutorial_Col_Valor {
            get {
                return ResourceManager.GetString("Tutorial_Col_Valor", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardAcoes_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_DashboardAcoes_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardAcoes_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_DashboardAcoes_Dica1", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardAcoes_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_DashboardAcoes_Dica2", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardAcoes_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_DashboardAcoes_Dica3", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardAcoes_Nota {
            get {
                return ResourceManager.GetString("Tutorial_DashboardAcoes_Nota", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardAcoes_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_DashboardAcoes_Titulo", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardResumo_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_DashboardResumo_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardResumo_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_DashboardResumo_Dica1", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardResumo_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_DashboardResumo_Dica2", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardResumo_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_DashboardResumo_Dica3", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardResumo_Nota {
            get {
                return ResourceManager.GetString("Tutorial_DashboardResumo_Nota", resourceCulture);
            }
        }
        
        public static string Tutorial_DashboardResumo_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_DashboardResumo_Titulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Definicoes_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Definicoes_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Definicoes_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Definicoes_Dica1", resourceCulture);
            }
        }
        
        public static string Tutorial_Definicoes_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Definicoes_Dica2", resourceCulture);
            }
        }
        
        public static string Tutorial_Definicoes_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Definicoes_Dica3", resourceCulture);
            }
        }
        
        public static string Tutorial_Definicoes_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Definicoes_Nota", resourceCulture);
            }
        }
        
        public static string Tutorial_Definicoes_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Definicoes_Titulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_Dica1", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_Dica2", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_Dica3", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_Nota", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_TabelaTitulo {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_TabelaTitulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Despesas_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Despesas_Titulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_Dica1", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_Dica2", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_Dica3", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_Nota", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_TabelaTitulo {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_TabelaTitulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Dividas_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Dividas_Titulo", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Diferenca {
            get {
                return ResourceManager.GetString("Tutorial_Label_Diferenca", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Disponivel {
            get {
                return ResourceManager.GetString("Tutorial_Label_Disponivel", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Dividas {
            get {
                return ResourceManager.GetString("Tutorial_Label_Dividas", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_EmDivida {
            get {
                return ResourceManager.GetString("Tutorial_Label_EmDivida", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_EmFalta {
            get {
                return ResourceManager.GetString("Tutorial_Label_EmFalta", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_FaltaObjetivo {
            get {
                return ResourceManager.GetString("Tutorial_Label_FaltaObjetivo", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Gasto {
            get {
                return ResourceManager.GetString("Tutorial_Label_Gasto", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_GastoRecebido {
            get {
                return ResourceManager.GetString("Tutorial_Label_GastoRecebido", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_LucroTotal {
            get {
                return ResourceManager.GetString("Tutorial_Label_LucroTotal", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_NumDespesas {
            get {
                return ResourceManager.GetString("Tutorial_Label_NumDespesas", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_NumDividas {
            get {
                return ResourceManager.GetString("Tutorial_Label_NumDividas", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_NumRecebimentos {
            get {
                return ResourceManager.GetString("Tutorial_Label_NumRecebimentos", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_NumVendas {
            get {
                return ResourceManager.GetString("Tutorial_Label_NumVendas", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_ObjetivoMensal {
            get {
                return ResourceManager.GetString("Tutorial_Label_ObjetivoMensal", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_PagamentosPendentes {
            get {
                return ResourceManager.GetString("Tutorial_Label_PagamentosPendentes", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Pendentes {
            get {
                return ResourceManager.GetString("Tutorial_Label_Pendentes", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_PercentagemUsada {
            get {
                return ResourceManager.GetString("Tutorial_Label_PercentagemUsada", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Plafond {
            get {
                return ResourceManager.GetString("Tutorial_Label_Plafond", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_PoupadoCiclo {
            get {
                return ResourceManager.GetString("Tutorial_Label_PoupadoCiclo", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_PrevistoMensal {
            get {
                return ResourceManager.GetString("Tutorial_Label_PrevistoMensal", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_RealPeriodo {
            get {
                return ResourceManager.GetString("Tutorial_Label_RealPeriodo", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Recebido {
            get {
                return ResourceManager.GetString("Tutorial_Label_Recebido", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_RecebimentosPendentes {
            get {
                return ResourceManager.GetString("Tutorial_Label_RecebimentosPendentes", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Resultado {
            get {
                return ResourceManager.GetString("Tutorial_Label_Resultado", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_Saldo {
            get {
                return ResourceManager.GetString("Tutorial_Label_Saldo", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_TaxaPoupanca {
            get {
                return ResourceManager.GetString("Tutorial_Label_TaxaPoupanca", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_TotalDivida {
            get {
                return ResourceManager.GetString("Tutorial_Label_TotalDivida", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_TotalGasto {
            get {
                return ResourceManager.GetString("Tutorial_Label_TotalGasto", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_TotalPago {
            get {
                return ResourceManager.GetString("Tutorial_Label_TotalPago", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_TotalRecebido {
            get {
                return ResourceManager.GetString("Tutorial_Label_TotalRecebido", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_TotalVendido {
            get {
                return ResourceManager.GetString("Tutorial_Label_TotalVendido", resourceCulture);
            }
        }
        
        public static string Tutorial_Label_VendasPendentes {
            get {
                return ResourceManager.GetString("Tutorial_Label_VendasPendentes", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_AcoesRapidas {
            get {
                return ResourceManager.GetString("Tutorial_Mock_AcoesRapidas", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_AdicionarCartao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_AdicionarCartao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_AlertaPagamentoDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_AlertaPagamentoDescricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_AlertaPagamentoPrevisto {
            get {
                return ResourceManager.GetString("Tutorial_Mock_AlertaPagamentoPrevisto", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_Alertas {
            get {
                return ResourceManager.GetString("Tutorial_Mock_Alertas", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_AlimentacaoSemanal {
            get {
                return ResourceManager.GetString("Tutorial_Mock_AlimentacaoSemanal", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_AlimentacaoSupermercado {
            get {
                return ResourceManager.GetString("Tutorial_Mock_AlimentacaoSupermercado", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_BackupRestauro {
            get {
                return ResourceManager.GetString("Tutorial_Mock_BackupRestauro", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_BackupRestauroDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_BackupRestauroDescricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CartaoBancario {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CartaoBancario", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CartaoCredito {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CartaoCredito", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CartaoLinha1Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CartaoLinha1Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CartaoLinha2Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CartaoLinha2Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CartaoRefeicao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CartaoRefeicao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaAcessorios {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaAcessorios", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaAlimentacao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaAlimentacao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaEletronica {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaEletronica", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaMobiliario {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaMobiliario", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaOutros {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaOutros", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaServicos {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaServicos", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaTransporte {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaTransporte", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CategoriaVendas {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CategoriaVendas", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CicloAtual {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CicloAtual", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CompradorA {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CompradorA", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CompradorB {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CompradorB", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_CompradorC {
            get {
                return ResourceManager.GetString("Tutorial_Mock_CompradorC", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_ConfigFinanceira {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ConfigFinanceira", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_ConfigFinanceiraDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ConfigFinanceiraDescricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_De1000 {
            get {
                return ResourceManager.GetString("Tutorial_Mock_De1000", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DefinicoesConta {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DefinicoesConta", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DefinicoesContaDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DefinicoesContaDescricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DentroDoLimite {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DentroDoLimite", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DentroLimite {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DentroLimite", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DespesaLinha1Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DespesaLinha1Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DespesaLinha2Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DespesaLinha2Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DespesaLinha3Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DespesaLinha3Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_Despesas {
            get {
                return ResourceManager.GetString("Tutorial_Mock_Despesas", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DestinoFornecedorDigital {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DestinoFornecedorDigital", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DestinoLojaCentral {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DestinoLojaCentral", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DestinoMercadoLocal {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DestinoMercadoLocal", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DestinoOperadorTransportes {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DestinoOperadorTransportes", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DestinoSupermercado {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DestinoSupermercado", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DividaLinha1Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DividaLinha1Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DividaLinha1Entidade {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DividaLinha1Entidade", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DividaLinha2Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DividaLinha2Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_DividaLinha2Entidade {
            get {
                return ResourceManager.GetString("Tutorial_Mock_DividaLinha2Entidade", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoEmAberto {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoEmAberto", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoEmDia {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoEmDia", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoPago {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoPago", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoPendente {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoPendente", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoRecebido {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoRecebido", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoSaudavel {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoSaudavel", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_EstadoVendida {
            get {
                return ResourceManager.GetString("Tutorial_Mock_EstadoVendida", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_ExportarExcel {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ExportarExcel", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_Faltam854 {
            get {
                return ResourceManager.GetString("Tutorial_Mock_Faltam854", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_FiltroGeral {
            get {
                return ResourceManager.GetString("Tutorial_Mock_FiltroGeral", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_FundoEmergencia {
            get {
                return ResourceManager.GetString("Tutorial_Mock_FundoEmergencia", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_FundoEmergenciaDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_FundoEmergenciaDescricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_MetodoCartaoBancario {
            get {
                return ResourceManager.GetString("Tutorial_Mock_MetodoCartaoBancario", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_MetodoCartaoCredito {
            get {
                return ResourceManager.GetString("Tutorial_Mock_MetodoCartaoCredito", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_MetodoTransferencia {
            get {
                return ResourceManager.GetString("Tutorial_Mock_MetodoTransferencia", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_OrigemClienteA {
            get {
                return ResourceManager.GetString("Tutorial_Mock_OrigemClienteA", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_OrigemEmpresa {
            get {
                return ResourceManager.GetString("Tutorial_Mock_OrigemEmpresa", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_OrigemMarketplace {
            get {
                return ResourceManager.GetString("Tutorial_Mock_OrigemMarketplace", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_Pesquisar {
            get {
                return ResourceManager.GetString("Tutorial_Mock_Pesquisar", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_PinRecuperacao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_PinRecuperacao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_PinRecuperacaoDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_PinRecuperacaoDescricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_PlaneamentoLinha1Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_PlaneamentoLinha1Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_PlaneamentoLinha2Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_PlaneamentoLinha2Descricao", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_PlaneamentoNome {
            get {
                return ResourceManager.GetString("Tutorial_Mock_PlaneamentoNome", resourceCulture);
            }
        }
        
        public static string Tutorial_Mock_PlaneamentoSubtitulo {
            get {
                return ResourceManager.GetString("Tutorial_Mock_PlaneamentoSubtitulo", resourceCulture);
            }
        }
    }
}
