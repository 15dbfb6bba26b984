/*
 * Generates the T-SQL that turns table constraints off and back on and wraps the structure or data
 * sections in transactions. It also prepares the rows that scripting works from: it loads filtered
 * structure and data rows from a database, maps object owners or schemas before scripting and
 * restores them afterwards, and computes dependency order. CalculateOrder matches each parsed
 * object and each of its dependencies to rows of the given DBInfo, records the links in each row's
 * Dependencies, then orders the rows through the parser, with a recursive fallback.
 * ApplyOwnerMapping reads the m_maps table that SetOwnerMapping fills; a call with apply true must
 * come before the call with false, because the restore reads OwnerStore, which only the apply pass
 * writes. m_structureRows and m_dataRows are filled by the loaders, searched by ContainsCheckedObj
 * and emptied by ClearData.
 */
namespace SelsaRen.Script.Core
{
    internal partial class Model
    {
        //Methods

        private bool ScriptDisableChecks(string qualifiedName, SelsaRen.Common.Scripting.SqlTable obj,
            System.IO.TextWriter stream)
        {
            // Becomes true at the first enabled check, so the header comment and PRINT line are
            // written once per table; it is also returned so the caller can tell whether anything
            // was scripted for this table.
            var anyDeaclared = false;

            foreach (SelsaRen.Common.Scripting.SqlCheckConstraint check in obj.Checks)
            {
                // Checks that are already disabled are skipped here and in ScriptEnableChecks too,
                // so they stay disabled after the enable pass.
                if (!check.IsDisabled)
                {
                    if (!anyDeaclared)
                    {
                        if (Options.IsComments)
                        {
                            var comment =
                                string.Format("-- Check Constraint Disable's for {0}: {1}", obj.ObjectClassName,
                                              qualifiedName);
                            stream.WriteLine(comment);
                        }

                        if (Options.IsCommentsPrint)
                        {
                            // Single quotes in the name are doubled so the name stays inside the
                            // T-SQL string literal, e.g. dbo.O'Hara is written as dbo.O''Hara.
                            var comment =
                                string.Format("Print 'Check Constraint Disable''s for {0}: {1}'", obj.ObjectClassName,
                                              qualifiedName.Replace("'", "''"));
                            stream.WriteLine(comment);
                        }
                    }
                    anyDeaclared = true;

                    var command = string.Format("ALTER TABLE {0} NOCHECK CONSTRAINT {1}", qualifiedName,
                                                check.QualifiedName);
                    stream.WriteLine(command);
                }
            }

            // The blank line separates this table's block from what follows; a table with no
            // enabled checks produces no output at all.
            if (anyDeaclared)
            {
                stream.WriteLine();
            }

            return anyDeaclared;
        }

        /// <summary>
        /// Works like ScriptDisableChecks but writes CHECK CONSTRAINT instead of NOCHECK, for the
        /// same set of checks, so the disable pass and the enable pass touch exactly the same
        /// constraints.
        /// </summary>
        private bool ScriptEnableChecks(string qualifiedName, SelsaRen.Common.Scripting.SqlTable obj,
            System.IO.TextWriter stream)
        {
            var anyDeaclared = false;

            foreach (SelsaRen.Common.Scripting.SqlCheckConstraint check in obj.Checks)
            {
                if (!check.IsDisabled)
                {
                    if (!anyDeaclared)
                    {
                        if (Options.IsComments)
                        {
                            var comment =
                                string.Format("-- Check Constraint Enable's for {0}: {1}", obj.ObjectClassName,
                                              qualifiedName);
                            stream.WriteLine(comment);
                        }

                        if (Options.IsCommentsPrint)
                        {
                            var comment =
                                string.Format("Print 'Check Constraint Enable''s for {0}: {1}'", obj.ObjectClassName,
                                              qualifiedName.Replace("'", "''"));
                            stream.WriteLine(comment);
                        }
                    }
                    anyDeaclared = true;

                    var command = string.Format("ALTER TABLE {0} CHECK CONSTRAINT {1}", qualifiedName,
                                                check.QualifiedName);
                    stream.WriteLine(command);
                }
            }

            if (anyDeaclared)
            {
                stream.WriteLine();
            }

            return anyDeaclared;
        }

        /// <summary>
        /// When first is true, writes disable statements for the checks, foreign keys and triggers
        /// of every table row; otherwise writes the enable statements in the reverse order:
        /// triggers, then foreign keys, then checks. Nothing is written unless
        /// Options.ConstraintDisable is set, and the results of the script calls are ignored.
        /// </summary>
        private void WriteConstraints(System.IO.TextWriter writer, System.Collections.ArrayList objects,
            bool first)
        {
            if (first)
            {
                if (Options.ConstraintDisable)
                {
                    foreach (DataRow row in objects)
                    {
                        // Rows whose Reference is not a SqlTable, such as views, are skipped,
                        // because constraints are scripted only for tables.
                        var table = row.Reference as SelsaRen.Common.Scripting.SqlTable;
                        if (table != null)
                        {
                            ScriptDisableChecks(row.GetQulifiedName(this), table, writer);
                            ScriptDisableForeignKeys(row.GetQulifiedName(this), table, writer);
                            ScriptDisableTriggers(row.GetQulifiedName(this), table, writer);
                        }
                    }
                }
            }
            else
            {
                if (Options.ConstraintDisable)
                {
                    foreach (DataRow row in objects)
                    {
                        var table = row.Reference as SelsaRen.Common.Scripting.SqlTable;
                        if (table != null)
                        {
                            // Enabling runs in the reverse order of the disable sequence above.
                            ScriptEnableTriggers(row.GetQulifiedName(this), table, writer);
                            ScriptEnableForeignKeys(row.GetQulifiedName(this), table, writer);
                            ScriptEnableChecks(row.GetQulifiedName(this), table, writer);
                        }
                    }
                }
            }
        }

        //checks if script output type supports Transactions
        private bool IsTransactionSupported()
        {
            // Transaction statements are emitted only for these three output types; for any other
            // type, WriteTransactionStart and WriteTransactionEnd write nothing.
            return (Options.OutputType == SelsaRen.Script.Enums.OutputType.CommandLine) ||
                   (Options.OutputType == SelsaRen.Script.Enums.OutputType.VBScript) ||
                   (Options.OutputType == SelsaRen.Script.Enums.OutputType.NETExecutable);
        }

        /// <summary>
        /// transType true means the structure section and false means the data section. It picks
        /// both the option that must be on (IncludeError or IncludeErrorData) and the transaction
        /// name, _STRUCTURE_ or _DATA_.
        /// </summary>
        private void WriteTransactionStart(System.IO.TextWriter writer, bool transType)
        {
            if (IsTransactionSupported())
            {
                // The same condition guards WriteTransactionEnd, so a BEGIN is written exactly
                // when the matching COMMIT is.
                if (((Options.IncludeError && transType) || (Options.IncludeErrorData && !transType)))
                {
                    if (Options.IsComments)
                        writer.WriteLine("-- BEGINNING TRANSACTION {0}", transType ? "STRUCTURE" : "DATA");
                    if (Options.IsCommentsPrint)
                        writer.WriteLine("PRINT 'Beginning transaction {0}'", transType ? "STRUCTURE" : "DATA");
                    // GO ends the batch, so the open transaction spans the batches that follow
                    // until WriteTransactionEnd writes its commit.
                    writer.WriteLine("BEGIN TRANSACTION _{0}_", transType ? "STRUCTURE" : "DATA");
                    writer.WriteLine("GO");
                }
            }
        }

        private void WriteTransactionEnd(System.IO.TextWriter writer, bool transType, bool addNoexec)
        {
            //for writing code to script
            if (IsTransactionSupported())
            {
                // Mirrors the condition in WriteTransactionStart, so the COMMIT matches a BEGIN
                // for the same transType.
                if (((Options.IncludeError && transType) || (Options.IncludeErrorData && !transType)))
                {
                    if (Options.IsComments)
                    {
                        string comment = string.Format("-- COMMITTING TRANSACTION {0}",
                                                       transType ? "STRUCTURE" : "DATA");
                        writer.WriteLine(comment);
                    }

                    if (Options.IsCommentsPrint)
                    {
                        string comment = string.Format("PRINT 'Committing transaction {0}'",
                                                       transType ? "STRUCTURE" : "DATA");
                        writer.WriteLine(comment);
                    }

                    // Guarding the commit with @@TRANCOUNT keeps the script from failing if no
                    // transaction is open at that point.
                    writer.WriteLine("IF @@TRANCOUNT>0");
                    writer.WriteLine("\tCOMMIT TRANSACTION _{0}_", transType ? "STRUCTURE" : "DATA");
                    writer.WriteLine("GO");
                    // SET NOEXEC OFF turns statement execution back on for the rest of the script.
                    // It is written only when the caller passes addNoexec, and only under the same
                    // option check as the commit.
                    if (addNoexec)
                    {
                        writer.WriteLine();
                        writer.WriteLine("SET NOEXEC OFF");
                        writer.WriteLine("GO");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rows picked for data scripting, sorted into forward dependency order.
        /// </summary>
        private System.Collections.ArrayList GetSortedCheckedObjectsForData(System.Collections.ICollection objects)
        {
            System.Collections.Hashtable sortTable = new System.Collections.Hashtable();

            foreach (BaseRow row in objects)
            {
                // Chosen when Checked XOR TreatObjsScr holds and the row is matched and not
                // filtered. With TreatObjsScr false, checked rows are picked; with it true,
                // unchecked rows are picked instead, e.g. Checked=false, TreatObjsScr=true gives
                // true.
                if (((row.Checked ^ Options.TreatObjsScr) && !row.Filtered) && row.Matched)
                {
                    // Keying by Identifier keeps one row per identifier; a later row with the same
                    // identifier replaces the earlier one.
                    sortTable[row.Identifier] = row;
                }
            }

            System.Collections.ArrayList sorted = new System.Collections.ArrayList(sortTable.Values);
            // Hashtable order is arbitrary, so the sort alone decides the output order.
            sorted.Sort(SelsaRen.Script.Core.BaseRow.SortByForwardOrder);
            return sorted;
        } //GetSortedCheckedObjectsForData()

        // Sets the owner (user) mapping according to the MappingUser table
        private void SetOwnerMapping()
        {
            // Fills the lookup both ways, Name to Owner in m_maps and Owner back to Name in
            // m_descMaps; when entries repeat a key, the last row wins.
            foreach (System.Data.DataRow row in this.Options.MappingUsers.Rows)
            {
                this.m_maps[row["Name"]] = row["Owner"];
                this.m_descMaps[row["Owner"]] = row["Name"];
            }
        }
        /// <summary>
        /// With apply true, saves each row's owner in OwnerStore and then renames or clears schemas
        /// and owners according to OwnerMapping (Remove or Change). With apply false, puts the
        /// saved values back. Does nothing unless ManageOwners is set, and covers both structure
        /// rows and data rows.
        /// </summary>
        private void ApplyOwnerMapping(bool apply, DBInfo dbi)
        {
            System.Collections.ArrayList rows = new System.Collections.ArrayList(dbi.StructureRows.Values);
            rows.AddRange(dbi.DataRows.Values);
            if (this.Options.ManageOwners)
            {
                foreach (BaseRow row in rows)
                {
                    if (apply)
                    {
                        // Saves the owner first, so the restore pass can put it back even after
                        // the branches below clear it.
                        row.OwnerStore = row.Owner;
                        
                        // Sql Server 2005 or later
                        if (row.Reference is SelsaRen.Common.Scripting.Sql2005Schema)
                        {
                            // For a schema row, OwnerStore holds the schema's own name instead of
                            // its owner, and the restore pass reads it back as the name.
                            row.OwnerStore = row.Name;
                            if (m_project.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Change)
                            {
                                // Schemas are looked up by their own name, and only Change renames
                                // them; Remove leaves schema rows as they are, and a schema with
                                // no mapping keeps its name.
                                string map = this.m_maps[row.Name] as string;
                                if (!string.IsNullOrEmpty(map))
                                    row.Name = (((SelsaRen.Common.Scripting.Sql2005Schema)row.Reference).Name = map);
                            }
                        }
                        else if (row.Reference is SelsaRen.Common.Scripting.ISql2005SchemaScopedObject)
                        {
                            // Remove clears both the referenced schema's name and the row's owner,
                            // so the object is scripted without a schema prefix.
                            if (m_project.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Remove)
                            {
                                ((SelsaRen.Common.Scripting.ISql2005SchemaScopedObject)row.Reference).Schema.Name =
                                    string.Empty;
                                row.Owner = string.Empty;
                            }
                            else if (m_project.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Change)
                            {
                                // The lookup key is OwnerStore, the owner before mapping, and an
                                // owner with no mapping is cleared rather than kept. For example,
                                // with m_maps {dbo: app}, owner dbo becomes app and owner sales
                                // becomes empty.
                                string map = this.m_maps[row.OwnerStore] as string;
                                if (StrUtilsEx.HasLength(map))
                                {
                                    row.Owner = ((SelsaRen.Common.Scripting.ISql2005SchemaScopedObject)row.Reference).
                                        Schema.Name = map;
                                }
                                else
                                {
                                    ((SelsaRen.Common.Scripting.ISql2005SchemaScopedObject)row.Reference).Schema.Name =
                                        string.Empty;
                                    row.Owner = string.Empty;
                                }
                            }
                        }
                        else if (!(row.Reference is SelsaRen.Common.Scripting.ISql2005ServerScopedObject) &&
                                 !string.IsNullOrEmpty(row.Reference.Owner))
                        {
                            // Only objects that are not server scoped and have a non-empty owner
                            // reach here; the Remove and Change rules are the same as above but
                            // write Reference.Owner directly.
                            if (m_project.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Remove)
                            {
                                row.Reference.Owner = string.Empty;
                                row.Owner = string.Empty;
                            }
                            else if (m_project.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Change)
                            {
                                string map = this.m_maps[row.OwnerStore] as string;
                                if (StrUtilsEx.HasLength(map))
                                {
                                    row.Owner = row.Reference.Owner = map;
                                }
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
                        // The restore pass starts from OwnerStore for every row; the branches
                        // below then push that value back into the referenced object.
                        row.Owner = row.OwnerStore;

                        // For schemas, OwnerStore holds the original schema name, so the name is
                        // restored and the owner is left empty.
                        if (row.Reference is SelsaRen.Common.Scripting.Sql2005Schema)
                        {
                            ((SelsaRen.Common.Scripting.Sql2005Schema)row.Reference).Name =
                                row.Name = row.OwnerStore;
                            row.Owner = string.Empty;
                        }
                        else if (row.Reference is SelsaRen.Common.Scripting.ISql2005SchemaScopedObject)
                        {
                            ((SelsaRen.Common.Scripting.ISql2005SchemaScopedObject) row.Reference).Schema.Name =
                                row.Owner;
                        }
                        else if (!(row.Reference is SelsaRen.Common.Scripting.ISql2005ServerScopedObject))
                        {
                            // Objects without an owner were not changed by the apply pass, so this
                            // writes back the empty owner they already had.
                            row.Reference.Owner = row.Owner;
                        }
                    }
                }
            }
        } //ApplyOwnerMapping()



        /* Calculates the order for the specified database */
        private void CalculateOrder(DBInfo dbi)
        {
            // Each parsed object from m_parser is matched to a row in dbi. The match is tried by
            // its SQL object, then by schema, name and type, then with "*" in place of the schema.
            // The rows it depends on are then added to that row's Dependencies.
            foreach (SelsaRen.Common.Dependency.ParsedObject po in this.m_parser.GetAllParsedObjects())
            {
                BaseRow toObj = null;
                if (po.ScripterSqlObject != null)
                {
                    toObj = this.FindObjectBySqlObject(po.ScripterSqlObject, dbi);
                    if (toObj != null)
                    {
                        // A match by SQL object whose row type differs from the parsed type is
                        // dropped, and the name lookups below are tried instead.
                        if (toObj.Type != this.ItemClassToType(po.ObjectType))
                            toObj = null;
                    }
                }
                    

                if (toObj == null)
                {
                    toObj = this.FindObjectByName(po.SchemaName, po.ObjectName, this.ItemClassToType(po.ObjectType).ToString(), dbi);
                }

                if (toObj == null)
                {
                    // Retries with "*" in place of the schema when the exact schema-qualified
                    // lookup finds nothing.
                    toObj = this.FindObjectByName("*", po.ObjectName, this.ItemClassToType(po.ObjectType).ToString(), dbi);
                }

                if (toObj != null)
                {
                    // Before SQL Server 2005, the parsed schema name is looked up as a user, so
                    // the object is ordered after the user that owns it.
                    if (!this.m_scripting.IsSQL2005)
                    {
                        BaseRow userRow = this.FindObjectByName(string.Empty, po.SchemaName,
                                                                SelsaRen.Common.Scripting.SqlObjClass.
                                                                    ObjClass_User.
                                                                    ToString(), dbi);
                        if (userRow != null)
                            toObj.Dependencies[userRow.Identifier] = userRow;
                    }
                    else
                    {
                        // On 2005 and later, a schema row named after toObj.Owner is preferred; a
                        // user named by Reference.Owner is the fallback when no such schema row
                        // exists.
                        BaseRow schemaRow = this.FindObjectByName(string.Empty, toObj.Owner,
                                                                  SelsaRen.Common.Scripting.SqlObjClass.
                                                                      ObjClass_Schema.
                                                                      ToString(), dbi);
                        if (schemaRow != null)
                            toObj.Dependencies[schemaRow.Identifier] = schemaRow;
                        else
                        {
                            // Try applying owner mapping
                            BaseRow userRow = this.FindObjectByName(string.Empty, toObj.Reference.Owner,
                                                                    SelsaRen.Common.Scripting.SqlObjClass.
                                                                        ObjClass_User.
                                                                        ToString(), dbi);
                            if (userRow != null)
                                toObj.Dependencies[userRow.Identifier] = userRow;
                        }

                        // A route also depends on the service named by its RemoteServiceName,
                        // looked up with "*" as the schema.
                        if (toObj.Type == SelsaRen.Common.Scripting.SqlObjClass.ObjClass_Route)
                        {
                            BaseRow svcRow = this.FindObjectByName("*",
                                                                   ((SelsaRen.Common.Scripting.Sql2005Route)toObj.Reference).
                                                                       RemoteServiceName,
                                                                   SelsaRen.Common.Scripting.SqlObjClass.ObjClass_Service.
                                                                       ToString(), dbi);
                            if (svcRow != null)
                                toObj.Dependencies[svcRow.Identifier] = svcRow;
                        }
                    }

                    foreach (SelsaRen.Common.Dependency.Dependency d in po.Dependencies)
                    {
                        BaseRow fromObj = null;
                        if (d.ScripterSqlObject != null)
                        {
                            fromObj = this.FindObjectBySqlObject(d.ScripterSqlObject, dbi);
                            if (fromObj != null)
                            {
                                if (fromObj.Type != this.ItemClassToType(d.ObjectType))
                                    fromObj = null;
                            }
                        }

                        if (fromObj == null)
                        {
                            // With no type given, the name is looked up with "*" for both schema
                            // and type.
                            if (d.ObjectType == SelsaRen.Common.Dependency.ItemClass.Unspecified)
                            {
                                fromObj = this.FindObjectByName("*", d.ObjectName, "*", dbi);
                            }
                            else
                            {
                                // Each class that the item type covers is tried in turn, and the
                                // first class that yields a row wins. Within a class, the exact
                                // schema comes first, then "*".
                                foreach (SelsaRen.Common.Scripting.SqlObjClass cls in this.GetItemClassList(d.ObjectType))
                                {
                                    fromObj = this.FindObjectByName(d.SchemaName, d.ObjectName, cls.ToString(), dbi);
                                    if (fromObj == null)
                                    {
                                        fromObj = this.FindObjectByName("*", d.ObjectName, cls.ToString(), dbi);
                                        // A plain view and a schema-bound view are each tried
                                        // under the other class, so a reference that names one
                                        // kind still resolves to the other.
                                        if (fromObj == null && cls == SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View)
                                            fromObj =
                                                this.FindObjectByName("*", d.ObjectName,
                                                                      SelsaRen.Common.Scripting.SqlObjClass.
                                                                          ObjClass_View_SchemaBound.
                                                                          ToString(), dbi);
                                        else if (fromObj == null &&
                                                 cls == SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View_SchemaBound)
                                            fromObj = this.FindObjectByName("*", d.ObjectName,
                                                                            SelsaRen.Common.Scripting.SqlObjClass.
                                                                                ObjClass_View.
                                                                                ToString(), dbi);
                                    }
                                    if (fromObj != null)
                                        break;
                                }
                            }
                        }

                        if (fromObj != null)
                        {
                            // Keyed by Identifier, so the same dependency listed twice is stored
                            // once.
                            toObj.Dependencies[fromObj.Identifier] = fromObj;
                        }
                    }
                }
            }

            //Order calculation in the parser uses backward references but
            //calculates backward order and cyclical recursion still exists
            try
            {
                //Will use parser to follow the algorhytm
                GetObjectsOrder(dbi);
            }
            catch (SelsaRen.Common.Dependency.BaseException)
            {
                //If the previous fails, use recursion.
                ClearDependent(dbi);
                // Reached when the parser throws its BaseException. After ClearDependent, the
                // recursive pass orders only the structure rows; data rows get their order from
                // CopyOrderInDataRows below.
                CalculateOrderRecurse(dbi.StructureRows.Values);
            }
            //Copies order of structure objects in DataRows if exist
            CopyOrderInDataRows(dbi);
            //Sets the order of role and user based on others that depend on them
            SetRoleUserDeps(dbi);
            //Sets post order for cross database and static list objects
            SetPostOrderStructure(dbi);


        }


        /// <summary>
        /// Looks up a row with the same Identifier in the structure or the data rows and returns
        /// that row's Checked flag, or false if there is none. The search is a linear scan of the
        /// collection.
        /// </summary>
        private bool ContainsCheckedObj(BaseRow obj, bool isStructure)
        {
            bool res = false;
            System.Collections.ICollection coll = isStructure ? m_structureRows.Values : m_dataRows.Values;
            foreach(BaseRow row in coll)
            {
                if (StrUtilsEx.AreEqual(row.Identifier, obj.Identifier))
                {
                    res = row.Checked;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns true when the object should be loaded. That is the case when its class is
        /// checked and either the class is not filtered, no filter list exists, the list has no
        /// entry for this database, or a matched entry picks the object. A class that is not
        /// checked always yields false.
        /// </summary>
        private bool CheckFiltered(string dbName, SelsaRen.Common.Scripting.ISqlObject obj)
        {
            //remove SQL_VIEW (512) to prevent it from being filtered
            SelsaRen.Common.Scripting.SqlObjClass objClass = obj.ObjectClass;
            // Both view kinds then share the plain view's checked and filter settings.
            if (objClass == SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View_SchemaBound)
                objClass = SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View;
            if ((m_project.CheckedTypes & objClass) != 0)
            {
                if ((m_project.FilteredTypes & objClass) != 0)
                {
                    System.Collections.ArrayList arr = m_project.FilterByObjs[objClass] as System.Collections.ArrayList;
                    if (arr != null)
                    {
                        bool foundDb = false;
                        foreach (ScriptProject.ObjInfo info in arr)
                        {
                            if (StrUtilsEx.AreEqual(info.DbName, dbName))
                            {
                                foundDb = true;
                                break;
                            }
                        }
                        // A filter list without any entry for this database does not limit it, so
                        // every object of the class is loaded.
                        if (!foundDb)
                            return true;
                        foreach (ScriptProject.ObjInfo info in arr)
                        {
                            // View entries match on name and database only; the owner is not
                            // compared.
                            if (info.Type == SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View ||
                                info.Type == SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View_SchemaBound)
                            {
                                // As in GetSortedCheckedObjectsForData, the XOR with TreatObjsLoad
                                // reverses which entries count: checked ones normally, unchecked
                                // ones when TreatObjsLoad is true.
                                if (info.Matched && ((info.Checked ^ Options.TreatObjsLoad)) &&
                                    StrUtilsEx.AreEqual(info.Name, obj.Name) &&
                                    StrUtilsEx.AreEqual(info.DbName, dbName))
                                {
                                    return true;
                                }
                            }
                            else if (info.Matched && ((info.Checked ^ Options.TreatObjsLoad)))
                            {
                                // An entry with an empty owner matches any owner; otherwise the
                                // owners must be equal. For example, an entry with owner "" and
                                // name T matches dbo.T and sales.T, while owner dbo matches only
                                // dbo.T.
                                if (!(StrUtilsEx.HasLength(info.Owner) && !StrUtilsEx.AreEqual(info.Owner, obj.Owner)))
                                {
                                    if (StrUtilsEx.AreEqual(info.Name, obj.Name) &&
                                        StrUtilsEx.AreEqual(info.DbName, dbName))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Also reached when a filter list exists for this database but no entry picks the
            // object.
            return false;
        } //CheckFiltered()

        /// <summary>
        /// Creates a StructureRow for every object that passes the system, ignore and filter tests,
        /// fills it with the 2005 or the 2000 loader, and adds it to m_structureRows by Identifier.
        /// </summary>
        private void LoadStructureRows(SelsaRen.Common.Scripting.IObjectsCollection collection, DBInfo dbi, bool isCli)
        {
            foreach (SelsaRen.Common.Scripting.SqlObject obj in collection)
            {
                // System objects are skipped, except views and schemas, which are still loaded.
                if ((obj.IsSystemObject
                    && (obj.ObjectClass != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_View
                    && obj.ObjectClass != SelsaRen.Common.Scripting.SqlObjClass.ObjClass_Schema)))
                    continue;

                // These built-in users and this built-in route are never loaded as structure rows.
                bool ignore =
                    (obj is SelsaRen.Common.Scripting.SqlUser) && obj.Name == "guest" ||
                    (obj is SelsaRen.Common.Scripting.SqlUser) && obj.Name == "dbo" ||
                    (obj is SelsaRen.Common.Scripting.SqlUser) && obj.Name == "sys" ||
                    (obj is SelsaRen.Common.Scripting.Sql2005Route) && obj.Name == "AutoCreatedLocal"
                ;
                if (ignore)
                    continue;

                // With isCli true, CheckFiltered is not called, so every object that gets this far
                // is loaded.
                if (isCli || CheckFiltered(dbi.Db, obj))
                {
                    StructureRow row = new StructureRow(obj);
                    // row is passed by ref, so the 2005 loader may replace it; the key below is
                    // read after that call.
                    if (m_is2005)
                        Load2005StructureRow(obj, ref row, dbi);
                    else
                        Load2000StructureRow(obj, row, dbi);
                    m_structureRows.Add(row.Identifier, row);
                }
            }
        } //LoadStructureRows()

        /// <summary>
        /// Builds data rows for non-system tables, subject to the filter unless isCli is set, and
        /// for non-system views whose class is checked. Each row is added to m_dataRows by
        /// Identifier.
        /// </summary>
        private void LoadDataRows(DBInfo dbi, bool isCli)
        {
            foreach (SelsaRen.Common.Scripting.SqlTable obj in dbi.Scripting.Tables)
            {
                if (obj.IsSystemObject)
                    continue;

                // Don't filter when in CLI mode
                if (isCli || CheckFiltered(dbi.Db, obj))
                {
                    DataRow row = new DataRow(obj);

                    row.Name = obj.Name;
                    row.Owner = obj.Owner;
                    // OwnerStore starts equal to Owner, so restoring a row that was never mapped
                    // leaves its owner unchanged.
                    row.OwnerStore = obj.Owner;
                    row.HasIdentity = obj.HasIdentity;
                    row.HasTriggers = obj.HasTriggers;
                    row.Rows = obj.RowCount;
                    row.ObjectTypeName = obj.ObjectClassName;
                    if (m_is2005)
                        row.Is2005 = true;

                    // Fields are loaded before the unique, index, primary-key, timestamp and
                    // custom key fills and the bound defaults that follow.
                    row.LoadFields();
                    FillUniqueFields(obj, row);
                    FillUniqueIndexFields(obj.Indexes, row);
                    FillPrimaryKeyFields(obj.PrimaryKeys, row);
                    row.FillTimestampKeyFields();
                    row.FillCustomKeyFields();
                    FillBindDefaults(obj, row, dbi);
                    m_dataRows.Add(row.Identifier, row);
                } //if (isCli || CheckFiltered(dbi.Db, obj))
            }

            // Views skip CheckFiltered, and isCli has no effect on them. A view is added whenever
            // its class is in CheckedTypes, and a schema-bound view is tested under its own class,
            // not mapped to the plain view class as in CheckFiltered.
            foreach (SelsaRen.Common.Scripting.SqlView obj in dbi.Scripting.Views)
            {
                if (obj.IsSystemObject)
                    continue;

                //preform filtering only on views as displayed
                if ((m_project.CheckedTypes & obj.ObjectClass) != 0)
                {

                    DataRow row = new DataRow(obj);

                    row.Name = obj.Name;
                    row.Owner = obj.Owner;
                    row.OwnerStore = obj.Owner;
                    row.ObjectTypeName = obj.ObjectClassName;
                    if (m_is2005)
                        row.Is2005 = true;

                    row.LoadFields();
                    // Views get only unique index, timestamp and custom key fields; the unique,
                    // primary key and bound default fills used for tables are not applied.
                    FillUniqueIndexFields(obj.Indexes, row);
                    row.FillTimestampKeyFields();
                    row.FillCustomKeyFields();
                    m_dataRows.Add(row.Identifier, row);
                }
            }
        } //LoadDataRows()

        /// <summary>
        /// Empties both row collections, so a following load starts with no rows.
        /// </summary>
        private void ClearData()
        {
            m_dataRows.Clear();
            m_structureRows.Clear();
        }
    } // class Model
} // namespace SelsaRen.Script.Core
