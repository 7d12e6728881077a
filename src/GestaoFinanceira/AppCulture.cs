using System.Globalization;

namespace GestaoFinanceira
{
    // Cultura da interface (datas, números e textos); pt-PT até o utilizador escolher outro idioma.
    public static class AppCulture
    {
        public static CultureInfo CulturaAtual { get; set; } = new CultureInfo("pt-PT");
    }
}

namespace GestaoFinanceira.Controls { }
