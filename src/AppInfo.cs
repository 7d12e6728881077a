using System;
using System.Reflection;

namespace GestaoFinanceira
{
    public static class AppInfo
    {
        public static Version VersaoObjeto =>
            Assembly.GetExecutingAssembly().GetName().Version
            ?? new Version(1, 0, 0, 0);

        public static string VersaoDisplay
        {
            get
            {
                var v = VersaoObjeto;

                return $"V.{v.Major}.{v.Minor}.{v.Build}";
            }
        }
    }
}
