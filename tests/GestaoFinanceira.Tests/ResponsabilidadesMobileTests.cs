/*
 * Builds one cycle of data for a user whose cycle starts on day 25. It checks what
 * ResponsabilidadeService lists as obligations, how confirmations are kept per cycle reference,
 * and the phone sync HTTP server. That server is started with the same data delegates the main
 * window gives it. CriarCiclo returns the user, the cycle containing 10/03/2025 and the id of one
 * pending expense used by later checks.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text.Json;
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

// As responsabilidades de um ciclo, a sua confirmação e o servidor do telemóvel com os delegados da MainWindow.
public class ResponsabilidadesMobileTests
{
    // Ciclo 25/02/2025 a 24/03/2025.
    private static (Utilizador, PeriodoFinanceiro, int DespesaPendente) CriarCiclo()
    {
        string email = "resp." + Guid.NewGuid().ToString("N") + "@teste.pt";
        // Start day 25 gives the 25/02 to 24/03 cycle described above.
        Assert.True(AuthService.CriarUtilizador("Ana", email, "segredo1", "Portugal", "EUR", 25, "pt-PT", "1234"));
        Utilizador u = AuthService.ObterUtilizadorPorEmail(email)!;

        int Despesa(string data, string valor, string estado) => DespesaService.AdicionarDespesa(u.Id, new Despesa
            { Data = data, Descricao = "D " + data, Categoria = "food", Valor = valor, Estado = estado, Metodo = "cash" });

        RecebimentoService.AdicionarRecebimento(u.Id, new Recebimento
            { Data = "01/03/2025", Descricao = "Ordenado", Categoria = "salary", Valor = "1000.00 €", Estado = "received", Metodo = "cash" });
        // The 25/03 expense falls after the cycle and the paid one is excluded. The partial 100
        // with 40 paid is expected as 60 on 10/03.
        int pendente = Despesa("20/03/2025", "50.00 €", "pending");
        Despesa("01/03/2025", "300.00 €", "paid");
        Despesa("25/03/2025", "70.00 €", "pending");
        int parcial = Despesa("10/03/2025", "100.00 €", "partial");
        DespesaPagamentoParcialService.Guardar(new DespesaPagamentoParcial { DespesaId = parcial, UtilizadorId = u.Id, Valor = "40.00", Estado = "paid" });

        DividaService.AdicionarDivida(u.Id, new Divida
            { Descricao = "Carro", ValorTotal = "1000.00 €", Estado = "open", TemPrestacaoMensal = true, ValorPrestacaoMensal = "80.00 €", DiaPrestacao = 5 });
        // A settled debt, whose monthly instalment must not be listed.
        DividaService.AdicionarDivida(u.Id, new Divida
            { Descricao = "Antiga", ValorTotal = "500.00 €", Estado = "settled", TemPrestacaoMensal = true, ValorPrestacaoMensal = "20.00 €", DiaPrestacao = 5 });
        int plano = DividaService.AdicionarDivida(u.Id, new Divida { Descricao = "Sofá", ValorTotal = "300.00 €", Estado = "open" });
        // Instalment 1 is paid and falls before the cycle. Instalment 2 is pending inside it,
        // which yields "debt 15/03/2025 150".
        DividaPrestacaoPlaneadaService.GuardarPlano(u.Id, plano, new List<DividaPrestacaoPlaneada>
        {
            new() { NumeroPrestacao = 1, DataPrevista = "28/02/2025", ValorPrevisto = "150.00 €", Estado = "paid" },
            new() { NumeroPrestacao = 2, DataPrevista = "15/03/2025", ValorPrevisto = "150.00 €", Estado = "pending" }
        });

        // 1000 minus 700 gives 300 used, due on pay day 10, which yields "credit_card 10/03/2025
        // 300".
        CartaoService.AdicionarCartao(u.Id, new Cartao
            { TipoCartao = "credit_card", Apelido = "Visa", PlafondTotal = "1000,00 €", PlafondDisponivel = "700,00 €", DiaPagamento = 10 });

        return (u, PeriodoFinanceiro.ObterCiclo(u.DiaInicioCiclo, new DateTime(2025, 3, 10)), pendente);
    }

    [Fact]
    public void ObterResponsabilidades_DoCiclo()
    {
        var (u, ciclo, pendente) = CriarCiclo();

        var lista = ResponsabilidadeService.ObterResponsabilidades(u, ciclo);

        // The list is expected in date order. The :0.## format drops trailing zeros, so 80.00
        // prints as 80.
        Assert.Equal(new[] { "debt 05/03/2025 80", "expense 10/03/2025 60", "credit_card 10/03/2025 300", "debt 15/03/2025 150", "expense 20/03/2025 50" },
            lista.Select(r => $"{r.Tipo} {r.DataTexto} {r.Valor:0.##}"));
        // Expense keys take the form despesa:{id}.
        Assert.Contains(lista, r => r.Chave == $"despesa:{pendente}" && r.Estado == "pending");
        Assert.All(lista, r => Assert.False(r.Confirmada));
    }

    [Fact]
    public void PrestacaoMensal_SoNosCiclosDaDividaEAteSerPagaNoCiclo()
    {
        string email = "resp." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Ana", email, "segredo1", "Portugal", "EUR", 1, "pt-PT", "1234"));
        Utilizador u = AuthService.ObterUtilizadorPorEmail(email)!;
        // A debt from 25/11/2026 to 31/01/2027, with 100 due on day 8 of each month.
        var divida = new Divida
        {
            Descricao = "Telemóvel", ValorTotal = "300.00 €", ValorPago = "0.00 €", Estado = "open", DataInicio = "25/11/2026",
            DataLimite = "31/01/2027", TemPrestacaoMensal = true, ValorPrestacaoMensal = "100.00 €", DiaPrestacao = 8
        };
        DividaService.AdicionarDivida(u.Id, divida);
        IEnumerable<string> Prestacoes(int ano, int mes) => ResponsabilidadeService
            .ObterResponsabilidades(u, PeriodoFinanceiro.ObterCiclo(1, new DateTime(ano, mes, 15))).Select(r => r.DataTexto);

        // The November cycle's day 8 comes before the 25/11 start, and February's comes after the
        // limit, so both are expected empty.
        Assert.Empty(Prestacoes(2026, 11));
        Assert.Equal(new[] { "08/12/2026" }, Prestacoes(2026, 12));
        Assert.Empty(Prestacoes(2027, 2));

        // Paying on 03/12 should clear December's instalment and move the next one to January.
        DividaPrestacaoService.PagarProximaPrestacao(u.Id, divida, new DateTime(2026, 12, 3));

        Assert.Empty(Prestacoes(2026, 12));
        Assert.Equal(new[] { "08/01/2027" }, Prestacoes(2027, 1));
    }

    [Fact]
    public void Confirmar_UmaVezPorCiclo_EDesfazer()
    {
        var (u, ciclo, _) = CriarCiclo();
        // Confirmations are stored per user, cycle reference and key, so they only apply within
        // this cycle.
        string referencia = ResponsabilidadeService.ObterCicloReferencia(ciclo);
        string cartao = ResponsabilidadeService.ObterResponsabilidades(u, ciclo).Single(r => r.Tipo == "credit_card").Chave;

        ResponsabilidadeConfirmacaoService.Confirmar(u.Id, referencia, cartao);
        // Confirming twice must not store two rows; ObterConfirmadas stays at one.
        ResponsabilidadeConfirmacaoService.Confirmar(u.Id, referencia, cartao);

        Assert.Single(ResponsabilidadeConfirmacaoService.ObterConfirmadas(u.Id, referencia));
        Assert.True(ResponsabilidadeService.ObterResponsabilidades(u, ciclo).Single(r => r.Chave == cartao).Confirmada);
        Assert.DoesNotContain(ResponsabilidadeService.ObterAtivas(u, ciclo), r => r.Chave == cartao);
        // o cartão volta a ser uma responsabilidade ativa no ciclo seguinte
        Assert.Contains(ResponsabilidadeService.ObterAtivas(u, PeriodoFinanceiro.ObterCiclo(25, new DateTime(2025, 4, 10))), r => r.Chave == cartao);

        ResponsabilidadeConfirmacaoService.Desfazer(u.Id, referencia, cartao);

        Assert.Empty(ResponsabilidadeConfirmacaoService.ObterConfirmadas(u.Id, referencia));
        // After undoing, all five obligations are active again.
        Assert.Equal(5, ResponsabilidadeService.ObterAtivas(u, ciclo).Count);
    }

    // O servidor com os delegados que a MainWindow lhe dá, ligado só a 127.0.0.1 numa porta livre
    // (os endpoints do Kestrel na configuração sobrepõem-se ao endereço fixo do serviço).
    [Fact]
    public async Task MobileSyncService_ComOsDelegadosDoPrograma()
    {
        var (u, ciclo, pendente) = CriarCiclo();

        // Port 0 lets the system choose a free port. The listener is stopped at once so the server
        // can bind that port.
        var escuta = new TcpListener(IPAddress.Loopback, 0);
        escuta.Start();
        int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
        escuta.Stop();

        // Cleared in the finally block, so later tests do not inherit this endpoint.
        Environment.SetEnvironmentVariable("Kestrel__Endpoints__Teste__Url", $"http://127.0.0.1:{porta}");
        var servico = new MobileSyncService(
            () => MobileSyncDadosService.ObterDashboard(u, ciclo),
            () => MobileSyncDadosService.ObterResponsabilidades(u, ciclo),
            (despesaId, ficheiro) => MobileSyncDadosService.AnexarComprovativoDespesa(u, despesaId, ficheiro));
        using var cliente = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{porta}"), Timeout = TimeSpan.FromSeconds(10) };

        try
        {
            servico.Iniciar();
            // Iniciar does not wait for start-up. The loop polls up to 100 times at 100 ms, giving
            // 10 seconds at most.
            for (int i = 0; i < 100 && !servico.EstaAtivo; i++)
                await Task.Delay(100);
            Assert.True(servico.EstaAtivo);

            // Without the bearer token, the dashboard must answer 401.
            Assert.Equal(HttpStatusCode.Unauthorized, (await cliente.GetAsync("/api/mobile/dashboard")).StatusCode);

            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", servico.Token);
            using (JsonDocument dashboard = JsonDocument.Parse(await cliente.GetStringAsync("/api/mobile/dashboard")))
            {
                // 1000 received, minus 300 paid, minus the 40 partial payment, gives 660,
                // formatted in the user's currency. The pending 50 and 70 are not subtracted.
                Assert.Equal(MoedaService.FormatarMoeda(1000m - 300m - 40m, u), dashboard.RootElement.GetProperty("saldoAtual").GetString());
                Assert.Equal(5, dashboard.RootElement.GetProperty("responsabilidadesAtivas").GetInt32());
            }

            // Sends three bytes in the form field "ficheiro" under the name talao.jpg.
            using var formulario = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1, 2, 3 }), "ficheiro", "talao.jpg" } };
            using (JsonDocument resposta = JsonDocument.Parse(await (await cliente.PostAsync($"/api/mobile/despesas/{pendente}/comprovativo", formulario)).Content.ReadAsStringAsync()))
            {
                Assert.True(resposta.RootElement.GetProperty("ok").GetBoolean());
            }
            // The file must end up attached to the pending expense and exist on disk.
            Assert.True(File.Exists(Assert.Single(DespesaComprovativoService.ObterComprovativosPorDespesa(pendente)).CaminhoFicheiro));
        }
        finally
        {
            // Stopping in finally frees the port even when an assert fails.
            await servico.PararAsync();
            Environment.SetEnvironmentVariable("Kestrel__Endpoints__Teste__Url", null);
        }

        Assert.False(servico.EstaAtivo);
        // Once stopped, nothing listens on the port, so the request fails with
        // HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => cliente.GetAsync("/api/mobile/ping"));
    }
}
