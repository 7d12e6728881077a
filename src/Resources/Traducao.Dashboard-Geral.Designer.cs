namespace GestaoFinanceira.Resources {
    /// <summary>
    ///   Uma classe de recurso fortemente tipada, para procurar cadeias de carateres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o ficheiro .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto VS.
    public partial class Traducao {
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Continuar a construir o perfil financeiro para desbloquear as sugestões automáticas..
        /// </summary>
        public static string Dashboard_Sugestoes_SubtituloSingular {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_SubtituloSingular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Assistente financeiro.
        /// </summary>
        public static string Dashboard_Sugestoes_Titulo {
            get {
                return ResourceManager.GetString("Dashboard_Sugestoes_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Taxa de poupança.
        /// </summary>
        public static string Dashboard_TaxaPoupanca {
            get {
                return ResourceManager.GetString("Dashboard_TaxaPoupanca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Ver responsabilidades.
        /// </summary>
        public static string Dashboard_Ver_Responsabilidades {
            get {
                return ResourceManager.GetString("Dashboard_Ver_Responsabilidades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Amanhã.
        /// </summary>
        public static string Data_Amanha {
            get {
                return ResourceManager.GetString("Data_Amanha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Hoje.
        /// </summary>
        public static string Data_Hoje {
            get {
                return ResourceManager.GetString("Data_Hoje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Alterar PIN.
        /// </summary>
        public static string Definicoes_AlterarPin {
            get {
                return ResourceManager.GetString("Definicoes_AlterarPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Doar agora.
        /// </summary>
        public static string Definicoes_Apoiar_Botao {
            get {
                return ResourceManager.GetString("Definicoes_Apoiar_Botao", resourceCulture);
            }
        }
        
        public static string Definicoes_Apoiar_Obrigado {
            get {
                return ResourceManager.GetString("Definicoes_Apoiar_Obrigado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Se esta aplicação está a ajudar a organizar melhor a sua vida financeira, pode ajudar a apoiar o projeto com uma pequena doação..
        /// </summary>
        public static string Definicoes_Apoiar_Resumo {
            get {
                return ResourceManager.GetString("Definicoes_Apoiar_Resumo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Esta aplicação foi desenvolvida e continua a ser melhorada com foco na simplicidade, utilidade e valor real para o utilizador..
        /// </summary>
        public static string Definicoes_Apoiar_Texto {
            get {
                return ResourceManager.GetString("Definicoes_Apoiar_Texto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Apoiar o projeto.
        /// </summary>
        public static string Definicoes_Apoiar_Titulo {
            get {
                return ResourceManager.GetString("Definicoes_Apoiar_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Cartão associado ao MB WAY.
        /// </summary>
        public static string Definicoes_CartaoAssociadoMbWay {
            get {
                return ResourceManager.GetString("Definicoes_CartaoAssociadoMbWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Cartão associado ao MB WAY.
        /// </summary>
        public static string Definicoes_CartaoMbWay {
            get {
                return ResourceManager.GetString("Definicoes_CartaoMbWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Configuração financeira.
        /// </summary>
        public static string Definicoes_ConfiguracaoFinanceira {
            get {
                return ResourceManager.GetString("Definicoes_ConfiguracaoFinanceira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Nova resposta inicial de recuperação. Após a atualização, será pedida novamente aos próximos utilizadores..
        /// </summary>
        public static string Definicoes_ConfiguracaoInicialReposta {
            get {
                return ResourceManager.GetString("Definicoes_ConfiguracaoInicialReposta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Novo PIN de recuperação.
        /// </summary>
        public static string Definicoes_ConfirmarNovoPin {
            get {
                return ResourceManager.GetString("Definicoes_ConfirmarNovoPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Confirmar password atual.
        /// </summary>
        public static string Definicoes_ConfirmarPassword {
            get {
                return ResourceManager.GetString("Definicoes_ConfirmarPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Conta.
        /// </summary>
        public static string Definicoes_Conta {
            get {
                return ResourceManager.GetString("Definicoes_Conta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dia de início do ciclo financeiro.
        /// </summary>
        public static string Definicoes_DiaInicioCiclo {
            get {
                return ResourceManager.GetString("Definicoes_DiaInicioCiclo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Se escolher um dia diferente de 1, os períodos financeiros passam a regressar o dia em falso automaticamente sem sábados, domingos ou feriados oficiais portugueses..
        /// </summary>
        public static string Definicoes_DiaInicioCiclo_Descricao {
            get {
                return ResourceManager.GetString("Definicoes_DiaInicioCiclo_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Email.
        /// </summary>
        public static string Definicoes_Email {
            get {
                return ResourceManager.GetString("Definicoes_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Período atual.
        /// </summary>
        public static string Definicoes_ExemploPeriodoAtual {
            get {
                return ResourceManager.GetString("Definicoes_ExemploPeriodoAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Guardar alterações.
        /// </summary>
        public static string Definicoes_GuardarAlteracoes {
            get {
                return ResourceManager.GetString("Definicoes_GuardarAlteracoes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Definições guardadas com sucesso..
        /// </summary>
        public static string Definicoes_GuardarSucesso {
            get {
                return ResourceManager.GetString("Definicoes_GuardarSucesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Idioma.
        /// </summary>
        public static string Definicoes_Idioma {
            get {
                return ResourceManager.GetString("Definicoes_Idioma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Manter sessão iniciada para recuperar o último utilizador ao abrir.
        /// </summary>
        public static string Definicoes_ManterSessaoIniciada {
            get {
                return ResourceManager.GetString("Definicoes_ManterSessaoIniciada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a MB WAY associado a .
        /// </summary>
        public static string Definicoes_MbWayAssociadoA {
            get {
                return ResourceManager.GetString("Definicoes_MbWayAssociadoA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Esta funcionalidade associa a transação de MB WAY a um cartão específico..
        /// </summary>
        public static string Definicoes_MbWayDescricao {
            get {
                return ResourceManager.GetString("Definicoes_MbWayDescricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Moeda principal. Este valor transita para a configuração do assistente.
        /// </summary>
        public static string Definicoes_MoedaPrincipal {
            get {
                return ResourceManager.GetString("Definicoes_MoedaPrincipal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Nome completo.
        /// </summary>
        public static string Definicoes_NomeCompleto {
            get {
                return ResourceManager.GetString("Definicoes_NomeCompleto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Nova resposta inicial de recuperação.
        /// </summary>
        public static string Definicoes_NovaPassword {
            get {
                return ResourceManager.GetString("Definicoes_NovaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Novo PIN de recuperação.
        /// </summary>
        public static string Definicoes_NovoPin {
            get {
                return ResourceManager.GetString("Definicoes_NovoPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Número.
        /// </summary>
        public static string Definicoes_Numero {
            get {
                return ResourceManager.GetString("Definicoes_Numero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Objetivo de poupança mensal. O valor é associado automaticamente à categoria Poupança..
        /// </summary>
        public static string Definicoes_ObjetivoPoupanca {
            get {
                return ResourceManager.GetString("Definicoes_ObjetivoPoupanca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Objetivo de poupança mensal.
        /// </summary>
        public static string Definicoes_ObjetivoPoupancaMensal {
            get {
                return ResourceManager.GetString("Definicoes_ObjetivoPoupancaMensal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Exemplo: 400.
        /// </summary>
        public static string Definicoes_ObjetivoPoupancaMensal_Descricao {
            get {
                return ResourceManager.GetString("Definicoes_ObjetivoPoupancaMensal_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a País de residência.
        /// </summary>
        public static string Definicoes_Pais {
            get {
                return ResourceManager.GetString("Definicoes_Pais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Confirmar password atual para alterar o PIN.
        /// </summary>
        public static string Definicoes_PasswordAtualPin {
            get {
                return ResourceManager.GetString("Definicoes_PasswordAtualPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a PIN de recuperação.
        /// </summary>
        public static string Definicoes_PinRecuperacao {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Alterar PIN de recuperação.
        /// </summary>
        public static string Definicoes_PinRecuperacao_BtnAlterar {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacao_BtnAlterar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Criar PIN de recuperação.
        /// </summary>
        public static string Definicoes_PinRecuperacao_BtnCriar {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacao_BtnCriar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a O seu PIN de recuperação já está configurado..
        /// </summary>
        public static string Definicoes_PinRecuperacao_ResumoConfigurado {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacao_ResumoConfigurado", resourceCulture);
            }
        }
        
        public static string Definicoes_PinRecuperacao_ResumoSemPin {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacao_ResumoSemPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a Sem PIN de recuperação configurado, não existe possibilidade de recuperar este utilizador.
        /// </summary>
        public static string Definicoes_PinRecuperacao_SemPinAviso {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacao_SemPinAviso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Este PIN permite recuperar a conta caso o utilizador esqueça a password..
        /// </summary>
        public static string Definicoes_PinRecuperacaoDescricao {
            get {
                return ResourceManager.GetString("Definicoes_PinRecuperacaoDescricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Preview.
        /// </summary>
        public static string Definicoes_Preview {
            get {
                return ResourceManager.GetString("Definicoes_Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a O MB WAY está desativado..
        /// </summary>
        public static string Definicoes_PreviewMbWayDesativado {
            get {
                return ResourceManager.GetString("Definicoes_PreviewMbWayDesativado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a O MB WAY está ativo, mas ainda não existe cartão associado..
        /// </summary>
        public static string Definicoes_PreviewMbWaySemCartao {
            get {
                return ResourceManager.GetString("Definicoes_PreviewMbWaySemCartao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Período atual.
        /// </summary>
        public static string Definicoes_PreviewPeriodoAtual {
            get {
                return ResourceManager.GetString("Definicoes_PreviewPeriodoAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Privacidade.
        /// </summary>
        public static string Definicoes_Privacidade_Resumo {
            get {
                return ResourceManager.GetString("Definicoes_Privacidade_Resumo", resourceCulture);
            }
        }
        
        public static string Definicoes_Privacidade_Texto {
            get {
                return ResourceManager.GetString("Definicoes_Privacidade_Texto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Privacidade e segurança.
        /// </summary>
        public static string Definicoes_Privacidade_Titulo {
            get {
                return ResourceManager.GetString("Definicoes_Privacidade_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Repor questões iniciais.
        /// </summary>
        public static string Definicoes_ReporConfiguracaoInicial {
            get {
                return ResourceManager.GetString("Definicoes_ReporConfiguracaoInicial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a MB WAY ativo. Cartão associado: {cartao}..
        /// </summary>
        public static string Definicoes_ResumoFinanceiro_MbWayAtivo {
            get {
                return ResourceManager.GetString("Definicoes_ResumoFinanceiro_MbWayAtivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a MB WAY sem cartão associado..
        /// </summary>
        public static string Definicoes_ResumoFinanceiro_MbWayInativo {
            get {
                return ResourceManager.GetString("Definicoes_ResumoFinanceiro_MbWayInativo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a  - Objetivo de poupança mensal: {objetivo:N2} {moeda}, tem de poupar: {percentagem:N2}% por mês..
        /// </summary>
        public static string Definicoes_ResumoPoupancaPreview {
            get {
                return ResourceManager.GetString("Definicoes_ResumoPoupancaPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Sessão e acesso.
        /// </summary>
        public static string Definicoes_Sessao {
            get {
                return ResourceManager.GetString("Definicoes_Sessao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Descrição da aplicação.
        /// </summary>
        public static string Definicoes_SobreApp_Descricao {
            get {
                return ResourceManager.GetString("Definicoes_SobreApp_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Descrição resumida da aplicação.
        /// </summary>
        public static string Definicoes_SobreApp_Resumo {
            get {
                return ResourceManager.GetString("Definicoes_SobreApp_Resumo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Sobre a aplicação.
        /// </summary>
        public static string Definicoes_SobreApp_Titulo {
            get {
                return ResourceManager.GetString("Definicoes_SobreApp_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a MB WAY associado ao cartão: .
        /// </summary>
        public static string Definicoes_TemMbWay {
            get {
                return ResourceManager.GetString("Definicoes_TemMbWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Tem MB WAY.
        /// </summary>
        public static string Definicoes_TensMbWay {
            get {
                return ResourceManager.GetString("Definicoes_TensMbWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Termos e condições.
        /// </summary>
        public static string Definicoes_Termos_Resumo {
            get {
                return ResourceManager.GetString("Definicoes_Termos_Resumo", resourceCulture);
            }
        }
        
        public static string Definicoes_Termos_Texto {
            get {
                return ResourceManager.GetString("Definicoes_Termos_Texto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Termos e condições.
        /// </summary>
        public static string Definicoes_Termos_Titulo {
            get {
                return ResourceManager.GetString("Definicoes_Termos_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Tipo.
        /// </summary>
        public static string Definicoes_Tipo {
            get {
                return ResourceManager.GetString("Definicoes_Tipo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Titular.
        /// </summary>
        public static string Definicoes_Titular {
            get {
                return ResourceManager.GetString("Definicoes_Titular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Conta.
        /// </summary>
        public static string Definicoes_Titulo_Conta_Seccao {
            get {
                return ResourceManager.GetString("Definicoes_Titulo_Conta_Seccao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Pagamento do cartão de crédito.
        /// </summary>
        public static string Descricao_PagamentoCartaoCredito {
            get {
                return ResourceManager.GetString("Descricao_PagamentoCartaoCredito", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Marcar como pago.
        /// </summary>
        public static string Despesa_Btn_MarcarComoPago {
            get {
                return ResourceManager.GetString("Despesa_Btn_MarcarComoPago", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Pagar restante.
        /// </summary>
        public static string Despesa_Btn_PagarRestante {
            get {
                return ResourceManager.GetString("Despesa_Btn_PagarRestante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a Anexar fatura.
        /// </summary>
        public static string Despesa_Fatura_Anexar {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Anexar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Fatura.
        /// </summary>
        public static string Despesa_Fatura_Coluna {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Coluna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dados da despesa.
        /// </summary>
        public static string Despesa_Fatura_DadosDespesa {
            get {
                return ResourceManager.GetString("Despesa_Fatura_DadosDespesa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Erro ao carregar preview: {0}.
        /// </summary>
        public static string Despesa_Fatura_ErroPreview {
            get {
                return ResourceManager.GetString("Despesa_Fatura_ErroPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Ficheiro anexado:.
        /// </summary>
        public static string Despesa_Fatura_FicheiroAnexado {
            get {
                return ResourceManager.GetString("Despesa_Fatura_FicheiroAnexado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Imagem.
        /// </summary>
        public static string Despesa_Fatura_Imagem {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Imagem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Fatura.
        /// </summary>
        public static string Despesa_Fatura_JanelaTitulo {
            get {
                return ResourceManager.GetString("Despesa_Fatura_JanelaTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Não foi anexada nenhuma fatura.
        /// </summary>
        public static string Despesa_Fatura_Nenhuma {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Nenhuma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Selecionar.
        /// </summary>
        public static string Despesa_Fatura_Selecionar {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Selecionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Substituir.
        /// </summary>
        public static string Despesa_Fatura_Substituir {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Substituir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Pode anexar a fatura ou comprovativo desta despesa..
        /// </summary>
        public static string Despesa_Fatura_Subtitle_Nenhuma {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Subtitle_Nenhuma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Consulte a fatura ou comprovativo ligado a esta despesa..
        /// </summary>
        public static string Despesa_Fatura_Subtitulo {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Subtitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Fatura ou comprovativo.
        /// </summary>
        public static string Despesa_Fatura_Titulo {
            get {
                return ResourceManager.GetString("Despesa_Fatura_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Despesas pagas.
        /// </summary>
        public static string Despesa_SaudeFinanceira_DespesasPagas {
            get {
                return ResourceManager.GetString("Despesa_SaudeFinanceira_DespesasPagas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a Despesas em falta.
        /// </summary>
        public static string Despesa_SaudeFinanceira_DespesasPendentes {
            get {
                return ResourceManager.GetString("Despesa_SaudeFinanceira_DespesasPendentes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Antecipada – pagamentos em crédito.
        /// </summary>
        public static string Despesa_SaudeFinanceira_DetalheGastoPagoAntecipadamente {
            get {
                return ResourceManager.GetString("Despesa_SaudeFinanceira_DetalheGastoPagoAntecipadamente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Preencha os dados principais da despesa..
        /// </summary>
        public static string Despesa_SubtituloAdicionar {
            get {
                return ResourceManager.GetString("Despesa_SubtituloAdicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Atualize os dados mantendo o histórico limpo..
        /// </summary>
        public static string Despesa_SubtituloEditar {
            get {
                return ResourceManager.GetString("Despesa_SubtituloEditar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Inserir despesa.
        /// </summary>
        public static string Despesa_TituloAdicionar {
            get {
                return ResourceManager.GetString("Despesa_TituloAdicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Editar despesa.
        /// </summary>
        public static string Despesa_TituloEditar {
            get {
                return ResourceManager.GetString("Despesa_TituloEditar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a Associar dívida.
        /// </summary>
        public static string DespesaFixa_AssociarDivida {
            get {
                return ResourceManager.GetString("DespesaFixa_AssociarDivida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Preencha os dados principais da despesa.
        /// </summary>
        public static string DespesaFixa_SubtituloAdicionar {
            get {
                return ResourceManager.GetString("DespesaFixa_SubtituloAdicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Inserir despesa fixa.
        /// </summary>
        public static string DespesaFixa_TituloAdicionar {
            get {
                return ResourceManager.GetString("DespesaFixa_TituloAdicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Descrição.
        /// </summary>
        public static string DespesasFixas_Lista_Descricao {
            get {
                return ResourceManager.GetString("DespesasFixas_Lista_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Lista de despesas fixas definidas.
        /// </summary>
        public static string DespesasFixas_Lista_Titulo {
            get {
                return ResourceManager.GetString("DespesasFixas_Lista_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Auto-criação ativa.
        /// </summary>
        public static string DespesasFixas_Resumo_AtivaPlural {
            get {
                return ResourceManager.GetString("DespesasFixas_Resumo_AtivaPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Auto-criação ativa.
        /// </summary>
        public static string DespesasFixas_Resumo_AtivaSingular {
            get {
                return ResourceManager.GetString("DespesasFixas_Resumo_AtivaSingular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Consulte as despesas fixas definidas..
        /// </summary>
        public static string DespesasFixas_Subtitulo {
            get {
                return ResourceManager.GetString("DespesasFixas_Subtitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dom.
        /// </summary>
        public static string DiaSemana_Dom {
            get {
                return ResourceManager.GetString("DiaSemana_Dom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Qua.
        /// </summary>
        public static string DiaSemana_Qua {
            get {
                return ResourceManager.GetString("DiaSemana_Qua", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Qui.
        /// </summary>
        public static string DiaSemana_Qui {
            get {
                return ResourceManager.GetString("DiaSemana_Qui", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Sáb.
        /// </summary>
        public static string DiaSemana_Sab {
            get {
                return ResourceManager.GetString("DiaSemana_Sab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Seg.
        /// </summary>
        public static string DiaSemana_Seg {
            get {
                return ResourceManager.GetString("DiaSemana_Seg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Sex.
        /// </summary>
        public static string DiaSemana_Sex {
            get {
                return ResourceManager.GetString("DiaSemana_Sex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Ter.
        /// </summary>
        public static string DiaSemana_Ter {
            get {
                return ResourceManager.GetString("DiaSemana_Ter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dívida não encontrada...
        /// </summary>
        public static string Divida_NaoEncontrada {
            get {
                return ResourceManager.GetString("Divida_NaoEncontrada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Existe um número de prestação que é uma data em branco. Defina as datas em todas as prestações personalizadas antes de gravar..
        /// </summary>
        public static string Divida_PrestacoesPersonalizadas_DataInvalida {
            get {
                return ResourceManager.GetString("Divida_PrestacoesPersonalizadas_DataInvalida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Defina a datas de vencimento para todas as prestações personalizadas antes de gravar..
        /// </summary>
        public static string Divida_PrestacoesPersonalizadas_Obrigatorias {
            get {
                return ResourceManager.GetString("Divida_PrestacoesPersonalizadas_Obrigatorias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Modo personalizado definido, mas sem nenhum vencimento criado. Adicione pelo menos uma prestação..
        /// </summary>
        public static string Divida_PrestacoesPersonalizadas_SemDatas {
            get {
                return ResourceManager.GetString("Divida_PrestacoesPersonalizadas_SemDatas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a O total das prestações personalizadas tem que ser igual ao total da dívida. {0}.
        /// </summary>
        public static string Divida_PrestacoesPersonalizadas_TotalDiferente {
            get {
                return ResourceManager.GetString("Divida_PrestacoesPersonalizadas_TotalDiferente", resourceCulture);
            }
        }
        
        public static string Divida_PrestacoesPersonalizadas_ValorInvalido {
            get {
                return ResourceManager.GetString("Divida_PrestacoesPersonalizadas_ValorInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Sem dívida associada.
        /// </summary>
        public static string Divida_SemDividaAssociada {
            get {
                return ResourceManager.GetString("Divida_SemDividaAssociada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Preencha os dados principais da dívida..
        /// </summary>
        public static string Divida_SubtituloAdicionar {
            get {
                return ResourceManager.GetString("Divida_SubtituloAdicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Atualize os dados mantendo o histórico limpo..
        /// </summary>
        public static string Divida_SubtituloEditar {
            get {
                return ResourceManager.GetString("Divida_SubtituloEditar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Tem prestação mensal.
        /// </summary>
        public static string Divida_TemPrestacaoMensal {
            get {
                return ResourceManager.GetString("Divida_TemPrestacaoMensal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Inserir dívida.
        /// </summary>
        public static string Divida_TituloAdicionar {
            get {
                return ResourceManager.GetString("Divida_TituloAdicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Editar dívida.
        /// </summary>
        public static string Divida_TituloEditar {
            get {
                return ResourceManager.GetString("Divida_TituloEditar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Último pagamento.
        /// </summary>
        public static string Divida_UltimoPagamento {
            get {
                return ResourceManager.GetString("Divida_UltimoPagamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Valor da prestação mensal.
        /// </summary>
        public static string Divida_ValorPrestacaoMensal {
            get {
                return ResourceManager.GetString("Divida_ValorPrestacaoMensal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Por plano/em aberto.
        /// </summary>
        public static string Dividas_EstadoVisual_EmAberto {
            get {
                return ResourceManager.GetString("Dividas_EstadoVisual_EmAberto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Em prestações.
        /// </summary>
        public static string Dividas_EstadoVisual_EmPagamento {
            get {
                return ResourceManager.GetString("Dividas_EstadoVisual_EmPagamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Concluída.
        /// </summary>
        public static string Dividas_EstadoVisual_Liquidada {
            get {
                return ResourceManager.GetString("Dividas_EstadoVisual_Liquidada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Vencida.
        /// </summary>
        public static string Dividas_EstadoVisual_Vencida {
            get {
                return ResourceManager.GetString("Dividas_EstadoVisual_Vencida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dívida liquidada e, como não existem mais dívidas associadas, a despesa fixa foi desativada..
        /// </summary>
        public static string Dividas_Liquidada_Sucesso_DespesaFixaDesativada {
            get {
                return ResourceManager.GetString("Dividas_Liquidada_Sucesso_DespesaFixaDesativada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dívida liquidada.
        /// </summary>
        public static string Dividas_Liquidada_Titulo {
            get {
                return ResourceManager.GetString("Dividas_Liquidada_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Apenas se podem gerar certificados de dívidas liquidadas..
        /// </summary>
        public static string Dividas_Quitacao_Erro_DividaNaoLiquidada {
            get {
                return ResourceManager.GetString("Dividas_Quitacao_Erro_DividaNaoLiquidada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Gerar certificado de dívida.
        /// </summary>
        public static string Dividas_Quitacao_Titulo {
            get {
                return ResourceManager.GetString("Dividas_Quitacao_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a Dívida reaberta e, como existem dívidas associadas de novo, a despesa fixa foi reativada..
        /// </summary>
        public static string Dividas_Reaberta_Sucesso_DespesaFixaReativada {
            get {
                return ResourceManager.GetString("Dividas_Reaberta_Sucesso_DespesaFixaReativada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Dívida reaberta.
        /// </summary>
        public static string Dividas_Reaberta_Titulo {
            get {
                return ResourceManager.GetString("Dividas_Reaberta_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Esta dívida está apenas em prestações e não tem valores em falta..
        /// </summary>
        public static string Dividas_SemValoresEmFalta {
            get {
                return ResourceManager.GetString("Dividas_SemValoresEmFalta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Ocorreu um erro ao carregar os dados de ação da janela principal.
        ///  - {0}.
        /// </summary>
        public static string Erro_CarregarJanelaPrincipal_Mensagem {
            get {
                return ResourceManager.GetString("Erro_CarregarJanelaPrincipal_Mensagem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Ativo.
        /// </summary>
        public static string Estado_Ativo {
            get {
                return ResourceManager.GetString("Estado_Ativo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a A vencer.
        /// </summary>
        public static string Estado_AVencer {
            get {
                return ResourceManager.GetString("Estado_AVencer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Cancelada.
        /// </summary>
        public static string Estado_Cancelada {
            get {
                return ResourceManager.GetString("Estado_Cancelada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Cancelado.
        /// </summary>
        public static string Estado_Cancelado {
            get {
                return ResourceManager.GetString("Estado_Cancelado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Em aberto.
        /// </summary>
        public static string Estado_EmAberto {
            get {
                return ResourceManager.GetString("Estado_EmAberto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Em falta.
        /// </summary>
        public static string Estado_EmFalta {
            get {
                return ResourceManager.GetString("Estado_EmFalta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Inativo.
        /// </summary>
        public static string Estado_Inativo {
            get {
                return ResourceManager.GetString("Estado_Inativo", resourceCulture);
            }
        }
        
        public static string Estado_Liquidada {
            get {
                return ResourceManager.GetString("Estado_Liquidada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Liquidado.
        /// </summary>
        public static string Estado_Liquidado {
            get {
                return ResourceManager.GetString("Estado_Liquidado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Pago.
        /// </summary>
        public static string Estado_Pago {
            get {
                return ResourceManager.GetString("Estado_Pago", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Parcial.
        /// </summary>
        public static string Estado_Parcial {
            get {
                return ResourceManager.GetString("Estado_Parcial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Pendente.
        /// </summary>
        public static string Estado_Pendente {
            get {
                return ResourceManager.GetString("Estado_Pendente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Previsto.
        /// </summary>
        public static string Estado_Previsto {
            get {
                return ResourceManager.GetString("Estado_Previsto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Recebido.
        /// </summary>
        public static string Estado_Recebido {
            get {
                return ResourceManager.GetString("Estado_Recebido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Todos.
        /// </summary>
        public static string Estado_Todos {
            get {
                return ResourceManager.GetString("Estado_Todos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Válido.
        /// </summary>
        public static string Estado_Valido {
            get {
                return ResourceManager.GetString("Estado_Valido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Vencido.
        /// </summary>
        public static string Estado_Vencido {
            get {
                return ResourceManager.GetString("Estado_Vencido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Vendida.
        /// </summary>
        public static string Estado_Vendida {
            get {
                return ResourceManager.GetString("Estado_Vendida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Vendido.
        /// </summary>
        public static string Estado_Vendido {
            get {
                return ResourceManager.GetString("Estado_Vendido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a AAguardar.
        /// </summary>
        public static string EstadoPagamento_AAguardar {
            get {
                return ResourceManager.GetString("EstadoPagamento_AAguardar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a AVencer.
        /// </summary>
        public static string EstadoPagamento_AVencer {
            get {
                return ResourceManager.GetString("EstadoPagamento_AVencer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a EmAtraso.
        /// </summary>
        public static string EstadoPagamento_EmAtraso {
            get {
                return ResourceManager.GetString("EstadoPagamento_EmAtraso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a EmDia.
        /// </summary>
        public static string EstadoPagamento_EmDia {
            get {
                return ResourceManager.GetString("EstadoPagamento_EmDia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a SemDiaDefinido.
        /// </summary>
        public static string EstadoPagamento_SemDiaDefinido {
            get {
                return ResourceManager.GetString("EstadoPagamento_SemDiaDefinido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Sem prestação.
        /// </summary>
        public static string EstadoPagamento_SemPrestacao {
            get {
                return ResourceManager.GetString("EstadoPagamento_SemPrestacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Relatorio.
        /// </summary>
        public static string Excel_Folha_Relatorio {
            get {
                return ResourceManager.GetString("Excel_Folha_Relatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Relatório Financeiro.
        /// </summary>
        public static string Excel_Titulo_RelatorioFinanceiro {
            get {
                return ResourceManager.GetString("Excel_Titulo_RelatorioFinanceiro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Exportar PDF.
        /// </summary>
        public static string Extrato_Btn_ExportarPDF {
            get {
                return ResourceManager.GetString("Extrato_Btn_ExportarPDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Fechar.
        /// </summary>
        public static string Extrato_Btn_Fechar {
            get {
                return ResourceManager.GetString("Extrato_Btn_Fechar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Imprimir.
        /// </summary>
        public static string Extrato_Btn_Imprimir {
            get {
                return ResourceManager.GetString("Extrato_Btn_Imprimir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Emitido em {0}.
        /// </summary>
        public static string Extrato_Label_EmitidoEm {
            get {
                return ResourceManager.GetString("Extrato_Label_EmitidoEm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Período: {0} a {1}.
        /// </summary>
        public static string Extrato_Label_Periodo {
            get {
                return ResourceManager.GetString("Extrato_Label_Periodo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Tipo: {0}.
        /// </summary>
        public static string Extrato_Label_Tipo {
            get {
                return ResourceManager.GetString("Extrato_Label_Tipo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Utilizador: {0}.
        /// </summary>
        public static string Extrato_Label_Utilizador {
            get {
                return ResourceManager.GetString("Extrato_Label_Utilizador", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Gasto.
        /// </summary>
        public static string Extrato_Resumo_Gasto {
            get {
                return ResourceManager.GetString("Extrato_Resumo_Gasto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Por saldar.
        /// </summary>
        public static string Extrato_Resumo_Pendentes {
            get {
                return ResourceManager.GetString("Extrato_Resumo_Pendentes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Por liquidar.
        /// </summary>
        public static string Extrato_Resumo_PorReceber {
            get {
                return ResourceManager.GetString("Extrato_Resumo_PorReceber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Recebido.
        /// </summary>
        public static string Extrato_Resumo_Recebido {
            get {
                return ResourceManager.GetString("Extrato_Resumo_Recebido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Saldo.
        /// </summary>
        public static string Extrato_Resumo_Saldo {
            get {
                return ResourceManager.GetString("Extrato_Resumo_Saldo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a Extrato emitido pela aplicação de gestão financeira..
        /// </summary>
        public static string Extrato_Rodape {
            get {
                return ResourceManager.GetString("Extrato_Rodape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Movimentos incluídos.
        /// </summary>
        public static string Extrato_Titulo_MovimentosIncluidos {
            get {
                return ResourceManager.GetString("Extrato_Titulo_MovimentosIncluidos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Descrição.
        /// </summary>
        public static string Ferias_Coluna_Descricao {
            get {
                return ResourceManager.GetString("Ferias_Coluna_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Fim.
        /// </summary>
        public static string Ferias_Coluna_Fim {
            get {
                return ResourceManager.GetString("Ferias_Coluna_Fim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Início.
        /// </summary>
        public static string Ferias_Coluna_Inicio {
            get {
                return ResourceManager.GetString("Ferias_Coluna_Inicio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Data fim.
        /// </summary>
        public static string Ferias_DataFim {
            get {
                return ResourceManager.GetString("Ferias_DataFim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Data início.
        /// </summary>
        public static string Ferias_DataInicio {
            get {
                return ResourceManager.GetString("Ferias_DataInicio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Definições guardadas com sucesso..
        /// </summary>
        public static string Ferias_Definidas_Descricao {
            get {
                return ResourceManager.GetString("Ferias_Definidas_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Definições guardadas com sucesso.
        /// </summary>
        public static string Ferias_Definidas_Titulo {
            get {
                return ResourceManager.GetString("Ferias_Definidas_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Descrição.
        /// </summary>
        public static string Ferias_Descricao {
            get {
                return ResourceManager.GetString("Ferias_Descricao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Férias.
        /// </summary>
        public static string Ferias_DescricaoPadrao {
            get {
                return ResourceManager.GetString("Ferias_DescricaoPadrao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Tem a certeza que pretende remover &quot;{0}&quot;?.
        /// </summary>
        public static string Ferias_Remover_Confirmacao {
            get {
                return ResourceManager.GetString("Ferias_Remover_Confirmacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Selecione um período para remover..
        /// </summary>
        public static string Ferias_Remover_SemSelecao {
            get {
                return ResourceManager.GetString("Ferias_Remover_SemSelecao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Remover período de férias.
        /// </summary>
        public static string Ferias_Remover_Titulo {
            get {
                return ResourceManager.GetString("Ferias_Remover_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Consulte os períodos de férias inseridos..
        /// </summary>
        public static string Ferias_Subtitulo {
            get {
                return ResourceManager.GetString("Ferias_Subtitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Férias.
        /// </summary>
        public static string Ferias_Titulo {
            get {
                return ResourceManager.GetString("Ferias_Titulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Período de férias.
        /// </summary>
        public static string Ferias_TituloJanela {
            get {
                return ResourceManager.GetString("Ferias_TituloJanela", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Férias.
        /// </summary>
        public static string Ferias_TituloMensagem {
            get {
                return ResourceManager.GetString("Ferias_TituloMensagem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a A data de fim não pode ser anterior à data de início..
        /// </summary>
        public static string Ferias_Validacao_DataFimAnterior {
            get {
                return ResourceManager.GetString("Ferias_Validacao_DataFimAnterior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Indique a data de início e a data de fim das férias..
        /// </summary>
        public static string Ferias_Validacao_DatasObrigatorias {
            get {
                return ResourceManager.GetString("Ferias_Validacao_DatasObrigatorias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada semelhante a Todos.
        /// </summary>
        public static string Filtro_Todos {
            get {
                return ResourceManager.GetString("Filtro_Todos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de carateres localizada em Português, semelhante a pendente.
        /// </summary>
        public static string Geral_1_Pendente {
            get {
                return ResourceManager.GetString("Geral_1_Pendente", resourceCulture);
            }
        }
    }
}
