namespace GestaoFinanceira.Resources {
    public partial class Traducao {
        
        public static string ViaturaDocumentos_Campo_Observacoes {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Campo_Observacoes", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Campo_TipoDocumento {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Campo_TipoDocumento", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Campo_Titulo {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Campo_Titulo", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Campo_Validade {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Campo_Validade", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Campo_Valor {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Campo_Valor", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Coluna_Acoes {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Coluna_Acoes", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Coluna_Data {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Coluna_Data", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Coluna_Documento {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Coluna_Documento", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Coluna_Tipo {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Coluna_Tipo", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Coluna_Validade {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Coluna_Validade", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Coluna_Valor {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Coluna_Valor", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_LabelDocumentos {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_LabelDocumentos", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Lista_Descricao {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Lista_Descricao", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Lista_Titulo {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Lista_Titulo", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_ResumoSemDetalhes {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_ResumoSemDetalhes", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Rodape_DocumentosCarregados {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Rodape_DocumentosCarregados", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Rodape_SemDocumentos {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Rodape_SemDocumentos", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_SemDocumentos_Descricao {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_SemDocumentos_Descricao", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_SemDocumentos_Titulo {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_SemDocumentos_Titulo", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_TituloJanela {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_TituloJanela", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_TituloJanelaComNome {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_TituloJanelaComNome", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_TituloPrincipal {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_TituloPrincipal", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Total_UmDocumento {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Total_UmDocumento", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Total_VariosDocumentos {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Total_VariosDocumentos", resourceCulture);
            }
        }
        
        public static string ViaturaDocumentos_Total_ZeroDocumentos {
            get {
                return ResourceManager.GetString("ViaturaDocumentos_Total_ZeroDocumentos", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Erro_GuardarTitulo {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Erro_GuardarTitulo", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Erro_GuardarViatura {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Erro_GuardarViatura", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_CapitalEmDivida {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_CapitalEmDivida", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_CartaoObrigatorio {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_CartaoObrigatorio", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_CombustivelMensalPrevisto {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_CombustivelMensalPrevisto", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_DiaPagamento {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_DiaPagamento", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_IdentificacaoObrigatoria {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_IdentificacaoObrigatoria", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_InspecaoAnual {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_InspecaoAnual", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_IucAnual {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_IucAnual", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_ManutencaoMensalPrevista {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_ManutencaoMensalPrevista", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_SeguroAnual {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_SeguroAnual", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_ValorCompra {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_ValorCompra", resourceCulture);
            }
        }
        
        public static string ViaturaFormulario_Validacao_ValorMensal {
            get {
                return ResourceManager.GetString("ViaturaFormulario_Validacao_ValorMensal", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_Badge {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_Badge", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_DocumentoHoje_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_DocumentoHoje_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_DocumentoHoje_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_DocumentoHoje_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_DocumentoProximo_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_DocumentoProximo_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_DocumentoProximo_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_DocumentoProximo_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_DocumentoVencido_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_DocumentoVencido_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_DocumentoVencido_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_DocumentoVencido_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_InspecaoSemValor_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_InspecaoSemValor_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_InspecaoSemValor_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_InspecaoSemValor_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_IucSemValor_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_IucSemValor_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_IucSemValor_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_IucSemValor_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_SeguroSemValor_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_SeguroSemValor_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_SeguroSemValor_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_SeguroSemValor_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_SemAlertas {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_SemAlertas", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_Total_Um {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_Total_Um", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_Total_Varios {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_Total_Varios", resourceCulture);
            }
        }
        
        public static string Viaturas_Alertas_Total_Zero {
            get {
                return ResourceManager.GetString("Viaturas_Alertas_Total_Zero", resourceCulture);
            }
        }
        
        public static string Viaturas_Ativas_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Ativas_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Ativas_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Ativas_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Btn_Desativar {
            get {
                return ResourceManager.GetString("Viaturas_Btn_Desativar", resourceCulture);
            }
        }
        
        public static string Viaturas_Btn_Documentos {
            get {
                return ResourceManager.GetString("Viaturas_Btn_Documentos", resourceCulture);
            }
        }
        
        public static string Viaturas_Btn_Editar {
            get {
                return ResourceManager.GetString("Viaturas_Btn_Editar", resourceCulture);
            }
        }
        
        public static string Viaturas_Btn_Nova {
            get {
                return ResourceManager.GetString("Viaturas_Btn_Nova", resourceCulture);
            }
        }
        
        public static string Viaturas_Btn_Nova_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Btn_Nova_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_CapitalDivida_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_CapitalDivida_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_CapitalDivida_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_CapitalDivida_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_CustoAnual_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_CustoAnual_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_CustoAnual_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_CustoAnual_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_CustoMensal_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_CustoMensal_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_CustoMensal_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_CustoMensal_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Desativar_Confirmacao {
            get {
                return ResourceManager.GetString("Viaturas_Desativar_Confirmacao", resourceCulture);
            }
        }
        
        public static string Viaturas_Desativar_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Desativar_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_ContratoCredito {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_ContratoCredito", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Dua {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Dua", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Garantia {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Garantia", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Inspecao {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Inspecao", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Iuc {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Iuc", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Manutencao {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Manutencao", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Outro {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Outro", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Pneus {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Pneus", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Revisao {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Revisao", resourceCulture);
            }
        }
        
        public static string Viaturas_Documento_Tipo_Seguro {
            get {
                return ResourceManager.GetString("Viaturas_Documento_Tipo_Seguro", resourceCulture);
            }
        }
        
        public static string Viaturas_EncargosAnuais_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_EncargosAnuais_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_EncargosAnuais_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_EncargosAnuais_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_EstadoDocumental_DocumentosVencidos {
            get {
                return ResourceManager.GetString("Viaturas_EstadoDocumental_DocumentosVencidos", resourceCulture);
            }
        }
        
        public static string Viaturas_EstadoDocumental_EssencialOk {
            get {
                return ResourceManager.GetString("Viaturas_EstadoDocumental_EssencialOk", resourceCulture);
            }
        }
        
        public static string Viaturas_EstadoDocumental_Incompleta {
            get {
                return ResourceManager.GetString("Viaturas_EstadoDocumental_Incompleta", resourceCulture);
            }
        }
        
        public static string Viaturas_EstadoDocumental_SemDocumentos {
            get {
                return ResourceManager.GetString("Viaturas_EstadoDocumental_SemDocumentos", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_CustoAnualEstimado {
            get {
                return ResourceManager.GetString("Viaturas_Lista_CustoAnualEstimado", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_CustoMensalReserva {
            get {
                return ResourceManager.GetString("Viaturas_Lista_CustoMensalReserva", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Lista_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Lista_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_UmaViatura {
            get {
                return ResourceManager.GetString("Viaturas_Lista_UmaViatura", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_UmDocumento {
            get {
                return ResourceManager.GetString("Viaturas_Lista_UmDocumento", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_VariasViaturas {
            get {
                return ResourceManager.GetString("Viaturas_Lista_VariasViaturas", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_VariosDocumentos {
            get {
                return ResourceManager.GetString("Viaturas_Lista_VariosDocumentos", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_VaziaDescricao {
            get {
                return ResourceManager.GetString("Viaturas_Lista_VaziaDescricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_VaziaTitulo {
            get {
                return ResourceManager.GetString("Viaturas_Lista_VaziaTitulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Lista_ZeroViaturas {
            get {
                return ResourceManager.GetString("Viaturas_Lista_ZeroViaturas", resourceCulture);
            }
        }
        
        public static string Viaturas_NomePadrao {
            get {
                return ResourceManager.GetString("Viaturas_NomePadrao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Estado_FaltamDias {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Estado_FaltamDias", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Estado_FaltaUmDia {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Estado_FaltaUmDia", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Estado_Hoje {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Estado_Hoje", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Estado_SemData {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Estado_SemData", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Estado_Vencido {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Estado_Vencido", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Contrato {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Contrato", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Documento {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Documento", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Garantia {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Garantia", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Inspecao {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Inspecao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Iuc {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Iuc", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Manutencao {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Manutencao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Mensalidade {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Mensalidade", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Obrigacao {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Obrigacao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_PagamentoMensal {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_PagamentoMensal", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Prestacao {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Prestacao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Revisao {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Revisao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Tipo_Seguro {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Tipo_Seguro", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacao_Valor {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacao_Valor", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacoes_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacoes_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacoes_SemObrigacoes {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacoes_SemObrigacoes", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacoes_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacoes_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Obrigacoes_Vazio {
            get {
                return ResourceManager.GetString("Viaturas_Obrigacoes_Vazio", resourceCulture);
            }
        }
        
        public static string Viaturas_ProximaObrigacao_ComData {
            get {
                return ResourceManager.GetString("Viaturas_ProximaObrigacao_ComData", resourceCulture);
            }
        }
        
        public static string Viaturas_ProximaObrigacao_SemDatas {
            get {
                return ResourceManager.GetString("Viaturas_ProximaObrigacao_SemDatas", resourceCulture);
            }
        }
        
        public static string Viaturas_ReservaMensal_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_ReservaMensal_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_ReservaMensal_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_ReservaMensal_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_ResumoAnual_CustoAnual_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_ResumoAnual_CustoAnual_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_ResumoAnual_CustoAnual_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_ResumoAnual_CustoAnual_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_ResumoAnual_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_ResumoAnual_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_ResumoAnual_ReservaMensal_Descricao {
            get {
                return ResourceManager.GetString("Viaturas_ResumoAnual_ReservaMensal_Descricao", resourceCulture);
            }
        }
        
        public static string Viaturas_ResumoAnual_ReservaMensal_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_ResumoAnual_ReservaMensal_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_ResumoAnual_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_ResumoAnual_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Subtitulo {
            get {
                return ResourceManager.GetString("Viaturas_Subtitulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Sugestao_DescricaoInicial {
            get {
                return ResourceManager.GetString("Viaturas_Sugestao_DescricaoInicial", resourceCulture);
            }
        }
        
        public static string Viaturas_Sugestao_SecaoDescricao {
            get {
                return ResourceManager.GetString("Viaturas_Sugestao_SecaoDescricao", resourceCulture);
            }
        }
        
        public static string Viaturas_Sugestao_SecaoTitulo {
            get {
                return ResourceManager.GetString("Viaturas_Sugestao_SecaoTitulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Sugestao_TituloInicial {
            get {
                return ResourceManager.GetString("Viaturas_Sugestao_TituloInicial", resourceCulture);
            }
        }
        
        public static string Viaturas_Tag_GestaoAutomovel {
            get {
                return ResourceManager.GetString("Viaturas_Tag_GestaoAutomovel", resourceCulture);
            }
        }
        
        public static string Viaturas_Tag_VariasViaturas {
            get {
                return ResourceManager.GetString("Viaturas_Tag_VariasViaturas", resourceCulture);
            }
        }
        
        public static string Viaturas_Titulo {
            get {
                return ResourceManager.GetString("Viaturas_Titulo", resourceCulture);
            }
        }
        
        public static string Viaturas_Total_Uma {
            get {
                return ResourceManager.GetString("Viaturas_Total_Uma", resourceCulture);
            }
        }
        
        public static string Viaturas_Total_Varias {
            get {
                return ResourceManager.GetString("Viaturas_Total_Varias", resourceCulture);
            }
        }
        
        public static string Word_Cancelar {
            get {
                return ResourceManager.GetString("Word_Cancelar", resourceCulture);
            }
        }
        
        public static string Word_Delete_Menu {
            get {
                return ResourceManager.GetString("Word_Delete_Menu", resourceCulture);
            }
        }
        
        public static string Word_Edit_Menu {
            get {
                return ResourceManager.GetString("Word_Edit_Menu", resourceCulture);
            }
        }
        
        public static string Word_Eliminar {
            get {
                return ResourceManager.GetString("Word_Eliminar", resourceCulture);
            }
        }
        
        public static string Word_Importar {
            get {
                return ResourceManager.GetString("Word_Importar", resourceCulture);
            }
        }
        
        public static string Word_Nao {
            get {
                return ResourceManager.GetString("Word_Nao", resourceCulture);
            }
        }
        
        public static string Word_Pago {
            get {
                return ResourceManager.GetString("Word_Pago", resourceCulture);
            }
        }
        
        public static string Word_Recebido {
            get {
                return ResourceManager.GetString("Word_Recebido", resourceCulture);
            }
        }
        
        public static string Word_Sim {
            get {
                return ResourceManager.GetString("Word_Sim", resourceCulture);
            }
        }
    }
}
