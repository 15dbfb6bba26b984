// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    #region Enums
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, MacOffice, OfficeUniversal }
    public enum RibbonPageGroupItemsLayout { Default, TwoRows, ThreeRows }
    #endregion

    /// <summary>A group of item links on a ribbon page.</summary>
    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup()
        {
        }

        public RibbonPageGroup(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>Whether the group's items can be clicked.</summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                m_enabled = value;
                foreach (BarItemLink link in ItemLinks)
                {
                    link.Item.Enabled = value;
                }
            }
        }

        private bool m_enabled = true;
        public bool AllowTextClipping { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
    }

    /// <summary>The groups of a page.</summary>
    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (RibbonPageGroup g in groups)
            {
                Add(g);
            }
        }
    }

    /// <summary>A page (tab) of a ribbon.</summary>
    public class RibbonPage : Component
    {
        public RibbonPage()
        {
        }

        public RibbonPage(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    /// <summary>The pages of a ribbon.</summary>
    public class RibbonPageCollection : Collection<RibbonPage>
    {
        internal event EventHandler Changed;

        public void AddRange(RibbonPage[] pages)
        {
            foreach (RibbonPage p in pages)
            {
                Items.Add(p);
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The bar manager of a ribbon.</summary>
    public class RibbonBarManager : BarManager
    {
    }

    /// <summary>The quick access toolbar (stored).</summary>
    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    /// <summary>Lets a handler stop the ribbon's customization menu.</summary>
    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public bool ShowCustomizationMenu { get; set; } = true;
    }

    /// <summary>
    /// A ribbon over a MenuStrip: each page is a top-level menu whose drop-down lists its groups' items
    /// (separated by group); clicking one raises the item's ItemClick.
    /// </summary>
    public class RibbonControl : MenuStrip, ISupportInitialize
    {
        #region Fields
        private readonly RibbonBarManager m_manager = new RibbonBarManager();
        private readonly RibbonPageCollection m_pages = new RibbonPageCollection();
        private int m_init;
        private readonly int m_barHeight = SystemFonts.MenuFont.Height + 12;
        #endregion

        #region Construction
        public RibbonControl()
        {
            m_manager.Form = this;
            m_manager.ItemClick += (s, e) => ItemClick?.Invoke(this, e);
            m_pages.Changed += (s, e) => Rebuild();
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem", Visibility = BarItemVisibility.Never };
            SearchEditItem = new BarButtonItem { Name = "SearchEditItem", Visibility = BarItemVisibility.Never };
        }
        #endregion

        #region Properties
        public RibbonBarManager Manager { get { return m_manager; } }
        public BarItemCollection Items { get { return m_manager.Items; } }
        public RibbonPageCollection Pages { get { return m_pages; } }
        public BarButtonItem ExpandCollapseItem { get; private set; }
        public BarItem SearchEditItem { get; private set; }
        public BarAndDockingController Controller { get { return m_manager.Controller; } set { m_manager.Controller = value; } }
        public int MaxItemId { get { return m_manager.MaxItemId; } set { m_manager.MaxItemId = value; } }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonPage SelectedPage { get; set; }
        #endregion

        #region Events
        public event ItemClickEventHandler ItemClick;
        public event EventHandler<RibbonCustomizationMenuEventArgs> ShowCustomizationMenu;
        #endregion

        #region Methods
        public void BeginInit()
        {
            m_init++;
        }

        public void EndInit()
        {
            m_init--;
            Rebuild();
        }

        /// <summary>Keeps the height of a menu bar whatever height the designer gave the ribbon.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, Math.Min(height, m_barHeight), specified);
        }

        /// <summary>Makes one top-level menu per visible page, filled from its groups when opened.</summary>
        private void Rebuild()
        {
            if (m_init > 0)
            {
                return;
            }
            base.Items.Clear();
            foreach (RibbonPage page in m_pages)
            {
                if (!page.Visible)
                {
                    continue;
                }
                RibbonPage p = page;
                var menu = new ToolStripMenuItem(p.Text) { Name = p.Name };
                menu.DropDownItems.Add(new ToolStripMenuItem());
                menu.DropDownOpening += (s, e) => FillPage(p, menu.DropDownItems);
                base.Items.Add(menu);
            }
        }

        private static void FillPage(RibbonPage page, ToolStripItemCollection items)
        {
            items.Clear();
            foreach (RibbonPageGroup group in page.Groups)
            {
                if (!group.Visible)
                {
                    continue;
                }
                if (items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }
                foreach (BarItemLink link in group.ItemLinks)
                {
                    items.Add(link.Item.CreateStripItem(link, true));
                }
            }
        }
        #endregion
    }

    /// <summary>A status bar over a StatusStrip showing its item links.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        private readonly BarItemLinkCollection m_links = new BarItemLinkCollection();

        public RibbonStatusBar()
        {
            m_links.Changed += (s, e) =>
            {
                Items.Clear();
                foreach (BarItemLink link in m_links)
                {
                    ToolStripItem item = link.Item.CreateStripItem(link, false);
                    if (link.Item.Alignment == BarItemLinkAlignment.Right)
                    {
                        item.Alignment = ToolStripItemAlignment.Right;
                    }
                    Items.Add(item);
                }
            };
        }

        public BarItemLinkCollection ItemLinks { get { return m_links; } }
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>A form that hosts a ribbon.</summary>
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>True when a ribbon is attached.</summary>
        protected bool IsRibbonStyle { get { return Ribbon != null; } }

        protected bool IsGlassForm { get { return false; } }

        /// <summary>Makes the painter of the form's border (unused: Windows Forms paints it).</summary>
        protected virtual FormPainter CreateFormBorderPainter()
        {
            return new FormPainter(this, LookAndFeel);
        }
    }

    /// <summary>Paints a ribbon form's border.</summary>
    public class RibbonFormPainter : FormPainter
    {
        public RibbonFormPainter(RibbonForm form, ISkinProvider provider)
            : base(form, provider)
        {
        }
    }
}

namespace DevExpress.Skins.XtraForm
{
    using DevExpress.XtraBars.Ribbon;

    /// <summary>Paints a borderless ribbon form.</summary>
    public class RibbonBorderlessFormPainter : RibbonFormPainter
    {
        public RibbonBorderlessFormPainter(RibbonForm form, ISkinProvider provider)
            : base(form, provider)
        {
        }
    }

    public class RibbonGlassFormPainter : RibbonFormPainter
    {
        public RibbonGlassFormPainter(RibbonForm form, ISkinProvider provider)
            : base(form, provider)
        {
        }
    }
}
