namespace SelsaRen.Common.Editor
{
    /// <summary>
    /// Marks the options objects that hold a product's editor settings.
    /// </summary>
    public interface IEditorOptions
    {
    }
}
