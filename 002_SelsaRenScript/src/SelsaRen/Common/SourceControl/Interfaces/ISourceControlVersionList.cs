namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// The versions of an item, oldest first.
    /// </summary>
    public interface ISourceControlVersionList
    {
        /// <summary>Gets the number of versions.</summary>
        int Count { get; }

        /// <summary>Gets a version by position.</summary>
        ISourceControlVersion this[int index] { get; }
    }
}
