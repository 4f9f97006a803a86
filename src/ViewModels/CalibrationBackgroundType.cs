/*
 * Dial mark shapes. CalibrationTypeConverter turns each value into a Shape, and None gives no
 * shape.
 */
namespace MelteDor.ViewModels;

/// <summary>
/// 文字盤の目盛りの形を表します。
/// </summary>
public enum CalibrationBackgroundType
{
    None = 0,
    Circle = 1,
    Hexagon = 2,
    Octagon = 3,
    Rhombus = 4,
    RoundedRectangle = 5,
    Star = 6,
}
