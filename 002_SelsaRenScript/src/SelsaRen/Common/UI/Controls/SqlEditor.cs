using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// A plain SQL text editor: monospaced text with an optional cut/copy/paste menu. Text is the
    /// edited script.
    /// </summary>
    public class SqlEditor : XtraUserControl
    {
        #region Fields

        private readonly RichTextBox m_text = new RichTextBox();
        private readonly ContextMenuStrip m_menu = new ContextMenuStrip();
        private string m_file;

        #endregion

        /// <summary>An empty editor.</summary>
        public SqlEditor()
        {
            m_text.Dock = DockStyle.Fill;
            m_text.BorderStyle = BorderStyle.None;
            m_text.Font = new Font(FontFamily.GenericMonospace, 9f);
            m_text.WordWrap = false;
            m_text.AcceptsTab = true;
            m_text.DetectUrls = false;
            m_text.ScrollBars = RichTextBoxScrollBars.Both;
            m_text.TextChanged += (s, e) => OnTextChanged(e);
            m_menu.Items.Add("Cut", null, (s, e) => m_text.Cut());
            m_menu.Items.Add("Copy", null, (s, e) => m_text.Copy());
            m_menu.Items.Add("Paste", null, (s, e) => m_text.Paste());
            m_menu.Items.Add("Select all", null, (s, e) => m_text.SelectAll());
            m_text.ContextMenuStrip = m_menu;
            Controls.Add(m_text);
        }

        #region Properties

        /// <summary>The script.</summary>
        public override string Text
        {
            get { return m_text.Text; }
            set { m_text.Text = value ?? string.Empty; }
        }

        /// <summary>Whether the text may be changed.</summary>
        public bool ReadOnly
        {
            get { return m_text.ReadOnly; }
            set { m_text.ReadOnly = value; }
        }

        /// <summary>Zero-based line of the caret; setting it moves the caret to that line.</summary>
        public int CurrentLine
        {
            get { return m_text.GetLineFromCharIndex(m_text.SelectionStart); }
            set
            {
                int index = m_text.GetFirstCharIndexFromLine(Math.Max(0, value));
                if (index >= 0)
                {
                    m_text.SelectionStart = index;
                    m_text.SelectionLength = 0;
                }
            }
        }

        /// <summary>Whether the right-click edit menu is shown.</summary>
        public bool EnableContextMenu
        {
            get { return m_text.ContextMenuStrip != null; }
            set { m_text.ContextMenuStrip = value ? m_menu : null; }
        }

        /// <summary>
        /// The file the script comes from; setting the path of an existing file loads it.
        /// </summary>
        public string File
        {
            get { return m_file; }
            set
            {
                m_file = value;
                if (!string.IsNullOrEmpty(value) && System.IO.File.Exists(value))
                {
                    Text = System.IO.File.ReadAllText(value);
                }
            }
        }

        /// <summary>The scroll bars shown: both, when needed.</summary>
        public SqlEditorScrollBarType SqlEditorScrollBarType { get; set; }

        #endregion

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            m_text.BackColor = BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty && m_text.BackColor != Appearance.BackColor)
            {
                m_text.BackColor = Appearance.BackColor;
            }
            base.OnLayout(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
