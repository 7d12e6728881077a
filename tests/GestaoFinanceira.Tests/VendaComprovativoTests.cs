/*
 * Runs a sale's proof file through its full cycle: a sale is added for a new user, and a temporary
 * PNG is copied into the app folder. Its record is then stored, listed by user and sale, and
 * removed.
 */
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

public class VendaComprovativoTests
{
    [Fact]
    public void ComprovativoVenda_CopiadoListadoERemovido()
    {
        int uid = DividasVendasFicheirosTests.NovoUtilizador();
        VendaService.AdicionarVenda(uid, new Venda { Descricao = "Mesa" });
        int vendaId = VendaService.ObterVendas(uid)[0].Id;
        string origem = DividasVendasFicheirosTests.FicheiroTemporario(".png");

        string guardado = VendaComprovativoService.CopiarComprovativoParaPastaApp(uid, vendaId, origem);
        VendaComprovativoService.AdicionarComprovativo(new VendaComprovativo
        {
            UtilizadorId = uid, VendaId = vendaId, CaminhoFicheiro = guardado,
            NomeOriginal = Path.GetFileName(origem), TipoFicheiro = "PNG", DataCriacao = "01/01/2024 10:00:00"
        });

        // The copy must land inside the folder for this user and sale; the trailing separator
        // keeps a sibling such as Venda_10 from matching Venda_1.
        Assert.StartsWith(Path.Combine(BaseDeDadosTeste.Pasta, "GestaoFinanceira", "Utilizadores", $"Utilizador_{uid}",
            "ComprovativosVendas", $"Venda_{vendaId}") + Path.DirectorySeparatorChar, guardado);
        Assert.True(File.Exists(guardado));
        var comprovativo = Assert.Single(VendaComprovativoService.ObterComprovativosPorVenda(uid, vendaId));
        Assert.Equal((guardado, Path.GetFileName(origem), "PNG", "01/01/2024 10:00:00"),
            (comprovativo.CaminhoFicheiro, comprovativo.NomeOriginal, comprovativo.TipoFicheiro, comprovativo.DataCriacao));
        // Another user id with the same sale id yields nothing, so listing filters by user as well
        // as sale.
        Assert.Empty(VendaComprovativoService.ObterComprovativosPorVenda(uid + 1, vendaId));

        VendaComprovativoService.RemoverComprovativo(comprovativo.Id);

        Assert.Empty(VendaComprovativoService.ObterComprovativosPorVenda(uid, vendaId));
    }
}
