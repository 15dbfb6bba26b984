using System.Collections.Generic;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// The child items of a folder.
    /// </summary>
    public interface ISourceControlItemList : IEnumerable<ISourceControlItem>
    {
        /// <summary>
        /// Gets the number of items.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets an item by position.
        /// </summary>
        ISourceControlItem this[int index] { get; }

        /// <summary>
        /// Copies the items into an array.
        /// </summary>
        void CopyTo(ISourceControlItem[] array, int index);
    }
}
