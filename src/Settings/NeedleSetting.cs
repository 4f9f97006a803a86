/*
 * Serializable form of a needle's length, width and colour, with implicit conversions to and from
 * NeedleModel. The colour goes through ColorSetting's implicit operators in each direction.
 */
using MelteDor.ViewModels;

namespace MelteDor.Settings;

/// <summary>
/// <see cref="NeedleModel"/>に相当し、設定ファイルの生成に十分な情報を持つクラスです。
/// </summary>
internal class NeedleSetting
{
    public double Length { get; set; }

    public double Width { get; set; }

    public ColorSetting? Color { get; set; }

    public static implicit operator NeedleSetting(NeedleModel m)
        => new()
        {
            Length = m.Length,
            Width = m.Width,
            Color = m.Color,
        };

    /// <summary>
    /// Length is set through the property after construction, so the constructor's clamp to 0..1 is
    /// not applied and the stored value comes back unchanged.
    /// </summary>
    public static implicit operator NeedleModel(NeedleSetting s)
        => new()
        {
            Length = s.Length,
            Width = s.Width,
            Color = s.Color!,
        };

}
