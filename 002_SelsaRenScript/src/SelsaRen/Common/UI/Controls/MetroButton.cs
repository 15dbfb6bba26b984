using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// A flat option button with an image and a caption. Buttons with the same parent form a radio
    /// group: checking one unchecks the others. A click only raises Click; the handler sets
    /// <see cref="Checked"/>.
    /// </summary>
    public class MetroButton : Button
    {
        #region Fields

        private readonly ToolTip m_toolTip = new ToolTip();
        private bool m_checked;
        private string m_tooltip;

        #endregion

        /// <summary>An unchecked button without caption or image.</summary>
        public MetroButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TextAlign = ContentAlignment.MiddleLeft;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            UpdateLook();
        }

        #region Properties

        /// <summary>Text beside the image.</summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value ?? string.Empty; }
        }

        /// <summary>Whether the button is the selected one of its group.</summary>
        public bool Checked
        {
            get { return m_checked; }
            set
            {
                m_checked = value;
                if (value && Parent != null)
                {
                    foreach (Control sibling in Parent.Controls)
                    {
                        MetroButton other = sibling as MetroButton;
                        if (other != null && other != this && other.m_checked)
                        {
                            other.m_checked = false;
                            other.UpdateLook();
                        }
                    }
                }
                UpdateLook();
            }
        }

        /// <summary>Tool tip text shown over the button.</summary>
        public string Tooltip
        {
            get { return m_tooltip; }
            set
            {
                m_tooltip = value;
                m_toolTip.SetToolTip(this, value ?? string.Empty);
            }
        }

        #endregion

        private void UpdateLook()
        {
            BackColor = m_checked ? Color.FromArgb(204, 228, 247) : SystemColors.Control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
