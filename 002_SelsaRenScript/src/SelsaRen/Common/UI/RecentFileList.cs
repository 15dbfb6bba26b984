using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// The recently used files, newest first, at most <see cref="MaxCount"/> of them; a path is
    /// listed once, whatever its case. The list is XML-serializable as part of the options.
    /// </summary>
    public class RecentFileList : Collection<RecentFile>
    {
        #region Fields

        /// <summary>Most entries kept: the largest number the options let the menus show.</summary>
        public const int MaxCount = 15;

        #endregion

        #region Methods

        /// <summary>
        /// Puts <paramref name="filePath"/> at the top; an entry already there for the same path
        /// moves up and keeps its pin. Entries beyond <see cref="MaxCount"/> drop off the end.
        /// </summary>
        public void Add(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            RecentFile entry = Find(filePath);
            if (entry != null)
            {
                Remove(entry);
            }
            else
            {
                entry = new RecentFile(filePath);
            }
            Insert(0, entry);
            while (Count > MaxCount)
            {
                RemoveAt(Count - 1);
            }
        }

        /// <summary>Removes the entry of <paramref name="filePath"/>; false when it is not listed.</summary>
        public bool Remove(string filePath)
        {
            RecentFile entry = Find(filePath);
            return entry != null && Remove(entry);
        }

        /// <summary>The entries with the pinned ones first, each group in list order.</summary>
        public RecentFile[] GetArraySortedByPin()
        {
            return this.Where(f => f.Pinned).Concat(this.Where(f => !f.Pinned)).ToArray();
        }

        private RecentFile Find(string filePath)
        {
            return this.FirstOrDefault(f => string.Equals(f.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
