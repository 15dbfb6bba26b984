// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutMode { Regular, Flow, Table }

    /// <summary>Inner spacing of a layout item.</summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    /// <summary>A column of a table-layout group (stored).</summary>
    public class ColumnDefinition
    {
        public ColumnDefinition(SizeType sizeType, double width)
        {
            Width = width;
            SizeType = sizeType;
        }

        public double Width { get; set; }
        public SizeType SizeType { get; set; }
    }

    /// <summary>A row of a table-layout group (stored).</summary>
    public class RowDefinition
    {
        public RowDefinition(SizeType sizeType, double height)
        {
            Height = height;
            SizeType = sizeType;
        }

        public double Height { get; set; }
        public SizeType SizeType { get; set; }
    }

    public class DefinitionCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    public class OptionsTableLayoutGroup
    {
        public DefinitionCollection<ColumnDefinition> ColumnDefinitions { get; } = new DefinitionCollection<ColumnDefinition>();
        public DefinitionCollection<RowDefinition> RowDefinitions { get; } = new DefinitionCollection<RowDefinition>();
    }

    public class OptionsTableLayoutItem
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }

    /// <summary>A placed rectangle of a layout: location and size relative to its group.</summary>
    public class BaseLayoutItem : Component, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        private LayoutVisibility m_visibility;

        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Utils.Padding Padding { get; set; }
        public bool AllowHotTrack { get; set; }
        internal LayoutControl Owner { get; set; }

        /// <summary>Never hides the item and its control.</summary>
        public LayoutVisibility Visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; Owner?.PerformLayout(); }
        }
    }

    /// <summary>An item holding one control, with its caption at the left.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private bool m_contentVisible = true;

        public Control Control { get; set; }
        public bool FillControlToClientArea { get; set; } = true;
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();

        public bool ContentVisible
        {
            get { return m_contentVisible; }
            set { m_contentVisible = value; Owner?.PerformLayout(); }
        }
    }

    /// <summary>Blank space.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    /// <summary>A separator line.</summary>
    public class SimpleSeparator : BaseLayoutItem
    {
    }

    /// <summary>The items of a group.</summary>
    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>A group of items, optionally framed with a caption.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public bool GroupBordersVisible { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool AllowCustomizeChildren { get; set; } = true;
        public bool AllowBorderColorBlending { get; set; }
        public bool AllowDrawBackground { get; set; } = true;
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
        public LayoutMode LayoutMode { get; set; }
    }

    public class OptionsView
    {
        public bool UseParentAutoScaleFactor { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>
    /// A panel that places each item's control at the item's location (relative to its groups), with the
    /// item's caption in a label at its left.
    /// </summary>
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        #region Fields
        private const int GroupCaption = 20;
        private const int GroupBorder = 4;
        private readonly Dictionary<LayoutControlItem, Label> m_captions = new Dictionary<LayoutControlItem, Label>();

        /// <summary>Controls this layout hid (others hidden by code stay hidden).</summary>
        private readonly HashSet<Control> m_hidden = new HashSet<Control>();
        private LayoutControlGroup m_root = new LayoutControlGroup { GroupBordersVisible = false };
        private int m_init;
        #endregion

        #region Properties
        public LayoutControlGroup Root { get { return m_root; } set { m_root = value; PerformLayout(); } }
        public bool AllowCustomization { get; set; }
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        #endregion

        #region Methods
        public void BeginInit()
        {
            m_init++;
        }

        public void EndInit()
        {
            m_init--;
            PerformLayout();
        }

        public void BeginUpdate()
        {
            m_init++;
        }

        public void EndUpdate()
        {
            EndInit();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_init == 0 && m_root != null)
            {
                var placed = new List<KeyValuePair<BaseLayoutItem, Rectangle>>();
                var shown = new Dictionary<BaseLayoutItem, bool>();
                Place(m_root, Point.Empty, true, placed, shown);
                Stretch(placed);
                foreach (KeyValuePair<BaseLayoutItem, Rectangle> p in placed)
                {
                    if (p.Key is LayoutControlItem ci && ci.Control != null)
                    {
                        PlaceItem(ci, p.Value, shown[ci]);
                    }
                }
            }
        }

        /// <summary>Works out where each item lies, relative to the layout, as designed.</summary>
        private void Place(LayoutControlGroup group, Point origin, bool visible, List<KeyValuePair<BaseLayoutItem, Rectangle>> placed, Dictionary<BaseLayoutItem, bool> shownItems)
        {
            group.Owner = this;
            Point inner = origin;
            if (group != m_root && group.GroupBordersVisible)
            {
                inner.Offset(GroupBorder, group.TextVisible ? GroupCaption : GroupBorder);
            }
            bool shown = visible && group.Visibility != LayoutVisibility.Never;
            foreach (BaseLayoutItem item in group.Items)
            {
                item.Owner = this;
                var at = new Point(inner.X + item.Location.X, inner.Y + item.Location.Y);
                if (item is LayoutControlGroup child)
                {
                    Place(child, at, shown, placed, shownItems);
                }
                else
                {
                    placed.Add(new KeyValuePair<BaseLayoutItem, Rectangle>(item, new Rectangle(at, item.Size)));
                    shownItems[item] = shown && item.Visibility != LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Fits the designed layout to the control's size, as the real layout resizes its items: the
        /// span of the widest (tallest) item takes up the difference, what lies beyond it moves along.
        /// </summary>
        private void Stretch(List<KeyValuePair<BaseLayoutItem, Rectangle>> placed)
        {
            if (placed.Count == 0)
            {
                return;
            }
            int right = 0;
            int bottom = 0;
            Rectangle widest = Rectangle.Empty;
            Rectangle tallest = Rectangle.Empty;
            foreach (KeyValuePair<BaseLayoutItem, Rectangle> p in placed)
            {
                right = Math.Max(right, p.Value.Right);
                bottom = Math.Max(bottom, p.Value.Bottom);
                widest = p.Value.Width > widest.Width ? p.Value : widest;
                tallest = p.Value.Height > tallest.Height ? p.Value : tallest;
            }
            int dx = ClientSize.Width - Math.Max(right, m_root.Size.Width);
            int dy = ClientSize.Height - Math.Max(bottom, m_root.Size.Height);
            for (int i = 0; i < placed.Count; i++)
            {
                Rectangle r = placed[i].Value;
                int x = Map(r.Left, widest.Left, widest.Right, dx);
                int y = Map(r.Top, tallest.Top, tallest.Bottom, dy);
                r = Rectangle.FromLTRB(x, y, Math.Max(x + 1, Map(r.Right, widest.Left, widest.Right, dx)), Math.Max(y + 1, Map(r.Bottom, tallest.Top, tallest.Bottom, dy)));
                placed[i] = new KeyValuePair<BaseLayoutItem, Rectangle>(placed[i].Key, r);
            }
        }

        /// <summary>Moves a coordinate: before the span it stays, within it it scales, after it it shifts.</summary>
        private static int Map(int v, int from, int to, int delta)
        {
            if (v <= from || to <= from)
            {
                return v;
            }
            if (v >= to)
            {
                return v + delta;
            }
            return from + (int)((long)(v - from) * Math.Max(1, to - from + delta) / (to - from));
        }

        private void PlaceItem(LayoutControlItem item, Rectangle bounds, bool visible)
        {
            Control control = item.Control;
            if (control.Parent != this)
            {
                Controls.Add(control);
            }
            Label caption;
            m_captions.TryGetValue(item, out caption);
            bool showText = item.TextVisible && !string.IsNullOrEmpty(item.Text);
            int textWidth = 0;
            if (showText)
            {
                if (caption == null)
                {
                    caption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                    m_captions[item] = caption;
                    Controls.Add(caption);
                }
                textWidth = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width;
                caption.Text = item.Text;
                caption.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, textWidth, Math.Max(1, Math.Min(bounds.Height - 4, control.Height)));
                caption.Visible = visible;
                textWidth += 6;
            }
            else if (caption != null)
            {
                caption.Visible = false;
            }
            var area = new Rectangle(bounds.X + 2 + textWidth, bounds.Y + 2, Math.Max(1, bounds.Width - 4 - textWidth), Math.Max(1, bounds.Height - 4));
            control.SetBounds(area.X, area.Y, area.Width, item.FillControlToClientArea ? area.Height : Math.Min(control.Height, area.Height));
            if (!(visible && item.ContentVisible))
            {
                if (control.Visible)
                {
                    m_hidden.Add(control);
                    control.Visible = false;
                }
            }
            else if (m_hidden.Remove(control))
            {
                control.Visible = true;
            }
        }
        #endregion
    }
}
