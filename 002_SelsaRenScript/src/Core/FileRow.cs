using System;
using System.Collections.Generic;
using System.Globalization;
using Janus.Windows.GridEX;
using System.IO;
using System.Xml;

namespace SelsaRen.Script.Core
{
	/// <summary>
	/// File Entity
	/// </summary>
	internal class FileRow : IGridData
	{
		#region Inner class definition

		private class ForwardSortComparer : IComparer<FileRow>
		{
			public ForwardSortComparer()
			{}

			public int Compare(FileRow x, FileRow y)
			{
				// A null on either side returns -1, even when both are null, so nulls do not get a
				// stable position when sorting.
				return x == null || y == null ? -1
						: x.m_order == y.m_order ? 0
                        : x.m_order < y.m_order ? -1
                        : 1;
			}
		}
		#endregion

		#region Field definitions

		private static string s_baseFolder = string.Empty;
		private FileInfo m_fileInfo;
		private bool m_check;
		private bool m_matched;
		private bool m_filtered;			
		private string m_fullName;
		private string m_name;
		private string m_folder;
		private DateTime m_created;
		private DateTime m_updated;
		private string m_size;
		private int m_version;
		/// <summary>
		/// Rows created without an explicit order all get order 1, which makes them compare equal
		/// under SortByForwardOrder.
		/// </summary>
		private int m_order = 1;
		#endregion
		#region Ctor definitions

		public FileRow(string file)
		{
			m_fullName = file;
			// Cuts the shared base folder off the front so the identifier and the exported id are
			// relative paths. This is a case-sensitive prefix test, so a differently cased path
			// keeps its full name.
			if (file.StartsWith(s_baseFolder, false, CultureInfo.InvariantCulture))
			{
				m_fullName = file.Substring(s_baseFolder.Length);
			}
			m_name = Path.GetFileName(m_fullName);
			m_folder = Path.GetDirectoryName(m_fullName);
			// A file directly in the base folder has no directory part; "." is shown instead of an
			// empty folder.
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
		#endregion

		#region Property definitions

		public static IComparer<FileRow> SortByForwardOrder
		{
			get { return new ForwardSortComparer(); }
		}
		
		public static string BaseFolder
		{
			get { return s_baseFolder; }
			set { s_baseFolder = value; }
		}

		public string Name { get { return m_name; } }
		public string Folder { get { return m_folder; } }
		public DateTime Created { get { return m_created; } }
		public DateTime Updated { get { return m_updated; } }
		public string Size { get { return m_size; } }
		public int Version { get { return m_version; } }
		public int Order
		{
			get { return m_order; }
			set { m_order = value; }
		}

		public string Ddl
		{
			get
			{
				string ddl = string.Empty;
				// Read failures give an empty string, so an empty result can mean an empty file, a
				// missing file or a file that could not be read.
				if (m_fileInfo != null && m_fileInfo.Exists)
				{
					try
					{
						using (FileStream fs = m_fileInfo.OpenRead())
						{
							using (StreamReader reader = new StreamReader(fs))
							{
								ddl = reader.ReadToEnd();
							}
						}
					}
					catch { }
				}
				return ddl;
			}
		}
		public bool Checked
		{
			get { return m_check; }
			set { m_check = value; }
		}
		public bool Matched
		{
			get { return m_matched; }
			set { m_matched = value; }
		}
		public bool Filtered
		{
			get { return m_filtered; }
			set { m_filtered = value; }
		}

		#endregion

		#region IGridData Members

		public string Identifier { get { return m_fullName; } }
		public void ExportToXml(XmlNode rootElement)
		{
			// Clears every child node and attribute first, so appending "id" and the rest never
			// leaves duplicate attributes behind.
			rootElement.RemoveAll();

			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("id"));
			rootElement.Attributes["id"].Value = Identifier;
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
			rootElement.Attributes["ch"].Value = this.Checked ? "1" : "0";
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("fl"));
			rootElement.Attributes["fl"].Value = this.Filtered ? "1" : "0";
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
			rootElement.Attributes["mc"].Value = this.Matched ? "1" : "0";
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("od"));
			rootElement.Attributes["od"].Value = this.Order.ToString();
		}
		/// <summary>
		/// Every attribute must be present and "od" must parse as an int, otherwise the lookup or
		/// int.Parse throws. Identifier and the file data are not restored.
		/// </summary>
		public void ImportFromXml(XmlNode rootElement)
		{
            this.Checked = rootElement.Attributes["ch"].Value == "1";
            this.Filtered = rootElement.Attributes["fl"].Value == "1";
            this.Matched = rootElement.Attributes["mc"].Value == "1";
			this.Order = int.Parse(rootElement.Attributes["od"].Value);
		}
		#endregion

		#region Implementation

		private void InitFileInfo()
		{
			try
			{
				// Relative names are resolved against the base folder as it is when the row is
				// built; changing BaseFolder later does not update rows that already exist.
				FileInfo fi = new FileInfo(Path.Combine(s_baseFolder, m_fullName));
				m_fileInfo = fi;
				m_created = fi.CreationTime;
				m_updated = fi.LastWriteTime;
				// Length throws for a missing file. Creation and write times are already set by
				// then, so only Size stays null.
				m_size = fi.Length.ToString();
			}
			catch {}
		}
		#endregion
	}
}
