using System.Windows.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// Lets the user pick a colour theme; the pick is written into <see cref="ThemeOptions"/> and
    /// applied at once.
    /// </summary>
    public class ThemeChooser : UserControl
    {
        #region Fields

        private readonly ComboBox m_themes = new ComboBox();
        private IThemeOptions m_options;

        #endregion

        /// <summary>A chooser of <see cref="Theming.Themes"/>.</summary>
        public ThemeChooser()
        {
            Label label = new Label { Text = "Theme:", AutoSize = true, Left = 0, Top = 6 };
            m_themes.DropDownStyle = ComboBoxStyle.DropDownList;
            m_themes.Items.AddRange(Theming.Themes);
            m_themes.SetBounds(80, 2, 160, 22);
            m_themes.SelectedIndexChanged += (s, e) =>
            {
                if (m_options != null && m_themes.SelectedItem != null)
                {
                    m_options.Theme = (string)m_themes.SelectedItem;
                    Theming.ApplyThemes(m_options);
                }
            };
            Controls.Add(label);
            Controls.Add(m_themes);
            Height = 28;
        }

        /// <summary>The options the chosen theme is kept in; setting them shows their theme.</summary>
        public IThemeOptions ThemeOptions
        {
            get { return m_options; }
            set
            {
                m_options = null;
                m_themes.SelectedItem = value == null ? null : value.Theme;
                m_options = value;
            }
        }
    }
}
