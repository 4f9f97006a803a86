/*
 * Observable pair of colours for dark and light backgrounds. Null constructor arguments fall back
 * to white for dark and dim gray for light.
 */
using System.Windows.Media;
using CommunityToolkit.Mvvm.ComponentModel;

namespace MelteDor.ViewModels;

/// <summary>
/// 『色』を表すモデルです。明るいモードと暗いモードで色を使い分けることができます。
/// </summary>
internal partial class ColorModel(Color? dark = null, Color? light = null) : ObservableObject
{
    // モード別の色
    [ObservableProperty]
    private Color _dark = dark ?? Colors.White;

    [ObservableProperty]
    private Color _light = light ?? Colors.DimGray;
}
