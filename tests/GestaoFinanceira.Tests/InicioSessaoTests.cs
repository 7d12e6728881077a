/*
 * Exercises AuthService sign-in and account recovery as the login and recovery windows call them.
 * Each account-based test creates a fresh account with a GUID email, so runs never clash on an
 * existing address. The tests cover recovery with the stored PIN, recovery of an account that has
 * no PIN stored, and the remembered-email history.
 */
using GestaoFinanceira.Data;
using GestaoFinanceira.Services;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Tests;

// Início de sessão e recuperação da conta, como LoginWindow e RecuperarPasswordWindow os chamam.
public class InicioSessaoTests
{
    /// <summary>
    /// The default PIN 2468 and the password antiga1 are what the recovery test relies on.
    /// </summary>
    private static string CriarConta(string pin = "2468")
    {
        string email = "sessao." + Guid.NewGuid().ToString("N") + "@teste.pt";
        Assert.True(AuthService.CriarUtilizador("Eva", email, "antiga1", "Portugal", "EUR", 1, "pt-PT", pin));
        return email;
    }

    [Fact]
    public void RecuperarComPin_MudaAPasswordERecusaPinErrado()
    {
        string email = CriarConta();

        // A wrong PIN must fail and leave the old password still valid.
        Assert.False(AuthService.RecuperarPasswordComPin(email, "1111", "novinha1", out _));
        Assert.NotNull(AuthService.ValidarLogin(email, "antiga1"));

        Assert.True(AuthService.RecuperarPasswordComPin(email, "2468", "novinha1", out _));
        Assert.Null(AuthService.ValidarLogin(email, "antiga1"));
        Assert.NotNull(AuthService.ValidarLogin(email, "novinha1"));
    }

    [Fact]
    public void ContaAntigaSemPin_RecuperaECriaPin()
    {
        string email = CriarConta();
        // Clears the PIN hash directly in the table to reproduce an account with no stored PIN.
        using (var conexao = new SqliteConnection(DatabaseService.ConnectionString))
        {
            conexao.Open();
            using var comando = new SqliteCommand("UPDATE Utilizadores SET PinRecuperacaoHash = NULL WHERE Email = @Email", conexao);
            comando.Parameters.AddWithValue("@Email", email);
            comando.ExecuteNonQuery();
        }

        Assert.Equal(AuthService.EstadoRecuperacaoConta.ExisteSemPin, AuthService.ObterEstadoRecuperacaoConta(email));
        Assert.True(AuthService.RecuperarContaAntigaSemPin(email, "nova123", "nova123", "9753", "9753", out _));

        Assert.NotNull(AuthService.ValidarLogin(email, "nova123"));
        Assert.Equal(AuthService.EstadoRecuperacaoConta.ExisteComPin, AuthService.ObterEstadoRecuperacaoConta(email));
        // Once the no-PIN recovery has stored a PIN, this path is refused for the same account.
        Assert.False(AuthService.RecuperarContaAntigaSemPin(email, "outra12", "outra12", "1357", "1357", out _));
    }

    [Fact]
    public void EmailsLembrados_MaisRecentePrimeiroSemRepetidos()
    {
        // Starts from an empty history so earlier entries cannot change the expected order.
        LoginEmailHistoricoService.Limpar();
        LoginEmailHistoricoService.GuardarEmail("a@teste.pt");
        LoginEmailHistoricoService.GuardarEmail("b@teste.pt");
        // This address differs from the first only by case. The expected result shows the match
        // ignores case, keeps the newest spelling and moves it to the front.
        LoginEmailHistoricoService.GuardarEmail("A@teste.pt");

        Assert.Equal(new[] { "A@teste.pt", "b@teste.pt" }, LoginEmailHistoricoService.ObterEmails());

        LoginEmailHistoricoService.RemoverEmail("b@teste.pt");
        Assert.Equal(new[] { "A@teste.pt" }, LoginEmailHistoricoService.ObterEmails());
    }
}
