// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Navigation
{
    #region Enums
    public enum AnimationType { Default, Office2016, Simple, None }
    public enum ElementStyle { Group, Item }
    public enum ScrollBarMode { Default, Auto, Touch, Hidden }
    #endregion

    /// <summary>What every navigation page is.</summary>
    public interface INavigationPageBase
    {
        string Caption { get; set; }
    }

    /// <summary>A page of a navigation frame or tab pane.</summary>
    public class NavigationPageBase : Panel, INavigationPageBase
    {
        private bool m_pageVisible = true;

        public NavigationPageBase()
        {
            Dock = DockStyle.Fill;
        }

        public string Caption { get { return Text; } set { Text = value; } }
        public System.Windows.Forms.Padding BackgroundPadding { get; set; }

        /// <summary>Whether the page can be chosen (its tab shows).</summary>
        public bool PageVisible
        {
            get { return m_pageVisible; }
            set { m_pageVisible = value; (Parent as NavigationFrame)?.UpdatePages(); }
        }
    }

    /// <summary>A page of a navigation frame.</summary>
    public class NavigationPage : NavigationPageBase
    {
    }

    /// <summary>A page of a tab pane.</summary>
    public class TabNavigationPage : NavigationPageBase
    {
    }

    /// <summary>Pages of a frame; AddRange also parents them.</summary>
    public class NavigationPageCollection : Collection<NavigationPageBase>
    {
        private readonly NavigationFrame m_owner;

        internal NavigationPageCollection(NavigationFrame owner)
        {
            m_owner = owner;
        }

        public void AddRange(NavigationPageBase[] pages)
        {
            foreach (NavigationPageBase p in pages)
            {
                Add(p);
            }
        }

        protected override void InsertItem(int index, NavigationPageBase item)
        {
            if (Contains(item))
            {
                return;
            }
            base.InsertItem(index, item);
            if (item.Parent != m_owner)
            {
                m_owner.Controls.Add(item);
            }
            m_owner.UpdatePages();
        }
    }

    /// <summary>Animation settings of page changes (stored).</summary>
    public class TransitionAnimationProperties
    {
        public int FrameCount { get; set; }
        public int FrameInterval { get; set; }
    }

    /// <summary>A page is selected.</summary>
    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase page)
        {
            Page = page;
        }

        public INavigationPageBase Page { get; private set; }
    }


    /// <summary>A panel showing one of its pages at a time.</summary>
    public class NavigationFrame : Panel, System.ComponentModel.ISupportInitialize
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
        private readonly NavigationPageCollection m_pages;
        private NavigationPageBase m_selected;
        #endregion

        public NavigationFrame()
        {
            m_pages = new NavigationPageCollection(this);
        }

        #region Properties
        public NavigationPageCollection Pages { get { return m_pages; } }
        public TransitionAnimationProperties TransitionAnimationProperties { get; } = new TransitionAnimationProperties();
        public Transitions TransitionType { get; set; }

        /// <summary>The page shown.</summary>
        public NavigationPageBase SelectedPage
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value)
                {
                    return;
                }
                m_selected = value;
                UpdatePages();
            }
        }

        public int SelectedPageIndex
        {
            get { return m_selected == null ? -1 : m_pages.IndexOf(m_selected); }
            set { SelectedPage = value >= 0 && value < m_pages.Count ? m_pages[value] : null; }
        }
        #endregion


        #region Methods
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavigationPageBase page && !m_pages.Contains(page))
            {
                m_pages.Add(page);
            }
            if (m_selected == null && e.Control is NavigationPageBase first)
            {
                m_selected = first;
            }
            UpdatePages();
        }

        /// <summary>Shows only the selected page.</summary>
        internal virtual void UpdatePages()
        {
            foreach (NavigationPageBase p in m_pages)
            {
                p.Visible = p == m_selected;
            }
            m_selected?.BringToFront();
        }
        #endregion
    }

    /// <summary>A frame with a row of tabs (buttons) above its pages.</summary>
    public class TabPane : NavigationFrame
    {
        private readonly FlowLayoutPanel m_tabs = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false };

        public TabPane()
        {
            Controls.Add(m_tabs);
        }

        public Size RegularSize { get; set; }

        internal override void UpdatePages()
        {
            base.UpdatePages();
            m_tabs.Controls.Clear();
            foreach (NavigationPageBase page in Pages.Where(p => p.PageVisible))
            {
                NavigationPageBase p = page;
                var tab = new CheckBox
                {
                    Appearance = System.Windows.Forms.Appearance.Button,
                    AutoSize = true,
                    Text = p.Caption,
                    Checked = p == SelectedPage,
                    AutoCheck = false
                };
                tab.Click += (s, e) => SelectedPage = p;
                m_tabs.Controls.Add(tab);
            }
            m_tabs.SendToBack();
        }
    }

    /// <summary>An element (group or item) of an accordion.</summary>
    public class AccordionControlElement : TreeNode
    {
        private readonly AccordionControlElementCollection m_elements;

        public AccordionControlElement()
        {
            m_elements = new AccordionControlElementCollection(Nodes);
        }

        public AccordionControlElement(ElementStyle style)
            : this()
        {
            Style = style;
        }

        public AccordionControlElementCollection Elements { get { return m_elements; } }
        public ElementStyle Style { get; set; }
        public bool HeaderVisible { get; set; } = true;

        /// <summary>Whether the element can be selected (disabled ones are greyed).</summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; ForeColor = value ? System.Drawing.Color.Empty : System.Drawing.SystemColors.GrayText; }
        }

        private bool m_enabled = true;

        public new bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }
    }

    /// <summary>Child elements, kept in a tree node collection.</summary>
    public class AccordionControlElementCollection
    {
        private readonly TreeNodeCollection m_nodes;

        internal AccordionControlElementCollection(TreeNodeCollection nodes)
        {
            m_nodes = nodes;
        }

        public int Count { get { return m_nodes.Count; } }
        public AccordionControlElement this[int index] { get { return (AccordionControlElement)m_nodes[index]; } }

        public void Add(AccordionControlElement element)
        {
            m_nodes.Add(element);
        }

        public void AddRange(AccordionControlElement[] elements)
        {
            m_nodes.AddRange(elements);
        }
    }

    /// <summary>The selected element changed.</summary>
    public class SelectedElementChangedEventArgs : EventArgs
    {
        public SelectedElementChangedEventArgs(AccordionControlElement element)
        {
            Element = element;
        }

        public AccordionControlElement Element { get; private set; }
    }

    public delegate void SelectedElementChangedEventHandler(object sender, SelectedElementChangedEventArgs e);

    /// <summary>A navigation list of groups and items over a TreeView.</summary>
    public class AccordionControl : TreeView, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        private readonly AccordionControlElementCollection m_elements;

        public AccordionControl()
        {
            m_elements = new AccordionControlElementCollection(Nodes);
            HideSelection = false;
            FullRowSelect = true;
        }

        public AccordionControlElementCollection Elements { get { return m_elements; } }
        public bool AllowItemSelection { get; set; }
        public AnimationType AnimationType { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        public bool ShowToolTips { get; set; }
        public IStyleController StyleController { get; set; }

        /// <summary>The selected element.</summary>
        public AccordionControlElement SelectedElement
        {
            get { return SelectedNode as AccordionControlElement; }
            set { SelectedNode = value; }
        }

        public event SelectedElementChangedEventHandler SelectedElementChanged;

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (e.Node is AccordionControlElement el && !el.Enabled)
            {
                e.Cancel = true;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SelectedElementChanged?.Invoke(this, new SelectedElementChangedEventArgs(e.Node as AccordionControlElement));
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    /// <summary>The area inside a dock panel.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    /// <summary>A panel is being resized; Cancel keeps its size.</summary>
    public class SizingEventArgs : CancelEventArgs
    {
        public SizingEventArgs(DockPanel panel, Size newSize)
        {
            Panel = panel;
            NewSize = newSize;
        }

        public DockPanel Panel { get; private set; }
        public Size NewSize { get; private set; }
    }

    public delegate void SizingEventHandler(object sender, SizingEventArgs e);

    /// <summary>A panel docked to an edge of its form; hiding it raises ClosedPanel.</summary>
    public class DockPanel : Panel
    {
        private DockVisibility m_visibility;
        private DockingStyle m_dock;

        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public double SavedSizeFactor { get; set; }
        public DockManager DockManager { get; internal set; }

        /// <summary>The edge the panel docks to.</summary>
        public new DockingStyle Dock
        {
            get { return m_dock; }
            set
            {
                m_dock = value;
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right
                    : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }

        /// <summary>Shown or hidden.</summary>
        public DockVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                if (m_visibility == value)
                {
                    return;
                }
                m_visibility = value;
                Visible = value != DockVisibility.Hidden;
                if (value == DockVisibility.Hidden)
                {
                    ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
                }
            }
        }

        public event DockPanelEventHandler ClosedPanel;

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            DockManager?.RaiseSizing(this);
        }
    }

    /// <summary>The root panels of a dock manager.</summary>
    public class DockPanelCollection : Collection<DockPanel>
    {
        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel p in panels)
            {
                Add(p);
            }
        }
    }

    /// <summary>Owns the dock panels of a form.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private readonly DockPanelCollection m_rootPanels = new DockPanelCollection();

        public DockManager()
        {
        }

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        public DockPanelCollection RootPanels { get { foreach (DockPanel p in m_rootPanels) { p.DockManager = this; } return m_rootPanels; } }
        public BarAndDockingController Controller { get; set; }
        public ContainerControl Form { get; set; }
        public object MenuManager { get; set; }
        public System.Collections.Generic.List<string> TopZIndexControls { get; } = new System.Collections.Generic.List<string>();

        public event SizingEventHandler Sizing;

        internal void RaiseSizing(DockPanel panel)
        {
            Sizing?.Invoke(this, new SizingEventArgs(panel, panel.Size));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (DockPanel p in m_rootPanels)
            {
                p.DockManager = this;
            }
        }
    }
}
