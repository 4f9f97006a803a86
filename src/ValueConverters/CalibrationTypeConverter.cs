/*
 * Turns a CalibrationBackgroundType into a new WPF Shape for a dial mark: an ellipse, a rounded
 * rectangle or a polygon built from one of four static point tables. The polygon points are given
 * in a unit square, and Stretch.Fill scales each outline to whatever size the shape is given.
 * None, unknown values and non-enum input give null.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Ellipse = System.Windows.Shapes.Ellipse;
using Rectangle = System.Windows.Shapes.Rectangle;
using MelteDor.ViewModels;

using Stretch = System.Windows.Media.Stretch;

namespace MelteDor.ValueConverters;

/// <summary>
/// 文字盤を構成する<see cref="Shape"/>の種類を表す値と実際の<see cref="Shape"/>型を相互変換します。
/// </summary>
internal class CalibrationTypeConverter : IValueConverter
{
    // 目盛りの座標

    /// <summary>
    /// 六角形の目盛りの相対座標
    /// </summary>
    private static readonly PointCollection HEX = new()
    {
        new(0.933012701892219, 0.75),
        new(0.5, 1.0),
        new(0.066987298107781, 0.75),
        new(0.066987298107781, 0.25),
        new(0.5, 0.0),
        new(0.933012701892219, 0.25),
    };

    /// <summary>
    /// 八角形の目盛りの相対座標
    /// </summary>
    private static readonly PointCollection OCT = new()
    {
        new(1, 0.707106781186548),
        new(0.707106781186548, 1),
        new(0.292893218813452, 1),
        new(0, 0.707106781186548),
        new(0, 0.292893218813452),
        new(0.292893218813452, 0),
        new(0.707106781186548, 0),
        new(1, 0.292893218813452),
    };

    /// <summary>
    /// 星型の目盛りの相対座標
    /// </summary>
    private static readonly PointCollection STAR = new()
    {
        new(0.5, 1),
        new(0.61180339887499, 0.690983005625053),
        new(0.904508497187474, 0.690983005625053),
        new(0.654508497187474, 0.5),
        new(0.769420884293814, 0.190983005625053),
        new(0.5, 0.381966011250105),
        new(0.230579115706186, 0.190983005625053),
        new(0.345491502812526, 0.5),
        new(0.095491502812526, 0.690983005625053),
        new(0.38819660112501, 0.690983005625053),
    };

    /// <summary>
    /// 菱形の目盛りの相対座標
    /// </summary>
    private static readonly PointCollection RHO = new()
    {
        new(0.5, 0),
        new(1, 0.5),
        new(0.5, 1),
        new(0, 0.5),
    };

    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not CalibrationBackgroundType type)
        {
            return null;
        }

        // The hexagon vertices lie 0.5 from (0.5, 0.5); for example, (0.933 - 0.5)² + (0.75 -
        // 0.5)² = 0.1875 + 0.0625 = 0.25. Ellipse and Rectangle fill their bounds without points,
        // and the rectangle's corners use a fixed radius of 5.
        Shape? shape = type switch
        {
            CalibrationBackgroundType.Circle => new Ellipse(),
            CalibrationBackgroundType.Hexagon => new Polygon { Points = HEX, Stretch = Stretch.Fill },
            CalibrationBackgroundType.Octagon => new Polygon { Points = OCT, Stretch = Stretch.Fill },
            CalibrationBackgroundType.Rhombus => new Polygon { Points = RHO, Stretch = Stretch.Fill },
            CalibrationBackgroundType.RoundedRectangle => new Rectangle() { RadiusX = 5, RadiusY = 5 },
            CalibrationBackgroundType.Star => new Polygon { Points = STAR, Stretch = Stretch.Fill },
            _ => null,
        };

        return shape;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => new NotImplementedException();
}
