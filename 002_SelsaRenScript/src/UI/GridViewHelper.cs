/*
 * Static helpers for DevExpress grid views. They hold icon lookup tables filled once when the type
 * initialises, and list row handles: data rows run from 0 to DataRowCount-1 and group rows use
 * negative handles. Sorting and grouping changes are batched between Begin and End calls. Other
 * helpers keep the grid's selection in step with Checked flags on row objects, copy visible
 * columns into a DataTable and scale menu icons for DPI. Nested classes save the top row, focused
 * row or selection into one static slot each, so Save must run before Restore, and a later Save
 * overwrites the slot for every grid.
 */
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Grid;
using SelsaRen.Common.ExtendedProperty.Editor.Classes;
using SelsaRen.Common.Scripting;

using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SelsaRen.Common.UI.Classes;
using DevExpress.XtraGrid.Selection;
using FontFamily = System.Drawing.FontFamily;

namespace SelsaRen.Script.UI
{
	internal static class GridViewHelper
	{
		#region Methods - Public

		/// <summary>
		/// Keyed both by SqlObjClass values and by plain display strings, which a Hashtable allows
		/// side by side; reading a missing key gives null rather than throwing, which GetTypeIcon
		/// relies on.
		/// </summary>
		public static readonly Hashtable gridIcons = new Hashtable();

		/// <summary>
		/// Keyed by boxed int values, so a lookup must use an int key; a long or enum key with the
		/// same number would not match.
		/// </summary>
		private static readonly Hashtable scriptIcons = new Hashtable();

		static GridViewHelper()
		{
			// Runs once, before the first use of any member, so gridIcons is filled before
			// GetTypeIcon can read it.
			InitHashIcons();
		}

		public static void InitHashIcons()
		{
			// Each assignment replaces any earlier entry for that key, so calling InitHashIcons
			// again is harmless; several keys share one image, e.g. DAG_ROLE and DAG_APP_ROLE both
			// map to OBJECT_ROLE.
			gridIcons[SqlObjClass.DAG_DEFAULT] = ImageHelper.Png16.OBJECT_DEFAULT;
			gridIcons[SqlObjClass.DAG_PROCEDURE] = ImageHelper.Png16.OBJECT_PROCEDURE;
			gridIcons[SqlObjClass.DAG_ROLE] = ImageHelper.Png16.OBJECT_ROLE;
			gridIcons[SqlObjClass.DAG_APP_ROLE] = ImageHelper.Png16.OBJECT_ROLE;
			gridIcons[SqlObjClass.DAG_RULE] = ImageHelper.Png16.OBJECT_RULE;
			gridIcons[SqlObjClass.DAG_TABLE] = ImageHelper.Png16.OBJECT_TABLE;
			gridIcons[SqlObjClass.DAG_USER] = ImageHelper.Png16.OBJECT_USER;
			gridIcons[SqlObjClass.DAG_UDT] = ImageHelper.Png16.OBJECT_DATATYPE;
			gridIcons[SqlObjClass.DAG_FUNC] = ImageHelper.Png16.OBJECT_FUNCTION;
			gridIcons[SqlObjClass.DAG_VIEW] = ImageHelper.Png16.OBJECT_VIEW;

			gridIcons[SqlObjClass.DAG_YUKON_ASSEMBLY] = ImageHelper.Png16.OBJECT_ASSEMBLY;
			gridIcons[SqlObjClass.DAG_YUKON_CONTRACT] = ImageHelper.Png16.OBJECT_CONTRACT;
			gridIcons[SqlObjClass.DAG_YUKON_CREDENTIAL] = ImageHelper.Png16.OBJECT_CREDENTIAL;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_DDL_TRIGGER] = ImageHelper.Png16.OBJECT_DDL_TRIGGER;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_EVENT_NOTIFY] = ImageHelper.Png16.OBJECT_EVENT_NOTIFY;
			gridIcons[SqlObjClass.DAG_YUKON_EXTERNAL_DATA_SOURCE] = ImageHelper.Png16.OBJECT_EXTERNAL_DATA_SOURCE;
			gridIcons[SqlObjClass.DAG_YUKON_EXTERNAL_FILE_FORMAT] = ImageHelper.Png16.OBJECT_EXTERNAL_FILE_FORMAT;
			gridIcons[SqlObjClass.DAG_YUKON_FULLTEXT_CATALOG] = ImageHelper.Png16.OBJECT_FULLTEXT_CATALOG;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_MSG_TYPE] = ImageHelper.Png16.OBJECT_MESSAGE_TYPE;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_QUEUE] = ImageHelper.Png16.OBJECT_QUEUE;
			gridIcons[SqlObjClass.DAG_YUKON_PARTITION_FUNCTION] = ImageHelper.Png16.OBJECT_PARTITION_FUNCTION;
			gridIcons[SqlObjClass.DAG_YUKON_PARTITION_SCHEME] = ImageHelper.Png16.OBJECT_PARTITION_SCHEME;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_REMOTE_SERVICE_BINDING] = ImageHelper.Png16.OBJECT_REMOTE_SERVICE_BINDING;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_ROUTE] = ImageHelper.Png16.OBJECT_ROUTE;
			gridIcons[SqlObjClass.DAG_YUKON_SCHEMA] = ImageHelper.Png16.OBJECT_SCHEMA;
			gridIcons[SqlObjClass.DAG_YUKON_SERVICE_SERVICE] = ImageHelper.Png16.OBJECT_SERVICE;
			gridIcons[SqlObjClass.DAG_YUKON_SYNONYM] = ImageHelper.Png16.OBJECT_SYNONYM;
			gridIcons[SqlObjClass.DAG_DML_TRIGGER] = ImageHelper.Png16.OBJECT_TRIGGER;
			gridIcons[SqlObjClass.DAG_YUKON_XML_SCHEMA_COLLECTION] = ImageHelper.Png16.OBJECT_XML_SCHEMA_COLLECTION;
			gridIcons[SqlObjClass.DAG_YUKON_FULLTEXT_STOPLIST] = ImageHelper.Png16.OBJECT_FULLTEXT_STOPLIST;
			gridIcons[SqlObjClass.DAG_YUKON_SEARCH_PROPERTY_LIST] = ImageHelper.Png16.OBJECT_SEARCH_PROPERTY_LIST;
			gridIcons[SqlObjClass.DAG_YUKON_SEQUENCE] = ImageHelper.Png16.OBJECT_SEQUENCE;


			gridIcons[SqlObjClass.DAG_YUKON_EXTENDED_PROPERTY] = ImageHelper.Png16.EXTENDED_PROPERTY;
			// Sub-object kinds are keyed by their display text; string keys compare
			// case-sensitively, so "column" would not find the "Column" entry.
			gridIcons["Extended Property"] = ImageHelper.Png16.EXTENDED_PROPERTY;
			gridIcons["Foreign Key"] = ImageHelper.Png16.FOREIGN_KEY;
			gridIcons["Primary Key"] = ImageHelper.Png16.PRIMARY_KEY;
			gridIcons["Column"] = ImageHelper.Png16.COLUMN;
			gridIcons["Reference"] = ImageHelper.Png16.FOREIGN_KEY;
			gridIcons["Check Constraint"] = ImageHelper.Png16.CHECK;
			gridIcons["Default Constraint"] = ImageHelper.Png16.DEFAULTS;
			gridIcons["Index"] = ImageHelper.Png16.INDEX;
			gridIcons["Xml Index"] = ImageHelper.Png16.INDEX;
			gridIcons["Unique"] = ImageHelper.Png16.UNIQUE;
			gridIcons["Permission"] = ImageHelper.Png16.PERMISSION;
			gridIcons["Statistics"] = ImageHelper.Png16.STATISTICS;
			gridIcons["Bound Default"] = ImageHelper.Png16.OBJECT_DEFAULT;
			gridIcons["Bound Rule"] = ImageHelper.Png16.OBJECT_RULE;


			scriptIcons[1] = ImageHelper.Png16.DIFF_NO_EQUAL;
			scriptIcons[2] = ImageHelper.Png16.PLUS_GREEN;
			scriptIcons[3] = ImageHelper.Png16.QUESTION;
			scriptIcons[4] = ImageHelper.Png16.DIFF_EQUAL;
		}

		/// <summary>
		/// Gets all rows from a grid view
		/// </summary>
		/// <param name="View">Grid view that contains rows</param>
		/// <returns>Returns array of row handles for every row in the provided view</returns>
		public static int[] GetAllRows(GridView View)
		{
			// A null view yields an empty array instead of throwing, so callers such as
			// CheckToField and RestoreSelectedRow do nothing on null.
			int[] result = new int[0];
			if (View == null) { return result; }

			// Data row handles equal their index, so a view with DataRowCount 3 gives [0, 1, 2];
			// group rows, which have negative handles, are never included.
			return Enumerable.Range(0, View.DataRowCount).ToArray();
		}

		public static int[] GetAllGroupRows(GridView View)
		{
			// Group row handles count down from -1, so the loop stops at the first invalid handle;
			// three group rows give [-1, -2, -3]. A null view throws here, unlike GetAllRows.
			int parentHandle = -1;
			List<int> result = new List<int>();
			while (View.IsValidRowHandle(parentHandle))
			{
				result.Add(parentHandle);
				parentHandle--;
			}
			return result.ToArray();
		}

		/// <summary>
		/// Gets all rows that are children of the provided group.
		/// </summary>
		/// <param name="View">Grid view in which to search</param>
		/// <param name="parentRowHandle">Grouped handle for which to return rows</param>
		/// <returns>Returns array of row handles for the parent provided</returns>
		internal static int[] GetChildRows(GridView View, int parentRowHandle)
		{
			List<int> returnValue = new List<int>();
			// A child handle may be a data row or a nested group row; nested groups are not
			// expanded, so only direct children are returned.
			var count = View.GetChildRowCount(parentRowHandle);
			for (int i = 0; i < count; i++) { returnValue.Add(View.GetChildRowHandle(parentRowHandle, i)); }
			return returnValue.ToArray();
		}

		/// <summary>
		/// Gets all rows that are visible in the provided view.
		/// </summary>
		/// <param name="View">Grid view in which to search</param>
		/// <param name="takePartial">Whether to include in search rows visible partially.</param>
		/// <returns>Returns array of row handles for the visible rows</returns>
		internal static int[] GetVisibleRows(GridView View, bool takePartial = false)
		{
			List<int> returnValue = new List<int>();
			foreach (int row in GetAllRows(View))
			{
				// The non-short-circuit | evaluates IsRowVisible on both sides; with takePartial
				// false only fully visible rows are kept, and only data rows are checked because
				// the handles come from GetAllRows.
				if (View.IsRowVisible(row) == RowVisibleState.Visible |
				    (takePartial && View.IsRowVisible(row) == RowVisibleState.PartiallyVisible))
				{ returnValue.Add(row); }
			}
			return returnValue.ToArray();
		}

		/// <summary>
		/// Check if a column exists.
		/// </summary>
		/// <param name="View">Grid view in which to search for the column</param>
		/// <param name="columnName">Name of the column to search for </param>
		/// <returns>True if column exists</returns>
		public static bool ColumnExists(GridView View, string columnName)
		{
			// The string indexer finds a column by its FieldName, not by its Name; ColumnByName is
			// the lookup by Name.
			if (View.Columns[columnName] != null) { return true; }
			return false;
		}

		/// <summary>
		/// Applies a sorting to the grid view based on the list of column names.
		/// </summary>
		/// <param name="View">Grid view to be sorted</param>
		/// <param name="columns">List of column names (in the provided order)</param>
		public static void SortByColumnsAsc(GridView View, string[] columns)
		{
			// An empty array returns before ClearSorting, so existing sorting is kept; a null
			// array throws.
			if (columns.Length == 0) { return; }

			// BeginSort and EndSort batch the changes so the view re-sorts once; the finally block
			// makes sure EndSort runs even if a column assignment throws.
			View.BeginSort();
			try
			{
				View.ClearSorting();
				var i = 0;
				foreach (var colname in columns)
				{
					// Accepts either a column Name or a FieldName; ColumnByName is tried first, so
					// a Name match wins when the two point at different columns.
					if (GridViewHelper.ColumnExists(View, colname) || View.Columns.ColumnByName(colname) != null)
					{
						GridColumn c = View.Columns.ColumnByName(colname) ?? View.Columns[colname];
						if (c != null)
						{
							c.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
							// The index only advances for columns that were found, so unknown
							// names leave no gap: ["A", "Missing", "B"] gives A index 0 and B
							// index 1.
							c.SortIndex = i++;
						}
					}
				}
			}
			finally
			{
				View.EndSort();
			}
		}

		/// <summary>
		/// Applies a sorting to the grid view based on the list of column names.
		/// </summary>
		/// <param name="View">Grid view to be sorted</param>
		/// <param name="column">Name of the column by which to sort</param>
		/// <param name="keepPreviousSorting">False will clear existing sorting.</param>
		public static void SortByColumnAsc(GridView View, string column, bool keepPreviousSorting = false)
		{
			// The count is read before ClearSorting so that, when sorting is kept, the new column
			// is appended last; with two sorted columns it gets SortIndex 2.
			var sortIndex = View.SortedColumns.Count;
			View.BeginSort();
			try
			{
				if (!keepPreviousSorting)
				{
					View.ClearSorting();
					sortIndex = 0;
				}

				// Found by Name only, unlike SortByColumnsAsc, which also accepts a FieldName; an
				// unknown name still clears sorting when keepPreviousSorting is false.
				var col = View.Columns.ColumnByName(column);
				if (col != null)
				{
					col.SortIndex = sortIndex;
					col.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				}
			}
			finally
			{
				View.EndSort();
			}
		}

		/// <summary>
		/// Applies a grouping to a grid view based on the list of column names.
		/// </summary>
		/// <param name="View">Grid view to be grouped</param>
		/// <param name="columns">List of column names (in the provided order)</param>
		/// <param name="clearGroups">True to clear existing groups, false to add to existing groups.</param>
		public static void GroupByColumns(GridView View, string[] columns, bool clearGroups = false)
		{
			// An empty array returns before anything is cleared; names are matched by FieldName,
			// and each Group call adds the column after the groups already present.
			if (columns.Length == 0) { return; }
			View.BeginSort();
			try
			{
				if (clearGroups) { View.ClearGrouping(); }

				foreach (var colname in columns)
				{
					if (GridViewHelper.ColumnExists(View, colname))
					{
						View.Columns[colname].Group();
					}
				}
			}
			finally
			{
				View.EndSort();
			}
		}

		/// <summary>
		/// Matches by FieldName. The default clears all grouping and makes this column the only
		/// group; with clearGrouping false, the column goes first and the earlier groups follow, so
		/// groups [B, C] plus A become [A, B, C].
		/// </summary>
		public static void GroupByColumn(GridView View, string column, bool clearGrouping = true)
		{
			if (!ColumnExists(View, column)) { return; }

			View.BeginInit();
			try
			{
				if (clearGrouping)
				{
					View.ClearGrouping();
					View.Columns[column].GroupIndex = 0;
				}
				else
				{
					// The saved names are FieldName values, which fits GroupByColumns and its
					// FieldName indexer; that call runs its own BeginSort inside this BeginInit
					// block.
					string[] colNames = GetGroupColumnNames(View);
					View.ClearGrouping();
					View.Columns[column].Group();
					GroupByColumns(View, colNames);
				}
			}
			finally
			{
				View.EndInit();
			}
		}

		/// <summary>
		/// Gets a list of grouped column names
		/// </summary>
		/// <param name="View">Grid view from which to pull existing groups</param>
		/// <returns>List of grouped columns' names in Grouping order</returns>
		public static string[] GetGroupColumnNames(GridView View)
		{
			var returnValue = new List<string>();
			var count = View.GroupCount;
			for (int i = 0; i < count; i++)
			{
				// Returns FieldName values in grouping order, not column Names, so the result can
				// be fed to GroupByColumns or to the Columns indexer.
				var colName = View.GroupedColumns[i].FieldName.ToString();
				returnValue.Add(colName);
			}
			return returnValue.ToArray();
		}

		/// <summary>
		/// AddField creates a column whose FieldName is name; setting UnboundType makes it unbound,
		/// with its values computed from UnboundExpression. If that field name already exists,
		/// nothing changes, including the expression.
		/// </summary>
		public static void AddCustomColumn(GridView View, string name = "Unbound", UnboundColumnType type = UnboundColumnType.String, string expression = "")
		{
			if (!ColumnExists(View, name))
			{
				GridColumn col = View.Columns.AddField(name);
				col.Visible = true;
				col.UnboundType = type;
				col.UnboundExpression = expression;
			}
		}

		/// <summary>
		/// Puts one constant unbound column above the existing groups. Every row then shares the
		/// same value and falls under a single top group.
		/// </summary>
		public static void AddRootGroupNode(GridView View, string caption, string name = "Root")
		{
			string[] colNames = GetGroupColumnNames(View);
			View.BeginSort();
			try
			{
				View.ClearGrouping();
				// The quotes make the expression a string literal, so caption Objects becomes
				// 'Objects' and every row gets that same value.
				AddCustomColumn(View, name, UnboundColumnType.String, '\'' + caption + '\'');

				int groupIndex = 0;
				// The root column takes index 0 and the saved groups follow at 1, 2, and so on in
				// their old order.
				View.Columns[name].GroupIndex = groupIndex++;

				foreach (string colName in colNames)
				{
					View.Columns[colName].GroupIndex = groupIndex++;
				}
			}
			finally { View.EndSort(); }
		}

		/// <summary>
		/// Inserts an image into a cell
		/// </summary>
		/// <param name="enabled">When false, text is gray</param>
		public static void SetImageInCell(GridCell cell, Image image, bool enabled = true)
		{
			// Non-GridCellInfo cells are ignored; the cell's ViewInfo is expected to be a
			// TextEditViewInfo.
			if (cell is GridCellInfo gridCellInfo)
			{
				TextEditViewInfo editor = gridCellInfo.ViewInfo as TextEditViewInfo;
				editor.Appearance.ForeColor = enabled ? Color.Black : Color.Gray;
				editor.ContextImageAlignment = ContextImageAlignment.Near;
				editor.ContextImage = image;
				// CalcViewInfo recomputes the cell layout so the new colour, image and alignment
				// appear in this paint pass.
				editor.CalcViewInfo();
			}
		}

		/// <summary>
		/// The stored Png16 value is unboxed and returned as its int value; a class with no entry
		/// gives -1.
		/// </summary>
		public static int GetTypeIcon(SqlObjClass ObjClass)
		{
			object o = gridIcons[ObjClass];
			if (o != null) { return (int)((ImageHelper.Png16)o); }
			return -1;
		}

		/// <summary>
		/// The cell must be a GridCellInfo whose ViewInfo is a TextEditViewInfo, whether or not it
		/// is centred.
		/// </summary>
		public static void InsertCellImage(object cell, Image image, bool centred = false)
		{
			GridCellInfo gcell = (cell as GridCellInfo);
			if (centred)
			{
				// The shift is half the free width: a 100-pixel cell with a 16-pixel image gives
				// 42; an image wider than the cell gives a negative shift.
				int offsetX = (gcell.Bounds.Width - image.Width) / 2;
				int offsetY = 0;

				gcell.OffsetContent(offsetX, offsetY);
			}
			TextEditViewInfo editor = (gcell.ViewInfo as TextEditViewInfo);
			editor.ContextImageAlignment = ContextImageAlignment.Near;
			editor.ContextImage = image;
			editor.CalcViewInfo();
		}
		
		public static void InsertCellImageCentered(object cell, Image image)
		{
			TextEditViewInfo editor = ((cell as GridCellInfo).ViewInfo as TextEditViewInfo);
			int zero = 0;
			int offset = 2;
			// Shifts only while the editor bounds still start at X 0, so a view info that has
			// already been moved is not shifted again. A 100-pixel editor with a 16-pixel image
			// moves by (84 / 2) - 2 = 40.
			if (editor.Bounds.X == zero)
			{
				int offset_x = (editor.Bounds.Width - image.Width) / 2 - offset;
				int offset_y = 0;
				editor.Offset(offset_x, offset_y);
			}

			editor.ContextImageAlignment = ContextImageAlignment.Near;
			editor.ContextImage = image;
			editor.CalcViewInfo();
		}

		/// <summary>
		/// Matches the column by Name and returns its FieldName, taking the first match; an empty
		/// string means no column has that Name.
		/// </summary>
		public static string GetFieldName(GridView grid, string columnName)
		{
			string fieldName = string.Empty;
			foreach (GridColumn gridColumn in grid.Columns)
			{
				if (gridColumn.Name == columnName)
				{
					fieldName = gridColumn.FieldName;
					break;
				}
			}
			return fieldName;
		}

		/// <summary>
		/// Copies the grid selection into each row object: Checked becomes true only for selected
		/// rows, and Matched is reset to false on every IGridData row. Rows of other types are
		/// skipped.
		/// </summary>
		public static void CheckToField(GridView grid)
		{
			foreach (int rowHandle in GetAllRows(grid))
			{
				if (grid.IsDataRow(rowHandle) && (grid.GetRow(rowHandle) != null))
				{
					//Get datarow
					if (grid.GetRow(rowHandle) is IGridData dataRow)
					{
						//Check there is row or group of text
						dataRow.Checked = false;
						if (grid.IsRowSelected(rowHandle)) { dataRow.Checked = true; }
						dataRow.Matched = false;
					}
				}
			}
		}

		/// <summary>
		/// The reverse of CheckToField: the selection is rebuilt from the Checked flags.
		/// ClearSelection runs inside BeginSelection, so the clear and the reselection are applied
		/// as one batch.
		/// </summary>
		public static void FieldToCheck(GridView grid)
		{
			int[] rowHandles = GetAllRows(grid);
			try
			{
				grid.BeginSelection();
				grid.ClearSelection();

				foreach (int rowHandle in rowHandles)
				{
					if (grid.IsDataRow(rowHandle) && (grid.GetRow(rowHandle) != null))
					{
						//Get datarow
						if (grid.GetRow(rowHandle) is IGridData dataRow)
						{
							//Check there is row or group of text
							if (dataRow != null && dataRow.Checked) { grid.SelectRow(rowHandle); }
						}
					}
				}
			}
			finally
			{
				grid.EndSelection();
			}
		}

		/// <summary>
		/// Here "check" means grid selection; the Checked property on row objects is left
		/// unchanged.
		/// </summary>
		public static void CheckAll(GridView grid, bool check) { CheckAll(grid, GetAllRows(grid), check); }

		private static void CheckAll(GridView grid, int[] rowHandles, bool b)
		{
			try
			{
				grid.BeginSelection();
				foreach (int rowHandle in rowHandles)
				{
					if (grid.IsDataRow(rowHandle))
					{
						ChangeCheckedState(grid, rowHandle, b);
					}
				}
			}
			finally { grid.EndSelection(); }
		}

		/// <summary>
		/// Select or Unselect is called only when the row's state differs from the target, so rows
		/// already in that state cause no selection call.
		/// </summary>
		private static void ChangeCheckedState(GridView grid, int rowHandle, bool state)
		{
			if (state && !grid.IsRowSelected(rowHandle))
			{ grid.SelectRow(rowHandle); }
			else if (!state && grid.IsRowSelected(rowHandle))
			{ grid.UnselectRow(rowHandle); }
		}

		public static void CheckRowDataMode(GridView grid, bool b, string dbName, string identifier)
		{
			int[] rowHandles = GetAllRows(grid);
			CheckRowDataMode(grid, rowHandles, b, dbName, identifier);
		}

		/// <summary>
		/// Acts on the first data row that is a CoreProject.DataRow with matching Database and
		/// Identifier, compared through StrUtilsEx.AreEqual. It returns after that row whether or
		/// not it changed it, so later rows with the same keys are left alone.
		/// </summary>
		private static void CheckRowDataMode(GridView grid, int[] rowHandles, bool b, string dbName, string identifier)
		{
			foreach (int rowHandle in rowHandles)
			{
				if (grid.IsDataRow(rowHandle))
				{
					//Check if rows are equal
					if (grid.GetRow(rowHandle) is CoreProject.DataRow dataRow && StrUtilsEx.AreEqual(dataRow.Database, dbName) && StrUtilsEx.AreEqual(dataRow.Identifier, identifier))
					{
						//If check all is true and checked is true
						//we want to stop loop in that case; there is no wanted change
						if (!b || !dataRow.Checked)
						{
							//Change all checkes
							dataRow.Checked = b;
							foreach (FieldRow field in dataRow.Fields.Values) { field.Checked = b; }

							// The row is invalidated because the Checked values changed on the row
							// objects and the grid has to repaint them.
							grid.InvalidateRow(rowHandle);
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// Recurses through nested group rows, so every data row under the group flips its
		/// selection; a handle that is not a group row does nothing.
		/// </summary>
		public static void InvertGroupRow(GridView grid, int groupRowHandler)
		{
			if (!grid.IsGroupRow(groupRowHandler)) { return; }

			int count = grid.GetChildRowCount(groupRowHandler);
			for (int i = 0; i < count; ++i)
			{
				int rowHandler = grid.GetChildRowHandle(groupRowHandler, i);
				if (grid.IsDataRow(rowHandler)) { grid.InvertRowSelection(rowHandler); }
				else if (grid.IsGroupRow(rowHandler)) { InvertGroupRow(grid, rowHandler); }
			}
		}

		/// <summary>
		/// Rebuilds the selection from the selector: a row is selected when GetSelectedIndex finds
		/// its object (index 0 or more). ClearSelection is called before BeginSelection, so the
		/// clear is not part of the batch.
		/// </summary>
		public static void RefreshSelected(GridView grid, GridCheckMarksSelection selector)
		{
			int[] rowHandles = GetAllRows(grid);
			try
			{
				grid.ClearSelection();
				grid.BeginSelection();

				foreach (int rowHandle in rowHandles)
				{
					var row = grid.GetRow(rowHandle);
					if (selector.GetSelectedIndex(row) >= 0)
					{
						grid.SelectRow(rowHandle);
					}
				}
			}
			finally { grid.EndSelection(); }
		}

		/// <summary>
		/// Builds the table from the visible columns only, using each FieldName and ColumnType.
		/// Rows are read by handle 0 to DataRowCount-1, so they follow the view's current sort and
		/// filter. Two visible columns with the same FieldName make Columns.Add throw.
		/// </summary>
		public static DataTable GetDataTableFromGridView(GridView grd)
		{
			DataTable dt = new DataTable();

			// Create new table columns equal to the source grids visible fields.
			foreach (GridColumn gridcol in grd.VisibleColumns)
			{
				dt.Columns.Add(gridcol.FieldName, gridcol.ColumnType);
			}

			for (int i = 0; i < grd.DataRowCount; i++)
			{
				System.Data.DataRow dr = dt.NewRow();

				// Set data for each row
				foreach (GridColumn gridcol in grd.VisibleColumns)
				{
					dr[gridcol.FieldName] = grd.GetRowCellValue(i, gridcol);
				}

				// Add the row to the new table.
				dt.Rows.Add(dr);
			}

			return dt;
		}

		/// <summary>
		/// Auto width plus BestFitColumns gives widths that fit the grid. These are recorded, auto
		/// width is turned off, and the same widths are written back as fixed Width values, so the
		/// fitted layout stays when the grid is resized.
		/// </summary>
		private static void FixColumnWidthToFitGrid(GridView grid)
		{
			var widths = new List<int>();
			grid.OptionsView.ColumnAutoWidth = true;
			grid.BestFitColumns();
			foreach (GridColumn gridcolumn in grid.Columns) { widths.Add(gridcolumn.VisibleWidth); }

			grid.OptionsView.ColumnAutoWidth = false;
			foreach (GridColumn gridcolumn in grid.Columns)
			{
				// Columns are read in the same order as when the widths were recorded, so taking
				// the front entry each time gives every column its own width.
				gridcolumn.Width = widths[0];
				widths.RemoveAt(0);
			}
		}

		/// <summary>
		/// SVG icons are scaled through SvgImageSize, and raster icons are replaced by a resampled
		/// bitmap. A defaultIconSize of 0 means the item's current image width is used, and the
		/// icon is treated as square.
		/// </summary>
		public static void ScaleDpiContextMenuItemsIcons(GridViewMenu menu, int defaultIconSize = 0)
		{
			int iconSize = 0;
			int iconDpiScaledSize = 0;
			
			foreach (DXMenuItem item in menu.Items)
			{
				if (item.ImageOptions.HasSvgImage)
				{
					iconSize = defaultIconSize == 0 ? item.GetImageSize().Width : defaultIconSize;
					iconDpiScaledSize = HighDpi.GetSizeDpiScaled(iconSize);
					
					// If GetSizeDpiScaled returns the same size, as at 100% scale, the item is
					// left untouched; if it returns 24 for 16, the icon becomes 24x24.
					if (iconSize != iconDpiScaledSize)
					{
						Size svgImageSize = new Size(iconDpiScaledSize,
							iconDpiScaledSize);

						item.ImageOptions.SvgImageSize = svgImageSize;
					}
					
				}
				else if (item.ImageOptions.HasImage)
				{
					iconSize = defaultIconSize == 0 ? item.GetImageSize().Width : defaultIconSize;
					iconDpiScaledSize = HighDpi.GetSizeDpiScaled(iconSize);
				
					if (iconSize != iconDpiScaledSize)
					{
						// With defaultIconSize 0, a second call on the same menu reads the already
						// resized width and scales it again, so each menu should be scaled once.
						Image resizedImage = ResizeImage(item.GetImage(), 
							iconDpiScaledSize, iconDpiScaledSize);
					
						item.ImageOptions.Image = resizedImage;
					}
				}
			}
		}
		
		/// <summary>
		/// Same logic as the GridViewMenu overload but for DXPopupMenu, so a change to one should
		/// be mirrored in the other.
		/// </summary>
		public static void ScaleDpiContextMenuItemsIcons(DXPopupMenu menu, int defaultIconSize = 0)
		{
			int iconSize = 0;
			int iconDpiScaledSize = 0;
			
			foreach (DXMenuItem item in menu.Items)
			{
				if (item.ImageOptions.HasSvgImage)
				{
					iconSize = defaultIconSize == 0 ? item.GetImageSize().Width : defaultIconSize;
					iconDpiScaledSize = HighDpi.GetSizeDpiScaled(iconSize);
					
					if (iconSize != iconDpiScaledSize)
					{
						Size svgImageSize = new Size(iconDpiScaledSize,
							iconDpiScaledSize);

						item.ImageOptions.SvgImageSize = svgImageSize;
					}
					
				}
				else if (item.ImageOptions.HasImage)
				{
					iconSize = defaultIconSize == 0 ? item.GetImageSize().Width : defaultIconSize;
					iconDpiScaledSize = HighDpi.GetSizeDpiScaled(iconSize);
				
					if (iconSize != iconDpiScaledSize)
					{
						Image resizedImage = ResizeImage(item.GetImage(), 
							iconDpiScaledSize, iconDpiScaledSize);
					
						item.ImageOptions.Image = resizedImage;
					}
				}
			}
		}

		/// <summary>
		/// Returns a new bitmap of exactly width by height, so the aspect ratio is not kept; the
		/// caller owns it, and the source image is not changed.
		/// </summary>
		public static Bitmap ResizeImage(Image image, int width, int height)
		{
			var destRect = new Rectangle(0, 0, width, height);
			var destImage = new Bitmap(width, height);
			
			// Copying the source DPI keeps the new bitmap's physical size metadata the same as the
			// source's.
			destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

			using (var graphics = Graphics.FromImage(destImage))
			{
				// SourceCopy writes source pixels, alpha included, over the empty bitmap instead
				// of blending them.
				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

				using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
				{
					// TileFlipXY mirrors edge pixels for samples that bicubic interpolation takes
					// from outside the source, which stops a faint border from appearing around
					// the resized icon.
					wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
					graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
				}
			}

			return destImage;
		}
		#endregion

		#region Classes

		/// <summary>
		/// Installs a RepositoryItemButtonEdit as the editor of a whole column; the cell argument
		/// only supplies that column. Property setters cascade: Cell sets Column and View, and
		/// Column sets View.
		/// </summary>
		internal class SingleButtonCell
		{
			private GridView grid;
			public GridView View { get { return grid; } set { grid = value; } }

			private GridColumn column;
			public GridColumn Column { get { return column; } set { column = value; View = column.View as GridView; } }

			private GridCell cell;
			public GridCell Cell { get { return cell; } set { cell = value; Column = cell.Column; View = Column.View as GridView; } }

			private string columnName = "";

			public string ColumnName
			{
				set
				{
					// A non-null string always takes the first branch; a null value reaches
					// ToString and throws NullReferenceException.
					if (value is string) { columnName = value; } else { columnName = value.ToString(); }
				}
				get { return columnName; }
			}

			private string caption = "";
			public string Caption { get { return caption; } set { caption = value; } }

			private bool editorEnabled = true;
			public bool EditorEnabled { get { return editorEnabled; } set { editorEnabled = value; } }


			//Icon
			private Image icon = null;
			public Image Icon { get { return icon; } set { icon = value; } }

			/// <param name="enabled">When false, editor is disabled</param>
			public SingleButtonCell(GridCell cell, EventHandler handler, Image icon = null, string caption = "", bool enabled = true)
			{
				this.Column = cell.Column;
				this.ColumnName = this.Column.Name;
				this.View = this.Column.View as GridView;

				this.Icon = icon;
				this.Caption = caption;
				this.handler = handler;
				// EditorEnabled starts as true, so only the disabled case needs setting.
				if (!enabled) { this.EditorEnabled = false; }

				// Insert runs last because it reads Caption, Icon, handler, View and Column, which
				// the lines above set.
				this.Insert();
			}

			private EventHandler handler = null;

			private void Insert()
			{
				//create repository item
				RepositoryItemButtonEdit repItem = new RepositoryItemButtonEdit();

				// DisableTextEditor blocks typing but keeps the button clickable.
				if (EditorEnabled) { repItem.TextEditStyle = TextEditStyles.Standard; }
				else { repItem.TextEditStyle = TextEditStyles.DisableTextEditor; }

				// A new RepositoryItemButtonEdit comes with one default button at index 0; Glyph
				// makes it show the icon and caption.
				repItem.Buttons[0].Caption = this.Caption;
				repItem.Buttons[0].Kind = ButtonPredefines.Glyph;
				repItem.Buttons[0].ImageOptions.Image = this.Icon;

				// A null handler adds nothing, so the button then has no click action.
				repItem.Click += handler;

				// Each construction adds another repository item to the grid control, and the
				// column's earlier editor stays in the collection.
				View.GridControl.RepositoryItems.Add(repItem);
				Column.ColumnEdit = repItem;
			}
		}

		public static class FirstVisibleRow
		{
			/// <summary>
			/// One slot is shared by all grids. TopRowIndex is a visible index, so restoring after
			/// the rows change restores the position, not the same row.
			/// </summary>
			private static int firstVisibleRow;

			public static void SaveFirstVisibleRow(GridView grid)
			{
				firstVisibleRow = grid.TopRowIndex;
			}

			public static void RestoreFirstVisibleRow(GridView grid)
			{
				grid.TopRowIndex = firstVisibleRow;
			}
		}

		internal struct ObjectRowKey
		{
			
			public string Database;
			public string Owner;
			public string Name;
			public string Type;
			
			/// <summary>
			/// The parameters come in the order Database, Type, Owner, Name, unlike the field
			/// order, so callers pass the type second.
			/// </summary>
			public ObjectRowKey(
				string Database, string Type, string Owner, string Name)
			{
				this.Database = Database;
				this.Owner = Owner;
				this.Name = Name;
				this.Type = Type;
			}
		}
		
		public static class SelectedRow
		{
			private static ObjectRowKey currentRow;

			public static void SaveSelectedRow(GridView grid)
			{
				// Only a focused data row is saved; when a group row has focus, the earlier key
				// stays. A null value in any of the four cells throws when ToString is called.
				int index = grid.FocusedRowHandle;
				if (grid.IsDataRow(index))
				{
					string database = grid.GetRowCellValue(index, "Database").ToString();
					string type = grid.GetRowCellValue(index, "ObjectTypeName").ToString();
					string owner = grid.GetRowCellValue(index, "Owner").ToString();
					string name = grid.GetRowCellValue(index, "Name").ToString();
					currentRow = new ObjectRowKey(database, type, owner, name);
				}
			}

			private static bool IsSameObject(StructureRow row)
			{
				// Compares the strings with ==, which is ordinal and case-sensitive; a null row
				// throws here, and RestoreSelectedRow catches that.
				if (row.Database == currentRow.Database &&
					row.ObjectTypeName == currentRow.Type && 
					row.Owner == currentRow.Owner && row.Name == currentRow.Name)
				{ return true; }
				return false;
			}

			public static void RestoreSelectedRow(GridView grid)
			{
				try
				{
					// Focus goes to the first matching row. A row that is not a StructureRow
					// throws, and the empty catch ends the whole search quietly, leaving focus
					// where it was.
					foreach (int rowHandle in GetAllRows(grid))
					{
						StructureRow row = grid.GetRow(rowHandle) as StructureRow;
						if (IsSameObject(row))
						{
							grid.FocusedRowHandle = rowHandle;
							break;
						}
					}
				}
				catch //row is null
				{ }
			}
		}

		public static class SelectedItems
		{
			/// <summary>
			/// Keys are the four values joined with dots, e.g. "Sales.Table.dbo.Orders"; only the
			/// presence of a key is checked, so the stored true value is never read.
			/// </summary>
			private static Hashtable selectedList = new Hashtable();

			public static void SaveSelectedList(GridView grid)
			{
				// The list is cleared even when nothing is selected, so an empty selection is
				// saved as empty, and RestoreSelectedList then leaves the current selection as it
				// is.
				selectedList.Clear();
				if (grid.SelectedRowsCount > 0)
				{
					foreach (int i in grid.GetSelectedRows())
					{
						var row = grid.GetRow(i);
						if (grid.IsDataRow(i))
						{
							string database = grid.GetRowCellValue(i, "Database").ToString();
							string type = grid.GetRowCellValue(i, "ObjectTypeName").ToString();
							string owner = grid.GetRowCellValue(i, "Owner").ToString();
							string name = grid.GetRowCellValue(i, "Name").ToString();
							selectedList[string.Format("{0}.{1}.{2}.{3}", database, type, owner, name)] = true;
						}
					}
				}
			}

			public static void RestoreSelectedList(GridView grid)
			{
				// Runs only when something was saved and the grid has rows. The selection is
				// cleared and rebuilt in one batch, and saved objects that are no longer in the
				// grid are simply not matched.
				if (selectedList.Count > 0 && (grid.DataRowCount > 0))
				{
					int[] rows = GridViewHelper.GetAllRows(grid);
					try
					{
						grid.BeginSelection();
						grid.ClearSelection();
						foreach (int i in rows)
						{
							var row = grid.GetRow(i);
							if (grid.IsDataRow(i))
							{
								string database = grid.GetRowCellValue(i, "Database").ToString();
								string type = grid.GetRowCellValue(i, "ObjectTypeName").ToString();
								string owner = grid.GetRowCellValue(i, "Owner").ToString();
								string name = grid.GetRowCellValue(i, "Name").ToString(); ;
								if (selectedList.ContainsKey(string.Format("{0}.{1}.{2}.{3}", database, type, owner, name))) { grid.SelectRow(i); }
							}
						}
					}
					finally
					{
						grid.EndSelection();
					}
				}
			}
		}

		#endregion
	}
}
