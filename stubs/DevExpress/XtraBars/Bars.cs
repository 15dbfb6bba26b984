// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    #region Enums
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }

    /// <summary>Where a tool tip is anchored.</summary>
    public enum ToolTipAnchor { Default, Object, Cursor }
    #endregion

    /// <summary>Image of a bar item.</summary>
    public class BarItemImageOptions
    {
        private readonly BarItem m_owner;
        private Image m_image;

        internal BarItemImageOptions(BarItem owner)
        {
            m_owner = owner;
        }

        public Image Image { get { return m_image; } set { m_image = value; m_owner.UpdateLinks(); } }
        public object SvgImage { get; set; }
    }

    /// <summary>A keyboard shortcut of a bar item.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>Tells which item was clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// A command of a bar, ribbon or popup menu. Every place that shows it holds a tool strip item made
    /// by CreateStripItem; clicking one raises ItemClick here, then on the manager.
    /// </summary>
    public class BarItem : Component
    {
        #region Fields
        private readonly List<ToolStripItem> m_strips = new List<ToolStripItem>();
        private readonly BarItemImageOptions m_imageOptions;
        private string m_caption = string.Empty;
        private bool m_enabled = true;
        private BarItemVisibility m_visibility;
        private SuperToolTip m_superTip;
        #endregion

        public BarItem()
        {
            m_imageOptions = new BarItemImageOptions(this);
        }

        #region Properties
        public string Caption { get { return m_caption; } set { m_caption = value ?? string.Empty; UpdateLinks(); } }
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public string Hint { get; set; }
        public BarItemImageOptions ImageOptions { get { return m_imageOptions; } }
        public Image Glyph { get { return m_imageOptions.Image; } set { m_imageOptions.Image = value; } }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarManager Manager { get; set; }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; UpdateLinks(); } }
        public BarItemVisibility Visibility { get { return m_visibility; } set { m_visibility = value; UpdateLinks(); } }
        public SuperToolTip SuperTip { get { return m_superTip; } set { m_superTip = value; UpdateLinks(); } }
        #endregion

        #region Events
        /// <summary>Raised when the item is clicked.</summary>
        public event ItemClickEventHandler ItemClick;
        #endregion

        #region Methods
        /// <summary>Raises ItemClick on the item (the sender is its manager, as in the suite) and on its manager.</summary>
        public void PerformClick()
        {
            PerformClick(null);
        }

        internal void PerformClick(BarItemLink link)
        {
            if (!m_enabled)
            {
                return;
            }
            OnClick();
            var e = new ItemClickEventArgs(this, link);
            if (Manager != null)
            {
                Manager.PressedLink = link ?? new BarItemLink(this, false);
            }
            ItemClick?.Invoke((object)Manager ?? this, e);
            Manager?.RaiseItemClick(e);
        }

        /// <summary>State change before ItemClick (check items toggle).</summary>
        protected virtual void OnClick()
        {
        }

        /// <summary>Makes a tool strip item that shows this item.</summary>
        internal ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem strip = CreateStripItemCore(inMenu);
            strip.Click += (s, e) => PerformClick(link);
            m_strips.Add(strip);
            strip.Disposed += (s, e) => m_strips.Remove(strip);
            Update(strip);
            return strip;
        }

        protected virtual ToolStripItem CreateStripItemCore(bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        }

        /// <summary>Shows the current caption, image, state and tip in every link.</summary>
        internal void UpdateLinks()
        {
            foreach (ToolStripItem strip in m_strips)
            {
                Update(strip);
            }
        }

        protected virtual void Update(ToolStripItem strip)
        {
            strip.Text = m_caption;
            strip.Image = m_imageOptions.Image;
            strip.Enabled = m_enabled;
            strip.Visible = m_visibility != BarItemVisibility.Never;
            strip.ToolTipText = m_superTip?.ToString() ?? Hint;
            strip.Name = Name;
        }

        public override string ToString()
        {
            return m_caption;
        }
        #endregion
    }

    /// <summary>A push (or, with ButtonStyle Check, toggle) button.</summary>
    public class BarButtonItem : BarItem
    {
        private bool m_down;

        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }

        /// <summary>Pressed state of a Check-style button.</summary>
        public bool Down { get { return m_down; } set { m_down = value; UpdateLinks(); } }

        protected override void OnClick()
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
            {
                Down = !Down;
            }
        }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            if (DropDownControl != null)
            {
                ToolStripDropDownItem drop = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripSplitButton();
                drop.DropDownOpening += (s, e) => DropDownControl.Fill(drop.DropDownItems);
                drop.DropDownItems.Add(new ToolStripMenuItem());
                return drop;
            }
            return base.CreateStripItemCore(inMenu);
        }

        protected override void Update(ToolStripItem strip)
        {
            base.Update(strip);
            if (strip is ToolStripButton b)
            {
                b.Checked = m_down;
            }
            else if (strip is ToolStripMenuItem m)
            {
                m.Checked = m_down;
            }
        }
    }

    /// <summary>A check item; clicking toggles Checked. Items of one GroupIndex act as radio items.</summary>
    public class BarCheckItem : BarItem
    {
        private bool m_checked;

        public int GroupIndex { get; set; }
        public bool BindableChecked { get { return Checked; } set { Checked = value; } }

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                if (m_checked == value)
                {
                    return;
                }
                m_checked = value;
                if (value && GroupIndex != 0 && Manager != null)
                {
                    foreach (BarCheckItem other in Manager.Items.OfType<BarCheckItem>())
                    {
                        if (other != this && other.GroupIndex == GroupIndex)
                        {
                            other.Checked = false;
                        }
                    }
                }
                UpdateLinks();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        /// <summary>Raised after Checked changes.</summary>
        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick()
        {
            if (GroupIndex == 0 || !m_checked)
            {
                Checked = !m_checked;
            }
        }

        protected override void Update(ToolStripItem strip)
        {
            base.Update(strip);
            if (strip is ToolStripButton b)
            {
                b.Checked = m_checked;
            }
            else if (strip is ToolStripMenuItem m)
            {
                m.Checked = m_checked;
            }
        }
    }

    /// <summary>A text (status) item.</summary>
    public class BarStaticItem : BarItem
    {
        public bool VisibleWhenVertical { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            return new ToolStripStatusLabel { Spring = false };
        }
    }

    /// <summary>A sub-menu holding other items.</summary>
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection m_links = new BarItemLinkCollection();

        public BarItemLinkCollection ItemLinks { get { return m_links; } }
        public BarItemLinkCollection LinksPersistInfo { get { return m_links; } }

        public void AddItem(BarItem item)
        {
            m_links.Add(item);
        }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            ToolStripDropDownItem drop = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            drop.DropDownItems.Add(new ToolStripMenuItem());
            drop.DropDownOpening += (s, e) => m_links.Fill(drop.DropDownItems);
            return drop;
        }
    }

    /// <summary>A place where an item shows.</summary>
    public class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }

    /// <summary>A link as the designer writes it.</summary>
    public class LinkPersistInfo : BarItemLink
    {
        public LinkPersistInfo(BarItem item)
            : base(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
            : base(item, beginGroup)
        {
        }
    }

    /// <summary>The links of a menu, group or bar.</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event EventHandler Changed;

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }

        public void AddRange(BarItemLink[] links)
        {
            foreach (BarItemLink l in links)
            {
                Add(l);
            }
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Replaces the tool strip items with one per link (separators before groups).</summary>
        internal void Fill(ToolStripItemCollection items, bool inMenu = true)
        {
            items.Clear();
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }
                items.Add(link.Item.CreateStripItem(link, inMenu));
            }
        }
    }

    /// <summary>The items a manager owns.</summary>
    public class BarItemCollection : Collection<BarItem>
    {
        private readonly BarManager m_manager;

        internal BarItemCollection(BarManager manager)
        {
            m_manager = manager;
        }

        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = m_manager;
        }
    }

    /// <summary>Look settings shared by bars and docking (stored).</summary>
    public class BarAndDockingController : Component, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        public BarAndDockingController()
        {
        }

        public BarAndDockingController(IContainer container)
        {
            container?.Add(this);
        }

        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
        public DockingProperties PropertiesDocking { get; } = new DockingProperties();
    }

    public class BarManagerProperties
    {
        public bool ScaleIcons { get; set; } = true;
    }

    public class DockingProperties
    {
        public DevExpress.XtraBars.Docking2010.Views.DockingViewStyle ViewStyle { get; set; }
    }

    /// <summary>A docking area of the manager's form.</summary>
    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>The docking areas of a manager.</summary>
    public class BarDockControlCollection : Collection<BarDockControl>
    {
    }

    /// <summary>Owns bar items and raises ItemClick for any of them.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        #region Fields
        private readonly BarItemCollection m_items;
        #endregion

        #region Construction
        public BarManager()
        {
            m_items = new BarItemCollection(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }
        #endregion

        #region Properties
        public BarItemCollection Items { get { return m_items; } }
        public BarDockControlCollection DockControls { get; } = new BarDockControlCollection();
        public Control Form { get; set; }
        public BarAndDockingController Controller { get; set; }
        public int MaxItemId { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public bool ShowScreenTipsInMenus { get; set; }
        public ToolTipAnchor ToolTipAnchor { get; set; }

        /// <summary>The link clicked last.</summary>
        public BarItemLink PressedLink { get; internal set; }
        #endregion

        #region Events
        public event ItemClickEventHandler ItemClick;
        #endregion

        #region Methods
        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
        #endregion
    }

    /// <summary>A popup menu of bar items, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        #region Fields
        private readonly BarItemLinkCollection m_links = new BarItemLinkCollection();
        private ContextMenuStrip m_strip;
        #endregion

        #region Construction
        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container)
        {
            container?.Add(this);
        }
        #endregion

        #region Properties
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get { return m_links; } }
        public BarItemLinkCollection LinksPersistInfo { get { return m_links; } }
        public bool Visible { get { return m_strip != null && m_strip.Visible; } }
        #endregion

        #region Events
        /// <summary>Raised just before the menu shows.</summary>
        public event EventHandler Popup;

        #endregion

        #region Methods
        public void ClearLinks()
        {
            m_links.Clear();
        }

        public BarItemLink AddItem(BarItem item)
        {
            return m_links.Add(item);
        }

        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            Popup?.Invoke(this, EventArgs.Empty);
            if (m_strip == null)
            {
                m_strip = new ContextMenuStrip();
            }
            Fill(m_strip.Items);
            m_strip.Show(screenPoint);
        }

        internal void Fill(ToolStripItemCollection items)
        {
            m_links.Fill(items);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_strip?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>Look of docked panels.</summary>
    public enum DockingViewStyle { Default, Classic, Light }
}
