namespace GestaoFinanceira.Resources {
    public partial class Traducao {

        public static string Geral_Abrir {
            get {
                return ResourceManager.GetString("Geral_Abrir", resourceCulture);
            }
        }

        public static string Geral_Calcular {
            get {
                return ResourceManager.GetString("Geral_Calcular", resourceCulture);
            }
        }

        public static string Geral_Cancelar {
            get {
                return ResourceManager.GetString("Geral_Cancelar", resourceCulture);
            }
        }

        public static string Geral_Confirmar {
            get {
                return ResourceManager.GetString("Geral_Confirmar", resourceCulture);
            }
        }

        public static string Geral_Desfazer {
            get {
                return ResourceManager.GetString("Geral_Desfazer", resourceCulture);
            }
        }

        public static string Geral_Dispensar {
            get {
                return ResourceManager.GetString("Geral_Dispensar", resourceCulture);
            }
        }

        public static string Geral_Eliminar {
            get {
                return ResourceManager.GetString("Geral_Eliminar", resourceCulture);
            }
        }

        public static string Geral_Erro {
            get {
                return ResourceManager.GetString("Geral_Erro", resourceCulture);
            }
        }

        public static string Geral_Escolher {
            get {
                return ResourceManager.GetString("Geral_Escolher", resourceCulture);
            }
        }

        public static string Geral_Fechar {
            get {
                return ResourceManager.GetString("Geral_Fechar", resourceCulture);
            }
        }

        public static string Geral_Guardar {
            get {
                return ResourceManager.GetString("Geral_Guardar", resourceCulture);
            }
        }

        public static string Geral_GuardarAlteracoes {
            get {
                return ResourceManager.GetString("Geral_GuardarAlteracoes", resourceCulture);
            }
        }

        public static string Geral_Limpar {
            get {
                return ResourceManager.GetString("Geral_Limpar", resourceCulture);
            }
        }

        public static string Geral_N_Pendentes {
            get {
                return ResourceManager.GetString("Geral_N_Pendentes", resourceCulture);
            }
        }

        public static string Geral_Observacoes {
            get {
                return ResourceManager.GetString("Geral_Observacoes", resourceCulture);
            }
        }

        public static string Geral_ObservacoesOpcional {
            get {
                return ResourceManager.GetString("Geral_ObservacoesOpcional", resourceCulture);
            }
        }

        public static string Geral_PorDefinir {
            get {
                return ResourceManager.GetString("Geral_PorDefinir", resourceCulture);
            }
        }

        public static string Geral_PreVisualizacao {
            get {
                return ResourceManager.GetString("Geral_PreVisualizacao", resourceCulture);
            }
        }

        public static string Geral_ReferenciaOpcional {
            get {
                return ResourceManager.GetString("Geral_ReferenciaOpcional", resourceCulture);
            }
        }

        public static string Geral_Remover {
            get {
                return ResourceManager.GetString("Geral_Remover", resourceCulture);
            }
        }

        public static string Geral_Selecionar {
            get {
                return ResourceManager.GetString("Geral_Selecionar", resourceCulture);
            }
        }

        public static string Geral_Todos {
            get {
                return ResourceManager.GetString("Geral_Todos", resourceCulture);
            }
        }

        public static string Geral_Validacao {
            get {
                return ResourceManager.GetString("Geral_Validacao", resourceCulture);
            }
        }

        public static string Geral_Ver {
            get {
                return ResourceManager.GetString("Geral_Ver", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_AbaixoConfigurado_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_AbaixoConfigurado_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_AbaixoConfigurado_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_AbaixoConfigurado_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_AcimaConfigurado_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_AcimaConfigurado_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_AcimaConfigurado_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_AcimaConfigurado_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_CapitalDivida_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_CapitalDivida_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_CapitalDivida_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_CapitalDivida_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_ComprovativosFalta_Plural {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_ComprovativosFalta_Plural", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_ComprovativosFalta_Singular {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_ComprovativosFalta_Singular", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_ComprovativosFalta_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_ComprovativosFalta_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_ImiConsiderado_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_ImiConsiderado_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_ImiConsiderado_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_ImiConsiderado_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_PagamentosPendentes_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_PagamentosPendentes_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_PagamentosPendentes_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_PagamentosPendentes_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_SemMovimentos_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_SemMovimentos_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_SemMovimentos_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_SemMovimentos_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_TaxaElevada_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_TaxaElevada_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_TaxaElevada_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_TaxaElevada_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_TudoControlado_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_TudoControlado_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alerta_TudoControlado_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alerta_TudoControlado_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Alertas_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Alertas_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Alertas_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Alertas_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Btn_Configurar {
            get {
                return ResourceManager.GetString("Habitacao_Btn_Configurar", resourceCulture);
            }
        }

        public static string Habitacao_Comprovativos_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Comprovativos_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Comprovativos_Erro_DespesaNaoIdentificada {
            get {
                return ResourceManager.GetString("Habitacao_Comprovativos_Erro_DespesaNaoIdentificada", resourceCulture);
            }
        }

        public static string Habitacao_Comprovativos_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Comprovativos_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Comprovativos_TituloMensagem {
            get {
                return ResourceManager.GetString("Habitacao_Comprovativos_TituloMensagem", resourceCulture);
            }
        }

        public static string Habitacao_CustoCiclo_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_CustoCiclo_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_CustoMedio_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_CustoMedio_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_CustoMedio_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_CustoMedio_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Distribuicao_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Distribuicao_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Distribuicao_RendaConfigurada {
            get {
                return ResourceManager.GetString("Habitacao_Distribuicao_RendaConfigurada", resourceCulture);
            }
        }

        public static string Habitacao_Distribuicao_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Distribuicao_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_EmFalta_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_EmFalta_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_EmFalta_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_EmFalta_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Estado_SemDadosSuficientes {
            get {
                return ResourceManager.GetString("Habitacao_Estado_SemDadosSuficientes", resourceCulture);
            }
        }

        public static string Habitacao_Historico_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Historico_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_SemDados {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_SemDados", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_UmAno {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_UmAno", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_UmAnoUmMes {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_UmAnoUmMes", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_UmAnoVariosMeses {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_UmAnoVariosMeses", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_UmMes {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_UmMes", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_VariosAnos {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_VariosAnos", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_VariosAnosUmMes {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_VariosAnosUmMes", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_VariosAnosVariosMeses {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_VariosAnosVariosMeses", resourceCulture);
            }
        }

        public static string Habitacao_Historico_TempoResidencia_VariosMeses {
            get {
                return ResourceManager.GetString("Habitacao_Historico_TempoResidencia_VariosMeses", resourceCulture);
            }
        }

        public static string Habitacao_Historico_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Historico_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Historico_UmMovimento {
            get {
                return ResourceManager.GetString("Habitacao_Historico_UmMovimento", resourceCulture);
            }
        }

        public static string Habitacao_Historico_VariosMovimentos {
            get {
                return ResourceManager.GetString("Habitacao_Historico_VariosMovimentos", resourceCulture);
            }
        }

        public static string Habitacao_Icone_Casa {
            get {
                return ResourceManager.GetString("Habitacao_Icone_Casa", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Anexo {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Anexo", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Categoria {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Categoria", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Data {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Data", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Estado {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Estado", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Metodo {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Metodo", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Tipo {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Tipo", resourceCulture);
            }
        }

        public static string Habitacao_Movimentos_Valor {
            get {
                return ResourceManager.GetString("Habitacao_Movimentos_Valor", resourceCulture);
            }
        }

        public static string Habitacao_NumeroAlertas_Plural {
            get {
                return ResourceManager.GetString("Habitacao_NumeroAlertas_Plural", resourceCulture);
            }
        }

        public static string Habitacao_NumeroAlertas_Singular {
            get {
                return ResourceManager.GetString("Habitacao_NumeroAlertas_Singular", resourceCulture);
            }
        }

        public static string Habitacao_NumeroAlertas_Zero {
            get {
                return ResourceManager.GetString("Habitacao_NumeroAlertas_Zero", resourceCulture);
            }
        }

        public static string Habitacao_PesoOrcamento_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_PesoOrcamento_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_ProximoPagamento_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_ProximoPagamento_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_ProximoPagamento_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_ProximoPagamento_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_ProximosPagamentos_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_ProximosPagamentos_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_ProximosPagamentos_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_ProximosPagamentos_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Resumo_AcimaConfigurado {
            get {
                return ResourceManager.GetString("Habitacao_Resumo_AcimaConfigurado", resourceCulture);
            }
        }

        public static string Habitacao_Resumo_CoincideConfigurado {
            get {
                return ResourceManager.GetString("Habitacao_Resumo_CoincideConfigurado", resourceCulture);
            }
        }

        public static string Habitacao_Resumo_Config_Completo {
            get {
                return ResourceManager.GetString("Habitacao_Resumo_Config_Completo", resourceCulture);
            }
        }

        public static string Habitacao_Resumo_FaltaConfigurado {
            get {
                return ResourceManager.GetString("Habitacao_Resumo_FaltaConfigurado", resourceCulture);
            }
        }

        public static string Habitacao_Resumo_ModoAutomatico {
            get {
                return ResourceManager.GetString("Habitacao_Resumo_ModoAutomatico", resourceCulture);
            }
        }

        public static string Habitacao_Resumo_SemCustoMensal {
            get {
                return ResourceManager.GetString("Habitacao_Resumo_SemCustoMensal", resourceCulture);
            }
        }

        public static string Habitacao_SemCiclo_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SemCiclo_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SemCiclo_Resumo {
            get {
                return ResourceManager.GetString("Habitacao_SemCiclo_Resumo", resourceCulture);
            }
        }

        public static string Habitacao_SemCiclo_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SemCiclo_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SemDados_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SemDados_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SemDados_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SemDados_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SemPagamentosPrevistos {
            get {
                return ResourceManager.GetString("Habitacao_SemPagamentosPrevistos", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_BoaMargem_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_BoaMargem_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_BoaMargem_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_BoaMargem_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_Configurar_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_Configurar_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_Configurar_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_Configurar_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_DescricaoInicial {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_DescricaoInicial", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_HabitacaoConfigurada_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_HabitacaoConfigurada_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_HabitacaoConfigurada_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_HabitacaoConfigurada_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_PagamentosPendentes_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_PagamentosPendentes_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_PagamentosPendentes_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_PagamentosPendentes_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_TaxaElevada_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_TaxaElevada_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_TaxaElevada_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_TaxaElevada_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestao_TituloInicial {
            get {
                return ResourceManager.GetString("Habitacao_Sugestao_TituloInicial", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_BoaGestao_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_BoaGestao_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_BoaGestao_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_BoaGestao_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Comprovativos_Descricao_Um {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Comprovativos_Descricao_Um", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Comprovativos_Descricao_Varios {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Comprovativos_Descricao_Varios", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Comprovativos_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Comprovativos_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Controlada_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Controlada_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Controlada_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Controlada_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Pendentes_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Pendentes_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_Pendentes_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_Pendentes_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_ResumoComMovimentos {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_ResumoComMovimentos", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_SemMovimentos_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_SemMovimentos_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_SemMovimentos_Resumo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_SemMovimentos_Resumo", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_SemMovimentos_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_SemMovimentos_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_TaxaAlta_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_TaxaAlta_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_SugestaoAuto_TaxaAlta_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_SugestaoAuto_TaxaAlta_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestoes_Inteligentes_Subtitulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestoes_Inteligentes_Subtitulo", resourceCulture);
            }
        }

        public static string Habitacao_Sugestoes_Inteligentes_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Sugestoes_Inteligentes_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_Descricao {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_Descricao", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_Estado_Atencao {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_Estado_Atencao", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_Estado_Confortavel {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_Estado_Confortavel", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_Estado_Elevada {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_Estado_Elevada", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_Estado_SemDados {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_Estado_SemDados", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_ReferenciaDescricao {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_ReferenciaDescricao", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_ReferenciaTitulo {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_ReferenciaTitulo", resourceCulture);
            }
        }

        public static string Habitacao_TaxaEsforco_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_TaxaEsforco_Titulo", resourceCulture);
            }
        }

        public static string Habitacao_Tipo_CasaArrendada {
            get {
                return ResourceManager.GetString("Habitacao_Tipo_CasaArrendada", resourceCulture);
            }
        }

        public static string Habitacao_Tipo_CasaComprada {
            get {
                return ResourceManager.GetString("Habitacao_Tipo_CasaComprada", resourceCulture);
            }
        }

        public static string Habitacao_Tipo_ModoAutomatico {
            get {
                return ResourceManager.GetString("Habitacao_Tipo_ModoAutomatico", resourceCulture);
            }
        }

        public static string Habitacao_Tipo_SituacaoMista {
            get {
                return ResourceManager.GetString("Habitacao_Tipo_SituacaoMista", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Condominio {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Condominio", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_IMI {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_IMI", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Manutencao {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Manutencao", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Outros {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Outros", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Prestacao {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Prestacao", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Renda {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Renda", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Seguro {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Seguro", resourceCulture);
            }
        }

        public static string Habitacao_TipoCusto_Servicos {
            get {
                return ResourceManager.GetString("Habitacao_TipoCusto_Servicos", resourceCulture);
            }
        }

        public static string Habitacao_TipoValor_PagamentoMensal {
            get {
                return ResourceManager.GetString("Habitacao_TipoValor_PagamentoMensal", resourceCulture);
            }
        }

        public static string Habitacao_TipoValor_PagamentoPrincipal {
            get {
                return ResourceManager.GetString("Habitacao_TipoValor_PagamentoPrincipal", resourceCulture);
            }
        }

        public static string Habitacao_TipoValor_Prestacao {
            get {
                return ResourceManager.GetString("Habitacao_TipoValor_Prestacao", resourceCulture);
            }
        }

        public static string Habitacao_TipoValor_Renda {
            get {
                return ResourceManager.GetString("Habitacao_TipoValor_Renda", resourceCulture);
            }
        }

        public static string Habitacao_TotalMovimentos_Plural {
            get {
                return ResourceManager.GetString("Habitacao_TotalMovimentos_Plural", resourceCulture);
            }
        }

        public static string Habitacao_TotalMovimentos_Singular {
            get {
                return ResourceManager.GetString("Habitacao_TotalMovimentos_Singular", resourceCulture);
            }
        }

        public static string Habitacao_TotalMovimentos_Zero {
            get {
                return ResourceManager.GetString("Habitacao_TotalMovimentos_Zero", resourceCulture);
            }
        }

        public static string Habitacao_Txt_Subtitulo {
            get {
                return ResourceManager.GetString("Habitacao_Txt_Subtitulo", resourceCulture);
            }
        }

        public static string Habitacao_Txt_Tag_Despesas {
            get {
                return ResourceManager.GetString("Habitacao_Txt_Tag_Despesas", resourceCulture);
            }
        }

        public static string Habitacao_Txt_Tag_ModoAutomatico {
            get {
                return ResourceManager.GetString("Habitacao_Txt_Tag_ModoAutomatico", resourceCulture);
            }
        }

        public static string Habitacao_Txt_Titulo {
            get {
                return ResourceManager.GetString("Habitacao_Txt_Titulo", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Arrendada_Ajuda {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Arrendada_Ajuda", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Arrendada_Entidade {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Arrendada_Entidade", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Arrendada_Valor {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Arrendada_Valor", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Automatica_Ajuda {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Automatica_Ajuda", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Automatica_Entidade {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Automatica_Entidade", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Automatica_Valor {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Automatica_Valor", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_BadgeAvancada {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_BadgeAvancada", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_CapitalDivida {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CapitalDivida", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_CartoesDescricao {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CartoesDescricao", resourceCulture);
            }
        }
    }
}
