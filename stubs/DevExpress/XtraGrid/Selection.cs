// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.Collections;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Selection
{
    /// <summary>Adds a check column to a grid view; checking a row's box selects that row object.</summary>
    public class GridCheckMarksSelection
    {
        #region Fields
        private readonly GridView m_view;
        private readonly ArrayList m_selection = new ArrayList();
        private readonly GridColumn m_column;
        #endregion

        #region Construction
        public GridCheckMarksSelection(GridView view)
        {
            m_view = view;
            m_column = new GridColumn
            {
                FieldName = "CheckMarkSelection",
                Name = "CheckMarkSelection",
                Caption = " ",
                Width = 24,
                UnboundType = UnboundColumnType.Boolean,
                ColumnEdit = new RepositoryItemCheckEdit(),
                UnboundGet = row => m_selection.Contains(row),
                UnboundSet = (row, value) => Select(row, value is bool b && b)
            };
            m_column.OptionsColumn.ShowCaption = false;
            m_column.OptionsColumn.FixedWidth = true;
            view.Columns.Add(m_column);
            m_column.VisibleIndex = 0;
        }
        #endregion

        #region Properties
        /// <summary>The check column.</summary>
        public GridColumn CheckMarkColumn { get { return m_column; } }
        #endregion

        #region Events
        /// <summary>Raised after the checked rows change, so the owner can refresh its view.</summary>
        public event System.Action refreshGrid;
        #endregion

        #region Methods
        /// <summary>Position of the row object in the selection, or -1 when unchecked.</summary>
        public int GetSelectedIndex(object row)
        {
            return m_selection.IndexOf(row);
        }

        /// <summary>Checks or unchecks a row object.</summary>
        public void Select(object row, bool select)
        {
            if (select && !m_selection.Contains(row))
            {
                m_selection.Add(row);
            }
            else if (!select)
            {
                m_selection.Remove(row);
            }
            refreshGrid?.Invoke();
        }

        public void ClearSelection()
        {
            m_selection.Clear();
            m_view.GridControl?.Invalidate();
            refreshGrid?.Invoke();
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view whose columns sit under bands (shown as a plain grid view).</summary>
    public class BandedGridView : GridView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>A view showing each row as a card (shown as a plain grid view).</summary>
    public class LayoutView : DevExpress.XtraGrid.Views.Grid.GridView
    {
    }
}
