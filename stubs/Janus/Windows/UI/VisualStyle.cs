// Stand-in for the Janus WinForms controls: only the names and members the program uses.

namespace Janus.Windows.UI
{
    /// <summary>
    /// Drawing style of the edit controls; the stand-in stores it and draws as Windows Forms does.
    /// </summary>
    public enum VisualStyle
    {
        Office2003,
        Office2007,
        Office2010
    }
}
