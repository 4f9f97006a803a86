namespace MelteDor.ViewModels;

/// <summary>
/// 明暗モードを表します。
/// </summary>
public enum ColorMode
{
    /// <summary>
    /// Auto picks light or dark from the desktop brightness behind the clock.
    /// </summary>
    Auto = 0,
    LightMode = 1,
    DarkMode = 2,
}
