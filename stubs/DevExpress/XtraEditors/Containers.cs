// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    #region Enums
    /// <summary>How a label sizes itself.</summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>Where a button's image sits relative to its text.</summary>
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>Where a button's image sits.</summary>
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    #endregion

    /// <summary>Image settings of a button; setting Image shows it on the button.</summary>
    public class ButtonImageOptions
    {
        private readonly ButtonBase m_owner;
        private Image m_image;

        public ButtonImageOptions(ButtonBase owner)
        {
            m_owner = owner;
        }

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; m_owner.Image = value; }
        }

        public ImageLocation Location { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object SvgImage { get; set; }
    }

    /// <summary>Shows a caption written in the suite's HTML-like markup as plain text.</summary>
    internal static class HtmlText
    {
        /// <summary>Line breaks become new lines (repeats folded); the other tags are dropped.</summary>
        public static string Plain(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0)
            {
                return text;
            }
            string plain = System.Text.RegularExpressions.Regex.Replace(text, @"(<br\s*/?>)+", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return System.Text.RegularExpressions.Regex.Replace(plain, @"</?(br|b|i|u|s|size|color|backcolor|font|href)\b[^>]*>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : Button
    {
        #region Fields
        private readonly ButtonImageOptions m_imageOptions;
        private readonly ToolTip m_toolTip = new ToolTip();
        private SuperToolTip m_superTip;
        #endregion

        #region Construction
        public SimpleButton()
        {
            m_imageOptions = new ButtonImageOptions(this);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
        #endregion

        #region Properties
        public ButtonImageOptions ImageOptions { get { return m_imageOptions; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public IStyleController StyleController { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Whether the button takes the focus when clicked or tabbed to.</summary>
        public bool AllowFocus
        {
            get { return TabStop; }
            set { TabStop = value; SetStyle(ControlStyles.Selectable, value); }
        }

        /// <summary>The super tool tip, shown as the button's tool tip.</summary>
        public SuperToolTip SuperTip
        {
            get { return m_superTip; }
            set { m_superTip = value; m_toolTip.SetToolTip(this, value?.ToString()); }
        }

        public string ToolTip
        {
            get { return m_toolTip.GetToolTip(this); }
            set { m_toolTip.SetToolTip(this, value); }
        }

        public string ToolTipTitle
        {
            get { return m_toolTip.ToolTipTitle; }
            set { m_toolTip.ToolTipTitle = value ?? string.Empty; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A button with a drop-down part: a click on the arrow (right 16 px) shows DropDownControl.</summary>
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;
        private bool m_arrowPressed;

        public object DropDownControl { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_arrowPressed = e.X >= Width - ArrowWidth && DropDownControl is DevExpress.XtraBars.PopupMenu;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_arrowPressed)
            {
                m_arrowPressed = false;
                ((DevExpress.XtraBars.PopupMenu)DropDownControl).ShowPopup(PointToScreen(new Point(0, Height)));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownControl != null)
            {
                int x = Width - ArrowWidth / 2 - 4, y = Height / 2 - 1;
                pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            }
        }
    }

    /// <summary>A toggle button over a button-look check box; buttons of one GroupIndex act as radio buttons.</summary>
    public class CheckButton : CheckBox
    {
        #region Fields
        private readonly ButtonImageOptions m_imageOptions;
        #endregion

        #region Construction
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            m_imageOptions = new ButtonImageOptions(this);
        }
        #endregion

        /// <summary>The caption; markup shows as plain text.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = HtmlText.Plain(value); }
        }

        #region Properties
        public ButtonImageOptions ImageOptions { get { return m_imageOptions; } }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public IStyleController StyleController { get; set; }

        /// <summary>Buttons of the same parent and group index (not -1) uncheck one another.</summary>
        public int GroupIndex { get; set; } = -1;

        public bool AllowFocus
        {
            get { return TabStop; }
            set { TabStop = value; SetStyle(ControlStyles.Selectable, value); }
        }
        #endregion

        #region Methods
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && GroupIndex != -1 && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    if (c != this && c is CheckButton other && other.GroupIndex == GroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (GroupIndex != -1 && Checked)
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

    /// <summary>A text label.</summary>
    public class LabelControl : Label
    {
        #region Fields
        private LabelAutoSizeMode m_autoSizeMode;
        private readonly ToolTip m_toolTip = new ToolTip();
        private SuperToolTip m_superTip;
        #endregion

        #region Construction
        public LabelControl()
        {
            AutoSize = true;
        }
        #endregion

        #region Properties
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }

        /// <summary>Horizontal sizes to the text; None and Vertical keep the set width.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return m_autoSizeMode; }
            set { m_autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        /// <summary>The super tool tip, shown as the label's tool tip.</summary>
        public SuperToolTip SuperTip
        {
            get { return m_superTip; }
            set { m_superTip = value; m_toolTip.SetToolTip(this, value?.ToString()); }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A label whose text is a link; clicking it raises HyperlinkClick.</summary>
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            ForeColor = Color.Blue;
            Cursor = Cursors.Hand;
        }

        /// <summary>Raised when the link is clicked.</summary>
        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { MouseArgs = e, Text = Text, Link = Text });
        }
    }

    /// <summary>A panel.</summary>
    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        public new BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A panel with a caption.</summary>
    public class GroupControl : GroupBox, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        private bool m_showCaption = true;
        private string m_caption;

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }

        /// <summary>Whether the caption is shown.</summary>
        public bool ShowCaption
        {
            get { return m_showCaption; }
            set
            {
                if (m_showCaption == value)
                {
                    return;
                }
                if (!value)
                {
                    m_caption = Text;
                    base.Text = string.Empty;
                }
                else
                {
                    base.Text = m_caption;
                }
                m_showCaption = value;
            }
        }

        public override string Text
        {
            get { return m_showCaption ? base.Text : m_caption; }
            set
            {
                if (m_showCaption)
                {
                    base.Text = value;
                }
                else
                {
                    m_caption = value;
                }
            }
        }
    }

    /// <summary>A docked side panel.</summary>
    public class SidePanel : Panel
    {
    }

    /// <summary>A panel that scrolls its content.</summary>
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Forwards the mouse wheel of child controls to a scrollable panel.</summary>
    public class ScrollHelper
    {
        private readonly ScrollableControl m_target;

        public ScrollHelper(ScrollableControl target)
        {
            m_target = target;
        }

        /// <summary>Scrolls the target when the wheel turns over any of the controls or their children.</summary>
        public void SubscribeToMouseWheel(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                c.MouseWheel += OnMouseWheel;
                SubscribeToMouseWheel(c.Controls);
            }
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            if (m_target.VerticalScroll.Visible)
            {
                int y = -m_target.AutoScrollPosition.Y - e.Delta;
                m_target.AutoScrollPosition = new Point(-m_target.AutoScrollPosition.X, Math.Max(0, y));
            }
        }
    }

    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A form.</summary>
    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Base of the scroll bars.</summary>
    public interface ScrollBarBase
    {
        bool Enabled { get; set; }
    }

    /// <summary>A vertical scroll bar.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar, ScrollBarBase
    {
    }

    /// <summary>What a message box shows.</summary>
    public class XtraMessageBoxArgs
    {
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
        public Icon Icon { get; set; }
        public IWin32Window Owner { get; set; }
    }

    /// <summary>Asks the user through a Windows Forms message box.</summary>
    public static class XtraMessageBox
    {
        /// <summary>Whether long texts are wrapped (stored only).</summary>
        public static bool SmartTextWrap { get; set; }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>Shows the args' text and caption with the nearest standard set of buttons.</summary>
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            return MessageBox.Show(args.Owner, args.Text, args.Caption, ToButtons(args.Buttons));
        }

        private static MessageBoxButtons ToButtons(DialogResult[] buttons)
        {
            if (buttons == null || buttons.Length <= 1)
            {
                return MessageBoxButtons.OK;
            }
            bool has(DialogResult r) => Array.IndexOf(buttons, r) >= 0;
            if (has(DialogResult.Yes))
            {
                return has(DialogResult.Cancel) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
            }
            if (has(DialogResult.Retry))
            {
                return has(DialogResult.Abort) ? MessageBoxButtons.AbortRetryIgnore : MessageBoxButtons.RetryCancel;
            }
            return MessageBoxButtons.OKCancel;
        }
    }
}
