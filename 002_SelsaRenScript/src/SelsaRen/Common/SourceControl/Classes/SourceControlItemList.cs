using System.Collections;
using System.Collections.Generic;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl.Classes
{
    /// <summary>
    /// The child items of a folder; a driver loads them in <see cref="Load"/>.
    /// </summary>
    public abstract class SourceControlItemList : ISourceControlItemList
    {
        #region Fields

        /// <summary>
        /// The items, in the order the driver loaded them.
        /// </summary>
        protected readonly List<ISourceControlItem> m_items = new List<ISourceControlItem>();

        private readonly ISourceControlFolder m_folder;

        #endregion

        #region Constructors

        /// <summary>
        /// An empty list of a folder's items.
        /// </summary>
        protected SourceControlItemList(ISourceControlFolder folder)
        {
            m_folder = folder;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the items of the folder.
        /// </summary>
        protected abstract void Load(bool recursive);

        /// <summary>
        /// Takes over the items of a newly loaded list: items found in both keep this list's
        /// instance, the others of this list become obsolete, new ones are added.
        /// </summary>
        internal void Synchronize(SourceControlItemList loaded)
        {
            List<ISourceControlItem> merged = new List<ISourceControlItem>();
            foreach (ISourceControlItem item in loaded.m_items)
            {
                ISourceControlItem kept = m_items.Find(i => i.RepositoryPath == item.RepositoryPath);
                merged.Add(kept ?? item);
            }
            foreach (ISourceControlItem item in m_items)
            {
                if (!merged.Contains(item) && item is SourceControlItem)
                {
                    ((SourceControlItem)item).Obsolete();
                }
            }
            m_items.Clear();
            m_items.AddRange(merged);
        }

        /// <summary>
        /// Copies the items into an array.
        /// </summary>
        public void CopyTo(ISourceControlItem[] array, int index)
        {
            m_items.CopyTo(array, index);
        }

        /// <summary>
        /// Enumerates the items.
        /// </summary>
        public IEnumerator<ISourceControlItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the folder of the list.
        /// </summary>
        public ISourceControlFolder Folder
        {
            get { return m_folder; }
        }

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Gets an item by position.
        /// </summary>
        public ISourceControlItem this[int index]
        {
            get { return m_items[index]; }
        }

        #endregion
    }
}
