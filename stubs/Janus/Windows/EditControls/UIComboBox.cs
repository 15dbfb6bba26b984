// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System;
using System.Windows.Forms;

namespace Janus.Windows.EditControls
{
    #region Enums

    /// <summary>
    /// Whether the combo's text can be typed (Combo) or only picked from the list.
    /// </summary>
    public enum ComboStyle
    {
        Combo,
        DropDownList
    }

    /// <summary>
    /// Horizontal placement of the combo's text.
    /// </summary>
    public enum TextAlignment
    {
        Near,
        Center,
        Far,
        Justify
    }

    #endregion

    /// <summary>
    /// Combo box stand-in over the Windows Forms ComboBox: items, selection, text and the drop-down are the
    /// base control's; Closed is raised when the list closes.
    /// </summary>
    public class UIComboBox : ComboBox
    {
        #region Fields

        private TextAlignment m_TextAlignment = TextAlignment.Near;
        private UI.VisualStyle m_VisualStyle = UI.VisualStyle.Office2003;

        #endregion

        #region Properties

        /// <summary>
        /// Combo lets the user type; DropDownList only picks an item.
        /// </summary>
        public ComboStyle ComboStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo; }
            set { DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>
        /// Text placement (stored; the base combo draws its text near).
        /// </summary>
        public TextAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set { m_TextAlignment = value; }
        }

        /// <summary>
        /// Drawing style (stored).
        /// </summary>
        public UI.VisualStyle VisualStyle
        {
            get { return m_VisualStyle; }
            set { m_VisualStyle = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the drop-down list closes.
        /// </summary>
        public event EventHandler Closed;

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            Closed?.Invoke(this, e);
        }

        #endregion
    }
}
