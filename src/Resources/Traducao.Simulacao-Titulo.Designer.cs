namespace GestaoFinanceira.Resources {
    public partial class Traducao {
        
        public static string Simulacao_Campo_ValorComparar {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorComparar", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorCredito {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorCredito", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorDisponivel {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorDisponivel", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorJaPago {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorJaPago", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorJaPoupado {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorJaPoupado", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorNovo {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorNovo", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorObjetivo {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorObjetivo", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorPrestacao {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorPrestacao", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorTotalDespesa {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorTotalDespesa", resourceCulture);
            }
        }
        
        public static string Simulacao_Campo_ValorTotalDivida {
            get {
                return ResourceManager.GetString("Simulacao_Campo_ValorTotalDivida", resourceCulture);
            }
        }
        
        public static string Simulacao_Campos_NaoConfigurados {
            get {
                return ResourceManager.GetString("Simulacao_Campos_NaoConfigurados", resourceCulture);
            }
        }
        
        public static string Simulacao_Erro_SimuladorValido {
            get {
                return ResourceManager.GetString("Simulacao_Erro_SimuladorValido", resourceCulture);
            }
        }
        
        public static string Simulacao_Erro_ValorDividaSuperiorZero {
            get {
                return ResourceManager.GetString("Simulacao_Erro_ValorDividaSuperiorZero", resourceCulture);
            }
        }
        
        public static string Simulacao_Erro_ValorPrestacaoSuperiorZero {
            get {
                return ResourceManager.GetString("Simulacao_Erro_ValorPrestacaoSuperiorZero", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_DiferencaValores_ComPercentagem {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_DiferencaValores_ComPercentagem", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_DiferencaValores_SemPercentagem {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_DiferencaValores_SemPercentagem", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_DividaPrestacao_EmAberto {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_DividaPrestacao_EmAberto", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_DividaPrestacao_Liquidada {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_DividaPrestacao_Liquidada", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_Inicial {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_Inicial", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_PoupancaMensal_Negativa {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_PoupancaMensal_Negativa", resourceCulture);
            }
        }
        
        public static string Simulacao_Explicacao_PoupancaMensal_Positiva {
            get {
                return ResourceManager.GetString("Simulacao_Explicacao_PoupancaMensal_Positiva", resourceCulture);
            }
        }
        
        public static string Simulacao_Sugestao_Divida {
            get {
                return ResourceManager.GetString("Simulacao_Sugestao_Divida", resourceCulture);
            }
        }
        
        public static string Simulacao_Sugestao_Geral {
            get {
                return ResourceManager.GetString("Simulacao_Sugestao_Geral", resourceCulture);
            }
        }
        
        public static string Simulacao_Sugestao_Inicial {
            get {
                return ResourceManager.GetString("Simulacao_Sugestao_Inicial", resourceCulture);
            }
        }
        
        public static string Simulacao_Sugestao_PercentagemOrdenado {
            get {
                return ResourceManager.GetString("Simulacao_Sugestao_PercentagemOrdenado", resourceCulture);
            }
        }
        
        public static string Simulacao_Sugestao_Poupanca {
            get {
                return ResourceManager.GetString("Simulacao_Sugestao_Poupanca", resourceCulture);
            }
        }
        
        public static string Simulador_Credito {
            get {
                return ResourceManager.GetString("Simulador_Credito", resourceCulture);
            }
        }
        
        public static string Simulador_PercentagemOrdenado {
            get {
                return ResourceManager.GetString("Simulador_PercentagemOrdenado", resourceCulture);
            }
        }
        
        public static string Simulador_TaxaEsforco {
            get {
                return ResourceManager.GetString("Simulador_TaxaEsforco", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Analisar {
            get {
                return ResourceManager.GetString("SimuladorCompra_Analisar", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Categoria {
            get {
                return ResourceManager.GetString("SimuladorCompra_Categoria", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_CompraEssencial {
            get {
                return ResourceManager.GetString("SimuladorCompra_CompraEssencial", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_DadosCompra {
            get {
                return ResourceManager.GetString("SimuladorCompra_DadosCompra", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Erro_CicloAtual {
            get {
                return ResourceManager.GetString("SimuladorCompra_Erro_CicloAtual", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_MargemAntes {
            get {
                return ResourceManager.GetString("SimuladorCompra_MargemAntes", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_MargemAntesCompra {
            get {
                return ResourceManager.GetString("SimuladorCompra_MargemAntesCompra", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_MargemDepois {
            get {
                return ResourceManager.GetString("SimuladorCompra_MargemDepois", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Metodo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Metodo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Responsabilidades {
            get {
                return ResourceManager.GetString("SimuladorCompra_Responsabilidades", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_ConsomeMargem_Recomendacao {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_ConsomeMargem_Recomendacao", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_ConsomeMargem_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_ConsomeMargem_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_ConsomeMargem_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_ConsomeMargem_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Cuidado_Recomendacao {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Cuidado_Recomendacao", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Cuidado_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Cuidado_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Cuidado_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Cuidado_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Essencial_Recomendacao {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Essencial_Recomendacao", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Essencial_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Essencial_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Essencial_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Essencial_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Inicial_Recomendacao {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Inicial_Recomendacao", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Inicial_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Inicial_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Inicial_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Inicial_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_MargemNegativa_Recomendacao {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_MargemNegativa_Recomendacao", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_MargemNegativa_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_MargemNegativa_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_MargemNegativa_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_MargemNegativa_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Segura_Recomendacao {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Segura_Recomendacao", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Segura_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Segura_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Resultado_Segura_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Resultado_Segura_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Rodape {
            get {
                return ResourceManager.GetString("SimuladorCompra_Rodape", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_SaldoAtual {
            get {
                return ResourceManager.GetString("SimuladorCompra_SaldoAtual", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Subtitulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Subtitulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_Titulo {
            get {
                return ResourceManager.GetString("SimuladorCompra_Titulo", resourceCulture);
            }
        }
        
        public static string SimuladorCompra_ValorCompra {
            get {
                return ResourceManager.GetString("SimuladorCompra_ValorCompra", resourceCulture);
            }
        }
        
        public static string Simuladores_AcessosRapidos {
            get {
                return ResourceManager.GetString("Simuladores_AcessosRapidos", resourceCulture);
            }
        }
        
        public static string Simuladores_AcessosRapidosDescricao {
            get {
                return ResourceManager.GetString("Simuladores_AcessosRapidosDescricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Atalho_DiferencaValores {
            get {
                return ResourceManager.GetString("Simuladores_Atalho_DiferencaValores", resourceCulture);
            }
        }
        
        public static string Simuladores_Atalho_DividaPrestacao {
            get {
                return ResourceManager.GetString("Simuladores_Atalho_DividaPrestacao", resourceCulture);
            }
        }
        
        public static string Simuladores_Atalho_PercentagemOrdenado {
            get {
                return ResourceManager.GetString("Simuladores_Atalho_PercentagemOrdenado", resourceCulture);
            }
        }
        
        public static string Simuladores_Atalho_PoupancaMensal {
            get {
                return ResourceManager.GetString("Simuladores_Atalho_PoupancaMensal", resourceCulture);
            }
        }
        
        public static string Simuladores_Btn_Calcular {
            get {
                return ResourceManager.GetString("Simuladores_Btn_Calcular", resourceCulture);
            }
        }
        
        public static string Simuladores_Btn_Limpar {
            get {
                return ResourceManager.GetString("Simuladores_Btn_Limpar", resourceCulture);
            }
        }
        
        public static string Simuladores_DescricaoPergunta {
            get {
                return ResourceManager.GetString("Simuladores_DescricaoPergunta", resourceCulture);
            }
        }
        
        public static string Simuladores_ExplicacaoInicial {
            get {
                return ResourceManager.GetString("Simuladores_ExplicacaoInicial", resourceCulture);
            }
        }
        
        public static string Simuladores_HistoricoVazio {
            get {
                return ResourceManager.GetString("Simuladores_HistoricoVazio", resourceCulture);
            }
        }
        
        public static string Simuladores_Impacto_Alto {
            get {
                return ResourceManager.GetString("Simuladores_Impacto_Alto", resourceCulture);
            }
        }
        
        public static string Simuladores_Impacto_Baixo {
            get {
                return ResourceManager.GetString("Simuladores_Impacto_Baixo", resourceCulture);
            }
        }
        
        public static string Simuladores_Impacto_Medio {
            get {
                return ResourceManager.GetString("Simuladores_Impacto_Medio", resourceCulture);
            }
        }
        
        public static string Simuladores_Label_TipoCalculo {
            get {
                return ResourceManager.GetString("Simuladores_Label_TipoCalculo", resourceCulture);
            }
        }
        
        public static string Simuladores_PercentagensRapidas {
            get {
                return ResourceManager.GetString("Simuladores_PercentagensRapidas", resourceCulture);
            }
        }
        
        public static string Simuladores_PercentagensRapidasDescricao {
            get {
                return ResourceManager.GetString("Simuladores_PercentagensRapidasDescricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Pergunta {
            get {
                return ResourceManager.GetString("Simuladores_Pergunta", resourceCulture);
            }
        }
        
        public static string Simuladores_ResultadoTitulo {
            get {
                return ResourceManager.GetString("Simuladores_ResultadoTitulo", resourceCulture);
            }
        }
        
        public static string Simuladores_ResumoCalculo {
            get {
                return ResourceManager.GetString("Simuladores_ResumoCalculo", resourceCulture);
            }
        }
        
        public static string Simuladores_ResumoInicial {
            get {
                return ResourceManager.GetString("Simuladores_ResumoInicial", resourceCulture);
            }
        }
        
        public static string Simuladores_ResumoResultado {
            get {
                return ResourceManager.GetString("Simuladores_ResumoResultado", resourceCulture);
            }
        }
        
        public static string Simuladores_ResumoTitulo {
            get {
                return ResourceManager.GetString("Simuladores_ResumoTitulo", resourceCulture);
            }
        }
        
        public static string Simuladores_ResumoVazio {
            get {
                return ResourceManager.GetString("Simuladores_ResumoVazio", resourceCulture);
            }
        }
        
        public static string Simuladores_SemCalculo {
            get {
                return ResourceManager.GetString("Simuladores_SemCalculo", resourceCulture);
            }
        }
        
        public static string Simuladores_SemHistorico {
            get {
                return ResourceManager.GetString("Simuladores_SemHistorico", resourceCulture);
            }
        }
        
        public static string Simuladores_Subtitulo {
            get {
                return ResourceManager.GetString("Simuladores_Subtitulo", resourceCulture);
            }
        }
        
        public static string Simuladores_SugestaoInicial {
            get {
                return ResourceManager.GetString("Simuladores_SugestaoInicial", resourceCulture);
            }
        }
        
        public static string Simuladores_SugestaoTitulo {
            get {
                return ResourceManager.GetString("Simuladores_SugestaoTitulo", resourceCulture);
            }
        }
        
        public static string Simuladores_SugestaoUtil {
            get {
                return ResourceManager.GetString("Simuladores_SugestaoUtil", resourceCulture);
            }
        }
        
        public static string Simuladores_TaxaEsforco_Atencao {
            get {
                return ResourceManager.GetString("Simuladores_TaxaEsforco_Atencao", resourceCulture);
            }
        }
        
        public static string Simuladores_TaxaEsforco_Elevada {
            get {
                return ResourceManager.GetString("Simuladores_TaxaEsforco_Elevada", resourceCulture);
            }
        }
        
        public static string Simuladores_TaxaEsforco_Saudavel {
            get {
                return ResourceManager.GetString("Simuladores_TaxaEsforco_Saudavel", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_DiferencaValores_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_DiferencaValores_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_DiferencaValores_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_DiferencaValores_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_DividaPrestacao_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_DividaPrestacao_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_DividaPrestacao_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_DividaPrestacao_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_PercentagemOrdenado_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_PercentagemOrdenado_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_PercentagemOrdenado_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_PercentagemOrdenado_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_PoupancaMensal_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_PoupancaMensal_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_PoupancaMensal_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_PoupancaMensal_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_PrestacaoMaxima_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_PrestacaoMaxima_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_PrestacaoMaxima_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_PrestacaoMaxima_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_TaxaEsforco_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_TaxaEsforco_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_TaxaEsforco_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_TaxaEsforco_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_ValorParaPercentagem_Descricao {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_ValorParaPercentagem_Descricao", resourceCulture);
            }
        }
        
        public static string Simuladores_Tipo_ValorParaPercentagem_Nome {
            get {
                return ResourceManager.GetString("Simuladores_Tipo_ValorParaPercentagem_Nome", resourceCulture);
            }
        }
        
        public static string Simuladores_TipoCalculo {
            get {
                return ResourceManager.GetString("Simuladores_TipoCalculo", resourceCulture);
            }
        }
        
        public static string Simuladores_Titulo {
            get {
                return ResourceManager.GetString("Simuladores_Titulo", resourceCulture);
            }
        }
        
        public static string Simuladores_UltimosCalculos {
            get {
                return ResourceManager.GetString("Simuladores_UltimosCalculos", resourceCulture);
            }
        }
        
        public static string Simuladores_UltimosCalculosTitulo {
            get {
                return ResourceManager.GetString("Simuladores_UltimosCalculosTitulo", resourceCulture);
            }
        }
        
        public static string Simuladores_ValorCalculado {
            get {
                return ResourceManager.GetString("Simuladores_ValorCalculado", resourceCulture);
            }
        }
        
        public static string TabelaResponsabilidadesColAcao {
            get {
                return ResourceManager.GetString("TabelaResponsabilidadesColAcao", resourceCulture);
            }
        }
        
        public static string TabelaResponsabilidadesColData {
            get {
                return ResourceManager.GetString("TabelaResponsabilidadesColData", resourceCulture);
            }
        }
        
        public static string TabelaResponsabilidadesColEstado {
            get {
                return ResourceManager.GetString("TabelaResponsabilidadesColEstado", resourceCulture);
            }
        }
        
        public static string TabelaResponsabilidadesColPrioridade {
            get {
                return ResourceManager.GetString("TabelaResponsabilidadesColPrioridade", resourceCulture);
            }
        }
        
        public static string TabelaResponsabilidadesColTipo {
            get {
                return ResourceManager.GetString("TabelaResponsabilidadesColTipo", resourceCulture);
            }
        }
        
        public static string TabelaResponsabilidadesColValor {
            get {
                return ResourceManager.GetString("TabelaResponsabilidadesColValor", resourceCulture);
            }
        }
        
        public static string TermosUso_BotaoCompreendi {
            get {
                return ResourceManager.GetString("TermosUso_BotaoCompreendi", resourceCulture);
            }
        }
        
        public static string TermosUso_Conteudo {
            get {
                return ResourceManager.GetString("TermosUso_Conteudo", resourceCulture);
            }
        }
        
        public static string TermosUso_Introducao {
            get {
                return ResourceManager.GetString("TermosUso_Introducao", resourceCulture);
            }
        }
        
        public static string TermosUso_Rodape {
            get {
                return ResourceManager.GetString("TermosUso_Rodape", resourceCulture);
            }
        }
        
        public static string TermosUso_Subtitulo {
            get {
                return ResourceManager.GetString("TermosUso_Subtitulo", resourceCulture);
            }
        }
        
        public static string TermosUso_Titulo {
            get {
                return ResourceManager.GetString("TermosUso_Titulo", resourceCulture);
            }
        }
        
        public static string TipoCartao_Alimentacao {
            get {
                return ResourceManager.GetString("TipoCartao_Alimentacao", resourceCulture);
            }
        }
        
        public static string TipoCartao_Bancario {
            get {
                return ResourceManager.GetString("TipoCartao_Bancario", resourceCulture);
            }
        }
        
        public static string TipoCartao_Credito {
            get {
                return ResourceManager.GetString("TipoCartao_Credito", resourceCulture);
            }
        }
        
        public static string TipoRelatorio_Despesas {
            get {
                return ResourceManager.GetString("TipoRelatorio_Despesas", resourceCulture);
            }
        }
        
        public static string TipoRelatorio_Geral {
            get {
                return ResourceManager.GetString("TipoRelatorio_Geral", resourceCulture);
            }
        }
        
        public static string TipoRelatorio_Recebimentos {
            get {
                return ResourceManager.GetString("TipoRelatorio_Recebimentos", resourceCulture);
            }
        }
        
        public static string TipoRelatorio_Vendas {
            get {
                return ResourceManager.GetString("TipoRelatorio_Vendas", resourceCulture);
            }
        }
        
        public static string Title_Movement_Relatorio {
            get {
                return ResourceManager.GetString("Title_Movement_Relatorio", resourceCulture);
            }
        }
        
        public static string Titulo_AcessoNegado {
            get {
                return ResourceManager.GetString("Titulo_AcessoNegado", resourceCulture);
            }
        }
        
        public static string Titulo_Atualizacao {
            get {
                return ResourceManager.GetString("Titulo_Atualizacao", resourceCulture);
            }
        }
        
        public static string Titulo_Backup {
            get {
                return ResourceManager.GetString("Titulo_Backup", resourceCulture);
            }
        }
        
        public static string Titulo_Calendario {
            get {
                return ResourceManager.GetString("Titulo_Calendario", resourceCulture);
            }
        }
        
        public static string Titulo_CartaoCredito {
            get {
                return ResourceManager.GetString("Titulo_CartaoCredito", resourceCulture);
            }
        }
        
        public static string Titulo_CicloFechado {
            get {
                return ResourceManager.GetString("Titulo_CicloFechado", resourceCulture);
            }
        }
        
        public static string Titulo_Comprovativo {
            get {
                return ResourceManager.GetString("Titulo_Comprovativo", resourceCulture);
            }
        }
        
        public static string Titulo_ComprovativoPrestacao {
            get {
                return ResourceManager.GetString("Titulo_ComprovativoPrestacao", resourceCulture);
            }
        }
        
        public static string Titulo_ComprovativosDespesa {
            get {
                return ResourceManager.GetString("Titulo_ComprovativosDespesa", resourceCulture);
            }
        }
        
        public static string Titulo_ComprovativosDivida {
            get {
                return ResourceManager.GetString("Titulo_ComprovativosDivida", resourceCulture);
            }
        }
        
        public static string Titulo_ComprovativosPrestacoes {
            get {
                return ResourceManager.GetString("Titulo_ComprovativosPrestacoes", resourceCulture);
            }
        }
        
        public static string Titulo_ComprovativosVenda {
            get {
                return ResourceManager.GetString("Titulo_ComprovativosVenda", resourceCulture);
            }
        }
        
        public static string Titulo_Confirmar {
            get {
                return ResourceManager.GetString("Titulo_Confirmar", resourceCulture);
            }
        }
        
        public static string Titulo_ConfirmarLogout {
            get {
                return ResourceManager.GetString("Titulo_ConfirmarLogout", resourceCulture);
            }
        }
        
        public static string Titulo_DadosDivida {
            get {
                return ResourceManager.GetString("Titulo_DadosDivida", resourceCulture);
            }
        }
        
        public static string Titulo_DadosEliminados {
            get {
                return ResourceManager.GetString("Titulo_DadosEliminados", resourceCulture);
            }
        }
        
        public static string Titulo_DespesasFixas {
            get {
                return ResourceManager.GetString("Titulo_DespesasFixas", resourceCulture);
            }
        }
        
        public static string Titulo_DividaPrestacao {
            get {
                return ResourceManager.GetString("Titulo_DividaPrestacao", resourceCulture);
            }
        }
        
        public static string Titulo_EditarDespesa {
            get {
                return ResourceManager.GetString("Titulo_EditarDespesa", resourceCulture);
            }
        }
        
        public static string Titulo_EditarDivida {
            get {
                return ResourceManager.GetString("Titulo_EditarDivida", resourceCulture);
            }
        }
        
        public static string Titulo_EditarObjetivoPoupanca {
            get {
                return ResourceManager.GetString("Titulo_EditarObjetivoPoupanca", resourceCulture);
            }
        }
        
        public static string Titulo_EditarPlaneamento {
            get {
                return ResourceManager.GetString("Titulo_EditarPlaneamento", resourceCulture);
            }
        }
        
        public static string Titulo_EditarRecebimentoFixo {
            get {
                return ResourceManager.GetString("Titulo_EditarRecebimentoFixo", resourceCulture);
            }
        }
        
        public static string Titulo_EditarVenda {
            get {
                return ResourceManager.GetString("Titulo_EditarVenda", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarCartao {
            get {
                return ResourceManager.GetString("Titulo_EliminarCartao", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarDadosFinanceiros {
            get {
                return ResourceManager.GetString("Titulo_EliminarDadosFinanceiros", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarDespesa {
            get {
                return ResourceManager.GetString("Titulo_EliminarDespesa", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarDespesaFixa {
            get {
                return ResourceManager.GetString("Titulo_EliminarDespesaFixa", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarDivida {
            get {
                return ResourceManager.GetString("Titulo_EliminarDivida", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarObjetivo {
            get {
                return ResourceManager.GetString("Titulo_EliminarObjetivo", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarPlaneamento {
            get {
                return ResourceManager.GetString("Titulo_EliminarPlaneamento", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarRecebimento {
            get {
                return ResourceManager.GetString("Titulo_EliminarRecebimento", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarRecebimentoFixo {
            get {
                return ResourceManager.GetString("Titulo_EliminarRecebimentoFixo", resourceCulture);
            }
        }
        
        public static string Titulo_EliminarVenda {
            get {
                return ResourceManager.GetString("Titulo_EliminarVenda", resourceCulture);
            }
        }
        
        public static string Titulo_Erro {
            get {
                return ResourceManager.GetString("Titulo_Erro", resourceCulture);
            }
        }
        
        public static string Titulo_Exportacao {
            get {
                return ResourceManager.GetString("Titulo_Exportacao", resourceCulture);
            }
        }
        
        public static string Titulo_ExportacaoConcluida {
            get {
                return ResourceManager.GetString("Titulo_ExportacaoConcluida", resourceCulture);
            }
        }
        
        public static string Titulo_ExportarBackup {
            get {
                return ResourceManager.GetString("Titulo_ExportarBackup", resourceCulture);
            }
        }
        
        public static string Titulo_ExtratoFinanceiro {
            get {
                return ResourceManager.GetString("Titulo_ExtratoFinanceiro", resourceCulture);
            }
        }
        
        public static string Titulo_ImportarBackup {
            get {
                return ResourceManager.GetString("Titulo_ImportarBackup", resourceCulture);
            }
        }
        
        public static string Titulo_LiquidarCartao {
            get {
                return ResourceManager.GetString("Titulo_LiquidarCartao", resourceCulture);
            }
        }
        
        public static string Titulo_MovimentosContabilizados {
            get {
                return ResourceManager.GetString("Titulo_MovimentosContabilizados", resourceCulture);
            }
        }
        
        public static string Titulo_MovimentosPorMetodo {
            get {
                return ResourceManager.GetString("Titulo_MovimentosPorMetodo", resourceCulture);
            }
        }
        
        public static string Titulo_MovimentosRecentes {
            get {
                return ResourceManager.GetString("Titulo_MovimentosRecentes", resourceCulture);
            }
        }
        
        public static string Titulo_NovaDespesa {
            get {
                return ResourceManager.GetString("Titulo_NovaDespesa", resourceCulture);
            }
        }
        
        public static string Titulo_NovaDespesaFixa {
            get {
                return ResourceManager.GetString("Titulo_NovaDespesaFixa", resourceCulture);
            }
        }
        
        public static string Titulo_NovaDivida {
            get {
                return ResourceManager.GetString("Titulo_NovaDivida", resourceCulture);
            }
        }
        
        public static string Titulo_NovaVenda {
            get {
                return ResourceManager.GetString("Titulo_NovaVenda", resourceCulture);
            }
        }
        
        public static string Titulo_NovoObjetivoPoupanca {
            get {
                return ResourceManager.GetString("Titulo_NovoObjetivoPoupanca", resourceCulture);
            }
        }
        
        public static string Titulo_NovoPlaneamento {
            get {
                return ResourceManager.GetString("Titulo_NovoPlaneamento", resourceCulture);
            }
        }
    }
}
