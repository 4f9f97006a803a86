/*
 * Multi-binding converter that builds a TextBlock for a dial label from its text and a font size.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace MelteDor.ValueConverters;

/// <summary>
/// 文字と大きさの値を用いて<see cref="TextBlock"/>を作ります。
/// </summary>
internal class CalibrationContentConverter : IMultiValueConverter
{
    public object? Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Expects the text first and a double size second, and any other input yields null. Text
        // that contains a line break gets 55% of the size; for example, 20 becomes 11.
        if (values.Length >= 2 && values[0] is string text && values[1] is double size)
        {
            return new TextBlock
            {
                Text = text,
                FontSize = text.Contains('\n') ? size * 0.55 : size,
            };
        }
        return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
