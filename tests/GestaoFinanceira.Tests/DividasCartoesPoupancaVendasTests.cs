/*
 * Drives the debt, card, savings and sales services the way the main window's areas call them,
 * with each test on its own new user. The debt tests cover a custom instalment plan, monthly
 * instalments paid until the debt is settled and then undone, planned instalments paid in plan
 * order, and deletion together with receipts. The card tests cover deletion blocked by linked
 * expenses and credit-card settlement, and the rest cover savings-goal movements and a sale's
 * lifecycle. Amounts go in and come back as text, so the expected strings also fix the formatting.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

// As áreas de dívidas, cartões, poupança e vendas da MainWindow, pelos serviços que elas chamam.
public class DividasCartoesPoupancaVendasTests
{
    private static int NovoUtilizador()
    {
        string email = "i9." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Rita", email, "segredo1", "Portugal", "EUR", 1, "pt-PT", "1234"));
        return AuthService.ValidarLogin(email, "segredo1")!.Id;
    }

    private static Divida NovaDivida(int uid, string valorTotal, string valorPrestacao)
    {
        var divida = new Divida
        {
            Descricao = "Portátil", Entidade = "Loja", ValorTotal = valorTotal, ValorPago = "0.00 €",
            DataInicio = "01/01/2025", DataLimite = "01/12/2025", Estado = AppCodes.EstadoEmAberto,
            TemPrestacaoMensal = true, ValorPrestacaoMensal = valorPrestacao, DiaPrestacao = 8
        };
        // Tests use divida.Id afterwards, which relies on AdicionarDivida setting the id on the
        // object passed in.
        DividaService.AdicionarDivida(uid, divida);
        return divida;
    }

    [Fact]
    public void Divida_PlanoPersonalizadoGuardadoLidoEApagadoQuandoDesligado()
    {
        int uid = NovoUtilizador();
        Divida divida = NovaDivida(uid, "300.00 €", "150.00 €");

        // The plan's amounts, 100 then 200, differ from the 150 monthly instalment, so reading
        // them back shows the plan is stored as given and in order.
        DividaPrestacaoPlaneadaService.GuardarPlano(uid, divida.Id, new List<DividaPrestacaoPlaneada>
        {
            new() { NumeroPrestacao = 1, DataPrevista = "01/02/2025", ValorPrevisto = "100.00 €" },
            new() { NumeroPrestacao = 2, DataPrevista = "01/03/2025", ValorPrevisto = "200.00 €" }
        });

        var plano = DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id);
        Assert.Equal(new[] { (1, "01/02/2025", "100.00 €"), (2, "01/03/2025", "200.00 €") },
            plano.Select(p => (p.NumeroPrestacao, p.DataPrevista, p.ValorPrevisto)));

        // Deleting the plan for the debt must leave nothing to read back.
        DividaPrestacaoPlaneadaService.EliminarPorDivida(uid, divida.Id);
        Assert.Empty(DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id));
    }

    [Fact]
    public void Divida_PrestacoesPagasAteLiquidarEDesfeitas()
    {
        int uid = NovoUtilizador();
        Divida divida = NovaDivida(uid, "100.00 €", "40.00 €");

        // Total 100 with instalments of 40: two payments bring ValorPago to 80 and keep the debt
        // open, and this is checked on the in-memory object.
        DividaPrestacaoService.PagarProximaPrestacao(uid, divida, new DateTime(2025, 2, 8));
        DividaPrestacaoService.PagarProximaPrestacao(uid, divida, new DateTime(2025, 3, 8));
        Assert.Equal(("80.00 €", AppCodes.EstadoEmAberto), (divida.ValorPago, divida.Estado));

        // Only 20 remains, so the third instalment pays 20, not 40, and the debt becomes settled
        // with 08/04/2025 as its last payment.
        DividaPrestacaoService.PagarProximaPrestacao(uid, divida, new DateTime(2025, 4, 8));

        Divida lida = Assert.Single(DividaService.ObterDividas(uid));
        Assert.Equal(("100.00 €", "08/04/2025", AppCodes.EstadoLiquidada), (lida.ValorPago, lida.UltimoPagamento, lida.Estado));
        Assert.Equal(new[] { (1, "40.00 €"), (2, "40.00 €"), (3, "20.00 €") },
            DividaPrestacaoService.ObterPrestacoesDaDivida(divida.Id).Select(p => (p.NumeroPrestacao, p.ValorPago)));

        // Undoing the last instalment restores 80, the previous payment date and the open state,
        // and frees number 3 for the next payment.
        DividaPrestacaoService.AnularUltimaPrestacao(lida);

        lida = Assert.Single(DividaService.ObterDividas(uid));
        Assert.Equal(("80.00 €", "08/03/2025", AppCodes.EstadoEmAberto), (lida.ValorPago, lida.UltimoPagamento, lida.Estado));
        Assert.Equal(3, DividaPrestacaoService.ObterProximoNumeroPrestacao(divida.Id));
    }

    [Fact]
    public void Divida_ComPlanoPagaEAnulaAsPrestacoesPlaneadasPelaOrdem()
    {
        int uid = NovoUtilizador();
        Divida divida = NovaDivida(uid, "600.00 €", "200.00 €");
        // With a plan, payments follow the plan's amounts, 100 then 200, not the 200 monthly
        // instalment. The plan adds up to the 600 debt.
        DividaPrestacaoPlaneadaService.GuardarPlano(uid, divida.Id, new List<DividaPrestacaoPlaneada>
        {
            new() { NumeroPrestacao = 1, DataPrevista = "08/02/2025", ValorPrevisto = "100.00 €" },
            new() { NumeroPrestacao = 2, DataPrevista = "08/03/2025", ValorPrevisto = "200.00 €" },
            new() { NumeroPrestacao = 3, DataPrevista = "08/04/2025", ValorPrevisto = "300.00 €" }
        });

        DividaPrestacaoService.PagarProximaPrestacao(uid, divida, DateTime.Today);
        DividaPrestacaoService.PagarProximaPrestacao(uid, divida, DateTime.Today);

        string hoje = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        // Paid plan rows get the payment date as dd/MM/yyyy, while the unpaid third row keeps an
        // empty amount and date.
        Assert.Equal(new[] { ("paid", "100.00 €", hoje), ("paid", "200.00 €", hoje), ("pending", "", "") },
            DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id).Select(p => (p.Estado, p.ValorPago, p.DataPagamento)));
        // Planned payments leave the separate list of paid instalments empty.
        Assert.Empty(DividaPrestacaoService.ObterPrestacoesDaDivida(divida.Id));
        // 300 of 600 is paid, so the debt stays open.
        Assert.Equal(("300.00 €", AppCodes.EstadoEmAberto), (Assert.Single(DividaService.ObterDividas(uid)).ValorPago, divida.Estado));

        // Undoing reverts only the latest paid plan row, the second one, taking ValorPago from 300
        // back to 100.
        DividaPrestacaoService.AnularUltimaPrestacao(divida);

        Assert.Equal(new[] { "paid", "pending", "pending" }, DividaPrestacaoPlaneadaService.ObterPorDivida(divida.Id).Select(p => p.Estado));
        Assert.Equal("100.00 €", Assert.Single(DividaService.ObterDividas(uid)).ValorPago);
    }

    [Fact]
    public void Divida_ComPrestacaoPagaEComprovativoEEliminadaComEles()
    {
        int uid = NovoUtilizador();
        Divida divida = NovaDivida(uid, "100.00 €", "40.00 €");
        DividaPrestacaoService.PagarProximaPrestacao(uid, divida, new DateTime(2025, 2, 8));
        DividaPrestacaoPaga paga = Assert.Single(DividaPrestacaoService.ObterPrestacoesDaDivida(divida.Id));
        // Stores a copy of a temporary .jpg in the debt's folder under the paid instalment's
        // number, then links it to that instalment.
        string comprovativo = DividaPrestacaoService.CopiarComprovativoParaPastaDivida(
            uid, divida.Id, DividasVendasFicheirosTests.FicheiroTemporario(".jpg"), paga.NumeroPrestacao);
        DividaPrestacaoService.AtualizarComprovativo(paga.Id, comprovativo, "recibo.jpg");

        // Pela ordem do BtnEliminarDivida_Click.
        DividaPrestacaoPlaneadaService.EliminarPorDivida(uid, divida.Id);
        // Once the plan is gone, deleting the debt must also remove its paid instalments and the
        // receipt file on disk.
        DividaService.EliminarDivida(divida.Id);

        Assert.Empty(DividaService.ObterDividas(uid));
        Assert.Empty(DividaPrestacaoService.ObterPrestacoesDaDivida(divida.Id));
        Assert.False(File.Exists(comprovativo));
    }

    [Fact]
    public void Cartao_SoEEliminadoQuandoNadaApontaParaEle()
    {
        int uid = NovoUtilizador();
        CartaoService.AdicionarCartao(uid, new Cartao { TipoCartao = AppCodes.TipoCartaoBancario, Apelido = "Conta" });
        Cartao cartao = Assert.Single(CartaoService.ObterCartoes(uid));
        int despesaId = DespesaService.AdicionarDespesa(uid, new Despesa
        {
            Data = "02/05/2025", Descricao = "Café", Categoria = "food", Valor = "2.00 €", Tipo = "variable",
            Metodo = AppCodes.MetodoCartaoBancario, Estado = AppCodes.EstadoPago, CartaoId = cartao.Id
        });

        // Deletion is refused while an expense still points at the card, and the card remains.
        Assert.False(CartaoService.EliminarCartao(cartao.Id));
        Assert.Single(CartaoService.ObterCartoes(uid));

        DespesaService.EliminarDespesa(despesaId);

        // With the only linked expense gone, deletion succeeds.
        Assert.True(CartaoService.EliminarCartao(cartao.Id));
        Assert.Empty(CartaoService.ObterCartoes(uid));
    }

    [Fact]
    public void CartaoCredito_LiquidacaoRepoePlafondSemPassarDoTotalERegistaPagamentoNoCartaoBancario()
    {
        int uid = NovoUtilizador();
        CartaoService.AdicionarCartao(uid, new Cartao
        {
            TipoCartao = AppCodes.TipoCartaoCredito, Apelido = "Visa", PlafondTotal = "1000.00 €", PlafondDisponivel = "1000.00 €"
        });
        CartaoService.AdicionarCartao(uid, new Cartao { TipoCartao = AppCodes.TipoCartaoBancario, Apelido = "Conta" });
        var cartoes = CartaoService.ObterCartoes(uid);
        Cartao credito = cartoes.Single(c => c.Apelido == "Visa");
        Cartao banco = cartoes.Single(c => c.Apelido == "Conta");
        // The 1000 limit is brought down to 700 before the settlement.
        CartaoService.ConsumirPlafondCredito(credito.Id, 300m);

        LiquidacaoCartaoService.LiquidarCartaoCredito(uid, credito, banco, 200m, new DateTime(2025, 5, 20), "Liquidar Visa");

        // 700 + 200 = 900, read back with a decimal comma, while the expense amount below uses the
        // point that LiquidarCartaoCredito writes with the invariant culture.
        Assert.Equal("900,00 €", CartaoService.ObterCartaoPorId(credito.Id)!.PlafondDisponivel);
        // The payment is found under the bank card because the service records it with the origin
        // card's id.
        Despesa pagamento = Assert.Single(DespesaService.ObterDespesasPorCartao(uid, banco.Id));
        Assert.Equal(("20/05/2025", "200.00 €", AppCodes.MetodoCartaoBancario, AppCodes.EstadoPago, credito.Id),
            (pagamento.Data, pagamento.Valor, pagamento.Metodo, pagamento.Estado, pagamento.CartaoPagamentoCreditoId));

        // 900 + 500 would go past the 1000 total, so the available limit stops at 1000.
        LiquidacaoCartaoService.LiquidarCartaoCredito(uid, credito, banco, 500m, new DateTime(2025, 5, 21), "Liquidar Visa");

        Assert.Equal("1000,00 €", CartaoService.ObterCartaoPorId(credito.Id)!.PlafondDisponivel);
    }

    [Fact]
    public void ObjetivoPoupanca_ReforcadoERetiradoSemRetirarMaisDoQueTem()
    {
        int uid = NovoUtilizador();
        ObjetivoPoupancaService.AdicionarObjetivo(new ObjetivoPoupanca
        {
            UtilizadorId = uid, Nome = "Férias", ValorObjetivo = "1000,00 €", ValorAtual = "100,00 €"
        });
        ObjetivoPoupanca objetivo = Assert.Single(ObjetivoPoupancaService.ObterObjetivos(uid));

        // 100 + 50.5 = 150.50, then 150.50 − 30 = 120.50. Taking out 120.51 is one cent more than
        // the goal holds, so it is refused and the balance stays 120.50.
        Assert.True(ObjetivoPoupancaService.MovimentarObjetivo(objetivo, 50.5m, ehReforco: true));
        Assert.True(ObjetivoPoupancaService.MovimentarObjetivo(objetivo, 30m, ehReforco: false));
        Assert.False(ObjetivoPoupancaService.MovimentarObjetivo(objetivo, 120.51m, ehReforco: false));

        Assert.Equal("120,50 €", Assert.Single(ObjetivoPoupancaService.ObterObjetivos(uid)).ValorAtual);
    }

    [Fact]
    public void Venda_AdicionadaEditadaEEliminada()
    {
        int uid = NovoUtilizador();
        VendaService.AdicionarVenda(uid, new Venda
        {
            Descricao = "Bicicleta", Comprador = "Rui", PrecoVenda = "120.00 €", DataVenda = "03/04/2025", Estado = "pending"
        });
        Venda venda = Assert.Single(VendaService.ObterVendas(uid));

        venda.PrecoVenda = "110.00 €";
        venda.Estado = AppCodes.EstadoVendida;
        // The update keeps the same id, and the price and state change in place.
        VendaService.AtualizarVenda(venda);

        Venda lida = Assert.Single(VendaService.ObterVendas(uid));
        Assert.Equal((venda.Id, "110.00 €", AppCodes.EstadoVendida), (lida.Id, lida.PrecoVenda, lida.Estado));

        VendaService.EliminarVenda(venda.Id);
        Assert.Empty(VendaService.ObterVendas(uid));
    }
}
