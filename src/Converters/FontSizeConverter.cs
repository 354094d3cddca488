using SQLite;
using System;
namespace quaviza.Converters
{
    [Preserve(AllMembers = true)]
    public class FontSizeConverter : Microsoft.Maui.Controls.IValueConverter
    {
        /// <summary>
        /// The parameter is a multiplier given as a string; for example 18 with "0.8" gives 14.4.
        /// If the value isn't a double, or the parameter is missing or unparsable, the value is
        /// returned unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is double fontSize)
            {
                // Adjust the font size if needed, e.g., reduce by a factor
                var factor = parameter as string;
                // The parameter is written with a dot, so it is read the same in every culture.
                if (factor != null && double.TryParse(factor, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var factorValue))
                {
                    return fontSize * factorValue;
                }
            }
            return value;
        }

        /// <summary>
        /// Only one-way bindings are supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
