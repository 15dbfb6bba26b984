/*
 * Holds the scripting model's per-database state: DBInfo entries keyed by database name, logins,
 * copy maps and file rows. It orders structure rows by object type and then by their dependencies,
 * and it resolves objects by name or by key. It writes create and drop scripts in several passes,
 * changing the shared FormatProvider options for each pass and restoring them afterwards. It also
 * lays out object and file name lists as indented text and applies saved XML selections to
 * databases that are not loaded. The constructor stores the new instance in the static field that
 * Instance reads, and it resets the data before anything else uses the model.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Xml;
using System.IO;
using System.Collections.Generic;
using SelsaRen.Common.Parsing;
using SelsaRen.Common.Logging;

namespace SelsaRen.Script.Core
{
	/// <summary>
	/// The data model
	/// </summary>
	internal partial class Model
	{
		#region Fields
		/// <summary>
		/// Keyed by database name; GetDbInfoByName, CheckedDbs and DbiIsLoad all read this field,
		/// and the Dbs setter can swap in another dictionary.
		/// </summary>
		private Dictionary<string, DBInfo> m_dbs = new Dictionary<string, DBInfo>();
		/// <summary>
		/// Keyed by login name. Pass 1 of WriteObjectsWithTransactions looks a login up with
		/// ContainsKey, while pass 2 scans the keys with StrUtilsEx.AreEqual.
		/// </summary>
		private readonly Dictionary<string, LoginInfo> m_logins = new Dictionary<string, LoginInfo>();
        private readonly StringBuilder m_parserWarnings = new StringBuilder();
        private readonly Hashtable m_maps = new Hashtable();
        private readonly Hashtable m_descMaps = new Hashtable();
		private string m_collationInfo = string.Empty;
		private string m_parserCurrentDatabase = string.Empty;
		private readonly List<FileRow> m_fileRows = new List<FileRow>();
		private List<FileRow> m_displayFileRow = new List<FileRow>();
		/// <summary>
		/// Defaults to All until the CliFilter setter changes it.
		/// </summary>
		private SqlObjClass m_cliFilter = SqlObjClass.All;
		private readonly List<SqlObjClass> m_typesExcluded = new List<SqlObjClass>();

        private Hashtable m_dataRows = new Hashtable();
        private Hashtable m_structureRows = new Hashtable();

        /// <summary>
        /// Triggered when lazy loading is complete
        /// </summary>
		public event EventHandler OnLazyLoadComplete
		{
			add { aa += value; }
			remove { aa -= value; }
		}
		#endregion

		#region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="database">Database instance</param>
        /// <param name="project">The project</param>
		public Model(Database database, ScriptProject project)
		{
			// Each construction overwrites the static instance that Instance returns, so every
			// caller of Instance sees the model created most recently.
			s_instance = this;
			m_project = project;
			m_dbs.Clear();
            m_database = database;
			ClearData();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the Database instance
		/// </summary>
		public Database Database
		{
			get 
			{
				return m_database; 
			}
		}

        /// <summary>
        /// Storage for warnings from parser plug-in
        /// </summary>
		public StringBuilder ParserWarnings
		{
			get
			{
                return m_parserWarnings;
			}
		}

        /// <summary>
        /// When true refferances to USE statement will by resolved
        /// </summary>
		public bool IsParseUse
		{
			get { return m_isParseUse; }
		}

        /// <summary>
        /// All operations will ask user
        /// </summary>
		// ReSharper disable once MemberCanBePrivate.Global
		public IInteraction Interaction
		{
			get { return m_interaction; }
			set { m_interaction = value; }
		}

        /// <summary>
        /// Collation form the loaded SQL Server database
        /// </summary>
		public string CollationInfo
		{
			get { return m_collationInfo; }
		}

        /// <summary>
        /// SQL Server 2005 database is loaded
        /// </summary>
		public bool Is2005
		{
			get { return m_is2005; }
		}

        /// <summary>
        /// Windows Azure SQL Database is loaded
        /// </summary>
		public bool IsSqlAzure
		{
			get { return m_isSqlAzure; }
			set { m_isSqlAzure = value; }
		}

        /// <summary>
        /// SQL Server 2005 server is connected
        /// </summary>
		public bool IsServer2005
		{
			get { return m_isServer2005; }
			set { m_isServer2005 = value; }
		}

        /// <summary>
        /// Maps for data to be copied during the scripting prcess 
        /// </summary>
        public Hashtable Maps
        {
            get { return m_maps; }
        }

        /// <summary>
        /// Dictionary where key is the database name and value is 
        /// instace of <see cref="DBInfo"/>
        /// </summary>
		public Dictionary<string, DBInfo> Dbs
		{
			get { return m_dbs; }
            set { m_dbs = value; }
		}

		/// <summary>
		/// The instance of model
		/// </summary>
		public static Model Instance
		{
			get { return s_instance; }
		}

        /// <summary>
        /// Marks the drop down list 
        /// </summary>
		public bool IsIncOrExcSwitch
		{
			get { return m_isIncOrExcSwitch; }
			set { m_isIncOrExcSwitch = value; }
		}

        /// <summary>
        /// Marks the script as a command line scipt
        /// </summary>
		public bool IsCliFilter
		{
			get { return m_isCliFilter; }
			set { m_isCliFilter = value; }
		}

        /// <summary>
        /// Object types to be included or excluded from the script
        /// </summary>
		public SqlObjClass CliFilter
		{
			get { return m_cliFilter; }
			set { m_cliFilter = value; }
		}

        /// <summary>
        /// Load information from the database
        /// </summary>
		public bool DbiIsLoad
		{
			get
			{
                // ContainsKey is checked first, so the null that GetDbInfoByName returns for an
                // unknown name is never dereferenced; the result is true only when the current
                // database has an entry whose IsLoad is set.
                return m_dbs.ContainsKey(m_database.DatabaseInfo.DatabaseName)
					&& GetDbInfoByName(m_database.DatabaseInfo.DatabaseName).IsLoad;
			}
		}
		public bool IsScriptProcess
		{
			get
			{
				return m_isScriptProcess;
			}
		}

		/// <summary>
		/// Names of the checked databases, or the current database when none is checked
		/// </summary>
		internal SortedList<string, string> CheckedDbs
		{
			get
			{
				// Each name is used as both key and value, and the ContainsKey guard skips
				// duplicate names. For example, A checked and B unchecked gives {A}. If nothing is
				// checked and the current database is "Sales", the result is {Sales}. If nothing
				// is checked and the current name is null or empty, the list comes back empty.
				SortedList<string, string> result = new SortedList<string, string>();
				foreach (DBInfo dbi in m_dbs.Values)
				{
					if (dbi.Checked && !result.ContainsKey(dbi.Name))
					{
						result.Add(dbi.Name, dbi.Name);
					}
				}
				if (result.Count == 0)
				{
					string dbName = m_database.DatabaseInfo.DatabaseName;
					if (!result.ContainsKey(dbName) && !string.IsNullOrEmpty(dbName))
					{
						result.Add(dbName, dbName);
					}
				}
				return result;
			}
		}

		internal List<DataRow> DisplayDataRow
		{
			get { return m_displayDataRow; }
		}

		internal HashSet<StructureRow> DisplayStructureRow
		{
			get { return m_displayStructureRow; }
		}

		internal List<FileRow> DisplayFileRow
		{
			get { return m_displayFileRow; }
		}

		internal List<FileRow> FileRows
		{
			get { return m_fileRows; }
		}
		#endregion
		
		#region Implementation
		/// <summary>
		/// Gives every structure row an Order and an InverseOrder based on the type of its
		/// Reference; a reference that matches several checks takes the first branch. Users, roles,
		/// application roles and fulltext catalogs get negative Orders (-21 to -16), so they sort
		/// first. The 2005 objects get 1 to 11, rules, defaults and data types get 12 to 14, and
		/// any other type gets 40. Views, procedures, triggers and synonyms get int.MaxValue-3 to
		/// int.MaxValue, so they sort last. InverseOrder runs the other way, from 43 for users down
		/// to 21 for other types.
		/// </summary>
		static void SetPreOrderStructure(DBInfo dbi)
		{
			foreach(StructureRow sr in dbi.StructureRows.Values)
			{
				if (sr.Reference is SqlUser)
				{
					sr.Order = -21;
					sr.InverseOrder = 43;
				}
				else if (sr.Reference is SqlRole)
				{
					sr.Order = -19;
					sr.InverseOrder = 42;
				}
				else if (sr.Reference is SqlAppRole)
				{
					sr.Order = -18;
					sr.InverseOrder = 41;
				}
				else if (sr.Reference is SqlFulltextCatalog)
				{
					sr.Order = -16;
					sr.InverseOrder = 40;
				}
				else if (sr.Reference is SqlView)
				{
					sr.Order = int.MaxValue - 3;
					sr.InverseOrder = 39;
				}
				else if (sr.Reference is SqlProcedure)
				{
					sr.Order = int.MaxValue - 2;
					sr.InverseOrder = 38;
				}
				else if (sr.Reference is SqlTrigger)
				{
					sr.Order = int.MaxValue - 1;
					sr.InverseOrder = 37;
				}
				else if (sr.Reference is Sql2005Synonym)
				{
					sr.Order = int.MaxValue;
					sr.InverseOrder = 36;
				}
				else if (sr.Reference is Sql2005Credential)
				{
					sr.Order = 1;
					sr.InverseOrder = 35;
				}
                else if (sr.Reference is Sql2005PartitionFunction)
                {
                    sr.Order = 2;
                    sr.InverseOrder = 34;
                }
                else if (sr.Reference is Sql2005PartitionScheme)
				{
					sr.Order = 3;
					sr.InverseOrder = 33;
				}
				else if (sr.Reference is Sql2005Assembly)
				{
					sr.Order = 4;
					sr.InverseOrder = 32;
				}
				else if (sr.Reference is Sql2005Schema)
				{
					sr.Order = 5;
					sr.InverseOrder = 31;
				}
                else if (sr.Reference is Sql2005XmlSchemaCollection)
				{
					sr.Order = 6;
					sr.InverseOrder = 30;
				}
				else if (sr.Reference is Sql2005MessageType)
				{
					sr.Order = 7;
					sr.InverseOrder = 29;
				}
				else if (sr.Reference is Sql2005Queue)
				{
					sr.Order = 8;
					sr.InverseOrder = 28;
				}
				else if (sr.Reference is Sql2005Contract)
				{
					sr.Order = 9;
					sr.InverseOrder = 27;
				}
				else if (sr.Reference is Sql2005Service)
				{
					sr.Order = 10;
					sr.InverseOrder = 26;
				}
				else if (sr.Reference is Sql2005Route)
				{
					sr.Order = 11;
					sr.InverseOrder = 25;
				}
				else if (sr.Reference is SqlRule)
				{
					sr.Order = 12;
					sr.InverseOrder = 24;
				}
				else if (sr.Reference is SqlDefault)
				{
					sr.Order = 13;
					sr.InverseOrder = 23;
				}
				else if (sr.Reference is SqlDataType)
				{
					sr.Order = 14;
					sr.InverseOrder = 22;
				}
				else
				{
					sr.Order = 40;
					sr.InverseOrder = 21;
				}
			}
		}

		/// <summary>
		/// Changes only users, roles, application roles, fulltext catalogs and triggers; every
		/// other row keeps the Order and InverseOrder it already had. The security types get
		/// InverseOrder values just below int.MaxValue, and triggers get InverseOrder -1 with Order
		/// int.MaxValue.
		/// </summary>
		static void SetPostOrderStructure(DBInfo dbi)
		{
			foreach(StructureRow sr in dbi.StructureRows.Values)
			{
				if (sr.Reference is SqlUser)
				{
					sr.Order = -21;
					sr.InverseOrder = int.MaxValue;
				}
				else if (sr.Reference is SqlRole)
				{
					sr.Order = -19;
					sr.InverseOrder = int.MaxValue - 1;
				}
				else if (sr.Reference is SqlAppRole)
				{
					sr.Order = -18;
					sr.InverseOrder = int.MaxValue - 2;
				}
				else if (sr.Reference is SqlFulltextCatalog)
				{
					sr.Order = -16;
					sr.InverseOrder = int.MaxValue - 3;
				}
                else if (sr.Reference is SqlTrigger)
				{
					sr.Order = int.MaxValue;
					sr.InverseOrder = -1;
				}
			}
		}

		/// <summary>
		/// Depth-first pass in which IsDependent marks a row as visited, so each row is processed
		/// once per pass and dependency cycles end. A row that has dependencies gets its Order
		/// incremented, its dependencies are processed, and then its Order is raised to one more
		/// than the highest dependency Order. For example, A with Order 5 depending on B with Order
		/// 12 becomes 6 and then 13. A with Order 40 depending on B with Order 14 ends at 41.
		/// </summary>
		static void CalculateOrderRecurse(ICollection collection)
		{
			foreach(BaseRow br in collection)
			{
				if (br.IsDependent == false)
				{
					br.IsDependent = true;
					if (br.Dependencies.Count > 0)
					{
						br.Order++;
						CalculateOrderRecurse(br.Dependencies.Values);
						foreach(BaseRow br2 in br.Dependencies.Values)
						{
							if (br2.Order >= br.Order)
							{
								br.Order = br2.Order + 1;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Resets only structure rows. Calling it before CalculateOrderRecurse lets every structure
		/// row be visited again; without it, rows marked in an earlier pass are skipped.
		/// </summary>
		static void ClearDependent(DBInfo dbi)
		{
			foreach (StructureRow sr in dbi.StructureRows.Values)
			{
				sr.IsDependent = false;
			}
		}

		/// <summary>
		/// Builds a bracketed key from its parts. Type, schema and name give
		/// "[type].[schema].[name]". A schema of "*" gives "[type]*[name]", and an empty schema
		/// gives "[type].[name]". For the types in the list below, "[type]*[name]" is used even
		/// when a schema is given. An empty type replaces the key with "[Table].[name]". When
		/// nothing is found, the search is retried once with "[type]*[name]"; with an empty type,
		/// that key has empty brackets.
		/// </summary>
		static BaseRow FindObjectByName(string schema, string name, string typename, DBInfo dbi)
		{
			BaseRow result = null;

			bool isType = StrUtilsEx.HasLength(typename);
			bool isSchema = !String.IsNullOrEmpty(schema) && schema != "*";
			bool isName = !String.IsNullOrEmpty(name) && name != "*";

			string buildKey = "[" + typename + "].[" + schema + "].[" + name + "]";
           
			if (!isSchema)
			{
				if (schema == "*")
				{
					buildKey = "[" + typename + "]*[" + name + "]";
				}
				else
				{
					buildKey = "[" + typename + "].[" + name + "]";
				}
			}

			//if any of these objects than the name run FindObjectByPattern search
			if (StrUtilsEx.AreEqual(typename, SqlObjClass.Function.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.ScalarFunction.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.TableFunction.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Check.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.ColumnCheck.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.WhereCheck.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Function.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.ColumnDefault.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.WhereDefault.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Rule.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.SqlTypes.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Index.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Key.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Associated.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Column.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.ColumnRule.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.WhereRule.ToString()) ||
				StrUtilsEx.AreEqual(typename, SqlObjClass.Statistic.ToString()))
			{
				buildKey = "[" + typename + "]*[" + name + "]";
			}

			//if there is no type than the name is searched as a Table object
			if (!isType)
			{
				buildKey = "[" + SqlObjClass.Table.ToString() + "].[" + name + "]";
			}

			// result is still null here, so FindObjectByPattern returns null unless it finds a
			// row.
			result = FindObjectByPattern(schema, name, dbi, result, isType, isSchema, isName, buildKey);

			if (result == null)
			{
				buildKey = "[" + typename + "]*[" + name + "]";
				result = FindObjectByPattern(schema, name, dbi, result, isType, isSchema, isName, buildKey);
			}

			return result;
		}

		/// <summary>
		/// Find object in StructureRows by wildcard pattern
		/// </summary>
		/// <param name="schema">schema</param>
		/// <param name="name">object name</param>
		/// <param name="dbi">dbi</param>
		/// <param name="result">found object or null if not found</param>
		/// <param name="isType">isType</param>
		/// <param name="isSchema">isSchema</param>
		/// <param name="isName">isName</param>
		/// <param name="buildKey">buildKey</param>
		/// <returns>found object or null if not found</returns>
		private static BaseRow FindObjectByPattern(string schema, string name, DBInfo dbi, BaseRow result, bool isType, bool isSchema, bool isName, string buildKey)
		{
			// For each key, a full wildcard match is tried first, but only when the name is
			// non-empty and not "*". If that fails and a type was given, the key must equal
			// buildKey under a case-sensitive String.Compare. With a schema but no type, the key
			// must end with "[schema].[name]". Otherwise the key must end with "[name]" or with
			// the bare name. The first key that matches wins, so when several rows match, the
			// collection's enumeration order decides which one is returned. For example, name
			// "Orders" with no type or schema matches "[Table].[dbo].[Orders]" by its suffix.
			Wildcard wildcard = new Wildcard(buildKey, RegexOptions.IgnoreCase);

			foreach (string structureName in dbi.StructureRows.Keys)
			{
				object obj = null;

				// When isName is false, no wildcard test is made and only the suffix or equality
				// checks below can find a row.
				if (isName && wildcard.FullMatch(structureName))
				{
					obj = dbi.StructureRows[structureName];
				}

				if (obj == null)
				{
					if (isType)
					{
						if (String.Compare(structureName, buildKey) == 0)
						{
							obj = dbi.StructureRows[structureName];
						}
					}
					else if (isSchema)
					{
						if (structureName.EndsWith("[" + schema + "].[" + name + "]"))
						{
							obj = dbi.StructureRows[structureName];
						}
					}
					else
					{
						if (structureName.EndsWith("[" + name + "]"))
						{
							obj = dbi.StructureRows[structureName];
						}
						else if (structureName.EndsWith(name))
						{
							obj = dbi.StructureRows[structureName];
						}
					}
				}

				if (obj != null)
				{
					result = obj as BaseRow;
					break;
				}
			}

			// When nothing matched, the incoming result is handed back unchanged.
			return result;
		}

		/// <summary>
		/// Linear scan that compares each row's Reference.Key with obj.Key using an ordinal-style
		/// String.Compare equality. It returns the first equal row, or null when there is none.
		/// </summary>
		static BaseRow FindObjectBySqlObject(ISqlObject obj, DBInfo dbi)
		{
			BaseRow result = null;

			foreach(BaseRow br in dbi.StructureRows.Values)
			{
				if (String.Compare(br.Reference.Key , obj.Key) == 0)
				{
					result = br;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Data rows are looked up by Identifier among the structure rows, so data scripts follow
		/// the same ordering as the structure. When the lookup yields null, the data row keeps its
		/// own Order and InverseOrder.
		/// </summary>
		static void CopyOrderInDataRows(DBInfo dbi)
		{
			foreach(BaseRow br in dbi.DataRows.Values)
			{
				BaseRow sr = dbi.StructureRows[br.Identifier] as BaseRow;
				if (sr != null)
				{
					br.Order = sr.Order;
					br.InverseOrder = sr.InverseOrder;
				}
			}
		}

		/// <summary>
		/// Writes one database's objects in passes. When IncludeError is on, pass 1 writes the rows
		/// marked IsNoTransaction outside any transaction and counts the others. Pass 2 writes the
		/// remaining drops in reverse order, with foreign keys first, then the creates in forward
		/// order, then the secondary table scripts. When rows were counted, pass 2 sits between a
		/// transaction start and a transaction end. Fulltext indexes follow, and then, unless Mode
		/// is Both, the closing level script and postprocessing.
		/// </summary>
		void WriteObjectsWithTransactions(TextWriter writer, DBInfo dbi, ArrayList forwardList)
		{
			bool orgIncludeError = dbi.Scripting.FormatProvider.Options.IncludeError;
			// Without ScriptDrops this copy stays unsorted, but it is read only when ScriptDrops
			// is set, after it has been sorted by SortByReverseOrder.
			ArrayList reverseList = new ArrayList(forwardList);
			if (Options.ScriptDrops)
			{
				reverseList = new ArrayList(forwardList);
                reverseList.Sort(BaseRow.SortByReverseOrder);
			}
			// Counts the rows that pass 1 leaves for the transaction. It is incremented only
			// inside the IncludeError branch, so with IncludeError off it stays 0 and no
			// transaction wrapper is written.
			int count = 0;

			if (orgIncludeError)
			{
				#region Pass 1
				bool orgIgnoreExtendedProperties = dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties;
				bool orgIgnorePermission = dbi.Scripting.FormatProvider.Options.IgnorePermissions;
				// Pass 1 scripts omit extended properties and permissions; the caller's settings
				// are restored at the end of the pass.
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = true;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = true;
				dbi.Scripting.FormatProvider.Options.IncludeError = false;	// important to avoid selected objects' error out. 

				if (Options.ScriptDrops)
				{
					foreach(StructureRow sr in reverseList)
					{
						if (sr.IsNoTransaction)
						{
							sr.WriteDrop(writer);
						}
					}
				}

				foreach(StructureRow sr in forwardList)
				{
					// Transaction type #1
					if(sr.IsNoTransaction)
					{
						// A login script goes before its user's object, found by exact key lookup
						// in m_logins; a login that is null, empty or not found is skipped.
						if (sr.Type == SqlObjClass.Login && Options.IncludeLogins)
						{
							SqlUser user = sr.Reference as SqlUser;
							if (user != null)
							{
								string login = user.Login;
								if (!string.IsNullOrEmpty(login))
								{
									if (m_logins.ContainsKey(login))
									{
										LoginInfo li = m_logins[login];
										if (li != null)
										{
											li.WriteScript(writer, false);
										}
									}
								}
							}
						}
						SetCliMessage(string.Format(Properties.strings.ProgressGenScriptForObj, sr.ObjectTypeName, sr.Name));
						// Each object's create text is framed by ScriptLevelObj(true, …) before it
						// and ScriptLevelObj(false, …) after it.
						writer.Write(ScriptLevelObj(true, sr, dbi));
						writer.Write(sr.Create);
						writer.Write(ScriptLevelObj(false, sr, dbi));
					}
					else
					{
						// Transaction type #2
						count += 1;
					}
				}

				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = orgIgnoreExtendedProperties;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = orgIgnorePermission;
				dbi.Scripting.FormatProvider.Options.IncludeError = orgIncludeError;
				#endregion
			}

			// The transaction opens only when IncludeError is on and at least one row was left for
			// pass 2.
			if (orgIncludeError && (count > 0))
			{
				WriteTransactionStart(writer, true);
			}

			#region Pass 2
			if (Options.ScriptDrops)
			{
				bool orgIgnoreExtendedProperties = dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties;
				bool orgIgnorePermission = dbi.Scripting.FormatProvider.Options.IgnorePermissions;
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = true;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = true;
                
				// Foreign-key drops for every table are written before any object is dropped, so
				// the tables can then be dropped in reverse order without an existing constraint
				// still referencing them.
				foreach (StructureRow sr in reverseList)
				{
					if (sr.Reference is SqlTable)
					{
						string dropFK = sr.DropFk;
						if (!string.IsNullOrEmpty(dropFK))
						{
							writer.Write(dropFK);
						}
					}
				}

				foreach(StructureRow sr in reverseList)
				{
					// With IncludeError on, rows already written in pass 1 are skipped here; with
					// it off, every row is dropped and created in this pass.
					if ((sr.IsNoTransaction != true) || (orgIncludeError != true))
					{
						sr.WriteDrop(writer);
					}
				}
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = orgIgnoreExtendedProperties;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = orgIgnorePermission;
			}

			foreach(StructureRow sr in forwardList)
			{
				if ((sr.IsNoTransaction != true) || (orgIncludeError != true))
				{
					if (sr.Type == SqlObjClass.Login && Options.IncludeLogins)
					{
						SqlUser user = sr.Reference as SqlUser;
						if (user != null)
						{
							string login = user.Login;
							LoginInfo li = null;
							foreach (string str in m_logins.Keys)
							{
								if (StrUtilsEx.AreEqual(str, login))
								{
									li = m_logins[str];
									break;
								}
							}
							if (li != null)
							{
								li.WriteScript(writer, dbi.Scripting.FormatProvider.Options.IncludeError);
							}
						}
					}
					SetCliMessage(string.Format(Properties.strings.ProgressGenScriptForObj, sr.ObjectTypeName, sr.Name));
					writer.Write(ScriptLevelObj(true, sr, dbi));
					// Tables write only ScriptPrimary here. Their ScriptSecondary output follows
					// once every create in forwardList has been written, so it can refer to any
					// object created in this pass.
					if (sr.Reference is SqlTable)
					{						
						writer.WriteLine(sr.ScriptPrimary(this.Options));
					}
					else
					{
						writer.Write(sr.Create);
					}
					writer.Write(ScriptLevelObj(false, sr, dbi));
				}
			}

			dbi.Scripting.FormatProvider.Options.IncludeError = orgIncludeError;

			foreach(StructureRow sr in forwardList)
			{
				if (sr.Reference is SqlTable)
				{
					string s = sr.ScriptSecondary;
					if (!string.IsNullOrEmpty(s))
					{
						writer.WriteLine(s);
					}
				}
			}

			if (orgIncludeError && (count > 0))
			{
				WriteTransactionEnd(writer, true, true);
			}

			// IncludeError is forced off while fulltext indexes are written after the transaction
			// end, and it is restored right after. The gate reads the project option, not the
			// FormatProvider option.
			dbi.Scripting.FormatProvider.Options.IncludeError = false;

			if (Options.IncludeError)
			{
				foreach (StructureRow sr in forwardList)
				{
					if (sr.Reference is SqlTable)
					{
						string s = sr.ScriptFulltextIndexes;
						if (!string.IsNullOrEmpty(s))
						{
							SetCliMessage(string.Format(Properties.strings.ProgressGenScriptForObj, sr.ObjectTypeName, sr.Name));
							writer.Write(s);
						}
					}
				}
			}

			dbi.Scripting.FormatProvider.Options.IncludeError = orgIncludeError;

			// Any exception from ScriptLevelForSingle is swallowed, so PostprocessingScript still
			// runs.
			if (Options.Mode != SelsaRen.Script.Enums.Mode.Both)
			{
			    try
			    {
                    writer.Write(this.ScriptLevelForSingle(false, dbi, true));
			    }
			    catch (Exception)
			    {
			    }
			    PostprocessingScript(writer, dbi);
			}
			#endregion
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Get a database info by database name
		/// </summary>
		/// <param name="dbName">dbName</param>
		/// <returns>database info or null if not found</returns>
		public DBInfo GetDbInfoByName(string dbName)
		{
			// Returns null for an unknown name; a null name makes Dictionary.ContainsKey throw
			// ArgumentNullException.
			if (m_dbs.ContainsKey(dbName))
			{
				return m_dbs[dbName];
			}
			return null;
		}

        /// <summary>
        /// Concat all file names one by one separated by comma 
        /// </summary>
        /// <param name="collection"></param>
        /// <returns>Returns a string containing file names comma separated</returns>
		public static string FileLoop(ICollection collection)
		{
			// Names are buffered in sb2, and a line is written once at least 3 names are pending
			// and the buffer exceeds 60 characters; count then resets, so the next line gets the
			// two-tab indent again. The last item appends whatever is still buffered plus its own
			// name and a newline. For example, "a" and "b" give "\t\ta, b" and a newline, and an
			// empty collection gives a single newline. Every element must be a FileRow, or the
			// foreach cast throws.
			int count = 0;
			int j = 1;
			StringBuilder result = new StringBuilder();
			StringBuilder sb2 = new StringBuilder();
			if (collection.Count == 0)
			{
				result.AppendLine();
			}
			else
			{
				foreach (FileRow br in collection)
				{
					if (count == 0)
					{
						result.Append("\t\t");
					}
					if (j == collection.Count)
					{
						if (sb2.Length != 0)
						{
							result.Append(sb2);
							sb2.Length = 0;
						}
						result.AppendLine(br.Name);
					}
					else
					{
						sb2.Append(br.Name);
						count++;
						j++;
						if ((count >= 3) && (sb2.Length > 60))
						{
							string str = sb2.ToString();
							sb2.Length = 0;
							result.AppendLine(StrUtils.TrimComma(str));
							count = 0;
						}
						else
						{
							sb2.Append(", ");
						}
					}
				}
			}
			return result.ToString();
		}

        /// <summary>
        /// Concat all object names one by one separated by comma 
        /// </summary>
        /// <param name="collection"></param>
        /// <returns>Returns a string containing object names comma separated</returns>
		public static string ObjectLoop(ICollection collection)
		{
			// Works on a sorted copy, so the caller's collection is not reordered. When
			// ObjectTypeName changes, the pending names are flushed through StrUtils.TrimComma and
			// a header line is written ("Assemblies:" for assemblies, otherwise the type name).
			// count is reset so the next names start on a fresh indented line. Line breaking uses
			// the same rule of 3 names and more than 60 characters as FileLoop, and only the last
			// element of the whole list closes with a newline.
			ArrayList list = new ArrayList(collection);
            list.Sort(BaseRow.SortByObjectTypeName);
            
			string type = string.Empty;
			int count = 0;
			int j = 1;
			StringBuilder result = new StringBuilder();
			StringBuilder sb2 = new StringBuilder();
			if (list.Count == 0)
			{
				result.AppendLine();
			}
			else
			{
				foreach (BaseRow br in list)
				{
					if (br.ObjectTypeName != type)
					{
						if (sb2.Length != 0)
						{
							result.AppendLine(StrUtils.TrimComma(sb2.ToString()));
							sb2.Length = 0;
						}
						if (br.Type == SqlObjClass.Assembly)
						{
							result.AppendLine("	Assemblies:");
						}
						else
						{
							result.Append("	");
							result.Append(br.ObjectTypeName);
							result.AppendLine(":");
						}
						type = br.ObjectTypeName;
						count = 0;
					}
					if (count == 0)
					{
						result.Append("		");
					}
					
					if (j == list.Count)
					{
						if (sb2.Length != 0)
						{
							result.Append(sb2);
							sb2.Length = 0;
						}
						result.AppendLine(br.Name);
					}
					else
					{
						sb2.Append(br.Name);
						count++;
						j++;
						if ((count >= 3) && (sb2.Length > 60))
						{
							string str = sb2.ToString();
							sb2.Length = 0;
							result.AppendLine(StrUtils.TrimComma(str));
							count = 0;
						}
						else
						{
							sb2.Append(", ");
						}
					}
				}
			}
			return result.ToString();
		}
		#endregion

		#region Static Type Names
		/// <summary>
		/// The three temporary section file names are fixed under Constants.TemporaryPath, so every
		/// call returns the same path.
		/// </summary>
		internal static string NameForTemporaryWhereFile
		{
			get
			{
				return Path.Combine(Constants.TemporaryPath, "WhereSection.tmp");
			}
		}

		internal static string NameForTemporaryValuesFile
		{
			get
			{
				return Path.Combine(Constants.TemporaryPath, "ValuesSection.tmp");
			}
		}

		internal static string NameForTemporaryUpdateFile
		{
			get
			{
				return Path.Combine(Constants.TemporaryPath, "UpdateSection.tmp");
			}
		}

		/// <summary>
		/// Reads through m_project on each access, so a replaced options object on the project is
		/// picked up.
		/// </summary>
		internal ProjectOptions Options
		{
			get
			{
				return m_project.Options;
			}
		}

		/// <summary>
		/// Looks only at "sb" children whose "nm" attribute matches unloadDb. result becomes true
		/// when any child of a matching node has "ch" equal to "1". checkAll stays true only when
		/// the element has children, some node matches, and every child of the matching nodes has
		/// "ch" equal to "1". For example, a "Sales" node whose children have ch="1" and ch="0"
		/// gives true with checkAll false. An XmlException clears both outputs.
		/// </summary>
		public static bool CheckSelectionForUnload(XmlElement element, string unloadDb, ref bool checkAll)
		{
			bool isUnmatchedSelection = true;
			bool result = false;
			checkAll = true;
			try
			{
				if (element.ChildNodes.Count == 0)
				{
					checkAll = false;
				}
				foreach (XmlNode xmlNode in element.ChildNodes)
				{
					if ((xmlNode.Name == "sb") && (StrUtilsEx.AreEqual(unloadDb, xmlNode.Attributes["nm"].Value)))
					{
						isUnmatchedSelection = false;
						foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
						{
							if (xmlNode2.Attributes["ch"].Value == "1")
							{
								result = true;
							}
							else
							{
								checkAll = false;
							}
						}
					}
				}
				if (isUnmatchedSelection)
				{
					checkAll = false;
				}
			}
			catch (XmlException)
			{
				checkAll = false;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Import a selection for unloaded database.
		/// </summary>
		/// <param name="element">element</param>
		/// <param name="mode">mode</param>
		/// <param name="unloadDbs">unloadDbs</param>
		/// <returns>true if success</returns>
		public bool ImportSelectionForUnload(XmlElement element, Mode mode, ArrayList unloadDbs)
		{
			// Applies only to "sb" nodes whose "nm" names a known DBInfo that is listed in
			// unloadDbs, and sets its Checked flag from "ch".
			bool result = true;
			try
			{
				foreach (XmlNode xmlNode in element.ChildNodes)
				{
					if (xmlNode.Name == "sb")
					{
						DBInfo dbInfo = this.GetDbInfoByName(xmlNode.Attributes["nm"].Value);
						if ((dbInfo != null) && (unloadDbs.Contains(dbInfo.Name)))
						{
							dbInfo.Checked = xmlNode.Attributes["ch"].Value == "1";
							// The attributes are read in order cl, rc, df, lf, sz, dn. The empty
							// catch stops at the first one that fails, so earlier values stay
							// applied and later ones keep their old values.
							try
							{
								dbInfo.Collate = xmlNode.Attributes["cl"].Value;
								dbInfo.Recovery = xmlNode.Attributes["rc"].Value;
								dbInfo.Db = xmlNode.Attributes["df"].Value;
								dbInfo.Log = xmlNode.Attributes["lf"].Value;
								dbInfo.DbSize = xmlNode.Attributes["sz"].Value;
								dbInfo.DefaultName = xmlNode.Attributes["dn"].Value;
							}
							catch
							{
							}
							// In Data mode, the children's "id" values select data rows; otherwise
							// they select structure rows. Each row found imports its XML and has
							// Matched reset to false, and ids with no row are skipped.
							if (mode == Mode.Data)
							{
								foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
								{
									DataRow dataRow = dbInfo.DataRows[xmlNode2.Attributes["id"].Value] as DataRow;
									if (dataRow != null)
									{
										dataRow.ImportFromXml(xmlNode2);
										dataRow.Matched = false;
									}
								}
							}
							else
							{
								foreach (XmlNode xmlNode3 in xmlNode.ChildNodes)
								{
									StructureRow structureRow = dbInfo.StructureRows[xmlNode3.Attributes["id"].Value] as StructureRow;
									if (structureRow != null)
									{
										structureRow.ImportFromXml(xmlNode3);
										structureRow.Matched = false;
									}
								}
							}
						}
					}
				}
			}
			catch
			{
				// Any other failure ends the whole import, so nodes after the failing one are not
				// applied and false is returned.
				result = false;
			}
			return result;
		}
		#endregion
	}
}
