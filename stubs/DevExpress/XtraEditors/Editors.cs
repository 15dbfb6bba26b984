// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that gives editors a common look (a layout control).</summary>
    public interface IStyleController
    {
    }

    /// <summary>What every editor offers: its settings, its value and the change event.</summary>
    public interface BaseEdit : IDisposable
    {
        Point Location { get; set; }
        Size Size { get; set; }
        Control Parent { get; set; }
        string Text { get; set; }
        bool Enabled { get; set; }
        RepositoryItem Properties { get; }
        object EditValue { get; set; }
        string EditorTypeName { get; }
        event EventHandler EditValueChanged;
    }

    /// <summary>A one-line text editor over a TextBox; EditValue keeps the value it was given.</summary>
    public class TextEdit : TextBox, BaseEdit
    {
        #region Fields
        private readonly RepositoryItem m_properties;
        private object m_editValue;
        private bool m_settingText;
        #endregion

        #region Construction
        public TextEdit()
        {
            m_properties = CreateRepositoryItem();
            m_properties.Changed += (s, e) => OnPropertiesChanged();
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += (s, e) => FillMenu(ContextMenuStrip);
        }
        #endregion

        #region Properties
        /// <summary>The editor's settings.</summary>
        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)m_properties; } }

        RepositoryItem BaseEdit.Properties { get { return m_properties; } }

        public virtual string EditorTypeName { get { return m_properties.EditorTypeName; } }

        public IStyleController StyleController { get; set; }

        /// <summary>The value: what was set, or the typed text once the user edits.</summary>
        public virtual object EditValue
        {
            get { return m_editValue ?? Text; }
            set
            {
                if (Equals(m_editValue, value) && value != null)
                {
                    return;
                }
                var changing = new ChangingEventArgs(m_editValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return;
                }
                m_editValue = changing.NewValue;
                m_settingText = true;
                try
                {
                    Text = m_properties.GetDisplayText(m_editValue);
                }
                finally
                {
                    m_settingText = false;
                }
                OnEditValueChanged();
            }
        }
        #endregion

        #region Events
        /// <summary>Raised after the value changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised before the value changes; Cancel keeps the old value.</summary>
        public event ChangingEventHandler EditValueChanging;
        #endregion

        #region Methods
        /// <summary>Builds the edit menu, lets BeforeShowMenu change it, and shows its items.</summary>
        private void FillMenu(ContextMenuStrip strip)
        {
            var menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Cut", (s, e) => Cut()) { Enabled = !ReadOnly && SelectionLength > 0 });
            menu.Items.Add(new DXMenuItem("Copy", (s, e) => Copy()) { Enabled = SelectionLength > 0 });
            menu.Items.Add(new DXMenuItem("Paste", (s, e) => Paste()) { Enabled = !ReadOnly });
            menu.Items.Add(new DXMenuItem("Select All", (s, e) => SelectAll()) { BeginGroup = true });
            Properties.RaiseBeforeShowMenu(this, new BeforeShowMenuEventArgs(menu));
            strip.Items.Clear();
            foreach (DXMenuItem item in menu.Items)
            {
                DXMenuItem i = item;
                if (i.BeginGroup)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                strip.Items.Add(new ToolStripMenuItem(i.Caption, i.GetImage(), (s, e) => i.PerformClick()) { Enabled = i.Enabled });
            }
        }

        /// <summary>Makes the settings object of this editor kind.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>Shows changed settings.</summary>
        protected virtual void OnPropertiesChanged()
        {
            ReadOnly = m_properties.ReadOnly;
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!m_settingText)
            {
                m_editValue = Text;
                OnEditValueChanged();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var mask = (m_properties as RepositoryItemTextEdit)?.Mask;
            if (mask != null && mask.MaskType == Mask.MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
        #endregion
    }

    /// <summary>A text editor with buttons at its right edge.</summary>
    public class ButtonEdit : TextEdit
    {
        #region Construction
        public ButtonEdit()
        {
            RebuildButtons();
        }
        #endregion

        #region Properties
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        #endregion

        #region Events
        /// <summary>Raised when one of the buttons is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;
        #endregion

        #region Methods
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            RebuildButtons();
        }

        /// <summary>Raises ButtonClick for that button.</summary>
        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        private void RebuildButtons()
        {
            if (base.Properties is RepositoryItemButtonEdit)
            {
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    Control c = Controls[i];
                    Controls.RemoveAt(i);
                    c.Dispose();
                }
                foreach (EditorButton button in Properties.Buttons)
                {
                    if (!button.Visible)
                    {
                        continue;
                    }
                    EditorButton b = button;
                    var native = new Button
                    {
                        Dock = DockStyle.Right,
                        Width = 20,
                        Text = b.Caption ?? (b.Kind == ButtonPredefines.Ellipsis ? "..." : b.Kind == ButtonPredefines.Combo ? "v" : string.Empty),
                        Image = b.Image,
                        Enabled = b.Enabled,
                        Cursor = Cursors.Default,
                        TabStop = false
                    };
                    native.Click += (s, e) => PerformClick(b);
                    Controls.Add(native);
                }
            }
        }
        #endregion
    }

    /// <summary>A drop-down list editor over a ComboBox; Properties.Items fills the list.</summary>
    public class ComboBoxEdit : ComboBox, BaseEdit
    {
        #region Fields
        private readonly RepositoryItemComboBox m_properties;
        private bool m_filling;
        #endregion

        #region Construction
        public ComboBoxEdit()
        {
            m_properties = CreateRepositoryItem();
            m_properties.Changed += (s, e) => OnPropertiesChanged();
        }
        #endregion

        #region Properties
        public RepositoryItemComboBox Properties { get { return m_properties; } }

        RepositoryItem BaseEdit.Properties { get { return m_properties; } }

        public string EditorTypeName { get { return m_properties.EditorTypeName; } }

        public IStyleController StyleController { get; set; }

        /// <summary>The selected item, or the typed text when nothing is selected.</summary>
        public object EditValue
        {
            get { return SelectedItem ?? (object)Text; }
            set
            {
                var changing = new ChangingEventArgs(EditValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return;
                }
                int index = changing.NewValue == null ? -1 : Items.IndexOf(changing.NewValue);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else
                {
                    SelectedIndex = -1;
                    Text = changing.NewValue?.ToString() ?? string.Empty;
                }
            }
        }
        #endregion

        #region Events
        /// <summary>Raised after the value changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised before the user picks another item; Cancel keeps the old one.</summary>
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Lets a handler paint a list item (the list is owner-drawn once subscribed).</summary>
        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add { m_drawItem += value; DrawMode = DrawMode.OwnerDrawFixed; }
            remove { m_drawItem -= value; }
        }

        private ListBoxDrawItemEventHandler m_drawItem;
        #endregion

        #region Methods
        protected virtual RepositoryItemComboBox CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        /// <summary>Refills the list and applies the edit style.</summary>
        protected virtual void OnPropertiesChanged()
        {
            DropDownStyle = m_properties.TextEditStyle == TextEditStyles.Standard && !m_properties.ReadOnly
                ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Sorted = m_properties.Sorted;
            object selected = SelectedItem;
            string text = Text;
            m_filling = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                foreach (object item in m_properties.Items)
                {
                    Items.Add(item);
                }
                EndUpdate();
                int index = selected == null ? -1 : Items.IndexOf(selected);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else if (DropDownStyle == ComboBoxStyle.DropDown)
                {
                    Text = text;
                }
            }
            finally
            {
                m_filling = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (m_filling)
            {
                return;
            }
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (!m_filling)
            {
                base.OnSelectedValueChanged(e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!m_filling && SelectedIndex < 0)
            {
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (m_drawItem == null || e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }
            e.DrawBackground();
            var args = new ListBoxDrawItemEventArgs(e.Graphics, e.Bounds, Items[e.Index], e.Index, Font, e.ForeColor);
            m_drawItem(this, args);
            if (!args.Handled)
            {
                TextRenderer.DrawText(e.Graphics, Items[e.Index]?.ToString(), Font, e.Bounds, e.ForeColor, TextFormatFlags.Left);
            }
        }
        #endregion
    }

    /// <summary>A combo box whose items have images.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override RepositoryItemComboBox CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }
    }

    /// <summary>Arguments for painting a list item by hand.</summary>
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, Rectangle bounds, object item, int index, Font font, Color foreColor)
        {
            Graphics = graphics;
            Bounds = bounds;
            Item = item;
            Index = index;
            Appearance = new AppearanceObject { Font = font, ForeColor = foreColor };
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object Item { get; private set; }
        public int Index { get; private set; }
        public AppearanceObject Appearance { get; private set; }

        /// <summary>True when the handler painted the item.</summary>
        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>A numeric editor over a NumericUpDown.</summary>
    public class SpinEdit : NumericUpDown, BaseEdit
    {
        #region Fields
        private readonly RepositoryItemSpinEdit m_properties = new RepositoryItemSpinEdit();
        #endregion

        #region Construction
        public SpinEdit()
        {
            m_properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        #endregion

        #region Properties
        public RepositoryItemSpinEdit Properties { get { return m_properties; } }

        RepositoryItem BaseEdit.Properties { get { return m_properties; } }

        public string EditorTypeName { get { return m_properties.EditorTypeName; } }

        public IStyleController StyleController { get; set; }

        /// <summary>The value as a decimal (set from any number).</summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                decimal d = value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value);
                Value = Math.Max(Minimum, Math.Min(Maximum, d));
            }
        }
        #endregion

        #region Events
        /// <summary>Raised after the value changes.</summary>
        public event EventHandler EditValueChanged;
        #endregion

        #region Methods
        private void ApplyProperties()
        {
            if (m_properties.MaxValue > m_properties.MinValue)
            {
                Minimum = m_properties.MinValue;
                Maximum = m_properties.MaxValue;
            }
            else
            {
                Minimum = decimal.MinValue;
                Maximum = decimal.MaxValue;
            }
            Increment = m_properties.Increment;
            DecimalPlaces = m_properties.IsFloatValue ? 2 : 0;
            ReadOnly = m_properties.ReadOnly;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }

    /// <summary>A check box; Properties.Caption is its text.</summary>
    public class CheckEdit : CheckBox, BaseEdit
    {
        #region Fields
        private readonly RepositoryItemCheckEdit m_properties = new RepositoryItemCheckEdit();
        #endregion

        #region Construction
        public CheckEdit()
        {
            m_properties.Caption = "Check";
            Text = m_properties.Caption;
            m_properties.Changed += (s, e) =>
            {
                Text = m_properties.Caption;
                AutoCheck = !m_properties.ReadOnly;
            };
        }
        #endregion

        #region Properties
        public RepositoryItemCheckEdit Properties { get { return m_properties; } }

        RepositoryItem BaseEdit.Properties { get { return m_properties; } }

        public string EditorTypeName { get { return m_properties.EditorTypeName; } }

        public IStyleController StyleController { get; set; }

        /// <summary>The checked state as a bool.</summary>
        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool b ? b : value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }
        #endregion

        #region Events
        /// <summary>Raised after the value changes.</summary>
        public event EventHandler EditValueChanged;
        #endregion

        #region Methods
        /// <summary>Flips the checked state.</summary>
        public void Toggle()
        {
            Checked = !Checked;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && m_properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    if (c != this && c is CheckEdit other && other.Properties.RadioGroupIndex == m_properties.RadioGroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_properties.RadioGroupIndex >= 0 && Checked && AutoCheck)
            {
                AutoCheck = false;
                base.OnClick(e);
                AutoCheck = true;
                return;
            }
            base.OnClick(e);
        }
        #endregion
    }

    /// <summary>A picture box with editor settings.</summary>
    public class PictureEdit : PictureBox, BaseEdit
    {
        private readonly RepositoryItemPictureEdit m_properties = new RepositoryItemPictureEdit();
        private ToolTipController m_toolTipController;

        public RepositoryItemPictureEdit Properties { get { return m_properties; } }

        RepositoryItem BaseEdit.Properties { get { return m_properties; } }

        public string EditorTypeName { get { return m_properties.EditorTypeName; } }

        public object EditValue
        {
            get { return Image; }
            set { Image = value as Image; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The controller that shows this picture's tool tip.</summary>
        public ToolTipController ToolTipController
        {
            get { return m_toolTipController; }
            set { m_toolTipController = value; value?.Attach(this); }
        }

        public event EventHandler EditValueChanged;
    }

    /// <summary>A progress bar; Position is its value. A negative range (an unknown count) shows as empty.</summary>
    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar m_properties = new RepositoryItemProgressBar();

        public ProgressBarControl()
        {
            m_properties.Changed += (s, e) =>
            {
                Minimum = Math.Max(0, m_properties.Minimum);
                Maximum = Math.Max(Minimum, m_properties.Maximum);
                Step = m_properties.Step;
            };
        }

        public RepositoryItemProgressBar Properties { get { return m_properties; } }

        /// <summary>The current value, kept within the range.</summary>
        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public bool ShowProgressInTaskBar { get; set; }
        public bool ShowToolTips { get; set; }
        public IStyleController StyleController { get; set; }
    }
}
