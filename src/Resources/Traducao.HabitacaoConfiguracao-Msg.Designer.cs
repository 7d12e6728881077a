namespace GestaoFinanceira.Resources {
    using System.Text;
    
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Traducao {

        public static string HabitacaoConfiguracao_CartoesTitulo {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CartoesTitulo", resourceCulture);
            }
        }
        
        public static string HabitacaoConfiguracao_CartoesVazio {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CartoesVazio", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Comprada_Ajuda {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Comprada_Ajuda", resourceCulture);
            }
        }
        
        public static string HabitacaoConfiguracao_Comprada_Entidade {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Comprada_Entidade", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Comprada_Valor {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Comprada_Valor", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_CondominioMensal {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CondominioMensal", resourceCulture);
            }
        }
        
        public static string HabitacaoConfiguracao_CreditoTitulo {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CreditoTitulo", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_CustosAjuda {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CustosAjuda", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_CustosTitulo {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_CustosTitulo", resourceCulture);
            }
        }
        
        public static string HabitacaoConfiguracao_DadosPrincipais {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_DadosPrincipais", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_DiaPagamento {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_DiaPagamento", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Entidade_Tooltip {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Entidade_Tooltip", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Estado_Carregada {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Estado_Carregada", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Estado_SemConfiguracao {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Estado_SemConfiguracao", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Guardar {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Guardar", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_ImiAnual {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_ImiAnual", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_MetodoPagamento {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_MetodoPagamento", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Mista_Ajuda {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Mista_Ajuda", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Mista_Entidade {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Mista_Entidade", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Mista_Valor {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Mista_Valor", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Nome {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Nome", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Nome_Tooltip {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Nome_Tooltip", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_PrazoRestante {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_PrazoRestante", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_SeguroMensal {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_SeguroMensal", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Subtitulo {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Subtitulo", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_TaxaJuro {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_TaxaJuro", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Tipo_Arrendada {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Tipo_Arrendada", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Tipo_Automatico {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Tipo_Automatico", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Tipo_Comprada {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Tipo_Comprada", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Tipo_Mista {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Tipo_Mista", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_TipoTitulo {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_TipoTitulo", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_Titulo {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_Titulo", resourceCulture);
            }
        }

        public static string HabitacaoConfiguracao_TituloJanela {
            get {
                return ResourceManager.GetString("HabitacaoConfiguracao_TituloJanela", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_BotaoLiquidar {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_BotaoLiquidar", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_CartaoOrigem {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_CartaoOrigem", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_DataPagamento {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_DataPagamento", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_ErroCartaoOrigem {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_ErroCartaoOrigem", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_ErroDataPagamento {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_ErroDataPagamento", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_ErroValor {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_ErroValor", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_Resumo {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_Resumo", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_TituloBarra {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_TituloBarra", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_TituloJanela {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_TituloJanela", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_TituloPrincipal {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_TituloPrincipal", resourceCulture);
            }
        }
        
        public static string LiquidarCartaoCredito_ValorLiquidar {
            get {
                return ResourceManager.GetString("LiquidarCartaoCredito_ValorLiquidar", resourceCulture);
            }
        }
        
        public static string Login_BemVindo {
            get {
                return ResourceManager.GetString("Login_BemVindo", resourceCulture);
            }
        }
        
        public static string Login_BrandCard1Descricao {
            get {
                return ResourceManager.GetString("Login_BrandCard1Descricao", resourceCulture);
            }
        }
        
        public static string Login_BrandCard1Titulo {
            get {
                return ResourceManager.GetString("Login_BrandCard1Titulo", resourceCulture);
            }
        }
        
        public static string Login_BrandCard2Descricao {
            get {
                return ResourceManager.GetString("Login_BrandCard2Descricao", resourceCulture);
            }
        }
        
        public static string Login_BrandCard2Titulo {
            get {
                return ResourceManager.GetString("Login_BrandCard2Titulo", resourceCulture);
            }
        }
        
        public static string Login_BrandSubtitulo {
            get {
                return ResourceManager.GetString("Login_BrandSubtitulo", resourceCulture);
            }
        }

        public static string Login_BrandTitulo {
            get {
                return ResourceManager.GetString("Login_BrandTitulo", resourceCulture);
            }
        }

        public static string Login_ContaEncontrado {
            get {
                return ResourceManager.GetString("Login_ContaEncontrado", resourceCulture);
            }
        }

        public static string Login_CriarConta {
            get {
                return ResourceManager.GetString("Login_CriarConta", resourceCulture);
            }
        }

        public static string Login_Email {
            get {
                return ResourceManager.GetString("Login_Email", resourceCulture);
            }
        }

        public static string Login_EmailEncontrado {
            get {
                return ResourceManager.GetString("Login_EmailEncontrado", resourceCulture);
            }
        }

        public static string Login_EmailNaoEncontrado {
            get {
                return ResourceManager.GetString("Login_EmailNaoEncontrado", resourceCulture);
            }
        }

        public static string Login_Entrar {
            get {
                return ResourceManager.GetString("Login_Entrar", resourceCulture);
            }
        }
        
        public static string Login_ErroCredenciais {
            get {
                return ResourceManager.GetString("Login_ErroCredenciais", resourceCulture);
            }
        }
        
        public static string Login_EsquecestePassword {
            get {
                return ResourceManager.GetString("Login_EsquecestePassword", resourceCulture);
            }
        }

        public static string Login_ManterSessao {
            get {
                return ResourceManager.GetString("Login_ManterSessao", resourceCulture);
            }
        }

        public static string Login_Password {
            get {
                return ResourceManager.GetString("Login_Password", resourceCulture);
            }
        }
        
        public static string Login_PlaceholderEmail {
            get {
                return ResourceManager.GetString("Login_PlaceholderEmail", resourceCulture);
            }
        }
        
        public static string Login_PlaceholderPassword {
            get {
                return ResourceManager.GetString("Login_PlaceholderPassword", resourceCulture);
            }
        }

        public static string Login_Subtitulo {
            get {
                return ResourceManager.GetString("Login_Subtitulo", resourceCulture);
            }
        }

        public static string Login_TituloJanela {
            get {
                return ResourceManager.GetString("Login_TituloJanela", resourceCulture);
            }
        }
        
        public static string MbWay_AssociadoA {
            get {
                return ResourceManager.GetString("MbWay_AssociadoA", resourceCulture);
            }
        }
        
        public static string MbWay_Desativado {
            get {
                return ResourceManager.GetString("MbWay_Desativado", resourceCulture);
            }
        }
        
        public static string MbWay_NenhumCartaoAssociado {
            get {
                return ResourceManager.GetString("MbWay_NenhumCartaoAssociado", resourceCulture);
            }
        }
        
        public static string Menu_Cartoes {
            get {
                return ResourceManager.GetString("Menu_Cartoes", resourceCulture);
            }
        }
        
        public static string Menu_Dashboard {
            get {
                return ResourceManager.GetString("Menu_Dashboard", resourceCulture);
            }
        }
        
        public static string Menu_Definicoes {
            get {
                return ResourceManager.GetString("Menu_Definicoes", resourceCulture);
            }
        }
        
        public static string Menu_Despesas {
            get {
                return ResourceManager.GetString("Menu_Despesas", resourceCulture);
            }
        }
        
        public static string Menu_Dividas {
            get {
                return ResourceManager.GetString("Menu_Dividas", resourceCulture);
            }
        }
        
        public static string Menu_Grupo_Analise {
            get {
                return ResourceManager.GetString("Menu_Grupo_Analise", resourceCulture);
            }
        }
        
        public static string Menu_Grupo_Gestao {
            get {
                return ResourceManager.GetString("Menu_Grupo_Gestao", resourceCulture);
            }
        }
        
        public static string Menu_Grupo_Movimentos {
            get {
                return ResourceManager.GetString("Menu_Grupo_Movimentos", resourceCulture);
            }
        }
        
        public static string Menu_Habitacao {
            get {
                return ResourceManager.GetString("Menu_Habitacao", resourceCulture);
            }
        }
        
        public static string Menu_Logout {
            get {
                return ResourceManager.GetString("Menu_Logout", resourceCulture);
            }
        }
        
        public static string Menu_Planeamento {
            get {
                return ResourceManager.GetString("Menu_Planeamento", resourceCulture);
            }
        }

        public static string Menu_Poupanca {
            get {
                return ResourceManager.GetString("Menu_Poupanca", resourceCulture);
            }
        }
        
        public static string Menu_Recebimentos {
            get {
                return ResourceManager.GetString("Menu_Recebimentos", resourceCulture);
            }
        }

        public static string Menu_Relatorios {
            get {
                return ResourceManager.GetString("Menu_Relatorios", resourceCulture);
            }
        }

        public static string Menu_Responsabilidades {
            get {
                return ResourceManager.GetString("Menu_Responsabilidades", resourceCulture);
            }
        }
        
        public static string Menu_Saude {
            get {
                return ResourceManager.GetString("Menu_Saude", resourceCulture);
            }
        }
        
        public static string Menu_Simuladores {
            get {
                return ResourceManager.GetString("Menu_Simuladores", resourceCulture);
            }
        }
        
        public static string Menu_TerminarSessao {
            get {
                return ResourceManager.GetString("Menu_TerminarSessao", resourceCulture);
            }
        }
        
        public static string Menu_Vendas {
            get {
                return ResourceManager.GetString("Menu_Vendas", resourceCulture);
            }
        }
        
        public static string Menu_Viaturas {
            get {
                return ResourceManager.GetString("Menu_Viaturas", resourceCulture);
            }
        }
        
        public static string Metodo_CartaoAlimentacao {
            get {
                return ResourceManager.GetString("Metodo_CartaoAlimentacao", resourceCulture);
            }
        }
        
        public static string Metodo_CartaoBancario {
            get {
                return ResourceManager.GetString("Metodo_CartaoBancario", resourceCulture);
            }
        }
        
        public static string Metodo_CartaoCredito {
            get {
                return ResourceManager.GetString("Metodo_CartaoCredito", resourceCulture);
            }
        }
        
        public static string Metodo_Cheque {
            get {
                return ResourceManager.GetString("Metodo_Cheque", resourceCulture);
            }
        }
        
        public static string Metodo_DebitoDireto {
            get {
                return ResourceManager.GetString("Metodo_DebitoDireto", resourceCulture);
            }
        }
        
        public static string Metodo_Dinheiro {
            get {
                return ResourceManager.GetString("Metodo_Dinheiro", resourceCulture);
            }
        }
        
        public static string Metodo_Outro {
            get {
                return ResourceManager.GetString("Metodo_Outro", resourceCulture);
            }
        }
        
        public static string Metodo_Transferencia {
            get {
                return ResourceManager.GetString("Metodo_Transferencia", resourceCulture);
            }
        }
        
        public static string MobileSync_Badge_RedeLocal {
            get {
                return ResourceManager.GetString("MobileSync_Badge_RedeLocal", resourceCulture);
            }
        }
        
        public static string MobileSync_Badge_SemCloud {
            get {
                return ResourceManager.GetString("MobileSync_Badge_SemCloud", resourceCulture);
            }
        }

        public static string MobileSync_Badge_TokenTemporario {
            get {
                return ResourceManager.GetString("MobileSync_Badge_TokenTemporario", resourceCulture);
            }
        }
        
        public static string MobileSync_Btn_CopiarLink {
            get {
                return ResourceManager.GetString("MobileSync_Btn_CopiarLink", resourceCulture);
            }
        }
        
        public static string MobileSync_Btn_GerirDispositivos {
            get {
                return ResourceManager.GetString("MobileSync_Btn_GerirDispositivos", resourceCulture);
            }
        }
        
        public static string MobileSync_Btn_Iniciar {
            get {
                return ResourceManager.GetString("MobileSync_Btn_Iniciar", resourceCulture);
            }
        }
        
        public static string MobileSync_Btn_LigarTelemovel {
            get {
                return ResourceManager.GetString("MobileSync_Btn_LigarTelemovel", resourceCulture);
            }
        }
        
        public static string MobileSync_Btn_Parar {
            get {
                return ResourceManager.GetString("MobileSync_Btn_Parar", resourceCulture);
            }
        }
        
        public static string MobileSync_CodigoLigacao_Titulo {
            get {
                return ResourceManager.GetString("MobileSync_CodigoLigacao_Titulo", resourceCulture);
            }
        }
        
        public static string MobileSync_ComoFunciona_Titulo {
            get {
                return ResourceManager.GetString("MobileSync_ComoFunciona_Titulo", resourceCulture);
            }
        }
        
        public static string MobileSync_Descricao {
            get {
                return ResourceManager.GetString("MobileSync_Descricao", resourceCulture);
            }
        }
        
        public static string MobileSync_Dispositivos_EmBreve {
            get {
                return ResourceManager.GetString("MobileSync_Dispositivos_EmBreve", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_AEncerrar {
            get {
                return ResourceManager.GetString("MobileSync_Estado_AEncerrar", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_AguardarLigacao {
            get {
                return ResourceManager.GetString("MobileSync_Estado_AguardarLigacao", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_ErroIniciar {
            get {
                return ResourceManager.GetString("MobileSync_Estado_ErroIniciar", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_NenhumLigado {
            get {
                return ResourceManager.GetString("MobileSync_Estado_NenhumLigado", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_ServidorParado {
            get {
                return ResourceManager.GetString("MobileSync_Estado_ServidorParado", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_TelemovelLigado {
            get {
                return ResourceManager.GetString("MobileSync_Estado_TelemovelLigado", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_TelemovelLigadoComIp {
            get {
                return ResourceManager.GetString("MobileSync_Estado_TelemovelLigadoComIp", resourceCulture);
            }
        }
        
        public static string MobileSync_Estado_Titulo {
            get {
                return ResourceManager.GetString("MobileSync_Estado_Titulo", resourceCulture);
            }
        }
        
        public static string MobileSync_Janela_Subtitulo {
            get {
                return ResourceManager.GetString("MobileSync_Janela_Subtitulo", resourceCulture);
            }
        }
        
        public static string MobileSync_Ligado_Descricao {
            get {
                return ResourceManager.GetString("MobileSync_Ligado_Descricao", resourceCulture);
            }
        }
        
        public static string MobileSync_Ligado_Dispositivo {
            get {
                return ResourceManager.GetString("MobileSync_Ligado_Dispositivo", resourceCulture);
            }
        }
        
        public static string MobileSync_Ligado_Nota {
            get {
                return ResourceManager.GetString("MobileSync_Ligado_Nota", resourceCulture);
            }
        }
        
        public static string MobileSync_Ligado_Titulo {
            get {
                return ResourceManager.GetString("MobileSync_Ligado_Titulo", resourceCulture);
            }
        }
        
        public static string MobileSync_NotaRodape {
            get {
                return ResourceManager.GetString("MobileSync_NotaRodape", resourceCulture);
            }
        }
        
        public static string MobileSync_Passo1 {
            get {
                return ResourceManager.GetString("MobileSync_Passo1", resourceCulture);
            }
        }
        
        public static string MobileSync_Passo2 {
            get {
                return ResourceManager.GetString("MobileSync_Passo2", resourceCulture);
            }
        }
        
        public static string MobileSync_Passo3 {
            get {
                return ResourceManager.GetString("MobileSync_Passo3", resourceCulture);
            }
        }
        
        public static string MobileSync_Passo4 {
            get {
                return ResourceManager.GetString("MobileSync_Passo4", resourceCulture);
            }
        }

        public static string MobileSync_Resumo {
            get {
                return ResourceManager.GetString("MobileSync_Resumo", resourceCulture);
            }
        }
        
        public static string MobileSync_Seguranca_Descricao {
            get {
                return ResourceManager.GetString("MobileSync_Seguranca_Descricao", resourceCulture);
            }
        }
        
        public static string MobileSync_Seguranca_Titulo {
            get {
                return ResourceManager.GetString("MobileSync_Seguranca_Titulo", resourceCulture);
            }
        }
        
        public static string MobileSync_Subtitulo {
            get {
                return ResourceManager.GetString("MobileSync_Subtitulo", resourceCulture);
            }
        }
        
        public static string MobileSync_Titulo {
            get {
                return ResourceManager.GetString("MobileSync_Titulo", resourceCulture);
            }
        }
        
        public static string ModoHistorico_AvisoTitulo {
            get {
                return ResourceManager.GetString("ModoHistorico_AvisoTitulo", resourceCulture);
            }
        }
        
        public static string ModoHistorico_BtnEntendi {
            get {
                return ResourceManager.GetString("ModoHistorico_BtnEntendi", resourceCulture);
            }
        }
        
        public static string ModoHistorico_Descricao {
            get {
                return ResourceManager.GetString("ModoHistorico_Descricao", resourceCulture);
            }
        }
        
        public static string ModoHistorico_NaoMostrarNovamente {
            get {
                return ResourceManager.GetString("ModoHistorico_NaoMostrarNovamente", resourceCulture);
            }
        }
        
        public static string ModoHistorico_NaoMostrarNovasAcoes {
            get {
                return ResourceManager.GetString("ModoHistorico_NaoMostrarNovasAcoes", resourceCulture);
            }
        }
        
        public static string ModoHistorico_PeriodoAjuda {
            get {
                return ResourceManager.GetString("ModoHistorico_PeriodoAjuda", resourceCulture);
            }
        }
        
        public static string ModoHistorico_PeriodoSelecionado {
            get {
                return ResourceManager.GetString("ModoHistorico_PeriodoSelecionado", resourceCulture);
            }
        }
        
        public static string ModoHistorico_Rodape {
            get {
                return ResourceManager.GetString("ModoHistorico_Rodape", resourceCulture);
            }
        }
        
        public static string ModoHistorico_Subtitulo {
            get {
                return ResourceManager.GetString("ModoHistorico_Subtitulo", resourceCulture);
            }
        }
        
        public static string ModoHistorico_Titulo {
            get {
                return ResourceManager.GetString("ModoHistorico_Titulo", resourceCulture);
            }
        }
        
        public static string ModoHistorico_TituloJanela {
            get {
                return ResourceManager.GetString("ModoHistorico_TituloJanela", resourceCulture);
            }
        }
        
        public static string MovimentosPorMetodo_DescricaoLista {
            get {
                return ResourceManager.GetString("MovimentosPorMetodo_DescricaoLista", resourceCulture);
            }
        }

        public static string MovimentosRecentes_DescricaoLista {
            get {
                return ResourceManager.GetString("MovimentosRecentes_DescricaoLista", resourceCulture);
            }
        }
        
        public static string Msg_AbaixoDoObjetivo_Poupanca {
            get {
                return ResourceManager.GetString("Msg_AbaixoDoObjetivo_Poupanca", resourceCulture);
            }
        }
        
        public static string Msg_AbrirComprovativoErro {
            get {
                return ResourceManager.GetString("Msg_AbrirComprovativoErro", resourceCulture);
            }
        }
        
        public static string Msg_AbrirFaturaErro {
            get {
                return ResourceManager.GetString("Msg_AbrirFaturaErro", resourceCulture);
            }
        }
        
        public static string Msg_AbrirPaginaApoioErro {
            get {
                return ResourceManager.GetString("Msg_AbrirPaginaApoioErro", resourceCulture);
            }
        }

        public static string Msg_AcessoNegadoPainelPrivado {
            get {
                return ResourceManager.GetString("Msg_AcessoNegadoPainelPrivado", resourceCulture);
            }
        }
        
        public static string Msg_AlterarPinErroGenerico {
            get {
                return ResourceManager.GetString("Msg_AlterarPinErroGenerico", resourceCulture);
            }
        }
        
        public static string Msg_AnexarComprovativoErro {
            get {
                return ResourceManager.GetString("Msg_AnexarComprovativoErro", resourceCulture);
            }
        }
        
        public static string Msg_AnexarComprovativoPrestacao {
            get {
                return ResourceManager.GetString("Msg_AnexarComprovativoPrestacao", resourceCulture);
            }
        }
        
        public static string Msg_ApelidoCartaoObrigatorio {
            get {
                return ResourceManager.GetString("Msg_ApelidoCartaoObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_AppJaAtualizada {
            get {
                return ResourceManager.GetString("Msg_AppJaAtualizada", resourceCulture);
            }
        }
        
        public static string Msg_BackupExportadoSucesso {
            get {
                return ResourceManager.GetString("Msg_BackupExportadoSucesso", resourceCulture);
            }
        }
        
        public static string Msg_BackupExportarErro {
            get {
                return ResourceManager.GetString("Msg_BackupExportarErro", resourceCulture);
            }
        }
        
        public static string Msg_BackupImportadoSucesso {
            get {
                return ResourceManager.GetString("Msg_BackupImportadoSucesso", resourceCulture);
            }
        }
        
        public static string Msg_BackupImportarErro {
            get {
                return ResourceManager.GetString("Msg_BackupImportarErro", resourceCulture);
            }
        }
        
        public static string Msg_CartaoLiquidadoSucesso {
            get {
                return ResourceManager.GetString("Msg_CartaoLiquidadoSucesso", resourceCulture);
            }
        }

        public static string Msg_CartaoSemValorEmDivida {
            get {
                return ResourceManager.GetString("Msg_CartaoSemValorEmDivida", resourceCulture);
            }
        }
        
        public static string Msg_CicloFechadoAlterarDados {
            get {
                return ResourceManager.GetString("Msg_CicloFechadoAlterarDados", resourceCulture);
            }
        }
        
        public static string Msg_CompradorObrigatorio {
            get {
                return ResourceManager.GetString("Msg_CompradorObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_ComprovativoFormatoInvalido {
            get {
                return ResourceManager.GetString("Msg_ComprovativoFormatoInvalido", resourceCulture);
            }
        }
        
        public static string Msg_ComprovativoGeridoDividas {
            get {
                return ResourceManager.GetString("Msg_ComprovativoGeridoDividas", resourceCulture);
            }
        }
        
        public static string Msg_ComprovativoNaoEncontrado {
            get {
                return ResourceManager.GetString("Msg_ComprovativoNaoEncontrado", resourceCulture);
            }
        }
        
        public static string Msg_ConfiguracaoInicialProximoArranque {
            get {
                return ResourceManager.GetString("Msg_ConfiguracaoInicialProximoArranque", resourceCulture);
            }
        }
        
        public static string Msg_ConfirmarLogout {
            get {
                return ResourceManager.GetString("Msg_ConfirmarLogout", resourceCulture);
            }
        }

        public static string Msg_ConfirmarPagamentoPrestacao {
            get {
                return ResourceManager.GetString("Msg_ConfirmarPagamentoPrestacao", resourceCulture);
            }
        }
        
        public static string Msg_CustoAquisicaoValido {
            get {
                return ResourceManager.GetString("Msg_CustoAquisicaoValido", resourceCulture);
            }
        }

        public static string Msg_DadosFinanceirosEliminadosSucesso {
            get {
                return ResourceManager.GetString("Msg_DadosFinanceirosEliminadosSucesso", resourceCulture);
            }
        }
        
        public static string Msg_DataLimiteAnteriorDataInicio {
            get {
                return ResourceManager.GetString("Msg_DataLimiteAnteriorDataInicio", resourceCulture);
            }
        }
        
        public static string Msg_DescricaoObrigatoria {
            get {
                return ResourceManager.GetString("Msg_DescricaoObrigatoria", resourceCulture);
            }
        }
        
        public static string Msg_DestinoObrigatorio {
            get {
                return ResourceManager.GetString("Msg_DestinoObrigatorio", resourceCulture);
            }
        }
        
        public static string Msg_DetalheObservacoes_Planeamento {
            get {
                return ResourceManager.GetString("Msg_DetalheObservacoes_Planeamento", resourceCulture);
            }
        }
        
        public static string Msg_DividaJaLiquidada {
            get {
                return ResourceManager.GetString("Msg_DividaJaLiquidada", resourceCulture);
            }
        }
        
        public static string Msg_DividaPrestacaoInvalida {
            get {
                return ResourceManager.GetString("Msg_DividaPrestacaoInvalida", resourceCulture);
            }
        }
        
        public static string Msg_DividaSemPrestacoesParaRemover {
            get {
                return ResourceManager.GetString("Msg_DividaSemPrestacoesParaRemover", resourceCulture);
            }
        }
        
        public static string Msg_EliminarCartaoConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarCartaoConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarDadosFinanceirosConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarDadosFinanceirosConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarDadosFinanceirosErro {
            get {
                return ResourceManager.GetString("Msg_EliminarDadosFinanceirosErro", resourceCulture);
            }
        }
        
        public static string Msg_EliminarDespesaConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarDespesaConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarDespesaFixaConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarDespesaFixaConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarDividaConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarDividaConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarObjetivoConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarObjetivoConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarPlaneamentoConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarPlaneamentoConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarRecebimentoConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarRecebimentoConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarRecebimentoFixoConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarRecebimentoFixoConfirmacao", resourceCulture);
            }
        }
        
        public static string Msg_EliminarVendaConfirmacao {
            get {
                return ResourceManager.GetString("Msg_EliminarVendaConfirmacao", resourceCulture);
            }
        }

        public static string Msg_EmailInvalido {
            get {
                return ResourceManager.GetString("Msg_EmailInvalido", resourceCulture);
            }
        }
        
        public static string Msg_EmailObrigatorio {
            get {
                return ResourceManager.GetString("Msg_EmailObrigatorio", resourceCulture);
            }
        }
    }
}
