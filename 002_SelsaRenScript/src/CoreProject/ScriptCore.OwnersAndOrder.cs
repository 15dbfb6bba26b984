/*
 * Generates and prepares SQL script output around ownership and creation order. It writes
 * statements that re-enable table check constraints, disable or enable constraints and triggers
 * around data, and wrap structure or data sections in named transactions. Owners on the structure
 * and data rows are remapped or stripped before scripting (ApplyOwnerMapping with apply true) and
 * put back afterwards (apply false). Change mode reads m_maps, which SetOwnerMapping fills from
 * the MappingUsers table. Rows are loaded into m_structureRows and m_dataRows through
 * CheckFiltered. CalculateOrder then links the parsed dependencies from m_parser into each row's
 * Dependencies and sets Order and InverseOrder through the dependency engine in GetObjectsOrder.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using SelsaRen.Common.UI;
using SelsaRen.Script.UI;
using SelsaRen.Script.Enums;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Scripting.Utils;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Common.Dependency;
using SelsaRen.Common.SourceControl;

namespace SelsaRen.Script.CoreProject
{
    partial class ScriptCore
    {
        #region Methods
        /// <summary>
        /// Writes one ALTER TABLE ... CHECK CONSTRAINT line for each check that is not marked
        /// disabled, so disabled checks stay off. The optional comment and PRINT header appear only
        /// before the first statement, and a blank line follows the block. Returns true if any
        /// statement was written.
        /// </summary>
        bool ScriptEnableChecks(string qualifiedName, SqlTable obj, TextWriter stream)
        {
            bool wrote = false;

            foreach (SqlCheckConstraint check in obj.Checks)
            {
                if (!check.IsDisabled)
                {
                    if (!wrote)
                    {
                        if (Options.IsComments)
                        {
                            string checkEnableComment = string.Format("-- Check Constraint Enable's for {0}: {1}", obj.ObjectClassName, qualifiedName);
                            stream.WriteLine(checkEnableComment);
                        }
                        
                        if (Options.IsCommentsPrint)
                        {
                            // Single quotes in the name are doubled so it stays inside the T-SQL
                            // string literal, e.g. [a'b] becomes [a''b].
                            string checkEnableCommentsToPrintStatement = string.Format("Print 'Check Constraint Enable''s for {0}: {1}'", obj.ObjectClassName, qualifiedName.Replace("'", "''"));
                            stream.WriteLine(checkEnableCommentsToPrintStatement);
                        }
                    }

                    // Set after the header so the header is written only once per table.
                    wrote = true;

                    string checkEnableScript = string.Format("ALTER TABLE {0} CHECK CONSTRAINT {1}", qualifiedName, check.QualifiedName);
                    stream.WriteLine(checkEnableScript);
                }
            }

            if (wrote)
            {
                stream.WriteLine();
            }

            return wrote;
        }

        /// <summary>
        /// With first=true it writes disable statements before the data, and with first=false it
        /// writes the matching enable statements after. Both happen only when ConstraintDisable is
        /// on. Rows whose Reference is not a SqlTable are skipped. Enabling runs in reverse order
        /// (triggers, foreign keys, checks) to the disable order (checks, foreign keys, triggers).
        /// </summary>
        void WriteConstraints(TextWriter writer, ArrayList objects, bool first)
        {
            if (first)
            {
                if (Options.ConstraintDisable)
                {
                    foreach (DataRow row in objects)
                    {
                        SqlTable table = row.Reference as SqlTable;
                        if (table != null)
                        {
                            ScriptDisableChecks(row.GetQulifiedName(this), table, writer);
                            ScriptDisableForeignKeys(row.GetQulifiedName(this), table, writer);
                            ScriptDisableTriggers(row.GetQulifiedName(this), table, writer);
                        }
                    }
                }
            }
            else if (Options.ConstraintDisable)
            {
                foreach (DataRow row in objects)
                {
                    SqlTable table = row.Reference as SqlTable;
                    if (table != null)
                    {
                        ScriptEnableTriggers(row.GetQulifiedName(this), table, writer);
                        ScriptEnableForeignKeys(row.GetQulifiedName(this), table, writer);
                        ScriptEnableChecks(row.GetQulifiedName(this), table, writer);
                    }
                }
            }
        }

        /// <summary>
        /// Transaction wrappers are emitted only for these output types. Any other type makes both
        /// transaction writers return without output.
        /// </summary>
        bool IsTransactionSupported()
        {
            return Options.OutputType == OutputType.Sql ||
                Options.OutputType == OutputType.VBScript ||
                Options.OutputType == OutputType.NETExecutable ||
                Options.OutputType == OutputType.ScriptFolder;
        }

        /// <summary>
        /// transType true marks the structure section, gated by IncludeError. False marks the data
        /// section, gated by IncludeErrorData. The _STRUCTURE_ or _DATA_ name must match the one
        /// WriteTransactionEnd commits.
        /// </summary>
        void WriteTransactionStart(TextWriter writer, bool transType)
        {
            if (IsTransactionSupported() == false)
                return;

            // && binds tighter than ||, so each flag pairs with its own section type.
            if (Options.IncludeError && transType || 
                Options.IncludeErrorData && !transType)
            {
                if (Options.IsComments)
                    writer.WriteLine("-- BEGINNING TRANSACTION {0}", transType ? "STRUCTURE" : "DATA");

                if (Options.IsCommentsPrint)
                    writer.WriteLine("PRINT 'Beginning transaction {0}'", transType ? "STRUCTURE" : "DATA");

                writer.WriteLine("BEGIN TRANSACTION _{0}_", transType ? "STRUCTURE" : "DATA");
                writer.WriteLine("GO");
            }
        }

        void WriteTransactionEnd(TextWriter writer, bool transType, bool addNoexec = true)
        {
            if (IsTransactionSupported() == false)
                return;

            if (Options.IncludeError && transType ||
                Options.IncludeErrorData && !transType)
            {
                if (Options.IsComments)
                {
                    string line = string.Format("-- COMMITTING TRANSACTION {0}", transType ? "STRUCTURE" : "DATA");
                    writer.WriteLine(line);
                }

                if (Options.IsCommentsPrint)
                {
                    string line = string.Format("PRINT 'Committing transaction {0}'", transType ? "STRUCTURE" : "DATA");
                    writer.WriteLine(line);
                }

                // The commit is guarded so that it runs only while a transaction is still open.
                writer.WriteLine("IF @@TRANCOUNT>0");
                writer.WriteLine("\tCOMMIT TRANSACTION _{0}_", transType ? "STRUCTURE" : "DATA");

                writer.WriteLine("GO");

                // SET NOEXEC OFF turns statement execution back on for the batches that follow.
                // Callers pass false to leave it out.
                if (addNoexec)
                {
                    writer.WriteLine();
                    writer.WriteLine("SET NOEXEC OFF");
                    writer.WriteLine("GO");
                }
            }
        }

        /// <summary>
        /// A row is chosen when Checked differs from TreatObjsScr, and only if it is matched and
        /// not filtered. With TreatObjsScr on, the unchecked rows are chosen. Keying by Identifier
        /// keeps one row per identifier, with the last one winning. The result is sorted by forward
        /// creation order.
        /// </summary>
        ArrayList GetSortedCheckedObjectsForData(ICollection objects)
        {
            Hashtable hash = new Hashtable();
            foreach (BaseRow row in objects)
            {
                if (row.Checked ^ Options.TreatObjsScr && !row.Filtered && row.Matched)
                {
                    hash[row.Identifier] = row;
                }
            }

            ArrayList sorted = new ArrayList(hash.Values);
            sorted.Sort(BaseRow.SortByForwardOrder);
            return sorted;
        }

        /// <summary>
        /// Fills the forward map Name to Owner and the reverse map Owner to Name. A repeated key
        /// overwrites the earlier entry.
        /// </summary>
        void SetOwnerMapping()
        {
            foreach (System.Data.DataRow row in Options.MappingUsers.Rows)
            {
                m_maps[row["Name"]] = row["Owner"];
                m_descMaps[row["Owner"]] = row["Name"];
            }
        }

        /// <summary>
        /// True as soon as any row's first two columns differ. A row mapping a name to itself does
        /// not count, and an empty table gives false.
        /// </summary>
        bool IsOwnerMappingSet()
        {
            bool result = false;

            foreach (System.Data.DataRow row in Options.MappingUsers.Rows)
            {
                if (!row[0].ToString().Equals(row[1].ToString()))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// apply=true saves each row's current owner into OwnerStore and then strips or remaps it.
        /// apply=false restores the owner from OwnerStore. The mode is picked in this order: any
        /// real mapping means Change. Otherwise, with ManageOwners on, None means Explicit and any
        /// other value means Suppress. Under both, a schema-scoped object loses the owner that
        /// NeedToRemoveOwner picks.
        /// </summary>
        void ApplyOwnerMapping(bool apply, DBInfo dbi)
        {
            // Explicit is the default, and it stays in force when there is no real mapping and
            // ManageOwners is off.
            m_project.Options.OwnerMapping = OwnerMapping.Explicit;
            
            if (IsOwnerMappingSet())
            {
                m_project.Options.OwnerMapping = OwnerMapping.Change;
            }
            else if (m_project.Options.IsManageOwners)
            {
                if (m_project.Options.ManageOwners ==  IncludingOwners.None)
                {
                    m_project.Options.OwnerMapping = OwnerMapping.Explicit;
                }
                else
                {
                    m_project.Options.OwnerMapping = OwnerMapping.Suppress;
                }
            }

            // Structure and data rows are handled in one pass, so a table present in both is
            // processed once per row object.
            ArrayList objects = new ArrayList(dbi.StructureRows.Values);
            objects.AddRange(dbi.DataRows.Values);

            foreach (BaseRow row in objects)
            {
                if (apply)
                {
                    // The original owner is saved before any change so that the restore branch can
                    // put it back.
                    row.OwnerStore = row.Owner;

                    if (row.Reference is Sql2005Schema)
                    {
                        // For a schema the store holds the schema's own name, because Change mode
                        // renames the schema itself. The restore branch writes that name back and
                        // clears Owner.
                        row.OwnerStore = row.Name;

                        if (m_project.Options.OwnerMapping == OwnerMapping.Change)
                        {
                            // A schema with no entry or an empty entry in m_maps keeps its name.
                            string mappedName = m_maps[row.Name] as string;
                            if (!string.IsNullOrEmpty(mappedName))
                                row.Name = ((Sql2005Schema)row.Reference).Name = mappedName;
                        }
                    }
                    else if (row.Reference is ISql2005SchemaScopedObject)
                    {
                        if (m_project.Options.OwnerMapping != OwnerMapping.Change)
                        {
                            if (NeedToRemoveOwner(row.Reference))
                            {
                                ((ISql2005SchemaScopedObject)row.Reference).Schema.Name = string.Empty;
                                row.Owner = string.Empty;
                            }
                        }
                        else if (m_project.Options.OwnerMapping == OwnerMapping.Change)
                        {
                            // Lookup uses the saved original owner. For example, with an entry
                            // "sales" to "dbo", an object owned by sales becomes dbo, while an
                            // owner with no entry is cleared to empty.
                            string mappedOwner = m_maps[row.OwnerStore] as string;
                            if (StrUtilsEx.HasLength(mappedOwner) == true)
                                row.Owner = ((ISql2005SchemaScopedObject)row.Reference).Schema.Name = mappedOwner;
                            else
                            {
                                ((ISql2005SchemaScopedObject)row.Reference).Schema.Name = string.Empty;
                                row.Owner = string.Empty;
                            }
                        }
                    }
                    else if (row.Reference is ISql2005ServerScopedObject)
                    {
                        //nothing
                    }
                    else if (!string.IsNullOrEmpty(row.Reference.Owner))
                    {
                        // For other owned objects, Explicit clears the owner and Change remaps it
                        // as above. Under Suppress no branch matches, so the owner is kept.
                        if (m_project.Options.OwnerMapping == OwnerMapping.Explicit)
                        {
                            row.Reference.Owner = string.Empty;
                            row.Owner = string.Empty;
                        }
                        else if (m_project.Options.OwnerMapping == OwnerMapping.Change)
                        {
                            string mappedOwner = m_maps[row.OwnerStore] as string;
                            if (StrUtilsEx.HasLength(mappedOwner) == true)
                                row.Owner = row.Reference.Owner = mappedOwner;
                            else
                            {
                                row.Reference.Owner = string.Empty;
                                row.Owner = string.Empty;
                            }
                        }
                    }
                }
                else
                {
                    // Restore path, which relies on OwnerStore having been saved by an earlier
                    // apply pass or set at load. Server-scoped objects are left alone in both
                    // directions.
                    row.Owner = row.OwnerStore;

                    if (row.Reference is Sql2005Schema)
                    {
                        ((Sql2005Schema)row.Reference).Name = row.Name = row.OwnerStore;
                        row.Owner = string.Empty;
                    }
                    else if (row.Reference is ISql2005SchemaScopedObject)
                    {
                        ((ISql2005SchemaScopedObject)row.Reference).Schema.Name = row.Owner;
                    }
                    else if (row.Reference is ISql2005ServerScopedObject)
                    {
                        //nothing
                    }
                    else
                    {
                        row.Reference.Owner = row.Owner;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether an object loses its owner under Explicit or Suppress mapping. Default
        /// always strips it. CreatorUser strips it unless it is the connection's current user. Dbo
        /// strips it unless it is "dbo". None, and any unlisted value, keeps it.
        /// </summary>
        bool NeedToRemoveOwner(ISqlObject reference)
        {
            switch (m_project.Options.ManageOwners)
            {
                case IncludingOwners.Default:
                    return true;
                case IncludingOwners.CreatorUser:
                    // Both checks are ordinal, case-sensitive string comparisons, so an owner
                    // "DBO" is stripped under Dbo.
                    return reference.Owner != reference.Formater.CurrentUser;
                case IncludingOwners.Dbo:
                    return reference.Owner != "dbo";
                default:
                case IncludingOwners.None:
                    return false;
            }
        }

        /// <summary>
        /// Each parsed object is matched to a row first by its SqlObject, which is rejected if the
        /// row type differs, then by schema and name, then by name in any schema ("*"). Unmatched
        /// parsed objects are ignored. Dependencies are keyed by Identifier, so a repeated
        /// dependency is stored once. The order is then computed by the dependency engine, and a
        /// BaseException from it falls back to clearing dependents and ordering structure rows
        /// recursively. The order is finally copied to data rows before the role/user and
        /// post-order steps run.
        /// </summary>
        void CalculateOrder(DBInfo dbi)
        {
            foreach (ParsedObject ro in m_parser.GetAllParsedObjects())
            {
                BaseRow currRow = null;
                if (ro.ScripterSqlObject != null)
                {
                    currRow = FindObjectBySqlObject(ro.ScripterSqlObject, dbi);
                    if (currRow != null && currRow.Type != ItemClassToType(ro.ObjectType))
                        currRow = null;
                }

                if (currRow == null)
                    currRow = FindObjectByName(ro.SchemaName, ro.ObjectName, ItemClassToType(ro.ObjectType).ToString(), dbi);

                if (currRow == null)
                    currRow = FindObjectByName("*", ro.ObjectName, ItemClassToType(ro.ObjectType).ToString(), dbi);

                if (currRow != null)
                {
                    // On older servers the owner is a user, so the row depends on the DBO_USER row
                    // named by the parsed schema. On 2005 it depends on the schema row named by
                    // its owner, falling back to the user row named by the reference's owner.
                    if (!m_scripting.IsSQL2005)
                    {
                        BaseRow schema = FindObjectByName(string.Empty, ro.SchemaName, SqlObjClass.DBO_USER.ToString(), dbi);
                        if (schema != null)
                            currRow.Dependencies[schema.Identifier] = schema;
                    }
                    else
                    {
                        BaseRow schema = FindObjectByName(string.Empty, currRow.Owner, SqlObjClass.Schema.ToString(), dbi);
                        if (schema != null)
                            currRow.Dependencies[schema.Identifier] = schema;
                        else
                        {
                            schema = FindObjectByName(string.Empty, currRow.Reference.Owner, SqlObjClass.DBO_USER.ToString(), dbi);
                            if (schema != null)
                                currRow.Dependencies[schema.Identifier] = schema;
                        }

                        // A service route also depends on the remote service it names, looked up
                        // in any schema.
                        if (currRow.Type == SqlObjClass.ServiceRoute)
                        {
                            BaseRow remoteService = FindObjectByName("*", ((Sql2005Route)currRow.Reference).RemoteServiceName, SqlObjClass.RemoteService.ToString(), dbi);
                            if (remoteService != null)
                                currRow.Dependencies[remoteService.Identifier] = remoteService;
                        }
                    }

                    foreach (Dependency sqlDep in ro.Dependencies)
                    {
                        BaseRow depRow = null;
                        if (sqlDep.ScripterSqlObject != null)
                        {
                            depRow = FindObjectBySqlObject(sqlDep.ScripterSqlObject, dbi);
                            if (depRow != null && depRow.Type != ItemClassToType(sqlDep.ObjectType))
                                depRow = null;
                        }

                        if (depRow == null)
                        {
                            // An unknown dependency type is searched across every schema and every
                            // type.
                            if (sqlDep.ObjectType == ItemClass.Unknown)
                                depRow = FindObjectByName("*", sqlDep.ObjectName, "*", dbi);
                            else
                            {
                                // GetItemClassList can yield several classes, and the first class
                                // that finds a row wins. Procedure and ExtProc fall back to each
                                // other, so a call resolves to either kind.
                                foreach (SqlObjClass type in GetItemClassList(sqlDep.ObjectType))
                                {
                                    depRow = FindObjectByName(sqlDep.SchemaName, sqlDep.ObjectName, type.ToString(), dbi);
                                    if (depRow == null)
                                    {
                                        depRow = FindObjectByName("*", sqlDep.ObjectName, type.ToString(), dbi);
                                        if (depRow == null && type == SqlObjClass.Procedure)
                                        {
                                            depRow = FindObjectByName("*", sqlDep.ObjectName, SqlObjClass.ExtProc.ToString(), dbi);
                                        }
                                        else if (depRow == null && type == SqlObjClass.ExtProc)
                                        {
                                            depRow = FindObjectByName("*", sqlDep.ObjectName, SqlObjClass.Procedure.ToString(), dbi);
                                        }
                                    }

                                    if (depRow != null)
                                        break;
                                }
                            }
                        }

                        if (depRow != null)
                            currRow.Dependencies[depRow.Identifier] = depRow;
                    }
                }
            }

            try
            {
                GetObjectsOrder(dbi);
            }
            catch (BaseException)
            {
                ClearDependent(dbi);
                CalculateOrderRecurse(dbi.StructureRows.Values);
            }

            CopyOrderInDataRows(dbi);

            SetRoleUserDeps(dbi);

            SetPostOrderStructure(dbi);
        }

        /// <summary>
        /// Scans the structure or data rows linearly and returns the Checked flag of the first row
        /// with the same identifier. It returns false when there is none.
        /// </summary>
        bool ContainsCheckedObj(BaseRow obj, bool isStructure)
        {
            bool result = false;

            foreach (BaseRow row in isStructure ? m_structureRows.Values : m_dataRows.Values)
            {
                if (StrUtilsEx.AreEqual(row.Identifier, obj.Identifier))
                {
                    result = row.Checked;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when the object should be loaded. ExtProc is treated as Procedure. A type
        /// outside a non-zero FilteredTypes is excluded. A type with no per-object list, or a
        /// non-ArrayList entry, is included wholesale.
        /// </summary>
        bool CheckFiltered(string dbName, ISqlObject obj)
        {
            SqlObjClass type = obj.ObjectClass;
            if (type == SqlObjClass.ExtProc)
            {
                type = SqlObjClass.Procedure;
            }
            if (m_project.FilteredTypes.HasFlag(type) || m_project.FilteredTypes == 0)
            {
                if (m_project.FilterByObjs[type] != null)
                {
                    ArrayList array = m_project.FilterByObjs[type] as ArrayList;
                    if (array != null)
                    {
                        bool found = false;
                        foreach (ScriptProject.ObjInfo info in array)
                        {
                            if (StrUtilsEx.AreEqual(info.DbName, dbName))
                            {
                                found = true;
                                break;
                            }
                        }

                        // When the list has no entry for this database there is no per-object
                        // filter for it, so everything is included.
                        if (!found)
                            return true;

                        foreach (ScriptProject.ObjInfo info in array)
                        {
                            // Procedures match by name and database only, and the owner is
                            // ignored. Other types must also match the owner unless the entry's
                            // owner is empty. An entry counts only when it is matched and its
                            // Checked differs from TreatObjsLoad.
                            if (info.Type == SqlObjClass.Procedure ||
                                info.Type == SqlObjClass.ExtProc)
                            {
                                if (info.Matched && (info.Checked ^ Options.TreatObjsLoad) && StrUtilsEx.AreEqual(info.Name, obj.Name) && StrUtilsEx.AreEqual(info.DbName, dbName))
                                    return true;
                            }
                            else if (info.Matched && (info.Checked ^ Options.TreatObjsLoad))
                            {
                                if (!StrUtilsEx.HasLength(info.Owner) || StrUtilsEx.AreEqual(info.Owner, obj.Owner))
                                {
                                    if (StrUtilsEx.AreEqual(info.Name, obj.Name) && StrUtilsEx.AreEqual(info.DbName, dbName))
                                        return true;
                                }
                            }
                        }
                    }
                    else
                        return true;
                }
                else
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Skips system objects except procedures and schemas, and skips the built-in guest, dbo
        /// and sys users and the AutoCreatedLocal route. isCli bypasses CheckFiltered. Rows are
        /// added under their Identifier.
        /// </summary>
        void LoadStructureRows(IObjectsCollection collection, DBInfo dbi, bool isCli)
        {
            foreach (SqlObject row in collection)
            {
                if (!row.IsSystemObject ||
                    row.ObjectClass == SqlObjClass.Procedure ||
                    row.ObjectClass == SqlObjClass.Schema)
                {
                    if (row is SqlUser && row.Name == "guest" ||
                        row is SqlUser && row.Name == "dbo" ||
                        row is SqlUser && row.Name == "sys" ||
                        row is Sql2005Route && row.Name == "AutoCreatedLocal")
                    {
                        continue;
                    }

                    if (isCli || CheckFiltered(dbi.Db, row))
                    {
                        StructureRow structure = new StructureRow(row);

                        // The 2005 loader receives the row by ref, so the instance added below is
                        // whatever it leaves in structure.
                        if (m_is2005)
                            Load2005StructureRow(row, ref structure, dbi);
                        else
                            Load2000StructureRow(row, structure, dbi);

                        m_structureRows.Add(structure.Identifier, structure);
                    }
                }
            }
        }

        /// <summary>
        /// Tables are skipped if they are system objects or, unless isCli is set, if CheckFiltered
        /// rejects them. Each kept table collects its candidate key fields from unique constraints,
        /// unique indexes, primary keys, timestamps and custom keys. Views are gated only by
        /// whether their class is in CheckedTypes, not by CheckFiltered or isCli, and take key
        /// fields only from unique indexes.
        /// </summary>
        void LoadDataRows(DBInfo dbi, bool isCli)
        {
            foreach (SqlTable sqlObj in dbi.Scripting.Tables)
            {
                if (sqlObj.IsSystemObject)
                    continue;

                if (!isCli && !CheckFiltered(dbi.Db, sqlObj))
                    continue;

                DataRow row = new DataRow(sqlObj);
                row.Name = sqlObj.Name;
                row.Owner = sqlObj.Owner;
                // OwnerStore starts equal to Owner, so a restore pass before any apply leaves the
                // owner unchanged.
                row.OwnerStore = sqlObj.Owner;
                row.HasIdentity = sqlObj.HasIdentity;
                row.HasTriggers = sqlObj.HasTriggers;
                row.Rows = sqlObj.RowCount;
                row.ObjectTypeName = sqlObj.ObjectClassName;

                if (m_is2005)
                    row.Is2005 = true;

                row.LoadFields();
                FillUniqueFields(sqlObj, row);
                FillUniqueIndexFields(sqlObj.Indexes, row);
                FillPrimaryKeyFields(sqlObj.PrimaryKeys, row);
                row.FillTimestampKeyFields();
                row.FillCustomKeyFields();

                FillBindDefaults(sqlObj, row, dbi);
                
                m_dataRows.Add(row.Identifier, row);
            }

            foreach (SqlView sqlObj in dbi.Scripting.Views)
            {
                if (sqlObj.IsSystemObject)
                    continue;

                if ((m_project.CheckedTypes & sqlObj.ObjectClass) == 0)
                    continue;

                DataRow row = new DataRow(sqlObj);
                row.Name = sqlObj.Name;
                row.Owner = sqlObj.Owner;
                row.OwnerStore = sqlObj.Owner;
                row.ObjectTypeName = sqlObj.ObjectClassName;

                if (m_is2005)
                    row.Is2005 = true;

                row.LoadFields();
                FillUniqueIndexFields(sqlObj.Indexes, row);
                row.FillTimestampKeyFields();
                row.FillCustomKeyFields();

                m_dataRows.Add(row.Identifier, row);
            }

        }

        void ClearData()
        {
            m_dataRows.Clear();
            m_structureRows.Clear();
        }
        #endregion

        /// <summary>
        /// Asks the dependency engine for a creation order twice, first forward and then reversed.
        /// Each pass gives the first matching row Order or InverseOrder equal to its position plus
        /// 3, so the item at position 0 gets 3. The position counts every item, matched or not, so
        /// numbers can have gaps. User and view rows are never assigned here. OrderIsSet is reset
        /// before each pass so that the first occurrence in that pass wins.
        /// </summary>
        private void GetObjectsOrder(DBInfo dbi)
        {
            foreach (BaseRow row in dbi.StructureRows.Values)
            {
                row.OrderIsSet = false;
            }

            {
                System.Collections.Generic.List<SelsaRen.Common.Dependency.ParsedObject> prs = this.m_parser.GetAllParsedObjects();
                SelsaRen.Common.Dependency.ObjectRef[] objs = new SelsaRen.Common.Dependency.ObjectRef[prs.Count];
                SelsaRen.Common.Dependency.ItemClass[] classes = new SelsaRen.Common.Dependency.ItemClass[prs.Count];
                // objs and classes are filled in parallel, so index i in both describes the same
                // parsed object.
                int i = 0;
                foreach (SelsaRen.Common.Dependency.ParsedObject obj in prs)
                {
                    objs[i] = obj;
                    classes[i] = obj.ObjectType;
                    i++;
                }
                SelsaRen.Common.Dependency.CreationOrderOptions opts = new SelsaRen.Common.Dependency.CreationOrderOptions();
                opts.ForObjects = objs;
                opts.ForObjectsClasses = classes;
                opts.GeneralPresort =
                    new SelsaRen.Common.Dependency.ItemClass[] {
						SelsaRen.Common.Dependency.ItemClass.ObjType_DefaultConstraint,
						SelsaRen.Common.Dependency.ItemClass.ObjType_ForeignKeyConstraint,
						SelsaRen.Common.Dependency.ItemClass.ObjType_Rule,
						SelsaRen.Common.Dependency.ItemClass.ObjType_ScalarFunction,
						SelsaRen.Common.Dependency.ItemClass.ObjType_Default,
						SelsaRen.Common.Dependency.ItemClass.ObjType_Database,
						SelsaRen.Common.Dependency.ItemClass.ObjType_RemoteDatabase,
						SelsaRen.Common.Dependency.ItemClass.ObjType_LinkedServer,
						SelsaRen.Common.Dependency.ItemClass.ObjType_ExternalServer
                    };
                opts.ReverseOrder = false;
                SelsaRen.Common.Dependency.OrderItemSet items = this.m_parser.EstablishCreationOrder(opts, dbi.Name);
                i = 0;
                foreach (SelsaRen.Common.Dependency.OrderItem item in (System.Collections.Generic.List<SelsaRen.Common.Dependency.OrderItem>)items)
                {
                    try
                    {
                        // A missing schema becomes "*", meaning any schema. If no row matches, the
                        // lookup is retried by name alone.
                        string sch = (item as SelsaRen.Common.Dependency.ObjectRef).SchemaName ?? "*";
                        BaseRow row = FindObjectByName(sch, (item as SelsaRen.Common.Dependency.ObjectRef).ObjectName,
                                                            ItemClassToType(item.ObjectType).ToString(), dbi);
                        if (row == null)
                        {
                            row = FindObjectByName("*", (item as SelsaRen.Common.Dependency.ObjectRef).ObjectName,
                                                        ItemClassToType(item.ObjectType).ToString(), dbi);
                        }
                        if (row != null
                            && row.Type != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_User
                            && row.Type != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View_SchemaBound
                            && row.Type != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View
                            && !row.OrderIsSet)
                        {
                            row.Order = i + 3;
                            row.OrderIsSet = true;
                        }

                    }
                    catch (System.Exception)
                    {
                    }
                    // The position advances even when the lookup throws or finds nothing, because
                    // the exception is caught inside the loop.
                    i++;
                }
                
                foreach (BaseRow row in dbi.StructureRows.Values)
                {
                    row.OrderIsSet = false;
                } 
                this.m_parser.ProgressInfo = null;
                // The same options object is reused, with only ReverseOrder changed, so both
                // passes cover the same objects and presort.
                opts.ReverseOrder = true;
                items = this.m_parser.EstablishCreationOrder(opts, dbi.Name);
                i = 0;
                foreach (SelsaRen.Common.Dependency.OrderItem item in (System.Collections.Generic.List<SelsaRen.Common.Dependency.OrderItem>)items)
                {
                    try
                    {
                        string sch = (item as SelsaRen.Common.Dependency.ObjectRef).SchemaName ?? "*";
                        BaseRow row = FindObjectByName(sch, (item as SelsaRen.Common.Dependency.ObjectRef).ObjectName,
                                                            ItemClassToType(item.ObjectType).ToString(), dbi);
                        if (row == null)
                        {
                            row = FindObjectByName("*", (item as SelsaRen.Common.Dependency.ObjectRef).ObjectName,
                                                        ItemClassToType(item.ObjectType).ToString(), dbi);
                        }
                        if (row != null
                            && row.Type != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_User
                            && row.Type != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View_SchemaBound
                            && row.Type != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View
                            && !row.OrderIsSet)
                        {
                            row.InverseOrder = i + 3;
                            row.OrderIsSet = true;
                        }

                    }
                    catch (System.Exception)
                    {
                    }
                    i++;
                }
            }
        }
    }
}
