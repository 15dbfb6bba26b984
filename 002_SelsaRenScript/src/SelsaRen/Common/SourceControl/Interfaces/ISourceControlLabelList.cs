namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// The labels of an item.
    /// </summary>
    public interface ISourceControlLabelList
    {
        /// <summary>Gets the number of labels.</summary>
        int Count { get; }

        /// <summary>Gets a label by position.</summary>
        ISourceControlLabel this[int index] { get; }

        /// <summary>Finds a label by name (case ignored); null when there is none.</summary>
        ISourceControlLabel Find(string name);
    }
}
