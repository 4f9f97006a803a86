/*
 * Root object of the saved settings. It flattens a ClockModel into the window position, the
 * topmost flag, nested ClockSetting and CalibrationSetting groups and one NeedleSetting per
 * needle, and it rebuilds a ClockModel from them. Colour and needle members convert through the
 * implicit operators of ColorSetting and NeedleSetting.
 */
using MelteDor.ViewModels;

namespace MelteDor.Settings;

/// <summary>
/// <see cref="ClockModel"/>に相当し、JSON化されて保存される<see cref="Setting"/>型です。
/// </summary>
internal class Setting
{
    /// <summary>
    /// 時計の表示位置
    /// </summary>
    public System.Windows.Point Position { get; set; }

    /// <summary>
    /// 最前面一覧表示フラグ
    /// </summary>
    public bool Topmost { get; set; }

    /// <summary>
    /// 針以外の時計本体に関する設定
    /// </summary>
    public ClockSetting? Clock { get; set; }

    /// <summary>
    /// 文字盤に関する設定
    /// </summary>
    public CalibrationSetting? Calibration { get; set; }

    /// <summary>
    /// 時針に関する設定
    /// </summary>
    public NeedleSetting? HourNeedle { get; set; }

    /// <summary>
    /// 分針に関する設定
    /// </summary>
    public NeedleSetting? MinuteNeedle { get; set; }

    /// <summary>
    /// 秒針に関する設定
    /// </summary>
    public NeedleSetting? SecondNeedle { get; set; }

    /// <summary>
    /// ClockLeft and ClockTop are packed into a single Point. Each needle model converts through
    /// NeedleSetting's operator, and the calibration colours convert through ColorSetting's
    /// operator.
    /// </summary>
    public static implicit operator Setting(ClockModel m)
        => new()
        {
            Position = new System.Windows.Point(m.ClockLeft, m.ClockTop),
            Topmost = m.Topmost,
            Clock = new()
            {
                Size = m.ClockSize,
                CircleSize = m.CircleSize,
                NeedleShape = m.NeedleShape,
                SecondNeedleMode = m.SecondNeedleMode
            },
            Calibration = new()
            {
                Size = m.CalibrationSize,
                FontSize = m.CalibrationFontSize,
                Color = m.CalibrationColor,
                TextColor = m.CalibrationTextColor,
                Type = m.CalibrationType,
                TextType = m.CalibrationTextType,
            },
            HourNeedle = m.HourNeedle,
            MinuteNeedle = m.MinuteNeedle,
            SecondNeedle = m.SecondNeedle,
        };

    /// <summary>
    /// Position X and Y map back to ClockLeft and ClockTop. Clock and Calibration are dereferenced
    /// directly, so loaded data must contain both groups or the conversion fails on member access.
    /// </summary>
    public static implicit operator ClockModel(Setting s)
        => new()
        {
            Topmost = s.Topmost,
            ClockLeft = s.Position.X,
            ClockTop = s.Position.Y,
            ClockSize = s.Clock!.Size,
            CircleSize = s.Clock.CircleSize,
            NeedleShape = s.Clock.NeedleShape,
            SecondNeedleMode = s.Clock.SecondNeedleMode,
            CalibrationSize = s.Calibration!.Size,
            CalibrationFontSize = s.Calibration.FontSize,
            CalibrationColor = s.Calibration.Color!,
            CalibrationTextColor = s.Calibration.TextColor!,
            CalibrationType = s.Calibration.Type,
            CalibrationTextType = s.Calibration.TextType,
            HourNeedle = s.HourNeedle!,
            MinuteNeedle = s.MinuteNeedle!,
            SecondNeedle = s.SecondNeedle!,
        };
}
