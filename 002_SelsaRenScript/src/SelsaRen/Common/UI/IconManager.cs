using System.Drawing;
using SelsaRen.Common.UI.Classes;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// Makes the images of <see cref="Icons"/>. The icon artwork is not part of this build, so each
    /// image is a blank placeholder of the asked size, filled with the asked background.
    /// </summary>
    public sealed class IconManager
    {
        #region Fields

        private static readonly IconManager s_instance = new IconManager();

        #endregion

        #region Properties

        /// <summary>The one icon manager of the process.</summary>
        public static IconManager Instance
        {
            get { return s_instance; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A new image of <paramref name="icon"/> at <paramref name="size"/> times
        /// <paramref name="scale"/>, on <paramref name="backColor"/>. Each call returns a new bitmap
        /// that the caller owns.
        /// </summary>
        public Bitmap GetImageWithDpi(Icons icon, IconSize size, double scale, BackColorType backColor,
            Overlays overlay, OverlayDock dock, OverlaySize overlaySize)
        {
            int side = (int)System.Math.Round((int)size * (scale <= 0 ? 1d : scale));
            if (side < 1)
            {
                side = 1;
            }
            Bitmap bitmap = new Bitmap(side, side);
            // A placeholder carries the screen resolution that real images have (a new bitmap has none under Mono).
            bitmap.SetResolution(96f, 96f);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(GetBackColor(backColor));
            }
            return bitmap;
        }

        /// <summary>
        /// The image of <paramref name="icon"/> at <paramref name="size"/> for the screen's DPI.
        /// </summary>
        public Bitmap GetImage(Icons icon, IconSize size, BackColorType backColor, Overlays overlay,
            OverlayDock dock, OverlaySize overlaySize)
        {
            return GetImageWithDpi(icon, size, ScaleHelper.ScaleFactorHorz, backColor, overlay, dock, overlaySize);
        }

        private static Color GetBackColor(BackColorType backColor)
        {
            switch (backColor)
            {
                case BackColorType.White:
                    return Color.White;
                case BackColorType.Light:
                    return Color.WhiteSmoke;
                case BackColorType.Selected:
                    return SystemColors.Highlight;
                default:
                    return Color.Transparent;
            }
        }

        #endregion
    }
}
