/*
 * Checks that database start-up creates every service table, and that account creation, login and
 * input checks in AuthService behave as expected against the shared test database.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Services;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Tests;

public class ContaTests
{
    [Fact]
    public void InicializarBaseDeDados_CriaAsTabelasDosServicos()
    {
        // Reads sqlite_master directly rather than through a service, so the check covers the
        // tables DatabaseService created when the module initializer ran.
        using var conexao = new SqliteConnection(DatabaseService.ConnectionString);
        conexao.Open();
        using var comando = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table'", conexao);
        using var reader = comando.ExecuteReader();
        var tabelas = new HashSet<string>();
        while (reader.Read()) tabelas.Add(reader.GetString(0));

        foreach (string tabela in new[] { "Utilizadores", "Recebimentos", "Despesas", "Dividas", "Vendas", "Cartoes",
                     "RecebimentosFixos", "DespesasFixas", "ObjetivosPoupanca", "Planeamentos", "Viaturas",
                     "FeriasUtilizador", "HabitacaoConfiguracao", "VendaComprovativos", "DividaPrestacoesPagas",
                     "ResponsabilidadesConfirmadas" })
        {
            Assert.Contains(tabela, tabelas);
        }
    }

    [Fact]
    public void CriarUtilizador_DepoisValidarLogin()
    {
        string email = "conta." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Ana", email, "segredo1", "Portugal", "EUR", 1, "pt-PT", "1234"));

        var utilizador = AuthService.ValidarLogin(email, "segredo1");
        Assert.NotNull(utilizador);
        Assert.Equal("Ana", utilizador!.Nome);
        // A wrong password for an existing e-mail gives null instead of a user.
        Assert.Null(AuthService.ValidarLogin(email, "errada12"));
    }

    /// <summary>
    /// Rows: a five-letter password, a PIN of three digits, a PIN of seven digits and a PIN with a
    /// letter. The accepted case elsewhere uses the four-digit PIN 1234.
    /// </summary>
    [Theory]
    [InlineData("curta", "1234")]
    [InlineData("segredo1", "123")]
    [InlineData("segredo1", "1234567")]
    [InlineData("segredo1", "12a4")]
    public void CriarUtilizador_RecusaPasswordCurtaOuPinInvalido(string password, string pin)
    {
        string email = "recusa." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.False(AuthService.CriarUtilizador("Rui", email, password, "Portugal", "EUR", 1, "pt-PT", pin));
        // A refused creation must leave no row behind for that e-mail.
        Assert.False(AuthService.EmailJaExiste(email));
    }
}
