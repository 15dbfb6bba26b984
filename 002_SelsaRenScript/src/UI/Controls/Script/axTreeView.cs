/*
 * A WinForms user control lets the user tick SQL object classes in a DevExpress checkbox tree to
 * build an object filter. When a node is checked, its state spreads up to the parent and
 * grandparent and down to every descendant. The matching ObjectFilterItem is updated, and
 * TreeviewCheckChanged is raised with the class parsed from the node's text. Import loads a filter
 * file into filterItems, rebuilds the AxStructure filters and copies the checks back onto the
 * tree; export copies tree checks into filterItems and writes them out. Both paths index
 * Nodes[0].Nodes[0] and Nodes[0].Nodes[1], so the tree must have a root with at least two group
 * children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using DevExpress.Utils.Extensions;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace SelsaRen.Script.UI.Controls.Script
{
    public partial class axTreeView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The WS_EX_COMPOSITED extended style makes Windows paint the control and its children in
        /// one double-buffered pass, which reduces flicker while the tree redraws.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Holds the checked state and filter text for each object class; export overwrites Check
        /// from the tree, and import replaces the contents from a file.
        /// </summary>
        private ObjectFilterItemCollection filterItems = new ObjectFilterItemCollection();
        private SortedDictionary<SqlObjClass, GuiStrings> m_checks = new SortedDictionary<SqlObjClass, GuiStrings>();
        /// <summary>
        /// Receives the class parsed from the node text and the node's new checked state.
        /// </summary>
        public delegate void OnTreeviewCheckChanged(SqlObjClass obj, bool check);

        public axTreeView()
        {
            InitializeComponent();
            // The single column carries the node text that GetItem and GetObjClassFromNode read
            // through GetDisplayText(0).
            var column = tvObjects.Columns.Add();
            column.VisibleIndex = 0;
            column.Width = 50;
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.ReadOnly = true;
            tvObjects.Columns.Add(column);
            // SetCheckedChildNodes returns without doing anything unless this flag is true.
            this.tvObjects.OptionsBehavior.AllowRecursiveNodeChecking = true;
            tvObjects.AfterCheckNode += TvObjects_AfterCheckNode;
        }

        /// <summary>
        /// If Editable is false, prohibit focus change for built-in NodeCellEdit objects
        /// (CheckEdit, ComboBoxEdit)
        /// </summary>
        public void DisableEditableOption()
        {
            tvObjects.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// Parent and child states are recalculated first, so subscribers see a consistent tree. If
        /// the text does not parse to a class, subscribers get the default class value with false,
        /// and no filter item is touched.
        /// </summary>
        private void TvObjects_AfterCheckNode(object sender, NodeEventArgs e)
        {
            HandleParentChildCheckState(e.Node);
            if (TreeviewCheckChanged != null)
            {
                SqlObjClass objclass;
                if (!GetObjClassFromNode(e.Node, out objclass))
                {
                    TreeviewCheckChanged(0, false);
                    return;
                }

                // Only the exact texts "All" or "All objects", or a class name as produced by
                // ToString, find an item; any other text skips the update.
                ObjectFilterItem item = GetItem(e.Node.GetDisplayText(0));
                if (item != null)
                {
                    string value = e.Node.GetDisplayText(0).Replace(" ", string.Empty);
                    if (value.Remove(value.Length - 1) == "All objects" &&
                        e.Node.CheckState == CheckState.Indeterminate)
                    {
                        item.Check = true;
                    }
                    else
                    {
                        item.Check = e.Node.Checked;
                    }
                }
                TreeviewCheckChanged(objclass, e.Node.Checked);
            }
        }

        internal void DoImport()
        {
            // A cancelled dialog returns an empty path, and nothing changes.
            string path = DialogHelp.ShowOpenFileDialog("Import object filter",
                strings.ScriptObjectsFilter, "", GuiOptions.GetDefaultWorkingDirectory());
            if (string.IsNullOrEmpty(path))
                return;

            try
            {
                filterItems.ImportFromPath(path);
                // Existing filters are cleared even when nobody subscribes to
                // TreeviewCheckChanged, in which case they are not rebuilt.
                AxStructure.Instance.Filters.Clear();
                if (TreeviewCheckChanged != null)
                {
                    SetNodesCheckState(this.TreeView.Nodes[0].Nodes[0].Nodes);
                    SetNodesCheckState(this.TreeView.Nodes[0].Nodes[1].Nodes);

                    foreach (ObjectFilterItem item in filterItems.Items)
                    {
                        // Items without filter text add no filter but still set their node's check
                        // state.
                        if (!string.IsNullOrEmpty(item.Filter))
                            AxStructure.Instance.Filters.AddFilter(item.Type, item.Filter);
                    }

                    AxStructure.Instance.ApplyFilter();
                    this.tvObjects.Refresh();
                }
            }
            catch (Exception ex)
            {
                MetroMessage.Exception(this, ex);
            }
        }

        /// <summary>
        /// Checks are copied from both group nodes into filterItems before Export, so the file
        /// reflects what the tree shows.
        /// </summary>
        internal void DoExport()
        {
            string sFile = DialogHelp.ShowSaveFileDialog("Export object filter",
                strings.ScriptObjectsFilter, "Object filter", GuiOptions.GetDefaultWorkingDirectory());
            if (string.IsNullOrEmpty(sFile))
                return;

            try
            {
                SeItems(TreeView.Nodes[0].Nodes[0].Nodes);
                SeItems(TreeView.Nodes[0].Nodes[1].Nodes);
                // File.Create overwrites an existing file; only IO and access errors are shown to
                // the user, and other exceptions propagate.
                using (var writer = new System.IO.StreamWriter(System.IO.File.Create(sFile)))
                {
                    writer.Write(filterItems.Export());
                }
            }
            catch (System.IO.IOException o)
            {
                MetroMessage.Exception(this, o);
            }
            catch (UnauthorizedAccessException o)
            {
                MetroMessage.Exception(this, o);
            }
        }

        /// <summary>
        /// Only two ancestor levels are recalculated, which matches a root, group and class layout;
        /// deeper ancestors keep their old state.
        /// </summary>
        private void HandleParentChildCheckState(TreeListNode node)
        {
            if (node.ParentNode != null)
            {
                node.ParentNode.CheckState = IsAllChecked(node.ParentNode.Nodes);
                if (node.ParentNode.ParentNode != null)
                {
                    node.ParentNode.ParentNode.CheckState = IsAllChecked(node.ParentNode.ParentNode.Nodes);
                }
            }
            if (node.HasChildren)
            {
                SetCheckedChildNodes(node.Nodes, node.Checked);
            }
        }

        /// <summary>
        /// Determines whether nodes are all checked, partially or none
        /// </summary>
        /// <param name="nodes">Nodes</param>
        /// <returns>Ckeck state</returns>
        public CheckState IsAllChecked(TreeListNodes nodes)
        {
            bool allChecked = true;
            bool noneChecked = true;
            int nofChecked = 0;
            foreach (TreeListNode node in nodes)
            {
                if (!node.Checked)
                {
                    if (node.CheckState == CheckState.Indeterminate)
                        allChecked = false;

                    noneChecked = false;
                }
                else
                {
                    nofChecked += 1;
                }
            }
            // Worked cases: three children with two checked give noneChecked false and nofChecked
            // 2, so Indeterminate. Any indeterminate child also gives Indeterminate.
            if (!noneChecked && nofChecked > 0 || !allChecked)
                return CheckState.Indeterminate;

            // Every child is unchecked (not indeterminate); for example, three unchecked children
            // give nofChecked 0.
            if (noneChecked == false && nofChecked == 0)
                return CheckState.Unchecked;

            // Reached when every child is checked, and also for an empty collection.
            return CheckState.Checked;
        }

        private void SetCheckedChildNodes(TreeListNodes nodes, bool value)
        {
            if (!tvObjects.OptionsBehavior.AllowRecursiveNodeChecking)
                return;

            foreach (TreeListNode node in nodes)
            {
                node.Checked = value;
                if (node.HasChildren)
                {
                    SetCheckedChildNodes(node.Nodes, value);
                }
            }
        }

        /// <summary>
        /// Each node's Tag must hold a SqlObjClass, or the cast throws. The event is invoked
        /// without a null check, so callers must confirm it has subscribers, as DoImport does.
        /// </summary>
        private void SetNodesCheckState(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                var objectType = (SqlObjClass)node.Tag;
                var item = filterItems.Items.Where(x => x.ObjType == objectType).FirstOrDefault();
                if (item != null)
                {
                    node.Checked = item.Check;
                    TreeviewCheckChanged(objectType, node.Checked);
                    // Recalculates the group and root states after each class node so the
                    // ancestors match the imported values.
                    HandleParentChildCheckState(node);
                }
            }
        }

        private ObjectFilterItem GetItem(string name)
        {
            if (string.Equals(name, "All") || string.Equals(name, "All objects"))
            {
                return filterItems.AllObjectsItem;
            }
            else
            {
                // Only direct children of AllObjectsItem are searched; returns null when no class
                // name matches.
                foreach (ObjectFilterItem item in filterItems.AllObjectsItem.Items)
                {
                    if (string.Equals(name, item.ObjType.ToString()))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// AfterSelect maps to the inner tree's focus change, not its selection; SelectionChanged
        /// is forwarded separately.
        /// </summary>
        public event NodeEventHandler AfterSelect
        {
            add { tvObjects.AfterFocusNode += value; }
            remove { tvObjects.AfterFocusNode -= value; }
        }

        public event BeforeFocusNodeEventHandler BeforeSelect
        {
            add { tvObjects.BeforeFocusNode += value; }
            remove { tvObjects.BeforeFocusNode -= value; }
        }

        public event EventHandler SelectionChanged
        {
            add { tvObjects.SelectionChanged += value; }
            remove { tvObjects.SelectionChanged -= value; }
        }

        public event OnTreeviewCheckChanged TreeviewCheckChanged;

        /// <summary>
        /// The mirror of SetNodesCheckState: it copies node checks into the matching filter items
        /// and raises no events.
        /// </summary>
        private void SeItems(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                var objectType = (SqlObjClass)node.Tag;
                var item = filterItems.Items.Where(x => x.ObjType == objectType).FirstOrDefault();
                if (item != null)
                {
                    item.Check = node.Checked;
                }
            }
        }

        /// <summary>
        /// Spaces are removed and the parse ignores case, so "Table Type" is tried as "TableType".
        /// Any text containing "Assemb", such as "Assemblies", maps to Assembly without parsing.
        /// </summary>
        internal bool GetObjClassFromNode(TreeListNode node, out SqlObjClass cls)
        {
            string name = node.GetDisplayText(0).Replace(" ", string.Empty);
            if (name.Contains("Assemb"))
            {
                cls = SqlObjClass.Assembly;
                return true;
            }

            if (!Enum.TryParse(name, true, out cls))
                return false;

            return true;
        }

        /// <summary>
        /// Gives callers direct access to the inner tree; DoImport and DoExport also reach the
        /// group nodes through it.
        /// </summary>
        public TreeList TreeView
        { get { return tvObjects; } }
    }

    /// <summary>
    /// When node select image index is set to -1, don't leave blank space on the left side.
    /// Render selected node the same regardless of its number of indents.
    /// </summary>
    public class CustomTreeList : TreeList
    {
        /// <summary>
        /// The tree builds its layout through this override, so every row uses
        /// CustomTreeListViewInfo.
        /// </summary>
        protected override TreeListViewInfo CreateViewInfo()
        {
            return new CustomTreeListViewInfo(this);
        }
    }

    public class CustomTreeListViewInfo : TreeListViewInfo
    {
        public CustomTreeListViewInfo(CustomTreeList tree)
            : base(tree)
        {
        }

        /// <summary>
        /// When a select image size is set but the node's SelectImageIndex is -1, the base
        /// calculation is skipped. No image slot is reserved, and the text starts at the indent
        /// edge.
        /// </summary>
        protected override void CalcSelectImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            if (Size.Empty != RC.SelectImageSize && -1 == rInfo.Node.SelectImageIndex)
            {
                return;
            }
            base.CalcSelectImageBounds(rInfo, indentBounds);
        }
    }
}
