using System;
using System.Runtime.InteropServices;

namespace MelteDor.Helpers
{
    public static partial class BrightnessHelper
    {
        [DllImport("msimg32.dll", SetLastError = true)]
        private static extern uint AlphaBlend(
            IntPtr hdcDrawOn, long nDrawOnX, long nDrawOnY, long drawOnWidthPixel, long dwHeightPixel,
            IntPtr hdcBlt, long nBltX, long nBltY, long dwBltWidthPixel, long dwBltHeightPixel, BLENDFUNCTION blendFunction);

        [StructLayout(LayoutKind.Sequential)]
        private struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// 判斷滑鼠目前位置是否為暗色
        /// </summary>
        /// <returns>是否為暗色</returns>
        public static bool IsDarkUnderMouse()
        {
            var pos = System.Windows.Forms.Control.MousePosition;
            using var screenImage = new System.Drawing.Bitmap(1, 1);
            using var screenGraphics = System.Drawing.Graphics.FromImage(screenImage);
            screenGraphics.CopyFromScreen(pos.X, pos.Y, 0, 0, new System.Drawing.Size(1, 1));
            var color = screenImage.GetPixel(0, 0);
            // Perceived brightness is the root of the weighted squared channels, from 0 to 255. A
            // pixel is dark when this is below the middle of that scale, 127.5.
            return 127.5 > Math.Sqrt((0.299 * Math.Pow(color.R, 2)) + (0.587 * Math.Pow(color.G, 2)) + (0.114 * Math.Pow(color.B, 2)));
        }
    }
}
