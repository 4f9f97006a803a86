/*
 * Numeral styles for dial labels, stored through CalibrationSetting.TextType. None is zero, which
 * is the default for an unset value.
 */
namespace MelteDor.ViewModels;

/// <summary>
/// 文字盤の文字の種類を表します。
/// </summary>
public enum CalibrationTextType
{
    None = 0,
    ArabicNumerals = 1,
    ChineseNumeralsUpperCase = 2,
    ChineseNumeralsLowerCase = 3,
    JapaneseClockNumerals = 4,
    JapaneseKanjiNumerals = 5,
    RomanNumeralsUpperCase = 6,
    RomanNumeralsLowerCase = 7,
}
