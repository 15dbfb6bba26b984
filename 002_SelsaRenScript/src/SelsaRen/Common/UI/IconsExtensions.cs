using System.Drawing;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// The images of an icon at the sizes the windows use: small (16), medium (24), large (32),
    /// and the button, status bar and grid cell sizes (16), all scaled for the screen's DPI.
    /// </summary>
    public static class IconsExtensions
    {
        #region Small

        public static Bitmap Small(this Icons icon, BackColorType backColor = BackColorType.Default)
        {
            return Get(icon, IconSize.Small, backColor, Overlays.None, OverlayDock.None, OverlaySize.Small);
        }

        public static Bitmap Small(this Icons icon, Overlays overlay, OverlayDock dock = OverlayDock.BottomRight,
            OverlaySize size = OverlaySize.Small, BackColorType backColor = BackColorType.Default)
        {
            return Get(icon, IconSize.Small, backColor, overlay, dock, size);
        }

        #endregion

        #region Medium and Large

        public static Bitmap Medium(this Icons icon, BackColorType backColor = BackColorType.Default)
        {
            return Get(icon, IconSize.Medium, backColor, Overlays.None, OverlayDock.None, OverlaySize.Small);
        }

        public static Bitmap Large(this Icons icon, BackColorType backColor = BackColorType.Default)
        {
            return Get(icon, IconSize.Large, backColor, Overlays.None, OverlayDock.None, OverlaySize.Small);
        }

        public static Bitmap Large(this Icons icon, Overlays overlay, OverlayDock dock = OverlayDock.BottomRight,
            OverlaySize size = OverlaySize.Small, BackColorType backColor = BackColorType.Default)
        {
            return Get(icon, IconSize.Large, backColor, overlay, dock, size);
        }

        #endregion

        #region Button, Status and Grid

        public static Bitmap Button(this Icons icon)
        {
            return Get(icon, IconSize.Small, BackColorType.Default, Overlays.None, OverlayDock.None, OverlaySize.Small);
        }

        public static Bitmap Status(this Icons icon)
        {
            return Get(icon, IconSize.Small, BackColorType.Default, Overlays.None, OverlayDock.None, OverlaySize.Small);
        }

        public static Bitmap Grid(this Icons icon)
        {
            return Get(icon, IconSize.Small, BackColorType.Default, Overlays.None, OverlayDock.None, OverlaySize.Small);
        }

        #endregion

        private static Bitmap Get(Icons icon, IconSize size, BackColorType backColor, Overlays overlay,
            OverlayDock dock, OverlaySize overlaySize)
        {
            return IconManager.Instance.GetImage(icon, size, backColor, overlay, dock, overlaySize);
        }
    }
}
