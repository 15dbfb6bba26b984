// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    /// <summary>Sort direction of a column.</summary>
    public enum ColumnSortOrder { None, Ascending, Descending }

    /// <summary>Tells what changed in a view's selection.</summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs()
            : this(CollectionChangeAction.Refresh, int.MinValue)
        {
        }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        /// <summary>Add (row selected), Remove (row unselected) or Refresh (many rows changed).</summary>
        public CollectionChangeAction Action { get; private set; }

        /// <summary>The row handle that changed, or int.MinValue for Refresh.</summary>
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
