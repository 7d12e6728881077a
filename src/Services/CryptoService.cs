/*
 * Encrypts text with Windows DPAPI scoped to the current user, returning Base64; Desproteger
 * reverses Proteger under that same user.
 */
using System.Security.Cryptography;
using System.Text;

namespace GestaoFinanceira.Services
{
    public static class CryptoService
    {
        public static string Proteger(string texto)
        {
            // Blank input yields an empty string, not ciphertext, so it round-trips as empty.
            if (string.IsNullOrWhiteSpace(texto))
            {
                return "";
            }

            byte[] dados = Encoding.UTF8.GetBytes(texto);

            byte[] protegidos = ProtectedData.Protect(
                dados,
                null,
                DataProtectionScope.CurrentUser);

            return Convert.ToBase64String(protegidos);
        }

        public static string Desproteger(string textoProtegido)
        {
            if (string.IsNullOrWhiteSpace(textoProtegido))
            {
                return "";
            }

            // Throws FormatException on non-Base64 text.
            byte[] protegidos = Convert.FromBase64String(textoProtegido);

            // Throws if the data was protected under another user account or altered.
            byte[] dados = ProtectedData.Unprotect(
                protegidos,
                null,
                DataProtectionScope.CurrentUser);

            return Encoding.UTF8.GetString(dados);
        }
    }
}
