// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.Drawing;

namespace DevExpress.Utils
{
    #region Enums

    /// <summary>A three-state boolean: true, false or the control's default.</summary>
    public enum DefaultBoolean { True, False, Default }

    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Vertical text alignment.</summary>
    public enum VertAlignment { Default, Top, Center, Bottom }

    /// <summary>Text wrapping mode.</summary>
    public enum WordWrap { Default, Wrap, NoWrap }

    /// <summary>Kind of formatting applied to a value.</summary>
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>When a cell editor opens.</summary>
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    #endregion

    /// <summary>Which appearance values are in use (stored only).</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Text alignment and wrapping (stored only).</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Stored look of an element: font, colours and text options.</summary>
    public class AppearanceObject
    {
        #region Fields
        private readonly AppearanceOptions m_options = new AppearanceOptions();
        private readonly TextOptions m_textOptions = new TextOptions();
        #endregion

        #region Properties
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get { return m_options; } }
        public TextOptions TextOptions { get { return m_textOptions; } }
        #endregion
    }

    /// <summary>Format of a displayed value.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }
}
