/*
 * Serializable property bag for the clock body's size, circle size, needle cap shape and
 * second-hand mode, written and read by Setting's conversions.
 */
using System.Windows.Media;

using MelteDor.ViewModels;

namespace MelteDor.Settings;

/// <summary>
/// <see cref="ClockModel"/>に相当し、設定ファイルの生成に十分な情報を持つクラスです。
/// </summary>
internal class ClockSetting
{
    public double Size { get; set; }

    public double CircleSize { get; set; }

    public PenLineCap NeedleShape { get; set; }

    public SecondNeedleMode SecondNeedleMode { get; set; }
}
