using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// The structure view of the main window: the grid of the project's structure rows, each with
    /// its check box, and on its left the object filter panel that narrows the grid by object type.
    /// </summary>
    internal partial class AxStructure : XtraUserControl
    {
        #region Nested types

        /// <summary>
        /// Name filters per object type, keyed by the type's display name (the text ObjectFilterItem.Type
        /// and StructureRow.ObjectTypeName hold, such as "Tables"). A filter is a regular expression that a
        /// row's name, or owner.name, must match (see AxObjectsByPatterns.IsMatch).
        /// </summary>
        internal class FilterCollection
        {
            private readonly Dictionary<string, string> m_filters =
                new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Sets the filter of a type; an empty filter removes it.
            /// </summary>
            public void AddFilter(string type, string filter)
            {
                if (string.IsNullOrEmpty(type))
                {
                    return;
                }

                if (string.IsNullOrEmpty(filter))
                {
                    m_filters.Remove(type);
                }
                else
                {
                    m_filters[type] = filter;
                }
            }

            /// <summary>
            /// The filter of a type, or "" when it has none.
            /// </summary>
            public string GetFilter(string type)
            {
                string filter;
                return type != null && m_filters.TryGetValue(type, out filter) ? filter : string.Empty;
            }

            public void Clear()
            {
                m_filters.Clear();
            }

            /// <summary>
            /// True when no type has a filter.
            /// </summary>
            public bool Empty()
            {
                return m_filters.Count == 0;
            }

            /// <summary>
            /// True when the row passes the filter of its type (a type without a filter passes all).
            /// </summary>
            internal bool Accepts(BaseRow row)
            {
                return AxObjectsByPatterns.IsMatch(GetFilter(row.ObjectTypeName), row.Owner, row.Name);
            }
        }

        #endregion

        #region Fields

        private const string LAYOUT_FILE = "StructureLayout.xml";

        private static AxStructure s_instance;

        private readonly FilterCollection m_filters = new FilterCollection();
        private bool m_objectFilterVisible = true;
        private bool m_filterHooked;

        #endregion

        #region Constructor

        public AxStructure()
        {
            InitializeComponent();
            s_instance = this;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The structure view of the main window (the last one made).
        /// </summary>
        internal static AxStructure Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// The per-type name filters.
        /// </summary>
        internal FilterCollection Filters
        {
            get { return m_filters; }
        }

        /// <summary>
        /// Whether the object filter panel is shown.
        /// </summary>
        public bool ObjectFilterVisible
        {
            get { return m_objectFilterVisible; }
            set
            {
                m_objectFilterVisible = value;
                pnlObjectFilter.Visible = value;
                splitterFilter.Visible = value;
            }
        }

        internal AxObjectFilter ObjectFilterControl
        {
            get { return axObjectFilter; }
        }

        internal PanelControl ObjectFilterPanel
        {
            get { return pnlObjectFilter; }
        }

        internal GridView StructureGrid
        {
            get { return gexStructuresView; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The plural display name of an object type: a SqlObjClass name (any of its spellings) is first
        /// turned into its display name, then the last word is put in the plural ("Table" gives "Tables",
        /// "Assembly" gives "Assemblies", "FulltextCatalog" gives "Fulltext catalogs").
        /// </summary>
        internal string Plural(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return string.Empty;
            }

            string name = typeName;
            SqlObjClass cls;
            if (name.IndexOf(' ') < 0 && Enum.TryParse(name, true, out cls))
            {
                string display = TypeExtension.ConvertSqlToDataType(cls);
                if (display.Length > 0)
                {
                    name = display;
                }
            }

            if (name.EndsWith("y", StringComparison.OrdinalIgnoreCase) && name.Length > 1 &&
                "aeiou".IndexOf(char.ToLowerInvariant(name[name.Length - 2])) < 0)
            {
                return name.Substring(0, name.Length - 1) + "ies";
            }

            if (name.EndsWith("s", StringComparison.OrdinalIgnoreCase) || name.EndsWith("x", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith("ch", StringComparison.OrdinalIgnoreCase) || name.EndsWith("sh", StringComparison.OrdinalIgnoreCase))
            {
                return name + "es";
            }

            return name + "s";
        }

        /// <summary>
        /// Filters the grid again: the object filter's type choice first, then the per-type name
        /// filters, which from now on are applied after every change of the object filter as well.
        /// </summary>
        internal void ApplyFilter()
        {
            if (!m_filterHooked)
            {
                // Hooked here, after the main window's own handler, so the name filters narrow
                // what the type filter has just matched.
                axObjectFilter.ChangeData += ObjectFilter_ChangeData;
                m_filterHooked = true;
            }

            MainForm.Instance.ObjectFilter_DataChanged(axObjectFilter, EventArgs.Empty);
            ObjectFilter_ChangeData(axObjectFilter, EventArgs.Empty);
        }

        /// <summary>
        /// Removes every name filter.
        /// </summary>
        internal void ClearFilters()
        {
            m_filters.Clear();
        }

        internal void CheckAllStruct()
        {
            CheckAllRows(true);
        }

        internal void UncheckAllStruct()
        {
            CheckAllRows(false);
        }

        internal void CheckSelectedStruct()
        {
            CheckSelectedRows(true);
        }

        internal void UncheckSelectedStruct()
        {
            CheckSelectedRows(false);
        }

        /// <summary>
        /// Checks or unchecks every row the grid shows.
        /// </summary>
        internal void CheckAllRows(bool isChecked)
        {
            SetChecked(GridViewHelper.GetAllRows(gexStructuresView), isChecked);
        }

        /// <summary>
        /// Checks or unchecks the selected rows.
        /// </summary>
        internal void CheckSelectedRows(bool isChecked)
        {
            SetChecked(gexStructuresView.GetSelectedRows(), isChecked);
        }

        /// <summary>
        /// Restores the columns (order, visibility, width) and the filter panel width saved by
        /// SaveLayout; without a saved layout the designer's layout stays.
        /// </summary>
        internal void LoadLayout()
        {
            string path = Path.Combine(Commons.LocalAppDataPath, LAYOUT_FILE);
            if (!File.Exists(path))
            {
                return;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                pnlObjectFilter.Width = int.Parse(doc.DocumentElement.GetAttribute("FilterWidth"));
                foreach (XmlElement el in doc.DocumentElement.ChildNodes)
                {
                    GridColumn column = FindColumn(el.GetAttribute("Name"));
                    if (column == null)
                    {
                        continue;
                    }

                    column.Width = int.Parse(el.GetAttribute("Width"));
                    column.Visible = bool.Parse(el.GetAttribute("Visible"));
                    if (column.Visible)
                    {
                        column.VisibleIndex = int.Parse(el.GetAttribute("VisibleIndex"));
                    }
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is IOException)
            {
                // A damaged layout file is ignored; the next SaveLayout writes a good one.
            }
        }

        /// <summary>
        /// Saves the columns and the filter panel width for the next start.
        /// </summary>
        internal void SaveLayout()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("StructureLayout");
            root.SetAttribute("FilterWidth", pnlObjectFilter.Width.ToString());
            doc.AppendChild(root);
            foreach (GridColumn column in gexStructuresView.Columns)
            {
                XmlElement el = doc.CreateElement("Column");
                el.SetAttribute("Name", column.Name);
                el.SetAttribute("Visible", column.Visible.ToString());
                el.SetAttribute("VisibleIndex", column.VisibleIndex.ToString());
                el.SetAttribute("Width", column.Width.ToString());
                root.AppendChild(el);
            }

            Directory.CreateDirectory(Commons.LocalAppDataPath);
            doc.Save(Path.Combine(Commons.LocalAppDataPath, LAYOUT_FILE));
        }

        private GridColumn FindColumn(string name)
        {
            foreach (GridColumn column in gexStructuresView.Columns)
            {
                if (column.Name == name)
                {
                    return column;
                }
            }

            return null;
        }

        /// <summary>
        /// Unmatches the rows that fail the name filter of their type and shows the grid again.
        /// </summary>
        private void ObjectFilter_ChangeData(object sender, EventArgs e)
        {
            if (m_filters.Empty() || ScriptProject.Instance.Model == null ||
                ScriptProject.Instance.Model.DisplayStructureRow == null)
            {
                return;
            }

            foreach (StructureRow row in ScriptProject.Instance.Model.DisplayStructureRow)
            {
                if (row != null && row.Matched && !m_filters.Accepts(row))
                {
                    row.Matched = false;
                }
            }

            gexStructuresView.RefreshData();
        }

        private void SetChecked(int[] rowHandles, bool isChecked)
        {
            foreach (int rowHandle in rowHandles)
            {
                if (gexStructuresView.IsDataRow(rowHandle))
                {
                    BaseRow row = gexStructuresView.GetRow(rowHandle) as BaseRow;
                    if (row != null)
                    {
                        row.Checked = isChecked;
                    }
                }
            }

            gexStructuresView.RefreshData();
        }

        #endregion
    }
}
