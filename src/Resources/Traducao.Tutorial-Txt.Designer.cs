namespace GestaoFinanceira.Resources {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    public partial class Traducao {

        public static string Tutorial_Mock_ProgressoPlaneamentoValor {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ProgressoPlaneamentoValor", resourceCulture);
            }
        }

        public static string Tutorial_Mock_ProgressoPoupancaValor {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ProgressoPoupancaValor", resourceCulture);
            }
        }

        public static string Tutorial_Mock_Recebido {
            get {
                return ResourceManager.GetString("Tutorial_Mock_Recebido", resourceCulture);
            }
        }

        public static string Tutorial_Mock_RecebimentoLinha1Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_RecebimentoLinha1Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_RecebimentoLinha2Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_RecebimentoLinha2Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_RecebimentoLinha3Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_RecebimentoLinha3Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_ResumoCicloTexto {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ResumoCicloTexto", resourceCulture);
            }
        }

        public static string Tutorial_Mock_ResumoCicloTexto2 {
            get {
                return ResourceManager.GetString("Tutorial_Mock_ResumoCicloTexto2", resourceCulture);
            }
        }

        public static string Tutorial_Mock_Saldo {
            get {
                return ResourceManager.GetString("Tutorial_Mock_Saldo", resourceCulture);
            }
        }

        public static string Tutorial_Mock_SaudeFinanceira {
            get {
                return ResourceManager.GetString("Tutorial_Mock_SaudeFinanceira", resourceCulture);
            }
        }

        public static string Tutorial_Mock_SaudeFinanceiraDescricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_SaudeFinanceiraDescricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_TagCategoriaPrincipal {
            get {
                return ResourceManager.GetString("Tutorial_Mock_TagCategoriaPrincipal", resourceCulture);
            }
        }

        public static string Tutorial_Mock_TagEstado {
            get {
                return ResourceManager.GetString("Tutorial_Mock_TagEstado", resourceCulture);
            }
        }

        public static string Tutorial_Mock_TagPoupanca {
            get {
                return ResourceManager.GetString("Tutorial_Mock_TagPoupanca", resourceCulture);
            }
        }

        public static string Tutorial_Mock_TipoDespesa {
            get {
                return ResourceManager.GetString("Tutorial_Mock_TipoDespesa", resourceCulture);
            }
        }

        public static string Tutorial_Mock_TipoRecebimento {
            get {
                return ResourceManager.GetString("Tutorial_Mock_TipoRecebimento", resourceCulture);
            }
        }

        public static string Tutorial_Mock_TitularExemplo {
            get {
                return ResourceManager.GetString("Tutorial_Mock_TitularExemplo", resourceCulture);
            }
        }

        public static string Tutorial_Mock_UtilizadorExemplo {
            get {
                return ResourceManager.GetString("Tutorial_Mock_UtilizadorExemplo", resourceCulture);
            }
        }

        public static string Tutorial_Mock_VendaLinha1Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_VendaLinha1Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_VendaLinha2Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_VendaLinha2Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_VendaLinha3Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Mock_VendaLinha3Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Mock_VerExtrato {
            get {
                return ResourceManager.GetString("Tutorial_Mock_VerExtrato", resourceCulture);
            }
        }

        public static string Tutorial_MockDefinicoes_ContaResumo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockDefinicoes_ContaResumo", resourceCulture);
            }
        }

        public static string Tutorial_MockDefinicoes_ContaTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockDefinicoes_ContaTitulo", resourceCulture);
            }
        }

        public static string Tutorial_MockDefinicoes_FinanceiroResumo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockDefinicoes_FinanceiroResumo", resourceCulture);
            }
        }

        public static string Tutorial_MockDefinicoes_FinanceiroTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockDefinicoes_FinanceiroTitulo", resourceCulture);
            }
        }

        public static string Tutorial_MockDefinicoes_Update
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockDefinicoes_Update", resourceCulture);
            }
        }

        public static string Tutorial_MockPlaneamento_Diferenca
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockPlaneamento_Diferenca", resourceCulture);
            }
        }

        public static string Tutorial_MockPlaneamento_Nota
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockPlaneamento_Nota", resourceCulture);
            }
        }

        public static string Tutorial_MockPlaneamento_Previsto
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockPlaneamento_Previsto", resourceCulture);
            }
        }

        public static string Tutorial_MockPlaneamento_Real
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockPlaneamento_Real", resourceCulture);
            }
        }

        public static string Tutorial_MockPlaneamento_Subtitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockPlaneamento_Subtitulo", resourceCulture);
            }
        }

        public static string Tutorial_MockPlaneamento_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockPlaneamento_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_MockUpdate_Descricao
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockUpdate_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_MockUpdate_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_MockUpdate_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Passo_AcoesRapidas
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Passo_AcoesRapidas", resourceCulture);
            }
        }

        public static string Tutorial_PassoAtual {
            get {
                return ResourceManager.GetString("Tutorial_PassoAtual", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_Descricao
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_Dica1
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_Dica2
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_Dica3
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_Nota
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_ProgressoTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_ProgressoTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_TabelaTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_TabelaTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Planeamento_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Planeamento_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_Descricao
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_Dica1
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_Dica2
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_Dica3
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_Nota
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_ProgressoTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_ProgressoTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Poupanca_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Poupanca_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_Descricao
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_Dica1
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_Dica2
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_Dica3
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_Nota
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_TabelaTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_TabelaTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Recebimentos_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Recebimentos_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_Descricao
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_Dica1
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_Dica2
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_Dica3
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_Nota
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_TabelaTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_TabelaTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Relatorios_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Relatorios_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Step1_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Step1_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Step1_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Step1_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Step1_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Step1_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Step1_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Step1_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Step1_LateralTitulo {
            get {
                return ResourceManager.GetString("Tutorial_Step1_LateralTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Step1_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Step1_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Step1_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Step1_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Step2_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Step2_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Step2_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Step2_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Step2_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Step2_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Step2_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Step2_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Step2_LateralTitulo {
            get {
                return ResourceManager.GetString("Tutorial_Step2_LateralTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Step2_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Step2_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Step2_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Step2_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Step3_Descricao {
            get {
                return ResourceManager.GetString("Tutorial_Step3_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Step3_Dica1 {
            get {
                return ResourceManager.GetString("Tutorial_Step3_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Step3_Dica2 {
            get {
                return ResourceManager.GetString("Tutorial_Step3_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Step3_Dica3 {
            get {
                return ResourceManager.GetString("Tutorial_Step3_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Step3_LateralTitulo {
            get {
                return ResourceManager.GetString("Tutorial_Step3_LateralTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Step3_Nota {
            get {
                return ResourceManager.GetString("Tutorial_Step3_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Step3_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Step3_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_Subtitulo {
            get {
                return ResourceManager.GetString("Tutorial_Subtitulo", resourceCulture);
            }
        }

        public static string Tutorial_SubtituloPrincipal {
            get {
                return ResourceManager.GetString("Tutorial_SubtituloPrincipal", resourceCulture);
            }
        }

        public static string Tutorial_Titulo {
            get {
                return ResourceManager.GetString("Tutorial_Titulo", resourceCulture);
            }
        }

        public static string Tutorial_TituloJanela {
            get {
                return ResourceManager.GetString("Tutorial_TituloJanela", resourceCulture);
            }
        }

        public static string Tutorial_TituloPrincipal {
            get {
                return ResourceManager.GetString("Tutorial_TituloPrincipal", resourceCulture);
            }
        }

        public static string Tutorial_Vantagens {
            get {
                return ResourceManager.GetString("Tutorial_Vantagens", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_Descricao
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_Descricao", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_Dica1
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_Dica1", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_Dica2
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_Dica2", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_Dica3
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_Dica3", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_Nota
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_Nota", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_TabelaTitulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_TabelaTitulo", resourceCulture);
            }
        }

        public static string Tutorial_Vendas_Titulo
        {
            get
            {
                return ResourceManager.GetString("Tutorial_Vendas_Titulo", resourceCulture);
            }
        }

        public static string Txt_a {
            get {
                return ResourceManager.GetString("Txt_a", resourceCulture);
            }
        }

        public static string Txt_Antecipado {
            get {
                return ResourceManager.GetString("Txt_Antecipado", resourceCulture);
            }
        }

        public static string Txt_Btn_ExportarExcel_Relatorios
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_ExportarExcel_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Btn_Gerir_Despesas_Fixas
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_Gerir_Despesas_Fixas", resourceCulture);
            }
        }

        public static string Txt_Btn_Gerir_Recebimentos_Fixos
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_Gerir_Recebimentos_Fixos", resourceCulture);
            }
        }

        public static string Txt_Btn_MovimentosFiltrados_Cartao {
            get {
                return ResourceManager.GetString("Txt_Btn_MovimentosFiltrados_Cartao", resourceCulture);
            }
        }

        public static string Txt_Btn_Nova_Despesa {
            get {
                return ResourceManager.GetString("Txt_Btn_Nova_Despesa", resourceCulture);
            }
        }

        public static string Txt_Btn_Nova_divida {
            get {
                return ResourceManager.GetString("Txt_Btn_Nova_divida", resourceCulture);
            }
        }

        public static string Txt_Btn_Nova_Venda
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_Nova_Venda", resourceCulture);
            }
        }

        public static string Txt_Btn_Novo_Objetivo
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_Novo_Objetivo", resourceCulture);
            }
        }

        public static string Txt_Btn_Novo_Planeamento
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_Novo_Planeamento", resourceCulture);
            }
        }

        public static string Txt_Btn_Novo_Recebimento {
            get {
                return ResourceManager.GetString("Txt_Btn_Novo_Recebimento", resourceCulture);
            }
        }

        public static string Txt_Btn_Ver_Movimentos_Recentes {
            get {
                return ResourceManager.GetString("Txt_Btn_Ver_Movimentos_Recentes", resourceCulture);
            }
        }

        public static string Txt_Btn_VerExtrato_Relatorios
        {
            get
            {
                return ResourceManager.GetString("Txt_Btn_VerExtrato_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Card_ApenasAutomatico_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_ApenasAutomatico_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_ApenasFixos_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_ApenasFixos_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_BadgeEstado_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_BadgeEstado_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_CartaoAssociado_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_CartaoAssociado_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_ComparacaoParcial_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_ComparacaoParcial_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Despesas_Mes {
            get {
                return ResourceManager.GetString("Txt_Card_Despesas_Mes", resourceCulture);
            }
        }

        public static string Txt_Card_Detalhes_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Detalhes_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Diferenca_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Diferenca_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Dividas_Aberto {
            get {
                return ResourceManager.GetString("Txt_Card_Dividas_Aberto", resourceCulture);
            }
        }

        public static string Txt_Card_Entradas_Cartao {
            get {
                return ResourceManager.GetString("Txt_Card_Entradas_Cartao", resourceCulture);
            }
        }

        public static string Txt_Card_EstadoConsiderado_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_EstadoConsiderado_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_FaltaObjetivo_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_FaltaObjetivo_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Card_Gasto_Relatorios
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Gasto_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Card_IgnorarSemCartao_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_IgnorarSemCartao_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Lista_Total_DividasAtivas
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Lista_Total_DividasAtivas", resourceCulture);
            }
        }

        public static string Txt_Card_Lista_Total_DividasLiquidadas
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Lista_Total_DividasLiquidadas", resourceCulture);
            }
        }

        public static string Txt_Card_Lista_Total_EmAberto {
            get {
                return ResourceManager.GetString("Txt_Card_Lista_Total_EmAberto", resourceCulture);
            }
        }

        public static string Txt_Card_Lista_Total_EmAtraso
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Lista_Total_EmAtraso", resourceCulture);
            }
        }

        public static string Txt_Card_Lista_Total_Liquidadas {
            get {
                return ResourceManager.GetString("Txt_Card_Lista_Total_Liquidadas", resourceCulture);
            }
        }

        public static string Txt_Card_Lista_Total_PagoPrestacoes
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Lista_Total_PagoPrestacoes", resourceCulture);
            }
        }

        public static string Txt_Card_MetodoPrevisto_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_MetodoPrevisto_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Num_Despesa_Pendentes {
            get {
                return ResourceManager.GetString("Txt_Card_Num_Despesa_Pendentes", resourceCulture);
            }
        }

        public static string Txt_Card_Num_Recebido_Pendentes {
            get {
                return ResourceManager.GetString("Txt_Card_Num_Recebido_Pendentes", resourceCulture);
            }
        }

        public static string Txt_Card_Objetivo_Progress_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Objetivo_Progress_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Card_ObjetivoCiclo_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_ObjetivoCiclo_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Card_ObjetivoMensal_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_ObjetivoMensal_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Card_ObjetivoTaxa_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_ObjetivoTaxa_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Card_Observacao_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Observacao_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Pagamentos_Efetuados {
            get {
                return ResourceManager.GetString("Txt_Card_Pagamentos_Efetuados", resourceCulture);
            }
        }

        public static string Txt_Card_Pagamentos_Pendentes {
            get {
                return ResourceManager.GetString("Txt_Card_Pagamentos_Pendentes", resourceCulture);
            }
        }

        public static string Txt_Card_Pendentes_Relatorios {
            get {
                return ResourceManager.GetString("Txt_Card_Pendentes_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Card_Por_Receber {
            get {
                return ResourceManager.GetString("Txt_Card_Por_Receber", resourceCulture);
            }
        }

        public static string Txt_Card_PorReceber_Relatorios
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_PorReceber_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Card_PrevistoMensal_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_PrevistoMensal_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_RealPeriodo_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_RealPeriodo_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Recebido_Relatorios {
            get {
                return ResourceManager.GetString("Txt_Card_Recebido_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Card_Recebimentos {
            get {
                return ResourceManager.GetString("Txt_Card_Recebimentos", resourceCulture);
            }
        }

        public static string Txt_Card_Saidas_Cartao {
            get {
                return ResourceManager.GetString("Txt_Card_Saidas_Cartao", resourceCulture);
            }
        }

        public static string Txt_Card_Saldo_Atual {
            get {
                return ResourceManager.GetString("Txt_Card_Saldo_Atual", resourceCulture);
            }
        }

        public static string Txt_Card_Saldo_Cartao {
            get {
                return ResourceManager.GetString("Txt_Card_Saldo_Cartao", resourceCulture);
            }
        }

        public static string Txt_Card_Saldo_Relatorios {
            get {
                return ResourceManager.GetString("Txt_Card_Saldo_Relatorios", resourceCulture);
            }
        }

        public static string Txt_Card_TextoDescricao_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_TextoDescricao_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_TipoObjetivo_Planeamentos
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_TipoObjetivo_Planeamentos", resourceCulture);
            }
        }

        public static string Txt_Card_Total_Despesa {
            get {
                return ResourceManager.GetString("Txt_Card_Total_Despesa", resourceCulture);
            }
        }

        public static string Txt_Card_Total_Pagamentos_Pendentes {
            get {
                return ResourceManager.GetString("Txt_Card_Total_Pagamentos_Pendentes", resourceCulture);
            }
        }

        public static string Txt_Card_Total_Pendentes {
            get {
                return ResourceManager.GetString("Txt_Card_Total_Pendentes", resourceCulture);
            }
        }

        public static string Txt_Card_Total_Recebido {
            get {
                return ResourceManager.GetString("Txt_Card_Total_Recebido", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_Concluidas
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_Concluidas", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_Custo
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_Custo", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_Lucro
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_Lucro", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_Pendentes
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_Pendentes", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_PendentesQuantidade
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_PendentesQuantidade", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_Pessoais
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_Pessoais", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_PorReceber
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_PorReceber", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_Recebido
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_Recebido", resourceCulture);
            }
        }

        public static string Txt_Card_Vendas_ValorPendente
        {
            get
            {
                return ResourceManager.GetString("Txt_Card_Vendas_ValorPendente", resourceCulture);
            }
        }

        public static string Txt_Comparacao_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Comparacao_Poupanca", resourceCulture);
            }
        }

        public static string Txt_EstadoObjeto_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_EstadoObjeto_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Evolution_Poupanca
        {
            get
            {
                return ResourceManager.GetString("Txt_Evolution_Poupanca", resourceCulture);
            }
        }

        public static string Txt_Falta {
            get {
                return ResourceManager.GetString("Txt_Falta", resourceCulture);
            }
        }

        public static string Txt_Info_Backup_Restauro {
            get {
                return ResourceManager.GetString("Txt_Info_Backup_Restauro", resourceCulture);
            }
        }

        public static string Txt_Lista_Despesas {
            get {
                return ResourceManager.GetString("Txt_Lista_Despesas", resourceCulture);
            }
        }

        public static string Txt_Lista_Recebimentos {
            get {
                return ResourceManager.GetString("Txt_Lista_Recebimentos", resourceCulture);
            }
        }

        public static string Txt_Lucro_Total_Vendas {
            get {
                return ResourceManager.GetString("Txt_Lucro_Total_Vendas", resourceCulture);
            }
        }

        public static string Txt_Missing_Dividas {
            get {
                return ResourceManager.GetString("Txt_Missing_Dividas", resourceCulture);
            }
        }

        public static string Txt_Nenhuma {
            get {
                return ResourceManager.GetString("Txt_Nenhuma", resourceCulture);
            }
        }
    }
}
