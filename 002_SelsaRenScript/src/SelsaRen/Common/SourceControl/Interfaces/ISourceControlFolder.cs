using System.Collections.Generic;
using SelsaRen.Common.SourceControl.Interfaces.Actions;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// A folder in a source control repository, mapped onto a local folder.
    /// </summary>
    public interface ISourceControlFolder : ISourceControlItem
    {
        #region Properties

        /// <summary>
        /// Gets the local folder the repository folder is mapped onto.
        /// </summary>
        string LocalPath { get; }

        /// <summary>
        /// Gets the child items (loaded on first use); null makes them load again.
        /// </summary>
        ISourceControlItemList Items { get; set; }

        /// <summary>
        /// Gets or sets whether the children are loaded recursively.
        /// </summary>
        bool LoadItemsRecursive { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Checks the folder out into its local path.
        /// </summary>
        ISourceControlResponse CheckOut(bool setLock, bool recursive, string comment, bool overwrite);

        /// <summary>
        /// Checks the folder out into its local path, within a timeout in seconds.
        /// </summary>
        ISourceControlResponse CheckOut(bool setLock, bool recursive, string comment, bool overwrite, int timeout);

        /// <summary>
        /// Gets the latest version into the local path.
        /// </summary>
        ISourceControlResponse Get(bool recursive, bool overwrite);

        /// <summary>
        /// Gets the latest version of the folder and everything in it.
        /// </summary>
        ISourceControlResponse GetLatestVersion(string localPath, bool recursive, bool overwrite);

        /// <summary>
        /// Gets the version that carries a label.
        /// </summary>
        ISourceControlResponse GetByLabel(string labelName, string localPath, bool recursive, bool overwrite);

        /// <summary>
        /// Undoes a check-out.
        /// </summary>
        ISourceControlResponse UndoCheckOut(SourceControlUndoCheckoutAction action, bool recursive);

        /// <summary>
        /// Checks the local copy in.
        /// </summary>
        ISourceControlResponse CheckIn(bool keepLock, bool recursive, string comment);

        /// <summary>
        /// Creates a child folder.
        /// </summary>
        ISourceControlResponse CreateFolder(string name, out ISourceControlFolder addedFolder);

        /// <summary>
        /// Adds a local folder.
        /// </summary>
        ISourceControlResponse AddFolder(string localPath, string comment);

        /// <summary>
        /// Adds a local folder and returns the added item.
        /// </summary>
        ISourceControlResponse AddFolder(string localPath, string comment, out ISourceControlFolder addedFolder);

        /// <summary>
        /// Adds a local file.
        /// </summary>
        ISourceControlResponse AddFile(string localPath, string comment);

        /// <summary>
        /// Adds a local file and returns the added item.
        /// </summary>
        ISourceControlResponse AddFile(string localPath, string comment, out ISourceControlFile addedFile);

        /// <summary>
        /// Adds local files.
        /// </summary>
        ISourceControlResponse AddFiles(IEnumerable<string> filesPaths, string comment);

        /// <summary>
        /// Deletes the folder.
        /// </summary>
        ISourceControlResponse Delete(string comment);

        /// <summary>
        /// Deletes the folder's items.
        /// </summary>
        ISourceControlResponse Clean(string comment);

        /// <summary>
        /// Finds an item by its repository path.
        /// </summary>
        ISourceControlItem Find(string path);

        /// <summary>
        /// Maps the folder onto a local path.
        /// </summary>
        void SetLocalPath(string localPath, bool recursive);

        #endregion
    }
}
