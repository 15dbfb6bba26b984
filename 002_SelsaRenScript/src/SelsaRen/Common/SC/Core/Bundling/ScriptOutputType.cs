namespace SelsaRen.Common.SC.Core.Bundling
{
    /// <summary>
    /// Whether the scripts go to a single file or one file per object.
    /// </summary>
    public enum ScriptOutputType
    {
        Single,
        Separate
    }
}
