/*
 * Serializable property bag for the dial face: its size, font size, mark shape, text kind and
 * dark/light colour pairs. Setting fills it from ClockModel and reads it back when rebuilding one.
 */
using MelteDor.ViewModels;

namespace MelteDor.Settings;

/// <summary>
/// <see cref="CalibrationModel"/>に相当し、設定ファイルの生成に十分な情報を持つクラスです。
/// </summary>
internal class CalibrationSetting
{
    public double Size { get; set; }

    public double FontSize { get; set; }

    public ColorSetting? Color { get; set; }

    public ColorSetting? TextColor { get; set; }

    public CalibrationBackgroundType Type { get; set; }

    public CalibrationTextType TextType { get; set; }
}
