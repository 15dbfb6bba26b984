using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;

using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Core
{
	/// <summary>
	/// Base database class
	/// </summary>
	abstract class DBInfo : INotifyPropertyChanged
    {
        #region Nested types

        public class FileInfo
		{
			#region Fields
			private string m_name;
			private string m_fileName;
			private string m_filegroup;
			private string m_size;
			private string m_maxsize;
			private string m_growth;
			private bool m_isLog;
            private bool m_isFilestream;

			#endregion
	
			#region Properties
			public string FileName
			{
				get 
				{
					return m_fileName;
				}
				set
				{
					m_fileName = value;
				}
			}

			public string Filegroup
			{
				get 
				{
					return m_filegroup;
				}
				set 
				{
					m_filegroup = value;
				}
			}

			public string Size
			{
				get 
				{
					return m_size;
				}
				set 
				{
					m_size = value;
				}
			}

			public string Maxsize
			{
				get 
				{
					return m_maxsize;
				}
				set 
				{
					m_maxsize = value;
				}
			}

			public string Growth
			{
				get 
				{
					return m_growth;
				}
				set 
				{
					m_growth = value;
				}
			}

			public bool IsLog
			{
				get 
				{
					return m_isLog;
				}
				set 
				{
					m_isLog = value;
				}
			}

            public bool IsFilestream
            {
                get 
                {
                    return m_isFilestream;
                }
                set 
                {
                    m_isFilestream = value;
                }
            }

			public string Name
			{
				get 
				{
					return m_name;
				}
				set
				{
					m_name = value;
				}
			}

			#endregion

			/// <summary>
			/// All fields are strings or bools, so the copy shares no state that can be changed
			/// through the original.
			/// </summary>
			public FileInfo Clone()
			{
				return (FileInfo)MemberwiseClone();
			}
		}

		#endregion

		#region Fields
        /// <summary>
        /// This marker in Collate, Db and Log means the server chooses. WriteCreateDatabase tests
        /// for it before scripting placement or collation.
        /// </summary>
        private const string SERVER_DEFAULT = "{Server default}";

        private readonly Hashtable m_dataRows = new Hashtable();
        private readonly Hashtable m_structureRows = new Hashtable();
        private Dictionary<string, object> m_exProperties = new Dictionary<string, object>();

		private string m_collationInfo = String.Empty;
		private ArrayList m_fileInfos = new ArrayList();
		private string m_alterName = String.Empty;
		private string m_defaultName = String.Empty;
		/// <summary>
		/// FULL is also the value scripted when Recovery is later set to null or empty.
		/// </summary>
		private String m_recovery = "FULL";
		private String m_collate = SERVER_DEFAULT;
		private String m_db     = SERVER_DEFAULT;
		private String m_log    = SERVER_DEFAULT;
		private const string DEFAULT_SIZE = "10 MB";
		/// <summary>
		/// The default level of 80 is the lowest at which COLLATE is scripted.
		/// </summary>
		private int m_cmptLevel = 80;
		private bool m_isFulltext;
		private bool m_autoCreateStat = true;
		private bool m_autoUpdateStat = true;
		private DefCursor m_defCursor = DefCursor.Global;
		private bool m_isProjectStrApply;
		private bool m_isProjectDataApply;
		private bool m_checked;

        ///<summary>
        ///  Holds the name of the database.
        ///</summary>
        private String m_name;
		///<summary>
		///  Flag which indicates whether the database is in alter mode.
		///</summary>
		private bool m_alter; 
		private bool m_isLoad;
        private bool m_isParsed;
        private bool m_isStrParsed;
		private bool m_is2005;
	    private bool m_isSqlAzure;

		private Scripting m_scripting;

		private bool m_autoClose;
		private bool m_autoShrink;
		private bool m_closeCursor;
		private bool m_ansiNullDef;
		private bool m_ansiNulls;
		private bool m_ansiPadding;
		private bool m_ansiWarning;
		private bool m_arithAbort;
		private bool m_concatenateNulls;
		private bool m_numRoundAbort;
		private bool m_quotedIdent;
		private bool m_recursTriggers;
		private bool m_dbReadOnly;
		private RestrictAccess m_restrAccess;

		private bool m_shouldBeScripted;
        #endregion

        #region Events
        
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        protected abstract void AlterPageVerify(TextWriter writer);

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#region Properties

		/// <summary>
		/// Get/Set the value of the database "Auto Close" property.
		/// </summary>
		[Category("Auto")]
		[DisplayName("Auto Close")]
		public bool AutoClose
		{
			get 
			{
				return m_autoClose;
			}
			set
			{
				m_autoClose = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Auto Create Statistics" property.
		/// </summary>
		[Category("Auto")]
		[DisplayName("Auto Create Statistics")]
		public bool AutoCreateStat
		{
			get 
			{
				return m_autoCreateStat;
			}
			set
			{
				m_autoCreateStat = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Auto Shrink" property.
		/// </summary>
		[Category("Auto")]
		[DisplayName("Auto Shrink")]
		public bool AutoShrink
		{
			get 
			{
				return m_autoShrink;
			}
			set
			{
				m_autoShrink = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Auto Update Statistics" property.
		/// </summary>
		[Category("Auto")]
		[DisplayName("Auto Update Statistics")]
		public bool AutoUpdateStat
		{
			get 
			{
				return m_autoUpdateStat;
			}
			set
			{
				m_autoUpdateStat = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Close Cursor" property.
		/// </summary>
		[Category("Cursor")]
		[DisplayName("Close Cursor on Commit Enabled")]
		public bool CloseCursor 
		{
			get 
			{
				return m_closeCursor;
			}
			set
			{
				m_closeCursor = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Def Cursor" property.
		/// </summary>
		[DisplayName("Default Cursor")]
		[Category("Cursor")]
		public DefCursor DefCursor
		{
			get 
			{
				return m_defCursor;
			}
			set
			{
				m_defCursor = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "ANSI NULL Default" property.
		/// </summary>
		[DisplayName("ANSI NULL Default")]
		[Category("Miscellaneous")]
		public bool AnsiNullDef
		{
			get 
			{
				return m_ansiNullDef;
			}
			set
			{
				m_ansiNullDef = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "ANSI NULLS" property.
		/// </summary>
		[Category("Miscellaneous")]
		[DisplayName("ANSI NULLS Enabled")]
		public bool AnsiNulls
		{
			get 
			{
				return m_ansiNulls;
			}
			set
			{
				m_ansiNulls = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "ANSI Padding" property.
		/// </summary>
		[Category("Miscellaneous")]
		[DisplayName("ANSI Padding Enabled")]
		public bool AnsiPadding
		{
			get 
			{
				return m_ansiPadding;
			}
			set
			{
				m_ansiPadding = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "ANSI Warning" property.
		/// </summary>
		[DisplayName("ANSI Warnings Enabled")]
		[Category("Miscellaneous")]
		public bool AnsiWarning
		{
			get 
			{
				return m_ansiWarning;
			}
			set
			{
				m_ansiWarning = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Arith Abort" property.
		/// </summary>
		[Category("Miscellaneous")]
		[DisplayName("Arithmetic Abort Enabled")]
		public bool ArithAbort
		{
			get 
			{
				return m_arithAbort;
			}
			set
			{
				m_arithAbort = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Concatenate Nulls" property.
		/// </summary>
		[DisplayName("Concatenate Null Yields Null")]
		[Category("Miscellaneous")]
		public bool ConcatenateNulls
		{
			get 
			{
				return m_concatenateNulls;
			}
			set
			{
				m_concatenateNulls = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Num Round Abort" property.
		/// </summary>
		[Category("Miscellaneous")]
		[DisplayName("Numeric Round-Abort")]
		public bool NumRoundAbort
		{
			get 
			{
				return m_numRoundAbort;
			}
			set
			{
				m_numRoundAbort = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Quoted Ident" property.
		/// </summary>
		[DisplayName("Quoted Identifiers Enabled")]
		[Category("Miscellaneous")]
		public bool QuotedIdent
		{
			get 
			{
				return m_quotedIdent;
			}
			set
			{
				m_quotedIdent = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Recursive Triggers" property.
		/// </summary>
		[Category("Miscellaneous")]
		[DisplayName("Recursive Triggers Enabled")]
		public bool RecursTriggers
		{
			get 
			{
				return m_recursTriggers;
			}
			set
			{
				m_recursTriggers = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Database ReadOnly" property.
		/// </summary>
		[DisplayName("Database Read-Only")]
		[Category("State")]
		public bool DbReadOnly
		{
			get 
			{
				return m_dbReadOnly;
			}
			set
			{
				m_dbReadOnly = value;
			}
		}

		/// <summary>
		/// Get/Set the value of the database "Restrict Access" property.
		/// </summary>
		[DisplayName("Restrict Access")]
		[Category("State")]
		public RestrictAccess RestrAccess
		{
			get 
			{
				return m_restrAccess;
			}
			set
			{
				m_restrAccess = value;
			}
		}

        #endregion

		#region Properties

		/// <summary>
		/// Refers to the first file whose filegroup is PRIMARY. The getter returns an empty string
		/// when there is none, and the setter then changes nothing. WriteCreateDatabase relies on
		/// this to redirect and restore that file.
		/// </summary>
		[Browsable(false)]
		public string DbFile
		{
			get 
			{
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.Filegroup != null && m_fileInfo.Filegroup.AreEqual("PRIMARY"))
						return m_fileInfo.FileName;
				}
				return String.Empty;
			}
			set
			{
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.Filegroup != null && m_fileInfo.Filegroup.AreEqual("PRIMARY"))
					{
						m_fileInfo.FileName = value;
						break;
					}
				}
			}
		}
		/// <summary>
		/// The size of the file.
		/// </summary>
		[Browsable(false)]
		public string DbSize 
		{  
			// Falls back to "10 MB" when no PRIMARY file exists, and a set is then ignored.
			get 
			{
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.Filegroup != null && m_fileInfo.Filegroup.AreEqual("PRIMARY"))
						return m_fileInfo.Size;
				}
				return DEFAULT_SIZE;
			}  
			set 
			{
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.Filegroup != null && m_fileInfo.Filegroup.AreEqual("PRIMARY"))
					{
						m_fileInfo.Size = value;
						break;
					}
				}
			}
		}
 
		/// <summary>
		/// Refers to the first file marked IsLog; other log files are not touched.
		/// </summary>
		[Browsable(false)]
		public string LogFile 
		{  
			get 
			{	
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.IsLog)
						return m_fileInfo.FileName;
				}
				return String.Empty;
			}  
			set 
			{
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.IsLog)
					{
						m_fileInfo.FileName = value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Get the value indicating whether data or structure is checked or not.
		/// </summary>
		[Browsable(false)]
		public bool HasChecked
		{
			// Structure rows are checked first, and data rows only if none is checked. Every value
			// is cast to BaseRow, so a value of another type throws.
			get 
			{
				bool res = false;
				foreach (BaseRow row in StructureRows.Values)
				{
					if (row.Checked)
					{
						res = true;
						break;
					}
				}
				if (!res)
				{
					foreach (BaseRow row in DataRows.Values)
					{
						if (row.Checked)
						{
							res = true;
							break;
						}
					}
				}
				return res;
			}
		}

		[Browsable(false)]
		public bool IsFileGroups
		{
			// True when any file has a filegroup other than PRIMARY. Files with a null filegroup
			// are ignored.
			get 
			{
				bool res = false;
				foreach (FileInfo m_fileInfo in FileInfos)
				{
					if (m_fileInfo.Filegroup != null && !m_fileInfo.Filegroup.AreEqual("PRIMARY"))
					{
						res = true;
						break;
					}
				}
				return res;
			}
		}

		#endregion

		internal Scripting Scripting
		{
			get
			{
				return m_scripting;
			}
			set
			{
				m_scripting = value;
			}
		}

		///	<summary>
		/// The value indicates whether the database will be with 
		/// fulltext enabled or not.
		/// </summary>
		internal bool IsFulltext
		{
			get 
			{
				return m_isFulltext;
			}
			set 
			{
				m_isFulltext = value;
			}
		}

		/// <summary>
		/// The value indicating the database compatibility level
		/// </summary>
		internal int CmptLevel 
		{  
			get 
			{
				return m_cmptLevel;
			}  
			set 
			{
				m_cmptLevel = value;
			}
		}
        
		/// <summary>
		/// True if base is SQL Server 2005. Need to control the compatibility level.
		/// </summary>
		internal bool Is2005 
		{  
			get 
			{
				return m_is2005;
			}
			set 
			{
				m_is2005 = value;
			}
		}

        /// <summary>
        ///  True if database is SQL Azure.
        /// </summary>
        internal bool IsSqlAzure
        {
            get
            {
                return m_isSqlAzure;
            }
            set
            {
                m_isSqlAzure = value;
            }
        }

		///	<summary>
		///  Indicates whether rows of the structure are allready parsed (fetched from DB).
		///</summary>
		internal bool IsStrParsed
		{
			get 
			{
				return m_isStrParsed;
			}
			set 
			{
				m_isStrParsed = value;
			}
		}

		///	<summary>
		///  Indicates whether rows of the data are allready parsed (fetched from DB).
		///</summary>
		internal bool IsParsed
		{
			get 
			{
				return m_isParsed;
			}
			set 
			{
				m_isParsed = value;
			}
		}
		
		internal Hashtable StructureRows
		{
			get 	
			{
				return m_structureRows;
			}	
		}
		internal Hashtable DataRows
		{
			get 	
			{
				return m_dataRows;
			}	
		}
		///	<summary>
		///  Indicates wheter all properties of the database calls property getters or use database values.
		///</summary>
		internal bool IsLoad
		{
			get 
			{
				return m_isLoad;
			}
			set 
			{
				m_isLoad = value;
			}
		}
		///	<summary>
		///  Log file name.
		///</summary>
		internal string Log
		{
			get 
			{
				return m_log;
			}
			set 
			{
				m_log = value;
			}  
		}
		///	<summary>
		///  Db file name.
		///</summary>
		internal string Db
		{
			get 
			{
				return m_db;
			}
			set 
			{
				m_db = value;
			}  
		}
		///	<summary>
		///  Collate type, used for the database.
		///</summary>
		internal string Collate
		{
			get 
			{
				return m_collate;
			}
			set 
			{
				m_collate = value;
			}
		}
		///	<summary>
		///  Recovery type, used for the database.
		///</summary>
		internal string Recovery
		{
			get 
			{
				return m_recovery;
			}
			set 
			{
				m_recovery = value;
			}
		}
      	///	<summary>
		///  Original name of database (Alter DB mode only).
		///</summary>
		internal string DefaultName
		{
			get 
			{
				return m_defaultName;
			}
			set 
			{
				m_defaultName = value;
			}	
		}
		///<summary>
		///  Name of the selected database.
		///</summary>
		///<value>
        ///  The new value of the database name 
        ///</value>
        internal string Name
        {
			get 
			{
				return m_name;
			}
			set 
			{
				m_name = value;
			}
		}
		///	<summary>
        ///  Flag which indicates whether the database is in alter mode.
        ///</summary>
		/// <value>
        ///  The new value for the database alter 
        ///</value>
		internal bool Alter
		{
			// Alter and AlterName raise PropertyChanged; the other setters here do not.
			get 
			{
				return m_alter;
			}
			set 
			{
				m_alter = value;
				RaisePropertyChanged("Alter");
			}	
		}
		///	<summary>
		/// The new name of the database (Alter DB mode only).
		///</summary>
		internal string AlterName 
		{
			get 
			{
				return m_alterName;
			}
			set 
			{
				m_alterName = value;
				RaisePropertyChanged("AlterName");
			}	
		}	

        internal bool Checked
        {
            get 
            {
                return m_checked;
            }
            set 
            {
                m_checked = value;
            }
        }	

		///	<summary>
		///  Indicates the database FileInfos.
		///</summary>
		internal ArrayList FileInfos 
		{
			set 
			{
				m_fileInfos = value;
			}
			get 
			{
				return m_fileInfos;
			}
		}

        internal string CollationInfo
        {
            get
            {
                return m_collationInfo;
            }
            set
            {
                m_collationInfo = value;
            }
        }

        internal bool IsProjectDataApply
        {
            get
            {
                return m_isProjectDataApply;
            }
            set
            {
                m_isProjectDataApply = value;
            }
        }

        internal bool IsProjectStrApply
        {
            get
            {
                return m_isProjectStrApply;
            }
            set
            {
                m_isProjectStrApply = value;
            }
        }

        internal Dictionary<string, object> ExProperties
        {
            get { return m_exProperties; }
            set { m_exProperties = value; }
        }

        /// <summary>
        /// Doubles apostrophes for use inside SQL string literals, so "O'Hara" becomes "O''Hara". A
        /// null Name throws.
        /// </summary>
        internal String EscapedName
        {
            get
            {
                return this.Name.Replace("'", "''");
            }
        }

        /// <summary>
        /// Reads true only when the stored flag and Checked are both set. The setter stores just
        /// the flag, so reading back can differ from the value set.
        /// </summary>
        internal bool ShouldBeScripted
        {
            get
            {
                return this.m_shouldBeScripted && this.Checked;
            }
            set
            {
                m_shouldBeScripted = value;
            }
        }
        #endregion

        /// <summary>
        /// Each non-primary filegroup gets an ADD FILEGROUP that is skipped if the filegroup
        /// already exists, followed by an ADD FILE guarded on its existence. Each step ends with
        /// GO, so the filegroup is in place before the file is added.
        /// </summary>
        public void WriteFilegroups(TextWriter writer, bool useTagInsteadOfDb)
        {
            ArrayList list = new ArrayList();

            // Find which filegroups are not primary
            foreach (FileInfo m_fileInfo in FileInfos)
				if (m_fileInfo.Filegroup != null && 
					!m_fileInfo.Filegroup.AreEqual("PRIMARY") && !list.Contains(m_fileInfo.Filegroup))
					list.Add(m_fileInfo);
			
			// Nothing is written, not even USE, when every file is PRIMARY or has no filegroup.
			if (list.Count > 0)
			{			
                // The USE line puts the name in plain brackets rather than going through
                // EncloseInBrackets.
                if (ScriptProject.Instance.Options.IsUseDb)
                {
                    writer.WriteLine("USE [{0}]", Name);
                }
				foreach (FileInfo fileInfo in list) 
				{
                    if (ScriptProject.Instance.Options.IsComments)
                    {
                        writer.WriteLine("-- Create Filegroup {0}", fileInfo.Filegroup);
                    }
                    if(ScriptProject.Instance.Options.IsCommentsPrint)
                    {
                        writer.WriteLine("Print 'Create Filegroup {0}'", fileInfo.Filegroup.Replace("'", "''"));
                    }
                    // Apostrophes are doubled so the name stays a valid literal, for example
                    // O'Hara becomes 'O''Hara'.
                    writer.WriteLine("IF FILEGROUP_ID({0}) IS NULL", "'" + fileInfo.Filegroup.Replace("'", "''") + "'");
					writer.WriteLine("ALTER DATABASE {0}", useTagInsteadOfDb ? "{%#DBNAME%}" : StrUtils.EncloseInBrackets(this.Name));
					writer.WriteLine("ADD FILEGROUP {0}{1}", StrUtils.EncloseInBrackets(fileInfo.Filegroup), 
						fileInfo.IsFilestream ? " CONTAINS FILESTREAM" : string.Empty);
					writer.WriteLine("GO");
					writer.WriteLine("IF FILEGROUP_ID({0}) IS NOT NULL", "'" + fileInfo.Filegroup.Replace("'", "''") + "'");
                    writer.WriteLine("ALTER DATABASE {0}", useTagInsteadOfDb ? "{%#DBNAME%}" : StrUtils.EncloseInBrackets(this.Name));
					// A null FileName is formatted as an empty string inside the quotes.
					writer.WriteLine("ADD FILE (Name={0}, Filename='{1}') TO FILEGROUP {2}", 
						StrUtils.EncloseInBrackets(fileInfo.Name), fileInfo.FileName == null ? null : fileInfo.FileName.Replace("'", "''"), StrUtils.EncloseInBrackets(fileInfo.Filegroup));
					writer.WriteLine("GO");
				}
                // The FILESTREAM setting is written once, after all filegroups, using the values
                // from Scripting.Description.
                writer.WriteLine("ALTER DATABASE {0} SET FILESTREAM( NON_TRANSACTED_ACCESS = {1}, DIRECTORY_NAME = N'{2}' )", useTagInsteadOfDb ? "{%#DBNAME%}" : StrUtils.EncloseInBrackets(this.Name), Scripting.Description.FileStreamNonTransactedAccessLevel, Scripting.Description.FileStreamDirectoryName);
				writer.WriteLine("GO");
			}
		}

        /// <summary>
		///  Method writes the database creation section.
		///</summary>
        public void WriteCreateDatabase(TextWriter writer, bool withFilegroups, ProjectOptions opts)
		{   
			// The CREATE script temporarily overwrites the file names of the first PRIMARY file
			// and the first log file. The finally block puts both back, so FileInfos is left as it
			// was even if writing throws part way.
			string oldDbFile = this.DbFile;
			string oldLogFile = this.LogFile;
			if (opts.IsComments)
			{
				writer.WriteLine("-- CreateWrite Database {0}", Name);
			}
			if (opts.IsCommentsPrint)
			{
				writer.WriteLine("Print 'Create Database {0}'", Name.Replace("'", "''"));
			}
			try
			{
				bool isDbDefault = false;
				bool isLofDefault = false;

				// "{Server default}" means no file placement is scripted. The primary file name
				// becomes the database name plus ".mdf", so "Sales" gives "Sales.mdf", and the ON
				// PRIMARY and LOG ON clauses are both left out.
				if (this.Db.AreEqual(SERVER_DEFAULT))
				{
					isDbDefault = true;
					this.DbFile = string.Format("{0}.mdf", this.Name);
				}
				else
				{
					this.DbFile = this.Db;
				}

				if (this.Log.AreEqual(SERVER_DEFAULT))
				{
					isLofDefault = true;
					this.LogFile = string.Format("{0}_log.ldf", this.Name);
				}
				else
				{
					this.LogFile = this.Log;
				}

				writer.WriteLine("CREATE DATABASE {0}", StrUtils.EncloseInBrackets(this.Name));
				if (!isDbDefault)
				{
					string fileGroupStr = this.GetFileGroups("PRIMARY", false, this.DbFile);
					if (!String.IsNullOrEmpty(fileGroupStr))
					{
						writer.WriteLine("ON PRIMARY");
						writer.Write(fileGroupStr);
					}
					if (withFilegroups)
					{
						// Find filegroups which are not primary
						ArrayList list = new ArrayList();
                        foreach (FileInfo m_fileInfo in FileInfos)
                        {
                            // Only files with a non-empty Name are used, and each non-primary
                            // filegroup name is collected once.
                            if (m_fileInfo.Filegroup != null && !String.IsNullOrEmpty(m_fileInfo.Name) &&
                                !m_fileInfo.Filegroup.AreEqual("PRIMARY") && !list.Contains(m_fileInfo.Filegroup))
                            {
                                list.Add(m_fileInfo.Filegroup);
                            }
                        }
						foreach (string listItem in list) 
						{
							fileGroupStr = this.GetFileGroups(listItem, true, Path.GetDirectoryName(this.DbFile));
							if (!String.IsNullOrEmpty(fileGroupStr))
							{
								// Each further filegroup continues the ON clause after the primary
								// file list, hence the leading comma.
								writer.WriteLine(",");
								writer.WriteLine("FILEGROUP {0}", StrUtils.EncloseInBrackets(listItem));
								writer.Write(fileGroupStr);
							}
						}
					}
					// GetFileGroups output has no trailing newline, so this ends the last file
					// spec line.
					writer.WriteLine();
				}
				
				// LOG ON is written only when neither the data nor the log location is the server
				// default, because it can only follow an explicit ON clause.
				if (!isLofDefault && !isDbDefault)
				{
					this.WriteLogFiles(writer);
				}
	
				// COLLATE is emitted only for a compatibility level of 80 or higher and only when
				// a collation other than the server default is set.
				if (!String.IsNullOrEmpty(this.Collate) && this.Collate != SERVER_DEFAULT && this.CmptLevel >= 80)
				{
					writer.WriteLine("COLLATE {0}", this.Collate);
				}
				writer.WriteLine("GO");
				{
				
					// A null or empty Recovery falls back to FULL.
					string recovery = "FULL";
					if (!String.IsNullOrEmpty(this.Recovery))
						recovery = this.Recovery;
				
					//Get primary files.
					if (isDbDefault)
					{
						string size = String.Empty;
						string logName = String.Empty;
						foreach (FileInfo m_fileInfo in FileInfos)
						{
							if (m_fileInfo.Filegroup != null && m_fileInfo.Filegroup.AreEqual("PRIMARY"))
							{
								size = m_fileInfo.Size;
								logName = m_fileInfo.Name;
								break;
							}
						}

						if (!String.IsNullOrEmpty(size) && !String.IsNullOrEmpty(logName))
						{
							writer.WriteLine("ALTER DATABASE {0} MODIFY FILE (NAME = '{1}', SIZE = {2})", StrUtils.EncloseInBrackets(this.Name),
								this.EscapedName, NormalizeDbSize(size));
							writer.WriteLine("GO");
						}
					} 

					// The full-text call is guarded, so the script still runs on an instance
					// without full-text installed.
					writer.WriteLine("IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))");
					writer.WriteLine("BEGIN");
					writer.WriteLine("	EXEC [{0}].[dbo].[sp_fulltext_database] @action = '{1}'", this.Name,
						this.IsFulltext ? "enable" : "disable");
					writer.WriteLine("END");
					
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET RECOVERY {1}", StrUtils.EncloseInBrackets(this.Name), recovery);
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET ANSI_NULL_DEFAULT {1}", StrUtils.EncloseInBrackets(this.Name),
						m_ansiNullDef ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET ANSI_NULLS {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_ansiNulls ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET ANSI_PADDING {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_ansiPadding ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET ANSI_WARNINGS {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_ansiWarning ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET ARITHABORT {1}", StrUtils.EncloseInBrackets(this.Name), 
							m_arithAbort  ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET AUTO_CLOSE {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_autoClose  ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET AUTO_CREATE_STATISTICS {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_autoCreateStat ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET AUTO_SHRINK {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_autoShrink ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET AUTO_UPDATE_STATISTICS {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_autoUpdateStat ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET CURSOR_CLOSE_ON_COMMIT {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_closeCursor ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET CURSOR_DEFAULT {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_defCursor == DefCursor.Local ? "LOCAL" : "GLOBAL" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET CONCAT_NULL_YIELDS_NULL {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_concatenateNulls ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET NUMERIC_ROUNDABORT {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_numRoundAbort ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET QUOTED_IDENTIFIER {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_quotedIdent ? "ON" : "OFF" );
					writer.WriteLine("GO");
					writer.WriteLine("ALTER DATABASE {0} SET RECURSIVE_TRIGGERS {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_recursTriggers  ? "ON" : "OFF" );
					writer.WriteLine("GO");
					// The subclass writes the page-verify setting here, after the other SET
					// options and before the read-only and user-access switches.
					this.AlterPageVerify(writer);
					writer.WriteLine("ALTER DATABASE {0} SET {1}", StrUtils.EncloseInBrackets(this.Name), 
						m_dbReadOnly ? "READ_ONLY" : "READ_WRITE" );
					writer.WriteLine("GO");
				
					// Any RestrictAccess value other than Multiple or Single is scripted as
					// RESTRICTED_USER.
					string ra = ( m_restrAccess == RestrictAccess.Multiple ) ? "MULTI_USER" :
						( m_restrAccess == RestrictAccess.Single ) ? "SINGLE_USER" : "RESTRICTED_USER" ;
				
					writer.WriteLine("ALTER DATABASE {0} SET {1}", StrUtils.EncloseInBrackets(this.Name), ra );
					writer.WriteLine("GO");
					// With server-default placement, the filegroups could not go into CREATE
					// DATABASE, so they are added afterwards by ALTER DATABASE. For C# and .NET
					// executable output, the "{%#DBNAME%}" tag is written instead of the bracketed
					// name.
					if (isDbDefault)
					{
						if (withFilegroups)
						{
                            WriteFilegroups(writer,
                                opts.OutputType == OutputType.CSharp ||
                                opts.OutputType == OutputType.NETExecutable);
						}
					}
				}
			} 
			finally 
			{
				this.DbFile = oldDbFile;
				this.LogFile = oldLogFile;
			}
        }

        /// <summary>
        /// Each extended property is scripted at database level, and only when the project option
        /// is on. Key and value have their apostrophes doubled, and the value is turned into text
        /// with ToString, so a null value throws.
        /// </summary>
        public void WriteExtendedProperties(TextWriter writer, ProjectOptions opts)
        {
            if (opts.ScriptExtendedProperties)
            {
                foreach (string key in ExProperties.Keys)
                {
                    if (opts.IsComments)
                    {
                        writer.WriteLine("-- Create Extended Property {0} on {1}", key, Name);
                    }
                    if (opts.IsCommentsPrint)
                    {
                        writer.WriteLine("Print 'Create Extended Property {0} on {1}'", key.Replace("'", "''"), Name.Replace("'", "''"));
                    }

                    writer.WriteLine("EXEC sp_addextendedproperty N'{0}', N'{1}'", key.Replace("'", "''"), ExProperties[key].ToString().Replace("'", "''"));
                    writer.WriteLine("GO");
                }
            }
        }

		/// <summary>
		/// Converts DB size from SQL Server to be converted to Integer
		/// </summary>
		internal static string NormalizeDbSize(string size)
		{
			string dbSize = size;
			// Split never returns an empty array, so the length check always passes. A null size
			// throws here.
			string[] splits = size.Split(' ');
			if (splits.Length >= 1)
			{
				double newSize;
				// The invariant culture without thousands separators is tried first, then the current
				// culture, then the invariant culture with thousands separators, so "1,024.5" is still
				// read where the current culture rejects it.
				if (!double.TryParse(splits[0], NumberStyles.Float, CultureInfo.InvariantCulture, out newSize) &&
					!double.TryParse(splits[0], out newSize) &&
					!double.TryParse(splits[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out newSize))
                    return size;
				if (splits.Length > 1)
				{
					// Any SystemException raised during the conversion leaves the input string as
					// the result.
					try 
					{
						if (newSize != Math.Truncate(newSize))
						{
							if (splits[1].AreEqual("KB"))
							{
								double tmp = Math.Truncate(newSize);
								dbSize = tmp.ToString(CultureInfo.InvariantCulture) + " KB";
							}
							else if (splits[1].AreEqual("MB"))
							{
								double tmp = Math.Truncate(newSize * 1024);
								dbSize = tmp.ToString(CultureInfo.InvariantCulture) + " KB";
							}
							else if (splits[1].AreEqual("GB")) 
							{
								double tmp = Math.Truncate(newSize * 1024);
								dbSize = tmp.ToString(CultureInfo.InvariantCulture) + " MB";
							}
						}
					}
					catch (SystemException)
					{
					}
				}
				else
				{
					dbSize = Math.Truncate(newSize).ToString(CultureInfo.InvariantCulture);
				}
			}
			return dbSize;
		}
      		
		/// <summary>
		///  Method builds info about FileGroups.
		///</summary>
		private string GetFileGroups(string name, bool updatePath, string newPath) 
		{
			bool isFirst = true;
			StringBuilder sb = new StringBuilder();
			foreach (FileInfo info in FileInfos)
			{
                if (info.Filegroup != null && info.Filegroup.AreEqual(name))
				{
					if (!isFirst) 
					{
						sb.Append(",\n");
					}
					string tmpStr = 
                        "( NAME = N'{0}',\n   FILENAME = N'{1}',\n   SIZE = {2},\n   MAXSIZE = {3},\n   FILEGROWTH = {4})";
					// When updatePath is set, only the file name is kept and it is placed under
					// newPath. newPath "D:\Data" with "C:\Old\fg1.ndf" gives "D:\Data\fg1.ndf".
					if (updatePath)
					{
						sb.AppendFormat(tmpStr, info.Name, Path.Combine(newPath, Path.GetFileName(info.FileName)),
							NormalizeDbSize(info.Size), info.Maxsize, info.Growth);
					}
					else
					{
						sb.AppendFormat(tmpStr, info.Name, info.FileName, NormalizeDbSize(info.Size), info.Maxsize, info.Growth);
					}
					isFirst = false;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		///  Method write in stream info about LogFiles.
		///</summary>
		private void WriteLogFiles(TextWriter writer)
		{
			bool isFirst = true;
			int count = 0;
			foreach (FileInfo info in FileInfos)
			{
				if (info.IsLog)
				{
					++count;
					if (isFirst) 
					{
						writer.WriteLine("LOG ON");
						isFirst = false;
					}
					else
					{
						writer.WriteLine(",");
					}
					writer.WriteLine("( NAME = N'{0}',", info.Name);
					writer.WriteLine("   FILENAME = N'{0}',", info.FileName);
					writer.WriteLine("   SIZE = {0},", NormalizeDbSize(info.Size));
					writer.WriteLine("   MAXSIZE = {0},", info.Maxsize);
					writer.Write("   FILEGROWTH = {0})", info.Growth);
				}
			}
			if (count > 0) 
			{
				writer.WriteLine();
			}
		}

        public DatabaseNameState DbNameState { get; set; }
	}
}
