/*
 * Observable needle with a length, a width and a ColorModel. It re-raises a change notification
 * for Color whenever a property inside the current colour object changes, so bindings on Color
 * refresh when the colour is edited in place.
 */
using System.Windows.Media;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace MelteDor.ViewModels;

/// <summary>
/// 『針』を表すモデルです。
/// </summary>
internal partial class NeedleModel : ObservableObject
{
    // 長さ
    // 文脈によっては負の値も利用できる
    [ObservableProperty]
    private double _length;

    // 幅
    [ObservableProperty]
    private double _width;

    // 色
    [ObservableProperty]
    private ColorModel _color;

    public NeedleModel(double length = 1, double width = 1, Color? dark = null, Color? light = null)
    {
        // The constructor clamps length to 0..1, so 1.4 becomes 1, and takes the absolute width,
        // so -2 becomes 2. The property setters apply neither rule.
        Length = Math.Clamp(length, 0, 1);
        Width = Math.Abs(width);
        Color = new(dark ?? Colors.LightGray, light ?? Colors.DimGray);
    }

    private void Color_PropertyChanged(object? sender, PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Color));

    /// <summary>
    /// Moves the subscription from the old colour to the new one, so only the current ColorModel
    /// forwards its changes. The constructor's assignment also runs this, with oldValue null.
    /// </summary>
    partial void OnColorChanged(ColorModel? oldValue, ColorModel newValue)
    {
        if (oldValue is not null)
        {
            oldValue.PropertyChanged -= Color_PropertyChanged;
        }
        newValue.PropertyChanged += Color_PropertyChanged;
    }
}
