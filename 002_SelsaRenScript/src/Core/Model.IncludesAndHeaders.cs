/*
 * Private helpers of the Model partial class that prepare a scripting run. They link triggers to
 * their parent rows, pick and order the checked files and objects, apply command-line include and
 * exclude patterns, set options on a database's format provider, and build header and footer text.
 * GetSortedCheckedObjects calls RefreshDeps, which appends unchecked dependencies of checked rows
 * to the shared AxDependencies.s_dbDeps list; when IncludeDependent is on, those rows are checked
 * for one call and unchecked again in a finally block. The header and footer builders write name,
 * owner, type, database, server and user fields into TagsHelper.Instance before calling GetFull.
 * Messages, warnings and exceptions reach the caller through m_interaction as InteractionArgs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl;
using SelsaRen.Script.Core;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Controls.Script;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.UI.Panels;

namespace SelsaRen.Script.Core
{
	internal partial class Model
	{
		#region Private methods

		/// <summary>
		/// Load triggers.
		/// </summary>
		static void LoadTriggers (DBInfo db)
		{
			// A trigger is linked only when it has a parent and its own structure row exists under
			// its key; triggers without a parent are skipped.
			foreach (SqlTrigger sqlTriggers in db.Scripting.Triggers)
			{
				if (sqlTriggers.Parent != null)
				{
					// Keys have the form "[class].name", so ObjectClassName "Trigger" and
					// QualifiedName "x" give "[Trigger].x"; the same form is used to index
					// StructureRows and DataRows.
					string keyTrigger = string.Format(System.Globalization.CultureInfo.CurrentCulture, "[{0}].{1}", sqlTriggers.ObjectClassName, sqlTriggers.QualifiedName);
					string keyParent = string.Format(System.Globalization.CultureInfo.CurrentCulture, "[{0}].{1}", sqlTriggers.Parent.ObjectClassName, sqlTriggers.Parent.QualifiedName);
					if (db.StructureRows[keyTrigger] != null)
					{
						// The parent's Triggers map and the trigger's Parent are set together, so
						// the link runs both ways; without a parent structure row, neither side is
						// set.
						if (db.StructureRows[keyParent] != null)
						{
							(db.StructureRows[keyParent] as BaseRow).Triggers[keyTrigger] = db.StructureRows[keyTrigger];
							// BaseRow.Parent is a connector for hierarchy
							(db.StructureRows[keyTrigger] as BaseRow).Parent = db.StructureRows[keyParent] as BaseRow;
						}
						// The parent's data row is flagged independently of the structure link,
						// provided the trigger's own structure row exists.
						if (db.DataRows[keyParent] != null)
						{
							(db.DataRows[keyParent] as DataRow).HasTriggers = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first database in m_dbs whose name matches by StrUtilsEx.AreEqual and which
		/// is loaded; it returns null when nothing matches or the matching database isn't loaded.
		/// </summary>
		DBInfo GetLoadedDbsByName(string dbname)
		{
			DBInfo retval = null;
			foreach (DBInfo dbi in m_dbs.Values)
			{
				if (StrUtilsEx.AreEqual(dbi.Name, dbname) && dbi.IsLoad)
				{
					retval = dbi;
					break;
				}
			}
			return retval;
		}

		/// <summary>
		/// Get list of checked and filtered files, according to direction.
		/// </summary>
        /// <param name="objects"></param>
		/// <returns> List of FileRow objects </returns>
		List<FileRow> GetSortedCheckedFiles(ICollection objects)
        {
			// The result holds the checked files in forward order; an empty input gives an empty
			// list.
			List<FileRow> retval = new List<FileRow>();
			foreach (FileRow pr in objects)
			{
				// The XOR flips the selection when TreatObjsScr is set: Checked true with
				// TreatObjsScr true gives false, so the file is skipped, while an unchecked file
				// is taken. Matched files are excluded here, whereas objects below must be
				// Matched.
				if ((pr.Checked ^ Options.TreatObjsScr) && !pr.Filtered && !pr.Matched)
				{
					retval.Add(pr);
				}
			}
			// The order comes only from FileRow.SortByForwardOrder, not from the order of the
			// input collection.
			retval.Sort(FileRow.SortByForwardOrder);
			return retval;
		}

		/// <summary>
		/// Get list of checked and filtered objects, according to direction.
		/// </summary>
        /// <param name="objects"></param>
		/// <returns> List of BaseRow objects </returns>
		ArrayList GetSortedCheckedObjects(ICollection objects)
        {
            // Records rows that are checked only for this call, so that the finally block can
            // restore their state.
            List<BaseRow> temps = new List<BaseRow>();
			// Rebuilds the dependency lists in s_dbDeps before the dependent-inclusion loop reads
			// them.
			RefreshDeps();

			try
			{
				// Dependent inclusion runs only for a non-empty input with IncludeDependent on;
				// each dependency entry marked Checked forces its object checked.
				if (objects.Count > 0
					&& Options.IncludeDependent)
				{
					foreach (DatabaseDependencies dd in AxDependencies.s_dbDeps)
					{
						foreach (ObjectDependencies pr in dd.Dependencies)
						{
							if (pr.Checked)
							{
								// Only rows that were unchecked beforehand are recorded, so rows
								// the user had checked stay checked after the finally block.
								if (!pr.Object.Checked)
								{
									temps.Add(pr.Object);
								}
								pr.Object.Checked = true;
							}
						}						
					}
				}

				// Keyed by Identifier, so a row reached both directly and as a trigger of its
				// parent appears once in the result.
				Hashtable ht = new Hashtable();
				int countview = 0;
				
				foreach (BaseRow br in objects)
				{
					// Objects must be checked, not filtered, and Matched to be scripted.
					if (br.Checked && !br.Filtered && br.Matched)
					{
						// filter out SqlRole-s that dont have members
                        if (br.IsSysRole() && !br.IsSysRolesWithMembers())
                        {
                            continue;
                        }
                        
						if (br.Reference is SqlView)
						{
							countview++;
						}
				    
                        ht[br.Identifier] = br;
						// With trigger scripting on, each trigger of a selected row that passes
						// CheckFiltered is added, unless its identifier is already present.
						if (Options.IsScriptTrigger)
						{
							foreach (BaseRow btr in br.Triggers.Values)
							{
								if (CheckFiltered(btr.Database, btr.Reference) && ht[btr.Identifier] == null)
								{
									ht[btr.Identifier] = btr;
								}
							}
						}
					}
				}
				// in case of 2 views and in default dependency sorting schema,
				// we have to recreate list otherwise circular dependecy will be reported
				// because views does not have info can it be dependent on another views when they
				// are grouped in one alphabetically loop
				// of objects.
				if (countview > 1)
				{
					RefreshDeps();
				}

				// Hashtable enumeration order is unspecified, so the sort alone fixes the output
				// order.
				ArrayList retval = new ArrayList(ht.Values);
				retval.Sort(BaseRow.SortByForwardOrder);
				return retval;
			}
			finally
			{
			    // Runs even when an exception is thrown, so the rows checked temporarily never
			    // stay checked.
			    foreach(BaseRow br in temps)
			    {
                    br.Checked = false;
			    }
			}
		}

        /// <summary>
        /// For each loaded database, parses the object model, collects dependencies of checked,
        /// unfiltered, matched rows into h1 through RecurseIncludeDep, and records those not yet
        /// checked as one DatabaseDependencies entry in the shared static list.
        /// </summary>
        void RefreshDeps()
        {
            Hashtable h1 = new Hashtable();
            List<ObjectDependencies> list = new List<ObjectDependencies>();
            foreach (DBInfo dbi in ScriptProject.Instance.Model.Dbs.Values)
            {
                if (dbi.IsLoad)
                {
                    // h1 and list are reused for every database, so they are cleared to keep one
                    // database's dependencies out of another's entry.
                    h1.Clear();
                    list.Clear();
                    ScriptProject.Instance.Model.ParseObjectModel(dbi);
                    foreach (BaseRow br in dbi.StructureRows.Values)
                    {
                        if (br.Checked && !br.Filtered && br.Matched)
                        {
                            ScriptProject.Instance.Model.RecurseIncludeDep(ref h1, br);
                        }
                    }
                    if (h1.Count > 0)
                    {
                        foreach (BaseRow br in h1.Values)
                        {
                            if (!br.Checked)
                            {
                                list.Add(new ObjectDependencies(br));
                            }
                        }
                        // A database whose dependencies are all checked already adds no entry.
                        if (list.Count > 0)
                        {
                            AxDependencies.s_dbDeps.Add(new DatabaseDependencies(dbi, list.ToArray()));
                        }
                    }
                }
            
            }
        }

		/// <summary>
		/// Set required options on scripting.
		/// </summary>
		/// <param name="dbi"> Database </param>
		void SetOptionsForScripting(DBInfo dbi)
		{
			// Both option setters write the same set of properties onto dbi's format provider, so
			// whichever runs last decides how that database is scripted.
			SetOwnerMapping();
			IScriptingOptions so = dbi.Scripting.FormatProvider.Options;
            so.ScriptAssemblyFiles = true;
            so.IgnoreEnabledState = false;
			// User options map inversely onto the Ignore flags: ScriptCollations true gives
			// IgnoreCollations false.
			so.IgnoreANSIOptions = !Options.IncludeAnsiOptions;
			so.IgnoreBoundDefaults = false;
			so.IgnoreBoundRules = false;
			so.IgnoreCase = false;
			so.IgnoreCaseInNames = false;
			so.IgnoreChecks = false;
			so.IgnoreCollations = !Options.ScriptCollations;
			so.IgnoreColumnOrders = false;
			so.IgnoreComments = false;
			// ScriptNames controls both constraint names and index names.
			so.IgnoreConstraintNames = !Options.ScriptNames;
			so.IgnoreDefaults = false;
			so.IgnoreExtendedProperties = !Options.ScriptExtendedProperties;
			so.IgnoreFileGroups = !Options.IsFileGroups;
			so.IgnoreForeignKeys = false;
			so.IgnoreFullTextIndexes = false;
			so.IgnoreIndexes = false;
			so.IgnoreIndexesName = !Options.ScriptNames;
			so.IgnorePermissions = !Options.ScriptPermissions;
			so.IgnorePrimaryKeys = false;
			so.IgnoreSecondaryAttributes = false;
			so.IgnoreSpace = false;
			so.IgnoreStatistics = false;
			so.IgnoreUniques = false;
			so.IgnoreUserDefinedDataTypes = !Options.IsUddt;
			so.IncludeError = Options.IncludeError;
			so.ScriptEncoding = Encoding.Unicode;
			// Structure only; SetOptionsForDdl below asks for structure and data.
			so.ScriptType = ObjectScriptType.Structure;
			so.SuppressComments = !Options.IsComments;
			so.SuppressPrintStatements = !Options.IsCommentsPrint;
			so.SuppressScriptHeader = false;
			so.DontScriptFulltextIndexesInsideTable = Options.IncludeError;
		}

		/// <summary>
		/// Set required options on scripting.
		/// </summary>
		/// <param name="dbi"> Database </param>
		void SetOptionsForDdl(DBInfo dbi)
		{
			// For DDL, no user option is read: every Ignore flag is false, comments and print
			// statements are suppressed, and errors are not included.
			SetOwnerMapping();
			IScriptingOptions so = dbi.Scripting.FormatProvider.Options;
            so.ScriptAssemblyFiles = true;
            so.IgnoreEnabledState = false;
            so.IgnoreANSIOptions = false;
			so.IgnoreBoundDefaults = false;
			so.IgnoreBoundRules = false;
			so.IgnoreCase = false;
			so.IgnoreCaseInNames = false;
			so.IgnoreChecks = false;
			so.IgnoreCollations = false;
			so.IgnoreColumnOrders = false;
			so.IgnoreComments = false;
			so.IgnoreConstraintNames = false;
			so.IgnoreDefaults = false;
			so.IgnoreExtendedProperties = false;
			so.IgnoreFileGroups = false;
			so.IgnoreForeignKeys = false;
			so.IgnoreFullTextIndexes = false;
			so.IgnoreIndexes = false;
			so.IgnoreIndexesName = false;
			so.IgnorePermissions = false;
			so.IgnorePrimaryKeys = false;
			so.IgnoreSecondaryAttributes = false;
			so.IgnoreSpace = false;
			so.IgnoreStatistics = false;
			so.IgnoreUniques = false;
			so.IgnoreUserDefinedDataTypes = false;
			so.IncludeError = false;
			so.ScriptEncoding = Encoding.Unicode;
			so.ScriptType = ObjectScriptType.StructureAndData;
			so.SuppressComments = true;
			so.SuppressPrintStatements = true;
			so.SuppressScriptHeader = false;
			so.DontScriptFulltextIndexesInsideTable = false;
		}

		/// <summary>
		/// Check object for includes in command-line.
		/// </summary>
        /// <param name="row"></param>
		/// <param name="includes"> List of ordered patterns, separated by comma. 
		///		First item is int value of type that should be ignored, following are patterns </param>
		void CheckIncludes(BaseRow row, string[] includes)
		{
			// An empty array leaves row.Checked as it was.
			if (includes.Length == 0)
			{
				return;
			}

			// Each pattern is "mask:regex:regex..." where mask is a ulong bit mask of SqlObjClass;
			// the types listed here are the enum members that share a bit with the mask.
			List<SqlObjClass> typesIcluded = new List<SqlObjClass>();
			foreach (string pattern in includes)
			{
				string[] toks = pattern.Split(':');
				try
				{
					bool first = true;
					foreach (string tok in toks)
					{
						if (first)
						{
							first = false;
							// ulong.Parse throws on a non-numeric mask, which the catch below
							// turns into the pattern warning.
							SqlObjClass types = (SqlObjClass)ulong.Parse(toks[0]);							
							// all objects selected
							if (toks.Length == 1 && types == 0)
							{
								row.Checked = true;
								return;
							}
							typesIcluded = ((SqlObjClass[])Enum.GetValues(typeof(SqlObjClass))).Where(n => ((n & types) != 0)).ToList();
						}
						else
						{
							// A row of a listed type is first unchecked, then checked and returned
							// on the first regex that matches its name; if no regex matches, a
							// later pattern may still check it.
							foreach (SqlObjClass obj in typesIcluded)
							{
								if (row.Type == obj)
								{
                                    // default is not to included
									row.Checked = false;
									SelsaRen.Common.Misc.RegExFinder rexf = new SelsaRen.Common.Misc.RegExFinder(tok, false);
									if (rexf.HasMatches(row.Name))
									{
										row.Checked = true;
										return;
									}
								}
							}
						}
					}
					// check all that we do not have patterns, eg. include="8"
					foreach (SqlObjClass obj in typesIcluded)
					{
						// A mask with no regexes checks every row of a listed type; rows of other
						// types keep their state.
						if (toks.Length == 1 && row.Type == obj)
						{
							row.Checked = true;
							return;
						}
					}
				}
				// if regular expression is wrong, we will send exception.
				catch (Exception e)
				{
					// Only the first failure while m_isPatternWarning is unset throws the
					// formatted warning; later failures just stop the pattern loop, leaving the
					// row as last set.
					if (!m_isPatternWarning)
					{
						m_isPatternWarning = true;
						string r = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
							Properties.strings.CliPtrnWarning, e.Message);
						// in case of exception we have to unselect all
						throw new Exception(r);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Check object for excludes in command-line.
		/// </summary>
        /// <param name="row"></param>
		/// <param name="excludes"> List of ordered patterns, separated by comma. 
		///		First item is int value of type that should be ignored, following are patterns </param>
		void CheckExcludes(BaseRow row, string[] excludes)
		{
			// An empty array leaves row.Checked as it was.
			if (excludes.Length == 0)
			{
				return;
			}
			foreach (string pattern in excludes)
			{
				string[] toks = pattern.Split(':');
				try
				{
					bool first = true;
					foreach (string tok in toks)
					{
						if (first)
						{
							first = false;
							// Unlike includes, excluded types pile up in the field
							// m_typesExcluded, which persists across rows and calls, so types from
							// earlier patterns keep applying.
							SqlObjClass types = (SqlObjClass)ulong.Parse(toks[0]); 							
							// all objects selected
							if (toks.Length == 1 && types == 0)
							{
                                // A lone "0" mask sets the row checked and returns, the same as in
                                // CheckIncludes.
                                row.Checked = true;
								return;
							}
							var list = ((SqlObjClass[])Enum.GetValues(typeof(SqlObjClass))).Where(n => ((n & types) != 0));
						    foreach (var sqlObjClass in list.Where(sqlObjClass => !m_typesExcluded.Contains(sqlObjClass)))
						    {
						        m_typesExcluded.Add(sqlObjClass);
						    }
						}
						else
						{
						    // Each later token is also tried as a number: a nonzero value adds
						    // more types, while TryParse leaves 0 for a regex, so regex tokens add
						    // none. A numeric token is still used as a regex below.
						    ulong value;
						    ulong.TryParse(tok, out value);
						    if (value != 0)
						    {
                                var types = (SqlObjClass)value;
						        var list = ((SqlObjClass[])Enum.GetValues(typeof(SqlObjClass))).Where(n => ((n & types) != 0));
						        foreach (var sqlObjClass in list.Where(sqlObjClass => !m_typesExcluded.Contains(sqlObjClass)))
						        {
						            m_typesExcluded.Add(sqlObjClass);
						        }
						    }
						    // For a row of any excluded type, a match unchecks it and returns, and
						    // no match sets it checked. For example, with "8:^tmp", a row of a
						    // listed type named tmpA ends unchecked and one named Orders ends
						    // checked.
						    foreach (SqlObjClass objClass in m_typesExcluded)
						    {
						        if (row.Type == objClass)
						        {
                                    row.Checked = false;
						            SelsaRen.Common.Misc.RegExFinder rexf = new SelsaRen.Common.Misc.RegExFinder(tok, false);
									if (rexf.HasMatches(row.Name))								
									{
										row.Checked = false;
										return;
									}
									row.Checked = true;
								}
							}							
						}
					}
					// check all that we do not have patterns, eg. exclude="8"
					foreach (SqlObjClass obj in m_typesExcluded)
					{
						// A mask with no regexes unchecks any row whose type is in the accumulated
						// list, including types that came from earlier patterns.
						if (toks.Length == 1 && row.Type == obj)
						{
							row.Checked = false;
							return;
						}
					}
				}
				// if regular expression is wrong, we will send exception.
				catch (Exception e)
				{
					// Same handling as in CheckIncludes: one thrown warning, then a silent break.
					if (!m_isPatternWarning)
					{
						m_isPatternWarning = true;
						string msg = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
							Properties.strings.CliPtrnWarning, e.Message);
						// in case of exception we have to unselect all
						throw new Exception(msg);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Script Header/Footer for Single script.
		/// </summary>
        /// <param name="isHeader"></param>
        /// <param name="dbi"></param>
        /// <returns></returns>
        /// <param name="needInsertSetSection"> If true, set statements will be included </param>
		string ScriptLevelForSingle(bool isHeader, DBInfo dbi, bool needInsertSetSection)
        {
			// Produces the header when isHeader and IsScriptHeader hold, the footer when not
			// isHeader and IsScriptFooter hold, and an empty string otherwise.
			StringBuilder retval = new StringBuilder();
			if ((Options.IsScriptHeader && isHeader != false) ||
				(Options.IsScriptFooter && !isHeader))
			{
				StringBuilder sb = new StringBuilder(isHeader ? Options.ScriptHeader : Options.ScriptFooter);
				// The object-list tag is replaced before TagsHelper gets the template; with
				// multiple true it lists dbi alone or every checked database, depending on
				// GenerateMultipleFiles.
				sb.Replace(TagsHelper.Instance.tagObjectList.Key, GetScriptTableList(true, null, dbi));

				TagsHelper.Instance.Template = sb.ToString();
				// reset NoObjects
				TagsHelper.Instance.ObjName = (dbi != null) ? dbi.Name : string.Empty;
				TagsHelper.Instance.ObjOwner = string.Empty;
				TagsHelper.Instance.ObjType = 0;
				TagsHelper.Instance.Database = (dbi != null)? ScriptProject.Instance.GetDbsName("; ") : string.Empty;
				TagsHelper.Instance.Mode = Options.Mode;
				TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
                // For trusted connections the Windows account name is used, otherwise the SQL
                // login.
                TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection ?
                    CurrentSession.WinAuthUserName :
                    m_database.DatabaseInfo.Login;
                TagsHelper.Instance.Major = Options.MajorVersion;
                TagsHelper.Instance.Minor = Options.MinorVersion;
                TagsHelper.Instance.Build = Options.BuildVersion;
				retval.Append(TagsHelper.Instance.GetFull());
				// The SET block is written only into headers of Script sources when
				// needInsertSetSection is true, and m_setStatementsScripted records that it was
				// written; a blank line separates it from non-empty tag text.
				if (isHeader && Options.SourceType == SourceType.Script)
				{
					if (retval.Length > 0)
					{
						retval.AppendLine();
					}
					if (needInsertSetSection)
					{
						retval.AppendLine("SET ANSI_WARNINGS ON");
						retval.AppendLine("SET XACT_ABORT ON");
						retval.AppendLine("SET ARITHABORT ON");
						retval.AppendLine("SET NOCOUNT ON");
						retval.AppendLine("SET NUMERIC_ROUNDABORT OFF");
                        retval.AppendLine("SET CONCAT_NULL_YIELDS_NULL ON");
						retval.AppendLine("GO");
						m_setStatementsScripted = true;
					}
				}
			}
			return retval.ToString();
		}

		/// <summary>
		/// Script Header/Footer for every script as a separate file
		/// </summary>
        /// <param name="obj"></param>
        /// <param name="dbi"></param>
        /// <returns></returns>
		string ScriptLevelForSeparate(bool isHeader, BaseRow obj, DBInfo dbi)
		{
			// dbi.Name is read whether or not obj is null, so dbi must not be null once a header
			// or footer is enabled.
			StringBuilder retval = new StringBuilder();
			if (Options.IsScriptHeader && isHeader != false || Options.IsScriptFooter && !isHeader)
			{
				StringBuilder sb = new StringBuilder(isHeader ? Options.ScriptHeader : Options.ScriptFooter);
				sb.Replace(TagsHelper.Instance.tagObjectList.Key, GetScriptTableList(false, obj, dbi));
				TagsHelper.Instance.Template = string.Empty;
				// Without an object the database name stands in as object name, with an empty
				// owner and type 0.
				TagsHelper.Instance.ObjName = (obj == null) ? dbi.Name : obj.Name;
				TagsHelper.Instance.ObjOwner = (obj == null) ? string.Empty : obj.Owner;
				TagsHelper.Instance.ObjType = (obj == null) ? 0 : obj.Type;
				TagsHelper.Instance.Database = dbi.Name;
				TagsHelper.Instance.Mode = Options.Mode;
				TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
                TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection ?
                    CurrentSession.WinAuthUserName :
                    m_database.DatabaseInfo.Login;
				// The template is assigned last, after the fields. Version fields are not set
				// here, so GetFull sees whatever values the TagsHelper instance already holds.
				TagsHelper.Instance.Template = sb.ToString();
				retval.Append(TagsHelper.Instance.GetFull());
				// Every separate header gets the SET block regardless of SourceType, and
				// m_setStatementsScripted is not touched.
				if (isHeader)
				{
					if (retval.Length > 0)
					{
						retval.AppendLine();
					}
					retval.AppendLine("SET ARITHABORT ON");
					retval.AppendLine("SET NUMERIC_ROUNDABORT OFF");
                    retval.AppendLine("SET CONCAT_NULL_YIELDS_NULL ON");
					retval.AppendLine("SET ANSI_WARNINGS ON");
					retval.AppendLine("SET NOCOUNT ON");
					retval.AppendLine("SET XACT_ABORT ON");
					retval.AppendLine("GO");
				}
			}			
			return retval.ToString();
		}

        /// <summary>
		/// Script Header/Footer for every object in script
		/// </summary>
        /// <param name="isHeader"></param>
        /// <param name="obj"></param>
        /// <param name="dbi"></param>
        /// <returns></returns>
		string ScriptLevelObj(bool isHeader, BaseRow obj, DBInfo dbi)
		{
			// Returns an empty string when the relevant object option is off; when it is on, obj
			// and dbi are dereferenced and must be set.
			if (Options.IsObjHeader && isHeader != false ||
				Options.IsObjFooter && !isHeader)
			{
				StringBuilder sb = new StringBuilder(isHeader ? Options.ObjHeader : Options.ObjFooter);
				sb.Replace(TagsHelper.Instance.tagObjectList.Key, GetScriptTableList(false, obj, dbi));
				// A trailing line break is added to the template before expansion, so each object
				// header or footer ends on its own line.
				sb.AppendLine();
				// reset NoObjects
				TagsHelper.Instance.Template = string.Empty;
				TagsHelper.Instance.ObjName = obj.Name;
				TagsHelper.Instance.ObjOwner = obj.Owner;
				TagsHelper.Instance.ObjType = obj.Type;
				TagsHelper.Instance.Database = dbi.Name;
				TagsHelper.Instance.Mode = Options.Mode;
				TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
                TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection ?
                    CurrentSession.WinAuthUserName : m_database.DatabaseInfo.Login;
                TagsHelper.Instance.Major = Options.MajorVersion;
                TagsHelper.Instance.Minor = Options.MinorVersion;
                TagsHelper.Instance.Build = Options.BuildVersion;
				TagsHelper.Instance.Template = sb.ToString();
				return TagsHelper.Instance.GetFull();
			}
			return string.Empty;
		}

		/// <summary>
		/// Get list of files and folders.
		/// </summary>
		/// <returns> Tabbed list of files and folders </returns>
		string GetScriptFilesList()
		{
			// Lists the selected files through the same filtering and sorting used when scripting
			// files.
			return string.Format("FILES:\n{0}", FileLoop(GetSortedCheckedFiles(FileRows)));
		}

		/// <summary>
		/// Get list of databases and objects.
		/// </summary>
		/// <param name="multiple"> If true, we are scripting separete files </param>
        /// <param name="obj"></param>
		/// <param name="dbiMult"> Database </param>
        /// <returns></returns>
		string GetScriptTableList(bool multiple, BaseRow obj, DBInfo dbiMult)
		{
			// With multiple false, only obj and its database are listed, and a null obj gives an
			// empty string. With multiple true, one database is listed when GenerateMultipleFiles
			// is set and dbiMult is given; otherwise every checked database in m_dbs is listed.
			StringBuilder retval = new StringBuilder();
			if (!multiple)
			{
				if (obj != null)
				{
					retval.AppendFormat("DATABASE:\t{0}", dbiMult.Name);
					retval.AppendLine();
					retval.AppendFormat("  {0}:  {1}", obj.ObjectTypeName, obj.Name);
					retval.AppendLine();
				}
			}
			else
			{
				if (Options.GenerateMultipleFiles && dbiMult != null)
				{
					retval.AppendFormat("DATABASE:\t{0}", dbiMult.Name);
					retval.AppendLine();
					ICollection rows;
					// In Both mode, data rows come first and structure rows after them, but
					// GetSortedCheckedObjects re-sorts the combined list.
					if (Options.Mode == Mode.Both)
					{
						rows = new ArrayList(dbiMult.DataRows.Values);
						(rows as ArrayList).AddRange(dbiMult.StructureRows.Values);
					}
					else
						if (Options.Mode == Mode.Data)
						{
							rows = dbiMult.DataRows.Values;
						}
						else
						{
							rows = dbiMult.StructureRows.Values;
						}
					// Each call rebuilds dependencies through RefreshDeps inside
					// GetSortedCheckedObjects.
					retval.AppendFormat("{0}", ObjectLoop(GetSortedCheckedObjects(rows)));
				}
				else
				{
                    ICollection rows;
					foreach (DBInfo dbi in m_dbs.Values)
					{
						if (dbi.Checked)
						{
							// The rename in CheckIfAltered writes to dbi.Name itself, so the
							// altered name is kept after this listing.
							CheckIfAltered(dbi);
							retval.AppendFormat("DATABASE:\t{0}", dbi.Name);
							retval.AppendLine();
							if (Options.Mode == Mode.Both)
							{
								rows = new ArrayList(dbi.DataRows.Values);
								(rows as ArrayList).AddRange(dbi.StructureRows.Values);
							}
							else
								if (Options.Mode == Mode.Data)
								{
									rows = dbi.DataRows.Values;
								}
								else
								{
									rows = dbi.StructureRows.Values;
								}
							retval.AppendFormat("{0}", ObjectLoop(GetSortedCheckedObjects(rows)));
						}
					}
				}
			}
			return retval.ToString();
		}

		/// <summary>
		/// Renames the database to its mapped AlterName when a mapping exists and its Alter flag is
		/// set; TryGetValue leaves item null when the name is absent.
		/// </summary>
		private void CheckIfAltered(DBInfo dbi)
		{
			axAlterDatabaseItem item;
			AxAlterDatabaseName.AlterDbNameMapper.TryGetValue(dbi.Name, out item);
			if (item != null && item.Alter)
			{
				dbi.Name = item.AlterName;
			}
		}

		/// <summary>
		/// Set feedback message for CLI interface.
		/// </summary>
		/// <param name="msg"> Message </param>
		void SetCliMessage(string msg)
		{
			// Only sent in command-line mode with a handler attached; if the handler sets Cancel,
			// the current thread is aborted.
			if (m_interaction != null && !Prerequisite.IsGUIMode)
			{
				object sender = System.Threading.Thread.CurrentThread;
				InteractionArgs args = new InteractionArgs(false, msg, InteractionArgs.Status.CliMessage);
				m_interaction.Interaction(sender, args);
				// abort on cancell					
				if (args.Cancel)
				{
					System.Threading.Thread.CurrentThread.Abort();
				}
			}
		}

		/// <summary>
		/// Show warning pop-up.
		/// </summary>
		/// <param name="ex"> Exception </param>
		void ShowWarning(Exception ex)
		{
			// Only the message is passed with ShowWarning status, while ShowException below passes
			// the whole exception object.
			if (m_interaction != null)
			{
				object sender = System.Threading.Thread.CurrentThread;
				InteractionArgs args = new InteractionArgs(false, String.Empty, InteractionArgs.Status.ShowWarning);
				args.Message = ex.Message;
				m_interaction.Interaction(sender, args);
			}
		}

		/// <summary>
		/// Show failure/exception pop-up.
		/// </summary>
		/// <param name="ex"> Exception </param>
		void ShowException(Exception ex)
		{
			if (m_interaction != null)
			{
				object sender = System.Threading.Thread.CurrentThread;
				InteractionArgs args = new InteractionArgs(false, String.Empty, InteractionArgs.Status.Exception);
				args.Exception = ex;
				m_interaction.Interaction(sender, args);
			}
		}


        /// <summary>
        /// Get view or table type.
        /// </summary>
        /// <param name="cls"> SqlObject Class </param>
        /// <returns> IntellisenceObjectType </returns>
        WhereForm.IntellisenceObjectType GetIntellisenceObjectTypeBySqlObjClass(SqlObjClass cls)
        {
            // Every class other than Table maps to View.
            if (cls == SqlObjClass.Table)
            {
                return WhereForm.IntellisenceObjectType.Table;
            }
            return WhereForm.IntellisenceObjectType.View;
        }


        /// <summary>
        /// Load all files from directory and subdirectories.
        /// </summary>
        /// <param name="folder"> Initial folder </param>
        void RecurciveLoadFromFolder(string folder)
        {
            // Visits the files of a folder first and then its subfolders, depth first. Hidden,
            // system or temporary entries are skipped, and nothing inside a skipped folder is
            // visited.
            foreach (string file in Directory.GetFiles(folder))
            {
                FileInfo fi = new FileInfo(file);
                bool include = ((fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) && ((fi.Attributes & FileAttributes.System) != FileAttributes.System) &&
                               ((fi.Attributes & FileAttributes.Temporary) != FileAttributes.Temporary);
                if (include)
                {
                    // Each file is added checked and appended to m_fileRows; the list is neither
                    // cleared nor checked for duplicates here.
                    FileRow fr = new FileRow(file) { Checked = true };
                    m_fileRows.Add(fr);
                }
            }
            foreach (string fldr in Directory.GetDirectories(folder))
            {
                DirectoryInfo di = new DirectoryInfo(fldr);
                bool include = ((di.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) && ((di.Attributes & FileAttributes.System) != FileAttributes.System) &&
                               ((di.Attributes & FileAttributes.Temporary) != FileAttributes.Temporary);
                if (include)
                {
                    RecurciveLoadFromFolder(fldr);
                }
            }
        }

		#endregion
	}
}
