using System;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using SelsaRen.Common.SourceControl.Helpers;
using System.IO;
using SelsaRen.Common.SourceControl.Classes;
using SelsaRen.Common.SourceControl.Interfaces.Actions;
using SelsaRen.SourceControl.CLI.Properties;

namespace SelsaRen.SourceControl.CLI
{
    /// <summary>
    /// Represents a Common file under source control.
    /// </summary>
    public class CLIControlFile : CLIControlItem, ISourceControlFile
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="CLIControlFile" /> class.
        /// </summary>
        /// <param name="item">The Cli item.</param>
        /// <param name="implementor">The Cli implementer.</param>
        /// <param name="parent">The Cli parent object.</param>
        internal CLIControlFile(
            string item,
            SourceControlImplementor implementor,
            ISourceControlFolder parent)
            : base(item,implementor, parent)
        { }

        #endregion

        #region  ISourceControlFile Members

        /// <summary>
        /// Checks out the Common file from the source control.
        /// </summary>
        /// <param name="setLock">A boolean value indicating whether the lock is to be set.</param>
        /// <param name="comment">A checkout comment.</param>
        /// <param name="overwrite">External file overwrite flag.</param>
        /// <returns>A source control response.</returns>
        public ISourceControlResponse CheckOut(
            bool setLock,
            string comment,
            bool overwrite)
        {
            SourceControlResponse response = new SourceControlResponse();
            try
            {
                try
                {
                    // The ref lets ValidCheckOutFile change setLock. Any exception is turned into
                    // an error response instead of being thrown.
                    response.Join(ValidCheckOutFile(ref setLock, overwrite));
                }
                catch (Exception e)
                {
                    response.AddError(Resources.SVNCHECKOUTFAILED, ExceptionHelper.GetExceptionInfo(e));
                }
            }
            finally
            {
                // The refresh runs even when the call fails, with the success flag false, so the
                // item state stays in step with the outcome.
                RefreshAfterCheckOutFile(true, comment, !response.IsError);
            }

            return response;
        }

        /// <summary>
        /// Gets the latest version of the file from the source control.
        /// </summary>
        /// <param name="overwrite">External file overwrite flag.</param>
        /// <returns>A source control response.</returns>
        public ISourceControlResponse Get(bool overwrite)
        {
            // Get is a check-out without a lock or a comment.
            return CheckOut(false, null, overwrite);
        }

        /// <summary>
        /// Undoes check out action for the Common file from the source control.
        /// </summary>
        public ISourceControlResponse UndoCheckOut(
            SourceControlUndoCheckoutAction action)
        {
            SourceControlResponse response = new SourceControlResponse();
            try
            {
                try
                {
                    // Only the delete-local-copy action touches the disk; every other action only
                    // refreshes the state.
                    if (action == SourceControlUndoCheckoutAction.RevertChangesDeleteLocalCopy && File.Exists(LocalPath))
                        File.Delete(LocalPath);
                }
                catch (Exception e)
                {
                    response.AddError(Resources.SVNUNDOCHECKOUTFAILED, ExceptionHelper.GetExceptionInfo(e));
                }
            }
            finally
            {
                RefreshAfterUndoCheckoutFile(!response.IsError);
            }
            return response;
        }

        /// <summary>
        /// Checks in a Common file into source control.
        /// </summary>
        /// <param name="keepLock">A flag indicating whether or not to keep a lock.</param>
        /// <param name="comment">A check in comment.</param>
        /// <returns>A source control response how the check in was performed.</returns>
        public ISourceControlResponse CheckIn(
            bool keepLock,
            string comment)
        {
            SourceControlResponse response = new SourceControlResponse();
            try
            {
                try
                {
                    // Check-in only validates the file, it runs no command itself; committing is
                    // left to the change set.
                    ValidCheckInFile();                    
                }
                catch (Exception e)
                {
                    response.AddError(Resources.SVNCHECKINFAILED, ExceptionHelper.GetExceptionInfo(e));
                }
            }
            finally
            {
                RefreshAfterCheckInFile(keepLock, !response.IsError);
            }

            return response;
        }

        /// <summary>
        /// Deletes an Common item from the source control.
        /// </summary>
        /// <param name="comment">A deletion comment. The deleted file
        /// is moved to a specific folder on source control. This folder 
        /// must satisfy the regular file/folder naming rules.</param>
        /// <returns>A source control response.</returns>
        public ISourceControlResponse Delete(string comment)
        {
            SourceControlResponse response = new SourceControlResponse();
            try
            {
                // A failed validation throws before anything is deleted and is reported with the
                // delete-failed message. The comment is passed on but never used.
                ValidDeleteFile();

                response.Join(Delete(true, comment));
            }
            catch (Exception e)
            {
                response.AddError(Resources.SVNDELETEFILEFAILED, RepositoryPath, ExceptionHelper.GetExceptionInfo(e));
            }
            return response;
        }
        public override SourceControlLockStatus GetLockStatus(bool needRefresh)
        {
            CheckObsoleteStatus();

            if (needRefresh)
                Refresh(true);
            LoadLockInfo();

            return m_lockStatus;
        }

        /// <summary>
        /// Gets a Common file path on up to date local working copy.
        /// </summary>
        public string LocalPath
        {
            get
            {
                return GetLocalPath();
            }
        }

        /// <summary>
        /// Gets the lock comment of the Common source file.
        /// </summary>
        public string LockComment
        {
            get
            {
                CheckObsoleteStatus();

                LoadLockInfo();

                return m_lockComment;
            }
        }
        #endregion
    }
}
