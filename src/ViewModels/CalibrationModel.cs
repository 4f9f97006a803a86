/*
 * Holds position, text, offset and angle values; the toolkit generates a public property that
 * raises change notifications for each annotated field.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace MelteDor.ViewModels;

internal partial class CalibrationModel : ObservableObject
{
    [ObservableProperty]
    private double _left;

    [ObservableProperty]
    private double _top;

    [ObservableProperty]
    private string _text;

    [ObservableProperty]
    private double _offset;

    [ObservableProperty]
    private double _angle;
}
