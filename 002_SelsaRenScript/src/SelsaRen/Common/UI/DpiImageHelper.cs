using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// Resizes images for the screen's DPI.
    /// </summary>
    public static class DpiImageHelper
    {
        /// <summary>
        /// A copy of <paramref name="image"/> scaled by <paramref name="factor"/>; the image itself
        /// when the factor is 1 or the image is null.
        /// </summary>
        public static Image ScaleImage(Image image, float factor)
        {
            if (image == null || Math.Abs(factor - 1f) < 0.001f || factor <= 0)
            {
                return image;
            }
            int width = Math.Max(1, (int)Math.Round(image.Width * factor));
            int height = Math.Max(1, (int)Math.Round(image.Height * factor));
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }
    }
}
