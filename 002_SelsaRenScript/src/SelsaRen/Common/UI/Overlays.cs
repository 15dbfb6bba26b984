namespace SelsaRen.Common.UI
{
    /// <summary>
    /// Small marks drawn over an icon.
    /// </summary>
    public enum Overlays
    {
        None,
        Add,
        Check,
        CheckMark_CB,
        Data,
        Database,
        Default,
        Delete,
        Flag,
        Notloaded
    }

    /// <summary>
    /// The corner or centre of the icon an overlay is drawn at.
    /// </summary>
    public enum OverlayDock
    {
        None,
        TopLeft,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// The size of an overlay relative to its icon.
    /// </summary>
    public enum OverlaySize
    {
        Small
    }

    /// <summary>
    /// The background an icon is drawn for.
    /// </summary>
    public enum BackColorType
    {
        Default,
        Undefined,
        Transparent,
        White,
        Light,
        Selected
    }

    /// <summary>
    /// The base sizes of icons, in pixels at 96 DPI.
    /// </summary>
    public enum IconSize
    {
        Small = 16,
        Medium = 24,
        Large = 32
    }
}
