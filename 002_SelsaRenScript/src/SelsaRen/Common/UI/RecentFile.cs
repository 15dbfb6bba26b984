namespace SelsaRen.Common.UI
{
    /// <summary>
    /// One entry of the recent files list.
    /// </summary>
    public class RecentFile
    {
        /// <summary>An empty entry (for the XML serializer).</summary>
        public RecentFile()
        {
        }

        /// <summary>An entry for <paramref name="filePath"/>.</summary>
        public RecentFile(string filePath)
        {
            FilePath = filePath;
        }

        /// <summary>Full path of the file.</summary>
        public string FilePath { get; set; }

        /// <summary>Whether the user pinned the entry to the top of the list.</summary>
        public bool Pinned { get; set; }

        public override string ToString()
        {
            return FilePath;
        }
    }
}
