using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Classes;
using SelsaRen.Common.SourceControl.CLI;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Actions;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using SelsaRen.SourceControl.CLI.Properties;

namespace SelsaRen.SourceControl.CLI
{
    /// <summary>
    /// Represents a CLI item in repository
    /// </summary>
    public class CLIControlItem : SourceControlItem
    {
        #region Fields (4)

        /// <summary>
        /// Declared but not used by this class.
        /// </summary>
        private const string LABEL_PROPERTY_PREFIX = "selsaren:label:";
        private const string TAGS_DIRECTORY = "tags";

        private string m_item;
        #endregion

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="CLIControlItem" /> class.
        /// </summary>
        /// <param name="item">The item path.</param>
        /// <param name="implementor">The Common implementer.</param>
        /// <param name="parent">The Cliet parent object.</param>
        internal CLIControlItem(
            string item,
            SourceControlImplementor implementor,
            ISourceControlFolder parent)
            : base(implementor, parent)
        {
            m_item = item;
        }

        #endregion

        #region Methods (32)

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override void Refresh(bool isSmartUpdate)
        {
            base.Refresh(isSmartUpdate);
        }

        /// <summary>
        /// Invalidates this instance.
        /// </summary>
        public override void Invalidate()
        {
            CleanState();
        }

        /// <summary>
        /// Loads a sourced control client item lock information.
        /// </summary>
        protected override void LoadLockInfo()
        {
        }

        /// <summary>
        /// Gets path for local item
        /// </summary>
        /// <returns>local item path</returns>
        protected override string GetLocalPath()
        {
            // Turns a repository path such as "$/a/b" into "a\b": slashes become local delimiters,
            // "$" is removed and the leading delimiter is cut. With "$" alone the path becomes
            // empty and maps to LocalPath itself.
            string repoPath = RepositoryPath.Replace('/', PathHelper.LocalDelimiter);

            repoPath = repoPath.Replace("$", string.Empty);

            // Guard against Substring(1) on an empty string, which is the root case.
            if (!string.IsNullOrEmpty(repoPath.Trim()))
            {
                repoPath = repoPath.Substring(1);
            }
            
            return PathHelper.Combine(CLIImplementor.LocalPath, repoPath);
        }

        /// <summary>
        /// Adds a label to a source control item (file or folder).
        /// </summary>
        /// <param name="labelName">A source control label name.</param>
        /// <param name="version">A source control item version.</param>
        /// <param name="comment">A source control label comment.</param>
        /// <returns>A source control response.</returns>
        public override ISourceControlResponse AddLabel(
            string labelName, 
            ISourceControlVersion version, 
            string comment)
        {
            // AddLabel and Rename always return an empty, successful response without changing
            // anything.
            CheckObsoleteStatus();

            SourceControlResponse response = new SourceControlResponse();
            

            return response;
        }


        /// <summary>
        /// Renames a source control item (file or folder).
        /// </summary>
        /// <param name="newName">A new item name.</param>
        /// <param name="comment">A item rename comment (not applicable).</param>
        /// <returns>A source control response.</returns>
        public override ISourceControlResponse Rename(
            string newName,
            string comment)
        {
            SourceControlResponse response = new SourceControlResponse();
            return response;
        }

        /// <summary>
        /// Gets a source control item (file or folder) lock status.
        /// </summary>
        /// <param name="needRefresh">A flag indicated that refresh is needed.</param>
        /// <returns>A source control item (file or folder) lock status.</returns>
        public override SourceControlLockStatus GetLockStatus(
            bool needRefresh)
        {
            CheckObsoleteStatus();

            // With needRefresh, the item is refreshed before lock info is read. LoadLockInfo is
            // empty here, so m_lockStatus keeps whatever value it already had.
            if (needRefresh)
                Refresh(true);
            LoadLockInfo();

            return m_lockStatus;
        }

        /// <summary>
        /// Refreshes labels after add label action.
        /// </summary>
        /// <param name="name">A label name.</param>
        /// <param name="dateTime">A label committed date/time.</param>
        /// <param name="comment">A label committed comment.</param>
        protected override void RefreshLabels(
            string name,
            DateTime dateTime,
            string comment)
        {
        }

        /// <summary>
        /// Refreshes this instance after add label action.
        /// </summary>
        /// <param name="name">Name of the label.</param>
        /// <param name="comment">A label comment.</param>
        /// <param name="isSuccessResult">Result of the add label action.</param>
        protected override void RefreshAfterAddLabel(
            string name,
            string comment,
            bool isSuccessResult)
        {
            base.RefreshAfterAddLabel(name, comment, isSuccessResult);
            // Refreshes the whole tree from the root after labelling or renaming, because either
            // one can change items other than this one.
            Implementor.Root.Refresh(true);
        }

        /// <summary>
        /// Refresh this instance after rename action.
        /// </summary>
        /// <param name="newName">A new file name.</param>
        /// <param name="isSuccessResult">Result of the rename action.</param>
        protected override void RefreshAfterRenameItem(string newName, bool isSuccessResult)
        {
            base.RefreshAfterRenameItem(newName, isSuccessResult);
            this.Implementor.Root.Refresh(true);
        }

        #endregion

        #region Properties (3)

        /// <summary>
        /// Gets a source control item (file or folder) name.
        /// </summary>
        public override string Name
        {
            get
            {
                // The root always shows "$", which matches the prefix that GetLocalPath strips.
                return SourceControlHelper.IsRoot(this) ? "$" : m_item;
            }
        }

        /// <summary>
        /// Gets a CLI implementator.
        /// </summary>
        internal CLIControlImplementor CLIImplementor
        {
            get
            {
                return Implementor as CLIControlImplementor;
            }
        }


        #endregion

        #region Internal methods (13)
        /// <summary>
        /// Creates an instance of the CliItem.
        /// </summary>
        /// <param name="item">An item path</param>
        /// <param name="parent">A parent object.</param>
        /// <param name="implementor">An implementor</param>
        /// <returns>A client item instance.</returns>
        internal static CLIControlItem CreateInstance(
            string item,
            CLIControlFolder parent,
            CLIControlImplementor implementor)
        {
            // Returns null for an empty path and also for any path whose attributes can't be read,
            // such as a path that doesn't exist, so callers must check for null.
            if (string.IsNullOrEmpty(item))
                return null;
            try
            {
                FileAttributes attributes = File.GetAttributes(item);

                return (attributes & FileAttributes.Directory) == FileAttributes.Directory
                    ? new CLIControlFolder(item, implementor, parent)
                    : new CLIControlFile(item,implementor, parent) as CLIControlItem;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets an a CLI item.
        /// </summary>
        internal string Item
        {
            get
            {
                // Only a null value triggers a refresh; the result can still be null if Refresh
                // does not set it.
                if (m_item == null)
                    this.Refresh(true);
                return m_item;
            }
        }

        /// <summary>
        /// Deletes only the local file or folder, recursively for folders; no CLI command is run.
        /// The refresh in the finally block always happens, and it is told whether the delete
        /// succeeded.
        /// </summary>
        protected internal SourceControlResponse Delete(bool parentInvalidate, string comment)
        {
            SourceControlResponse result = new SourceControlResponse();
            try
            {
                try
                {
                    string localPath = GetLocalPath();
                    if (File.Exists(localPath))
                        File.Delete(localPath);
                    else if (Directory.Exists(localPath))
                        Directory.Delete(localPath,true);
                }
                catch (Exception e)
                {
                    result.AddError(Resources.SVNDELETEFILEFAILED, RepositoryPath, ExceptionHelper.GetExceptionInfo(e));
                }
            }
            finally
            {
                RefreshAfterDeleteItem(parentInvalidate, !result.IsError);
            }

            return result;
        }

        protected internal void Delete<T>(ICollection<T> items, string comment)
        { }

        protected CLIControlFolder ParentFolder
        {
            get { return (this.Parent as CLIControlFolder); }
        }

        #endregion

        #region Debug methods
        #region Public methods

        public override string ToString()
        {
            return this.ToString(0, "this");
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <param name="alignPosition">alignment position.</param>
        /// <param name="paramName">parameter name.</param>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString(
            int alignPosition,
            string paramName)
        {
            // Rejects int.MaxValue so that alignPosition + 1 cannot overflow in the nested
            // ToString calls.
            if (alignPosition == int.MaxValue)
                throw new ArgumentOutOfRangeException("alignPosition", "alignPosition must be lesser than Int32.ManValue");

            string multiTabString = StringHelper.GetMultiTabString(alignPosition);

            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0}>>>>> Common item debug info\n",
                multiTabString);
            sb.AppendFormat("\t{0}Parameter name : '{1}'\n",
                multiTabString, paramName);
            sb.AppendFormat("\t{0}Name : '{1}'\n",
                multiTabString, Name);
            sb.AppendFormat("\t{0}>>>>> Repository debug info\n",
                multiTabString);
            sb.AppendFormat("\t\t{0}RepositoryPath : '{1}'\n",
                multiTabString, String.Empty);
            sb.AppendFormat("\t\t{0}Revision : '{1}'\n",
                multiTabString, Version);
            sb.AppendFormat("\t{0}<<<<< Repository debug info\n",
                multiTabString);
            if (m_versions == null)
            {
                sb.AppendFormat("\t{0}Version info is NOT loaded\n",
                    multiTabString);
            }
            else
            {
                sb.Append(m_versions.ToString(
                    alignPosition + 1,
                    "CLIControlItem.versions"));
            }
            if (m_labels == null)
            {
                sb.AppendFormat("\t{0}Label info is NOT loaded\n",
                    multiTabString);
            }
            else
            {
                sb.Append(m_labels.ToString(
                    alignPosition + 1,
                    "CLIControlItem.labels"));
            }
            sb.AppendFormat("{0}<<<<< Common item debug info\n",
                multiTabString);

            return sb.ToString();
        }

        #endregion

        #endregion
    }
}
