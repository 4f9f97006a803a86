/*
 * View model for an analog clock, whose settings are observable properties for binding. A 50 ms
 * timer turns the current time into hand angles in degrees, and a slower timer, run only in Auto
 * color mode, sets IsDark from BrightnessHelper. Changes to IsDark re-raise change notifications
 * for every color so bindings read them again. Changes to clock or mark size move the twelve
 * calibration marks, and changes to text type relabel them from fixed tables. Load and Save go
 * through a Setting object as JSON, and the commands open windows or a color picker through
 * Global.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using MelteDor.Helpers;
using MelteDor.Settings;
using JTool.Dialogs;
using System.Collections.ObjectModel;
using System.IO;
using System.Text.Json;

namespace MelteDor.ViewModels
{
    internal partial class ClockModel : ObservableObject
    {
        [ObservableProperty] private ObservableCollection<CalibrationModel> _calibrations;
        /// <summary>
        /// Always half of ClockSize; it is set in OnClockSizeChanged and is the radius that
        /// UpdateCalibration measures from.
        /// </summary>
        [ObservableProperty] private double _clockOffset;
        /// <summary>
        /// Negative half of CircleSize, so CircleSize 12 gives -6.
        /// </summary>
        [ObservableProperty] private double _circleOffset;
        /// <summary>
        /// Hand angles in degrees at 30 per hour mark; 0 is where every hand points at midnight.
        /// </summary>
        [ObservableProperty] private double _hourAngle;
        [ObservableProperty] private double _minuteAngle;
        [ObservableProperty] private double _secondAngle;

        [ObservableProperty] private bool _isDark;

        [ObservableProperty] private ColorMode _colorMode;
        [ObservableProperty] private double _clockTop;
        [ObservableProperty] private double _clockLeft;
        [ObservableProperty] private double _clockSize;
        [ObservableProperty] private double _circleSize;
        [ObservableProperty] private bool _topmost;
        [ObservableProperty] private double _calibrationSize;
        [ObservableProperty] private double _calibrationFontSize;
        [ObservableProperty] private ColorModel _calibrationColor;
        [ObservableProperty] private ColorModel _calibrationTextColor;
        [ObservableProperty] private CalibrationBackgroundType _calibrationType;
        [ObservableProperty] private CalibrationTextType _calibrationTextType;
        [ObservableProperty] private System.Windows.Media.PenLineCap _needleShape;
        [ObservableProperty] private SecondNeedleMode _secondNeedleMode;
        [ObservableProperty] private NeedleModel _hourNeedle;
        [ObservableProperty] private NeedleModel _minuteNeedle;
        [ObservableProperty] private NeedleModel _secondNeedle;

        /// <summary>
        /// Starts at construction because IsEnabled is true, so the hands update about 20 times a
        /// second with no explicit Start.
        /// </summary>
        readonly System.Windows.Threading.DispatcherTimer TIMER = new(System.Windows.Threading.DispatcherPriority.Render)
        {
            Interval = TimeSpan.FromMilliseconds(50),
            IsEnabled = true,
        };
        /// <summary>
        /// Polls the desktop brightness behind the clock; only started while ColorMode is Auto.
        /// </summary>
        readonly System.Windows.Threading.DispatcherTimer BG_TIMER = new(System.Windows.Threading.DispatcherPriority.Render)
        {
            Interval = TimeSpan.FromMilliseconds(250),
        };

        #region 阿拉伯数字
        /// <summary>
        /// Each label table has exactly 12 entries. Index 0 labels the mark at 30° (one o'clock)
        /// and index 11 labels the mark at 360°; a "\n" splits a two-character label over two
        /// lines.
        /// </summary>
        static readonly string[] ARABIC_NUM = ["1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"];
        #endregion

        #region 国字大小写
        static readonly string[] CHINA_U_NUM = ["壹", "貳", "參", "肆", "伍", "陸", "柒", "捌", "玖", "拾", "拾\n壹", "拾\n貳"];

        static readonly string[] CHINA_L_NUM = ["一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十\n一", "十\n二"];
        #endregion

        #region 和数字
        static readonly string[] JAPAN_C_NUM = ["㍙", "㍚", "㍛", "㍜", "㍝", "㍞", "㍟", "㍠", "㍡", "㍢", "㍣", "㍘"];

        static readonly string[] JAPAN_K_NUM = ["壱", "弐", "叁", "肆", "伍", "陸", "柒", "捌", "玖", "拾", "拾\n壱", "拾\n弐"];
        #endregion

        #region 罗马数字大小写
        static readonly string[] ROMAN_U_NUM = ["Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ", "Ⅺ", "Ⅻ"];

        static readonly string[] ROMAN_L_NUM = ["ⅰ", "ⅱ", "ⅲ", "ⅳ", "ⅴ", "ⅵ", "ⅶ", "ⅷ", "ⅸ", "ⅹ", "ⅺ", "ⅻ"];
        #endregion

        /// <summary>
        /// The order of steps matters: Calibrations must hold its twelve items before ClockSize,
        /// CalibrationSize and CalibrationTextType are set, because their change handlers loop over
        /// it.
        /// </summary>
        public ClockModel()
        {
            // 初始化
            Calibrations = new();
            InitializeCalibrations();

            // This triggers OnClockSizeChanged, which sets ClockOffset to 120 and lays out the
            // marks while CalibrationSize is still 0; setting CalibrationSize below lays them out
            // again.
            ClockSize = 240;
            CircleSize = 12;

            CalibrationSize = 20;
            CalibrationFontSize = 8;
            CalibrationColor = new();
            CalibrationTextColor = new(System.Windows.Media.Colors.Black, System.Windows.Media.Colors.White);
            CalibrationType = CalibrationBackgroundType.RoundedRectangle;
            CalibrationTextType = CalibrationTextType.RomanNumeralsUpperCase;

            NeedleShape = System.Windows.Media.PenLineCap.Triangle;
            SecondNeedleMode = SecondNeedleMode.SweepSeconds;

            // 指针样式：长度、宽度
            HourNeedle = new(0.5, 6);
            MinuteNeedle = new(0.7, 3);

            // 秒针样式：强制设定颜色
            SecondNeedle = new(0.8, 1, System.Windows.Media.Colors.LightSalmon, System.Windows.Media.Colors.DarkRed);

            // Hooks the two color instances created above; a needle's own hook is added when the
            // needle property is assigned.
            AttachColorEvent();

            TIMER.Tick += (s, e) =>
            {
                var time = DateTime.Now;
                // For 15:30, 15 % 12 * 30 + 30 * 0.5 = 90 + 15 = 105°. The minutes advance the
                // hand 0.5° per minute between hour marks.
                HourAngle = time.Hour % 12 * 30 + time.Minute * 0.5;
                // For 30 min 20 s, 180 + 2 = 182°.
                MinuteAngle = (time.Minute * 6) + (time.Second * 0.1);
                switch (SecondNeedleMode)
                {
                    case SecondNeedleMode.JumpSeconds:
                        // For 20.5 s, 120° here, and 120 + 500 * 0.006 = 123° in sweep mode below.
                        SecondAngle = time.Second * 6;
                        break;
                    case SecondNeedleMode.SweepSeconds:
                        SecondAngle = (time.Second * 6) + (time.Millisecond * 0.006);
                        break;
                    // Any other mode leaves SecondAngle at its last value.
                    default:
                        break;
                }
            };

            BG_TIMER.Tick += (s, e) => IsDark = BrightnessHelper.IsDark();
            // ColorMode is not assigned earlier in the constructor, so this tests its default
            // value; later changes go through OnColorModeChanged.
            if (ColorMode == ColorMode.Auto)
            {
                BG_TIMER.Start();
            }
        }

        void InitializeCalibrations()
        {
            // Mark i gets angle (i + 1) * 30, from 30° for one o'clock to 360° for twelve.
            foreach (int i in Enumerable.Range(0, 12))
            {
                Calibrations.Add(new()
                {
                    Angle = (i + 1) * 30,
                });
            }
        }

        /// <summary>
        /// Subscribes only the ColorModel instances held at the time of the call; any edit inside
        /// them is reported as a change of the whole property.
        /// </summary>
        void AttachColorEvent()
        {
            CalibrationColor.PropertyChanged += (s, e) => OnPropertyChanged(nameof(CalibrationColor));
            CalibrationTextColor.PropertyChanged += (s, e) => OnPropertyChanged(nameof(CalibrationTextColor));
        }

        /// <summary>
        /// Runs when IsDark flips, so bindings read each color again for the new mode.
        /// </summary>
        void UpdateAllColor()
        {
            OnPropertyChanged(nameof(CalibrationColor));
            OnPropertyChanged(nameof(CalibrationTextColor));

            ForceUpdateNeedleColor(HourNeedle);
            ForceUpdateNeedleColor(MinuteNeedle);
            ForceUpdateNeedleColor(SecondNeedle);

            static void ForceUpdateNeedleColor(NeedleModel m)
            {
                // Assigning a fresh ColorModel and then the saved one makes Color pass through a
                // different value, so a setter that skips equal values still reports the change;
                // afterwards Color holds the same instance as before.
                var nowColor = m.Color;
                m.Color = new();
                m.Color = nowColor;
            }
        }

        void UpdateCalibration()
        {
            // With CalibrationSize 20 and ClockSize 240, radius is 10 and dis is 110, so each
            // mark's center sits 110 from the clock center.
            var radius = CalibrationSize / 2;
            var dis = ClockOffset - radius;
            for (int i = 0; i < Calibrations.Count; i++)
            {
                var item = Calibrations[i];
                // Screen y points down, so i = 0 gives -60° (1 o'clock), i = 2 gives 0° (3
                // o'clock) and i = 11 gives 270° (12 o'clock).
                double rad = ConvertDegreeToRadians((i - 2) * 30);
                // Left and Top are the mark's top-left corner, so radius is subtracted; for i = 2,
                // Left = 110 - 10 = 100 and Top = 0 - 10 = -10.
                item.Left = (Math.Cos(rad) * dis) - radius;
                item.Top = (Math.Sin(rad) * dis) - radius;
                item.Offset = radius;
            }

            static double ConvertDegreeToRadians(double degree) => degree * Math.PI / 180;
        }

        #region Save / Load
        public static ClockModel? Load(string file)
        {
            // Returns null for a missing file, for JSON that deserializes to null, and for any
            // exception while reading or converting, so callers never see a throw.
            if (!File.Exists(file)) return null;

            try
            {
                var data = File.ReadAllText(file);
                var config = JsonSerializer.Deserialize<Setting>(data);
                if (config is null) return null;
                var model = (ClockModel)config;
                // Subscribes the converted model's current color instances, so edits inside them
                // raise change notifications.
                model.AttachColorEvent();
                return model;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Falls back to the constructor defaults whenever Load returns null.
        /// </summary>
        public static ClockModel LoadOrDefault(string file) => Load(file) ?? new();

        /// <summary>
        /// Returns false on any exception instead of throwing; the file is written only after
        /// serialization succeeds.
        /// </summary>
        public static bool Save(ClockModel model, string file)
        {
            try
            {
                var config = (Setting)model;
                var data = JsonSerializer.Serialize(config);
                File.WriteAllText(file, data);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region OnChanged
        /// <summary>
        /// Moves the handler from the replaced needle to the new one, so only the current needle
        /// raises HourNeedle changes. oldValue is null on the first assignment, and newValue must
        /// not be null.
        /// </summary>
        partial void OnHourNeedleChanged(NeedleModel oldValue, NeedleModel newValue)
        {
            if (oldValue is not null)
            {
                oldValue.PropertyChanged -= HourNeedle_PropertyChanged;
            }
            newValue.PropertyChanged += HourNeedle_PropertyChanged;
        }

        partial void OnMinuteNeedleChanged(NeedleModel oldValue, NeedleModel newValue)
        {
            if (oldValue is not null)
            {
                oldValue.PropertyChanged -= MinuteNeedle_PropertyChanged;
            }
            newValue.PropertyChanged += MinuteNeedle_PropertyChanged;
        }

        partial void OnSecondNeedleChanged(NeedleModel oldValue, NeedleModel newValue)
        {
            if (oldValue is not null)
            {
                oldValue.PropertyChanged -= SecondNeedle_PropertyChanged;
            }
            newValue.PropertyChanged += SecondNeedle_PropertyChanged;
        }

        /// <summary>
        /// Reports any inner property change as a change of the whole HourNeedle property.
        /// </summary>
        void HourNeedle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(HourNeedle));
        }

        void MinuteNeedle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(MinuteNeedle));
        }

        void SecondNeedle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(SecondNeedle));
        }

        /// <summary>
        /// Called only when IsDark actually changes value.
        /// </summary>
        partial void OnIsDarkChanged(bool value)
        {
            UpdateAllColor();
        }

        partial void OnColorModeChanged(ColorMode value)
        {
            // Stopping first means that leaving Auto mode halts polling; only Auto starts the
            // timer again.
            BG_TIMER.Stop();
            switch (value)
            {
                case ColorMode.Auto:
                    BG_TIMER.Start();
                    break;
                case ColorMode.DarkMode:
                    // Fixed modes set IsDark directly, which recolors only if the value differs
                    // from the current one.
                    IsDark = true;
                    break;
                case ColorMode.LightMode:
                    IsDark = false;
                    break;
                default:
                    break;
            }
        }

        partial void OnClockSizeChanged(double value)
        {
            // ClockSize 240 gives ClockOffset 120.
            ClockOffset = value / 2;
            UpdateCalibration();
        }

        partial void OnCircleSizeChanged(double value)
        {
            CircleOffset = -value / 2;
        }

        partial void OnCalibrationSizeChanged(double value)
        {
            UpdateCalibration();
        }

        partial void OnCalibrationTextTypeChanged(CalibrationTextType value)
        {
            switch (value)
            {
                case CalibrationTextType.None:
                    // None clears every label but leaves the marks themselves in place.
                    foreach (var item in Calibrations)
                    {
                        item.Text = null;
                    }
                    return;
                case CalibrationTextType.ArabicNumerals:
                case CalibrationTextType.ChineseNumeralsUpperCase:
                case CalibrationTextType.ChineseNumeralsLowerCase:
                case CalibrationTextType.JapaneseClockNumerals:
                case CalibrationTextType.JapaneseKanjiNumerals:
                case CalibrationTextType.RomanNumeralsUpperCase:
                case CalibrationTextType.RomanNumeralsLowerCase:
                    var sourceText = value switch
                    {
                        CalibrationTextType.ArabicNumerals => ARABIC_NUM,
                        CalibrationTextType.ChineseNumeralsUpperCase => CHINA_U_NUM,
                        CalibrationTextType.ChineseNumeralsLowerCase => CHINA_L_NUM,
                        CalibrationTextType.JapaneseClockNumerals => JAPAN_C_NUM,
                        CalibrationTextType.JapaneseKanjiNumerals => JAPAN_K_NUM,
                        CalibrationTextType.RomanNumeralsUpperCase => ROMAN_U_NUM,
                        CalibrationTextType.RomanNumeralsLowerCase => ROMAN_L_NUM,
                        _ => throw new ArgumentOutOfRangeException(nameof(value)),
                    };

                    // Indexes up to Calibrations.Count, so it relies on the list holding no more
                    // than the twelve items each table provides.
                    for (int i = 0; i < Calibrations.Count; i++)
                    {
                        Calibrations[i].Text = sourceText[i];
                    }
                    return;
                default:
                    return;
            }
        }
        #endregion

        #region Command
        [RelayCommand]
        static void CloseWindow(System.Windows.Window window) => window?.Close();

        [RelayCommand]
        static void OpenAboutDialog(System.Windows.Window window) => AboutDialog.ShowDialog(window, webURL: "https://clock-software.example/software/clock/");

        [RelayCommand]
        static void OpenSettingWindow(System.Windows.Window window)
        {
            // Reuses the single Global.SettingWindow and sets its owner on each call; Show does
            // not block.
            Global.SettingWindow.Owner = window;
            Global.SettingWindow.Show();
        }

        [RelayCommand]
        static void PickColor(string property)
        {
            // Reads the named property from Global.ViewModel and returns if it is not a Color.
            var color = Global.GetProperty(Global.ViewModel, property) as System.Windows.Media.Color?;
            if (color is null) return;

            var dialog = new ColorPickerDialog()
            {
                Color = color.Value,
                Owner = Global.SettingWindow
            };
            // Writes the color back only when the dialog returns true, so cancelling leaves the
            // property unchanged.
            if (dialog.ShowDialog() != true) return;
            Global.SetProperty(Global.ViewModel, property, dialog.Color);
        }
        #endregion
    }
}
