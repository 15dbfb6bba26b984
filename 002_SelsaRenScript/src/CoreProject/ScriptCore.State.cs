/*
 * Keeps the scripting core's shared state and the helpers that order, find, write and report the
 * database objects held in each DBInfo. The constructor registers the instance as the static
 * Instance and resets the database map. The ordering helpers give each structure row a base Order
 * and InverseOrder by object type, and the dependency pass then raises the order of rows that have
 * dependencies. That pass needs the IsDependent flags cleared first, and CopyOrderInDataRows
 * passes the resulting orders on to data rows. WriteObjectsWithTransactions turns ordered rows
 * into script text: non-transactional objects first, then drops, creates and table secondary parts
 * inside an optional transaction, then full-text indexes. The remaining methods apply saved XML
 * selections to rows and format row lists as indented, comma-separated text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Lib;

namespace SelsaRen.Script.CoreProject
{
	/// <summary>
	/// The core composition
	/// </summary>
	internal partial class ScriptCore
	{

		#region Fileds

		/// <summary>
		/// the dbs
		/// </summary>
		private Dictionary<string, DBInfo> m_dbs = new Dictionary<string, DBInfo>();

		/// <summary>
		/// the logins
		/// </summary>
		private readonly Dictionary<string, LoginInfo> m_logins = new Dictionary<string, LoginInfo>();

		/// <summary>
		/// parser warnings
		/// </summary>
		private readonly StringBuilder m_parserWarnings = new StringBuilder();

		/// <summary>
		/// the maps
		/// </summary>
		private readonly Hashtable m_maps = new Hashtable();

		/// <summary>
		/// the desc maps
		/// </summary>
		private readonly Hashtable m_descMaps = new Hashtable();
		#region Data Options

		/// <summary>
		/// The m_file rows
		/// </summary>
		private readonly List<FileRow> m_fileRows = new List<FileRow>();

		/// <summary>
		/// The m_collation info
		/// </summary>
		private string m_collationInfo = String.Empty;

		/// <summary>
		/// The m_parser current database
		/// </summary>
		private string m_parserCurrentDatabase = String.Empty;

		/// <summary>
		/// The m_data rows
		/// </summary>
		private Hashtable m_dataRows = new Hashtable();

		/// <summary>
		/// The m_structure rows
		/// </summary>
		private Hashtable m_structureRows = new Hashtable();

		#endregion

		#region Structure Options

		/// <summary>
		/// The m_cli filter
		/// </summary>
		private SqlObjClass m_cliFilter = SqlObjClass.AllStructure;

		/// <summary>
		/// The m_displayed file row
		/// </summary>
		private List<FileRow> m_displayFileRow = new List<FileRow>();

		#endregion

		#region Scriptting Ignore and Exclude

		/// <summary>
		/// The m_types excluded
		/// </summary>
		private readonly List<SqlObjClass> m_typesExcluded = new List<SqlObjClass>();

		/// <summary>
		/// The excluded rows
		/// </summary>
		private List<BaseRow> excludedRows = new List<BaseRow>();

		/// <summary>
		/// The exclusion pairs
		/// </summary>
		private Dictionary<string, string> m_excPairs = new Dictionary<string, string>();

		#endregion

		#endregion

		#region Singleton

		/// <summary>
		/// Creates a new instance of <see cref="ScriptCore"></see>.
		/// </summary>
		/// <param name="database">the database</param>
		/// <param name="project">the project</param>
		public ScriptCore(Database database, ScriptProject project)
		{
			// The instance makes itself the static Instance, so the most recently built core
			// replaces any earlier one. m_dbs is emptied before ClearData runs.
			s_instance = this;
			m_project = project;

			m_dbs.Clear();

			m_database = database;
			ClearData();
		}

		/// <summary>
		/// Sets the pre order structure.
		/// </summary>
		/// <param name="dbi">The dbi.</param>
		private static void SetPreOrderStructure(DBInfo dbi)
		{
			// Each row's referenced object type picks its Order and InverseOrder. Users, roles,
			// application roles and full-text catalogs get negative orders. Views, procedures,
			// triggers and synonyms get values just below or at int.MaxValue, other known types
			// get 1 to 14, and any other type gets 40. InverseOrder counts down through the same
			// chain, from 43 for users to 21 for the fallback.
			foreach (StructureRow sr in dbi.StructureRows.Values)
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
		/// Sets the post order structure.
		/// </summary>
		/// <param name="dbi">The dbi.</param>
		private static void SetPostOrderStructure(DBInfo dbi)
		{
			// Only users, roles, application roles, full-text catalogs and triggers are changed
			// here; every other row keeps its current Order and InverseOrder. The security objects
			// get InverseOrder at or just below int.MaxValue, while triggers get Order
			// int.MaxValue and InverseOrder -1.
			foreach (StructureRow sr in dbi.StructureRows.Values)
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
		/// Calculates the order recurse.
		/// </summary>
		/// <param name="collection">The collection.</param>
		private static void CalculateOrderRecurse(ICollection collection)
		{
			// This is a depth-first walk. IsDependent marks a row as visited, so a shared
			// dependency or a cycle is only processed once, which means the flags must be cleared
			// beforehand. A row with dependencies first gains 1, its dependencies are processed,
			// and then it is raised above the highest dependency. For example, row A at Order 5
			// depends on row B at Order 7, and B has no dependencies: A becomes 6, then, since 7
			// >= 6, A becomes 8. An already visited dependency is not walked again, but its
			// current Order is still compared.
			foreach (BaseRow bRow in collection)
			{
				if (!bRow.IsDependent)
				{
					bRow.IsDependent = true;
					if (bRow.Dependencies.Count > 0)
					{
						bRow.Order += 1;
						CalculateOrderRecurse(bRow.Dependencies.Values);
						foreach (BaseRow bRowD in bRow.Dependencies.Values)
						{
							if (bRowD.Order >= bRow.Order)
							{
								bRow.Order = bRowD.Order + 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the dependent.
		/// </summary>
		/// <param name="dbi">The dbi.</param>
		private static void ClearDependent(DBInfo dbi)
		{
			// Resets the visited flag on structure rows only; data rows keep their flags.
			foreach (StructureRow sr in dbi.StructureRows.Values)
			{
				sr.IsDependent = false;
			}
		}

		/// <summary>
		/// Builds a key shaped like the StructureRows keys and searches with it, retrying once with
		/// a looser form. For example, type "Procedure", schema "dbo" and name "GetX" give
		/// "[Procedure].[dbo].[GetX]". If that finds nothing, the retry uses "[Procedure]*[GetX]".
		/// </summary>
		private static BaseRow FindObjectByName(string schema, string name, string typename, DBInfo dbi)
		{
			BaseRow result = null;

			bool isType = StrUtilsEx.HasLength(typename);
			// An empty schema or "*" counts as no schema. Only "*" produces the '*' form; an empty
			// schema gives "[type].[name]".
			bool isSchema = !String.IsNullOrEmpty(schema) && schema != "*";
			bool isName = !String.IsNullOrEmpty(name) && name != "*";
			string buildKey = "[" + typename + "].[" + schema + "].[" + name + "]";

			//only name or type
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

			// For the listed type names the key always takes the '*' form and drops the schema
			// segment, even when a schema was supplied.
			if (StrUtilsEx.AreEqual(typename, SqlObjClass.User.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Role.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.ApplicationRole.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Schema.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.View.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Table.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.User.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.FulltextCatalog.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.PartitionFunction.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Assembly.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.PartitionScheme.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Certificate.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.MessageType.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Contract.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.Service.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.ExternalFileFormat.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.SecurityPolicy.ToString())
				|| StrUtilsEx.AreEqual(typename, SqlObjClass.ExternalDataSource.ToString()))
			{
				buildKey = "[" + typename + "]*[" + name + "]";
			}

			//not type
			if (!isType)
			{
				// With no type name the key falls back to the Table type, for example
				// "[Table].[Orders]".
				buildKey = "[" + SqlObjClass.Table + "].[" + name + "]";
			}

			// The fallback key uses typename as given. With no type this is "[]*[name]", so the
			// retry can only succeed through the suffix checks in FindObjectByPattern.
			result = FindObjectByPattern(schema, name, dbi, result, isType, isSchema, isName, buildKey);
			if (result == null)
			{
				buildKey = "[" + typename + "]*[" + name + "]";
				result = FindObjectByPattern(schema, name, dbi, result, isType, isSchema, isName, buildKey);
			}
			return result;
		}

		/// <summary>
		/// Finds the object by pattern.
		/// </summary>
		/// <param name="schema">The schema.</param>
		/// <param name="name">The name.</param>
		/// <param name="dbi">The dbi.</param>
		/// <param name="result">The result.</param>
		/// <param name="isType">if set to <c>true</c> [is type].</param>
		/// <param name="isSchema">if set to <c>true</c> [is schema].</param>
		/// <param name="isName">if set to <c>true</c> [is name].</param>
		/// <param name="buildKey">The build key.</param>
		/// <returns></returns>
		private static BaseRow FindObjectByPattern(string schema, string name, DBInfo dbi, BaseRow result, bool isType, bool isSchema, bool isName, string buildKey)
		{
			// Keys are tested in the order the StructureRows key enumeration yields, and the first
			// hit wins. A full wildcard match counts only when a real name was given. Otherwise a
			// type requires an exact ordinal key match, a schema requires a key ending in
			// "[schema].[name]", and with neither the key must end in "[name]" or simply end with
			// the name text. When nothing matches, the incoming result is returned unchanged.
			Wildcard wcard = new Wildcard(buildKey, RegexOptions.IgnoreCase);
			foreach (string key in dbi.StructureRows.Keys)
			{
				object sr = null;
				if (isName && wcard.FullMatch(key))
				{
					sr = dbi.StructureRows[key];
				}
				if (sr == null)
				{
					if (isType)
					{
						if (String.Compare(key, buildKey) == 0)
							sr = dbi.StructureRows[key];
					}
					else if (isSchema)
					{
						if (key.EndsWith("[" + schema + "].[" + name + "]"))
							sr = dbi.StructureRows[key];
					}
					else
					{
						if (key.EndsWith("[" + name + "]"))
							sr = dbi.StructureRows[key];
						//global method
						else if (key.EndsWith(name))
							sr = dbi.StructureRows[key];
					}
				}
				if (sr != null)
				{
					result = sr as BaseRow;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Linear scan comparing each row's Reference.Key ordinally with the object's key. It
		/// returns the first match, or null.
		/// </summary>
		private static BaseRow FindObjectBySqlObject(ISqlObject obj, DBInfo dbi)
		{
			BaseRow result = null;

			foreach (BaseRow sr in dbi.StructureRows.Values)
			{
				if (string.Compare(sr.Reference.Key, obj.Key) == 0)
				{
					result = sr;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Each data row copies both orders from the structure row with the same Identifier, so
		/// both kinds of row sort alike. A data row with no matching structure row keeps its own
		/// values.
		/// </summary>
		private static void CopyOrderInDataRows(DBInfo dbi)
		{
			foreach (BaseRow bRow in dbi.DataRows.Values)
			{
				BaseRow sr = dbi.StructureRows[bRow.Identifier] as BaseRow;
				if (sr != null)
				{
					bRow.Order = sr.Order;
					bRow.InverseOrder = sr.InverseOrder;
				}
			}
		}

		/// <summary>
		/// Writes the objects, wrapping the ones that allow it in a transaction.
		/// </summary>
		/// <param name="writer">The writer.</param>
		/// <param name="dbi">The dbi.</param>
		/// <param name="forwardList">The objects in creation order.</param>
		private void WriteObjectsWithTransactions(TextWriter writer, DBInfo dbi, ArrayList forwardList)
		{
			// The provider's IncludeError value is captured once. It decides the phases below and
			// is used to restore the option after it is switched off temporarily.
			bool includeError = dbi.Scripting.FormatProvider.Options.IncludeError;
			// Sorting a copy leaves forwardList in creation order. The copy is only sorted and
			// read when drops are scripted.
			ArrayList reverseList = new ArrayList(forwardList);
			if (Options.ScriptDrops)
			{
				reverseList.Sort(BaseRow.SortByReverseOrder);
			}
			// Only the includeError branch below counts transactional rows. Without error handling
			// the count stays 0, so no transaction is written.
			int transactedCount = 0;

			// objects that cannot run inside a transaction are written first
			if (includeError)
			{
				// Extended properties, permissions and error handling are switched off on the
				// shared provider while non-transactional objects are written. The saved values
				// are put back once that loop ends.
				bool ignoreExtendedProperties = dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties;
				bool ignorePermissions = dbi.Scripting.FormatProvider.Options.IgnorePermissions;
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = true;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = true;
				dbi.Scripting.FormatProvider.Options.IncludeError = false;
				// Non-transactional objects are dropped first, in reverse order, before any of
				// them is created.
				if (Options.ScriptDrops)
				{
					foreach (StructureRow sRow in reverseList)
					{
						if (sRow.IsNoTransaction)
						{
							sRow.WriteDrop(writer);
						}
					}
				}
				foreach (StructureRow sRow in forwardList)
				{
					if (!sRow.IsNoTransaction)
					{
						transactedCount++;
						continue;
					}
					// A user's login script is written just before the user when IncludeLogins is
					// set. Here the login is found by exact key in m_logins, and WriteScript gets
					// false.
					if ((long)sRow.Type == (long)SqlObjClass.User && Options.IncludeLogins)
					{
						SqlUser user = sRow.Reference as SqlUser;
						if (user != null)
						{
							string login = user.Login;
							if (!String.IsNullOrEmpty(login) && m_logins.ContainsKey(login))
							{
								LoginInfo loginInfo = m_logins[login];
								if (loginInfo != null)
								{
									loginInfo.WriteScript(writer, false);
								}
							}
						}
					}
					// Each object's create script sits between the opening and closing output of
					// ScriptLevelObj.
					SetCliMessage(String.Format(strings.ProgressGenScriptForObj, sRow.ObjectTypeName, sRow.Name));
					writer.Write(ScriptLevelObj(true, sRow, dbi));
					writer.Write(sRow.Create);
					writer.Write(ScriptLevelObj(false, sRow, dbi));
				}
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = ignoreExtendedProperties;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = ignorePermissions;
				dbi.Scripting.FormatProvider.Options.IncludeError = includeError;
			}

			// A transaction is opened only when error handling is on and at least one
			// transactional row exists.
			bool useTransaction = includeError && transactedCount > 0;
			if (useTransaction)
			{
				WriteTransactionStart(writer, true);
			}

			// Within the drop phase, foreign keys of every table are dropped in reverse order
			// before any object is dropped.
			if (Options.ScriptDrops)
			{
				bool ignoreExtendedProperties = dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties;
				bool ignorePermissions = dbi.Scripting.FormatProvider.Options.IgnorePermissions;
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = true;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = true;
				foreach (StructureRow sRow in reverseList)
				{
					if (sRow.Reference is SqlTable)
					{
						string dropFk = sRow.DropFk;
						if (!String.IsNullOrEmpty(dropFk))
						{
							writer.Write(dropFk);
						}
					}
				}
				foreach (StructureRow sRow in reverseList)
				{
					// With error handling on, non-transactional rows were already dropped above
					// and are skipped. Otherwise every row is dropped here.
					if (!sRow.IsNoTransaction || !includeError)
					{
						sRow.WriteDrop(writer);
					}
				}
				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = ignoreExtendedProperties;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = ignorePermissions;
			}

			// Creation pass in forward order. Non-transactional rows are skipped when the
			// includeError branch already wrote them.
			foreach (StructureRow sRow in forwardList)
			{
				if (sRow.IsNoTransaction && includeError)
				{
					continue;
				}
				// Unlike the first pass, the login is found by an AreEqual scan over all keys.
				// WriteScript gets the provider's current IncludeError value.
				if ((long)sRow.Type == (long)SqlObjClass.User && Options.IncludeLogins)
				{
					SqlUser user = sRow.Reference as SqlUser;
					if (user != null)
					{
						string login = user.Login;
						LoginInfo loginInfo = null;
						foreach (string loginName in m_logins.Keys)
						{
							if (StrUtilsEx.AreEqual(loginName, login))
							{
								loginInfo = m_logins[loginName];
								break;
							}
						}
						if (loginInfo != null)
						{
							loginInfo.WriteScript(writer, dbi.Scripting.FormatProvider.Options.IncludeError);
						}
					}
				}
				SetCliMessage(String.Format(strings.ProgressGenScriptForObj, sRow.ObjectTypeName, sRow.Name));
				writer.Write(ScriptLevelObj(true, sRow, dbi));
				// Tables write only their primary script here. Their secondary scripts follow in a
				// separate pass, so every object's create text comes before any table's secondary
				// text.
				if (sRow.Reference is SqlTable)
				{
					writer.WriteLine(sRow.ScriptPrimary(Options));
				}
				else
				{
					writer.Write(sRow.Create);
				}
				writer.Write(ScriptLevelObj(false, sRow, dbi));
			}
			dbi.Scripting.FormatProvider.Options.IncludeError = includeError;

			foreach (StructureRow sRow in forwardList)
			{
				if (sRow.Reference is SqlTable)
				{
					string secondary = sRow.ScriptSecondary;
					if (!String.IsNullOrEmpty(secondary))
					{
						writer.WriteLine(secondary);
					}
				}
			}

			// The transaction closes after the secondary scripts, so they are inside it.
			if (useTransaction)
			{
				WriteTransactionEnd(writer, true, true);
			}

			// full-text indexes cannot be created inside a transaction
			dbi.Scripting.FormatProvider.Options.IncludeError = false;
			// This checks the project option rather than the provider flag just cleared. Full-text
			// index scripts are written with provider error handling off, after the transaction
			// has been closed.
			if (Options.IncludeError)
			{
				foreach (StructureRow sRow in forwardList)
				{
					if (sRow.Reference is SqlTable)
					{
						string fulltextIndexes = sRow.ScriptFulltextIndexes;
						if (!String.IsNullOrEmpty(fulltextIndexes))
						{
							SetCliMessage(String.Format(strings.ProgressGenScriptForObj, sRow.ObjectTypeName, sRow.Name));
							writer.Write(fulltextIndexes);
						}
					}
				}
			}
			dbi.Scripting.FormatProvider.Options.IncludeError = includeError;

			// Outside Both mode, a closing script level and postprocessing are appended. Any
			// exception from ScriptLevelForSingle is ignored, so PostprocessingScript still runs.
			if (Options.Mode != Mode.Both)
			{
				try
				{
					writer.Write(ScriptLevelForSingle(false, dbi, true));
				}
				catch (Exception)
				{
				}
				PostprocessingScript(writer, dbi);
			}
		}

		#endregion

		#region Properties
		public event EventHandler OnLazyLoadComplete;
		/// <summary>
		/// Gets the database.
		/// </summary>
		public Database Database
		{
			get { return m_database; }
		}

		public StringBuilder ParserWarnings
		{
			get { return m_parserWarnings; }
		}

		public bool IsParseUse
		{
			get { return m_isParseUse; }
		}

		public IInteraction Interaction
		{
			get { return m_interaction; }
			set { m_interaction = value; }
		}

		public string CollationInfo
		{
			get { return m_collationInfo; }
		}

		public bool Is2005
		{
			get { return m_is2005; }
		}

		public bool IsSqlAzure
		{
			get { return m_isSqlAzure; }
			set { m_isSqlAzure = value; }
		}

		public bool IsAmazonRDS
		{
			get { return m_isAmazonRDS; }
			set { m_isAmazonRDS = value; }
		}

		public bool IsServer2005
		{
			get { return m_isServer2005; }
			set { m_isServer2005 = value; }
		}

		public Hashtable Maps
		{
			get { return m_maps; }
		}

		/// <summary>
		/// Returns whichever ScriptCore was constructed last, or null before the first one.
		/// </summary>
		public static ScriptCore Instance
		{
			get { return s_instance; }
		}
		/// <summary>
		/// Gets or sets the databases.
		/// </summary>
		public Dictionary<string, DBInfo> Dbs
		{
			get { return m_dbs; }
			set { m_dbs = value; }
		}

		/// <summary>
		/// Gets a value indicating if we are incl. or excl. filer mode
		/// </summary>
		public bool IsIncOrExcSwitch
		{
			get { return m_isIncOrExcSwitch; }
			set { m_isIncOrExcSwitch = value; }
		}

		public bool IsExcludeDependent
		{
			get { return m_isExcludeDependent; }
			set { m_isExcludeDependent = value; }
		}

		public bool IsCliFilter
		{
			get { return m_isCliFilter; }
			set { m_isCliFilter = value; }
		}

		public SqlObjClass CliFilter
		{
			get { return m_cliFilter; }
			set { m_cliFilter = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the current database is loaded.
		/// </summary>
		public bool DbiIsLoad
		{
			// m_dbs is keyed by database name. The ContainsKey test runs first, so GetDbInfoByName
			// is only called for a name already in the map.
			get
			{
				return m_dbs.ContainsKey(m_database.DatabaseInfo.DatabaseName) &&
					   GetDbInfoByName(m_database.DatabaseInfo.DatabaseName).IsLoad;
			}
		}

		/// <summary>
		/// Gets a value indicating whether scripting is in progress.
		/// </summary>
		public bool IsScriptProcess
		{
			get { return m_isScriptProcess; }
		}

		/// <summary>
		/// Gets the name for temporary WHERE file.
		/// </summary>
		/// <value>The name for temporary WHERE file.</value>
		internal static string NameForTemporaryWhereFile
		{
			// These are fixed names under Constants.TemporaryPath, so every instance works with
			// the same three files.
			get { return Path.Combine(Constants.TemporaryPath, "WhereSection.tmp"); }
		}

		/// <summary>
		/// Gets the name for temporary VALUES file.
		/// </summary>
		/// <value>The name for temporary VALUES file.</value>
		internal static string NameForTemporaryValuesFile
		{
			get { return Path.Combine(Constants.TemporaryPath, "ValuesSection.tmp"); }
		}

		/// <summary>
		/// Gets the name for temporary UPDATE file.
		/// </summary>
		/// <value>The name for temporary UPDATE file.</value>
		internal static string NameForTemporaryUpdateFile
		{
			get { return Path.Combine(Constants.TemporaryPath, "UpdateSection.tmp"); }
		}

		internal ProjectOptions Options
		{
			get { return m_project.Options; }
		}

		#endregion

		#region Methods

		#region  Data Options

		#region Databases

		/// <summary>
		/// Gets the checked DBS.
		/// </summary>
		/// <value>The checked DBS.</value>
		internal SortedList<string, string> CheckedDbs
		{
			get
			{
				// Collects the names of checked databases, sorted by the SortedList and
				// deduplicated by name. When none are checked, the current database name is used
				// instead, unless it is empty, in which case the list is empty.
				SortedList<string, string> checkedDbs = new SortedList<string, string>();
				foreach (DBInfo dbMap in m_dbs.Values)
				{
					if (dbMap.Checked)
					{
						if (!checkedDbs.ContainsKey(dbMap.Name))
						{
							checkedDbs.Add(dbMap.Name, dbMap.Name);
						}
					}
				}
				if (checkedDbs.Count == 0)
				{
					string dbName = m_database.DatabaseInfo.DatabaseName;
					if (!checkedDbs.ContainsKey(dbName) && !String.IsNullOrEmpty(dbName))
					{
						checkedDbs.Add(dbName, dbName);
					}
				}
				return checkedDbs;
			}
		}

		public bool ImportSelectionForUnload(XmlElement element, Mode mode, ArrayList unloadDbs)
		{
			// Only "sb" elements whose "nm" names a database listed in unloadDbs are applied. The
			// "ch" flag, the database attributes and each child's row selection are set, and
			// Matched is cleared on every imported row. Children are matched to data rows in Data
			// mode and to structure rows otherwise.
			bool result = true;
			try
			{
				foreach (XmlNode en in element.ChildNodes)
				{
					if (en.Name == "sb")
					{
						DBInfo dbi = GetDbInfoByName(en.Attributes["nm"].Value);

						if (dbi != null && unloadDbs.Contains(dbi.Name))
						{
							dbi.Checked = (en.Attributes["ch"].Value == "1");
							// The six attributes are assigned in order. The indexer yields null
							// for a missing attribute, so the first missing one throws, stops the
							// rest, and is ignored here.
							try
							{
								dbi.Collate = en.Attributes["cl"].Value;
								dbi.Recovery = en.Attributes["rc"].Value;
								dbi.Db = en.Attributes["df"].Value;
								dbi.Log = en.Attributes["lf"].Value;
								dbi.DbSize = en.Attributes["sz"].Value;
								dbi.DefaultName = en.Attributes["dn"].Value;
							}
							catch
							{
							}
							if (mode == Mode.Data)
							{
								foreach (XmlNode bn in en.ChildNodes)
								{
									DataRow bRow = dbi.DataRows[bn.Attributes["id"].Value] as DataRow;
									if (bRow != null)
									{
										bRow.ImportFromXml(bn);
										bRow.Matched = false;
									}
								}
							}
							else
							{
								foreach (XmlNode en2 in en.ChildNodes)
								{
									StructureRow sRow = dbi.StructureRows[en2.Attributes["id"].Value] as StructureRow;
									if (sRow != null)
									{
										sRow.ImportFromXml(en2);
										sRow.Matched = false;
									}
								}
							}
						}
					}
				}
			}
			catch
			{
				// Any other failure, such as a missing "nm", "ch" or "id", returns false. Changes
				// already made to earlier rows stay in place.
				result = false;
			}
			return result;
		}

		public bool ImportSelection(XmlElement element, Mode mode, bool all)
		{
			// dbsi starts as the current database. Each applied "sb" element switches it, and
			// top-level "so" elements are applied to whichever database was chosen last.
			bool result = true;
			try
			{
				DBInfo dbsi = GetDbInfoByName(m_database.DatabaseInfo.DatabaseName);
				foreach (XmlNode en in element.ChildNodes)
				{
					if (en.Name == "sb")
					{
						// Without all, only the current database's entry is applied. With all,
						// every entry is applied.
						if (StrUtilsEx.AreEqual(m_database.DatabaseInfo.DatabaseName, en.Attributes["nm"].Value) || all) // the current database.
						{
							dbsi = GetDbInfoByName(en.Attributes["nm"].Value);
							if (dbsi != null)
							{
								if (all)
								{
									// With all, the checked flag and attributes are applied only
									// while structure or data selections have not yet both been
									// applied to that database.
									if (!dbsi.IsProjectStrApply || !dbsi.IsProjectDataApply)
									{
										dbsi.Checked = (en.Attributes["ch"].Value == "1");
										try
										{
											dbsi.Collate = en.Attributes["cl"].Value;
											dbsi.Recovery = en.Attributes["rc"].Value;
											dbsi.Db = en.Attributes["df"].Value;
											dbsi.Log = en.Attributes["lf"].Value;
											dbsi.DbSize = en.Attributes["sz"].Value;
											dbsi.DefaultName = en.Attributes["dn"].Value;
										}
										catch
										{
										}
									}
								}
								if (mode == Mode.Data)
								{
									if (dbsi.IsLoad)
									{
										// The apply flags make a pass with all import each kind
										// only once per database. A pass without all always
										// imports, and still sets the flag.
										if (!all || !dbsi.IsProjectDataApply)
										{
											dbsi.IsProjectDataApply = true;
											foreach (XmlNode bn in en.ChildNodes)
											{
												DataRow bRow = dbsi.DataRows[bn.Attributes["id"].Value] as DataRow;
												if (bRow != null)
												{
													bRow.ImportFromXml(bn);
												}
											}
										}
									}
								}
								else if (dbsi.IsLoad)
								{
									if (!all || !dbsi.IsProjectStrApply)
									{
										dbsi.IsProjectStrApply = true;
										foreach (XmlNode en2 in en.ChildNodes)
										{
											StructureRow sRow = dbsi.StructureRows[en2.Attributes["id"].Value] as StructureRow;
											if (sRow != null)
											{
												sRow.ImportFromXml(en2);
											}
										}
									}
								}
							}
						}
					}
					else if (en.Name == "so")
					{
						if (mode == Mode.Data)
						{
							DataRow bRow = dbsi.DataRows[en.Attributes["id"].Value] as DataRow;
							if (bRow != null)
							{
								bRow.ImportFromXml(en);
							}
						}
						else
						{
							StructureRow sRow = dbsi.StructureRows[en.Attributes["id"].Value] as StructureRow;
							if (sRow != null)
							{
								sRow.ImportFromXml(en);
							}
						}
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		public void ImportSelectionAfterLazyLoad(XmlElement element)
		{
			// Applies every "sb" entry, whatever its name, to data rows only, using the lazy-load
			// import. Attributes are read without a guard, so a missing one ends the whole import.
			// All errors are ignored and nothing reports success.
			try
			{
				DBInfo dbsi = GetDbInfoByName(m_database.DatabaseInfo.DatabaseName);
				foreach (XmlNode en in element.ChildNodes)
				{
					if (en.Name == "sb")
					{
						dbsi = GetDbInfoByName(en.Attributes["nm"].Value);
						if (dbsi != null)
						{
							dbsi.Collate = en.Attributes["cl"].Value;
							dbsi.Recovery = en.Attributes["rc"].Value;
							dbsi.Db = en.Attributes["df"].Value;
							dbsi.Log = en.Attributes["lf"].Value;
							dbsi.DbSize = en.Attributes["sz"].Value;
							dbsi.DefaultName = en.Attributes["dn"].Value;
							foreach (XmlNode bn in en.ChildNodes)
							{
								DataRow bRow = dbsi.DataRows[bn.Attributes["id"].Value] as DataRow;
								if (bRow != null)
								{
									bRow.ImportFromXmlAfterLazyLoad(bn);
								}
							}
						}
					}
					else if (en.Name == "so")
					{
						DataRow bRow = dbsi.DataRows[en.Attributes["id"].Value] as DataRow;
						if (bRow != null)
						{
							bRow.ImportFromXmlAfterLazyLoad(en);
						}
					}
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Columns

		internal List<DataRow> DisplayDataRow
		{
			get { return m_displayDataRow; }
		}

		#region Rows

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

		#endregion

		#endregion

		#region Structure Options

		#region IfElse

		public static string FileLoop(ICollection collection)
		{
			// tn counts names on the current line and i is the 1-based position of the next name.
			// Names collect in sbLn and the line is broken once it holds at least three names and
			// more than 60 characters. For example, with 25-character names the third name brings
			// the line to 79 characters, so the line is flushed through Commons.TrimComma. The
			// last name ends the text with a newline; an empty collection yields a single newline.
			int tn = 0;
			int i = 1;

			StringBuilder sb = new StringBuilder();
			StringBuilder sbLn = new StringBuilder();
			if (collection.Count == 0)
			{
				sb.AppendLine();
			}
			else
			{
				foreach (FileRow fRow in collection)
				{
					if (tn == 0)
					{
						sb.Append("\t\t");
					}
					if (i == collection.Count)
					{
						if (sbLn.Length != 0)
						{
							sb.Append(sbLn);
							sbLn.Length = 0;
						}
						sb.AppendLine(fRow.Name);
					}
					else
					{
						sbLn.Append(fRow.Name);
						tn++;
						i++;
						if (tn >= 3 && sbLn.Length > 60)
						{
							string line = sbLn.ToString();
							sbLn.Length = 0;
							sb.AppendLine(Commons.TrimComma(line));
							tn = 0;
						}
						else
						{
							sbLn.Append(", ");
						}
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Loops all objects and creates list.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <returns>The list with all objects</returns>
		public static string ObjectLoop(ICollection collection)
		{
			// The sorted copy keeps rows of one type together, so each type gets a single header.
			// i runs across all groups, so only the very last row takes the final-name branch. A
			// group's last line still ends with ", " when the next header flushes it through
			// Commons.TrimComma.
			ArrayList colList = new ArrayList(collection);
			colList.Sort(BaseRow.SortByObjectTypeName);
			string typN = String.Empty;
			int tn = 0;
			int i = 1;

			StringBuilder sb = new StringBuilder();
			StringBuilder sbLn = new StringBuilder();
			// empty list
			if (colList.Count == 0)
			{
				sb.AppendLine();
			}
			else
			{
				foreach (BaseRow bRow in colList)
				{
					if (bRow.ObjectTypeName != typN)
					{
						// generate TYPE Header
						if (sbLn.Length != 0)
						{
							sb.AppendLine(Commons.TrimComma(sbLn.ToString()));
							sbLn.Length = 0;
						}
						// Assembly rows get the fixed header "Assemblies:" instead of their type
						// name.
						if ((long)bRow.Type == (long)SqlObjClass.Assembly) // it is Assembly Type
						{
							sb.AppendLine("\tAssemblies:");
						}
						else
						{
							sb.Append("\t");
							sb.Append(bRow.ObjectTypeName);
							sb.AppendLine(":");
						}
						typN = bRow.ObjectTypeName;
						tn = 0;
					}
					if (tn == 0)
					{
						sb.Append("\t\t");
					}
					if (i == colList.Count)
					{
						if (sbLn.Length != 0)
						{
							sb.Append(sbLn);
							sbLn.Length = 0;
						}
						sb.AppendLine(bRow.Name);
					}
					else
					{
						sbLn.Append(bRow.Name);
						tn++;
						i++;
						if (tn >= 3 && sbLn.Length > 60)
						{
							string line = sbLn.ToString();
							sbLn.Length = 0;
							sb.AppendLine(Commons.TrimComma(line));
							tn = 0;
						}
						else
						{
							sbLn.Append(", ");
						}
					}
				}
			}
			return sb.ToString();
		}

		#endregion

		#endregion //Structure Options

		#region Unload Events

		#region Fileter Pressed - Hide/Show Parameters

		public static bool CheckSelectionForUnload(XmlElement element, string unloadDb, ref bool checkAll)
		{
			// result becomes true when any child of the matching "sb" entry has "ch" equal to "1".
			// checkAll stays true only when that entry exists and every child is checked. For
			// example, children marked "1" and "0" give result true and checkAll false. An element
			// with no children, or with no entry for unloadDb, gives checkAll false, and an
			// XmlException clears both values.
			bool result = false;
			bool notExists = true;

			checkAll = true;
			try
			{
				if (element.ChildNodes.Count == 0)
					checkAll = false;
				foreach (XmlNode en in element.ChildNodes)
				{
					if (en.Name == "sb")
					{
						if (StrUtilsEx.AreEqual(unloadDb, en.Attributes["nm"].Value))
						{
							notExists = false;
							foreach (XmlNode bn in en.ChildNodes)
							{
								if (bn.Attributes["ch"].Value == "1")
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
				}
				if (notExists)
					checkAll = false;
			}
			catch (XmlException)
			{
				checkAll = false;
				result = false;
			}
			return result;
		}

		#endregion
		#endregion

		#endregion
	}
}
