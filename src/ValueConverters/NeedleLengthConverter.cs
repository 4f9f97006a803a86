/*
 * Multi-binding converter that returns the negated product of two doubles.
 */
using System.Globalization;
using System.Windows.Data;

namespace MelteDor.ValueConverters;

/// <summary>
/// 長さを表す実数と割合を表す実数を掛けた数を作ります。
/// </summary>
internal class NeedleLengthConverter : IMultiValueConverter
{
    public object? Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Example: total 100 and ratio 0.2 give -20. Missing or non-double inputs give NaN rather
        // than null.
        if (values.Length >= 2 && values[0] is double all && values[1] is double length)
        {
            // 主に針の尻尾の部分を作る都合上、符号を反転させる
            return -all * length;
        }
        return double.NaN;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
