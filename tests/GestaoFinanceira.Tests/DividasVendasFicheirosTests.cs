/*
 * Round-trips debts, sales, holidays and housing settings through their services, and checks the
 * outstanding amount a debt derives. It also checks where receipt files are copied and which files
 * the user-folder service may delete. NovoUtilizador and FicheiroTemporario are internal so other
 * test classes can reuse them. Files are written under the temporary test folder, which is also
 * where the user folders are created.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

public class DividasVendasFicheirosTests
{
    /// <summary>
    /// Each call registers a new user with a unique e-mail and gets its id by logging in.
    /// </summary>
    internal static int NovoUtilizador()
    {
        string email = "i4." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Eva", email, "segredo1", "Portugal", "EUR", 1, "pt-PT", "1234"));
        return AuthService.ValidarLogin(email, "segredo1")!.Id;
    }

    internal static string FicheiroTemporario(string extensao)
    {
        // Creates a new source file with fixed text and the requested extension, so copy tests can
        // check that the extension is kept.
        string caminho = Path.Combine(BaseDeDadosTeste.Pasta, "origem_" + Guid.NewGuid().ToString("N") + extensao);
        File.WriteAllText(caminho, "conteudo");
        return caminho;
    }

    [Fact]
    public void Divida_GuardadaELidaComTodosOsCampos()
    {
        int uid = NovoUtilizador();
        var divida = new Divida
        {
            Descricao = "Carro", Entidade = "Banco X", ValorTotal = "1000.00 €", ValorPago = "250.50 €",
            DataInicio = "01/02/2024", DataLimite = "01/02/2026", Estado = "open", Observacoes = "obs",
            TemPrestacaoMensal = true, ValorPrestacaoMensal = "50.00 €", DiaPrestacao = 8, UltimoPagamento = "08/05/2024"
        };

        // AdicionarDivida returns the new id, which is compared with the one read back.
        int id = DividaService.AdicionarDivida(uid, divida);

        var lida = Assert.Single(DividaService.ObterDividas(uid));
        Assert.Equal(id, lida.Id);
        Assert.Equal(
            (divida.Descricao, divida.Entidade, divida.ValorTotal, divida.ValorPago, divida.DataInicio, divida.DataLimite,
             divida.Estado, divida.Observacoes, true, divida.ValorPrestacaoMensal, 8, divida.UltimoPagamento),
            (lida.Descricao, lida.Entidade, lida.ValorTotal, lida.ValorPago, lida.DataInicio, lida.DataLimite,
             lida.Estado, lida.Observacoes, lida.TemPrestacaoMensal, lida.ValorPrestacaoMensal, lida.DiaPrestacao, lida.UltimoPagamento));
        // Derived from the stored values: 1000.00 − 250.50 = 749.50, written with a decimal point.
        Assert.Equal("749.50 €", lida.ValorEmFalta);
    }

    /// <summary>
    /// Rows: amounts with a comma are parsed, giving 100 − 40.25 = 59.75. An overpaid debt gives
    /// 0.00 rather than a negative value, and empty text counts as zero.
    /// </summary>
    [Theory]
    [InlineData("100,00 €", "40,25 €", "59.75 €")]
    [InlineData("100.00 €", "150.00 €", "0.00 €")]
    [InlineData("", "", "0.00 €")]
    public void Divida_ValorEmFaltaDerivaDoTotalEDoPago(string total, string pago, string emFalta)
    {
        Assert.Equal(emFalta, new Divida { ValorTotal = total, ValorPago = pago }.ValorEmFalta);
    }

    [Fact]
    public void Venda_GuardadaELidaComTodosOsCampos()
    {
        int uid = NovoUtilizador();
        var venda = new Venda
        {
            Descricao = "Bicicleta", Categoria = "other", Comprador = "Rui", PrecoVenda = "120.00 €",
            CustoAquisicao = "80.00 €", DataVenda = "03/04/2024", Metodo = "cash", Estado = "paid", Observacoes = "usada"
        };

        VendaService.AdicionarVenda(uid, venda);

        var lida = Assert.Single(VendaService.ObterVendas(uid));
        // AdicionarVenda's result is not used, so the id is only checked to be positive.
        Assert.True(lida.Id > 0);
        Assert.Equal(
            (venda.Descricao, venda.Categoria, venda.Comprador, venda.PrecoVenda, venda.CustoAquisicao, venda.DataVenda,
             venda.Metodo, venda.Estado, venda.Observacoes),
            (lida.Descricao, lida.Categoria, lida.Comprador, lida.PrecoVenda, lida.CustoAquisicao, lida.DataVenda,
             lida.Metodo, lida.Estado, lida.Observacoes));
    }

    [Fact]
    public void Ferias_ObterPorPeriodoDevolveSoAsQueTocamOPeriodo()
    {
        int uid = NovoUtilizador();
        // Against July 2024: Junho starts in June but ends 03/07, so it overlaps. Julho lies
        // inside and Setembro lies outside.
        FeriasUtilizadorService.Guardar(uid, new DateTime(2024, 6, 25), new DateTime(2024, 7, 3), "Junho");
        FeriasUtilizadorService.Guardar(uid, new DateTime(2024, 7, 10), new DateTime(2024, 7, 12), "Julho");
        FeriasUtilizadorService.Guardar(uid, new DateTime(2024, 9, 1), new DateTime(2024, 9, 5), "Setembro");

        var ferias = FeriasUtilizadorService.ObterPorPeriodo(uid, new DateTime(2024, 7, 1), new DateTime(2024, 7, 31));

        // The overlapping holiday keeps its full June–July dates rather than being cut to the
        // period.
        Assert.Equal(new[] { "Junho", "Julho" }, ferias.Select(f => f.Descricao));
        Assert.Equal(new DateTime(2024, 6, 25), ferias[0].DataInicioDate);
        Assert.Equal(new DateTime(2024, 7, 3), ferias[0].DataFimDate);
    }

    [Fact]
    public void Ferias_AtualizarEEliminar()
    {
        int uid = NovoUtilizador();
        FeriasUtilizadorService.Guardar(uid, new DateTime(2024, 8, 1), new DateTime(2024, 8, 15), "Verão");
        FeriasUtilizadorService.Guardar(uid, new DateTime(2024, 12, 24), new DateTime(2024, 12, 31), "Natal");
        var todas = FeriasUtilizadorService.ObterTodas(uid);

        // Relies on ObterTodas returning Verão before Natal, so index 0 is edited and index 1 is
        // deleted.
        FeriasUtilizadorService.Atualizar(todas[0].Id, new DateTime(2024, 8, 5), new DateTime(2024, 8, 20), "Agosto");
        FeriasUtilizadorService.Eliminar(todas[1].Id);

        var restante = Assert.Single(FeriasUtilizadorService.ObterTodas(uid));
        Assert.Equal(("Agosto", new DateTime(2024, 8, 5), new DateTime(2024, 8, 20)),
            (restante.Descricao, restante.DataInicioDate, restante.DataFimDate));
    }

    [Fact]
    public void Habitacao_GuardadaLidaEAtualizadaSemDuplicar()
    {
        int uid = NovoUtilizador();
        // A new user has no housing settings yet, so the result is null rather than an empty
        // object.
        Assert.Null(HabitacaoConfiguracaoService.ObterPorUtilizador(uid));

        HabitacaoConfiguracaoService.Guardar(new HabitacaoConfiguracao
        {
            UtilizadorId = uid, TipoHabitacao = "arrendamento", NomeHabitacao = "Casa", Entidade = "Senhorio",
            ValorMensal = "650.00 €", DiaPagamento = 8, MetodoPagamento = "bank_card", CartaoId = null,
            CartoesIncluidosIds = "1;2", ValorCondominio = "30.00 €", ValorSeguro = "10.00 €", ValorImiAnual = "200.00 €",
            CapitalEmDivida = "0.00 €", TaxaJuro = "0", PrazoRestanteMeses = "12", Observacoes = "obs", Ativo = true
        });

        var lida = HabitacaoConfiguracaoService.ObterPorUtilizador(uid)!;
        Assert.Equal(("arrendamento", "Casa", "Senhorio", "650.00 €", 8, "bank_card", (int?)null, "1;2"),
            (lida.TipoHabitacao, lida.NomeHabitacao, lida.Entidade, lida.ValorMensal, lida.DiaPagamento,
             lida.MetodoPagamento, lida.CartaoId, lida.CartoesIncluidosIds));
        Assert.Equal(("30.00 €", "10.00 €", "200.00 €", "0.00 €", "0", "12", "obs", true),
            (lida.ValorCondominio, lida.ValorSeguro, lida.ValorImiAnual, lida.CapitalEmDivida, lida.TaxaJuro,
             lida.PrazoRestanteMeses, lida.Observacoes, lida.Ativo));

        // a janela volta a guardar o objeto que leu
        lida.ValorMensal = "700.00 €";
        // The read object carries its Id, so saving it again must update that row instead of
        // adding a second one.
        HabitacaoConfiguracaoService.Guardar(lida);

        var atualizada = HabitacaoConfiguracaoService.ObterPorUtilizador(uid)!;
        Assert.Equal((lida.Id, "700.00 €"), (atualizada.Id, atualizada.ValorMensal));
    }

    [Fact]
    public void ComprovativoPrestacao_CopiadoParaAPastaDoDonoDaDivida()
    {
        int uid = NovoUtilizador();
        int dividaId = DividaService.AdicionarDivida(uid, new Divida { Descricao = "D", Entidade = "E" });
        string origem = FicheiroTemporario(".pdf");

        // Only the debt id is passed, and the owner is found from the debt, so the copy lands in
        // that user's ComprovativosDividas folder.
        string guardado = DividaPrestacaoService.CopiarComprovativoParaPastaDivida(dividaId, origem, 3);

        string pastaEsperada = Path.Combine(BaseDeDadosTeste.Pasta, "GestaoFinanceira", "Utilizadores",
            $"Utilizador_{uid}", "ComprovativosDividas", $"Divida_{dividaId}");
        Assert.Equal(pastaEsperada, Path.GetDirectoryName(guardado));
        // The file name starts with the instalment number and keeps the source's .pdf extension.
        Assert.StartsWith("prestacao_3_", Path.GetFileName(guardado));
        Assert.EndsWith(".pdf", guardado);
        Assert.True(File.Exists(guardado));
        // A debt id that does not exist has no owner and throws InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() =>
            DividaPrestacaoService.CopiarComprovativoParaPastaDivida(999999, origem, 1));
    }

    [Fact]
    public void TentarEliminar_SoApagaFicheirosDentroDaPastaDoUtilizador()
    {
        int uid = NovoUtilizador();
        string fora = FicheiroTemporario(".jpg");
        // pasta de outro utilizador cujo id começa pelos mesmos dígitos
        string outroUtilizador = FicheiroUtilizadorService.CopiarParaPastaUtilizador(uid * 10 + 1, "T", "S", "x", fora, ".jpg");
        string dentro = FicheiroUtilizadorService.CopiarParaPastaUtilizador(uid, "T", "S", "x", fora, ".jpg");

        // Three attempts: a file outside any user folder, a file in the folder of user uid × 10 +
        // 1, whose name starts like this user's (for example Utilizador_41 beside Utilizador_4),
        // and a file in this user's own folder. Only the last may be deleted, so a shared name
        // prefix is not enough for deletion.
        FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(uid, fora);
        FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(uid, outroUtilizador);
        FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(uid, dentro);

        Assert.True(File.Exists(fora));
        Assert.True(File.Exists(outroUtilizador));
        Assert.False(File.Exists(dentro));
    }
}
