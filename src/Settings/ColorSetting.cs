/*
 * Stores a dark and light colour pair as strings so it can be serialized, and converts implicitly
 * to and from ColorModel. Colours are written with Color.ToString and parsed back with
 * ColorConverter.
 */
using System.Windows.Media;
using MelteDor.ViewModels;

namespace MelteDor.Settings;

/// <summary>
/// <see cref="ColorModel"/>に相当し、設定ファイルの生成に十分な情報を持つクラスです。
/// </summary>
internal class ColorSetting()
{
    public string? Dark { get; set; }

    public string? Light { get; set; }

    public static implicit operator ColorSetting(ColorModel m)
        => new()
        {
            Dark = m.Dark.ToString(),
            Light = m.Light.ToString(),
        };

    public static implicit operator ColorModel(ColorSetting s)
        => new(Convert(s.Dark), Convert(s.Light));

    /// <summary>
    /// 色の文字列から<see cref="Color"/>を作ります。
    /// </summary>
    /// <param name="c">色の文字列</param>
    /// <returns>作られた<see cref="Color"/></returns>
    private static Color? Convert(string? c)
    {
        try
        {
            return (Color)ColorConverter.ConvertFromString(c!);
        }
        catch
        {
            // A string that cannot be parsed becomes null, so the ColorModel constructor uses its
            // default colour for that mode.
            return null;
        }
    }
}
