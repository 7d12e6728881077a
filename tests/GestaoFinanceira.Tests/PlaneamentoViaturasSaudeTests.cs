/*
 * Covers planning entries, vehicles with their documents, and health expenses with their monthly
 * summary. Each test uses a new user from DividasVendasFicheirosTests.NovoUtilizador, so results
 * never mix between tests. The shared Ciclo is the period used to filter health expenses and to
 * compute the summary. The summary test also writes one refund row straight into the table the
 * service reads.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using GestaoFinanceira.Models.Saude;
using GestaoFinanceira.Services;
using GestaoFinanceira.Services.Saude;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Tests;

public class PlaneamentoViaturasSaudeTests
{
    /// <summary>
    /// Built with start day 1 around 10/03/2025. The dates in the health tests show 15/03 falls
    /// inside this period, while 28/02 and 01/04 fall outside.
    /// </summary>
    private static readonly PeriodoFinanceiro Ciclo = PeriodoFinanceiro.ObterCiclo(1, new DateTime(2025, 3, 10));

    [Fact]
    public void Planeamento_AdicionadoEditadoEEliminado_ComONomeDoCartao()
    {
        int uid = DividasVendasFicheirosTests.NovoUtilizador();
        CartaoService.AdicionarCartao(uid, new Cartao { TipoCartao = "bank_card", Apelido = "Visa" });
        // Only one card exists for this new user, so Single() is valid and gives the id to link.
        int cartaoId = CartaoService.ObterCartoes(uid).Single().Id;

        PlaneamentoService.AdicionarPlaneamento(uid, new Planeamento
        {
            Nome = "Combustível", TipoPlaneamento = "fuel", ValorPrevistoMensal = "120,00 €", LimiteMensal = "150,00 €", CartaoId = cartaoId
        });

        var lido = Assert.Single(PlaneamentoService.ObterPlaneamentos(uid));
        // Reading back returns the card's alias as CartaoNome. A new entry comes back active
        // without Ativo ever being set.
        Assert.Equal(("Combustível", "120,00 €", "150,00 €", "Visa", true), (lido.Nome, lido.ValorPrevistoMensal, lido.LimiteMensal, lido.CartaoNome, lido.Ativo));

        lido.Nome = "Gasóleo";
        lido.Ativo = false;
        lido.CartaoId = null;
        PlaneamentoService.AtualizarPlaneamento(lido);

        var editado = Assert.Single(PlaneamentoService.ObterPlaneamentos(uid));
        // After CartaoId is set to null, CartaoNome is expected to be an empty string rather than
        // null.
        Assert.Equal(("Gasóleo", false, ""), (editado.Nome, editado.Ativo, editado.CartaoNome));

        PlaneamentoService.EliminarPlaneamento(editado.Id);
        Assert.Empty(PlaneamentoService.ObterPlaneamentos(uid));
    }

    [Fact]
    public void Viatura_GuardadaDesativadaEReativada_ComDocumentoContado()
    {
        int uid = DividasVendasFicheirosTests.NovoUtilizador();
        int id = ViaturaService.Guardar(new Viatura { UtilizadorId = uid, Nome = "Clio", Matricula = "AA-00-BB" });

        Assert.Equal("AA-00-BB", Assert.Single(ViaturaService.ObterViaturas(uid)).Matricula);

        // Once deactivated, the vehicle disappears from the default listing. Passing apenasAtivas:
        // false still returns it, with Ativa false.
        ViaturaService.Desativar(id);
        Assert.Empty(ViaturaService.ObterViaturas(uid));
        Assert.False(Assert.Single(ViaturaService.ObterViaturas(uid, apenasAtivas: false)).Ativa);

        ViaturaService.Reativar(id);
        Assert.True(Assert.Single(ViaturaService.ObterViaturas(uid)).Ativa);

        // The returned path of the copy in the app folder is what gets stored. The test checks
        // that this path exists on disk.
        string caminho = ViaturaDocumentoService.CopiarDocumentoParaPastaApp(id, DividasVendasFicheirosTests.FicheiroTemporario(".pdf"));
        ViaturaDocumentoService.Guardar(new ViaturaDocumento { ViaturaId = id, UtilizadorId = uid, Titulo = "Seguro", CaminhoFicheiro = caminho });

        Assert.True(File.Exists(caminho));
        Assert.Equal(1, ViaturaDocumentoService.ObterQuantidadePorViatura(id));
    }

    [Fact]
    public void DespesaSaude_DoCicloEncontradaPeloPeriodoEEliminada()
    {
        int uid = DividasVendasFicheirosTests.NovoUtilizador();
        // One expense falls inside the period. The other two sit on 28/02 and 01/04, just outside
        // it on each side.
        int id = SaudeService.GuardarDespesa(new SaudeDespesa { UtilizadorId = uid, Descricao = "Consulta", Data = "2025-03-15", Valor = 60m });
        SaudeService.GuardarDespesa(new SaudeDespesa { UtilizadorId = uid, Descricao = "Antes", Data = "2025-02-28", Valor = 10m });
        SaudeService.GuardarDespesa(new SaudeDespesa { UtilizadorId = uid, Descricao = "Depois", Data = "2025-04-01", Valor = 10m });

        Assert.Equal("Consulta", Assert.Single(SaudeService.ObterDespesasDoPeriodo(uid, Ciclo)).Descricao);

        // Deletion takes the user id as well as the expense id.
        SaudeService.EliminarDespesa(id, uid);
        Assert.Empty(SaudeService.ObterDespesasDoPeriodo(uid, Ciclo));
    }

    [Fact]
    public void ResumoSaude_TotaisDeDuasDespesasEUmReembolso_EConfiguracaoGuardada()
    {
        int uid = DividasVendasFicheirosTests.NovoUtilizador();
        // One expense is fully paid at 50. The other is partial: 100 due with 30 already paid.
        SaudeService.GuardarDespesa(new SaudeDespesa { UtilizadorId = uid, Data = "2025-03-02", Valor = 50m, Estado = "pago" });
        SaudeService.GuardarDespesa(new SaudeDespesa { UtilizadorId = uid, Data = "2025-03-20", Valor = 100m, ValorPago = 30m, Estado = "parcial" });

        // Nada no programa escreve reembolsos: o teste insere-o diretamente na tabela que o SaudeService lê.
        using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
        {
            conexao.Open();
            using var comando = new SqliteCommand(
                "INSERT INTO SaudeReembolsos (UtilizadorId, ValorPedido, Estado) VALUES (@U, 20, 'enviado')", conexao);
            comando.Parameters.AddWithValue("@U", uid);
            comando.ExecuteNonQuery();
        }

        SaudeConfiguracao configuracao = SaudeService.ObterOuCriarConfiguracao(uid);
        configuracao.ReservaObjetivo = 300m;
        configuracao.ReservaAtual = 50m;
        SaudeService.GuardarConfiguracao(configuracao);
        // Reading twice shows the saved values persist. The expected 300 and 50 show
        // ObterOuCriarConfiguracao returns the stored row, not fresh defaults.
        Assert.Equal((300m, 50m), (SaudeService.ObterOuCriarConfiguracao(uid).ReservaObjetivo, SaudeService.ObterOuCriarConfiguracao(uid).ReservaAtual));

        SaudeResumoMensal resumo = SaudeService.CalcularResumo(uid, Ciclo);

        // Expected values traced from the data: TotalPago 50 from the paid expense; TotalParcial
        // 70, which equals 100 minus the 30 paid; ReembolsosPendentes 20 from the sent refund;
        // CustoMensalPrevisto 150, which is 50 plus 100; and CustoAnualPrevisto 1800, which is 150
        // times 12.
        Assert.Equal((50m, 0m, 70m, 20m, 150m, 1800m), (resumo.TotalPago, resumo.TotalPendente, resumo.TotalParcial, resumo.ReembolsosPendentes, resumo.CustoMensalPrevisto, resumo.CustoAnualPrevisto));
        // Comprovativo em falta na despesa paga, reembolso por receber e reserva abaixo do objetivo.
        Assert.Equal((1, 3), (resumo.ComprovativosEmFalta, resumo.AlertasCriticos));
    }
}
