/*
 * Builds a solid brush from either the second needle's or the hour needle's colour, choosing the
 * dark or light variant by a boolean flag.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using MelteDor.ViewModels;

namespace MelteDor.ValueConverters;

/// <summary>
/// 秒針の属性と明暗モードを用いて<see cref="Brush"/>を作ります。
/// </summary>
internal class CircleColorConverter : IMultiValueConverter
{
    public object? Convert(object[] v, Type targetType, object parameter, CultureInfo culture)
    {
        // The bindings must supply the hour needle, second needle, mode and dark flag in that
        // order; otherwise the result is null.
        if (v.Length >= 4
            && v[0] is NeedleModel hour
            && v[1] is NeedleModel sec
            && v[2] is SecondNeedleMode mode
            && v[3] is bool dark)
        {
            // Falls back to the hour needle when seconds are off (mode None) or the second needle
            // has no width; for example, Width 0 under SweepSeconds still uses the hour colour.
            NeedleModel model = mode == SecondNeedleMode.None || sec.Width <= 0 ? hour : sec;
            return new SolidColorBrush(dark ? model.Color.Dark : model.Color.Light);
        }
        return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
