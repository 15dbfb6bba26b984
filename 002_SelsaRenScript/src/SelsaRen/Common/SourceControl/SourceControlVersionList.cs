using System.Collections.Generic;
using SelsaRen.Common.SourceControl.Classes;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl
{
    /// <summary>
    /// The versions of an item, oldest first; drivers that read a history fill <see cref="m_versions"/>.
    /// </summary>
    public class SourceControlVersionList : ISourceControlVersionList
    {
        #region Fields

        /// <summary>
        /// The versions, oldest first.
        /// </summary>
        protected readonly List<ISourceControlVersion> m_versions = new List<ISourceControlVersion>();

        private readonly SourceControlItem m_item;

        #endregion

        #region Constructors

        /// <summary>
        /// An empty list of the versions of an item.
        /// </summary>
        public SourceControlVersionList(SourceControlItem item)
        {
            m_item = item;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of versions.
        /// </summary>
        public int Count
        {
            get { return m_versions.Count; }
        }

        /// <summary>
        /// Gets a version by position.
        /// </summary>
        public ISourceControlVersion this[int index]
        {
            get { return m_versions[index]; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Debug text of every version, indented by alignPosition tabs.
        /// </summary>
        public string ToString(int alignPosition, string paramName)
        {
            string tabs = StringHelper.GetMultiTabString(alignPosition);
            string text = string.Format("{0}{1} : {2} version(s) of '{3}'\n", tabs, paramName, Count, m_item.RepositoryPath);
            foreach (ISourceControlVersion version in m_versions)
            {
                text += version.ToString(alignPosition + 1, "version");
            }
            return text;
        }

        #endregion
    }
}
