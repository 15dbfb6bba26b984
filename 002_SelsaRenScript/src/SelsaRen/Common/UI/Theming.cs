using System;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// The colour themes the windows can use.
    /// </summary>
    public static class Theming
    {
        #region Fields

        /// <summary>The theme names, the default first.</summary>
        public static readonly string[] Themes = { "Light", "Blue", "Dark" };

        #endregion

        #region Properties

        /// <summary>The theme last applied.</summary>
        public static string CurrentTheme { get; private set; } = Themes[0];

        #endregion

        #region Methods

        /// <summary>The theme used when none was chosen.</summary>
        public static string GetDefaultTheme()
        {
            return Themes[0];
        }

        /// <summary>
        /// Applies the theme of <paramref name="options"/>; an unknown or empty name gives the
        /// default theme.
        /// </summary>
        public static void ApplyThemes(IThemeOptions options)
        {
            string theme = options == null ? null : options.Theme;
            if (Array.IndexOf(Themes, theme) < 0)
            {
                theme = GetDefaultTheme();
            }
            CurrentTheme = theme;
        }

        #endregion
    }
}
