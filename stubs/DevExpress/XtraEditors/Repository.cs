// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, shared by a standalone editor and grid columns.</summary>
    public class RepositoryItem : Component, System.ComponentModel.ISupportInitialize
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
        private readonly AppearanceObject m_appearance = new AppearanceObject();
        private bool m_readOnly;
        #endregion

        #region Properties
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get { return m_appearance; } }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>True when the editor does not take input.</summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; OnChanged(); }
        }

        /// <summary>The editor kind's registered name (e.g. "TextEdit").</summary>
        public virtual string EditorTypeName { get { return "BaseEdit"; } }
        #endregion

        #region Events
        /// <summary>Raised when a setting that the owning editor shows changes.</summary>
        internal event EventHandler Changed;
        #endregion

        #region Methods
        /// <summary>Copies the settings of another item that both kinds share.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null)
            {
                return;
            }
            AutoHeight = item.AutoHeight;
            AllowFocused = item.AllowFocused;
            BorderStyle = item.BorderStyle;
            m_readOnly = item.ReadOnly;
            OnChanged();
        }

        /// <summary>The text shown for a value.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(DisplayFormat.FormatString) && value is IFormattable f)
            {
                string format = DisplayFormat.FormatString;
                return format.Contains("{") ? string.Format(format, value) : f.ToString(format, null);
            }
            return value.ToString();
        }

        /// <summary>Tells the owning editor to show the changed settings.</summary>
        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }

    /// <summary>Settings of a text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public int MaxLength { get; set; }
        public override string EditorTypeName { get { return "TextEdit"; } }

        /// <summary>Raised before the editor's context menu shows.</summary>
        public event BeforeShowMenuEventHandler BeforeShowMenu;

        internal void RaiseBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            BeforeShowMenu?.Invoke(sender, e);
        }
    }

    /// <summary>Settings of a text editor with buttons.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection m_buttons = new EditorButtonCollection();
        private TextEditStyles m_textEditStyle;

        public RepositoryItemButtonEdit()
        {
            m_buttons.Changed += (s, e) => OnChanged();
        }

        public EditorButtonCollection Buttons { get { return m_buttons; } }
        public BorderStyles ButtonsStyle { get; set; }
        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public TextEditStyles TextEditStyle
        {
            get { return m_textEditStyle; }
            set { m_textEditStyle = value; OnChanged(); }
        }

        /// <summary>Raised when one of the buttons is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Raised when the editor is clicked (with any button press).</summary>
        public event EventHandler Click;

        /// <summary>Lets a handler paint a button.</summary>
        public event CustomDrawButtonEventHandler CustomDrawButton;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
            Click?.Invoke(sender, EventArgs.Empty);
        }
    }

    /// <summary>Settings of a combo box.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection m_items;
        private bool m_sorted;

        public RepositoryItemComboBox()
        {
            m_items = CreateItems();
            m_items.Changed += (s, e) => OnChanged();
        }

        public ComboBoxItemCollection Items { get { return m_items; } }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public Size PopupFormMinSize { get; set; }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public bool Sorted
        {
            get { return m_sorted; }
            set { m_sorted = value; OnChanged(); }
        }

        protected virtual ComboBoxItemCollection CreateItems()
        {
            return new ComboBoxItemCollection();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox combo)
            {
                m_items.AddRange(System.Linq.Enumerable.ToArray(combo.Items));
            }
        }
    }

    /// <summary>Settings of a combo box whose items have images.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
        public object SmallImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

        protected override ComboBoxItemCollection CreateItems()
        {
            return new ImageComboBoxItemCollection();
        }

        /// <summary>The caption of the item holding the value.</summary>
        public override string GetDisplayText(object value)
        {
            foreach (object o in Items)
            {
                if (o is ImageComboBoxItem item && Equals(item.Value, value))
                {
                    return item.Description;
                }
            }
            return base.GetDisplayText(value);
        }
    }

    /// <summary>Settings of a numeric spin editor.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal m_minValue;
        private decimal m_maxValue = 100;
        private bool m_isFloatValue = true;

        public decimal Increment { get; set; } = 1;
        public override string EditorTypeName { get { return "SpinEdit"; } }

        public decimal MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; OnChanged(); }
        }

        public decimal MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; OnChanged(); }
        }

        public bool IsFloatValue
        {
            get { return m_isFloatValue; }
            set { m_isFloatValue = value; OnChanged(); }
        }
    }

    /// <summary>Settings of a check editor.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_caption;

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; OnChanged(); }
        }

        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool AutoWidth { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool HotTrackWhenReadOnly { get; set; } = true;
        public override string EditorTypeName { get { return "CheckEdit"; } }

        /// <summary>A view info for painting a check box outside an editor.</summary>
        public virtual BaseEditViewInfo CreateViewInfo()
        {
            return new CheckEditViewInfo(this);
        }

        /// <summary>A painter for that view info.</summary>
        public virtual BaseEditPainter CreatePainter()
        {
            return new CheckEditPainter();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit check)
            {
                m_caption = check.Caption;
                CheckStyle = check.CheckStyle;
            }
        }
    }

    /// <summary>Settings of a picture editor.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureBoxSizeMode SizeMode { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public override string EditorTypeName { get { return "PictureEdit"; } }
    }

    /// <summary>Settings of a progress bar.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int m_maximum = 100;
        private int m_minimum;
        private int m_step = 10;

        public int Maximum { get { return m_maximum; } set { m_maximum = value; OnChanged(); } }
        public int Minimum { get { return m_minimum; } set { m_minimum = value; OnChanged(); } }
        public int Step { get { return m_step; } set { m_step = value; OnChanged(); } }
        public bool ShowTitle { get; set; }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
    }

    /// <summary>Repository items of a grid, by name.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        /// <summary>The item of that name, or null.</summary>
        public RepositoryItem this[string name]
        {
            get
            {
                foreach (RepositoryItem item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}
