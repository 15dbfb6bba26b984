using System;
using System.Collections.Generic;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl.Classes
{
    /// <summary>
    /// The labels of an item; drivers that read labels fill <see cref="m_labels"/>.
    /// </summary>
    public class SourceControlLabelList : ISourceControlLabelList
    {
        #region Fields

        /// <summary>
        /// The labels.
        /// </summary>
        protected readonly List<ISourceControlLabel> m_labels = new List<ISourceControlLabel>();

        private readonly SourceControlItem m_item;

        #endregion

        #region Constructors

        /// <summary>
        /// An empty list of the labels of an item.
        /// </summary>
        public SourceControlLabelList(SourceControlItem item)
        {
            m_item = item;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Finds a label by name, case ignored; null when there is none.
        /// </summary>
        public ISourceControlLabel Find(string name)
        {
            return m_labels.Find(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Debug text of every label, indented by alignPosition tabs.
        /// </summary>
        public string ToString(int alignPosition, string paramName)
        {
            string text = string.Format("{0}{1} : {2} label(s) of '{3}'\n", StringHelper.GetMultiTabString(alignPosition), paramName, Count, m_item.RepositoryPath);
            foreach (ISourceControlLabel label in m_labels)
            {
                text += label.ToString(alignPosition + 1, "label");
            }
            return text;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of labels.
        /// </summary>
        public int Count
        {
            get { return m_labels.Count; }
        }

        /// <summary>
        /// Gets a label by position.
        /// </summary>
        public ISourceControlLabel this[int index]
        {
            get { return m_labels[index]; }
        }

        #endregion
    }
}
