// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>When a cell shows its editor buttons.</summary>
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    /// <summary>When the filter panel shows.</summary>
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    /// <summary>A cell of a view: row handle and column.</summary>
    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }

    /// <summary>A cell's value changed (or is changing).</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Lets a handler replace the text shown for a value.</summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int groupRowHandle)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            GroupRowHandle = groupRowHandle;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public bool IsForGroupRow { get { return GroupRowHandle < 0 && GroupRowHandle > GridControl.AutoFilterRowHandle; } }
        public int GroupRowHandle { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>The focused row moved.</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>Lets a handler refuse a row whose edit is committed.</summary>
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
            Valid = true;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    /// <summary>Says what to do about a rejected row.</summary>
    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText)
        {
            RowHandle = rowHandle;
            Row = row;
            ErrorText = errorText;
            WindowCaption = "Error";
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    /// <summary>Lets a handler paint a cell.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridCellInfo cell, AppearanceObject appearance)
        {
            Graphics = graphics;
            Bounds = bounds;
            Cell = cell;
            Appearance = appearance;
            DisplayText = cell.DisplayText;
        }

        public Graphics Graphics { get; private set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get { return new DevExpress.Utils.Drawing.GraphicsCache(Graphics); } }
        public Rectangle Bounds { get; private set; }
        public GridCellInfo Cell { get; private set; }
        public GridColumn Column { get { return Cell.Column; } }
        public int RowHandle { get { return Cell.RowHandle; } }
        public object CellValue { get { return Cell.CellValue; } }
        public AppearanceObject Appearance { get; private set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    #region Enums
    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckDefaultDetail, CheckAllDetails }
    public enum DetailMode { Default, Classic, Embedded }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User, Column, Group, Summary, Row, AutoFilter }
    public enum GroupDrawMode { Default, Standard, Office }
    public enum RowVisibleState { Hidden, Visible, PartiallyVisible }
    #endregion

    /// <summary>Lets a handler paint a column header.</summary>
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(DataGridViewCellPaintingEventArgs e, GridColumn column, AppearanceObject appearance)
        {
            Graphics = e.Graphics;
            Bounds = e.CellBounds;
            Column = column;
            Appearance = appearance;
            Info = new GridColumnInfoArgs();
            Painter = new HeaderObjectPainter(e);
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public GridColumnInfoArgs Info { get; private set; }
        public HeaderObjectPainter Painter { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>Parts of a header to paint; an empty list paints only the background.</summary>
    public class GridColumnInfoArgs
    {
        public List<object> InnerElements { get; } = new List<object> { "Caption" };
    }

    /// <summary>Paints a header the default way.</summary>
    public class HeaderObjectPainter
    {
        private readonly DataGridViewCellPaintingEventArgs m_e;

        internal HeaderObjectPainter(DataGridViewCellPaintingEventArgs e)
        {
            m_e = e;
        }

        public void DrawObject(GridColumnInfoArgs info)
        {
            DataGridViewPaintParts parts = info.InnerElements.Count == 0
                ? DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                : DataGridViewPaintParts.All;
            m_e.Paint(m_e.CellBounds, parts);
        }
    }

    /// <summary>A master row is expanding or collapsing.</summary>
    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
        public bool Allow { get; set; } = true;
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    /// <summary>Lets a handler adjust a column's filter popup.</summary>
    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox)
        {
            Column = column;
            ComboBox = comboBox;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItemComboBox ComboBox { get; private set; }
    }

    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    /// <summary>A context menu is about to show; Allow=false stops it.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Lets a handler style a cell.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public AppearanceObject Appearance { get; private set; }

        /// <summary>Takes over the colours and font that the given appearance sets.</summary>
        public void CombineAppearance(AppearanceObject appearance)
        {
            if (appearance.Font != null)
            {
                Appearance.Font = appearance.Font;
            }
            if (!appearance.ForeColor.IsEmpty)
            {
                Appearance.ForeColor = appearance.ForeColor;
            }
            if (!appearance.BackColor.IsEmpty)
            {
                Appearance.BackColor = appearance.BackColor;
            }
        }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>What is under a point of a grid view.</summary>
    public enum GridHitTest { None, Column, ColumnEdge, ColumnPanel, RowCell, RowIndicator, Row, EmptyRow, GroupPanel }

    /// <summary>The result of a hit test.</summary>
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.Row || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
        public bool InGroupRow { get { return InRow && RowHandle < 0 && RowHandle > GridControl.AutoFilterRowHandle; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
    }

    /// <summary>Layout of one cell: bounds, value, text and the editor view info.</summary>
    public class GridCellInfo : GridCell
    {
        public GridCellInfo(int rowHandle, GridColumn column, Rectangle bounds, object value, string text, RepositoryItem editor)
            : base(rowHandle, column)
        {
            Bounds = bounds;
            CellValue = value;
            DisplayText = text;
            Editor = editor;
            ViewInfo = new TextEditViewInfo(editor) { Bounds = bounds, EditValue = value };
            CellButtonRect = Rectangle.Empty;
        }

        public Rectangle Bounds { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; private set; }
        public RepositoryItem Editor { get; private set; }
        public BaseEditViewInfo ViewInfo { get; private set; }
        public Rectangle CellButtonRect { get; set; }

        /// <summary>Moves the content (the editor's bounds) by the offset.</summary>
        public void OffsetContent(int x, int y)
        {
            ViewInfo.Offset(x, y);
        }
    }

    /// <summary>Layout of one row.</summary>
    public class GridRowInfo
    {
        public int RowHandle { get; internal set; }
        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>Layout of a grid view, read from its grid.</summary>
    public class GridViewInfo
    {
        private readonly GridView m_view;

        internal GridViewInfo(GridView view)
        {
            m_view = view;
        }

        public GridRowInfo GetGridRowInfo(int rowHandle)
        {
            var grid = m_view.GridControl;
            int index = m_view.ShownIndex(rowHandle);
            if (grid == null || index < 0)
            {
                return null;
            }
            return new GridRowInfo { RowHandle = rowHandle, Bounds = grid.GetRowDisplayRectangle(index, false) };
        }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            return m_view.GetCellInfo(rowHandle, column);
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.Utils.Menu;

    /// <summary>The context menu of a grid view.</summary>
    public class GridViewMenu : DXPopupMenu
    {
    }
}
