using System.Runtime.CompilerServices;
using GestaoFinanceira.Data;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GestaoFinanceira.Tests;

// Os testes usam uma base de dados numa pasta temporária: LocalApplicationData segue XDG_DATA_HOME,
// que tem de estar definido antes do primeiro uso de DatabaseService.
internal static class BaseDeDadosTeste
{
    public static string Pasta { get; private set; } = "";

    /// <summary>
    /// Runs once when the test assembly loads, before any test touches DatabaseService. The GUID
    /// keeps each run's database and files in a separate folder.
    /// </summary>
    [ModuleInitializer]
    internal static void Preparar()
    {
        Pasta = Path.Combine(Path.GetTempPath(), "gf-testes-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Pasta);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Pasta);
        DatabaseService.InicializarBaseDeDados();
    }
}
