namespace GestaoFinanceira.Resources {
    /// <summary>
    ///   Uma classe de recurso fortemente tipificada, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    public partial class Traducao {

        public static string Saude_Estado_Estavel_Descricao {
            get {
                return ResourceManager.GetString("Saude_Estado_Estavel_Descricao", resourceCulture);
            }
        }

        public static string Saude_Estado_Estavel_Titulo {
            get {
                return ResourceManager.GetString("Saude_Estado_Estavel_Titulo", resourceCulture);
            }
        }

        public static string Saude_Estado_Reembolsos_Acao {
            get {
                return ResourceManager.GetString("Saude_Estado_Reembolsos_Acao", resourceCulture);
            }
        }

        public static string Saude_Estado_Reembolsos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Estado_Reembolsos_Descricao", resourceCulture);
            }
        }

        public static string Saude_Estado_Reembolsos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Estado_Reembolsos_Titulo", resourceCulture);
            }
        }

        public static string Saude_Estado_Reserva_Acao {
            get {
                return ResourceManager.GetString("Saude_Estado_Reserva_Acao", resourceCulture);
            }
        }

        public static string Saude_Estado_Reserva_Descricao {
            get {
                return ResourceManager.GetString("Saude_Estado_Reserva_Descricao", resourceCulture);
            }
        }

        public static string Saude_Estado_Reserva_Titulo {
            get {
                return ResourceManager.GetString("Saude_Estado_Reserva_Titulo", resourceCulture);
            }
        }

        public static string Saude_Estado_Rever_Acao {
            get {
                return ResourceManager.GetString("Saude_Estado_Rever_Acao", resourceCulture);
            }
        }

        public static string Saude_Estado_Rever_Descricao {
            get {
                return ResourceManager.GetString("Saude_Estado_Rever_Descricao", resourceCulture);
            }
        }

        public static string Saude_Estado_Rever_Titulo {
            get {
                return ResourceManager.GetString("Saude_Estado_Rever_Titulo", resourceCulture);
            }
        }

        public static string Saude_EstadoDetalhe_APagar {
            get {
                return ResourceManager.GetString("Saude_EstadoDetalhe_APagar", resourceCulture);
            }
        }

        public static string Saude_EstadoDetalhe_Pago {
            get {
                return ResourceManager.GetString("Saude_EstadoDetalhe_Pago", resourceCulture);
            }
        }

        public static string Saude_EstadoDetalhe_Parcial {
            get {
                return ResourceManager.GetString("Saude_EstadoDetalhe_Parcial", resourceCulture);
            }
        }

        public static string Saude_Evento_Medicamento_Descricao {
            get {
                return ResourceManager.GetString("Saude_Evento_Medicamento_Descricao", resourceCulture);
            }
        }

        public static string Saude_Evento_Reembolso_Descricao {
            get {
                return ResourceManager.GetString("Saude_Evento_Reembolso_Descricao", resourceCulture);
            }
        }

        public static string Saude_Evento_Reembolso_Titulo {
            get {
                return ResourceManager.GetString("Saude_Evento_Reembolso_Titulo", resourceCulture);
            }
        }

        public static string Saude_Evento_Seguro_Descricao {
            get {
                return ResourceManager.GetString("Saude_Evento_Seguro_Descricao", resourceCulture);
            }
        }

        public static string Saude_Evento_Seguro_Titulo {
            get {
                return ResourceManager.GetString("Saude_Evento_Seguro_Titulo", resourceCulture);
            }
        }

        public static string Saude_Evento_SemEventos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Evento_SemEventos_Descricao", resourceCulture);
            }
        }

        public static string Saude_Evento_SemEventos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Evento_SemEventos_Titulo", resourceCulture);
            }
        }

        public static string Saude_Eventos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Eventos_Descricao", resourceCulture);
            }
        }

        public static string Saude_Eventos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Eventos_Titulo", resourceCulture);
            }
        }

        public static string Saude_Medicacao_Descricao {
            get {
                return ResourceManager.GetString("Saude_Medicacao_Descricao", resourceCulture);
            }
        }

        public static string Saude_Medicacao_Titulo {
            get {
                return ResourceManager.GetString("Saude_Medicacao_Titulo", resourceCulture);
            }
        }

        public static string Saude_Medicamento_LinhaDescricao {
            get {
                return ResourceManager.GetString("Saude_Medicamento_LinhaDescricao", resourceCulture);
            }
        }

        public static string Saude_Modo_Descricao {
            get {
                return ResourceManager.GetString("Saude_Modo_Descricao", resourceCulture);
            }
        }

        public static string Saude_Modo_Titulo {
            get {
                return ResourceManager.GetString("Saude_Modo_Titulo", resourceCulture);
            }
        }

        public static string Saude_Perfil_Intensivo {
            get {
                return ResourceManager.GetString("Saude_Perfil_Intensivo", resourceCulture);
            }
        }

        public static string Saude_Perfil_Personalizado {
            get {
                return ResourceManager.GetString("Saude_Perfil_Personalizado", resourceCulture);
            }
        }

        public static string Saude_Perfil_Recorrente {
            get {
                return ResourceManager.GetString("Saude_Perfil_Recorrente", resourceCulture);
            }
        }

        public static string Saude_Perfil_Simples {
            get {
                return ResourceManager.GetString("Saude_Perfil_Simples", resourceCulture);
            }
        }

        public static string Saude_PerfilAcao_Intensivo {
            get {
                return ResourceManager.GetString("Saude_PerfilAcao_Intensivo", resourceCulture);
            }
        }

        public static string Saude_PerfilAcao_Personalizado {
            get {
                return ResourceManager.GetString("Saude_PerfilAcao_Personalizado", resourceCulture);
            }
        }

        public static string Saude_PerfilAcao_Recorrente {
            get {
                return ResourceManager.GetString("Saude_PerfilAcao_Recorrente", resourceCulture);
            }
        }

        public static string Saude_PerfilAcao_Simples {
            get {
                return ResourceManager.GetString("Saude_PerfilAcao_Simples", resourceCulture);
            }
        }

        public static string Saude_PerfilAtual_Intensivo {
            get {
                return ResourceManager.GetString("Saude_PerfilAtual_Intensivo", resourceCulture);
            }
        }

        public static string Saude_PerfilAtual_Personalizado {
            get {
                return ResourceManager.GetString("Saude_PerfilAtual_Personalizado", resourceCulture);
            }
        }

        public static string Saude_PerfilAtual_Recorrente {
            get {
                return ResourceManager.GetString("Saude_PerfilAtual_Recorrente", resourceCulture);
            }
        }

        public static string Saude_PerfilAtual_Simples {
            get {
                return ResourceManager.GetString("Saude_PerfilAtual_Simples", resourceCulture);
            }
        }

        public static string Saude_PerfilDescricao_Intensivo {
            get {
                return ResourceManager.GetString("Saude_PerfilDescricao_Intensivo", resourceCulture);
            }
        }

        public static string Saude_PerfilDescricao_Personalizado {
            get {
                return ResourceManager.GetString("Saude_PerfilDescricao_Personalizado", resourceCulture);
            }
        }

        public static string Saude_PerfilDescricao_Recorrente {
            get {
                return ResourceManager.GetString("Saude_PerfilDescricao_Recorrente", resourceCulture);
            }
        }

        public static string Saude_PerfilDescricao_Simples {
            get {
                return ResourceManager.GetString("Saude_PerfilDescricao_Simples", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_Aprovado {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_Aprovado", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_Cancelado {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_Cancelado", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_EmAnalise {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_EmAnalise", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_Enviado {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_Enviado", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_PorEnviar {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_PorEnviar", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_Recebido {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_Recebido", resourceCulture);
            }
        }

        public static string Saude_Reembolso_Estado_Recusado {
            get {
                return ResourceManager.GetString("Saude_Reembolso_Estado_Recusado", resourceCulture);
            }
        }

        public static string Saude_Reembolso_LinhaDescricao {
            get {
                return ResourceManager.GetString("Saude_Reembolso_LinhaDescricao", resourceCulture);
            }
        }

        public static string Saude_Reembolso_TituloGenerico {
            get {
                return ResourceManager.GetString("Saude_Reembolso_TituloGenerico", resourceCulture);
            }
        }

        public static string Saude_Reembolsos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Reembolsos_Descricao", resourceCulture);
            }
        }

        public static string Saude_Reembolsos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Reembolsos_Titulo", resourceCulture);
            }
        }

        public static string Saude_Reserva_Descricao {
            get {
                return ResourceManager.GetString("Saude_Reserva_Descricao", resourceCulture);
            }
        }

        public static string Saude_Reserva_Detalhe {
            get {
                return ResourceManager.GetString("Saude_Reserva_Detalhe", resourceCulture);
            }
        }

        public static string Saude_Reserva_SemObjetivo {
            get {
                return ResourceManager.GetString("Saude_Reserva_SemObjetivo", resourceCulture);
            }
        }

        public static string Saude_Reserva_Titulo {
            get {
                return ResourceManager.GetString("Saude_Reserva_Titulo", resourceCulture);
            }
        }

        public static string Saude_Seguro_Descricao {
            get {
                return ResourceManager.GetString("Saude_Seguro_Descricao", resourceCulture);
            }
        }

        public static string Saude_Seguro_DetalheConfigurado {
            get {
                return ResourceManager.GetString("Saude_Seguro_DetalheConfigurado", resourceCulture);
            }
        }

        public static string Saude_Seguro_SemSeguro {
            get {
                return ResourceManager.GetString("Saude_Seguro_SemSeguro", resourceCulture);
            }
        }

        public static string Saude_Seguro_SemSeguroDetalhe {
            get {
                return ResourceManager.GetString("Saude_Seguro_SemSeguroDetalhe", resourceCulture);
            }
        }

        public static string Saude_Seguro_Titulo {
            get {
                return ResourceManager.GetString("Saude_Seguro_Titulo", resourceCulture);
            }
        }

        public static string Saude_Tipo_Analises {
            get {
                return ResourceManager.GetString("Saude_Tipo_Analises", resourceCulture);
            }
        }

        public static string Saude_Tipo_Apoio {
            get {
                return ResourceManager.GetString("Saude_Tipo_Apoio", resourceCulture);
            }
        }

        public static string Saude_Tipo_BemEstar {
            get {
                return ResourceManager.GetString("Saude_Tipo_BemEstar", resourceCulture);
            }
        }

        public static string Saude_Tipo_Consulta {
            get {
                return ResourceManager.GetString("Saude_Tipo_Consulta", resourceCulture);
            }
        }

        public static string Saude_Tipo_Dentista {
            get {
                return ResourceManager.GetString("Saude_Tipo_Dentista", resourceCulture);
            }
        }

        public static string Saude_Tipo_Equipamento {
            get {
                return ResourceManager.GetString("Saude_Tipo_Equipamento", resourceCulture);
            }
        }

        public static string Saude_Tipo_Exames {
            get {
                return ResourceManager.GetString("Saude_Tipo_Exames", resourceCulture);
            }
        }

        public static string Saude_Tipo_Farmacia {
            get {
                return ResourceManager.GetString("Saude_Tipo_Farmacia", resourceCulture);
            }
        }

        public static string Saude_Tipo_Fisioterapia {
            get {
                return ResourceManager.GetString("Saude_Tipo_Fisioterapia", resourceCulture);
            }
        }

        public static string Saude_Tipo_Hospital {
            get {
                return ResourceManager.GetString("Saude_Tipo_Hospital", resourceCulture);
            }
        }

        public static string Saude_Tipo_Medicacao {
            get {
                return ResourceManager.GetString("Saude_Tipo_Medicacao", resourceCulture);
            }
        }

        public static string Saude_Tipo_Nutricao {
            get {
                return ResourceManager.GetString("Saude_Tipo_Nutricao", resourceCulture);
            }
        }

        public static string Saude_Tipo_OculosLentes {
            get {
                return ResourceManager.GetString("Saude_Tipo_OculosLentes", resourceCulture);
            }
        }

        public static string Saude_Tipo_Outro {
            get {
                return ResourceManager.GetString("Saude_Tipo_Outro", resourceCulture);
            }
        }

        public static string Saude_Tipo_Psicologia {
            get {
                return ResourceManager.GetString("Saude_Tipo_Psicologia", resourceCulture);
            }
        }

        public static string Saude_Tipo_Saude {
            get {
                return ResourceManager.GetString("Saude_Tipo_Saude", resourceCulture);
            }
        }

        public static string Saude_Tipo_Seguro {
            get {
                return ResourceManager.GetString("Saude_Tipo_Seguro", resourceCulture);
            }
        }

        public static string Saude_Tipo_Transporte {
            get {
                return ResourceManager.GetString("Saude_Tipo_Transporte", resourceCulture);
            }
        }

        public static string Saude_Tipo_Urgencia {
            get {
                return ResourceManager.GetString("Saude_Tipo_Urgencia", resourceCulture);
            }
        }

        public static string Saude_Tipo_Vacinas {
            get {
                return ResourceManager.GetString("Saude_Tipo_Vacinas", resourceCulture);
            }
        }

        public static string Saude_TituloPainel {
            get {
                return ResourceManager.GetString("Saude_TituloPainel", resourceCulture);
            }
        }

        public static string Saude_Tooltip_AbrirDespesa {
            get {
                return ResourceManager.GetString("Saude_Tooltip_AbrirDespesa", resourceCulture);
            }
        }

        public static string Saude_Tooltip_EliminarDespesa {
            get {
                return ResourceManager.GetString("Saude_Tooltip_EliminarDespesa", resourceCulture);
            }
        }

        public static string Saude_Tratamentos_Descricao {
            get {
                return ResourceManager.GetString("Saude_Tratamentos_Descricao", resourceCulture);
            }
        }

        public static string Saude_Tratamentos_Titulo {
            get {
                return ResourceManager.GetString("Saude_Tratamentos_Titulo", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Bloco_Medicacao {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Bloco_Medicacao", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Bloco_Reembolsos {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Bloco_Reembolsos", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Bloco_Reserva {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Bloco_Reserva", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Bloco_Seguro {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Bloco_Seguro", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Bloco_Tratamentos {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Bloco_Tratamentos", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Blocos_Titulo {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Blocos_Titulo", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Erro_Guardar {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Erro_Guardar", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Estado_Carregado {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Estado_Carregado", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Financeiro_Titulo {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Financeiro_Titulo", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Guardar {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Guardar", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_NomeSeguro {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_NomeSeguro", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Observacoes {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Observacoes", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Perfil_Titulo {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Perfil_Titulo", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_ReservaMensal {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_ReservaMensal", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_SeguroAtivo {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_SeguroAtivo", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Subtitulo {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Subtitulo", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_TituloJanela {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_TituloJanela", resourceCulture);
            }
        }

        public static string SaudeConfiguracao_Validacao_ReservaMensal {
            get {
                return ResourceManager.GetString("SaudeConfiguracao_Validacao_ReservaMensal", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_Data {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_Data", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_Descricao {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_Descricao", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_Entidade {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_Entidade", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_Estado {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_Estado", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_MetodoPagamento {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_MetodoPagamento", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_Tipo {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_Tipo", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_ValorPago {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_ValorPago", resourceCulture);
            }
        }

        public static string SaudeDespesa_Campo_ValorTotal {
            get {
                return ResourceManager.GetString("SaudeDespesa_Campo_ValorTotal", resourceCulture);
            }
        }

        public static string SaudeDespesa_Comprovativo_Anexado {
            get {
                return ResourceManager.GetString("SaudeDespesa_Comprovativo_Anexado", resourceCulture);
            }
        }

        public static string SaudeDespesa_Comprovativo_Nenhum {
            get {
                return ResourceManager.GetString("SaudeDespesa_Comprovativo_Nenhum", resourceCulture);
            }
        }

        public static string SaudeDespesa_Comprovativo_NovoSelecionado {
            get {
                return ResourceManager.GetString("SaudeDespesa_Comprovativo_NovoSelecionado", resourceCulture);
            }
        }

        public static string SaudeDespesa_Comprovativo_SeraRemovido {
            get {
                return ResourceManager.GetString("SaudeDespesa_Comprovativo_SeraRemovido", resourceCulture);
            }
        }

        public static string SaudeDespesa_Comprovativo_Titulo {
            get {
                return ResourceManager.GetString("SaudeDespesa_Comprovativo_Titulo", resourceCulture);
            }
        }

        public static string SaudeDespesa_Editar_Titulo {
            get {
                return ResourceManager.GetString("SaudeDespesa_Editar_Titulo", resourceCulture);
            }
        }

        public static string SaudeDespesa_ErroGuardar_Mensagem {
            get {
                return ResourceManager.GetString("SaudeDespesa_ErroGuardar_Mensagem", resourceCulture);
            }
        }

        public static string SaudeDespesa_ErroGuardar_Titulo {
            get {
                return ResourceManager.GetString("SaudeDespesa_ErroGuardar_Titulo", resourceCulture);
            }
        }

        public static string SaudeDespesa_Nova_Titulo {
            get {
                return ResourceManager.GetString("SaudeDespesa_Nova_Titulo", resourceCulture);
            }
        }

        public static string SaudeDespesa_Opcao_AfetaOrcamento {
            get {
                return ResourceManager.GetString("SaudeDespesa_Opcao_AfetaOrcamento", resourceCulture);
            }
        }

        public static string SaudeDespesa_Opcao_Comparticipado {
            get {
                return ResourceManager.GetString("SaudeDespesa_Opcao_Comparticipado", resourceCulture);
            }
        }

        public static string SaudeDespesa_Opcao_Recorrente {
            get {
                return ResourceManager.GetString("SaudeDespesa_Opcao_Recorrente", resourceCulture);
            }
        }

        public static string SaudeDespesa_Opcao_Reembolsavel {
            get {
                return ResourceManager.GetString("SaudeDespesa_Opcao_Reembolsavel", resourceCulture);
            }
        }

        public static string SaudeDespesa_Subtitulo {
            get {
                return ResourceManager.GetString("SaudeDespesa_Subtitulo", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Analises {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Analises", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_BemEstar {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_BemEstar", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Consulta {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Consulta", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_CuidadorApoio {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_CuidadorApoio", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Dentista {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Dentista", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_EquipamentoMedico {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_EquipamentoMedico", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Exames {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Exames", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Farmacia {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Farmacia", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Fisioterapia {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Fisioterapia", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Hospital {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Hospital", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Nutricao {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Nutricao", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_OculosLentes {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_OculosLentes", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Outro {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Outro", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Psicologia {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Psicologia", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Seguro {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Seguro", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_TransporteMedico {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_TransporteMedico", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Urgencia {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Urgencia", resourceCulture);
            }
        }

        public static string SaudeDespesa_Tipo_Vacinas {
            get {
                return ResourceManager.GetString("SaudeDespesa_Tipo_Vacinas", resourceCulture);
            }
        }

        public static string SaudeDespesa_Validacao_Data {
            get {
                return ResourceManager.GetString("SaudeDespesa_Validacao_Data", resourceCulture);
            }
        }

        public static string SaudeDespesa_Validacao_Descricao {
            get {
                return ResourceManager.GetString("SaudeDespesa_Validacao_Descricao", resourceCulture);
            }
        }

        public static string SaudeDespesa_Validacao_Parcial {
            get {
                return ResourceManager.GetString("SaudeDespesa_Validacao_Parcial", resourceCulture);
            }
        }

        public static string SaudeDespesa_Validacao_Valor {
            get {
                return ResourceManager.GetString("SaudeDespesa_Validacao_Valor", resourceCulture);
            }
        }

        public static string SaudeDespesa_Validacao_ValorPago {
            get {
                return ResourceManager.GetString("SaudeDespesa_Validacao_ValorPago", resourceCulture);
            }
        }

        public static string Simulacao_Badge_Atencao {
            get {
                return ResourceManager.GetString("Simulacao_Badge_Atencao", resourceCulture);
            }
        }

        public static string Simulacao_Badge_Aumento {
            get {
                return ResourceManager.GetString("Simulacao_Badge_Aumento", resourceCulture);
            }
        }

        public static string Simulacao_Badge_BaixoImpacto {
            get {
                return ResourceManager.GetString("Simulacao_Badge_BaixoImpacto", resourceCulture);
            }
        }

        public static string Simulacao_Badge_Elevada {
            get {
                return ResourceManager.GetString("Simulacao_Badge_Elevada", resourceCulture);
            }
        }

        public static string Simulacao_Badge_ImpactoAlto {
            get {
                return ResourceManager.GetString("Simulacao_Badge_ImpactoAlto", resourceCulture);
            }
        }

        public static string Simulacao_Badge_ImpactoMedio {
            get {
                return ResourceManager.GetString("Simulacao_Badge_ImpactoMedio", resourceCulture);
            }
        }

        public static string Simulacao_Badge_Liquidada {
            get {
                return ResourceManager.GetString("Simulacao_Badge_Liquidada", resourceCulture);
            }
        }

        public static string Simulacao_Badge_Reducao {
            get {
                return ResourceManager.GetString("Simulacao_Badge_Reducao", resourceCulture);
            }
        }

        public static string Simulacao_Badge_Saudavel {
            get {
                return ResourceManager.GetString("Simulacao_Badge_Saudavel", resourceCulture);
            }
        }

        public static string Simulacao_Badge_SemCalculo {
            get {
                return ResourceManager.GetString("Simulacao_Badge_SemCalculo", resourceCulture);
            }
        }

        public static string Simulacao_Campo_Desconto {
            get {
                return ResourceManager.GetString("Simulacao_Campo_Desconto", resourceCulture);
            }
        }

        public static string Simulacao_Campo_DespesasMensais {
            get {
                return ResourceManager.GetString("Simulacao_Campo_DespesasMensais", resourceCulture);
            }
        }

        public static string Simulacao_Campo_DespesasMensaisEssenciais {
            get {
                return ResourceManager.GetString("Simulacao_Campo_DespesasMensaisEssenciais", resourceCulture);
            }
        }

        public static string Simulacao_Campo_DiasRestantes {
            get {
                return ResourceManager.GetString("Simulacao_Campo_DiasRestantes", resourceCulture);
            }
        }

        public static string Simulacao_Campo_MesesRestantes {
            get {
                return ResourceManager.GetString("Simulacao_Campo_MesesRestantes", resourceCulture);
            }
        }

        public static string Simulacao_Campo_MesesSeguranca {
            get {
                return ResourceManager.GetString("Simulacao_Campo_MesesSeguranca", resourceCulture);
            }
        }

        public static string Simulacao_Campo_NumeroMeses {
            get {
                return ResourceManager.GetString("Simulacao_Campo_NumeroMeses", resourceCulture);
            }
        }

        public static string Simulacao_Campo_NumeroPessoas {
            get {
                return ResourceManager.GetString("Simulacao_Campo_NumeroPessoas", resourceCulture);
            }
        }

        public static string Simulacao_Campo_OrdenadoMensal {
            get {
                return ResourceManager.GetString("Simulacao_Campo_OrdenadoMensal", resourceCulture);
            }
        }

        public static string Simulacao_Campo_OrdenadoMensalLiquido {
            get {
                return ResourceManager.GetString("Simulacao_Campo_OrdenadoMensalLiquido", resourceCulture);
            }
        }

        public static string Simulacao_Campo_Percentagem {
            get {
                return ResourceManager.GetString("Simulacao_Campo_Percentagem", resourceCulture);
            }
        }

        public static string Simulacao_Campo_PoupancaMensal {
            get {
                return ResourceManager.GetString("Simulacao_Campo_PoupancaMensal", resourceCulture);
            }
        }

        public static string Simulacao_Campo_Prazo {
            get {
                return ResourceManager.GetString("Simulacao_Campo_Prazo", resourceCulture);
            }
        }

        public static string Simulacao_Campo_PrecoOriginal {
            get {
                return ResourceManager.GetString("Simulacao_Campo_PrecoOriginal", resourceCulture);
            }
        }

        public static string Simulacao_Campo_PrestacaoMensal {
            get {
                return ResourceManager.GetString("Simulacao_Campo_PrestacaoMensal", resourceCulture);
            }
        }

        public static string Simulacao_Campo_RecebimentosMensais {
            get {
                return ResourceManager.GetString("Simulacao_Campo_RecebimentosMensais", resourceCulture);
            }
        }

        public static string Simulacao_Campo_TaxaAnual {
            get {
                return ResourceManager.GetString("Simulacao_Campo_TaxaAnual", resourceCulture);
            }
        }

        public static string Simulacao_Campo_TaxaEsforcoPretendida {
            get {
                return ResourceManager.GetString("Simulacao_Campo_TaxaEsforcoPretendida", resourceCulture);
            }
        }

        public static string Simulacao_Campo_TotalPrestacoesEncargos {
            get {
                return ResourceManager.GetString("Simulacao_Campo_TotalPrestacoesEncargos", resourceCulture);
            }
        }

        public static string Simulacao_Campo_ValorAntigo {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorAntigo", resourceCulture);
            }
        }
    }
}
