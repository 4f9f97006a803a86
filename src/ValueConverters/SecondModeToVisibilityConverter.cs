/*
 * Maps SecondNeedleMode to visibility: None hides the bound element, and any other mode or a value
 * that is not a mode shows it.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using MelteDor.ViewModels;

namespace MelteDor.ValueConverters;

/// <summary>
/// <see cref="SecondNeedleMode"/>を使い、少秒針用の視覚要素の可視状態を判定します。
/// </summary>
internal class SecondModeToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not SecondNeedleMode mode)
        {
            return Visibility.Visible;
        }

        // Hidden rather than Collapsed keeps the element's layout space while it is invisible.
        return mode == SecondNeedleMode.None ? Visibility.Hidden : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
