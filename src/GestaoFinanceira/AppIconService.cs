/*
 * Loads the embedded icon once into a static cache and assigns it to each window passed in. Any
 * failure is swallowed, leaving the cache empty so the next call tries loading again.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace GestaoFinanceira
{
    public static class AppIconService
    {
        private static BitmapFrame? icon;

        public static void Aplicar(Window window)
        {
            try
            {
                if (icon == null)
                {
                    icon = BitmapFrame.Create(
                        new Uri("pack://application:,,,/icon256.ico", UriKind.Absolute));
                }

                window.Icon = icon;
            }
            catch
            {
            }
        }
    }
}
