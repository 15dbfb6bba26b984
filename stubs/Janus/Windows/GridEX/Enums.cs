// Stand-in for the Janus WinForms controls: only the names and members the program uses.

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Kind of a grid row: a data record or the header of a group of rows.
    /// </summary>
    public enum RowType
    {
        Record,
        GroupHeader
    }

    /// <summary>
    /// Check box state of a grid row.
    /// </summary>
    public enum RowCheckState
    {
        Unchecked,
        Checked
    }

    /// <summary>
    /// Horizontal placement of text in the grid's edit controls.
    /// </summary>
    public enum TextAlignment
    {
        Near,
        Center,
        Far,
        Justify
    }

    /// <summary>
    /// Drawing style of the grid's edit controls (stored only).
    /// </summary>
    public enum VisualStyle
    {
        Office2003,
        Office2007
    }
}
