using SQLite;
using System;
using Microsoft.Maui.Graphics;
namespace quaviza.Converters;

[Preserve(AllMembers = true)]
public class BoolToBorderColorConverter : Microsoft.Maui.Controls.IValueConverter
{
    /// <summary>
    /// The value must be a bool; null or any other type makes the cast throw.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // If the value is true, set the border color to red, otherwise transparent
        return (bool)value ? Colors.Red : Colors.Transparent;
    }

    /// <summary>
    /// One-way only.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
