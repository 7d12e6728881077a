/*
 * Switches the app language and looks up translated text from the Traducao resources.
 * DefinirIdioma sets the culture everywhere and then copies every text into the application's
 * resources, while Texto reads in AppCulture.CulturaAtual.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using GestaoFinanceira.Resources;

namespace GestaoFinanceira.Services
{
    public static class TraducaoService
    {
        public static string Texto(string chave)
        {
            // A missing key comes back as the key itself, so untranslated text shows its key.
            return Traducao.ResourceManager.GetString(chave, AppCulture.CulturaAtual) ?? chave;
        }

        public static void DefinirIdioma(string idioma)
        {
            // Any code starting with en, in any letter case, selects en-GB; everything else, null
            // included, selects pt-PT.
            var cultura = new CultureInfo(
                idioma != null && idioma.StartsWith("en", StringComparison.OrdinalIgnoreCase) ? "en-GB" : "pt-PT");

            AppCulture.CulturaAtual = cultura;
            Traducao.Culture = cultura;
            CultureInfo.CurrentCulture = cultura;
            CultureInfo.CurrentUICulture = cultura;
            // The default thread cultures also cover threads started after this call.
            CultureInfo.DefaultThreadCurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentUICulture = cultura;

            try
            {
                // This is kept in a separate non-inlined method so that a missing WPF assembly
                // fails when that method is compiled, inside this try.
                AplicarRecursosDaAplicacao();
            }
            catch (FileNotFoundException)
            {
                // Sem WPF (testes em Linux): não há recursos da aplicação a atualizar.
            }
        }

        // Os textos {DynamicResource Chave} do XAML seguem os recursos da aplicação.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AplicarRecursosDaAplicacao()
        {
            if (Application.Current == null)
                return;

            // The invariant set lists every key, and Texto then looks each value up again in the
            // current culture.
            var textos = Traducao.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);

            if (textos == null)
                return;

            foreach (DictionaryEntry entrada in textos)
            {
                string chave = (string)entrada.Key;
                Application.Current.Resources[chave] = Texto(chave);
            }
        }
    }
}
