/*
 * Checks that text lookup gives Portuguese by default, returns the key itself when no text exists,
 * and gives English after the language is switched.
 */
using GestaoFinanceira.Services;

namespace GestaoFinanceira.Tests;

public class TraducaoTests
{
    [Fact]
    public void Texto_PorOmissaoDaOPortugues_ESemTextoDevolveAChave()
    {
        Assert.Equal("Guardar", TraducaoService.Texto("Geral_Guardar"));
        Assert.Equal("Chave_Que_Nao_Existe", TraducaoService.Texto("Chave_Que_Nao_Existe"));
    }

    [Fact]
    public void Texto_DepoisDeDefinirIdiomaIngles_DaOIngles()
    {
        try
        {
            TraducaoService.DefinirIdioma("en-GB");
            Assert.Equal("Save", TraducaoService.Texto("Geral_Guardar"));
        }
        finally
        {
            // The chosen language persists between calls, so it is reset even if the assertion
            // fails, keeping other tests on the Portuguese default.
            TraducaoService.DefinirIdioma("pt-PT");
        }

        Assert.Equal("Guardar", TraducaoService.Texto("Geral_Guardar"));
    }
}
