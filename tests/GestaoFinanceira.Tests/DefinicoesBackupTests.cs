/*
 * Tests profile settings, password and recovery-PIN changes, and the backup services, each on a
 * newly created user. The backup tests write real files into the temporary test folder. After
 * export, deletion and import they check both the database rows and the attached receipt files,
 * and they also check what goes into the weekly zip.
 */
using GestaoFinanceira.Models;
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

public class DefinicoesBackupTests
{
    private static Utilizador CriarUtilizador(string password = "segredo1")
    {
        string email = "def." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Ana", email, password, "Portugal", "EUR", 25, "pt-PT", "1234"));
        return AuthService.ObterUtilizadorPorEmail(email)!;
    }

    [Fact]
    public void AtualizarUtilizador_GuardaPerfilEFinancas_RecusaEmailReservado()
    {
        var utilizador = CriarUtilizador();
        string novoEmail = "novo." + Guid.NewGuid().ToString("N") + "@teste.pt";
        utilizador.Nome = "Ana Silva";
        utilizador.Email = novoEmail;
        utilizador.Pais = "Brasil";
        utilizador.Idioma = "en-GB";
        utilizador.MoedaPrincipal = "BRL";
        utilizador.DiaInicioCiclo = 10;
        utilizador.ObjetivoPoupancaMensal = "150,50";
        utilizador.TemMbWay = true;
        utilizador.MbWayCartaoId = 7;

        // The out message is ignored, and only the success flag is checked.
        Assert.True(AuthService.AtualizarUtilizador(utilizador, out _));

        var lido = AuthService.ObterUtilizadorPorEmail(novoEmail)!;
        // Every edited field must come back unchanged, and the savings goal stays the exact text
        // given, comma included.
        Assert.Equal(("Ana Silva", "Brasil", "en-GB", "BRL", 10, "150,50", true, (int?)7),
            (lido.Nome, lido.Pais, lido.Idioma, lido.MoedaPrincipal, lido.DiaInicioCiclo,
             lido.ObjetivoPoupancaMensal, lido.TemMbWay, lido.MbWayCartaoId));

        // The internal admin address is reserved, so the update is refused, and the next line
        // shows the stored e-mail was left as it was.
        lido.Email = AdminService.EmailAdminInterno;
        Assert.False(AuthService.AtualizarUtilizador(lido, out _));
        Assert.NotNull(AuthService.ObterUtilizadorPorEmail(novoEmail));
    }

    [Fact]
    public void AtualizarPassword_EAlterarPin_SoComAPasswordAtual()
    {
        var utilizador = CriarUtilizador();

        // AtualizarPassword takes no current password, and the old one must stop working at once.
        AuthService.AtualizarPassword(utilizador.Id, "novasenha2");
        Assert.Null(AuthService.ValidarLogin(utilizador.Email, "segredo1"));
        Assert.NotNull(AuthService.ValidarLogin(utilizador.Email, "novasenha2"));

        // After the change, the old password no longer allows a PIN change and only the new one
        // does.
        Assert.False(AuthService.AlterarPinRecuperacao(utilizador.Id, "segredo1", "5678", out _));
        Assert.True(AuthService.AlterarPinRecuperacao(utilizador.Id, "novasenha2", "5678", out _));
        Assert.True(AuthService.UtilizadorTemPinRecuperacao(utilizador.Id));
        // Recovery needs only the e-mail and the new PIN, and it replaces the password.
        Assert.True(AuthService.RecuperarPasswordComPin(utilizador.Email, "5678", "outra1234", out _));
        Assert.NotNull(AuthService.ValidarLogin(utilizador.Email, "outra1234"));
    }

    [Fact]
    public void Backup_ExportarEliminarImportar_RepoeDadosEComprovativo()
    {
        var utilizador = CriarUtilizador();
        int despesaId = DespesaService.AdicionarDespesa(utilizador.Id, new Despesa
        {
            Data = DateTime.Today.ToString("dd/MM/yyyy"),
            Descricao = "Renda",
            Valor = "500,00",
            Estado = "pago"
        });
        string origem = Path.Combine(BaseDeDadosTeste.Pasta, "fatura-" + Guid.NewGuid().ToString("N") + ".pdf");
        File.WriteAllText(origem, "fatura da renda");
        DespesaComprovativoService.AdicionarNovoComprovativoAPartirDeFicheiro(despesaId, origem, "fatura.pdf");

        // The service keeps its own copy of the file, and this stored path, not the source file,
        // is what the backup must carry.
        string guardado = DespesaComprovativoService.ObterComprovativosPorDespesa(despesaId)[0].CaminhoFicheiro;
        string backup = Path.Combine(BaseDeDadosTeste.Pasta, "backup-" + Guid.NewGuid().ToString("N") + ".zip");
        BackupFinanceiroService.ExportarBackup(utilizador.Id, backup);

        BackupFinanceiroService.EliminarDadosFinanceirosCompletos(utilizador.Id);
        Assert.Empty(DespesaService.ObterDespesas(utilizador.Id));
        // Deleting the stored copy by hand makes the import prove that the file content comes from
        // the zip.
        File.Delete(guardado);

        BackupFinanceiroService.ImportarBackup(utilizador.Id, backup);

        // The restored expense may have a new id, so receipts are looked up through the expense
        // just read.
        var despesa = Assert.Single(DespesaService.ObterDespesas(utilizador.Id));
        Assert.Equal("Renda", despesa.Descricao);
        var comprovativo = Assert.Single(DespesaComprovativoService.ObterComprovativosPorDespesa(despesa.Id));
        Assert.Equal("fatura da renda", File.ReadAllText(comprovativo.CaminhoFicheiro));
    }

    [Fact]
    public void BackupSemanal_LevaBaseDeDadosEDocumentosSemAsCopiasAnteriores()
    {
        var utilizador = CriarUtilizador();
        int despesaId = DespesaService.AdicionarDespesa(utilizador.Id, new Despesa
            { Data = DateTime.Today.ToString("dd/MM/yyyy"), Descricao = "Luz", Valor = "40,00", Estado = "pago" });
        string origem = Path.Combine(BaseDeDadosTeste.Pasta, "luz-" + Guid.NewGuid().ToString("N") + ".pdf");
        File.WriteAllText(origem, "fatura da luz");
        DespesaComprovativoService.AdicionarNovoComprovativoAPartirDeFicheiro(despesaId, origem, "luz.pdf");
        // A fake earlier copy inside the user's Backups folder, used to show that old backups are
        // not packed into the new one.
        string anterior = FicheiroUtilizadorService.ObterPastaUtilizador(utilizador.Id, "Backups", "anterior");
        Directory.CreateDirectory(anterior);
        File.WriteAllText(Path.Combine(anterior, "copia.zip"), "copia anterior");

        BackupSemanalService.CriarBackupSemanalSeNecessario(utilizador);

        // The new archive is expected directly in the Backups folder. GetFiles does not search the
        // anterior subfolder, so exactly one backup_ zip must be found.
        string zip = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(anterior)!, "backup_*.zip"));
        using var arquivo = System.IO.Compression.ZipFile.OpenRead(zip);
        // Entry names are changed to forward slashes so the prefixes match whichever separator the
        // zip used.
        var entradas = arquivo.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
        Assert.Contains(entradas, e => e.StartsWith("BaseDados/"));
        Assert.Contains(entradas, e => e.StartsWith("Documentos/ComprovativosDespesas/"));
        Assert.DoesNotContain(entradas, e => e.StartsWith("Documentos/Backups"));
    }
}
