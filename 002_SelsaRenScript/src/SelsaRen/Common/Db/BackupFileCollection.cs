using System;
using System.Collections;
using System.Collections.Generic;

namespace SelsaRen.Common.Db
{
    /// <summary>
    /// The backup files a datasource reads, in the order they were added; a product subclass makes
    /// the file objects.
    /// </summary>
    public abstract class BackupFileCollection : IEnumerable<IBackupFile>
    {
        #region Fields

        private readonly List<IBackupFile> m_items = new List<IBackupFile>();

        #endregion

        #region Properties

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// The file with this path (case-insensitive), or null.
        /// </summary>
        public IBackupFile this[string filePath]
        {
            get { return m_items.Find(f => string.Equals(f.FilePath, filePath, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Whether backup sets of several files may be selected together.</summary>
        public virtual bool AllowMultipleBackupsetSelection
        {
            get { return true; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the file at <paramref name="filePath"/>.
        /// </summary>
        public void Add(string filePath)
        {
            m_items.Add(CreateItem(filePath));
        }

        public void Clear()
        {
            m_items.Clear();
        }

        public abstract BackupFileCollection Clone();

        /// <summary>
        /// Replaces the contents of <paramref name="target"/> with copies of this collection's files.
        /// </summary>
        public void Copy(BackupFileCollection target)
        {
            target.Clear();
            foreach (IBackupFile file in m_items)
            {
                target.m_items.Add(file.CopyTo(target));
            }
        }

        /// <summary>
        /// Makes the file object for a path added to this collection.
        /// </summary>
        protected abstract IBackupFile CreateItem(string filePath);

        public IEnumerator<IBackupFile> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
