using System.Collections.Generic;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl.PathAnalyze
{
    /// <summary>
    /// A folder whose items an operation changed, with the changed items (local path, repository path).
    /// </summary>
    public class UpdatedFolderInfo
    {
        #region Fields

        private readonly ISourceControlFolder m_folder;
        private readonly List<KeyValuePair<string, string>> m_items = new List<KeyValuePair<string, string>>();

        #endregion

        #region Constructors

        /// <summary>
        /// A changed folder with no items noted yet.
        /// </summary>
        public UpdatedFolderInfo(ISourceControlFolder folder)
        {
            m_folder = folder;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Notes a changed item.
        /// </summary>
        public void AddItem(string localPath, string repositoryPath)
        {
            m_items.Add(new KeyValuePair<string, string>(localPath, repositoryPath));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the changed folder.
        /// </summary>
        public ISourceControlFolder Folder
        {
            get { return m_folder; }
        }

        /// <summary>
        /// Gets the changed items (local path, repository path).
        /// </summary>
        public IList<KeyValuePair<string, string>> Items
        {
            get { return m_items; }
        }

        #endregion
    }
}
