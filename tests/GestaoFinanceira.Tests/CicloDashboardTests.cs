/*
 * Checks how the financial cycle is worked out and the dashboard snapshot built for it, using real
 * users in the shared test database. ObterCiclo is tested on its own with dates near month and
 * year ends. The other tests build a user through CriarCicloComMovimentos, which seeds income,
 * expenses, partial payments, sales and debts on both sides of the cycle limits, and then read
 * DashboardService.Calcular for that cycle. Each call makes a new user with a unique e-mail, so no
 * test sees another's rows.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

// O ciclo financeiro e os números do dashboard, como a MainWindow os obtém.
public class CicloDashboardTests
{
    /// <summary>
    /// The cycle runs from the start day to the day before the next start, and the start day is cut
    /// to the month's last day when the month is shorter. Day 31 on 27/02/2025: February's start
    /// becomes 28/02, which is later than the date, so the cycle starts 31/01 and ends 27/02. On
    /// 28/02 the cycle starts that day and ends 30/03, the day before 31/03.
    /// </summary>
    [Theory]
    [InlineData(10, "2025-05-20", "2025-05-10", "2025-06-09")] // dentro de um mês
    [InlineData(10, "2025-05-05", "2025-04-10", "2025-05-09")] // antes do dia de início: ciclo anterior
    [InlineData(15, "2026-01-03", "2025-12-15", "2026-01-14")] // atravessa o fim do ano
    [InlineData(31, "2025-02-27", "2025-01-31", "2025-02-27")] // dia 31 passa a 28 em fevereiro
    [InlineData(31, "2025-02-28", "2025-02-28", "2025-03-30")]
    public void ObterCiclo_DoDiaDeInicio(int dia, string data, string inicio, string fim)
    {
        PeriodoFinanceiro ciclo = PeriodoFinanceiro.ObterCiclo(dia, DateTime.Parse(data));

        Assert.Equal(DateTime.Parse(inicio), ciclo.DataInicio);
        Assert.Equal(DateTime.Parse(fim), ciclo.DataFim);
    }

    // Ciclo 25/02/2025 a 24/03/2025, com movimentos dentro e fora dele.
    private static (Utilizador, PeriodoFinanceiro) CriarCicloComMovimentos()
    {
        // A Guid in the address keeps each call's user apart in the shared database, and start day
        // 25 sets the cycle used below.
        string email = "ciclo." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Rui", email, "segredo1", "Portugal", "EUR", 25, "pt-PT", "1234"));
        Utilizador u = AuthService.ObterUtilizadorPorEmail(email)!;

        void Recebimento(string data, string valor, string estado) =>
            RecebimentoService.AdicionarRecebimento(u.Id, new Recebimento
            { Data = data, Descricao = "R " + data, Categoria = "salary", Valor = valor, Estado = estado, Metodo = "cash" });
        // Returns the new expense id, which is needed to attach the partial payments.
        int Despesa(string data, string valor, string estado) =>
            DespesaService.AdicionarDespesa(u.Id, new Despesa
            { Data = data, Descricao = "D " + data, Categoria = "food", Valor = valor, Estado = estado, Metodo = "cash" });
        void Venda(string data, string valor, string estado) =>
            VendaService.AdicionarVenda(u.Id, new Venda
            { DataVenda = data, Descricao = "V " + data, Categoria = "other", PrecoVenda = valor, Estado = estado, Metodo = "cash" });

        // These rows test the limits: 25/02 and 24/03 are the first and last cycle days, while
        // 24/02, 25/03 and 26/03 fall outside and must be ignored.
        Recebimento("25/02/2025", "1000.00 €", "received");
        Recebimento("24/03/2025", "200.00 €", "pending");
        Recebimento("25/03/2025", "500.00 €", "received");
        Despesa("01/03/2025", "300.00 €", "paid");
        Despesa("20/03/2025", "50.00 €", "pending");
        Despesa("24/02/2025", "999.00 €", "paid");
        int parcial = Despesa("10/03/2025", "100.00 €", "partial");
        // Only the paid 40 of the partial expense counts as paid, so 60 of that expense stays
        // pending whatever the pending 30 says.
        DespesaPagamentoParcialService.Guardar(new DespesaPagamentoParcial { DespesaId = parcial, UtilizadorId = u.Id, Valor = "40.00", Estado = "paid" });
        DespesaPagamentoParcialService.Guardar(new DespesaPagamentoParcial { DespesaId = parcial, UtilizadorId = u.Id, Valor = "30.00", Estado = "pending" });
        Venda("05/03/2025", "80.00 €", "sold");
        Venda("06/03/2025", "20.00 €", "pending");
        Venda("26/03/2025", "70.00 €", "sold");
        DividaService.AdicionarDivida(u.Id, new Divida { Descricao = "Carro", ValorTotal = "1000.00 €", ValorPago = "400.00 €", Estado = "open" });
        DividaService.AdicionarDivida(u.Id, new Divida { Descricao = "Antiga", ValorTotal = "500.00 €", ValorPago = "0", Estado = "settled" });

        return (u, PeriodoFinanceiro.ObterCiclo(u.DiaInicioCiclo, new DateTime(2025, 3, 10)));
    }

    [Fact]
    public void Calcular_SoContaOQueEstaNoCiclo()
    {
        var (u, ciclo) = CriarCicloComMovimentos();

        DashboardSnapshot d = DashboardService.Calcular(u, ciclo);

        // Worked totals: income is 1000 received plus 200 pending, and expenses are 300 + 50 + 100
        // = 450. Of these, 340 is paid and 450 − 340 = 110 is pending. Only the sold 80 sale
        // counts. Balance is 1000 + 80 − 340 = 740. Debts count only the open one, 1000 − 400 =
        // 600.
        Assert.Equal(1000m, d.TotalRecebimentos);
        Assert.Equal(200m, d.TotalPorReceber);
        Assert.Equal(450m, d.TotalDespesas);
        Assert.Equal(340m, d.TotalPagamentosEfetuados); // 300 pagos + 40 da parcial
        Assert.Equal(110m, d.TotalPagamentosPendentes);
        Assert.Equal(80m, d.TotalVendas);
        Assert.Equal(740m, d.Saldo);
        Assert.Equal(600m, d.TotalDividas);
    }

    [Fact]
    public void Calcular_LiquidacaoDoCartaoFicaNosMovimentosEForaDosTotais()
    {
        var (u, ciclo) = CriarCicloComMovimentos();
        CartaoService.AdicionarCartao(u.Id, new Cartao { TipoCartao = AppCodes.TipoCartaoCredito, Apelido = "Visa", PlafondTotal = "1000.00 €", PlafondDisponivel = "700.00 €" });
        CartaoService.AdicionarCartao(u.Id, new Cartao { TipoCartao = AppCodes.TipoCartaoBancario, Apelido = "Conta" });
        var cartoes = CartaoService.ObterCartoes(u.Id);

        // The 300 settlement is dated 15/03, inside the cycle, yet every total is expected to stay
        // as in the previous test while the payment still shows as a movement.
        LiquidacaoCartaoService.LiquidarCartaoCredito(u.Id, cartoes.Single(c => c.Apelido == "Visa"),
            cartoes.Single(c => c.Apelido == "Conta"), 300m, new DateTime(2025, 3, 15), "Liquidar Visa");

        DashboardSnapshot d = DashboardService.Calcular(u, ciclo);
        Assert.Equal((450m, 340m, 110m, 740m), (d.TotalDespesas, d.TotalPagamentosEfetuados, d.TotalPagamentosPendentes, d.Saldo));
        Assert.Contains(d.Movimentos, m => m.Descricao == "Liquidar Visa");
    }

    [Fact]
    public void Movimentos_DoCicloDoMaisRecenteParaOMaisAntigo()
    {
        var (u, ciclo) = CriarCicloComMovimentos();

        List<MovimentoRecente> movimentos = DashboardService.Calcular(u, ciclo).Movimentos;

        // Pending items are listed, and items outside the cycle are not. Index 2 is the partial
        // expense, shown with the culture's decimal comma although it was stored as 100.00 €.
        Assert.Equal(
            new[] { "24/03/2025", "20/03/2025", "10/03/2025", "06/03/2025", "05/03/2025", "01/03/2025", "25/02/2025" },
            movimentos.Select(m => m.Data));
        MovimentoRecente parcial = movimentos[2];
        Assert.Equal(("expense", "partial", "100,00 €", true), (parcial.Tipo, parcial.Estado, parcial.Valor, parcial.TemPagamentoParcial));
        Assert.Equal(new[] { "income", "sale" }, new[] { movimentos[0].Tipo, movimentos[4].Tipo });
    }
}
