/*
 * A one-way WPF value converter that maps a movement type string to a background brush. Matching
 * ignores case and surrounding spaces, and unknown or null values get a default brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace GestaoFinanceira
{
    public class TipoProximoMovimentoParaFundoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value becomes "", which falls to the default brush. For example " Income "
            // normalises to "income" and picks the first brush.
            var tipo = value?.ToString()?.Trim().ToLowerInvariant() ?? "";

            return tipo switch
            {
                "income" => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ECFDF5")),
                "expense" => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FEF2F2")),
                "sale" => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F0FDFA")),
                "debt" => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFBEB")),
                _ => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F8FAFC"))
            };
        }

        /// <summary>
        /// Bindings through this converter are one-way, so nothing is written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
