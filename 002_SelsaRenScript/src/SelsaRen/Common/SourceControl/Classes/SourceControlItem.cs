using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Common.SourceControl.Exceptions;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using SelsaRen.Common.SourceControl.PathAnalyze;

namespace SelsaRen.Common.SourceControl.Classes
{
    /// <summary>
    /// The base of a driver's files and folders: the loaded state (items, labels, versions, lock),
    /// the checks made before an operation and the state kept in step after it.
    /// </summary>
    public abstract class SourceControlItem : ISourceControlItem
    {
        #region Fields

        /// <summary>The child items of a folder; null until loaded.</summary>
        protected SourceControlItemList m_items;

        /// <summary>Whether a folder loads its children recursively.</summary>
        protected bool m_isLoadItemsRecursive;

        /// <summary>The labels; null until loaded.</summary>
        protected SourceControlLabelList m_labels;

        /// <summary>The versions; null until loaded.</summary>
        protected SourceControlVersionList m_versions;

        /// <summary>The lock status, as the driver last read it.</summary>
        protected SourceControlLockStatus m_lockStatus;

        /// <summary>The lock comment.</summary>
        protected string m_lockComment;

        private readonly SourceControlImplementor m_implementor;
        private readonly ISourceControlFolder m_parent;
        private bool m_isObsolete;

        #endregion

        #region Constructors

        /// <summary>
        /// An item of an implementor's tree; the root has no parent.
        /// </summary>
        protected SourceControlItem(SourceControlImplementor implementor, ISourceControlFolder parent)
        {
            m_implementor = implementor;
            m_parent = parent;
        }

        #endregion

        #region Properties

        /// <summary>Gets the item name.</summary>
        public abstract string Name { get; }

        /// <summary>Gets the implementor the item belongs to.</summary>
        public SourceControlImplementor Implementor
        {
            get { return m_implementor; }
        }

        /// <summary>Gets the parent folder; null for the root.</summary>
        public ISourceControlFolder Parent
        {
            get { return m_parent; }
        }

        /// <summary>Gets the repository path: "$" for the root, then "/name" for each level.</summary>
        public string RepositoryPath
        {
            get { return m_parent == null ? "$" : m_parent.RepositoryPath.TrimEnd('/') + "/" + Name; }
        }

        /// <summary>Gets the labels, loaded on first use.</summary>
        public ISourceControlLabelList Labels
        {
            get
            {
                CheckObsoleteStatus();
                return m_labels ?? (m_labels = new SourceControlLabelList(this));
            }
        }

        /// <summary>Gets the versions, loaded on first use.</summary>
        public ISourceControlVersionList Versions
        {
            get
            {
                CheckObsoleteStatus();
                return m_versions ?? (m_versions = new SourceControlVersionList(this));
            }
        }

        /// <summary>Gets the number of the latest version; 0 when there is none.</summary>
        public long Version
        {
            get { return Versions.Count > 0 ? Versions[Versions.Count - 1].VersionNumber : 0; }
        }

        #endregion

        #region Methods - Public

        /// <summary>Reloads the state: labels, versions and lock are read again when next used.</summary>
        public virtual void Refresh(bool isSmartUpdate)
        {
            CheckObsoleteStatus();
            CleanState();
        }

        /// <summary>Drops the loaded state.</summary>
        public virtual void Invalidate()
        {
            CleanState();
        }

        /// <summary>Marks the item obsolete: it no longer stands for a repository item.</summary>
        public void Obsolete()
        {
            m_isObsolete = true;
        }

        /// <summary>Gets the lock status.</summary>
        public virtual SourceControlLockStatus GetLockStatus(bool needRefresh)
        {
            CheckObsoleteStatus();
            if (needRefresh)
            {
                Refresh(true);
            }
            LoadLockInfo();
            return m_lockStatus;
        }

        /// <summary>Labels a version of the item.</summary>
        public abstract ISourceControlResponse AddLabel(string labelName, ISourceControlVersion version, string comment);

        /// <summary>Renames the item.</summary>
        public abstract ISourceControlResponse Rename(string newName, string comment);

        /// <summary>Gets a folder's version by label; drivers that support labels override it.</summary>
        public virtual ISourceControlResponse GetByLabel(string labelName, string localPath, bool recursive, bool overwrite)
        {
            return GetByLabel(labelName, localPath, overwrite);
        }

        /// <summary>Gets a file's version by label; drivers that support labels override it.</summary>
        public virtual ISourceControlResponse GetByLabel(string labelName, string localPath, bool overwrite)
        {
            SourceControlResponse response = new SourceControlResponse();
            response.AddError("Labels are not supported: '{0}' can't be got by the label '{1}'.", RepositoryPath, labelName);
            return response;
        }

        /// <summary>Gets the latest version of a file: the file's own Get (the local path is its own).</summary>
        public virtual ISourceControlResponse GetLatestVersion(string localPath, bool overwrite)
        {
            return ((ISourceControlFile)this).Get(overwrite);
        }

        /// <summary>Checks a folder out; the timeout is the caller's, the driver's check-out runs to the end.</summary>
        public ISourceControlResponse CheckOut(bool setLock, bool recursive, string comment, bool overwrite, int timeout)
        {
            return ((ISourceControlFolder)this).CheckOut(setLock, recursive, comment, overwrite);
        }

        /// <summary>Debug text, indented by alignPosition tabs.</summary>
        public virtual string ToString(int alignPosition, string paramName)
        {
            return string.Format("{0}{1} : '{2}'\n", StringHelper.GetMultiTabString(alignPosition), paramName, RepositoryPath);
        }

        #endregion

        #region Methods - Protected

        /// <summary>Gets the local path of the item.</summary>
        protected abstract string GetLocalPath();

        /// <summary>Reads the lock status into m_lockStatus and m_lockComment.</summary>
        protected virtual void LoadLockInfo()
        {
        }

        /// <summary>Builds a folder's item list; folders override it.</summary>
        protected virtual SourceControlItemList GetListInstance()
        {
            return null;
        }

        /// <summary>Makes sure the items are loaded.</summary>
        protected void LoadItems()
        {
            if (m_items == null)
            {
                m_items = LoadItems(true);
            }
        }

        /// <summary>Gets the items: a newly loaded list when reload is set, else the loaded one.</summary>
        protected SourceControlItemList LoadItems(bool reload)
        {
            CheckObsoleteStatus();
            return reload || m_items == null ? GetListInstance() : m_items;
        }

        /// <summary>Sets the items; null makes them load again.</summary>
        protected void SetItems(SourceControlItemList items)
        {
            m_items = items;
        }

        /// <summary>Merges a newly loaded list into the loaded one, keeping the instances found in both.</summary>
        protected void SyncronizeItems(SourceControlItemList items, SourceControlItemList loaded)
        {
            if (loaded != null)
            {
                items.Synchronize(loaded);
            }
        }

        /// <summary>Drops labels, versions and the lock state.</summary>
        protected void CleanState()
        {
            m_labels = null;
            m_versions = null;
            m_lockStatus = SourceControlLockStatus.None;
            m_lockComment = null;
        }

        /// <summary>Throws when the item is obsolete.</summary>
        protected void CheckObsoleteStatus()
        {
            if (m_isObsolete)
            {
                throw new InvalidOperationException(string.Format("The source control item '{0}' is obsolete; get it again from its folder.", Name));
            }
        }

        /// <summary>Throws when the item has no implementor or is obsolete.</summary>
        protected void ValidActivationAndNotObsolete()
        {
            if (m_implementor == null)
            {
                throw new InvalidOperationException("The source control item has no implementor.");
            }
            CheckObsoleteStatus();
        }

        /// <summary>Throws when a file to add does not exist.</summary>
        protected void ValidAddFile(string localPath)
        {
            ValidActivationAndNotObsolete();
            if (!File.Exists(localPath))
            {
                throw new FileSystemException(string.Format("The file '{0}' does not exist.", localPath));
            }
        }

        /// <summary>Throws when a folder to add does not exist.</summary>
        protected void ValidAddFolder(string localPath)
        {
            ValidActivationAndNotObsolete();
            if (!Directory.Exists(localPath))
            {
                throw new FileSystemException(string.Format("The folder '{0}' does not exist.", localPath));
            }
        }

        /// <summary>Checks a file check-out: a lock the user already holds is not set again; a local copy that is kept is warned of.</summary>
        protected SourceControlResponse ValidCheckOutFile(ref bool setLock, bool overwrite)
        {
            ValidActivationAndNotObsolete();
            SourceControlResponse response = new SourceControlResponse();
            if (setLock && (m_lockStatus & SourceControlLockStatus.LockedByCurrentUser) != 0)
            {
                setLock = false;
            }
            if (!overwrite && File.Exists(GetLocalPath()))
            {
                response.AddWarning("The local file '{0}' is kept.", GetLocalPath());
            }
            return response;
        }

        /// <summary>Throws when a file can't be checked in.</summary>
        protected void ValidCheckInFile()
        {
            ValidActivationAndNotObsolete();
        }

        /// <summary>Throws when a folder can't be checked in: with requireLock it must be locked, with requireLocalCopy its local folder must exist.</summary>
        protected void ValidCheckInFolder(bool recursive, bool requireLock, bool requireLocalCopy)
        {
            ValidActivationAndNotObsolete();
            if (requireLock && m_lockStatus == SourceControlLockStatus.None)
            {
                throw new InvalidOperationException(string.Format("'{0}' is not checked out.", RepositoryPath));
            }
            if (requireLocalCopy && !Directory.Exists(GetLocalPath()))
            {
                throw new FileSystemException(string.Format("The folder '{0}' does not exist.", GetLocalPath()));
            }
        }

        /// <summary>Throws when a file can't be deleted.</summary>
        protected void ValidDeleteFile()
        {
            ValidActivationAndNotObsolete();
        }

        /// <summary>Throws when a folder can't be deleted: the root can't.</summary>
        protected void ValidDeleteFolder()
        {
            ValidActivationAndNotObsolete();
            if (m_parent == null)
            {
                throw new InvalidOperationException("The root folder can't be deleted.");
            }
        }

        /// <summary>Throws when a folder can't be cleaned.</summary>
        protected void ValidCleanFolder()
        {
            ValidActivationAndNotObsolete();
        }

        /// <summary>Throws when a check-out can't be undone; a folder that is not checked out is noted in warnings when given.</summary>
        protected void ValidUndoCheckOutFolder(bool recursive, SourceControlResponse warnings)
        {
            ValidActivationAndNotObsolete();
            if (warnings != null && m_lockStatus == SourceControlLockStatus.None)
            {
                warnings.AddWarning("'{0}' is not checked out.", RepositoryPath);
            }
        }

        /// <summary>Adds a file through the folder's own AddFile, then finds the added item by name.</summary>
        protected ISourceControlResponse AddFile(string localPath, string comment, out ISourceControlFile addedFile)
        {
            ISourceControlResponse response = ((ISourceControlFolder)this).AddFile(localPath, comment);
            addedFile = response.IsError ? null : FindChild(Path.GetFileName(localPath)) as ISourceControlFile;
            return response;
        }

        /// <summary>Adds a folder through the folder's own AddFolder, then finds the added item by name.</summary>
        protected ISourceControlResponse AddFolder(string localPath, string comment, out ISourceControlFolder addedFolder)
        {
            ISourceControlResponse response = ((ISourceControlFolder)this).AddFolder(localPath, comment);
            addedFolder = response.IsError ? null : FindChild(new DirectoryInfo(localPath).Name) as ISourceControlFolder;
            return response;
        }

        #endregion

        #region Methods - Refresh after an operation

        /// <summary>After items were added: the changed folders reload their items.</summary>
        protected void RefreshAfterAddItems(IEnumerable<UpdatedFolderInfo> folders, bool isSuccessResult)
        {
            if (isSuccessResult)
            {
                foreach (UpdatedFolderInfo info in folders)
                {
                    info.Folder.Refresh(true);
                }
            }
        }

        /// <summary>After a label was added: the labels are refreshed.</summary>
        protected virtual void RefreshAfterAddLabel(string name, string comment, bool isSuccessResult)
        {
            if (isSuccessResult)
            {
                RefreshLabels(name, DateTime.Now, comment);
            }
        }

        /// <summary>Refreshes the labels after a label was added: they are read again.</summary>
        protected virtual void RefreshLabels(string name, DateTime dateTime, string comment)
        {
            m_labels = null;
        }

        /// <summary>After a rename: the parent reloads its items.</summary>
        protected virtual void RefreshAfterRenameItem(string newName, bool isSuccessResult)
        {
            if (isSuccessResult && m_parent != null)
            {
                m_parent.Refresh(true);
            }
        }

        /// <summary>After a delete: the item is obsolete, and the parent drops its state when asked.</summary>
        protected void RefreshAfterDeleteItem(bool parentInvalidate, bool isSuccessResult)
        {
            if (isSuccessResult)
            {
                if (parentInvalidate && m_parent != null)
                {
                    m_parent.Invalidate();
                }
                Obsolete();
            }
        }

        /// <summary>After a file check-out: the lock the user set is noted.</summary>
        protected void RefreshAfterCheckOutFile(bool setLock, string comment, bool isSuccessResult)
        {
            RefreshAfterCheckOut(setLock, comment, isSuccessResult);
        }

        /// <summary>After a folder check-out: the lock the user set is noted.</summary>
        protected void RefreshAfterCheckOutFolder(bool setLock, bool recursive, string comment, bool isSuccessResult)
        {
            RefreshAfterCheckOut(setLock, comment, isSuccessResult);
        }

        /// <summary>After a file check-in: the lock goes unless kept; versions are read again.</summary>
        protected void RefreshAfterCheckInFile(bool keepLock, bool isSuccessResult)
        {
            RefreshAfterCheckIn(keepLock, isSuccessResult);
        }

        /// <summary>After a folder check-in: the lock goes unless kept; versions are read again.</summary>
        protected void RefreshAfterCheckInFolder(bool keepLock, bool recursive, bool isSuccessResult)
        {
            RefreshAfterCheckIn(keepLock, isSuccessResult);
        }

        /// <summary>After a file's check-out was undone: the lock goes.</summary>
        protected void RefreshAfterUndoCheckoutFile(bool isSuccessResult)
        {
            RefreshAfterCheckIn(false, isSuccessResult);
        }

        /// <summary>After a folder's check-out was undone: the lock goes.</summary>
        protected void RefreshAfterUndoCheckoutFolder(bool recursive, bool isSuccessResult)
        {
            RefreshAfterCheckIn(false, isSuccessResult);
        }

        /// <summary>After a folder was cleaned: its items load again.</summary>
        protected void RefreshAfterCleanFolder(bool isSuccessResult)
        {
            if (isSuccessResult)
            {
                SetItems(null);
            }
        }

        #endregion

        #region Methods - Private

        private void RefreshAfterCheckOut(bool setLock, string comment, bool isSuccessResult)
        {
            if (isSuccessResult && setLock)
            {
                m_lockStatus |= SourceControlLockStatus.LockedByCurrentUser;
                m_lockComment = comment;
            }
        }

        private void RefreshAfterCheckIn(bool keepLock, bool isSuccessResult)
        {
            if (isSuccessResult)
            {
                if (!keepLock)
                {
                    m_lockStatus &= ~SourceControlLockStatus.LockedByCurrentUser;
                    m_lockComment = null;
                }
                m_versions = null;
            }
        }

        private ISourceControlItem FindChild(string name)
        {
            foreach (ISourceControlItem item in ((ISourceControlFolder)this).Items)
            {
                if (StringHelper.CompareIgnoreCase(item.Name, name))
                {
                    return item;
                }
            }
            return null;
        }

        #endregion
    }
}
