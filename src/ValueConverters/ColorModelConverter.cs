/*
 * Converts either a plain Color or a ColorModel into a SolidColorBrush. For a ColorModel, the dark
 * or light variant is chosen from the shared view model's colour mode.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using MelteDor.ViewModels;

namespace MelteDor.ValueConverters;

/// <summary>
/// 色を表すオブジェクトを<see cref="Brush"/>に変換します。
/// </summary>
internal class ColorModelConverter : IValueConverter
{
    /// <summary>
    /// Read once when the type is initialized, and every conversion consults this same instance.
    /// </summary>
    private static readonly ClockModel VM = Global.ViewModel;

    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Color solid)
        {
            return new SolidColorBrush(solid);
        }
        // Anything other than Color or ColorModel yields null. An explicit Light or Dark mode
        // overrides detection, while Auto and any other value use the view model's IsDark flag.
        if (value is not ColorModel m)
        {
            return null;
        }

        // 明暗モードを考慮してブラシを作る
        return VM.ColorMode switch
        {
            ColorMode.LightMode => new SolidColorBrush(m.Light),
            ColorMode.DarkMode => new SolidColorBrush(m.Dark),
            _ => new SolidColorBrush(VM.IsDark ? m.Dark : m.Light),
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
