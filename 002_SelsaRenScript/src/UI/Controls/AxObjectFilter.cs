/*
 * Shows SQL object types as check boxes in a tree under an "All objects" root, either in one of
 * two folder layouts or flat, so the user can pick which types take part. SetupTree rebuilds the
 * tree for the current groupingState; on a first build it takes leaf check states from
 * ScriptProject.Instance.FilteredTypes, and otherwise it carries them over by display text. Each
 * leaf keeps its SqlObjClass in Tag. A leaf whose type is not in FilteredTypes is grayed and
 * cannot be focused or checked, and the group helpers either skip it or force it unchecked.
 * Recursive checking is off: checking a group is pushed down to its leaves in AfterCheckNode, and
 * each group's own box is recomputed from its leaves whenever it is drawn. User check changes, an
 * import and a clear that changed something all raise ChangeData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.UI.Controls.Script;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace SelsaRen.Script.UI.Controls
{
    internal partial class AxObjectFilter : XtraUserControl
    {
        private string exportPath = Constants.DefaultPath;
        /// <summary>
        /// Reset to empty by ClearFilter whenever a clear actually changed something.
        /// </summary>
        private string filterButtonArgs = string.Empty;
        private const string COLUMN_NAME1 = "Category";
        private const string COLUMN_NAME2 = "Version";
        private const string COLUMN_TYPE = "ObjType";
        /// <summary>
        /// Holds the layout that SetupTree builds. It starts at 0, which is Default (the same value
        /// as GroupByType); that matches OnLoad pressing btnType.
        /// </summary>
        private GroupByObjects groupingState;
        private ObjectFilterItemCollection objectTypes = new ObjectFilterItemCollection();

        /// <summary>
        /// Values are Default = 0, GroupByType = 0 (an alias of Default, so a switch can only name
        /// one of the two), GroupByObject = 1 and GroupByNothing = 2.
        /// </summary>
        internal enum GroupByObjects
        {
            Default,
            GroupByType = Default,
            GroupByObject,
            GroupByNothing
        }

		public AxObjectFilter()
		{
			InitializeComponent();
			SetIcons();
		    // Objects returns tvObjects, so all five handlers are attached to the same TreeList
		    // that the rest of the class reads.
		    Objects.TreeView.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(tree_CustomDrawNodeCheckBox);
            Objects.TreeView.BeforeCheckNode += new CheckNodeEventHandler(tree_BeforeCheckNode);
            Objects.TreeView.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(tree_CustomDrawNodeCell);
            Objects.TreeView.BeforeFocusNode += new BeforeFocusNodeEventHandler(tree_BeforeFocusNode);
            Objects.TreeView.AfterCheckNode += new NodeEventHandler(tree_AfterCheckNode);
            // With recursive checking off, the control does not link parent and child boxes
            // itself. tree_AfterCheckNode pushes a group's state down, and
            // tree_CustomDrawNodeCheckBox pulls it back up from the leaves.
            tvObjects.TreeView.OptionsBehavior.AllowRecursiveNodeChecking = false;
        }

        /// <summary>
        /// Raised through OnChangeData after any user check change, an import, or a clear that
        /// changed something. Rebuilding or restoring the tree in SetupTree does not raise it.
        /// </summary>
        public event EventHandler ChangeData;

        public axTreeView Objects
        {
            get { return tvObjects; }
        }

        public ObjectFilterItemCollection ObjectTypes
        {
            get { return objectTypes; }
        }

        /// <summary>
        /// Runs a first-build SetupTree, so leaf checks come from FilteredTypes and not from what
        /// was checked before.
        /// </summary>
        public void FillGrid()
        {
            SetupTree(true);
        }

        /// <summary>
        /// Only leaves are touched, since only they carry a SqlObjClass in Tag; group nodes get
        /// their look from the draw handler. Each leaf is checked exactly when its flag is set in
        /// nodesFilterStates, so a type missing from the mask is unchecked, not left as it was.
        /// </summary>
        public void InitTvObjectsNodes(SqlObjClass nodesFilterStates)
        {
            var nodesCollection =
                tvObjects.TreeView.GetNodeList().FindAll(node => !node.HasChildren).ToArray().GetEnumerator();
            bool state = false;
            while (nodesCollection.MoveNext())
            {
                var node = nodesCollection.Current as TreeListNode;
                var currentState = (SqlObjClass) node.Tag;
                // HasFlag tests every bit of the leaf's value. For example, a mask holding Table
                // and View checks the Table and View leaves and unchecks all the others.
                state = nodesFilterStates.HasFlag(currentState);
                node.Checked = state;
            }
        }

        public void LoadLayout()
        {
        }

        public void RefreshGrid()
        {
        }

        public void RefreshObjectFilter()
        {
            // SetupTree ends with this same call.
            tvObjects.Refresh();
        }

        public void SaveLayout()
        {
        }

        /// <summary>
        /// Gets the value indicating whether the object type is checked in the TreeList
        /// </summary>
        /// <param name="objectType">Object type name</param>
        /// <returns>True if the object type is checked in the TreeList, false if not</returns>
        public bool IsInTreeList(string objectType)
        {
            // Column 0 holds the display text that TreeAddObjectType writes for each leaf.
            var index = 0;
            var columnDep = tvObjects.TreeView.Columns[index];
            // Turns a few compact type names into the leaf's display text. Any other name is
            // compared unchanged, so it must already equal the leaf text, including case.
            switch (objectType)
            {
                case "FulltextCatalogs":
                    objectType = "Fulltext catalogs";
                    break;
                case "DDLTriggers":
                    objectType = "DDL triggers";
                    break;
                case "XmlSchemaCollections":
                    objectType = "XML schema collections";
                    break;
                case "DataTypes":
                    objectType = "Data types";
                    break;
                case "MessageTypes":
                    objectType = "Message types";
                    break;
            }
            // The compare is exact and case-sensitive. A group node's text ("Common", "General",
            // ...) is checked too, but it matches only if objectType equals that text.
            return tvObjects.TreeView.GetAllCheckedNodes()
                .Exists(n => n.GetValue(columnDep).ToString()
                    .Equals(objectType));
        }

        /// <summary>
        /// Rebuilds the object type tree using the current grouping
        /// </summary>
        public void SetupTree(bool init = false)
        {
            // The focused node's Tag is kept so the same type can be focused again after the nodes
            // are rebuilt. A focused group node has a null or string Tag, and it is not restored.
            object selObject = null;

            // Must run before Nodes.Clear below, since the display texts of the checked leaves are
            // all that survives the rebuild.
            var checkedNodes = SaveCheckedObject();
            if (tvObjects.TreeView.FocusedNode != null)
            {
                selObject = tvObjects.TreeView.FocusedNode.Tag;
            }

            try
            {
                tvObjects.TreeView.SuspendLayout();
                tvObjects.TreeView.BeginUpdate();
                tvObjects.TreeView.Nodes.Clear();
                tvObjects.TreeView.BeginUnboundLoad();

                // There is always exactly one level-0 node, and GetRootNode and ClearFilter depend
                // on that. Its Tag is a string, so the SqlObjClass casts on leaves must never
                // reach it; every grouping gives it children, so it is never treated as a leaf.
                var tn = tvObjects.TreeView.AppendNode(new object[] {"All objects"}, null);
                tn.ImageIndex = tn.SelectImageIndex = -1;
                tn.Tag = "All objects";
                // All three builders add the same 29 types, so leaf display texts, and with them
                // saved checks, carry over between groupings.
                switch (groupingState)
                {
                    case GroupByObjects.Default:
                        AddNodesGroupedByType(tn);
                        break;
                    case GroupByObjects.GroupByObject:
                        AddNodesGroupedByObject(tn);
                        break;
                    case GroupByObjects.GroupByNothing:
                        AddNodesWithoutGrouping(tn);
                        break;
                }

            }
            finally
            {
                tvObjects.TreeView.EndUpdate();
                tvObjects.TreeView.EndUnboundLoad();
                // Opens only the root; the builders have already expanded their own folders.
                tvObjects.TreeView.Nodes.FirstNode.Expand();
                tvObjects.TreeView.ResumeLayout();
            }

            if (selObject is SqlObjClass)
            {
                var node = FindNode(tvObjects.TreeView.Nodes, (SqlObjClass) selObject);
                if (node != null)
                {
                    tvObjects.TreeView.SelectNode(node);
                }
            }

            // Switching the grouping keeps the user's current checks, while a first build (OnLoad,
            // FillGrid, ClearFilter) resets them to FilteredTypes.
            if (!init)
            {
                RestoreCheckedObject(checkedNodes);
            }
            else
            {
                InitTvObjectsNodes(ScriptProject.Instance.FilteredTypes);
            }

            tvObjects.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer there is no project to read FilteredTypes from, so the tree is left
            // empty.
            if (DesignMode) return;

            // btnType shares GroupIndex 0 with the other two grouping buttons, so pressing it
            // marks the default layout as the active one.
            btnType.Checked = true;

            tvObjects.TreeView.SelectImageList = ImageHelper.Instance.ImageList16;
            SetupTree(true);
        }

        /// <summary>
        /// Depth-first search that returns the first node whose Tag equals objClass as a boxed
        /// enum, or null. A node whose Tag is not a SqlObjClass is skipped but its children are
        /// still searched.
        /// </summary>
        private static TreeListNode FindNode(TreeListNodes nodes, SqlObjClass objClass)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Tag is SqlObjClass && objClass.Equals(node.Tag))
                {
                    return node;
                }

                var child = FindNode(node.Nodes, objClass);
                if (child != null)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Group nodes by object
        /// </summary>
        /// <param name="rootNode"></param>
        private void AddNodesGroupedByObject(TreeListNode rootNode)
        {
            // Five folders holding 3, 11, 4, 7 and 4 types (29 in all). Each folder is expanded so
            // its leaves show at once.
            var tn = tvObjects.TreeView.AppendNode(new object[] {"General"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.Synonym);
            TreeAddObjectType(tn, SqlObjClass.Table);
            TreeAddObjectType(tn, SqlObjClass.View);
            tn.ExpandAll();

            tn = tvObjects.TreeView.AppendNode(new object[] {"Programmability"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.Assembly);
            TreeAddObjectType(tn, SqlObjClass.Type);
            TreeAddObjectType(tn, SqlObjClass.DDLTrigger);
            TreeAddObjectType(tn, SqlObjClass.Default);
            TreeAddObjectType(tn, SqlObjClass.Function);
            TreeAddObjectType(tn, SqlObjClass.Proc);
            TreeAddObjectType(tn, SqlObjClass.Rule);
            TreeAddObjectType(tn, SqlObjClass.SearchPropertyList);
            TreeAddObjectType(tn, SqlObjClass.Sequence);
            TreeAddObjectType(tn, SqlObjClass.Trigger);
            TreeAddObjectType(tn, SqlObjClass.XmlSchemaCollection);
            tn.ExpandAll();

            tn = tvObjects.TreeView.AppendNode(new object[] {"Security"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.AsymmetricKey);
            TreeAddObjectType(tn, SqlObjClass.Role);
            TreeAddObjectType(tn, SqlObjClass.Schema);
            TreeAddObjectType(tn, SqlObjClass.User);
            tn.ExpandAll();

            tn = tvObjects.TreeView.AppendNode(new object[] {"Service broker"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.Contract);
            TreeAddObjectType(tn, SqlObjClass.EventNotification);
            TreeAddObjectType(tn, SqlObjClass.MessageType);
            TreeAddObjectType(tn, SqlObjClass.Queue);
            TreeAddObjectType(tn, SqlObjClass.RemoteServiceBinding);
            TreeAddObjectType(tn, SqlObjClass.Route);
            TreeAddObjectType(tn, SqlObjClass.Service);
            tn.ExpandAll();

            tn = tvObjects.TreeView.AppendNode(new object[] {"Storage"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.FullTextCatalog);
            TreeAddObjectType(tn, SqlObjClass.FullTextStopList);
            TreeAddObjectType(tn, SqlObjClass.PartitionFunction);
            TreeAddObjectType(tn, SqlObjClass.PartitionScheme);
            tn.ExpandAll();
        }

        private void AddNodesGroupedByType(TreeListNode rootNode)
        {
            // Two folders: 11 common types and the remaining 18.
            var tn = tvObjects.TreeView.AppendNode(new object[] {"Common"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.Type);
            TreeAddObjectType(tn, SqlObjClass.Default);
            TreeAddObjectType(tn, SqlObjClass.FullTextCatalog);
            TreeAddObjectType(tn, SqlObjClass.Function);
            TreeAddObjectType(tn, SqlObjClass.Proc);
            TreeAddObjectType(tn, SqlObjClass.Role);
            TreeAddObjectType(tn, SqlObjClass.Rule);
            TreeAddObjectType(tn, SqlObjClass.Table);
            TreeAddObjectType(tn, SqlObjClass.Trigger);
            TreeAddObjectType(tn, SqlObjClass.User);
            TreeAddObjectType(tn, SqlObjClass.View);
            tn.ExpandAll();

            tn = tvObjects.TreeView.AppendNode(new object[] {"Other"}, rootNode);
            tn.ImageIndex = tn.SelectImageIndex = 64; // folder icon
            TreeAddObjectType(tn, SqlObjClass.Assembly);
            TreeAddObjectType(tn, SqlObjClass.Contract);
            TreeAddObjectType(tn, SqlObjClass.AsymmetricKey);
            TreeAddObjectType(tn, SqlObjClass.DDLTrigger);
            TreeAddObjectType(tn, SqlObjClass.EventNotification);
            TreeAddObjectType(tn, SqlObjClass.FullTextStopList);
            TreeAddObjectType(tn, SqlObjClass.MessageType);
            TreeAddObjectType(tn, SqlObjClass.PartitionFunction);
            TreeAddObjectType(tn, SqlObjClass.PartitionScheme);
            TreeAddObjectType(tn, SqlObjClass.Queue);
            TreeAddObjectType(tn, SqlObjClass.RemoteServiceBinding);
            TreeAddObjectType(tn, SqlObjClass.Route);
            TreeAddObjectType(tn, SqlObjClass.Schema);
            TreeAddObjectType(tn, SqlObjClass.SearchPropertyList);
            TreeAddObjectType(tn, SqlObjClass.Sequence);
            TreeAddObjectType(tn, SqlObjClass.Service);
            TreeAddObjectType(tn, SqlObjClass.Synonym);
            TreeAddObjectType(tn, SqlObjClass.XmlSchemaCollection);
            tn.ExpandAll();
        }

        /// <summary>
        /// The types are added directly under the root, so in this layout the only group node is
        /// "All objects".
        /// </summary>
        private void AddNodesWithoutGrouping(TreeListNode tn)
        {
            TreeAddObjectType(tn, SqlObjClass.Assembly);
            TreeAddObjectType(tn, SqlObjClass.AsymmetricKey);
            TreeAddObjectType(tn, SqlObjClass.Contract);
            TreeAddObjectType(tn, SqlObjClass.Type);
            TreeAddObjectType(tn, SqlObjClass.DDLTrigger);
            TreeAddObjectType(tn, SqlObjClass.Default);
            TreeAddObjectType(tn, SqlObjClass.EventNotification);
            TreeAddObjectType(tn, SqlObjClass.FullTextCatalog);
            TreeAddObjectType(tn, SqlObjClass.FullTextStopList);
            TreeAddObjectType(tn, SqlObjClass.Function);
            TreeAddObjectType(tn, SqlObjClass.MessageType);
            TreeAddObjectType(tn, SqlObjClass.PartitionFunction);
            TreeAddObjectType(tn, SqlObjClass.PartitionScheme);
            TreeAddObjectType(tn, SqlObjClass.Proc);
            TreeAddObjectType(tn, SqlObjClass.Queue);
            TreeAddObjectType(tn, SqlObjClass.RemoteServiceBinding);
            TreeAddObjectType(tn, SqlObjClass.Role);
            TreeAddObjectType(tn, SqlObjClass.Route);
            TreeAddObjectType(tn, SqlObjClass.Rule);
            TreeAddObjectType(tn, SqlObjClass.Schema);
            TreeAddObjectType(tn, SqlObjClass.SearchPropertyList);
            TreeAddObjectType(tn, SqlObjClass.Sequence);
            TreeAddObjectType(tn, SqlObjClass.Service);
            TreeAddObjectType(tn, SqlObjClass.Synonym);
            TreeAddObjectType(tn, SqlObjClass.Table);
            TreeAddObjectType(tn, SqlObjClass.Trigger);
            TreeAddObjectType(tn, SqlObjClass.User);
            TreeAddObjectType(tn, SqlObjClass.View);
            TreeAddObjectType(tn, SqlObjClass.XmlSchemaCollection);
            tn.ExpandAll();
        }

        /// <summary>
        /// Gets the value indicating whether all the node's child nodes are checked or not
        /// </summary>
        /// <param name="node">Current Node</param>
        /// <param name="state">State: True or False</param>
        /// <returns></returns>
        private bool AreAllNodesChecked(TreeListNode node, bool state)
        {
            // A leaf that is not enabled always counts as matching, so it never makes a group look
            // partly checked. For example, a group with one checked enabled leaf and one unchecked
            // disabled leaf gives true for state = true.
            bool rezBool = true;

            if (!node.HasChildren && !IsEnabled(node))
            {
                return true;
            }

            if (!node.HasChildren)
            {
                return (node.Checked == state);
            }

            // Stops at the first enabled leaf that does not match. Sub-groups are checked
            // recursively under the same rule.
            foreach (TreeListNode child in node.Nodes)
            {
                if (child.HasChildren)
                {
                    rezBool = rezBool && AreAllNodesChecked(child, state);
                }
                else
                {
                    if (IsEnabled(child))
                    {
                        rezBool = rezBool && (child.Checked == state);
                    }
                }

                if (!rezBool)
                {
                    return false;
                }
            }
            return rezBool;
        }

        // Determine whether the current node should be disabled
        private bool AreAllNodesDisabled(TreeListNode node)
        {
            // True only when every leaf below node has a type missing from FilteredTypes.
            // tree_BeforeCheckNode uses it so that a group with nothing checkable cannot be
            // checked.
            bool rezBool = true;

            if (!node.HasChildren)
            {
                return !IsEnabled(node);
            }

            foreach (TreeListNode child in node.Nodes)
            {
                if (child.HasChildren)
                {
                    rezBool = rezBool && AreAllNodesDisabled(child);
                }
                else
                {
                    rezBool = rezBool && !IsEnabled(child);
                }

                if (!rezBool)
                {
                    return false;
                }
            }

            return rezBool;
        }

        /// <summary>
        /// Each grouping button only sets the state and rebuilds; SetupTree keeps the checks by
        /// display text.
        /// </summary>
        private void btnCategory_Click(object sender, EventArgs e)
        {
            groupingState = GroupByObjects.GroupByObject;
            SetupTree();
        }

        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }

        private void btnFlat_Click(object sender, EventArgs e)
        {
            groupingState = GroupByObjects.GroupByNothing;
            SetupTree();
        }

        private void btnOpenFilter_Click(object sender, EventArgs e)
        {
            // Reading and writing the filter file is left entirely to the tree control.
            tvObjects.DoImport();
        }

        private void btnSaveFilter_Click(object sender, EventArgs e)
        {
            tvObjects.DoExport();
        }

        private void btnType_Click(object sender, EventArgs e)
        {
            groupingState = GroupByObjects.Default;
            SetupTree();
        }

        /// <summary>
        /// Checks all the node's child nodes
        /// </summary>
        /// <param name="node">Current node</param>
        /// <param name="state">True or False</param>
        private void CheckAllChildNodes(TreeListNode node, bool state)
        {
            // Only leaves change state; group boxes follow their leaves when drawn. A disabled
            // leaf is set to unchecked whatever state is, so checking a group never checks a type
            // that is not in FilteredTypes.
            if (node.HasChildren)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    CheckAllChildNodes(child, state);
                }
            }
            else
            {
                if (IsEnabled(node))
                {
                    node.Checked = state;
                }
                else
                {
                    node.Checked = false;
                }
            }
        }

        /// <summary>
        /// Clear the current object and results filter and show everything
        /// </summary>
        private void ClearFilter()
        {
            // Clear result filters  
            var parent = ParentForm.Controls[0].Controls[0].Controls[0] as AxStructure;
            // Set whenever either step below changes something, so an already-clear filter causes
            // no rebuild and no ChangeData.
            bool doRefresh = false;
            if (parent == null)
                return;

            // Remove all the existing filters
            if (!parent.Filters.Empty())
            {
                parent.ClearFilters();
                doRefresh = true;
            }

            // Reset checked nodes
            if (AreAllNodesChecked(GetRootNode(tvObjects.TreeView), true) == false)
            {
                // only if there's any unchecked nodes
                TreeListNode root = GetRootNode(tvObjects.TreeView);
                CheckAllChildNodes(root, true);
                doRefresh = true;
            }

            // refresh UI
            if (doRefresh)
            {
                filterButtonArgs = string.Empty;
                // FillGrid rebuilds with leaf checks taken from FilteredTypes. That is the same
                // result CheckAllChildNodes gave: enabled leaves checked, disabled ones unchecked.
                FillGrid();
                OnChangeData();
            }
        }

        /// <summary>
        /// Returns number of currently checked nodes
        /// </summary>
        /// <param name="node">Current node</param>
        /// <returns>Number of currently checked nodes</returns>
        private int CountChecked(TreeListNode node)
        {
            // Counts checked leaves only; a group node's own box is never counted. For example, a
            // folder with 2 of its 3 leaves checked returns 2.
            int count = 0;

            // if it has child nodes call CountChecked() recursively            
            if (node.HasChildren)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    count += CountChecked(child);
                }
                return count;
            }
                // if not check it's state and if node is checked return 1
            else
            {
                if (node.Checked)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        // Determine the node's check state
        private CheckState GetGroupNodeCheckState(TreeListNode node)
        {
            // The all-unchecked test runs first. A group whose leaves are all disabled passes both
            // tests, because disabled leaves always count as matching, so it shows Unchecked.
            if (AreAllNodesChecked(node, false))
            {
                return CheckState.Unchecked;
            }
            else if (AreAllNodesChecked(node, true))
            {
                return CheckState.Checked;
            }
            else
            {
                return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Gets the tree list's root node
        /// </summary>
        /// <param name="tree">TreeList object</param>
        /// <returns>Root node</returns>
        private TreeListNode GetRootNode(TreeList tree)
        {
            // SetupTree puts a single node at level 0 ("All objects"), so this returns that node.
            // It returns null only when the tree has no nodes.
            foreach (TreeListNode child in tree.Nodes)
            {
                if (child.Level == 0)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Imports an object filter settings from a file
        /// </summary>
        /// <param name="fileName">File path</param>
        private void ImportObjectTypes(string fileName)
        {
            // The import fills ObjectTypes only. The tree is not rebuilt, but ChangeData is raised
            // so listeners can re-read the collection.
            ObjectTypes.Import(fileName);
            OnChangeData();
        }

        private bool IsEnabled(TreeListNode node)
        {
            // Expects a leaf: only leaves hold a SqlObjClass in Tag, and every caller passes
            // leaves only.
            return ScriptProject.Instance.FilteredTypes.HasFlag((SqlObjClass) node.Tag);
        }

        /// <summary>
        /// Returns TRUE if the given object type node is in the saved checked nodes collection
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="nodes"></param>
        private bool IsInList(string objType, List<string> nodes)
        {	
            return nodes.Contains(objType);
        }

        private void OnChangeData()
        {
            if (ChangeData != null)
            {
                ChangeData(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Matches each leaf's column-0 text against the list saved by SaveCheckedObject. A leaf
        /// that is not in the list is explicitly unchecked, so checks from before the rebuild do
        /// not linger.
        /// </summary>
        private void RestoreCheckedObject(List<string> checkedNodes)
        {
            var column = tvObjects.TreeView.Columns[0];
            string val = string.Empty;
    	
            foreach (TreeListNode node in tvObjects.TreeView.GetNodeList())
            {
                if (node.GetValue(column) != null && (!node.HasChildren))
                {
                    val = node.GetValue(column).ToString();
                    if (IsInList(val, checkedNodes) == true)
                    {							
                        tvObjects.TreeView.SetNodeCheckState(node, CheckState.Checked);
                    }
                    else
                    {
                        tvObjects.TreeView.SetNodeCheckState(node, CheckState.Unchecked);
                    }
                }
            }
        }

        /// <summary>
        /// Group nodes are left out because their state is derived from their leaves when they are
        /// drawn.
        /// </summary>
        private List<string> SaveCheckedObject()
        {
            var nodesCollection = tvObjects.TreeView.GetAllCheckedNodes();
            var checkedNodes = new List<string>();
            var column1 = tvObjects.TreeView.Columns[0];

            foreach (TreeListNode node in nodesCollection)
            {
                if (node.HasChildren == false)
                {
                    checkedNodes.Add(node.GetDisplayText(column1));                    
                }
            }
            return checkedNodes;
        }

        private void SetIcons()
        {
            btnClearFilter.ImageOptions.Image = ((Icons.EraserTool)).Small();
            btnOpenFilter.ImageOptions.Image = ((Icons.FolderOpen)).Small();
            // The save icon gets an "add" overlay in its bottom-right corner.
            btnSaveFilter.ImageOptions.Image = (Icons.Save).Small(Overlays.Add, OverlayDock.BottomRight);
        }

        /// <summary>
        /// Check or uncheck all the parent's child nodes when parent node is checked or unchecked
        /// </summary>        
        private void tree_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Needed because recursive checking is off; without this, checking a group would only
            // change the group's own box. ChangeData is raised exactly once in both cases.
            if (e.Node.HasChildren)
            {
                CheckAllChildNodes(e.Node, e.Node.Checked);
                OnChangeData();
                return;
            }
            OnChangeData();
        }

        // Disable nodes if necessary
        private void tree_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // A group can always be unchecked, but it can be checked only if at least one leaf
            // below it is enabled.
            if (e.Node.HasChildren)
            {
                // check whether a group node should be disabled and disable it if necessary

                if (e.State == CheckState.Checked && AreAllNodesDisabled(e.Node))
                    e.CanCheck = false;
            }
            else
            {
                // check whether the child node should be disabled, and disable it if necessary
                var objClass = (SqlObjClass) e.Node.Tag;

                // A disabled leaf's state cannot be changed in either direction by the user.
                if (!ScriptProject.Instance.FilteredTypes.HasFlag(objClass))
                    e.CanCheck = false; 
            }
        }

        //Disable the focus in the node if necessary
        private void tree_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // Group nodes can always take focus; only disabled leaves refuse it.
            if (!e.Node.HasChildren)
            {
                // determine whether the child node should be disabled, and disable it if necessary
                var objClass = (SqlObjClass)e.Node.Tag;

                if (!ScriptProject.Instance.FilteredTypes.HasFlag(objClass))
                    e.CanFocus = false;
            }
        }

        // Change the font color for disabled nodes
        private void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if ((e == null) || (e.Node == null))
                return;

            if (!e.Node.HasChildren)
            {
                // Guards the cast below.
                if (e.Node.Tag == null) 
                    return;

                var objClass = (SqlObjClass)e.Node.Tag;
                if (!ScriptProject.Instance.FilteredTypes.HasFlag(objClass))
                    e.Appearance.ForeColor = Color.LightGray;
            }
        }

        // Change the node's check state depending on the child nodes check state
        private void tree_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            if ((e == null) || (e.Node == null))
                return;

            if (e.Node.HasChildren)
            {
                // Because recursive checking is off, this is where a group box follows its leaves.
                // It is recomputed on each draw and set only when it differs from the current
                // state.
                CheckState newState = GetGroupNodeCheckState(e.Node);

                if (e.Node.CheckState != newState)
                    e.Node.CheckState = newState;
            }
            else
            {
                if (e.Node.Tag == null) 
                    return;

                var objClass = (SqlObjClass)e.Node.Tag;

                // Disabled leaves are drawn with a disabled box, in line with BeforeCheckNode
                // refusing to change them.
                if ((!ScriptProject.Instance.FilteredTypes.HasFlag(objClass)) && (e.Info != null))
                    e.Info.State = ObjectState.Disabled;
            }
        }

        private void TreeAddObjectType(TreeListNode tn, SqlObjClass cls)
        {
            var icon = GridViewHelper.GetTypeIcon(cls);
            // The text shown is the plural of the type's data-type name, and column 0 text is what
            // saving, restoring and IsInTreeList compare on. Tag = cls is what every handler casts
            // back to SqlObjClass.
            tvObjects.TreeView.AppendNode(new object[] { MainForm.Instance.AxStructure.Plural(cls.ConvertSqlToDataType()) }, tn.Id, icon, icon, icon).Tag = cls;
        }

        /// <summary>
        /// The type and the new state are not used; listeners only learn that something changed.
        /// </summary>
        private void tvObjects_TreeviewCheckChanged(SqlObjClass obj, bool check)
        {
            OnChangeData();
        }
    }
}
