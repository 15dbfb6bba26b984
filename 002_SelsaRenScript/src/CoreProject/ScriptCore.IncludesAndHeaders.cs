/*
 * Selects the database objects and files that go into a script, sets the formatter's options, and
 * builds the header, footer and SET text placed around the scripted objects.
 * GetSortedCheckedObjects and GetSortedCheckedFiles turn the row flags into sorted lists.
 * CheckIncludes and CheckExcludes set a row's Checked flag from "mask:pattern" strings before that
 * selection happens. GetScriptTableList feeds those lists into the header and footer templates,
 * which ScriptLevelForSingle, ScriptLevelForSeparate and ScriptLevelObj fill through the shared
 * TagsHelper singleton. State shared across calls includes m_dbs, m_fileRows, m_excPairs,
 * m_typesExcluded, m_isPatternWarning, excludedRows and AxDependencies.s_dbDeps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SelsaRen.Common.Compare;
using SelsaRen.Common.Db;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.UI;
using SelsaRen.Script;
using SelsaRen.Script.Core;
using TextBox = System.Windows.Forms.TextBox;
using System.Threading;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CliResources;
using SelsaRen.Script.UI;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Script.UI.Controls.Script;
using static SelsaRen.Script.UI.Forms.WhereForm;
using SelsaRen.Script.UI.Projects;
using FileAttributes = System.IO.FileAttributes;
using FileInfo = System.IO.FileInfo;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Core of the scripting process.
    /// </summary>
    internal partial class ScriptCore
    {
        /// <summary>
        /// Loads the triggers to databases structure.
        /// </summary>
        /// <param name="db">The db.</param>
        private static void LoadTriggers(DBInfo db)
        {
            // Links each trigger's structure row to its parent's row in both directions and marks
            // the parent's data row as having triggers. Keys have the form "[class].qualified
            // name": with class "Table" and qualified name "[dbo].[Orders]" the key is
            // "[Table].[dbo].[Orders]".
            foreach (SqlTrigger trigger in db.Scripting.Triggers)
            {
                // Triggers without a parent are not linked at all.
                if (trigger.Parent != null)
                {
                    string triggerIdentifier = string.Format(CultureInfo.CurrentCulture, "[{0}].{1}",
                                                             trigger.ObjectClassName, trigger.QualifiedName);

                    string parentIdentifier = string.Format(CultureInfo.CurrentCulture, "[{0}].{1}",
                                                            trigger.Parent.ObjectClassName, trigger.Parent.QualifiedName);

                    // The trigger needs its own structure row. Without it, neither the parent
                    // links nor the data-row flag are set.
                    if (db.StructureRows[triggerIdentifier] != null)
                    {
                        // Both links are written together so the parent's Triggers map and the
                        // trigger's Parent stay in step. The map is keyed by trigger identifier,
                        // so running this again overwrites entries instead of duplicating them.
                        if (db.StructureRows[parentIdentifier] != null)
                        {
                            ((db.StructureRows[parentIdentifier]) as BaseRow).Triggers[triggerIdentifier] =
                                db.StructureRows[triggerIdentifier];

                            ((db.StructureRows[triggerIdentifier]) as BaseRow).Parent =
                                db.StructureRows[parentIdentifier] as BaseRow;                            
                        }
                        // This runs whether or not the parent has a structure row, as long as the
                        // trigger has one.
                        if (db.DataRows[parentIdentifier] != null)
                        {
                            (db.DataRows[parentIdentifier] as DataRow).HasTriggers = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Gets the loaded DBS by name.
        /// </summary>
        /// <param name="dbname">The dbname.</param>
        /// <returns></returns>
        private DBInfo GetLoadedDbsByName(string dbname)
        {
            // Returns the first database in m_dbs whose name matches by StrUtilsEx.AreEqual and
            // that is loaded. A database with the right name that is not loaded is passed over,
            // and null comes back when nothing qualifies.
            DBInfo db = null;
            foreach (DBInfo item in m_dbs.Values)
                if (StrUtilsEx.AreEqual(item.Name, dbname) && item.IsLoad)
                {
                    db = item;
                    break;
                }
      
            return db;
                
        }
        
        /// <summary>
        /// Gets the sorted files.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns></returns>
        List<FileRow> GetSortedCheckedFiles(ICollection objects)
        {
            // A file is taken when Checked differs from Options.TreatObjsScr, so setting that
            // option selects the unchecked files instead. The file must also be neither Filtered
            // nor Matched.
            List<FileRow> sortObjects = new List<FileRow>();

            foreach (FileRow item in objects)
                if (item.Checked ^ Options.TreatObjsScr && !item.Filtered && !item.Matched) sortObjects.Add(item);

            // Sorts in place with FileRow's forward-order comparison. FileLoop then lists the
            // files in that order.
            sortObjects.Sort(FileRow.SortByForwardOrder);
            return sortObjects;
        }

        /// <summary>
        /// Gets the sorted objects.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns></returns>
        private ArrayList GetSortedCheckedObjects(ICollection objects)
        {
            // Holds rows that were checked only for this call. The finally block unchecks them
            // again, so the caller's selection is left as it was.
            List<BaseRow> dependentRows = new List<BaseRow>();
            try
            {
                // Dependencies are added only when there is something to script and
                // Options.IncludeDependent is set.
                if (objects.Count > 0 && Options.IncludeDependent)
                {
                    // Each dependency entry that is itself checked forces its object to Checked.
                    foreach (DatabaseDependencies item in AxDependencies.s_dbDeps)
                        foreach (ObjectDependencies depItem in item.Dependencies)
                            if (depItem.Checked)
                            {
                                // The row is recorded only if it was unchecked before. The finally
                                // block then leaves rows the user had checked alone.
                                if (!depItem.Object.Checked) dependentRows.Add(depItem.Object);
                                depItem.Object.Checked = true;
                            }
                }

                // Keyed by Identifier, so a row reached twice ends up in the result once. This
                // covers a trigger that is both selected and belongs to a selected table.
                Hashtable filter = new Hashtable();
                int viewCount = 0;

                // A row must be Checked, not Filtered, and Matched. The Matched test is the
                // opposite of the file test above.
                foreach (BaseRow baseRow in objects)
                    if (baseRow.Checked && !baseRow.Filtered && baseRow.Matched)
                    {
                        // System roles are skipped unless IsSysRolesWithMembers holds for them.
                        if (baseRow.IsSysRole() && !baseRow.IsSysRolesWithMembers()) continue;

                        if (baseRow.Reference is SqlView) viewCount++;

                        filter[baseRow.Identifier] = baseRow;
                        // With trigger scripting on, a selected row's triggers are added even if
                        // they are not checked themselves. Each trigger must still pass
                        // CheckFiltered.
                        if (Options.IsScriptTrigger)
                        {
                            foreach (BaseRow tr in baseRow.Triggers.Values)
                            {
                                if (CheckFiltered(tr.Database, tr.Reference) && filter[tr.Identifier] == null)
                                {
                                    filter[tr.Identifier] = tr;
                                }
                            }
                        }
                    }

                // With two or more views selected, RefreshDeps recomputes dependencies. It runs
                // after the dependency pass above, so the entries it appends are not applied in
                // this call.
                if (viewCount > 1) RefreshDeps();

                // Hashtable order is arbitrary, so the values are sorted with BaseRow's
                // forward-order comparison to give a stable result.
                ArrayList sortArray = new ArrayList(filter.Values);
                sortArray.Sort(BaseRow.SortByForwardOrder);
                return sortArray;
            }
            finally
            {
                // Runs even when an exception escapes, so temporarily checked dependents are
                // always unchecked.
                foreach (BaseRow baseRow in dependentRows)
                    baseRow.Checked = false;
            }
        }

        /// <summary>
        /// For each loaded database, collects the rows that the selected rows depend on,
        /// recursively. Those not already checked are appended to AxDependencies.s_dbDeps as one
        /// DatabaseDependencies entry per database. The list is appended to, never cleared, so
        /// repeated calls add further entries.
        /// </summary>
        private void RefreshDeps()
        {
            Hashtable aux = new Hashtable();
            List<ObjectDependencies> depList = new List<ObjectDependencies>();
            foreach (DBInfo db in ScriptProject.Instance.Model.Dbs.Values)
            {
                if (db.IsLoad)
                {
                    // aux and depList are reused, so they are cleared for each database. Otherwise
                    // dependencies would leak into the next database's entry.
                    aux.Clear();
                    depList.Clear();
                    // The object model is parsed first so that RecurseIncludeDep can follow
                    // current references.
                    ScriptProject.Instance.Model.ParseObjectModel(db);
                    #region Dependency Model

                    foreach (BaseRow refer in db.StructureRows.Values)
                    {
                        if (refer.Checked && !refer.Filtered && refer.Matched)
                            ScriptProject.Instance.Model.RecurseIncludeDep(ref aux, refer);
                    }
                    #endregion
                    // Rows that are already checked are left out, and a database with no unchecked
                    // dependencies gets no entry.
                    if (aux.Count > 0)
                    {
                        foreach (BaseRow row in aux.Values)
                            if (!row.Checked)
                                depList.Add(new ObjectDependencies(row));
                        if (depList.Count > 0)
                            AxDependencies.s_dbDeps.Add(new DatabaseDependencies(db, depList.ToArray()));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the options.
        /// </summary>
        /// <param name="dbi">The dbi.</param>
        private void SetOptionsForScripting(DBInfo dbi)
        {
            // Owner mapping is set up before the options, since ManageOwners and UseMappedOwners
            // below depend on it.
            SetOwnerMapping();

            // The options object lives on the database's format provider. These values stay in
            // effect for every later script of this database until one of the SetOptions methods
            // is called again.
            IScriptingOptions options = dbi.Scripting.FormatProvider.Options;
            options.ScriptAssemblyFiles = true;
            options.IgnoreEnabledState = false;
            // The user options are phrased positively while the formatter flags say "Ignore" or
            // "Suppress", so each one is negated. For example, ScriptPermissions = true gives
            // IgnorePermissions = false.
            options.IgnoreANSIOptions = !Options.IncludeAnsiOptions;
            options.IgnoreBoundDefaults = false;
            options.IgnoreBoundRules = false;
            options.IgnoreCase = false;
            options.IgnoreCaseInNames = false;
            options.IgnoreChecks = false;
            options.IgnoreCollations = !Options.ScriptCollations;
            options.IgnoreColumnOrders = false;
            options.IgnoreComments = false;
            options.IgnoreConstraintNames = !Options.ScriptNames;
            options.IgnoreDefaults = false;
            options.IgnoreExtendedProperties = !Options.ScriptExtendedProperties;
            options.IgnoreFileGroups = !Options.IsFileGroups;
            options.IgnoreForeignKeys = false;
            options.IgnoreFullTextIndexes = false;
            options.IgnoreIndexes = false;
            options.IgnoreIndexesName = !Options.ScriptNames;
            options.IgnorePermissions = !Options.ScriptPermissions;
            options.IgnorePrimaryKeys = false;
            options.IgnoreSecondaryAttributes = false;
            options.IgnoreSpace = false;
            options.IgnoreStatistics = false;
            options.IgnoreUniques = false;
            options.IgnoreUserDefinedDataTypes = !Options.IsUddt;
            options.IncludeError = Options.IncludeError;
            options.ScriptEncoding = System.Text.Encoding.Unicode;
            options.ScriptType = ObjectScriptType.Script;
            options.SuppressComments = !Options.IsComments;
            options.SuppressPrintStatements = !Options.IsCommentsPrint;
            options.SuppressScriptHeader = false;
            // Follows the same option as IncludeError.
            options.DontScriptFulltextIndexesInsideTable = Options.IncludeError;
            options.ManageOwners = Options.IsManageOwners;
            // Always the inverse of ManageOwners, so exactly one of the two owner modes is active.
            options.UseMappedOwners = !Options.IsManageOwners;
            options.CheckForExistence = Options.IncludeCheckIfExist;
        }

        /// <summary>
        /// Sets the options.
        /// </summary>
        /// <param name="dbi">The dbi.</param>
        private void SetOptionsForDdl(DBInfo dbi)
        {
            // Produces DDL with nothing ignored, with comments and PRINT statements suppressed and
            // without existence checks, regardless of the user options.
            SetOwnerMapping();

            IScriptingOptions options = dbi.Scripting.FormatProvider.Options;
            options.ScriptAssemblyFiles = true;
            options.IgnoreEnabledState = false;
            options.IgnoreANSIOptions = false;
            options.IgnoreBoundDefaults = false;
            options.IgnoreBoundRules = false;
            options.IgnoreCase = false;
            options.IgnoreCaseInNames = false;
            options.IgnoreChecks = false;
            options.IgnoreCollations = false;
            options.IgnoreColumnOrders = false;
            options.IgnoreComments = false;
            options.IgnoreConstraintNames = false;
            options.IgnoreDefaults = false;
            options.IgnoreExtendedProperties = false;
            options.IgnoreFileGroups = false;
            options.IgnoreForeignKeys = false;
            options.IgnoreFullTextIndexes = false;
            options.IgnoreIndexes = false;
            options.IgnoreIndexesName = false;
            options.IgnorePermissions = false;
            options.IgnorePrimaryKeys = false;
            options.IgnoreSecondaryAttributes = false;
            options.IgnoreSpace = false;
            options.IgnoreStatistics = false;
            options.IgnoreUniques = false;
            options.IgnoreUserDefinedDataTypes = false;
            options.IncludeError = false;
            options.ScriptEncoding = System.Text.Encoding.Unicode;
            options.ScriptType = ObjectScriptType.Ddl;
            options.SuppressComments = true;
            options.SuppressPrintStatements = true;
            options.SuppressScriptHeader = false;
            options.DontScriptFulltextIndexesInsideTable = false;
            // ManageOwners and UseMappedOwners are not set here, so they keep whatever the last
            // SetOptionsForScripting call left.
            options.CheckForExistence = false;
        }

        /// <summary>
        /// Checks the includes.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="includes">The includes.</param>
        void CheckIncludes(BaseRow row, string[] includes)
        {
            // Each include is "mask" or "mask:pattern:pattern…", where the mask is a decimal
            // SqlObjClass bit value. An empty list leaves the row untouched.
            if (includes.Length == 0) return;
            List<SqlObjClass> objclass = new List<SqlObjClass>();
            foreach (string include in includes)
            {
                // Splitting on ':' means a pattern cannot itself contain a colon.
                string[] regexPart = include.Split(':');
                try
                {
                    bool firstRun = true;
                    foreach (string section in regexPart)
                    {
                        if (firstRun)
                        {
                            firstRun = false;
                            // ulong.Parse throws on a non-numeric mask. The catch below turns that
                            // into the pattern warning.
                            SqlObjClass currentValue = (SqlObjClass) ulong.Parse(regexPart[0]);

                            // A lone "0" includes every row.
                            if ((regexPart.Length == 1) && (currentValue == 0))
                            {
                                row.Checked = true;
                                return;
                            }

                            // Collects every enum value that shares at least one bit with the
                            // mask. A mask made of two single-bit class values yields both
                            // classes, plus any composite values that overlap.
                            objclass = ((SqlObjClass[]) Enum.GetValues(typeof (SqlObjClass))).Where(
                                n => (n & currentValue) != 0).ToList();

                        }
                        else
                        {
                            // Each further section is a regular expression, tried only for rows
                            // whose type is in the mask.
                            foreach (var value in objclass)
                            {
                                if (row.Type == value)
                                {
                                    // The row is unchecked first. It stays unchecked unless this
                                    // pattern or a later one matches.
                                    row.Checked = false;
                                    RegExFinder finder = new RegExFinder(section, false);
                                    // A pattern may match the bare name or the "owner.name" form.
                                    if ((finder.HasMatches(row.Name)) || (finder.HasMatches(row.Owner + "." + row.Name)))
                                    {
                                        // The first matching include wins, and no further includes
                                        // are looked at.
                                        row.Checked = true;
                                        return;
                                    }
                                }
                                
                            }
                        }
                    }
                 
                    // An include with no patterns checks every row of its classes.
                    foreach (var value in objclass)
                    {
                        if ((regexPart.Length == 1) && (row.Type == value))
                        {
                            row.Checked = true;
                            return;
                        }

                    }
                }
                catch (Exception e)
                {
                    // Only the first failure is reported, as an exception built from
                    // strings.CliPtrnWarning. Later failures just stop the include loop, because
                    // m_isPatternWarning stays set.
                    if (!m_isPatternWarning)
                    {
                        m_isPatternWarning = true;
                        throw new Exception(string.Format(CultureInfo.CurrentCulture, strings.CliPtrnWarning, e.Message));
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Checks the excludes.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="excludes">The excludes.</param>
        void CheckExcludes(BaseRow row, string[] excludes)
        {
            // m_excPairs is a field, so it is built once, from the exclude list of the first call,
            // and reused for later rows. Each entry maps the mask text to the remaining parts
            // concatenated with no separator: "12:abc:def" gives key "12" and value "abcdef".
            if (m_excPairs.Count == 0)
            {
                foreach (string exclude in excludes)
                {
                    string[] pair = exclude.Split(':');
                    StringBuilder sb = new StringBuilder();
                    for( int i = 1; i < pair.Length; i++)
                    {
                        sb.Append(pair[i]);
                    }
                    m_excPairs.Add(pair[0], sb.ToString());
                }
            }

            // The map is built even for an empty list; the method returns only afterwards.
            if (excludes.Length == 0) return;

            foreach (string exclude in excludes)
            {
                string[] regexPart = exclude.Split(':');
                try
                {
                    bool firstRun = true;
                    foreach (string section in regexPart)
                    {
                        if (firstRun)
                        {
                            firstRun = false;
                            // As in CheckIncludes, a non-numeric mask throws into the catch below.
                            // A lone "0" sets the row checked.
                            SqlObjClass currentValue = (SqlObjClass) ulong.Parse(regexPart[0]);
                            if ((regexPart.Length == 1) && (currentValue == 0))
                            {
                                row.Checked = true;
                                return;
                            }

                            // Only enum values that share bits with the mask and none with
                            // SqlObjClass.All are kept. For each one, the map key is renamed from
                            // the numeric text to the enum name, so later lookups by
                            // value.ToString() find the pattern text.
                            foreach (var item in ((SqlObjClass[]) Enum.GetValues(typeof (SqlObjClass))).Where(
                                n => (n & currentValue) != 0).Where(cc => (SqlObjClass.All & cc) == 0))
                            {
                                m_typesExcluded.Add(item);
                                m_excPairs.RenameKey(regexPart[0], item.ToString());
                            }

                        }
                        else
                        {
                            ulong currentValue;
                            // A later section that parses as a non-zero number is treated as a
                            // further class mask rather than only as a pattern.
                            bool result = ulong.TryParse(section, out currentValue);

                            if (result && currentValue != 0)
                            {
                                foreach (var item in ((SqlObjClass[]) Enum.GetValues(typeof (SqlObjClass))).Where(
                                    n => (n & (SqlObjClass) currentValue) != 0).Where(
                                        cd => (SqlObjClass.All & cd) == 0))
                                {
                                    m_typesExcluded.Add(item);
                                    m_excPairs.RenameKey(regexPart[0], item.ToString());
                                }
                            }
                        
                            // This is done for each excluded type equal to the row's type, using
                            // the pattern text stored for that type.
                            foreach (var value in m_typesExcluded)
                            {
                                string valueExclusionList;
                                if (row.Type == value)
                                {
                                    if (!m_excPairs.TryGetValue(value.ToString(), out valueExclusionList))
                                        continue;

                                    // Contains is a substring test against the concatenated
                                    // pattern text, so the section only has to occur somewhere
                                    // inside it.
                                    if (!valueExclusionList.Contains(section))
                                        continue;

                                    // The row is unchecked while the pattern is tested. It is
                                    // checked again below when the pattern does not match.
                                    row.Checked = false;
                                    RegExFinder finder = new RegExFinder(section, false);
                                    if ((finder.HasMatches(row.Name)) || (finder.HasMatches(row.Owner + "." + row.Name)))
                                    {
                                        // When dependents are excluded too, every loaded
                                        // database's model is re-parsed, and each structure row
                                        // whose bracketed name equals the excluded row's name is
                                        // unchecked.
                                        if (IsExcludeDependent)
                                            foreach (DBInfo db in ScriptProject.Instance.Model.Dbs.Values)
                                            {
                                                if (db.IsLoad)
                                                {
                                                    ScriptProject.Instance.Model.ParseObjectModel(db);
                                                    #region Dependency Model

                                                    foreach (BaseRow refer in db.StructureRows.Values)
                                                    {
                                                        UncheckDependent(refer, row.Name);
                                                    }
                                                    #endregion
                                                }
                                            }

                                        // A match ends processing for this row with the row
                                        // unchecked.
                                        row.Checked = false;
                                        return;
                                    }
                                    // A row of an excluded type that this pattern does not match
                                    // is set back to checked.
                                    row.Checked = true;
                                }
                            }
                        }
                    }

                    // An exclude with no patterns unchecks every row of its types.
                    foreach (var value in m_typesExcluded)
                    {
                        if ((regexPart.Length == 1) && (row.Type == value))
                        {
                            row.Checked = false;
                            return;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Same single-warning rule as CheckIncludes. Here a repeated failure ends the
                    // whole method instead of only the loop.
                    if (!m_isPatternWarning)
                    {
                        m_isPatternWarning = true;
                        throw new Exception(string.Format(CultureInfo.CurrentCulture, strings.CliPtrnWarning, e.Message));
                    }
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Captures the text inside the first bracket pair after dropping the type-name prefix.
        /// Type "Table" drops 5 + 3 = 8 characters, so "[Table].[X].[Y]" becomes "[X].[Y]" and the
        /// captured text is "X".
        /// </summary>
        private void UncheckDependent(BaseRow row, string name)
        {
            string pattern = @"\[([^]]*)\]";
            Regex regexFindName = new Regex(pattern);
            // Identifier must be at least as long as the prefix, or Remove throws
            // ArgumentOutOfRangeException.
            string temp = row.Identifier.Remove(0, row.Type.ToString().Length + 3);
            Match match = regexFindName.Match(temp);
            string foundName = match.Groups[1].Value;
            // Ordinal, case-sensitive comparison. Matching rows are unchecked and recorded in
            // excludedRows.
            if (name == foundName)
            {
                row.Checked = false;
                excludedRows.Add(row);
            }
        }

        /// <summary>
        /// Scripts the level for single.
        /// </summary>
        /// <param name="isHeader">if set to <c>true</c> [is header].</param>
        /// <param name="dbi">The DBI.</param>
        /// <param name="needInsertSetSection">if set to <c>true</c> [need insert set section].</param>
        /// <returns></returns>
        string ScriptLevelForSingle(bool isHeader, DBInfo dbi, bool needInsertSetSection)
        {
            // Builds the header or footer for one script covering all databases. It then
            // optionally appends the SET block.
            StringBuilder sb = new StringBuilder();
            // A header needs IsScriptHeader with isHeader true, and a footer needs IsScriptFooter
            // with isHeader false. The non-short-circuit & gives the same result as && here.
            if ((Options.IsScriptHeader & isHeader) || (Options.IsScriptFooter && !isHeader))
            {
                string tempHeader = Options.ScriptHeader;
                // Outside GUI mode, the Author, Date and Legal lines are inserted into a copy of
                // the header text. A footer reads Options.ScriptFooter directly, so these
                // insertions never reach it.
                if (!ScriptProject.IsGuiMode)
                {

                    // Add the author option
                    if (ApplicationOptions.Instance.IsAuthor)
                    {
                        const string autherString = "Author:    %Author%\r\n";
                        // A header without the marker text ("Version", "Server", or "%ObjectList%"
                        // with at least two characters before it) is left without the line.
                        int index = tempHeader.IndexOf("Version");
                        if (index >= 0)
                            tempHeader = tempHeader.Insert(index, autherString);
                        // The changed text is kept only in tempHeader, so Options.ScriptHeader
                        // stays as it was. The Legal line goes two characters before
                        // "%ObjectList%", which is the line break ahead of it.
                    }

                    // Add the date and time option
                    if (ApplicationOptions.Instance.IsDateAndTime)
                    {
                        const string dateTimeString = "Date:      %Date% %Time%\r\n";
                        // The date line goes right before "Server". It is skipped when IndexOf
                        // returns -1.
                        int index = tempHeader.IndexOf("Server");
                        if (index >= 0)
                            tempHeader = tempHeader.Insert(index, dateTimeString);
                    }

                    // Add the legal option
                    if (ApplicationOptions.Instance.IsLegal)
                    {
                        const string legalString = "Legal:     %Legal%\r\n";
                        // A missing marker gives -1 - 2 = -3, so nothing is inserted.
                        int index = tempHeader.IndexOf("%ObjectList%") - 2;
                        if (index >= 0)
                            tempHeader = tempHeader.Insert(index, legalString);
                    }
                    
                }
                // %ObjectList% is replaced by GetScriptTableList in multiple mode. That call runs
                // the selection in GetSortedCheckedObjects, including its dependency handling.
                StringBuilder template = new StringBuilder(isHeader ? tempHeader : Options.ScriptFooter);
                template.Replace("%ObjectList%", GetScriptTableList(true, null, dbi));
                // TagsHelper is a shared singleton that keeps values from earlier calls. Every
                // field GetFull uses is therefore set before it is called.
                TagsHelper.Instance.Template = template.ToString();
                TagsHelper.Instance.ObjName = dbi != null ? dbi.Name : string.Empty;
                TagsHelper.Instance.ObjOwner = string.Empty;
                // Zero marks a database-level header with no object type.
                TagsHelper.Instance.ObjType = 0;
                // The database tag lists all database names joined with "; ". It is empty when no
                // database was given.
                TagsHelper.Instance.Database = dbi != null ? ScriptProject.Instance.GetDbsName("; ") : string.Empty;
                TagsHelper.Instance.Mode = Options.Mode;
                TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
                // With a trusted connection the Windows user name is shown, otherwise the SQL
                // login.
                TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection
                                               ? CurrentSession.WinAuthUserName
                                               : m_database.DatabaseInfo.Login;
                TagsHelper.Instance.Major = Options.MajorVersion;
                TagsHelper.Instance.Minor = Options.MinorVersion;
                TagsHelper.Instance.Build = Options.BuildVersion;
                sb.Append(TagsHelper.Instance.GetFull());

                // A blank line follows the header or footer text only when scripting from a
                // database and the text is non-empty.
                if (Options.SourceType == ScriptSourceType.Database && sb.Length > 0)
                    sb.AppendLine();
            }

            // The SET block is added only on request. m_setStatementsScripted records that it has
            // been written.
            if (needInsertSetSection)
            {
                sb.AppendLine("SET ANSI_WARNINGS ON");
                sb.AppendLine("SET XACT_ABORT ON");
                sb.AppendLine("SET ARITHABORT ON");
                sb.AppendLine("SET NOCOUNT ON");
                sb.AppendLine("SET NUMERIC_ROUNDABORT OFF");
                sb.AppendLine("SET CONCAT_NULL_YIELDS_NULL ON");
                sb.AppendLine("GO");
                m_setStatementsScripted = true;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Scripts the level for separate.
        /// </summary>
        /// <param name="isHeader">if set to <c>true</c> [is header].</param>
        /// <param name="obj">The obj.</param>
        /// <param name="dbi">The DBI.</param>
        /// <returns></returns>
        string ScriptLevelForSeparate(bool isHeader, BaseRow obj, DBInfo dbi)
        {
            // Builds the header or footer for a per-object or per-database file. When obj is null,
            // dbi is used for the name and must not be null.
            StringBuilder sb = new StringBuilder();
            if ((Options.IsScriptHeader & isHeader) || (Options.IsScriptFooter && !isHeader))
            {
                StringBuilder template = new StringBuilder(isHeader ? Options.ScriptHeader : Options.ScriptFooter);
                template.Replace("%ObjectList%", GetScriptTableList(false, obj, dbi));
                // The template is cleared while the other fields are set, then assigned just
                // before GetFull.
                TagsHelper.Instance.Template = string.Empty;
                // A null obj makes this a database-level header: the database name, an empty owner
                // and type 0.
                TagsHelper.Instance.ObjName = obj == null ? dbi.Name : obj.Name;
                TagsHelper.Instance.ObjOwner = obj == null ? string.Empty : obj.Owner;
                TagsHelper.Instance.ObjType = obj == null ? 0 : obj.Type;
                TagsHelper.Instance.Database = dbi.Name;
                TagsHelper.Instance.Mode = Options.Mode;
                TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
                TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection
                                               ? CurrentSession.WinAuthUserName
                                               : m_database.DatabaseInfo.Login;

                // Major, Minor and Build are not set here, so GetFull sees whatever values the
                // last call that set them left on the singleton.
                TagsHelper.Instance.Template = template.ToString();
                sb.Append(TagsHelper.Instance.GetFull());
                // The blank line separates a header from the object script. A footer gets none.
                if (isHeader && sb.Length > 0)
                {
                    sb.AppendLine();
                }
            }
            // The SET block is appended after every header and footer built here, even when the
            // template part is disabled.
            sb.AppendLine("SET ARITHABORT ON");
            sb.AppendLine("SET NUMERIC_ROUNDABORT OFF");
            sb.AppendLine("SET CONCAT_NULL_YIELDS_NULL ON");
            sb.AppendLine("SET ANSI_WARNINGS ON");
            sb.AppendLine("SET NOCOUNT ON");
            sb.AppendLine("SET XACT_ABORT ON");
            sb.AppendLine("GO");
            return sb.ToString();
        }

        /// <summary>
        /// Scripts the level obj.
        /// </summary>
        /// <param name="isHeader">if set to <c>true</c> [is header].</param>
        /// <param name="obj">The obj.</param>
        /// <param name="dbi">The DBI.</param>
        /// <returns></returns>
        string ScriptLevelObj(bool isHeader, BaseRow obj, DBInfo dbi)
        {
            // Per-object header or footer. obj and dbi must be non-null when the option is on. The
            // result is empty when the option is off, and no SET block is added.
            if ((Options.IsObjHeader & isHeader) || (Options.IsObjFooter && !isHeader))
            {
                StringBuilder template = new StringBuilder(isHeader ? Options.ObjHeader : Options.ObjFooter);
                template.Replace("%ObjectList%", GetScriptTableList(false, obj, dbi));
                // The trailing line break keeps the object's script from starting on the
                // template's last line.
                template.AppendLine();
                TagsHelper.Instance.Template = string.Empty;

                TagsHelper.Instance.ObjName = obj.Name;
                TagsHelper.Instance.ObjOwner = obj.Owner;
                TagsHelper.Instance.ObjType = obj.Type;
                TagsHelper.Instance.Database = dbi.Name;
                TagsHelper.Instance.Mode = Options.Mode;
                TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
                TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection
                                               ? CurrentSession.WinAuthUserName
                                               : m_database.DatabaseInfo.Login;
                TagsHelper.Instance.Major = Options.MajorVersion;
                TagsHelper.Instance.Minor = Options.MinorVersion;
                TagsHelper.Instance.Build = Options.BuildVersion;
                TagsHelper.Instance.Template = template.ToString();
                return TagsHelper.Instance.GetFull();
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the scripted files list.
        /// </summary>
        /// <returns></returns>
        string GetScriptFilesList()
        {
            // Lists the selected files under "FILES:" using a bare '\n' rather than the
            // environment newline.
            return string.Format("FILES:\n{0}", FileLoop(GetSortedCheckedFiles(FileRows)));
        }

        /// <summary>
        /// Gets the scripted objects list.
        /// </summary>
        /// <param name="multiple">if set to <c>true</c> [multiple].</param>
        /// <param name="obj">The obj</param>
        /// <param name="dbiMult">The DBI mult.</param>
        /// <returns>Scripted objects list</returns>
        private string GetScriptTableList(bool multiple, BaseRow obj, DBInfo dbiMult)
        {
            // Three cases. Separate mode lists one database and one object, or nothing when obj is
            // null. Multiple-file mode lists only dbiMult. Otherwise every checked database in
            // m_dbs is listed.
            StringBuilder sb = new StringBuilder();
            if (!multiple)
            {
                if (obj != null)
                {
                    sb.AppendFormat("DATABASE:\t{0}", dbiMult.Name);
                    sb.AppendLine();
                    sb.AppendFormat("  {0}:  {1}", obj.ObjectTypeName, obj.Name);
                    sb.AppendLine();
                }
            }
            else if (Options.GenerateMultipleFiles && dbiMult != null)
            {
                sb.AppendFormat("DATABASE:\t{0}", dbiMult.Name);
                sb.AppendLine();
                ICollection collection;
                // In Both mode, data rows come before structure rows. GetSortedCheckedObjects then
                // removes duplicates by Identifier and sorts them.
                if (Options.Mode == Mode.Both)
                {
                    collection = new ArrayList(dbiMult.DataRows.Values);
                    ((ArrayList) collection).AddRange(dbiMult.StructureRows.Values);
                }
                else if (Options.Mode == Mode.Data)
                {
                    collection = dbiMult.DataRows.Values;
                }
                else
                {
                    collection = dbiMult.StructureRows.Values;
                }

                // ObjectLoop formats the sorted selection beneath the database line.
                sb.AppendFormat("{0}", ObjectLoop(GetSortedCheckedObjects(collection)));
            }
            else
            {
                foreach (DBInfo dbi in m_dbs.Values)
                {
                    if (dbi.Checked)
                    {
                        // The database may be renamed before its line is written. The new name is
                        // then used for the rest of the run.
                        CheckIfAltered(dbi);
                        sb.AppendFormat("DATABASE:\t{0}", dbi.Name);
                        sb.AppendLine();
                        ICollection collection;
                        if (Options.Mode == Mode.Both)
                        {
                            collection = new ArrayList(dbi.DataRows.Values);
                            ((ArrayList) collection).AddRange(dbi.StructureRows.Values);
                        }
                        else if (Options.Mode == Mode.Data)
                        {
                            collection = dbi.DataRows.Values;
                        }
                        else
                        {
                            collection = dbi.StructureRows.Values;
                        }

                        sb.AppendFormat("{0}", ObjectLoop(GetSortedCheckedObjects(collection)));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks if it is altered.
        /// </summary>
        /// <param name="dbi"></param>
        private void CheckIfAltered(DBInfo dbi)
        {
            // Looks the database up by its current name in the alter-name map. When the entry has
            // Alter set, the new name is written into the DBInfo itself, so later lookups by the
            // old name no longer find it.
            axAlterDatabaseItem item;
            AxAlterDatabaseName.AlterDbNameMapper.TryGetValue(dbi.Name, out item);
            if (item != null)
                if (item.Alter) dbi.Name = item.AlterName;
        }

        /// <summary>
        /// Interaction for CLI.
        /// </summary>
        /// <param name="msg"></param>
        private void SetCliMessage(string msg)
        {
            // Messages go out only in command-line mode, and only when an interaction service is
            // attached.
            if (m_interaction != null && !ScriptProject.IsGuiMode)
            {
                object source = Thread.CurrentThread;
                InteractionArgs args = new InteractionArgs(false, msg, InteractionArgs.Status.CliMessage);
                m_interaction.Interaction(source, args);
                // 1. Do not check if canceled, because it's not with exceptions, 
                //    check in the constructor.
                // 2. For cli message, when cancelled, will not be passed again 
                //    to the interaction service.
                if (args.Cancel)
                    Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Interaction for Warning.
        /// </summary>
        /// <param name="ex"></param>
        private void ShowWarning(Exception ex)
        {
            // Unlike SetCliMessage, this runs in GUI and command-line mode alike. Only the
            // exception's message is passed on.
            if (m_interaction != null)
            {
                object source = Thread.CurrentThread;
                InteractionArgs args = new InteractionArgs(false, string.Empty, InteractionArgs.Status.ShowWarning);
                args.Message = ex.Message;
                m_interaction.Interaction(source, args);
            }
        }

        /// <summary>
        /// Interaction exception for GUI.
        /// </summary>
        /// <param name="ex"></param>
        private void ShowException(Exception ex)
        {
            // Passes the whole exception object so the handler can show its details.
            if (m_interaction != null)
            {
                object source = Thread.CurrentThread;
                InteractionArgs args = new InteractionArgs(false, string.Empty, InteractionArgs.Status.Exception);
                args.Exception = ex;
                m_interaction.Interaction(source, args);
            }
        }

        /// <summary>
        /// Gets the intellisence object type by SQL object class.
        /// </summary>
        /// <param name="cls">The class.</param>
        /// <returns></returns>
        private IntellisenceObjectType GetIntellisenceObjectTypeBySqlObjClass(SqlObjClass cls)
        {
            // Only Table maps to Table. Every other class, not only views, maps to View.
            switch (cls)
            {
                case SqlObjClass.Table:
                    return IntellisenceObjectType.Table;
                default:
                    return IntellisenceObjectType.View;
            }
        }

        /// <summary>
        /// Recurcives the load from folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        private void RecurciveLoadFromFolder(string folder)
        {
            // Adds each file that is not hidden, system or temporary as a checked FileRow,
            // appending to m_fileRows without clearing it. A folder's files are added before those
            // of its subfolders.
            foreach (string vFile in Directory.GetFiles(folder))
            {
                FileInfo fi = new FileInfo(vFile);

                if (((fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) &&
                    ((fi.Attributes & FileAttributes.System) != FileAttributes.System) &&
                    ((fi.Attributes & FileAttributes.Temporary) != FileAttributes.Temporary))
                {
                    FileRow row = new FileRow(vFile);
                    row.Checked = true;
                    m_fileRows.Add(row);
                }
            }

            // Subfolders with any of those three attributes are skipped along with everything
            // inside them. Directory errors such as denied access propagate to the caller.
            foreach (string subDir in Directory.GetDirectories(folder))
            {
                DirectoryInfo di = new DirectoryInfo(subDir);
                if (((di.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) &&
                    ((di.Attributes & FileAttributes.System) != FileAttributes.System) && 
                    ((di.Attributes & FileAttributes.Temporary) != FileAttributes.Temporary))
                {
                    RecurciveLoadFromFolder(subDir);
                }
            }
        }

		/// <summary>
		/// Fill defaults for binded to table columns.
		/// </summary>
		/// <param name="obj"> SQL object </param>
		/// <param name="dr"> Data row </param>
		/// <param name="dbi"> Data base info </param>
        static void FillBindDefaults(SqlTable obj, DataRow dr, DBInfo dbi)
        {
            // Sets each field's DefaultValue from the default object bound to its column.
            foreach (SqlSubObject sso in obj.BoundDefaults)
            {
                SqlBoundDefault sbdef = sso as SqlBoundDefault;
                // Entries that are not SqlBoundDefault are ignored, as are columns missing from
                // the data row.
                if (sbdef != null)
                {
                    string col = sbdef.ColumnName;
                    FieldRow fr = dr.Fields[col] as FieldRow;
                    if (fr != null)
                    {
                        // The default object is found by owner and name among objects of class
                        // Default, in the given database.
                        BaseRow br = FindObjectByName(sbdef.OwnerName, sbdef.Name, SqlObjClass.Default.ToString(), dbi);
                        if (br != null && br.Reference is SqlDefault)
                        {
                            SqlDefault sqldef = br.Reference as SqlDefault;
                            string body = sqldef.Body.Body;
                            // The value is the text after the first " AS ", with a space on each
                            // side, matched case-sensitively: "CREATE DEFAULT dbo.Zero AS 0" gives
                            // "0". A match at position 0 or no match leaves DefaultValue
                            // unchanged.
                            int ind = body.IndexOf(" AS ");
                            if (ind > 0)
                            {
                                fr.DefaultValue = body.Substring(ind + 4);
                            }
                        }
                    }
                }
            }
        }
    }
}
