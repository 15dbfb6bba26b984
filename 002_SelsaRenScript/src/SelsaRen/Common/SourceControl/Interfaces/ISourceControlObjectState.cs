namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// The state an item was left in by a version.
    /// </summary>
    public interface ISourceControlObjectState
    {
        /// <summary>
        /// Gets the action the version made on the item (added, edited ...), empty when unknown.
        /// </summary>
        string Action { get; }
    }
}
