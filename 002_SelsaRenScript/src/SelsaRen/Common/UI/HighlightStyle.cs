using System.Drawing;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// The colours a grid highlights a kind of cell with. <see cref="Color.Empty"/> keeps the
    /// grid's own colour.
    /// </summary>
    public class HighlightStyle
    {
        #region Fields

        private readonly Color m_defaultForeColor;
        private readonly Color m_defaultBackColor;

        #endregion

        /// <summary>A style with the given default colours.</summary>
        public HighlightStyle(Color foreColor, Color backColor)
        {
            m_defaultForeColor = foreColor;
            m_defaultBackColor = backColor;
            Reset();
        }

        #region Properties

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        #endregion

        #region Methods

        /// <summary>Takes the colours of another style.</summary>
        public void CopyFrom(HighlightStyle other)
        {
            if (other == null)
            {
                return;
            }
            ForeColor = other.ForeColor;
            BackColor = other.BackColor;
        }

        /// <summary>Goes back to the colours given at creation.</summary>
        public void Reset()
        {
            ForeColor = m_defaultForeColor;
            BackColor = m_defaultBackColor;
        }

        #endregion
    }
}
