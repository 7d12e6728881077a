/*
 * Drives the income and expense services in the order the main window's buttons call them. Each
 * test starts from a fresh user whose cycle begins on day 1. The tests cover creating, editing and
 * deleting rows with their proof files, and credit card plafond adjustments when a charge is
 * added, edited, moved or deleted. They also cover partial payments and how fixed templates create
 * one row per cycle and pass later edits on to them. Dates are passed as dd/MM/yyyy strings, and
 * money as formatted strings with either a dot or a comma as the decimal separator.
 */
using System.Globalization;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

// As áreas de recebimentos e despesas da MainWindow (MainWindow.Recebimentos.cs / MainWindow.Despesas.cs),
// chamadas pela mesma ordem que os seus botões as chamam.
public class RecebimentosDespesasTests
{
    /// <summary>
    /// CriarUtilizador only returns a bool, so the new id is read back by email. The GUID keeps the
    /// email unique across runs.
    /// </summary>
    private static int CriarUtilizador()
    {
        string email = "areas." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Rita", email, "segredo1", "Portugal", "EUR", 1, "pt-PT", "1357"));
        return AuthService.ObterUtilizadorPorEmail(email)!.Id;
    }

    /// <summary>
    /// With the invariant culture, the '/' in the pattern always prints as a slash, whatever the
    /// machine's regional settings.
    /// </summary>
    private static string Dia(DateTime data) => data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// Writes a tiny file with a PDF header into the test database folder, for the copy and delete
    /// steps to work on.
    /// </summary>
    private static string FicheiroTemporario()
    {
        string caminho = Path.Combine(BaseDeDadosTeste.Pasta, Guid.NewGuid().ToString("N") + ".pdf");
        File.WriteAllText(caminho, "%PDF");
        return caminho;
    }

    [Fact]
    public void Recebimento_AdicionadoEditadoEEliminadoComOsComprovativos()
    {
        int utilizadorId = CriarUtilizador();
        RecebimentoService.AdicionarRecebimento(utilizadorId, new Recebimento
        {
            Data = Dia(DateTime.Today), Descricao = "Ordenado", Categoria = "salary", Origem = "Empresa",
            Valor = "1200.00 €", Tipo = "fixed", Metodo = "cash", Estado = "received"
        });
        // Single also proves that one add produced exactly one row.
        var recebimento = Assert.Single(RecebimentoService.ObterRecebimentos(utilizadorId));

        recebimento.Valor = "1250.00 €";
        RecebimentoService.AtualizarRecebimento(recebimento);
        Assert.Equal("1250.00 €", Assert.Single(RecebimentoService.ObterRecebimentos(utilizadorId)).Valor);

        // Como a ComprovativosRecebimentoWindow anexa um ficheiro.
        string copia = RecebimentoComprovativoService.CopiarComprovativoParaPastaApp(recebimento.Id, FicheiroTemporario());
        RecebimentoComprovativoService.AdicionarComprovativo(new RecebimentoComprovativo
        {
            RecebimentoId = recebimento.Id, CaminhoFicheiro = copia, NomeOriginal = "recibo.pdf", TipoFicheiro = "PDF"
        });
        Assert.Equal(1, RecebimentoComprovativoService.ObterQuantidadeComprovativosPorRecebimento(recebimento.Id));

        // Deletion follows the window's order: first the proof folder, then the income row, then
        // the proof rows. Afterwards the test expects no rows, a proof count of zero and the
        // copied file gone.
        RecebimentoComprovativoService.EliminarPastaComprovativosRecebimento(recebimento.Id);
        RecebimentoService.EliminarRecebimento(recebimento.Id);
        RecebimentoComprovativoService.EliminarComprovativosDaBasePorRecebimento(recebimento.Id);

        Assert.Empty(RecebimentoService.ObterRecebimentos(utilizadorId));
        Assert.Equal(0, RecebimentoComprovativoService.ObterQuantidadeComprovativosPorRecebimento(recebimento.Id));
        Assert.False(File.Exists(copia));
    }

    [Fact]
    public void Recebimento_NovoComOComprovativoDaJanelaContaLogoESoUmaVez()
    {
        int utilizadorId = CriarUtilizador();
        var novo = new Recebimento
        {
            Data = Dia(DateTime.Today), Descricao = "Ordenado", Categoria = "salary", Valor = "900.00 €", Metodo = "cash",
            Estado = "received", CaminhoComprovativo = FicheiroTemporario(), NomeComprovativo = "recibo.pdf"
        };

        // Como o BtnNovoRecebimento_Click.
        int id = RecebimentoService.AdicionarRecebimento(utilizadorId, novo);
        RecebimentoComprovativoService.AdicionarComprovativo(new RecebimentoComprovativo
        {
            RecebimentoId = id, CaminhoFicheiro = novo.CaminhoComprovativo, NomeOriginal = novo.NomeComprovativo
        });
        Assert.Equal(id, Assert.Single(RecebimentoService.ObterRecebimentos(utilizadorId)).Id);

        // A migração do arranque seguinte não o volta a registar.
        DatabaseService.InicializarBaseDeDados();
        Assert.Equal("recibo.pdf", Assert.Single(RecebimentoComprovativoService.ObterComprovativosPorRecebimento(id)).NomeOriginal);
    }

    [Fact]
    public void DespesaNoCartaoDeCredito_ConsomeAcertaEDevolveOPlafond_EEliminaOsComprovativos()
    {
        int utilizadorId = CriarUtilizador();
        // Two cards, each with 1000 available, let the test see a charge move from one card to the
        // other.
        CartaoService.AdicionarCartao(utilizadorId, new Cartao { TipoCartao = "credit_card", Apelido = "A", PlafondTotal = "1000,00 €", PlafondDisponivel = "1000,00 €" });
        CartaoService.AdicionarCartao(utilizadorId, new Cartao { TipoCartao = "credit_card", Apelido = "B", PlafondTotal = "1000,00 €", PlafondDisponivel = "1000,00 €" });
        // Re-reads the card on every call, so each assert sees the stored plafond rather than a
        // stale object.
        Cartao Cartao(string apelido) => CartaoService.ObterCartoes(utilizadorId).Single(c => c.Apelido == apelido);

        // Novo
        var despesa = new Despesa
        {
            Data = Dia(DateTime.Today), Descricao = "Portátil", Categoria = "other", Destino = "Loja",
            Valor = "100.00 €", Tipo = "variable", Metodo = "credit_card", Estado = "paid", CartaoId = Cartao("A").Id
        };
        int id = DespesaService.AdicionarDespesa(utilizadorId, despesa);
        // A null previous state means a new charge: 1000 minus 100 leaves 900.
        DespesaService.AcertarPlafondCredito(null, despesa);
        DespesaComprovativoService.AdicionarNovoComprovativoAPartirDeFicheiro(id, FicheiroTemporario(), "fatura.pdf");
        Assert.Equal("900,00 €", Cartao("A").PlafondDisponivel);

        // Editar o valor e depois o cartão
        var anterior = DespesaService.ObterDespesaPorId(id);
        despesa.Valor = "150.00 €";
        DespesaService.AtualizarDespesa(despesa);
        // Only the difference is applied: 150 minus 100 is 50, so 900 drops to 850.
        DespesaService.AcertarPlafondCredito(anterior, despesa);
        Assert.Equal("850,00 €", Cartao("A").PlafondDisponivel);

        anterior = DespesaService.ObterDespesaPorId(id);
        despesa.CartaoId = Cartao("B").Id;
        DespesaService.AtualizarDespesa(despesa);
        // Moving the charge gives A its 150 back (850 becomes 1000) and takes 150 from B (1000
        // becomes 850).
        DespesaService.AcertarPlafondCredito(anterior, despesa);
        Assert.Equal("1000,00 €", Cartao("A").PlafondDisponivel);
        Assert.Equal("850,00 €", Cartao("B").PlafondDisponivel);

        // Eliminar depois de uma liquidação parcial: o plafond não passa do total
        CartaoService.ReporPlafondCredito(Cartao("B").Id, 100);
        // The file path is captured before deletion removes the proof rows that hold it.
        string ficheiro = DespesaComprovativoService.ObterComprovativosPorDespesa(id).Single().CaminhoFicheiro;
        DespesaService.EliminarDespesa(id);
        // A null new state means deletion. despesa still holds the last saved values, including
        // card B.
        DespesaService.AcertarPlafondCredito(despesa, null);

        Assert.Equal("1000,00 €", Cartao("B").PlafondDisponivel);
        Assert.Null(DespesaService.ObterDespesaPorId(id));
        Assert.Equal(0, DespesaComprovativoService.ObterQuantidadeComprovativosPorDespesa(id));
        Assert.False(File.Exists(ficheiro));
    }

    [Fact]
    public void PagamentoParcial_PassaAParcialEDepoisAPaga()
    {
        int utilizadorId = CriarUtilizador();
        var despesa = new Despesa
        {
            Data = Dia(DateTime.Today), Descricao = "Seguro", Categoria = "services", Destino = "Seguradora",
            Valor = "100.00 €", Tipo = "variable", Metodo = "cash", Estado = "pending"
        };
        int id = DespesaService.AdicionarDespesa(utilizadorId, despesa);
        // Reloads the expense so later calls get it as stored.
        despesa = DespesaService.ObterDespesaPorId(id)!;

        // Como a PagamentoParcialDespesaWindow guarda cada pagamento.
        void Pagar(string valor) => DespesaPagamentoParcialService.Guardar(new DespesaPagamentoParcial
        {
            DespesaId = id, UtilizadorId = utilizadorId, Valor = valor, Estado = "paid", Metodo = "cash"
        });

        Pagar("40.00");
        // After 40 of 100 is paid, the expense should be partial with "60.00" still pending.
        DespesaService.AtualizarEstadoPorPagamentosParciais(despesa);
        var guardada = DespesaService.ObterDespesaPorId(id)!;
        Assert.Equal("partial", guardada.Estado);
        Assert.Equal("60.00", guardada.ValorPendenteParcial);
        Assert.False(guardada.Pago);

        // The payments now add up to 40 plus 60, the full 100, so the state should turn to paid.
        Pagar("60.00");
        DespesaService.AtualizarEstadoPorPagamentosParciais(despesa);
        guardada = DespesaService.ObterDespesaPorId(id)!;
        Assert.Equal("paid", guardada.Estado);
        Assert.True(guardada.Pago);
    }

    [Fact]
    public void RecebimentoFixo_GeradoUmaVezPorCiclo_SegueAEdicaoESaiComOFixo()
    {
        int utilizadorId = CriarUtilizador();
        RecebimentoFixoService.AdicionarRecebimentoFixo(utilizadorId, new RecebimentoFixo
        {
            Descricao = "Renda recebida", Categoria = "other", Origem = "Inquilino", Valor = "500,00 €",
            Metodo = "cash", DiaMovimento = 10, EstadoInicial = "pending"
        });
        // An inactive template must never create rows. The expected count of 2 confirms this.
        RecebimentoFixoService.AdicionarRecebimentoFixo(utilizadorId, new RecebimentoFixo
        {
            Descricao = "Inativo", Valor = "1,00 €", DiaMovimento = 5, Ativo = false
        });
        var fixo = RecebimentoFixoService.ObterRecebimentosFixos(utilizadorId).Single(f => f.Ativo);

        // The cycles containing next month and the month after.
        var proximo = PeriodoFinanceiro.ObterCiclo(1, DateTime.Today.AddMonths(1));
        var seguinte = PeriodoFinanceiro.ObterCiclo(1, DateTime.Today.AddMonths(2));
        RecebimentoFixoService.GerarRecebimentosDoCiclo(utilizadorId, proximo);
        // A second call for the same cycle must not add a duplicate.
        RecebimentoFixoService.GerarRecebimentosDoCiclo(utilizadorId, proximo);
        RecebimentoFixoService.GerarRecebimentosDoCiclo(utilizadorId, seguinte);
        // A cycle three months back is also run. The expected total of 2 shows it adds nothing.
        RecebimentoFixoService.GerarRecebimentosDoCiclo(utilizadorId, PeriodoFinanceiro.ObterCiclo(1, DateTime.Today.AddMonths(-3)));

        var gerados = RecebimentoService.ObterRecebimentos(utilizadorId);
        Assert.Equal(2, gerados.Count);
        var doProximo = Assert.Single(gerados, r => proximo.Contem(r.DataReferenciaCiclo));
        // The row is dated on day 10 of its cycle, following DiaMovimento.
        Assert.Equal(Dia(proximo.DataDoDia(10)), doProximo.Data);
        Assert.Equal(fixo.Id, doProximo.RecebimentoFixoId);

        // Uma linha já passada e outra editada à mão (como a área edita) ficam como estão.
        RecebimentoService.AdicionarRecebimento(utilizadorId, new Recebimento
        {
            Data = Dia(DateTime.Today.AddDays(-40)), Descricao = "Renda recebida", Valor = "500,00 €",
            Estado = "received", GeradoAutomaticamente = true, RecebimentoFixoId = fixo.Id
        });
        var editado = gerados.Single(r => seguinte.Contem(r.DataReferenciaCiclo));
        editado.Valor = "480,00 €";
        editado.EditadoManualmente = true;
        RecebimentoService.AtualizarRecebimento(editado);

        fixo.Valor = "650,00 €";
        RecebimentoFixoService.AtualizarRecebimentoFixo(fixo);
        // Passing the new value on should change only the next cycle's row, from 500 to 650.
        RecebimentoService.AtualizarRecebimentosGeradosPorFixo(fixo);

        // Keyed by date, which is distinct for all three rows: 40 days ago, and day 10 of each of
        // the two cycles.
        var valores = RecebimentoService.ObterRecebimentos(utilizadorId).ToDictionary(r => r.Data, r => r.Valor);
        Assert.Equal("650,00 €", valores[doProximo.Data]);
        Assert.Equal("480,00 €", valores[editado.Data]);
        Assert.Equal("500,00 €", valores[Dia(DateTime.Today.AddDays(-40))]);

        RecebimentoFixoService.EliminarRecebimentoFixo(fixo.Id);
        // Three rows exist before this step and two are expected after. Only the next cycle's
        // generated row goes; the edited and past rows stay.
        RecebimentoService.EliminarRecebimentosPorRecebimentoFixoId(fixo.Id);

        var restantes = RecebimentoService.ObterRecebimentos(utilizadorId).Select(r => r.Data).ToList();
        Assert.Equal(2, restantes.Count);
        Assert.DoesNotContain(doProximo.Data, restantes);
    }

    [Fact]
    public void DespesaFixa_GeradaUmaVezPorCiclo_SegueAEdicaoESaiComAFixa()
    {
        int utilizadorId = CriarUtilizador();
        DespesaFixaService.AdicionarDespesaFixa(utilizadorId, new DespesaFixa
        {
            Descricao = "Internet", Categoria = "services", Destino = "Operadora", Valor = "40,00 €",
            Metodo = "cash", DiaMovimento = 31, EstadoInicial = "pending"
        });
        var fixa = DespesaFixaService.ObterDespesasFixas(utilizadorId).Single();

        var proximo = PeriodoFinanceiro.ObterCiclo(1, DateTime.Today.AddMonths(1));
        var seguinte = PeriodoFinanceiro.ObterCiclo(1, DateTime.Today.AddMonths(2));
        DespesaFixaService.GerarDespesasDoCiclo(utilizadorId, proximo);
        DespesaFixaService.GerarDespesasDoCiclo(utilizadorId, proximo);
        DespesaFixaService.GerarDespesasDoCiclo(utilizadorId, seguinte);

        var geradas = DespesaService.ObterDespesas(utilizadorId);
        Assert.Equal(2, geradas.Count);
        var daProxima = Assert.Single(geradas, d => proximo.Contem(d.DataReferenciaCiclo));
        Assert.Equal(Dia(proximo.DataFim), daProxima.Data);

        // A past row linked to the template, inserted by hand, which must keep its 40.
        DespesaService.AdicionarDespesa(utilizadorId, new Despesa
        {
            Data = Dia(DateTime.Today.AddDays(-40)), Descricao = "Internet", Valor = "40,00 €",
            Estado = "paid", GeradoAutomaticamente = true, DespesaFixaId = fixa.Id
        });
        var editada = geradas.Single(d => seguinte.Contem(d.DataReferenciaCiclo));
        editada.Valor = "35,00 €";
        editada.EditadoManualmente = true;
        DespesaService.AtualizarDespesa(editada);

        fixa.Valor = "45,00 €";
        DespesaFixaService.AtualizarDespesaFixa(fixa);
        // Only the untouched future row should pick up 45.
        DespesaService.AtualizarDespesasGeradasPorFixo(fixa);

        var valores = DespesaService.ObterDespesas(utilizadorId).ToDictionary(d => d.Data, d => d.Valor);
        Assert.Equal("45,00 €", valores[daProxima.Data]);
        Assert.Equal("35,00 €", valores[editada.Data]);
        Assert.Equal("40,00 €", valores[Dia(DateTime.Today.AddDays(-40))]);

        DespesaFixaService.EliminarDespesaFixa(fixa.Id);
        // As with fixed income, only the unedited future row is expected to be removed.
        DespesaService.EliminarDespesasPorDespesaFixaId(fixa.Id);

        var restantes = DespesaService.ObterDespesas(utilizadorId).Select(d => d.Data).ToList();
        Assert.Equal(2, restantes.Count);
        Assert.DoesNotContain(daProxima.Data, restantes);
    }
}
