using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace SelsaRen.Script.CoreProject
{
    class FileRow : IGridData
    {
        /// <summary>
        /// Shared by every row: setting BaseFolder changes how later rows strip and resolve paths,
        /// so it must be set before rows are built.
        /// </summary>
        static string s_baseFolder = string.Empty;

        FileInfo m_fileInfo;
        bool m_check;
        bool m_matched;
        bool m_filtered;

        string m_fullName;
        string m_name;
        string m_folder;
        DateTime m_created;
        DateTime m_updated;
        string m_size;
        int m_version;
        int m_order = 1;

        class ForwardSortComparer : IComparer<FileRow>
        {
            #region IComparer Members
            public int Compare(FileRow x, FileRow y)
            {
                // A null on either side always compares as "less", so nulls do not sort
                // consistently and a sort with them may be unstable.
                int result = -1;
                if (x != null && y != null)
                    result = x.m_order == y.m_order ? 0 : (x.m_order < y.m_order ? -1 : 1);
                return result;
            }
            #endregion
        }

        public FileRow(string file)
        {
            m_fullName = file;
            // Paths under the base folder are stored relative, e.g. base "C:\s\" and file
            // "C:\s\a\x.sql" give "a\x.sql"; other paths stay absolute, and the stored name
            // becomes the row Identifier.
            if (file.StartsWith(s_baseFolder, false, System.Globalization.CultureInfo.InvariantCulture))
                m_fullName = file.Substring(s_baseFolder.Length);
            m_name = Path.GetFileName(m_fullName);
            m_folder = Path.GetDirectoryName(m_fullName);
            // A file directly in the base folder has no directory part; "." keeps the Folder
            // column non-empty.
            if (string.IsNullOrEmpty(m_folder))
                m_folder = ".";
                
            InitFileInfo();
        }

        public FileRow(string file, int order) : this(file)
        {
            m_order = order;
        }

        public FileRow(string file, int order, int version) : this(file, order)
        {
            m_version = version;
        }

        public static IComparer<FileRow> SortByForwardOrder
        {
            get { return new FileRow.ForwardSortComparer(); }
        }

        public static string BaseFolder
        {
            get { return s_baseFolder; }
            set { s_baseFolder = value; }
        }

        // row as grid row

        public string Name { get { return m_name; } }

        public string Folder { get { return m_folder; } }

        public DateTime Created { get { return m_created; } }

        public DateTime Updated { get { return m_updated; } }

        public string Size { get { return m_size; } }

        public int Version { get { return m_version; } }

        public int Order { get { return m_order; } set { m_order = value; } }

        public string Ddl
        {
            get
            {
                string result = string.Empty;
                // Returns an empty string when the file is gone or cannot be read, so a caller
                // cannot tell an empty script from a failure.
                if (m_fileInfo != null && m_fileInfo.Exists)
                {
                    try
                    {
                        using (FileStream stream = m_fileInfo.OpenRead())
                        {
                            using (StreamReader sr = new StreamReader(stream))
                            {
                                result = sr.ReadToEnd();
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }

        public bool Checked { get { return m_check; } set { m_check = value; } }

        public bool Matched { get { return m_matched; } set { m_matched = value; } }

        public bool Filtered { get { return m_filtered; } set { m_filtered = value; } }

        // row management

        private void InitFileInfo()
        {
            try
            {
                // Combine ignores the base folder when m_fullName is still absolute, so paths
                // outside the base resolve unchanged.
                FileInfo fi = new FileInfo(Path.Combine(s_baseFolder,m_fullName));
                m_fileInfo = fi;
                m_created = fi.CreationTime;
                m_updated = fi.LastWriteTime;
                // Length throws for a missing file; the catch then leaves Size null and the dates
                // at their defaults, while m_fileInfo is already set.
                m_size = fi.Length.ToString();
            }
            catch
            {
            }
        }
        #region IGridData Members

        public string Identifier
        {
            get { return m_fullName; }
        }

        public void ExportToXml(System.Xml.XmlNode rootElement)
        {
            // Clears existing attributes and children so repeated exports do not leave stale
            // values.
            rootElement.RemoveAll();

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("id"));
            rootElement.Attributes["id"].Value = Identifier;

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
            rootElement.Attributes["ch"].Value = Checked ? "1" : "0";

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("fl"));
            rootElement.Attributes["fl"].Value = Filtered ? "1" : "0";

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
            rootElement.Attributes["mc"].Value = Matched ? "1" : "0";

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("od"));
            rootElement.Attributes["od"].Value = Order.ToString();
        }

        public void ImportFromXml(System.Xml.XmlNode rootElement)
        {
            // Every attribute must be present: a missing one throws NullReferenceException and a
            // non-numeric "od" throws FormatException. The id is not read back, so matching a node
            // to a row is up to the caller.
            Checked = rootElement.Attributes["ch"].Value == "1";
            Filtered = rootElement.Attributes["fl"].Value == "1";
            Matched = rootElement.Attributes["mc"].Value == "1";
            Order = int.Parse(rootElement.Attributes["od"].Value);
        }
        #endregion
    }
}
