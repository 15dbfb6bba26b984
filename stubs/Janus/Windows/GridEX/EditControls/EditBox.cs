// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    /// <summary>
    /// Which button the edit box shows at its right edge.
    /// </summary>
    public enum EditButtonStyle
    {
        NoButton,
        ComboDrop
    }

    /// <summary>
    /// Text box stand-in over the Windows Forms TextBox, with an optional drop button at its right edge whose
    /// click raises ButtonClick.
    /// </summary>
    public class EditBox : TextBox
    {
        #region Fields

        private EditButtonStyle m_ButtonStyle = EditButtonStyle.NoButton;
        private Button m_Button;
        private TextAlignment m_TextAlignment = TextAlignment.Near;
        private VisualStyle m_VisualStyle = VisualStyle.Office2003;
        private Size m_AutoScrollMargin;
        private Size m_AutoScrollMinSize;

        #endregion

        #region Properties

        /// <summary>
        /// ComboDrop shows the drop button; NoButton hides it.
        /// </summary>
        public EditButtonStyle ButtonStyle
        {
            get { return m_ButtonStyle; }
            set
            {
                m_ButtonStyle = value;
                if (value != EditButtonStyle.NoButton && m_Button == null)
                {
                    m_Button = new Button { Dock = DockStyle.Right, Width = 17, Text = "\u25BC", TabStop = false, Cursor = Cursors.Default };
                    m_Button.Click += (s, e) => OnButtonClick(EventArgs.Empty);
                    Controls.Add(m_Button);
                }
                if (m_Button != null)
                {
                    m_Button.Visible = value != EditButtonStyle.NoButton;
                }
            }
        }

        /// <summary>
        /// Text placement, mapped onto the base TextAlign (Justify shows as Near).
        /// </summary>
        public TextAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set
            {
                m_TextAlignment = value;
                TextAlign = value == TextAlignment.Center ? HorizontalAlignment.Center
                    : value == TextAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Drawing style (stored).
        /// </summary>
        public VisualStyle VisualStyle
        {
            get { return m_VisualStyle; }
            set { m_VisualStyle = value; }
        }

        /// <summary>
        /// Scroll margin of the original control (stored; a text box does not scroll its area).
        /// </summary>
        public Size AutoScrollMargin
        {
            get { return m_AutoScrollMargin; }
            set { m_AutoScrollMargin = value; }
        }

        /// <summary>
        /// Least scroll area of the original control (stored).
        /// </summary>
        public Size AutoScrollMinSize
        {
            get { return m_AutoScrollMinSize; }
            set { m_AutoScrollMinSize = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the user clicks the edit box's button.
        /// </summary>
        public event EventHandler ButtonClick;

        protected virtual void OnButtonClick(EventArgs e)
        {
            ButtonClick?.Invoke(this, e);
        }

        #endregion
    }
}
