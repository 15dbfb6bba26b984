namespace SelsaRen.Common.UI
{
    /// <summary>
    /// Options that hold the chosen colour theme.
    /// </summary>
    public interface IThemeOptions
    {
        /// <summary>Name of the theme (one of <see cref="Theming.Themes"/>).</summary>
        string Theme { get; set; }
    }
}
