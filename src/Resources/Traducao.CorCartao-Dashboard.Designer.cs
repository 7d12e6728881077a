namespace GestaoFinanceira.Resources {
    /// <summary>
    ///   Uma classe de recurso fortemente tipada, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    public partial class Traducao {
        
        public static string CorCartao_Bordo {
            get {
                return ResourceManager.GetString("CorCartao_Bordo", resourceCulture);
            }
        }
        
        public static string CorCartao_Grafite {
            get {
                return ResourceManager.GetString("CorCartao_Grafite", resourceCulture);
            }
        }
        
        public static string CorCartao_Indigo {
            get {
                return ResourceManager.GetString("CorCartao_Indigo", resourceCulture);
            }
        }
        
        public static string CorCartao_OlivaEscuro {
            get {
                return ResourceManager.GetString("CorCartao_OlivaEscuro", resourceCulture);
            }
        }
        
        public static string CorCartao_PretoCarbono {
            get {
                return ResourceManager.GetString("CorCartao_PretoCarbono", resourceCulture);
            }
        }
        
        public static string CorCartao_RoxoVibrante {
            get {
                return ResourceManager.GetString("CorCartao_RoxoVibrante", resourceCulture);
            }
        }
        
        public static string CorCartao_TerracotaEscuro {
            get {
                return ResourceManager.GetString("CorCartao_TerracotaEscuro", resourceCulture);
            }
        }
        
        public static string CorCartao_VerdePetroleo {
            get {
                return ResourceManager.GetString("CorCartao_VerdePetroleo", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_CartaoCredito_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_CartaoCredito_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_CartaoCredito_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_CartaoCredito_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_DividaAVencer_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_DividaAVencer_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_DividaAVencer_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_DividaAVencer_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_ObjetivoAtingido_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_ObjetivoAtingido_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_ObjetivoAtingido_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_ObjetivoAtingido_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_PagamentosPendentes_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_PagamentosPendentes_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_PagamentosPendentes_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_PagamentosPendentes_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_PorReceber_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_PorReceber_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Alerta_PorReceber_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Alerta_PorReceber_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Alertas_SemAlertas {
            get {
                return ResourceManager.GetString("Dashboard_Alertas_SemAlertas", resourceCulture);
            }
        }
        
        public static string Dashboard_Alertas_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Alertas_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_ComecamHoje_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_ComecamHoje_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_ComecamHoje_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_ComecamHoje_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_DescricaoPadrao {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_DescricaoPadrao", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_DiaParaFerias {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_DiaParaFerias", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_DiaRestante {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_DiaRestante", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_DiasParaFerias {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_DiasParaFerias", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_DiasRestantes {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_DiasRestantes", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_EmCurso_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_EmCurso_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_EmCurso_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_EmCurso_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_Hoje {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_Hoje", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_Inicio {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_Inicio", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_Proximas_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_Proximas_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Ferias_Proximas_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Ferias_Proximas_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_GastoVsRecebido {
            get {
                return ResourceManager.GetString("Dashboard_GastoVsRecebido", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_BadgePlural {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_BadgePlural", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_BadgeSingular {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_BadgeSingular", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_EmPagamento {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_EmPagamento", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_Falta {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_Falta", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_PagarRestante {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_PagarRestante", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_Pago {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_Pago", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_ResumoPlural {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_ResumoPlural", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_ResumoSingular {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_ResumoSingular", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_RodapePlural {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_RodapePlural", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_RodapeSingular {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_RodapeSingular", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_Total {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_Total", resourceCulture);
            }
        }
        
        public static string Dashboard_Parciais_VerDetalhes {
            get {
                return ResourceManager.GetString("Dashboard_Parciais_VerDetalhes", resourceCulture);
            }
        }
        
        public static string Dashboard_Proximos_Divida_Categoria {
            get {
                return ResourceManager.GetString("Dashboard_Proximos_Divida_Categoria", resourceCulture);
            }
        }
        
        public static string Dashboard_Proximos_Divida_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Proximos_Divida_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Proximos_Divida_Tipo {
            get {
                return ResourceManager.GetString("Dashboard_Proximos_Divida_Tipo", resourceCulture);
            }
        }
        
        public static string Dashboard_ProximosMovimentos_Periodo {
            get {
                return ResourceManager.GetString("Dashboard_ProximosMovimentos_Periodo", resourceCulture);
            }
        }
        
        public static string Dashboard_ProximosMovimentos_Subtitulo {
            get {
                return ResourceManager.GetString("Dashboard_ProximosMovimentos_Subtitulo", resourceCulture);
            }
        }
        
        public static string Dashboard_ProximosMovimentos_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_ProximosMovimentos_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Resultado {
            get {
                return ResourceManager.GetString("Dashboard_Resultado", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_CategoriaMaior {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_CategoriaMaior", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_CategoriaPrincipal {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_CategoriaPrincipal", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_CategoriaValor {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_CategoriaValor", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Estado_Atencao {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Estado_Atencao", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Estado_Critico {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Estado_Critico", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Estado_Saudavel {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Estado_Saudavel", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GastasteMais {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GastasteMais", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GraficoGasto {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GraficoGasto", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GraficoPoupanca {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GraficoPoupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GraficoRecebido {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GraficoRecebido", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GraficoResultado {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GraficoResultado", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GraficoSubtitulo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GraficoSubtitulo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_GraficoTitulo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_GraficoTitulo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Gastaste {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Gastaste", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Negativos {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Negativos", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Parte1 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Parte1", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Parte2 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Parte2", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Parte3_Negativo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Parte3_Negativo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Parte3_Positivo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Parte3_Positivo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Parte4_Negativo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Parte4_Negativo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Parte4_Positivo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Parte4_Positivo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Positivos {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Positivos", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_Recebeste {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_Recebeste", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_SaldoInicialParte1 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_SaldoInicialParte1", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha1_TerminasteCom {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha1_TerminasteCom", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha2_Categoria {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha2_Categoria", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha2_Parte1 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha2_Parte1", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha3_Parte1 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha3_Parte1", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha3_Taxa {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha3_Taxa", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha4_Parte1 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha4_Parte1", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha4_Parte2 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha4_Parte2", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Linha4_Parte3 {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Linha4_Parte3", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Poupanca {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Poupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_PoupancaCalculada {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_PoupancaCalculada", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_PrincipalNegativo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_PrincipalNegativo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_PrincipalPositivo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_PrincipalPositivo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_PrincipalZero {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_PrincipalZero", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_SemDespesas {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_SemDespesas", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_SemRecebimentos {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_SemRecebimentos", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TagCategoria {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TagCategoria", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TagEstado {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TagEstado", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TagPoupanca {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TagPoupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TaxaBaixa {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TaxaBaixa", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TaxaBoa {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TaxaBoa", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TaxaMuitoBoa {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TaxaMuitoBoa", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TaxaPositiva {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TaxaPositiva", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TaxaRazoavel {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TaxaRazoavel", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoGastaste {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoGastaste", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoMaiorCategoria {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoMaiorCategoria", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoNegativos {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoNegativos", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoPositivos {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoPositivos", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoRecebeste {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoRecebeste", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoSaldoZero {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoSaldoZero", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoTaxaPoupanca {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoTaxaPoupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_TextoTerminasteCom {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_TextoTerminasteCom", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoCiclo_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoCiclo_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_CentroGasto {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_CentroGasto", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_Gasto {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_Gasto", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_PercentagemAcimaRecebido {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_PercentagemAcimaRecebido", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_PercentagemRecebido {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_PercentagemRecebido", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_Poupanca {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_Poupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_Subtitulo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_Subtitulo", resourceCulture);
            }
        }
        
        public static string Dashboard_ResumoGrafico_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_ResumoGrafico_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Descricao_Atencao {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Descricao_Atencao", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Descricao_Bom {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Descricao_Bom", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Descricao_Critico {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Descricao_Critico", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Descricao_Estavel {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Descricao_Estavel", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheCartaoAlimentacao {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheCartaoAlimentacao", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheCartaoBancario {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheCartaoBancario", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheCartaoCredito {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheCartaoCredito", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheGasto {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheGasto", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheGastoNesteCiclo {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheGastoNesteCiclo", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalhePoupanca {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalhePoupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalhePoupancaNesteCiclo {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalhePoupancaNesteCiclo", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheRecebido {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheRecebido", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheRecebidoNesteCiclo {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheRecebidoNesteCiclo", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_DetalheSaldoAnterior {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_DetalheSaldoAnterior", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Estado_Atencao {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Estado_Atencao", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Estado_Bom {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Estado_Bom", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Estado_Critico {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Estado_Critico", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Estado_Estavel {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Estado_Estavel", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_LabelGasto {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_LabelGasto", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_LabelPoupanca {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_LabelPoupanca", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_LabelResultado {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_LabelResultado", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_RecebimentoAntecipado {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_RecebimentoAntecipado", resourceCulture);
            }
        }
        
        public static string Dashboard_SaudeFinanceira_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_SaudeFinanceira_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_BadgePlural {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_BadgePlural", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_BadgeSingular {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_BadgeSingular", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Estavel_Badge {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Estavel_Badge", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Estavel_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Estavel_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Estavel_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Estavel_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_MaiorCategoria_Badge {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_MaiorCategoria_Badge", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_MaiorCategoria_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_MaiorCategoria_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_MaiorCategoria_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_MaiorCategoria_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Parciais_BadgePlural {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Parciais_BadgePlural", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Parciais_BadgeSingular {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Parciais_BadgeSingular", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Parciais_DescricaoPlural {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Parciais_DescricaoPlural", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Parciais_DescricaoSingular {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Parciais_DescricaoSingular", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Parciais_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Parciais_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Pendentes_Badge {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Pendentes_Badge", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Pendentes_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Pendentes_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_Pendentes_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Pendentes_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_SaldoPositivo_Badge {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_SaldoPositivo_Badge", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_SaldoPositivo_Descricao {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_SaldoPositivo_Descricao", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_SaldoPositivo_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_SaldoPositivo_Titulo", resourceCulture);
            }
        }
        
        public static string Dashboard_Sugestoes_SubtituloPlural {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_SubtituloPlural", resourceCulture);
            }
        }
    }
}
