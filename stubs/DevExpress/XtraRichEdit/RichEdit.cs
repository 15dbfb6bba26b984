// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }

    /// <summary>Scroll bar setting; applied to the owning editor.</summary>
    public class ScrollbarOptions
    {
        private readonly RichTextBox m_owner;
        private readonly bool m_vertical;
        private RichEditScrollbarVisibility m_visibility;

        internal ScrollbarOptions(RichTextBox owner, bool vertical)
        {
            m_owner = owner;
            m_vertical = vertical;
        }

        public RichEditScrollbarVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                m_visibility = value;
                RichTextBoxScrollBars other = m_owner.ScrollBars;
                bool on = value != RichEditScrollbarVisibility.Hidden;
                bool h = m_vertical ? other == RichTextBoxScrollBars.Both || other == RichTextBoxScrollBars.Horizontal : on;
                bool v = m_vertical ? on : other == RichTextBoxScrollBars.Both || other == RichTextBoxScrollBars.Vertical;
                m_owner.ScrollBars = h && v ? RichTextBoxScrollBars.Both : h ? RichTextBoxScrollBars.Horizontal : v ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.None;
            }
        }
    }

    public class RichEditControlOptions
    {
        internal RichEditControlOptions(RichTextBox owner)
        {
            VerticalScrollbar = new ScrollbarOptions(owner, true);
        }

        public ScrollbarOptions VerticalScrollbar { get; private set; }
    }

    /// <summary>A rich text editor over a RichTextBox.</summary>
    public class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            Options = new RichEditControlOptions(this);
        }

        public RichEditControlOptions Options { get; private set; }
    }
}
