namespace GestaoFinanceira.Resources {
    public partial class Traducao {

        public static string Planeamento_Label_MediaMovimento {
            get {
                return ResourceManager.GetString("Planeamento_Label_MediaMovimento", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_MediaMovimento_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_MediaMovimento_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_MovimentosContabilizados {
            get {
                return ResourceManager.GetString("Planeamento_Label_MovimentosContabilizados", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_MovimentosContabilizados_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_MovimentosContabilizados_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_PercentagemUsada {
            get {
                return ResourceManager.GetString("Planeamento_Label_PercentagemUsada", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_PercentagemUsada_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_PercentagemUsada_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_PrevisaoMensal {
            get {
                return ResourceManager.GetString("Planeamento_Label_PrevisaoMensal", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_PrevisaoMensal_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_PrevisaoMensal_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_ProgressoOrcamento {
            get {
                return ResourceManager.GetString("Planeamento_Label_ProgressoOrcamento", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_ProjecaoFimCiclo {
            get {
                return ResourceManager.GetString("Planeamento_Label_ProjecaoFimCiclo", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_ProjecaoFimCiclo_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_ProjecaoFimCiclo_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_RealPeriodo {
            get {
                return ResourceManager.GetString("Planeamento_Label_RealPeriodo", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_RealPeriodo_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_RealPeriodo_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_LimiteMensal {
            get {
                return ResourceManager.GetString("Planeamento_LimiteMensal", resourceCulture);
            }
        }
        
        public static string Planeamento_MetodoPreferido {
            get {
                return ResourceManager.GetString("Planeamento_MetodoPreferido", resourceCulture);
            }
        }
        
        public static string Planeamento_MovimentosCalculo_Plural {
            get {
                return ResourceManager.GetString("Planeamento_MovimentosCalculo_Plural", resourceCulture);
            }
        }
        
        public static string Planeamento_MovimentosCalculo_Singular {
            get {
                return ResourceManager.GetString("Planeamento_MovimentosCalculo_Singular", resourceCulture);
            }
        }
        
        public static string Planeamento_MovimentosEncontrados {
            get {
                return ResourceManager.GetString("Planeamento_MovimentosEncontrados", resourceCulture);
            }
        }
        
        public static string Planeamento_Nome {
            get {
                return ResourceManager.GetString("Planeamento_Nome", resourceCulture);
            }
        }
        
        public static string Planeamento_ObjetivoFinanceiro {
            get {
                return ResourceManager.GetString("Planeamento_ObjetivoFinanceiro", resourceCulture);
            }
        }
        
        public static string Planeamento_Observacoes {
            get {
                return ResourceManager.GetString("Planeamento_Observacoes", resourceCulture);
            }
        }
        
        public static string Planeamento_PeriodoCiclo {
            get {
                return ResourceManager.GetString("Planeamento_PeriodoCiclo", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewApenasAutomaticos {
            get {
                return ResourceManager.GetString("Planeamento_PreviewApenasAutomaticos", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewApenasFixos {
            get {
                return ResourceManager.GetString("Planeamento_PreviewApenasFixos", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewCartao {
            get {
                return ResourceManager.GetString("Planeamento_PreviewCartao", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewCategoria {
            get {
                return ResourceManager.GetString("Planeamento_PreviewCategoria", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewComparacaoParcial {
            get {
                return ResourceManager.GetString("Planeamento_PreviewComparacaoParcial", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewDescricao {
            get {
                return ResourceManager.GetString("Planeamento_PreviewDescricao", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewEstado {
            get {
                return ResourceManager.GetString("Planeamento_PreviewEstado", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewEstePlaneamento {
            get {
                return ResourceManager.GetString("Planeamento_PreviewEstePlaneamento", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewIgnorarSemCartao {
            get {
                return ResourceManager.GetString("Planeamento_PreviewIgnorarSemCartao", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewLimiteMaximo {
            get {
                return ResourceManager.GetString("Planeamento_PreviewLimiteMaximo", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewMetodo {
            get {
                return ResourceManager.GetString("Planeamento_PreviewMetodo", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewObjetivoMinimo {
            get {
                return ResourceManager.GetString("Planeamento_PreviewObjetivoMinimo", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewResumoBase {
            get {
                return ResourceManager.GetString("Planeamento_PreviewResumoBase", resourceCulture);
            }
        }
        
        public static string Planeamento_PreviewValorEsperado {
            get {
                return ResourceManager.GetString("Planeamento_PreviewValorEsperado", resourceCulture);
            }
        }
        
        public static string Planeamento_RegrasSimples {
            get {
                return ResourceManager.GetString("Planeamento_RegrasSimples", resourceCulture);
            }
        }
        
        public static string Planeamento_ResumoMovimentos_Inicial {
            get {
                return ResourceManager.GetString("Planeamento_ResumoMovimentos_Inicial", resourceCulture);
            }
        }
        
        public static string Planeamento_ResumoProgresso {
            get {
                return ResourceManager.GetString("Planeamento_ResumoProgresso", resourceCulture);
            }
        }
        
        public static string Planeamento_SemMovimentos {
            get {
                return ResourceManager.GetString("Planeamento_SemMovimentos", resourceCulture);
            }
        }
        
        public static string Planeamento_SubtituloDetalhe {
            get {
                return ResourceManager.GetString("Planeamento_SubtituloDetalhe", resourceCulture);
            }
        }
        
        public static string Planeamento_TextoDescricao {
            get {
                return ResourceManager.GetString("Planeamento_TextoDescricao", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo {
            get {
                return ResourceManager.GetString("Planeamento_Tipo", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Alimentacao {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Alimentacao", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Combustivel {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Combustivel", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Despesa {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Despesa", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_OrcamentoMensal {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_OrcamentoMensal", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Outro {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Outro", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Poupanca {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Poupanca", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Recebimento {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Recebimento", resourceCulture);
            }
        }
        
        public static string Planeamento_Tipo_Subscricoes {
            get {
                return ResourceManager.GetString("Planeamento_Tipo_Subscricoes", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoMovimento {
            get {
                return ResourceManager.GetString("Planeamento_TipoMovimento", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoMovimento_Ambos {
            get {
                return ResourceManager.GetString("Planeamento_TipoMovimento_Ambos", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoObjetivo {
            get {
                return ResourceManager.GetString("Planeamento_TipoObjetivo", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoObjetivo_LimiteMaximo {
            get {
                return ResourceManager.GetString("Planeamento_TipoObjetivo_LimiteMaximo", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoObjetivo_ObjetivoMinimo {
            get {
                return ResourceManager.GetString("Planeamento_TipoObjetivo_ObjetivoMinimo", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoObjetivo_ValorEsperado {
            get {
                return ResourceManager.GetString("Planeamento_TipoObjetivo_ValorEsperado", resourceCulture);
            }
        }
        
        public static string Planeamento_TipoObjetivo_ValorPrevisto {
            get {
                return ResourceManager.GetString("Planeamento_TipoObjetivo_ValorPrevisto", resourceCulture);
            }
        }
        
        public static string Planeamento_TituloCriar {
            get {
                return ResourceManager.GetString("Planeamento_TituloCriar", resourceCulture);
            }
        }
        
        public static string Planeamento_TituloDetalhe {
            get {
                return ResourceManager.GetString("Planeamento_TituloDetalhe", resourceCulture);
            }
        }
        
        public static string Planeamento_TituloEditar {
            get {
                return ResourceManager.GetString("Planeamento_TituloEditar", resourceCulture);
            }
        }
        
        public static string Planeamento_Tooltip_Editar {
            get {
                return ResourceManager.GetString("Planeamento_Tooltip_Editar", resourceCulture);
            }
        }
        
        public static string Planeamento_Tooltip_Eliminar {
            get {
                return ResourceManager.GetString("Planeamento_Tooltip_Eliminar", resourceCulture);
            }
        }
        
        public static string Planeamento_ValorPrevistoMensal {
            get {
                return ResourceManager.GetString("Planeamento_ValorPrevistoMensal", resourceCulture);
            }
        }
        
        public static string Poupanca_BaseDisponivel {
            get {
                return ResourceManager.GetString("Poupanca_BaseDisponivel", resourceCulture);
            }
        }
        
        public static string Poupanca_Btn_NovoObjetivo {
            get {
                return ResourceManager.GetString("Poupanca_Btn_NovoObjetivo", resourceCulture);
            }
        }
        
        public static string Poupanca_Card_FaltaObjetivo {
            get {
                return ResourceManager.GetString("Poupanca_Card_FaltaObjetivo", resourceCulture);
            }
        }
        
        public static string Poupanca_Card_ObjetivoMensal {
            get {
                return ResourceManager.GetString("Poupanca_Card_ObjetivoMensal", resourceCulture);
            }
        }
        
        public static string Poupanca_Card_PoupadoCiclo {
            get {
                return ResourceManager.GetString("Poupanca_Card_PoupadoCiclo", resourceCulture);
            }
        }
        
        public static string Poupanca_Card_TaxaPoupanca {
            get {
                return ResourceManager.GetString("Poupanca_Card_TaxaPoupanca", resourceCulture);
            }
        }
        
        public static string Poupanca_CicloTerminaHoje {
            get {
                return ResourceManager.GetString("Poupanca_CicloTerminaHoje", resourceCulture);
            }
        }
        
        public static string Poupanca_ComparacaoIgual {
            get {
                return ResourceManager.GetString("Poupanca_ComparacaoIgual", resourceCulture);
            }
        }
        
        public static string Poupanca_ComparacaoInferior {
            get {
                return ResourceManager.GetString("Poupanca_ComparacaoInferior", resourceCulture);
            }
        }
        
        public static string Poupanca_ComparacaoMelhor {
            get {
                return ResourceManager.GetString("Poupanca_ComparacaoMelhor", resourceCulture);
            }
        }
        
        public static string Poupanca_ComparacaoPior {
            get {
                return ResourceManager.GetString("Poupanca_ComparacaoPior", resourceCulture);
            }
        }
        
        public static string Poupanca_ComparacaoSuperior {
            get {
                return ResourceManager.GetString("Poupanca_ComparacaoSuperior", resourceCulture);
            }
        }
        
        public static string Poupanca_DefinirObjetivoDescricao {
            get {
                return ResourceManager.GetString("Poupanca_DefinirObjetivoDescricao", resourceCulture);
            }
        }
        
        public static string Poupanca_Estado {
            get {
                return ResourceManager.GetString("Poupanca_Estado", resourceCulture);
            }
        }
        
        public static string Poupanca_Estado_EmProgresso {
            get {
                return ResourceManager.GetString("Poupanca_Estado_EmProgresso", resourceCulture);
            }
        }
        
        public static string Poupanca_Estado_ObjetivoAtingido {
            get {
                return ResourceManager.GetString("Poupanca_Estado_ObjetivoAtingido", resourceCulture);
            }
        }
        
        public static string Poupanca_Estado_SemObjetivo {
            get {
                return ResourceManager.GetString("Poupanca_Estado_SemObjetivo", resourceCulture);
            }
        }
        
        public static string Poupanca_EvolucaoCiclo {
            get {
                return ResourceManager.GetString("Poupanca_EvolucaoCiclo", resourceCulture);
            }
        }
        
        public static string Poupanca_FaltaReservar {
            get {
                return ResourceManager.GetString("Poupanca_FaltaReservar", resourceCulture);
            }
        }
        
        public static string Poupanca_MediaDiariaNecessaria {
            get {
                return ResourceManager.GetString("Poupanca_MediaDiariaNecessaria", resourceCulture);
            }
        }
        
        public static string Poupanca_MediaDiariaObjetivoAtingido {
            get {
                return ResourceManager.GetString("Poupanca_MediaDiariaObjetivoAtingido", resourceCulture);
            }
        }
        
        public static string Poupanca_ObjetivoDefinido {
            get {
                return ResourceManager.GetString("Poupanca_ObjetivoDefinido", resourceCulture);
            }
        }
        
        public static string Poupanca_ObjetivoReservado {
            get {
                return ResourceManager.GetString("Poupanca_ObjetivoReservado", resourceCulture);
            }
        }
        
        public static string Poupanca_ObjetivosIndividuais {
            get {
                return ResourceManager.GetString("Poupanca_ObjetivosIndividuais", resourceCulture);
            }
        }
        
        public static string Poupanca_ProgressoObjetivo {
            get {
                return ResourceManager.GetString("Poupanca_ProgressoObjetivo", resourceCulture);
            }
        }
        
        public static string Poupanca_ReservadoAteAgora {
            get {
                return ResourceManager.GetString("Poupanca_ReservadoAteAgora", resourceCulture);
            }
        }
        
        public static string Poupanca_ResultadoCiclo {
            get {
                return ResourceManager.GetString("Poupanca_ResultadoCiclo", resourceCulture);
            }
        }
        
        public static string Poupanca_ResumoEmCurso {
            get {
                return ResourceManager.GetString("Poupanca_ResumoEmCurso", resourceCulture);
            }
        }
        
        public static string Poupanca_ResumoObjetivoAtingido {
            get {
                return ResourceManager.GetString("Poupanca_ResumoObjetivoAtingido", resourceCulture);
            }
        }
        
        public static string Poupanca_SemDadosComparacao {
            get {
                return ResourceManager.GetString("Poupanca_SemDadosComparacao", resourceCulture);
            }
        }
        
        public static string Poupanca_SemObjetivo {
            get {
                return ResourceManager.GetString("Poupanca_SemObjetivo", resourceCulture);
            }
        }
        
        public static string Poupanca_Titulo {
            get {
                return ResourceManager.GetString("Poupanca_Titulo", resourceCulture);
            }
        }
        
        public static string Prioridade_Alta {
            get {
                return ResourceManager.GetString("Prioridade_Alta", resourceCulture);
            }
        }
        
        public static string Prioridade_Baixa {
            get {
                return ResourceManager.GetString("Prioridade_Baixa", resourceCulture);
            }
        }
        
        public static string Prioridade_Media {
            get {
                return ResourceManager.GetString("Prioridade_Media", resourceCulture);
            }
        }
        
        public static string Recebimento_Descricao_AntecipadoEm {
            get {
                return ResourceManager.GetString("Recebimento_Descricao_AntecipadoEm", resourceCulture);
            }
        }
        
        public static string Recebimento_Janela_Titulo {
            get {
                return ResourceManager.GetString("Recebimento_Janela_Titulo", resourceCulture);
            }
        }
        
        public static string Recebimento_Label_Tipo {
            get {
                return ResourceManager.GetString("Recebimento_Label_Tipo", resourceCulture);
            }
        }
        
        public static string Recebimento_Subtitulo_Novo {
            get {
                return ResourceManager.GetString("Recebimento_Subtitulo_Novo", resourceCulture);
            }
        }
        
        public static string Recebimento_Titulo_Novo {
            get {
                return ResourceManager.GetString("Recebimento_Titulo_Novo", resourceCulture);
            }
        }
        
        public static string RecebimentoFixo_SubtituloEditar {
            get {
                return ResourceManager.GetString("RecebimentoFixo_SubtituloEditar", resourceCulture);
            }
        }
        
        public static string RecebimentoFixo_SubtituloProgramar {
            get {
                return ResourceManager.GetString("RecebimentoFixo_SubtituloProgramar", resourceCulture);
            }
        }
        
        public static string RecebimentoFixo_TituloEditar {
            get {
                return ResourceManager.GetString("RecebimentoFixo_TituloEditar", resourceCulture);
            }
        }
        
        public static string RecebimentoFixo_TituloProgramar {
            get {
                return ResourceManager.GetString("RecebimentoFixo_TituloProgramar", resourceCulture);
            }
        }
        
        public static string RecebimentosFixos_Lista_Descricao {
            get {
                return ResourceManager.GetString("RecebimentosFixos_Lista_Descricao", resourceCulture);
            }
        }
        
        public static string RecebimentosFixos_Lista_Titulo {
            get {
                return ResourceManager.GetString("RecebimentosFixos_Lista_Titulo", resourceCulture);
            }
        }
        
        public static string RecebimentosFixos_Resumo_AtivoPlural {
            get {
                return ResourceManager.GetString("RecebimentosFixos_Resumo_AtivoPlural", resourceCulture);
            }
        }
        
        public static string RecebimentosFixos_Resumo_AtivoSingular {
            get {
                return ResourceManager.GetString("RecebimentosFixos_Resumo_AtivoSingular", resourceCulture);
            }
        }
        
        public static string RecebimentosFixos_Subtitulo {
            get {
                return ResourceManager.GetString("RecebimentosFixos_Subtitulo", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_AvisoContaAntiga {
            get {
                return ResourceManager.GetString("RecuperarPassword_AvisoContaAntiga", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_BtnAlterar {
            get {
                return ResourceManager.GetString("RecuperarPassword_BtnAlterar", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_ConfirmarNovaPassword {
            get {
                return ResourceManager.GetString("RecuperarPassword_ConfirmarNovaPassword", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_ConfirmarPin {
            get {
                return ResourceManager.GetString("RecuperarPassword_ConfirmarPin", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_ContaSemPin {
            get {
                return ResourceManager.GetString("RecuperarPassword_ContaSemPin", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_CriarPin {
            get {
                return ResourceManager.GetString("RecuperarPassword_CriarPin", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_Email {
            get {
                return ResourceManager.GetString("RecuperarPassword_Email", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_EmailNaoExiste {
            get {
                return ResourceManager.GetString("RecuperarPassword_EmailNaoExiste", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_EmailValidoObrigatorio {
            get {
                return ResourceManager.GetString("RecuperarPassword_EmailValidoObrigatorio", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_MensagemContaRecuperada {
            get {
                return ResourceManager.GetString("RecuperarPassword_MensagemContaRecuperada", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_MensagemSucesso {
            get {
                return ResourceManager.GetString("RecuperarPassword_MensagemSucesso", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_NovaPassword {
            get {
                return ResourceManager.GetString("RecuperarPassword_NovaPassword", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_Pin {
            get {
                return ResourceManager.GetString("RecuperarPassword_Pin", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_Subtitulo {
            get {
                return ResourceManager.GetString("RecuperarPassword_Subtitulo", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_SubtituloAuto {
            get {
                return ResourceManager.GetString("RecuperarPassword_SubtituloAuto", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_Titulo {
            get {
                return ResourceManager.GetString("RecuperarPassword_Titulo", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_TituloContaRecuperada {
            get {
                return ResourceManager.GetString("RecuperarPassword_TituloContaRecuperada", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_TituloJanela {
            get {
                return ResourceManager.GetString("RecuperarPassword_TituloJanela", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_TituloSucesso {
            get {
                return ResourceManager.GetString("RecuperarPassword_TituloSucesso", resourceCulture);
            }
        }
        
        public static string RecuperarPassword_VoltarLogin {
            get {
                return ResourceManager.GetString("RecuperarPassword_VoltarLogin", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Comprovativo {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Comprovativo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Condominio {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Condominio", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_DespesaPendente {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_DespesaPendente", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Divida {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Divida", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Habitacao {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Habitacao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_PagamentoParcial {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_PagamentoParcial", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Poupanca {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Poupanca", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Seguro {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Seguro", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Badge_Viatura {
            get {
                return ResourceManager.GetString("Responsabilidades_Badge_Viatura", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Btn_Atualizar {
            get {
                return ResourceManager.GetString("Responsabilidades_Btn_Atualizar", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Btn_Posso_Comprar_Isto {
            get {
                return ResourceManager.GetString("Responsabilidades_Btn_Posso_Comprar_Isto", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Btn_PossoComprarIsto {
            get {
                return ResourceManager.GetString("Responsabilidades_Btn_PossoComprarIsto", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Comprovativo_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Comprovativo_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Comprovativo_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Comprovativo_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_ConfirmadaNesteCiclo {
            get {
                return ResourceManager.GetString("Responsabilidades_ConfirmadaNesteCiclo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_ConfirmadasResumo_Inicial {
            get {
                return ResourceManager.GetString("Responsabilidades_ConfirmadasResumo_Inicial", resourceCulture);
            }
        }
        
        public static string Responsabilidades_ConfirmadasResumo_Plural {
            get {
                return ResourceManager.GetString("Responsabilidades_ConfirmadasResumo_Plural", resourceCulture);
            }
        }
        
        public static string Responsabilidades_ConfirmadasResumo_Singular {
            get {
                return ResourceManager.GetString("Responsabilidades_ConfirmadasResumo_Singular", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Confirmar_Mensagem {
            get {
                return ResourceManager.GetString("Responsabilidades_Confirmar_Mensagem", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Confirmar_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Confirmar_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_Ativas {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_Ativas", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_Badge_Plural {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_Badge_Plural", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_Badge_Singular {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_Badge_Singular", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_HojeOuVencidas {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_HojeOuVencidas", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_ResumoInicial {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_ResumoInicial", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_Semana {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_Semana", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_SemPendentes {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_SemPendentes", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Dashboard_ValorAssociado {
            get {
                return ResourceManager.GetString("Responsabilidades_Dashboard_ValorAssociado", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DataTitulo_DataLimite {
            get {
                return ResourceManager.GetString("Responsabilidades_DataTitulo_DataLimite", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DataTitulo_Documento {
            get {
                return ResourceManager.GetString("Responsabilidades_DataTitulo_Documento", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DataTitulo_ProximaRevisao {
            get {
                return ResourceManager.GetString("Responsabilidades_DataTitulo_ProximaRevisao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DataTitulo_ProximoPagamento {
            get {
                return ResourceManager.GetString("Responsabilidades_DataTitulo_ProximoPagamento", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DataTitulo_ReservaMensal {
            get {
                return ResourceManager.GetString("Responsabilidades_DataTitulo_ReservaMensal", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DataTitulo_Validade {
            get {
                return ResourceManager.GetString("Responsabilidades_DataTitulo_Validade", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DescricaoPainel {
            get {
                return ResourceManager.GetString("Responsabilidades_DescricaoPainel", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DesfazerConfirmacao_Mensagem {
            get {
                return ResourceManager.GetString("Responsabilidades_DesfazerConfirmacao_Mensagem", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DesfazerConfirmacao_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_DesfazerConfirmacao_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DespesaParcial_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_DespesaParcial_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DespesaParcial_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_DespesaParcial_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DespesaPendente_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_DespesaPendente_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DespesaPendente_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_DespesaPendente_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DispensarComprovativo_Mensagem {
            get {
                return ResourceManager.GetString("Responsabilidades_DispensarComprovativo_Mensagem", resourceCulture);
            }
        }
        
        public static string Responsabilidades_DispensarComprovativo_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_DispensarComprovativo_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Divida_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Divida_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Divida_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Divida_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Estado_AReservar {
            get {
                return ResourceManager.GetString("Responsabilidades_Estado_AReservar", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Estado_ARever {
            get {
                return ResourceManager.GetString("Responsabilidades_Estado_ARever", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Estado_EmProgresso {
            get {
                return ResourceManager.GetString("Responsabilidades_Estado_EmProgresso", resourceCulture);
            }
        }
    }
}
