using SelsaRen.Common.SourceControl.Interfaces.Actions;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// A file in a source control repository.
    /// </summary>
    public interface ISourceControlFile : ISourceControlItem
    {
        /// <summary>
        /// Gets the path of the local copy.
        /// </summary>
        string LocalPath { get; }

        /// <summary>
        /// Gets the lock comment.
        /// </summary>
        string LockComment { get; }

        /// <summary>
        /// Checks the file out.
        /// </summary>
        ISourceControlResponse CheckOut(bool setLock, string comment, bool overwrite);

        /// <summary>
        /// Gets the latest version into the local copy.
        /// </summary>
        ISourceControlResponse Get(bool overwrite);

        /// <summary>
        /// Gets the latest version of the file.
        /// </summary>
        ISourceControlResponse GetLatestVersion(string localPath, bool overwrite);

        /// <summary>
        /// Gets the version that carries a label.
        /// </summary>
        ISourceControlResponse GetByLabel(string labelName, string localPath, bool overwrite);

        /// <summary>
        /// Undoes a check-out.
        /// </summary>
        ISourceControlResponse UndoCheckOut(SourceControlUndoCheckoutAction action);

        /// <summary>
        /// Checks the local copy in.
        /// </summary>
        ISourceControlResponse CheckIn(bool keepLock, string comment);

        /// <summary>
        /// Deletes the file.
        /// </summary>
        ISourceControlResponse Delete(string comment);
    }
}
