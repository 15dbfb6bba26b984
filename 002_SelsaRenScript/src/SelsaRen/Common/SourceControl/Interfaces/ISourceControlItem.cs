using SelsaRen.Common.SourceControl.Interfaces.Types;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// A file or folder in a source control repository.
    /// </summary>
    public interface ISourceControlItem
    {
        /// <summary>
        /// Gets the item name ("$" for the root).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the path in the repository, "$/folder/file".
        /// </summary>
        string RepositoryPath { get; }

        /// <summary>
        /// Gets the folder holding the item; null for the root.
        /// </summary>
        ISourceControlFolder Parent { get; }

        /// <summary>
        /// Gets the labels of the item.
        /// </summary>
        ISourceControlLabelList Labels { get; }

        /// <summary>
        /// Gets the versions of the item, oldest first.
        /// </summary>
        ISourceControlVersionList Versions { get; }

        /// <summary>
        /// Reloads the item state.
        /// </summary>
        void Refresh(bool isSmartUpdate);

        /// <summary>
        /// Drops the loaded state so that it is loaded again when next used.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Gets the lock status.
        /// </summary>
        SourceControlLockStatus GetLockStatus(bool needRefresh);

        /// <summary>
        /// Labels a version of the item.
        /// </summary>
        ISourceControlResponse AddLabel(string labelName, ISourceControlVersion version, string comment);

        /// <summary>
        /// Renames the item.
        /// </summary>
        ISourceControlResponse Rename(string newName, string comment);

        /// <summary>
        /// Debug text, indented by alignPosition tabs.
        /// </summary>
        string ToString(int alignPosition, string paramName);
    }
}
