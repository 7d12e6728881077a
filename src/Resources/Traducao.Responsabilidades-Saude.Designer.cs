namespace GestaoFinanceira.Resources {
    public partial class Traducao {
        
        public static string Responsabilidades_Estado_SemComprovativo {
            get {
                return ResourceManager.GetString("Responsabilidades_Estado_SemComprovativo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Atencao_Acao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Atencao_Acao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Atencao_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Atencao_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Atencao_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Atencao_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Estavel_Acao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Estavel_Acao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Estavel_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Estavel_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Estavel_DescricaoInicial {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Estavel_DescricaoInicial", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Estavel_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Estavel_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_PrioridadesAltas_Acao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_PrioridadesAltas_Acao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_PrioridadesAltas_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_PrioridadesAltas_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_PrioridadesAltas_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_PrioridadesAltas_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Semana_Acao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Semana_Acao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Semana_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Semana_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_Semana_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_Semana_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_TudoControlado_Acao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_TudoControlado_Acao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_TudoControlado_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_TudoControlado_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_EstadoGeral_TudoControlado_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_EstadoGeral_TudoControlado_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_Condominio_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_Condominio_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_Condominio_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_Condominio_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_EntidadeConfigurada {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_EntidadeConfigurada", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_Imi_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_Imi_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_Imi_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_Imi_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_NomePadrao {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_NomePadrao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_PagamentoMensal_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_PagamentoMensal_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_PagamentoMensal_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_PagamentoMensal_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_Seguro_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_Seguro_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Habitacao_Seguro_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Habitacao_Seguro_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Lista {
            get {
                return ResourceManager.GetString("Responsabilidades_Lista", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Lista_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Lista_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Lista_Tudo_Controlado {
            get {
                return ResourceManager.GetString("Responsabilidades_Lista_Tudo_Controlado", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Lista_Vazio_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Lista_Vazio_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Poupanca_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Poupanca_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Poupanca_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Poupanca_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Acao {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Acao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_ConfirmadaEm {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_ConfirmadaEm", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Data {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Data", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Estado {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Estado", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Prioridade {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Prioridade", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Responsabilidade {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Responsabilidade", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Tipo {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Tipo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tabela_Coluna_Valor {
            get {
                return ResourceManager.GetString("Responsabilidades_Tabela_Coluna_Valor", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tipo_Comprovativo {
            get {
                return ResourceManager.GetString("Responsabilidades_Tipo_Comprovativo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tipo_Despesa {
            get {
                return ResourceManager.GetString("Responsabilidades_Tipo_Despesa", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tipo_Divida {
            get {
                return ResourceManager.GetString("Responsabilidades_Tipo_Divida", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tipo_Habitacao {
            get {
                return ResourceManager.GetString("Responsabilidades_Tipo_Habitacao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tipo_Poupanca {
            get {
                return ResourceManager.GetString("Responsabilidades_Tipo_Poupanca", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tipo_Viatura {
            get {
                return ResourceManager.GetString("Responsabilidades_Tipo_Viatura", resourceCulture);
            }
        }
        
        public static string Responsabilidades_TituloPainel {
            get {
                return ResourceManager.GetString("Responsabilidades_TituloPainel", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tooltip_Abrir {
            get {
                return ResourceManager.GetString("Responsabilidades_Tooltip_Abrir", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tooltip_ConfirmarCiclo {
            get {
                return ResourceManager.GetString("Responsabilidades_Tooltip_ConfirmarCiclo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tooltip_DesfazerConfirmacao {
            get {
                return ResourceManager.GetString("Responsabilidades_Tooltip_DesfazerConfirmacao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Tooltip_DispensarComprovativo {
            get {
                return ResourceManager.GetString("Responsabilidades_Tooltip_DispensarComprovativo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_Ativas {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_Ativas", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_EmAberto {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_EmAberto", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_Esta_Semana {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_Esta_Semana", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_Hoje_Vencidas {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_Hoje_Vencidas", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_Precisam_Atencao {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_Precisam_Atencao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_ProximosSeteDias {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_ProximosSeteDias", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_Total_Ativas {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_Total_Ativas", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Txt_Card_Valor_Associado {
            get {
                return ResourceManager.GetString("Responsabilidades_Txt_Card_Valor_Associado", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_Documento_DescricaoEntidade {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_Documento_DescricaoEntidade", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_Documento_DescricaoPadrao {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_Documento_DescricaoPadrao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_DocumentoAVencer_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_DocumentoAVencer_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_DocumentoEmFalta_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_DocumentoEmFalta_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_DocumentoEmFalta_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_DocumentoEmFalta_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_DocumentoVencido_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_DocumentoVencido_Titulo", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_PagamentoMensal_Descricao {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_PagamentoMensal_Descricao", resourceCulture);
            }
        }
        
        public static string Responsabilidades_Viatura_PagamentoMensal_Titulo {
            get {
                return ResourceManager.GetString("Responsabilidades_Viatura_PagamentoMensal_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Abrir_DespesaNaoExiste {
            get {
                return ResourceManager.GetString("Saude_Abrir_DespesaNaoExiste", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Comprovativo_Descricao {
            get {
                return ResourceManager.GetString("Saude_Alerta_Comprovativo_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Comprovativo_Titulo {
            get {
                return ResourceManager.GetString("Saude_Alerta_Comprovativo_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Reembolsos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Alerta_Reembolsos_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Reembolsos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Alerta_Reembolsos_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Reserva_Descricao {
            get {
                return ResourceManager.GetString("Saude_Alerta_Reserva_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Reserva_Titulo {
            get {
                return ResourceManager.GetString("Saude_Alerta_Reserva_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Seguro_Descricao {
            get {
                return ResourceManager.GetString("Saude_Alerta_Seguro_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_Seguro_Titulo {
            get {
                return ResourceManager.GetString("Saude_Alerta_Seguro_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_TudoControlado_Descricao {
            get {
                return ResourceManager.GetString("Saude_Alerta_TudoControlado_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Alerta_TudoControlado_Titulo {
            get {
                return ResourceManager.GetString("Saude_Alerta_TudoControlado_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Alertas_Descricao {
            get {
                return ResourceManager.GetString("Saude_Alertas_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Alertas_Titulo {
            get {
                return ResourceManager.GetString("Saude_Alertas_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Analisar_Mensagem {
            get {
                return ResourceManager.GetString("Saude_Analisar_Mensagem", resourceCulture);
            }
        }
        
        public static string Saude_Analisar_Titulo {
            get {
                return ResourceManager.GetString("Saude_Analisar_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Alertas {
            get {
                return ResourceManager.GetString("Saude_Analise_Alertas", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Comprovativos {
            get {
                return ResourceManager.GetString("Saude_Analise_Comprovativos", resourceCulture);
            }
        }
        
        public static string Saude_Analise_ComprovativosEmFalta {
            get {
                return ResourceManager.GetString("Saude_Analise_ComprovativosEmFalta", resourceCulture);
            }
        }
        
        public static string Saude_Analise_CustoMensalPrevisto {
            get {
                return ResourceManager.GetString("Saude_Analise_CustoMensalPrevisto", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Descricao {
            get {
                return ResourceManager.GetString("Saude_Analise_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Analise_MediaMensal {
            get {
                return ResourceManager.GetString("Saude_Analise_MediaMensal", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Orcamento {
            get {
                return ResourceManager.GetString("Saude_Analise_Orcamento", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Orcamento_ComUso {
            get {
                return ResourceManager.GetString("Saude_Analise_Orcamento_ComUso", resourceCulture);
            }
        }
        
        public static string Saude_Analise_OrcamentoNaoConfigurado {
            get {
                return ResourceManager.GetString("Saude_Analise_OrcamentoNaoConfigurado", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Periodo {
            get {
                return ResourceManager.GetString("Saude_Analise_Periodo", resourceCulture);
            }
        }
        
        public static string Saude_Analise_PrevisaoAnual {
            get {
                return ResourceManager.GetString("Saude_Analise_PrevisaoAnual", resourceCulture);
            }
        }
        
        public static string Saude_Analise_PrevisaoAnual_ComValor {
            get {
                return ResourceManager.GetString("Saude_Analise_PrevisaoAnual_ComValor", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_Comprovativos {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_Comprovativos", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_Estavel {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_Estavel", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_Geral {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_Geral", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_OrcamentoAlto {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_OrcamentoAlto", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_OrcamentoUltrapassado {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_OrcamentoUltrapassado", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_Reembolsos {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_Reembolsos", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Recomendacao_Reserva {
            get {
                return ResourceManager.GetString("Saude_Analise_Recomendacao_Reserva", resourceCulture);
            }
        }
        
        public static string Saude_Analise_RecomendacaoTitulo {
            get {
                return ResourceManager.GetString("Saude_Analise_RecomendacaoTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Analise_ReembolsosPendentes {
            get {
                return ResourceManager.GetString("Saude_Analise_ReembolsosPendentes", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Reserva {
            get {
                return ResourceManager.GetString("Saude_Analise_Reserva", resourceCulture);
            }
        }
        
        public static string Saude_Analise_ReservaNaoConfigurada {
            get {
                return ResourceManager.GetString("Saude_Analise_ReservaNaoConfigurada", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Seguro {
            get {
                return ResourceManager.GetString("Saude_Analise_Seguro", resourceCulture);
            }
        }
        
        public static string Saude_Analise_SeguroAtivo {
            get {
                return ResourceManager.GetString("Saude_Analise_SeguroAtivo", resourceCulture);
            }
        }
        
        public static string Saude_Analise_SeguroNaoConfigurado {
            get {
                return ResourceManager.GetString("Saude_Analise_SeguroNaoConfigurado", resourceCulture);
            }
        }
        
        public static string Saude_Analise_Titulo {
            get {
                return ResourceManager.GetString("Saude_Analise_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Analise_TotalPago {
            get {
                return ResourceManager.GetString("Saude_Analise_TotalPago", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Atencao {
            get {
                return ResourceManager.GetString("Saude_Badge_Atencao", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Ativo {
            get {
                return ResourceManager.GetString("Saude_Badge_Ativo", resourceCulture);
            }
        }
        
        public static string Saude_Badge_CategoriaSaude {
            get {
                return ResourceManager.GetString("Saude_Badge_CategoriaSaude", resourceCulture);
            }
        }
        
        public static string Saude_Badge_ComprovativoEmFalta {
            get {
                return ResourceManager.GetString("Saude_Badge_ComprovativoEmFalta", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Concluido {
            get {
                return ResourceManager.GetString("Saude_Badge_Concluido", resourceCulture);
            }
        }
        
        public static string Saude_Badge_DespesaGeral {
            get {
                return ResourceManager.GetString("Saude_Badge_DespesaGeral", resourceCulture);
            }
        }
        
        public static string Saude_Badge_PagamentoParcial {
            get {
                return ResourceManager.GetString("Saude_Badge_PagamentoParcial", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Pendente {
            get {
                return ResourceManager.GetString("Saude_Badge_Pendente", resourceCulture);
            }
        }
        
        public static string Saude_Badge_PorPagar {
            get {
                return ResourceManager.GetString("Saude_Badge_PorPagar", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Previsto {
            get {
                return ResourceManager.GetString("Saude_Badge_Previsto", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Recorrente {
            get {
                return ResourceManager.GetString("Saude_Badge_Recorrente", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Reembolsavel {
            get {
                return ResourceManager.GetString("Saude_Badge_Reembolsavel", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Rever {
            get {
                return ResourceManager.GetString("Saude_Badge_Rever", resourceCulture);
            }
        }
        
        public static string Saude_Badge_Sugestao {
            get {
                return ResourceManager.GetString("Saude_Badge_Sugestao", resourceCulture);
            }
        }
        
        public static string Saude_Btn_Analisar {
            get {
                return ResourceManager.GetString("Saude_Btn_Analisar", resourceCulture);
            }
        }
        
        public static string Saude_Btn_ConfigurarPainel {
            get {
                return ResourceManager.GetString("Saude_Btn_ConfigurarPainel", resourceCulture);
            }
        }
        
        public static string Saude_Btn_ConfigurarReserva {
            get {
                return ResourceManager.GetString("Saude_Btn_ConfigurarReserva", resourceCulture);
            }
        }
        
        public static string Saude_Btn_ConfigurarSeguro {
            get {
                return ResourceManager.GetString("Saude_Btn_ConfigurarSeguro", resourceCulture);
            }
        }
        
        public static string Saude_Btn_RegistarDespesa {
            get {
                return ResourceManager.GetString("Saude_Btn_RegistarDespesa", resourceCulture);
            }
        }
        
        public static string Saude_Card_AlertasSubtitulo {
            get {
                return ResourceManager.GetString("Saude_Card_AlertasSubtitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_AlertasTitulo {
            get {
                return ResourceManager.GetString("Saude_Card_AlertasTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_CustoSubtitulo {
            get {
                return ResourceManager.GetString("Saude_Card_CustoSubtitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_CustoTitulo {
            get {
                return ResourceManager.GetString("Saude_Card_CustoTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_GastoSubtitulo {
            get {
                return ResourceManager.GetString("Saude_Card_GastoSubtitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_GastoTitulo {
            get {
                return ResourceManager.GetString("Saude_Card_GastoTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_ReembolsosSubtitulo {
            get {
                return ResourceManager.GetString("Saude_Card_ReembolsosSubtitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_ReembolsosTitulo {
            get {
                return ResourceManager.GetString("Saude_Card_ReembolsosTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_ReservaSubtitulo {
            get {
                return ResourceManager.GetString("Saude_Card_ReservaSubtitulo", resourceCulture);
            }
        }
        
        public static string Saude_Card_ReservaTitulo {
            get {
                return ResourceManager.GetString("Saude_Card_ReservaTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Col_Acoes {
            get {
                return ResourceManager.GetString("Saude_Col_Acoes", resourceCulture);
            }
        }
        
        public static string Saude_Col_Data {
            get {
                return ResourceManager.GetString("Saude_Col_Data", resourceCulture);
            }
        }
        
        public static string Saude_Col_Despesa {
            get {
                return ResourceManager.GetString("Saude_Col_Despesa", resourceCulture);
            }
        }
        
        public static string Saude_Col_Estado {
            get {
                return ResourceManager.GetString("Saude_Col_Estado", resourceCulture);
            }
        }
        
        public static string Saude_Col_Tipo {
            get {
                return ResourceManager.GetString("Saude_Col_Tipo", resourceCulture);
            }
        }
        
        public static string Saude_Col_Valor {
            get {
                return ResourceManager.GetString("Saude_Col_Valor", resourceCulture);
            }
        }
        
        public static string Saude_Comprovativos_EmFalta_Plural {
            get {
                return ResourceManager.GetString("Saude_Comprovativos_EmFalta_Plural", resourceCulture);
            }
        }
        
        public static string Saude_Comprovativos_EmFalta_Singular {
            get {
                return ResourceManager.GetString("Saude_Comprovativos_EmFalta_Singular", resourceCulture);
            }
        }
        
        public static string Saude_ConfigurarPainel_Mensagem {
            get {
                return ResourceManager.GetString("Saude_ConfigurarPainel_Mensagem", resourceCulture);
            }
        }
        
        public static string Saude_ConfigurarPainel_Titulo {
            get {
                return ResourceManager.GetString("Saude_ConfigurarPainel_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_ConfigurarReserva_Mensagem {
            get {
                return ResourceManager.GetString("Saude_ConfigurarReserva_Mensagem", resourceCulture);
            }
        }
        
        public static string Saude_ConfigurarReserva_Titulo {
            get {
                return ResourceManager.GetString("Saude_ConfigurarReserva_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_ConfigurarSeguro_Mensagem {
            get {
                return ResourceManager.GetString("Saude_ConfigurarSeguro_Mensagem", resourceCulture);
            }
        }
        
        public static string Saude_ConfigurarSeguro_Titulo {
            get {
                return ResourceManager.GetString("Saude_ConfigurarSeguro_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_DescricaoPainel {
            get {
                return ResourceManager.GetString("Saude_DescricaoPainel", resourceCulture);
            }
        }
        
        public static string Saude_Despesa_DescricaoPadrao {
            get {
                return ResourceManager.GetString("Saude_Despesa_DescricaoPadrao", resourceCulture);
            }
        }
        
        public static string Saude_DespesaGeral_DescricaoPadrao {
            get {
                return ResourceManager.GetString("Saude_DespesaGeral_DescricaoPadrao", resourceCulture);
            }
        }
        
        public static string Saude_DespesaGeral_TituloPadrao {
            get {
                return ResourceManager.GetString("Saude_DespesaGeral_TituloPadrao", resourceCulture);
            }
        }
        
        public static string Saude_Despesas_Ajuda {
            get {
                return ResourceManager.GetString("Saude_Despesas_Ajuda", resourceCulture);
            }
        }
        
        public static string Saude_Despesas_Descricao {
            get {
                return ResourceManager.GetString("Saude_Despesas_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Despesas_Titulo {
            get {
                return ResourceManager.GetString("Saude_Despesas_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_DespesasVazio_Descricao {
            get {
                return ResourceManager.GetString("Saude_DespesasVazio_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_DespesasVazio_Titulo {
            get {
                return ResourceManager.GetString("Saude_DespesasVazio_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Eliminar_Confirmacao {
            get {
                return ResourceManager.GetString("Saude_Eliminar_Confirmacao", resourceCulture);
            }
        }
        
        public static string Saude_Eliminar_DespesaGeralMensagem {
            get {
                return ResourceManager.GetString("Saude_Eliminar_DespesaGeralMensagem", resourceCulture);
            }
        }
        
        public static string Saude_Eliminar_ErroMensagem {
            get {
                return ResourceManager.GetString("Saude_Eliminar_ErroMensagem", resourceCulture);
            }
        }
        
        public static string Saude_Eliminar_SucessoMensagem {
            get {
                return ResourceManager.GetString("Saude_Eliminar_SucessoMensagem", resourceCulture);
            }
        }
        
        public static string Saude_Eliminar_SucessoTitulo {
            get {
                return ResourceManager.GetString("Saude_Eliminar_SucessoTitulo", resourceCulture);
            }
        }
        
        public static string Saude_Eliminar_Titulo {
            get {
                return ResourceManager.GetString("Saude_Eliminar_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Estado_Comprovativos_Acao {
            get {
                return ResourceManager.GetString("Saude_Estado_Comprovativos_Acao", resourceCulture);
            }
        }
        
        public static string Saude_Estado_Comprovativos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Estado_Comprovativos_Descricao", resourceCulture);
            }
        }
        
        public static string Saude_Estado_Comprovativos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Estado_Comprovativos_Titulo", resourceCulture);
            }
        }
        
        public static string Saude_Estado_Estavel_Acao {
            get {
                return ResourceManager.GetString("Saude_Estado_Estavel_Acao", resourceCulture);
            }
        }
    }
}
