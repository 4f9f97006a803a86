/*
 * Estimates whether the desktop behind the main window is dark. It captures a square screen region
 * the size of the window and averages the brightness of only the pixels outside that square's
 * inscribed circle. IsDark converts the window's position and width to physical pixels, calls
 * CaptureDesktop, gets a mask from GetMask and compares the average from GetMaskedBrightness with
 * a fixed threshold. The mask is cached in shared static fields and is rebuilt only when the
 * requested size changes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using WindowApplication = System.Windows.Application;
using VisualTreeHelper = System.Windows.Media.VisualTreeHelper;

namespace MelteDor.Helpers;

/// <summary>
/// 指定の環境下で明暗モードを自動関連付けするための機能を提供します。
/// </summary>
public static partial class BrightnessHelper
{
    // マスク用のキャッシュ
    private static bool[,] _mask = new bool[0, 0];
    /// <summary>
    /// Side length the cached mask was built for. It starts at 0 to match the empty array, so the
    /// first nonzero size forces a build.
    /// </summary>
    private static int _size = 0;

    /// <summary>
    /// 現在のデスクトップの画像をもとに、明暗モードを推測して返します。
    /// </summary>
    /// <returns>背景が暗色系だと推測されるならば真</returns>
    public static bool IsDark()
    {
        try
        {
            // 現在の拡大率を取得・キャプチャ範囲を調整
            var w = WindowApplication.Current.MainWindow!;
            // WPF window positions are in device-independent units, and multiplying by the DPI
            // scale gives screen pixels; for example, Left 200 at scale 1.5 becomes x 300.
            var scale = VisualTreeHelper.GetDpi(w).DpiScaleX;
            // Only Width is used for the size, so the captured region is always a square.
            int x = (int)(w.Left * scale), y = (int)(w.Top * scale), size = (int)(w.Width * scale);
            // '円の形にマスクされた'デスクトップ画像を取得し、測度を返す
            using var bmp = CaptureDesktop(x, y, size, size);
            // The average is per channel on a 0 to 255 scale, and anything below 160 (0xA0) counts
            // as dark; for example, corners averaging 120 return true.
            return GetMaskedBrightness(bmp, GetMask(size)) < 0xA0;
        }
        catch
        {
            // Any failure, such as a missing main window or a failed screen copy, is reported as a
            // light background.
            return false;
        }
    }

    /// <summary>
    /// 指定範囲内のデスクトップ画像をビットマップに変換して返します。
    /// </summary>
    private static Bitmap CaptureDesktop(int x, int y, int width, int height)
    {
        // 指定でキャプチャ後、ビットマップに変換
        var bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
        using (var gfx = Graphics.FromImage(bmp))
        {
            // Copies the screen rectangle starting at (x, y) to the bitmap's origin. The Graphics
            // object is disposed here, and the returned bitmap is disposed by the caller's using.
            gfx.CopyFromScreen(x, y, 0, 0, bmp.Size, CopyPixelOperation.SourceCopy);
            return bmp;
        }
    }

    /// <summary>
    /// ビットマップ画像の色の明るさの平均を計算して返します。
    /// </summary>
    /// <param name="bmp">画像</param>
    /// <returns>明るさの平均</returns>
    private unsafe static double GetMaskedBrightness(Bitmap bmp, bool[,] mask)
    {
        int c = bmp.Width, r = bmp.Height, channel = bmp.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;

        // メモリ内のビットマップを直接見る準備
        var locked = bmp.LockBits(new(0, 0, c, r), ImageLockMode.ReadOnly, bmp.PixelFormat);
        // Rows can be padded, so each row start is found with Stride rather than with width times
        // channel count.
        var stride = locked.Stride;

        // 色の個々の明るさは8bit符号なし整数で表現する
        long sum = 0, count = 0;
        byte* scan = (byte*)locked.Scan0;
        for (int y = 0; y < r; y++)
        {
            // 行によって画素値を直接読んで加算する
            // マスクの条件を満たす画素のみサンプリング
            var k = y * stride;
            for (int x = 0; x < c; x++)
            {
                if (mask[y, x])
                {
                    var p = k + x * channel;
                    // Adds the pixel's three colour bytes. Their order in memory does not matter
                    // because all three are weighted equally.
                    sum += scan[p + 2] + scan[p + 1] + scan[p];
                    count++;
                }
            }
        }
        bmp.UnlockBits(locked);

        // Dividing by count and then by 3 gives the mean channel value. When no pixel is sampled
        // the result is 255, which IsDark treats as light.
        return count > 0 ? (double)sum / count / 3 : 0xFF;
    }

    /// <summary>
    /// 指定幅の正方形内で、内接円の外側をtrueとする真偽値行列を作ります。
    /// </summary>
    private static bool[,] GetMask(int size)
    {
        if (size == _size) return _mask;
        // Worked example: size 100 gives center (50, 50) and t 2500. The corner (0, 0) has 50² +
        // 50² = 5000 > 2500 and is marked true, while the center is false.
        int rad = size / 2, x0 = rad, y0 = rad, t = rad * rad;
        _mask = new bool[size, size];
        for (int y = 0; y < size; y++)
        {
            var dy = y - y0;
            for (int x = 0; x < size; x++)
            {
                var dx = x - x0;
                _mask[y, x] = dx * dx + dy * dy > t;
            }
        }
        _size = size;
        return _mask;
    }

    /// <summary>
    /// ビットマップを一時ディレクトリにPNG形式で保存します。
    /// </summary>
    /// <param name="bmp">ビットマップ画像</param>
    private static void SaveTempImage(Bitmap bmp)
    {
        try
        {
            // カレントユーザーの一時ディレクトリを取得し、配下にdebugディレクトリを作る
            var path = Path.Combine(Path.GetTempPath(), "debug");
            Directory.CreateDirectory(path);

            // デバッグ用ビットマップを保存
            bmp.Save($"{path}/{DateTime.Now:HHmmssfff}.png", ImageFormat.Png);
        }
        catch { }
    }
}
