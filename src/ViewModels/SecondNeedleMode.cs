/*
 * Second-hand behaviour. None hides elements bound through SecondModeToVisibilityConverter and
 * makes CircleColorConverter use the hour needle's colour.
 */
namespace MelteDor.ViewModels;

/// <summary>
/// 秒針の動き方を表します。
/// </summary>
public enum SecondNeedleMode
{
    None = 0,
    JumpSeconds = 1,
    SweepSeconds = 2,
}
