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

        #region Methods

        /// <summary>The theme used when none was chosen.</summary>
        public static string GetDefaultTheme()
        {
            return Themes[0];
        }

        /// <summary>
        /// Applies the theme of <paramref name="options"/>. The windows here are plain controls with
        /// one look, so there is nothing to repaint.
        /// </summary>
        public static void ApplyThemes(IThemeOptions options)
        {
        }

        #endregion
    }
}
