using System;
using System.Drawing;

namespace SelsaRen.Common.UI.Classes
{
    /// <summary>
    /// Sizes scaled for the screen's DPI.
    /// </summary>
    public static class HighDpi
    {
        /// <summary><paramref name="size"/> pixels at 96 DPI, in pixels of this screen.</summary>
        public static int GetSizeDpiScaled(int size)
        {
            return (int)Math.Round(size * ScaleHelper.ScaleFactorHorz);
        }

        /// <summary>The size of a small icon on this screen.</summary>
        public static Size GetSizeSmall()
        {
            int side = GetSizeDpiScaled((int)IconSize.Small);
            return new Size(side, side);
        }
    }
}
