// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list: a TreeNode with cell values and a three-state check.</summary>
    public class TreeListNode : TreeNode
    {
        #region Fields
        private static int s_nextId;
        private readonly TreeListNodes m_nodes;
        private object[] m_values;
        private CheckState m_checkState;
        #endregion

        public TreeListNode(object[] values)
        {
            Id = s_nextId++;
            m_values = values ?? new object[0];
            Text = m_values.Length > 0 ? Convert.ToString(m_values[0]) : string.Empty;
            m_nodes = new TreeListNodes(base.Nodes);
        }

        #region Properties
        /// <summary>The node's number in its tree, in the order added (renumbered by the tree list's AppendNode).</summary>
        public int Id { get; internal set; }
        public new TreeListNodes Nodes { get { return m_nodes; } }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        public bool HasChildren { get { return base.Nodes.Count > 0; } }
        public int SelectImageIndex { get { return SelectedImageIndex; } set { SelectedImageIndex = value; } }
        public TreeList TreeList { get { return TreeView as TreeList; } }
        public bool Expanded { get { return IsExpanded; } set { if (value) { Expand(); } else { Collapse(); } } }

        /// <summary>Checked, unchecked or (for a partly checked parent) indeterminate.</summary>
        public CheckState CheckState
        {
            get { return m_checkState; }
            set
            {
                m_checkState = value;
                if (base.Checked != (value == CheckState.Checked))
                {
                    TreeList?.SetCheckedSilently(this, value == CheckState.Checked);
                    if (TreeList == null)
                    {
                        base.Checked = value == CheckState.Checked;
                    }
                }
            }
        }

        public new bool Checked
        {
            get { return m_checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }
        #endregion

        #region Methods
        /// <summary>The value in the column (by column or index).</summary>
        public object GetValue(object column)
        {
            int index = column is TreeListColumn c ? c.AbsoluteIndex : column is int i ? i : -1;
            return index >= 0 && index < m_values.Length ? m_values[index] : null;
        }

        public void SetValue(object column, object value)
        {
            int index = column is TreeListColumn c ? c.AbsoluteIndex : column is int i ? i : -1;
            if (index < 0)
            {
                return;
            }
            if (index >= m_values.Length)
            {
                Array.Resize(ref m_values, index + 1);
            }
            m_values[index] = value;
            if (index == 0)
            {
                Text = Convert.ToString(value);
            }
        }

        public string GetDisplayText(object column)
        {
            return Convert.ToString(GetValue(column)) ?? string.Empty;
        }

        /// <summary>Checks this node and all below it.</summary>
        public void CheckAll()
        {
            Checked = true;
            foreach (TreeListNode n in m_nodes)
            {
                n.CheckAll();
            }
        }

        public void UncheckAll()
        {
            Checked = false;
            foreach (TreeListNode n in m_nodes)
            {
                n.UncheckAll();
            }
        }
        #endregion
    }

    /// <summary>The child nodes of a tree list or node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection m_nodes;

        internal TreeListNodes(TreeNodeCollection nodes)
        {
            m_nodes = nodes;
        }

        public int Count { get { return m_nodes.Count; } }
        public TreeListNode this[int index] { get { return (TreeListNode)m_nodes[index]; } }
        public TreeListNode FirstNode { get { return m_nodes.Count > 0 ? (TreeListNode)m_nodes[0] : null; } }

        internal void Add(TreeListNode node)
        {
            m_nodes.Add(node);
        }

        public void Clear()
        {
            m_nodes.Clear();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return m_nodes.Cast<TreeListNode>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Walks all nodes of a tree list.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList m_tree;

        internal TreeListNodesIterator(TreeList tree)
        {
            m_tree = tree;
        }

        /// <summary>Every node, depth first.</summary>
        public IEnumerable<TreeListNode> All { get { return m_tree.GetNodeList(); } }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column of a tree list; column 0 is the node text.</summary>
    public class TreeListColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int AbsoluteIndex { get; internal set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    /// <summary>What a tree list column lets the user do (stored).</summary>
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>The columns of a tree list.</summary>
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public TreeListColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName || c.Name == fieldName); } }

        public TreeListColumn Add()
        {
            var c = new TreeListColumn();
            Add(c);
            return c;
        }

        public TreeListColumn AddField(string fieldName)
        {
            var c = new TreeListColumn { FieldName = fieldName, Name = fieldName, Caption = fieldName };
            Add(c);
            return c;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns)
            {
                Add(c);
            }
        }

        /// <summary>Adds the column at the index; a column the tree list holds already is not added twice.</summary>
        protected override void InsertItem(int index, TreeListColumn item)
        {
            if (Contains(item))
            {
                return;
            }
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++)
            {
                this[i].AbsoluteIndex = i;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>Sizes the tree list uses.</summary>
    public class ResourceCache
    {
        public Size SelectImageSize { get; set; }
    }

    /// <summary>Layout of one node row.</summary>
    public class RowInfo
    {
        public TreeListNode Node { get; internal set; }
    }

    /// <summary>Layout of a tree list (the TreeView lays itself out; kept for derived classes).</summary>
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList tree)
        {
            TreeList = tree;
        }

        public TreeList TreeList { get; private set; }
        public ResourceCache RC { get; } = new ResourceCache();

        protected virtual void CalcSelectImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid }

    #region Event args
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeFocusNodeEventArgs : EventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
            CanFocus = true;
        }

        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
        public bool CanFocus { get; set; }
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state)
            : base(node)
        {
            PrevState = prevState;
            State = state;
            CanCheck = true;
        }

        public CheckState PrevState { get; private set; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; }
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, AppearanceObject appearance)
            : base(node)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CheckObjectInfoArgs
    {
        public ObjectState State { get; set; }
    }

    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(TreeListNode node)
            : base(node)
        {
        }

        public CheckObjectInfoArgs Info { get; } = new CheckObjectInfoArgs();
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);
    #endregion

    #region Options
    public class TreeListOptionsView
    {
        public bool ShowCheckBoxes { get; set; }
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public LineStyle TreeLineStyle { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }
    #endregion

    /// <summary>
    /// A tree of nodes with cell values over a TreeView; check boxes follow OptionsView.ShowCheckBoxes and,
    /// with AllowRecursiveNodeChecking, checking a node checks its children and updates its parents.
    /// </summary>
    public class TreeList : TreeView, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        #region Fields
        private readonly TreeListNodes m_nodes;
        private readonly TreeListColumnCollection m_columns = new TreeListColumnCollection();
        private readonly TreeListOptionsView m_optionsView = new TreeListOptionsView();
        private bool m_silent;
        private TreeListNode m_focused;
        private int m_nextId;
        #endregion

        public TreeList()
        {
            m_nodes = new TreeListNodes(base.Nodes);
            HideSelection = false;
            CreateViewInfo();
        }

        #region Properties
        public new TreeListNodes Nodes { get { return m_nodes; } }
        public TreeListColumnCollection Columns { get { return m_columns; } }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object SelectImageList { get { return ImageList; } set { ImageList = (value as ImageCollection)?.ImageList ?? value as ImageList; } }
        public int TreeLevelWidth { get { return Indent; } set { Indent = Math.Max(value, 1); } }
        public TreeListNodesIterator NodesIterator { get { return new TreeListNodesIterator(this); } }

        public TreeListOptionsView OptionsView
        {
            get
            {
                CheckBoxes = m_optionsView.ShowCheckBoxes;
                return m_optionsView;
            }
        }

        /// <summary>The focused node; as in the suite, the first node while none has been focused.</summary>
        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode ?? (base.Nodes.Count > 0 ? base.Nodes[0] as TreeListNode : null); }
            set { SelectedNode = value; }
        }
        #endregion

        #region Events
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event EventHandler SelectionChanged;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        #endregion

        #region Methods
        /// <summary>Adds a node with the values (first one shown) under the parent, or at the root.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            CheckBoxes = m_optionsView.ShowCheckBoxes;
            var node = new TreeListNode(nodeData as object[] ?? new[] { nodeData });
            // As in the suite, Ids count the nodes of this tree and start again at 0 once it is cleared.
            if (base.Nodes.Count == 0)
            {
                m_nextId = 0;
            }
            node.Id = m_nextId++;
            (parentNode == null ? m_nodes : parentNode.Nodes).Add(node);
            return node;
        }

        /// <summary>Adds a node under the node of that Id (-1: at the root).</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNode(n => n.Id == parentNodeId));
        }

        /// <summary>Adds a node under the node of that Id with its image indexes.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode node = AppendNode(nodeData, parentNodeId);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.Tag = tag;
            return node;
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        /// <summary>Every node, depth first.</summary>
        public List<TreeListNode> GetNodeList()
        {
            var list = new List<TreeListNode>();
            Collect(m_nodes, list);
            return list;
        }

        public List<TreeListNode> GetAllCheckedNodes()
        {
            return GetNodeList().FindAll(n => n.Checked);
        }

        public TreeListNode FindNode(Predicate<TreeListNode> match)
        {
            return GetNodeList().Find(match);
        }

        public List<TreeListNode> FindNodes(Predicate<TreeListNode> match)
        {
            return GetNodeList().FindAll(match);
        }

        public void SelectNode(TreeListNode node)
        {
            SelectedNode = node;
        }

        /// <summary>Sets a node's check state, optionally its children too, and updates its parents.</summary>
        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            node.CheckState = state;
            if (recursive)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    SetNodeCheckState(child, state, true);
                }
            }
            UpdateParents(node);
        }

        public void SetNodeCheckState(TreeListNode node, CheckState state)
        {
            SetNodeCheckState(node, state, false);
        }

        /// <summary>Makes the view info (kept for derived tree lists).</summary>
        protected virtual TreeListViewInfo CreateViewInfo()
        {
            return new TreeListViewInfo(this);
        }

        internal void SetCheckedSilently(TreeListNode node, bool value)
        {
            m_silent = true;
            try
            {
                ((TreeNode)node).Checked = value;
            }
            finally
            {
                m_silent = false;
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (m_silent || !(e.Node is TreeListNode node))
            {
                return;
            }
            var args = new CheckNodeEventArgs(node, node.CheckState, node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
            BeforeCheckNode?.Invoke(this, args);
            e.Cancel = !args.CanCheck;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (m_silent || !(e.Node is TreeListNode node))
            {
                return;
            }
            node.CheckState = ((TreeNode)node).Checked ? CheckState.Checked : CheckState.Unchecked;
            if (OptionsBehavior.AllowRecursiveNodeChecking)
            {
                SetNodeCheckState(node, node.CheckState, true);
            }
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            var args = new BeforeFocusNodeEventArgs(m_focused, e.Node as TreeListNode);
            BeforeFocusNode?.Invoke(this, args);
            e.Cancel = !args.CanFocus;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            m_focused = e.Node as TreeListNode;
            AfterFocusNode?.Invoke(this, new NodeEventArgs(m_focused));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateParents(TreeListNode node)
        {
            if (!OptionsBehavior.AllowRecursiveNodeChecking)
            {
                return;
            }
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode)
            {
                bool all = p.Nodes.All(n => n.CheckState == CheckState.Checked);
                bool none = p.Nodes.All(n => n.CheckState == CheckState.Unchecked);
                p.CheckState = all ? CheckState.Checked : none ? CheckState.Unchecked : CheckState.Indeterminate;
            }
        }

        private static void Collect(TreeListNodes nodes, List<TreeListNode> list)
        {
            foreach (TreeListNode n in nodes)
            {
                list.Add(n);
                Collect(n.Nodes, list);
            }
        }
        #endregion
    }
}
