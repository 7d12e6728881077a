namespace GestaoFinanceira.Resources {
    public partial class Traducao {
        
        public static string Msg_EntidadeObrigatoria {
            get {
                return ResourceManager.GetString("Msg_EntidadeObrigatoria", resourceCulture);
            }
        }
        
        public static string Msg_ErroAnexarComprovativoPrestacao {
            get {
                return ResourceManager.GetString("Msg_ErroAnexarComprovativoPrestacao", resourceCulture);
            }
        }
        
        public static string Msg_ErroExportarPdf {
            get {
                return ResourceManager.GetString("Msg_ErroExportarPdf", resourceCulture);
            }
        }
        
        public static string Msg_ErroImprimir {
            get {
                return ResourceManager.GetString("Msg_ErroImprimir", resourceCulture);
            }
        }
        
        public static string Msg_FaturaNaoEncontrada {
            get {
                return ResourceManager.GetString("Msg_FaturaNaoEncontrada", resourceCulture);
            }
        }
        
        public static string Msg_GuardadoSucesso {
            get {
                return ResourceManager.GetString("Msg_GuardadoSucesso", resourceCulture);
            }
        }
        
        public static string Msg_ImportarBackupConfirmacao {
            get {
                return ResourceManager.GetString("Msg_ImportarBackupConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_IntroduzirNovoPinRecuperacao {
            get {
                return ResourceManager.GetString("Msg_IntroduzirNovoPinRecuperacao", resourceCulture);
            }
        }
        
        public static string Msg_IntroduzirPasswordAtual {
            get {
                return ResourceManager.GetString("Msg_IntroduzirPasswordAtual", resourceCulture);
            }
        }
        
        public static string Msg_LimiteMensalValido {
            get {
                return ResourceManager.GetString("Msg_LimiteMensalValido", resourceCulture);
            }
        }
        
        public static string Msg_NaoFoiPossivelPrepararImpressao {
            get {
                return ResourceManager.GetString("Msg_NaoFoiPossivelPrepararImpressao", resourceCulture);
            }
        }
        
        public static string Msg_NenhumPeriodoSelecionado {
            get {
                return ResourceManager.GetString("Msg_NenhumPeriodoSelecionado", resourceCulture);
            }
        }
        
        public static string Msg_NenhumUtilizadorAutenticado {
            get {
                return ResourceManager.GetString("Msg_NenhumUtilizadorAutenticado", resourceCulture);
            }
        }
        
        public static string Msg_NomeObjetivoObrigatorio {
            get {
                return ResourceManager.GetString("Msg_NomeObjetivoObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_NomeObrigatorio {
            get {
                return ResourceManager.GetString("Msg_NomeObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_NomePlaneamentoObrigatorio {
            get {
                return ResourceManager.GetString("Msg_NomePlaneamentoObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_NovoPinObrigatorio {
            get {
                return ResourceManager.GetString("Msg_NovoPinObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_NumeroCartaoValido {
            get {
                return ResourceManager.GetString("Msg_NumeroCartaoValido", resourceCulture);
            }
        }
        
        public static string Msg_ObjetivoAtingido_Poupanca {
            get {
                return ResourceManager.GetString("Msg_ObjetivoAtingido_Poupanca", resourceCulture);
            }
        }
        
        public static string Msg_ObjetivoNoBomCaminho_Poupanca {
            get {
                return ResourceManager.GetString("Msg_ObjetivoNoBomCaminho_Poupanca", resourceCulture);
            }
        }
        
        public static string Msg_ObjetivoPoupancaValido {
            get {
                return ResourceManager.GetString("Msg_ObjetivoPoupancaValido", resourceCulture);
            }
        }
        
        public static string Msg_OrigemObrigatoria {
            get {
                return ResourceManager.GetString("Msg_OrigemObrigatoria", resourceCulture);
            }
        }
        
        public static string Msg_PalavraPasse6Digitos {
            get {
                return ResourceManager.GetString("Msg_PalavraPasse6Digitos", resourceCulture);
            }
        }
        
        public static string Msg_PalavraPasseNaoCoincidem {
            get {
                return ResourceManager.GetString("Msg_PalavraPasseNaoCoincidem", resourceCulture);
            }
        }
        
        public static string Msg_PasswordAtualIncorreta {
            get {
                return ResourceManager.GetString("Msg_PasswordAtualIncorreta", resourceCulture);
            }
        }
        
        public static string Msg_PasswordAtualObrigatoria {
            get {
                return ResourceManager.GetString("Msg_PasswordAtualObrigatoria", resourceCulture);
            }
        }
        
        public static string Msg_PdfExportadoSucesso {
            get {
                return ResourceManager.GetString("Msg_PdfExportadoSucesso", resourceCulture);
            }
        }
        
        public static string Msg_PinEntre4E6Digitos {
            get {
                return ResourceManager.GetString("Msg_PinEntre4E6Digitos", resourceCulture);
            }
        }
        
        public static string Msg_PinNaoCoincidem {
            get {
                return ResourceManager.GetString("Msg_PinNaoCoincidem", resourceCulture);
            }
        }
        
        public static string Msg_PinRecuperacaoAlteradoSucesso {
            get {
                return ResourceManager.GetString("Msg_PinRecuperacaoAlteradoSucesso", resourceCulture);
            }
        }
        
        public static string Msg_PinsNaoCoincidem {
            get {
                return ResourceManager.GetString("Msg_PinsNaoCoincidem", resourceCulture);
            }
        }
        
        public static string Msg_PlafondCartaoCreditoValido {
            get {
                return ResourceManager.GetString("Msg_PlafondCartaoCreditoValido", resourceCulture);
            }
        }
        
        public static string Msg_PrecoVendaValido {
            get {
                return ResourceManager.GetString("Msg_PrecoVendaValido", resourceCulture);
            }
        }
        
        public static string Msg_RelatorioExcelExportadoSucesso {
            get {
                return ResourceManager.GetString("Msg_RelatorioExcelExportadoSucesso", resourceCulture);
            }
        }
        
        public static string Msg_RemoverComprovativoConfirmacao {
            get {
                return ResourceManager.GetString("Msg_RemoverComprovativoConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_ReporConfiguracaoInicialConfirmacao {
            get {
                return ResourceManager.GetString("Msg_ReporConfiguracaoInicialConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarCartaoAssociado {
            get {
                return ResourceManager.GetString("Msg_SelecionarCartaoAssociado", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarCartaoMBWay {
            get {
                return ResourceManager.GetString("Msg_SelecionarCartaoMBWay", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarCategoria {
            get {
                return ResourceManager.GetString("Msg_SelecionarCategoria", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarData {
            get {
                return ResourceManager.GetString("Msg_SelecionarData", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarDatasDivida {
            get {
                return ResourceManager.GetString("Msg_SelecionarDatasDivida", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarDataVenda {
            get {
                return ResourceManager.GetString("Msg_SelecionarDataVenda", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarDiaFechoCartaoCredito {
            get {
                return ResourceManager.GetString("Msg_SelecionarDiaFechoCartaoCredito", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarDiaMovimento {
            get {
                return ResourceManager.GetString("Msg_SelecionarDiaMovimento", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarDiaPagamentoCartaoCredito {
            get {
                return ResourceManager.GetString("Msg_SelecionarDiaPagamentoCartaoCredito", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarDiaPrestacao {
            get {
                return ResourceManager.GetString("Msg_SelecionarDiaPrestacao", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarEstado {
            get {
                return ResourceManager.GetString("Msg_SelecionarEstado", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarInicioCiclo {
            get {
                return ResourceManager.GetString("Msg_SelecionarInicioCiclo", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarMetodo {
            get {
                return ResourceManager.GetString("Msg_SelecionarMetodo", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarMoeda {
            get {
                return ResourceManager.GetString("Msg_SelecionarMoeda", resourceCulture);
            }
        }
        
        public static string Msg_SelecionarPais {
            get {
                return ResourceManager.GetString("Msg_SelecionarPais", resourceCulture);
            }
        }
        
        public static string Msg_SemMovimentosContabilizadosPlaneamento {
            get {
                return ResourceManager.GetString("Msg_SemMovimentosContabilizadosPlaneamento", resourceCulture);
            }
        }
        
        public static string Msg_SemMovimentosParaExportar {
            get {
                return ResourceManager.GetString("Msg_SemMovimentosParaExportar", resourceCulture);
            }
        }
        
        public static string Msg_SubtituloPlaneamento_Planeamento {
            get {
                return ResourceManager.GetString("Msg_SubtituloPlaneamento_Planeamento", resourceCulture);
            }
        }
        
        public static string Msg_TitularCartaoObrigatorio {
            get {
                return ResourceManager.GetString("Msg_TitularCartaoObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_TituloPlaneamento_Planeamento {
            get {
                return ResourceManager.GetString("Msg_TituloPlaneamento_Planeamento", resourceCulture);
            }
        }
        
        public static string Msg_ValorAtualValido {
            get {
                return ResourceManager.GetString("Msg_ValorAtualValido", resourceCulture);
            }
        }
        
        public static string Msg_ValorObjetivoValidoSuperiorZero {
            get {
                return ResourceManager.GetString("Msg_ValorObjetivoValidoSuperiorZero", resourceCulture);
            }
        }
        
        public static string Msg_ValorPagoSuperiorValorTotal {
            get {
                return ResourceManager.GetString("Msg_ValorPagoSuperiorValorTotal", resourceCulture);
            }
        }
        
        public static string Msg_ValorPagoValido {
            get {
                return ResourceManager.GetString("Msg_ValorPagoValido", resourceCulture);
            }
        }
        
        public static string Msg_ValorPrestacaoMensalValido {
            get {
                return ResourceManager.GetString("Msg_ValorPrestacaoMensalValido", resourceCulture);
            }
        }
        
        public static string Msg_ValorPrevistoMensalValido {
            get {
                return ResourceManager.GetString("Msg_ValorPrevistoMensalValido", resourceCulture);
            }
        }
        
        public static string Msg_ValorTotalValido {
            get {
                return ResourceManager.GetString("Msg_ValorTotalValido", resourceCulture);
            }
        }
        
        public static string Msg_ValorValidoSuperiorZero {
            get {
                return ResourceManager.GetString("Msg_ValorValidoSuperiorZero", resourceCulture);
            }
        }
        
        public static string Msg_VoltarPrestacaoDividaConfirmacao {
            get {
                return ResourceManager.GetString("Msg_VoltarPrestacaoDividaConfirmacao", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_DolarAmericano {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_DolarAmericano", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_DolarAustraliano {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_DolarAustraliano", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_DolarCanadiano {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_DolarCanadiano", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_EscudoCaboVerdiano {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_EscudoCaboVerdiano", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_Euro {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_Euro", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_FrancoSuico {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_FrancoSuico", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_IeneJapones {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_IeneJapones", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_KwanzaAngolano {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_KwanzaAngolano", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_LibraEsterlina {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_LibraEsterlina", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_MeticalMocambicano {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_MeticalMocambicano", resourceCulture);
            }
        }
        
        public static string Name_MoedasComboBox_RealBrasileiro {
            get {
                return ResourceManager.GetString("Name_MoedasComboBox_RealBrasileiro", resourceCulture);
            }
        }
        
        public static string NomeFicheiro_Relatorio {
            get {
                return ResourceManager.GetString("NomeFicheiro_Relatorio", resourceCulture);
            }
        }
        
        public static string NovoCartao_ApelidoCartao {
            get {
                return ResourceManager.GetString("NovoCartao_ApelidoCartao", resourceCulture);
            }
        }
        
        public static string NovoCartao_CorCartao {
            get {
                return ResourceManager.GetString("NovoCartao_CorCartao", resourceCulture);
            }
        }
        
        public static string NovoCartao_DadosCartaoCredito {
            get {
                return ResourceManager.GetString("NovoCartao_DadosCartaoCredito", resourceCulture);
            }
        }
        
        public static string NovoCartao_DiaFecho {
            get {
                return ResourceManager.GetString("NovoCartao_DiaFecho", resourceCulture);
            }
        }
        
        public static string NovoCartao_DiaPagamento {
            get {
                return ResourceManager.GetString("NovoCartao_DiaPagamento", resourceCulture);
            }
        }
        
        public static string NovoCartao_InfoPlafond {
            get {
                return ResourceManager.GetString("NovoCartao_InfoPlafond", resourceCulture);
            }
        }
        
        public static string NovoCartao_NomeTitular {
            get {
                return ResourceManager.GetString("NovoCartao_NomeTitular", resourceCulture);
            }
        }
        
        public static string NovoCartao_NumeroCartao {
            get {
                return ResourceManager.GetString("NovoCartao_NumeroCartao", resourceCulture);
            }
        }
        
        public static string NovoCartao_PlafondTotal {
            get {
                return ResourceManager.GetString("NovoCartao_PlafondTotal", resourceCulture);
            }
        }
        
        public static string NovoCartao_PreviewTitular {
            get {
                return ResourceManager.GetString("NovoCartao_PreviewTitular", resourceCulture);
            }
        }
        
        public static string NovoCartao_Rede {
            get {
                return ResourceManager.GetString("NovoCartao_Rede", resourceCulture);
            }
        }
        
        public static string NovoCartao_TextoSeguranca {
            get {
                return ResourceManager.GetString("NovoCartao_TextoSeguranca", resourceCulture);
            }
        }
        
        public static string NovoCartao_TipoCartao {
            get {
                return ResourceManager.GetString("NovoCartao_TipoCartao", resourceCulture);
            }
        }
        
        public static string NovoCartao_TituloAdicionar {
            get {
                return ResourceManager.GetString("NovoCartao_TituloAdicionar", resourceCulture);
            }
        }
        
        public static string NovoCartao_TituloJanela {
            get {
                return ResourceManager.GetString("NovoCartao_TituloJanela", resourceCulture);
            }
        }
        
        public static string NovoCartao_ValidadeAno {
            get {
                return ResourceManager.GetString("NovoCartao_ValidadeAno", resourceCulture);
            }
        }
        
        public static string NovoCartao_ValidadeMes {
            get {
                return ResourceManager.GetString("NovoCartao_ValidadeMes", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_Ativo {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_Ativo", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_Prazo {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_Prazo", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_SubtituloAdicionar {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_SubtituloAdicionar", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_SubtituloEditar {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_SubtituloEditar", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_TituloAdicionar {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_TituloAdicionar", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_TituloEditar {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_TituloEditar", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_ValorAtual {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_ValorAtual", resourceCulture);
            }
        }
        
        public static string ObjetivoPoupanca_ValorObjetivo {
            get {
                return ResourceManager.GetString("ObjetivoPoupanca_ValorObjetivo", resourceCulture);
            }
        }
        
        public static string Observacao_PagamentoCartaoCredito {
            get {
                return ResourceManager.GetString("Observacao_PagamentoCartaoCredito", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Detalhe_Mensagem {
            get {
                return ResourceManager.GetString("PagamentoParcial_Detalhe_Mensagem", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Detalhe_Titulo {
            get {
                return ResourceManager.GetString("PagamentoParcial_Detalhe_Titulo", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_DetalheCompleto_Mensagem {
            get {
                return ResourceManager.GetString("PagamentoParcial_DetalheCompleto_Mensagem", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Erro_ApenasPendentesOuParciais {
            get {
                return ResourceManager.GetString("PagamentoParcial_Erro_ApenasPendentesOuParciais", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Erro_DespesaNaoEncontrada {
            get {
                return ResourceManager.GetString("PagamentoParcial_Erro_DespesaNaoEncontrada", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_PagamentoConcluido_Titulo {
            get {
                return ResourceManager.GetString("PagamentoParcial_PagamentoConcluido_Titulo", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_PagarRestante_Confirmacao {
            get {
                return ResourceManager.GetString("PagamentoParcial_PagarRestante_Confirmacao", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_PagarRestante_Sucesso {
            get {
                return ResourceManager.GetString("PagamentoParcial_PagarRestante_Sucesso", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_PagarRestante_Titulo {
            get {
                return ResourceManager.GetString("PagamentoParcial_PagarRestante_Titulo", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Subtexto_PagoFalta {
            get {
                return ResourceManager.GetString("PagamentoParcial_Subtexto_PagoFalta", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Sucesso {
            get {
                return ResourceManager.GetString("PagamentoParcial_Sucesso", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Sucesso_Registado {
            get {
                return ResourceManager.GetString("PagamentoParcial_Sucesso_Registado", resourceCulture);
            }
        }
        
        public static string PagamentoParcial_Titulo {
            get {
                return ResourceManager.GetString("PagamentoParcial_Titulo", resourceCulture);
            }
        }
        
        public static string Pagina_BemVindo {
            get {
                return ResourceManager.GetString("Pagina_BemVindo", resourceCulture);
            }
        }
        
        public static string Pagina_Cartoes {
            get {
                return ResourceManager.GetString("Pagina_Cartoes", resourceCulture);
            }
        }
        
        public static string Pagina_Dashboard {
            get {
                return ResourceManager.GetString("Pagina_Dashboard", resourceCulture);
            }
        }
        
        public static string Pagina_Definicoes {
            get {
                return ResourceManager.GetString("Pagina_Definicoes", resourceCulture);
            }
        }
        
        public static string Pagina_Despesas {
            get {
                return ResourceManager.GetString("Pagina_Despesas", resourceCulture);
            }
        }
        
        public static string Pagina_Dividas {
            get {
                return ResourceManager.GetString("Pagina_Dividas", resourceCulture);
            }
        }
        
        public static string Pagina_Habitacao {
            get {
                return ResourceManager.GetString("Pagina_Habitacao", resourceCulture);
            }
        }
        
        public static string Pagina_Planeamento {
            get {
                return ResourceManager.GetString("Pagina_Planeamento", resourceCulture);
            }
        }
        
        public static string Pagina_Poupanca {
            get {
                return ResourceManager.GetString("Pagina_Poupanca", resourceCulture);
            }
        }
        
        public static string Pagina_Recebimentos {
            get {
                return ResourceManager.GetString("Pagina_Recebimentos", resourceCulture);
            }
        }
        
        public static string Pagina_Relatorios {
            get {
                return ResourceManager.GetString("Pagina_Relatorios", resourceCulture);
            }
        }
        
        public static string Pagina_Responsabilidades {
            get {
                return ResourceManager.GetString("Pagina_Responsabilidades", resourceCulture);
            }
        }
        
        public static string Pagina_Simuladores {
            get {
                return ResourceManager.GetString("Pagina_Simuladores", resourceCulture);
            }
        }
        
        public static string Pagina_Vendas {
            get {
                return ResourceManager.GetString("Pagina_Vendas", resourceCulture);
            }
        }
        
        public static string Pagina_Viaturas {
            get {
                return ResourceManager.GetString("Pagina_Viaturas", resourceCulture);
            }
        }
        
        public static string Periodicidade_Anual {
            get {
                return ResourceManager.GetString("Periodicidade_Anual", resourceCulture);
            }
        }
        
        public static string Periodicidade_Bimestral {
            get {
                return ResourceManager.GetString("Periodicidade_Bimestral", resourceCulture);
            }
        }
        
        public static string Periodicidade_Mensal {
            get {
                return ResourceManager.GetString("Periodicidade_Mensal", resourceCulture);
            }
        }
        
        public static string Periodicidade_Quinzenal {
            get {
                return ResourceManager.GetString("Periodicidade_Quinzenal", resourceCulture);
            }
        }
        
        public static string Periodicidade_Semanal {
            get {
                return ResourceManager.GetString("Periodicidade_Semanal", resourceCulture);
            }
        }
        
        public static string Periodicidade_Semestral {
            get {
                return ResourceManager.GetString("Periodicidade_Semestral", resourceCulture);
            }
        }
        
        public static string Periodicidade_Trimestral {
            get {
                return ResourceManager.GetString("Periodicidade_Trimestral", resourceCulture);
            }
        }
        
        public static string Planeamento_ApenasAutomaticos {
            get {
                return ResourceManager.GetString("Planeamento_ApenasAutomaticos", resourceCulture);
            }
        }
        
        public static string Planeamento_ApenasFixos {
            get {
                return ResourceManager.GetString("Planeamento_ApenasFixos", resourceCulture);
            }
        }
        
        public static string Planeamento_Ativo {
            get {
                return ResourceManager.GetString("Planeamento_Ativo", resourceCulture);
            }
        }
        
        public static string Planeamento_Btn_Novo {
            get {
                return ResourceManager.GetString("Planeamento_Btn_Novo", resourceCulture);
            }
        }
        
        public static string Planeamento_Btn_VerResumo {
            get {
                return ResourceManager.GetString("Planeamento_Btn_VerResumo", resourceCulture);
            }
        }
        
        public static string Planeamento_Card_Diferenca {
            get {
                return ResourceManager.GetString("Planeamento_Card_Diferenca", resourceCulture);
            }
        }
        
        public static string Planeamento_Card_PercentagemUsada {
            get {
                return ResourceManager.GetString("Planeamento_Card_PercentagemUsada", resourceCulture);
            }
        }
        
        public static string Planeamento_Card_PrevisaoMensal {
            get {
                return ResourceManager.GetString("Planeamento_Card_PrevisaoMensal", resourceCulture);
            }
        }
        
        public static string Planeamento_Card_RealPeriodo {
            get {
                return ResourceManager.GetString("Planeamento_Card_RealPeriodo", resourceCulture);
            }
        }
        
        public static string Planeamento_CartaoAssociado {
            get {
                return ResourceManager.GetString("Planeamento_CartaoAssociado", resourceCulture);
            }
        }
        
        public static string Planeamento_ComparacaoParcial {
            get {
                return ResourceManager.GetString("Planeamento_ComparacaoParcial", resourceCulture);
            }
        }
        
        public static string Planeamento_ComparacaoParcialCategoria {
            get {
                return ResourceManager.GetString("Planeamento_ComparacaoParcialCategoria", resourceCulture);
            }
        }
        
        public static string Planeamento_Criados {
            get {
                return ResourceManager.GetString("Planeamento_Criados", resourceCulture);
            }
        }
        
        public static string Planeamento_Default_Combustivel_Filtro {
            get {
                return ResourceManager.GetString("Planeamento_Default_Combustivel_Filtro", resourceCulture);
            }
        }
        
        public static string Planeamento_Default_Combustivel_Nome {
            get {
                return ResourceManager.GetString("Planeamento_Default_Combustivel_Nome", resourceCulture);
            }
        }
        
        public static string Planeamento_Default_Combustivel_Observacoes {
            get {
                return ResourceManager.GetString("Planeamento_Default_Combustivel_Observacoes", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_ApenasAutomaticos {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_ApenasAutomaticos", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_ApenasFixos {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_ApenasFixos", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_ComparacaoParcial {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_ComparacaoParcial", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_IgnorarSemCartao {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_IgnorarSemCartao", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_MetodoPreferido {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_MetodoPreferido", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_TextoDescricao {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_TextoDescricao", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhe_TipoObjetivo {
            get {
                return ResourceManager.GetString("Planeamento_Detalhe_TipoObjetivo", resourceCulture);
            }
        }
        
        public static string Planeamento_Detalhes {
            get {
                return ResourceManager.GetString("Planeamento_Detalhes", resourceCulture);
            }
        }
        
        public static string Planeamento_DiasRestantes_Plural {
            get {
                return ResourceManager.GetString("Planeamento_DiasRestantes_Plural", resourceCulture);
            }
        }
        
        public static string Planeamento_DiasRestantes_Singular {
            get {
                return ResourceManager.GetString("Planeamento_DiasRestantes_Singular", resourceCulture);
            }
        }
        
        public static string Planeamento_Estado_Atencao {
            get {
                return ResourceManager.GetString("Planeamento_Estado_Atencao", resourceCulture);
            }
        }
        
        public static string Planeamento_Estado_DentroLimite {
            get {
                return ResourceManager.GetString("Planeamento_Estado_DentroLimite", resourceCulture);
            }
        }
        
        public static string Planeamento_Estado_SemLimite {
            get {
                return ResourceManager.GetString("Planeamento_Estado_SemLimite", resourceCulture);
            }
        }
        
        public static string Planeamento_Estado_Todos {
            get {
                return ResourceManager.GetString("Planeamento_Estado_Todos", resourceCulture);
            }
        }
        
        public static string Planeamento_Estado_Ultrapassado {
            get {
                return ResourceManager.GetString("Planeamento_Estado_Ultrapassado", resourceCulture);
            }
        }
        
        public static string Planeamento_EstadoConsiderado {
            get {
                return ResourceManager.GetString("Planeamento_EstadoConsiderado", resourceCulture);
            }
        }
        
        public static string Planeamento_EstadoConsiderar {
            get {
                return ResourceManager.GetString("Planeamento_EstadoConsiderar", resourceCulture);
            }
        }
        
        public static string Planeamento_EstadoOrcamento {
            get {
                return ResourceManager.GetString("Planeamento_EstadoOrcamento", resourceCulture);
            }
        }
        
        public static string Planeamento_FiltrosAvancados {
            get {
                return ResourceManager.GetString("Planeamento_FiltrosAvancados", resourceCulture);
            }
        }
        
        public static string Planeamento_IgnorarSemCartao {
            get {
                return ResourceManager.GetString("Planeamento_IgnorarSemCartao", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_Disponivel {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_Disponivel", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_Estado {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_Estado", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_LimiteDefinido {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_LimiteDefinido", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_MediaMovimento {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_MediaMovimento", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_Movimentos {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_Movimentos", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_RestanteDia {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_RestanteDia", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_RestantePrevisto {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_RestantePrevisto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Card_Usado {
            get {
                return ResourceManager.GetString("Planeamento_Label_Card_Usado", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Diferenca {
            get {
                return ResourceManager.GetString("Planeamento_Label_Diferenca", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_Diferenca_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_Diferenca_Curto", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_MaiorMovimento {
            get {
                return ResourceManager.GetString("Planeamento_Label_MaiorMovimento", resourceCulture);
            }
        }
        
        public static string Planeamento_Label_MaiorMovimento_Curto {
            get {
                return ResourceManager.GetString("Planeamento_Label_MaiorMovimento_Curto", resourceCulture);
            }
        }
    }
}
