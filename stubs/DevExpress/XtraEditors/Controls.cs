// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    #region Enums
    /// <summary>Border of an editor or panel.</summary>
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    /// <summary>Built-in kinds of editor buttons.</summary>
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, Plus, Minus, Delete, OK, Search, Clear }

    /// <summary>Whether the text part of an editor takes input.</summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>Look of a check box.</summary>
    public enum CheckStyles { Standard, Radio, Style1, Style27x27, UserDefined }

    /// <summary>When a picture editor shows its camera menu item.</summary>
    public enum CameraMenuItemVisibility { Auto, Always, Never }

    /// <summary>What happens after an invalid row is reported.</summary>
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
    #endregion

    /// <summary>One button of a button editor.</summary>
    public class EditorButton
    {
        private readonly EditorButtonImageOptions m_imageOptions = new EditorButtonImageOptions();

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
            Enabled = true;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
        public EditorButtonImageOptions ImageOptions { get { return m_imageOptions; } }
        public Image Image { get { return m_imageOptions.Image; } set { m_imageOptions.Image = value; } }
    }

    /// <summary>Image of an editor button.</summary>
    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>The buttons of a button editor; Changed tells the owner to rebuild.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
            {
                Add(b);
            }
        }

        protected override void InsertItem(int index, EditorButton item)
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
    }

    /// <summary>Tells which editor button was pressed.</summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>An editor value about to change; Cancel keeps the old one.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>Lets a handler paint an editor button.</summary>
    public class CustomDrawButtonEventArgs : EventArgs
    {
        public CustomDrawButtonEventArgs(Graphics graphics, EditorButton button, Rectangle bounds)
        {
            Graphics = graphics;
            Button = button;
            Bounds = bounds;
        }

        public Graphics Graphics { get; private set; }
        public EditorButton Button { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawButtonEventHandler(object sender, CustomDrawButtonEventArgs e);

    /// <summary>Lets a handler change an editor's context menu before it shows.</summary>
    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu)
        {
            Menu = menu;
        }

        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; private set; }
        public Point Location { get; set; }
    }

    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

    /// <summary>An item of a combo box that carries a value.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value?.ToString() ?? string.Empty;
        }
    }

    /// <summary>An item of an image combo box: caption, value and image index.</summary>
    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
            : base(value)
        {
            Description = description;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description ?? base.ToString();
        }
    }

    /// <summary>The items of a combo box; Changed tells the owner to refill.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event EventHandler Changed;
        private int m_updating;

        public void AddRange(System.Collections.ICollection items)
        {
            m_updating++;
            try
            {
                foreach (object item in items)
                {
                    Add(item);
                }
            }
            finally
            {
                m_updating--;
            }
            OnChanged();
        }

        public void BeginUpdate()
        {
            m_updating++;
        }

        public void EndUpdate()
        {
            m_updating--;
            OnChanged();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (m_updating == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The items of an image combo box.</summary>
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public void AddRange(ImageComboBoxItem[] items)
        {
            base.AddRange(items);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>How a masked editor completes input.</summary>
    public enum AutoCompleteType { Default, None, Strong, Optimistic, SmartOptimistic }

    /// <summary>Kind of input mask.</summary>
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    /// <summary>Input mask settings (stored; Numeric masks limit input to digits).</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
    }
}
