namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// The scroll bars of a <see cref="SqlEditor"/>.
    /// </summary>
    public enum SqlEditorScrollBarType
    {
        /// <summary>Both scroll bars, shown when needed.</summary>
        Simple
    }
}
