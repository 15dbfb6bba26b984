/*
 * Builds and filters the row sets the model shows in its data, structure and file modes. Data-mode
 * rows are made in two passes: LazyLoadDataRows adds keyed rows with names and types to
 * m_dataRows, then LazyLoadDataRowDetails finds them by the same key in dbi.DataRows and fills in
 * fields, keys and table details. SetDataMode, SetStructureMode and SetFileMode rebuild the
 * display collections. SetStructureFilter and SetFileFilter work only on those collections and
 * return null until they exist. ApplyCliFilter sets each row's Checked flag from a bit mask of
 * object classes. SetOwnerMappings brings the user mapping table in line with the checked
 * databases, and GetObjectsForIntellisence turns the data rows into an owner, object and field
 * tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using SelsaRen.Common;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Misc;

#region Class SelsaRen.Script.Core.Model

namespace SelsaRen.Script.Core
{
	internal partial class Model
	{
        #region Class Methods

        /// <summary>
        /// Lazy loading for data mode rowset
        /// </summary>
        /// <param name="dbi">The database info instance object</param>
        /// <param name="isCli">True if the CLI scripting is active</param>
        internal void LazyLoadDataRows(DBInfo dbi, bool isCli)
        {
            DataRow dr;

            // Tables come first, then views. Each accepted object becomes a DataRow carrying only
            // its name, owner and type name here; fields, keys, row counts and defaults are left
            // for LazyLoadDataRowDetails.
            foreach (SqlTable table in dbi.Scripting.Tables)
            {
                // Cancellation is checked once per object and surfaces as a plain Exception that
                // the caller must catch. Rows added before that point remain in m_dataRows, so a
                // cancelled load leaves a partial set behind.
                if (MainForm.Instance.NeedCancelLazyLoad)
                {
                    throw new Exception();
                }

                // System objects are dropped before the filter test. LazyLoadDataRowDetails drops
                // them the same way, so neither pass ever sees them.
                if (table.IsSystemObject)
                {
                    continue;
                }

                // In CLI mode every non-system table gets a row; otherwise CheckFiltered decides
                // for this database. LazyLoadDataRowDetails repeats this exact test, so changing
                // one without the other makes the second pass look for rows that do not exist.
                if (isCli || CheckFiltered(dbi.Db, table))
                {
                    dr = new DataRow(table);
                    dr.Name = table.Name;
                    dr.Owner = table.Owner;
                    dr.OwnerStore = table.Owner;
                    dr.ObjectTypeName = table.ObjectClassName;
                    // Is2005 is set only when the model's m_is2005 flag is on; otherwise it keeps
                    // whatever value the DataRow constructor gave it.
                    if (m_is2005)
                    {
                        dr.Is2005 = true;
                    }
                    // The key is the row's Identifier. LazyLoadDataRowDetails rebuilds that key by
                    // hand, so both must produce the same text.
                    m_dataRows.Add(dr.Identifier, dr);
                }
            }
            // Views go through the same cancellation and system-object checks as tables, but
            // CheckFiltered is never called for them.
            foreach (SqlView view in dbi.Scripting.Views)
            {
                if (MainForm.Instance.NeedCancelLazyLoad)
                {
                    throw new Exception();
                }

                if (view.IsSystemObject)
                {
                    continue;
                }

                // Views are gated only by the project's checked type flags, in CLI mode too. This
                // must stay in step with the same test in LazyLoadDataRowDetails, or the second pass
                // will look up rows that were never created.
                if ((m_project.CheckedTypes & view.ObjectClass) == 0)
                {
                    continue;
                }

                dr = new DataRow(view);
                dr.Name = view.Name;
                dr.Owner = view.Owner;
                dr.OwnerStore = view.Owner;
                dr.ObjectTypeName = view.ObjectClassName;
                if (m_is2005)
                {
                    dr.Is2005 = true;
                }
                m_dataRows.Add(dr.Identifier, dr);
            }
        }

        /// <summary>
        /// Lazy loading for data mode rowset; script fields, unique index fields, identity, triggers, timestamps, and primary keys
        /// </summary>
        /// <param name="dbi">The database info instance object</param>
        /// <param name="isCli">True if the CLI scripting is active</param>
        internal void LazyLoadDataRowDetails(DBInfo dbi, bool isCli)
        {
            string identifier;
            DataRow dr;
            
            // This pass has no cancellation check and only enriches rows made by LazyLoadDataRows;
            // it creates no rows of its own.
            foreach (SqlTable table in dbi.Scripting.Tables)
            {
                if (table.IsSystemObject)
                {
                    continue;
                }

                if (isCli || CheckFiltered(dbi.Db, table))
                {
                    // The key has the shape "[<object class>].<BuildIdentifier(owner, name)>",
                    // formatted with the current culture. It must equal the Identifier the first
                    // pass used as the key, or the lookup finds nothing.
                    identifier = string.Format(CultureInfo.CurrentCulture, "[{0}].{1}", table.ObjectClass, BuildIdentifier(table.Owner, table.Name));
                    // If the lookup does not give back a DataRow, dr is null and the table is
                    // skipped without error.
                    dr = dbi.DataRows[identifier] as DataRow;
                    if (dr != null)
                    {
                        // Identity, trigger and row-count data are copied only for tables; views
                        // get none of these.
                        dr.HasIdentity = table.HasIdentity;
                        dr.HasTriggers = table.HasTriggers;
                        dr.Rows = table.RowCount;
                        // LoadFields runs before the key steps that follow on the same row. The
                        // order is unique fields, unique-index fields, primary keys, timestamp
                        // keys, custom keys, and finally bind defaults, which also receive dbi.
                        dr.LoadFields();
                        FillUniqueFields(table, dr);
                        FillUniqueIndexFields(table.Indexes, dr);
                        FillPrimaryKeyFields(table.PrimaryKeys, dr);
                        dr.FillTimestampKeyFields();
                        dr.FillCustomKeyFields();
                        FillBindDefaults(table, dr, dbi);
                    }
                }
            }
            foreach (SqlView view in dbi.Scripting.Views)
            {
                if (view.IsSystemObject)
                {
                    continue;
                }

                // This is the same class-flag test used in LazyLoadDataRows, so only views that
                // got a row in the first pass are looked up here.
                if ((m_project.CheckedTypes & view.ObjectClass) == 0)
                {
                    continue;
                }

                identifier = string.Format(CultureInfo.CurrentCulture, "[{0}].{1}", view.ObjectClass, BuildIdentifier(view.Owner, view.Name));
                dr = dbi.DataRows[identifier] as DataRow;
                if (dr != null)
                {
                    // Views get fields, unique-index fields and timestamp and custom keys. They
                    // get no unique fields, primary keys or bind defaults.
                    dr.LoadFields();
                    FillUniqueIndexFields(view.Indexes, dr);
                    dr.FillTimestampKeyFields();
                    dr.FillCustomKeyFields();
                }
            }
        }

        /// <summary>
        /// Sets mappings for issues users.
        /// </summary>
        internal void SetOwnerMappings()
        {
            // _al gathers distinct owner names over all checked databases. A name found in several
            // databases is kept once, because Contains is tested before each Add.
            ArrayList _al = new ArrayList();

            foreach (DBInfo db_info in m_dbs.Values)
            {
                if (db_info.Checked)
                {
                    // If reading schemas or users fails for one database, the rest of that
                    // database is skipped. Names already gathered from it and from other databases
                    // stay in _al.
                    try
                    {
                        // In 2005 mode the owners are schema names; otherwise they are database
                        // user names.
                        if (m_is2005)
                        {
                            foreach (Sql2005Schema schema in db_info.Scripting.Schemas)
                            {
                                if (!_al.Contains(schema.Name))
                                {
                                    _al.Add(schema.Name);
                                }
                            }
                        }
                        else
                        {
                            foreach (SqlUser user in db_info.Scripting.Users)
                            {
                                // database users may have the same name as core users (dbo, system, etc.) 
                                // or roles (public)
                                if (!_al.Contains(user.Name))
                                {
                                    _al.Add(user.Name);
                                }
                            }
                        }
                    }
                    catch
                    {
                        // server stopped, db disconnected ...
                    }
                }
            }

            // remove invalid user mappings
            // remove users from array list if mapping exists
            // rest of the not removed users are new, add mapping
            {
                // Rows to remove are gathered first and deleted after the loop, so the Rows
                // collection is not changed while it is being enumerated.
                ArrayList _remove = new ArrayList();
                try
                {
                    foreach (System.Data.DataRow dr in Options.MappingUsers.Rows)
                    {
                        // Names are matched by ArrayList.Contains and Remove, which use string
                        // equality, so matching is exact and case-sensitive. Example: collected
                        // dbo and guest against mapping rows dbo and olduser deletes olduser,
                        // keeps dbo untouched and leaves only guest in _al to be added.
                        if (!_al.Contains(dr["Name"]))
                        {
                            _remove.Add(dr);
                        }
                        else
                        {
                            _al.Remove(dr["Name"]);
                        }
                    }
                    foreach (System.Data.DataRow remove in _remove)
                    {
                        remove.Delete();
                    }
                }
                catch
                {
                    // Any failure while reconciling replaces the whole mapping table with an empty
                    // one holding Name and Owner string columns. Every name still in _al is then
                    // added below.
                    Options.MappingUsers = new DataTable();
                    Options.MappingUsers.Columns.Add("Name", typeof(string));
                    Options.MappingUsers.Columns.Add("Owner", typeof(string));
                }
                finally
                {
                    _remove = null;
                }
                foreach (string actual in _al)
                {
                    // Each new name maps to itself, filling Name and Owner with the same value in
                    // that column order. Existing rows keep whatever Owner they already had.
                    Options.MappingUsers.Rows.Add(new object[] { actual, actual });
                }
                _al = null;
            }
        }

        /// <summary>
        /// Gets an Intellisence objects
        /// </summary>
        /// <param name="main">Object instance to search for</param>
        /// <returns>An Intellisence objects</returns>
        internal WhereForm.Intellisence[] GetObjectsForIntellisence(BaseRow main)
        {
            // al holds the top-level owner nodes, and ht records owners already emitted so that
            // each owner appears once. Only ht's keys are used; the values are null.
            ArrayList al = new ArrayList();
            Hashtable ht = new Hashtable();
            
            // The outer loop stops at the first row of each new owner. The inner loop then scans
            // every row again to collect that owner's objects, so the work grows with the square
            // of the row count.
            foreach (DataRow row in m_dataRows.Values)
            {
                if (ht.ContainsKey(row.Owner))
                {
                    continue;
                }

                ht.Add(row.Owner, null);
                WhereForm.Intellisence owner = new WhereForm.Intellisence(row.Owner, WhereForm.IntellisenceObjectType.Owner);
                al.Add(owner);
                ArrayList alOwner = new ArrayList();

                foreach (DataRow row2 in m_dataRows.Values)
                {
                    if (row2.Owner != row.Owner)
                    {
                        continue;
                    }

                    // Each object node's kind comes from the row's SqlObjClass, and the node gets
                    // one Field child per entry in row2.Fields. A row with no fields gets an empty
                    // child array, not null.
                    WhereForm.Intellisence type = new WhereForm.Intellisence(row2.Name, GetIntellisenceObjectTypeBySqlObjClass(row2.Type));
                    alOwner.Add(type);
                    ArrayList alType = new ArrayList();

                    foreach (FieldRow f_row in row2.Fields.Values)
                    {
                        WhereForm.Intellisence field = new WhereForm.Intellisence(f_row.Name, WhereForm.IntellisenceObjectType.Field);
                        alType.Add(field);
                    }

                    type.Childs = (WhereForm.Intellisence[])alType.ToArray(typeof(WhereForm.Intellisence));
                    // main must not be null whenever m_dataRows has rows. The object whose
                    // Identifier equals main's is flagged IsMain.
                    if (main.Identifier == row2.Identifier)
                    {
                        type.IsMain = true;
                    }
                }

                owner.Childs = (WhereForm.Intellisence[])alOwner.ToArray(typeof(WhereForm.Intellisence));
            }

            // The result is an array of owner nodes in the order owners are first met in
            // m_dataRows.Values. Each node carries its objects, and each object carries its
            // fields, as Childs.
            return (WhereForm.Intellisence[])al.ToArray(typeof(WhereForm.Intellisence));
        }

        /// <summary>
        /// Sets filters for file mode
        /// </summary>
        internal void SetFileMode()
        {
            // The display list is rebuilt from scratch: every file row is shown with Filtered
            // cleared.
            m_displayFileRow = new List<FileRow>();
            foreach (FileRow row in m_fileRows)
            {
                row.Filtered = false;
                m_displayFileRow.Add(row);
                // SetFileMatched runs once per row as it is added, so it sees the list grow one
                // row at a time. With no file rows it is not called at all.
                SetFileMatched();
            }
        }

        /// <summary>
        /// Sets filters for data mode
        /// </summary>
        /// <param name="dbs">Array of databases</param>
        internal void SetDataMode(string[] dbs)
        {
            // Every switch branch sets ok before it is read, so its starting value has no effect.
            bool ok = false;
            m_displayDataRow = new List<DataRow>();

            foreach (string db in dbs)
            {
                // Database names that give no DBInfo are skipped. Rows from all named databases
                // are collected into one list, in the order of the array.
                DBInfo dbi = m_dbs[db];
                if (dbi == null)
                {
                    continue;
                }
                foreach (DataRow row in dbi.DataRows.Values)
                {
                    // Only views and tables are gated by the DataGenerate flags. Any other row
                    // type passes this test and still has to satisfy CheckFiltered.
                    switch (row.Type)
                    {
                        case SqlObjClass.sqlView:
                            ok = (ApplicationOptions.Instance.DataGenerate & FilterMode.view) != 0;
                            break;
                        case SqlObjClass.sqlTable:
                            ok = (ApplicationOptions.Instance.DataGenerate & FilterMode.table) != 0;
                            break;
                        default:
                            ok = true;
                            break;
                    }
                    // A row is shown only if its type is allowed and CheckFiltered accepts its
                    // underlying object for this database name. Any other row is marked Filtered
                    // and left out of m_displayDataRow.
                    if (ok && CheckFiltered(db, row.Reference))
                    {
                        row.Filtered = false;
                        m_displayDataRow.Add(row);
                    }
                    else
                    {
                        row.Filtered = true;

                    }
                    // SetMatched(false) runs after every row is handled, so it is called once per
                    // row in every database, not once per call.
                    SetMatched(false);
                }
            }
        }

        /// <summary>
        /// Sets filters for structure mode
        /// </summary>
        /// <param name="dbs">Array of databases</param>
        internal void SetStructureMode(string[] dbs)
        {
            bool ok = false;
            // dups tracks credential keys already shown, so the same credential reached through
            // several databases on one server is listed once.
            SortedList<string, string> dups = new SortedList<string, string>();
            // A HashSet holds the display rows, so adding the same row twice keeps one copy, and
            // no insertion order is promised.
            m_displayStructureRow = new HashSet<StructureRow>();

            foreach (string db in dbs)
            {
                DBInfo dbi = m_dbs[db];
                if (dbi == null)
                {
                    continue;
                }

                foreach (StructureRow row in dbi.StructureRows.Values)
                {
                    #region switch ...

                    // Each listed row type is tested against one FilterMode flag in
                    // ApplicationOptions.Generate. Database and application roles share the role
                    // flag, and types not listed always pass.
                    switch (row.Type)
                    {
                            #region userfunctions

                        case SqlObjClass.sqlUserFunction:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.function) != 0;
                            break;

                            #endregion

                            #region userprocedures

                        case SqlObjClass.sqlUserProcedure:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.proc) != 0;
                            break;

                            #endregion

                            #region userroles

                        case SqlObjClass.sqlSWdatabaseRole:
                        case SqlObjClass.sqlSWapplicationRole:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.role) != 0;
                            break;

                            #endregion

                            #region defaults

                        case SqlObjClass.sqlSWdefault:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.defaults) != 0;
                            break;

                            #endregion

                            #region rules

                        case SqlObjClass.sqlSWrule:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.rule) != 0;
                            break;

                            #endregion

                            #region schemas

                        case SqlObjClass.sqlSWschema:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.schema) != 0;
                            break;

                            #endregion

                            #region serverlogins

                        case SqlObjClass.sqlSWuserLogin:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.user) != 0;
                            break;

                            #endregion

                            #region systemdatatype

                        case SqlObjClass.sqlSWsystemDataType:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.type) != 0;
                            break;

                            #endregion

                            #region tables

                        case SqlObjClass.sqlTable:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.table) != 0;
                            break;

                            #endregion

                            #region triggers

                        case SqlObjClass.sqlTrigger:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.trigger) != 0;
                            break;

                            #endregion

                            #region ddl triggers

                        case SqlObjClass.sqlDatabaseTrigger:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.ddltrigger) != 0;
                            break;

                            #endregion

                            #region views

                        case SqlObjClass.sqlView:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.view) != 0;
                            break;
                            #endregion

                            #region synonym

                        case SqlObjClass.sqlSWsynonym:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.synonym) != 0;
                            break;

                            #endregion

                            #region assemblies

                        case SqlObjClass.sqlSWassembly:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.assembly) != 0;
                            break;

                            #endregion

                            #region fulltext catalog

                        case SqlObjClass.sqlSWfullTextCatalog:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.fultextcatalog) != 0;
                            break;

                            #endregion

                            #region xml schema collection

                        case SqlObjClass.sqlSWxmlSchemaCollection:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.xmlschemacollection) != 0;
                            break;

                            #endregion

                            #region partition function

                        case SqlObjClass.sqlPartitionFunction:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.partitionfunction) != 0;
                            break;

                            #endregion

                            #region partition schema

                        case SqlObjClass.sqlPartitionSchema:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.partitionschema) != 0;
                            break;

                            #endregion

                            #region contract

                        case SqlObjClass.sqlContract:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.contract) != 0;
                            break;

                            #endregion

                            #region credentials

                        case SqlObjClass.sqlSWcredential:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.credential) != 0;
                            break;

                            #endregion

                            #region event notification

                        case SqlObjClass.sqlSWeventNotification:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.eventnotification) != 0;
                            break;

                            #endregion

                            #region fulltext stoplist

                        case SqlObjClass.sqlSWstoplist:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.fulltextstoplist) != 0;
                            break;

                            #endregion

                            #region message type

                        case SqlObjClass.sqlMessageType:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.messagetype) != 0;
                            break;

                            #endregion

                            #region queue

                        case SqlObjClass.sqlSWQueue:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.queue) != 0;
                            break;

                            #endregion

                            #region route

                        case SqlObjClass.sqlSWrouting:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.route) != 0;
                            break;

                            #endregion

                            #region service

                        case SqlObjClass.sqlSWservice:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.service) != 0;
                            break;

                            #endregion

                            #region remote service binding

                        case SqlObjClass.sqlSWremoteServiceBinding:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.remoteservicebinding) != 0;
                            break;

                            #endregion

                            #region search property list

                        case SqlObjClass.sqlSWSearchPropertyList:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.searchpropertylist) != 0;
                            break;

                            #endregion

                            #region sequences

                        case SqlObjClass.sqlSWsequence:
                            ok = (ApplicationOptions.Instance.Generate & FilterMode.sequence) != 0;
                            break;

                            #endregion
                        default: ok = true; break;
                    }

                    #endregion

                    // Rows that pass both the type flag and CheckFiltered are shown; all others
                    // are marked Filtered.
                    if (ok && CheckFiltered(db, row.Reference))
                    {
                        if (row.Type == SqlObjClass.sqlSWcredential)
                        {
                            // The key joins the server name and the row's Identifier with a dot.
                            // This lets two databases on the same server yield one key, while
                            // different servers stay apart.
                            string key = string.Format("{0}.{1}", dbi.Scripting.Description.ServerName, row.Identifier);
                            if (dups.ContainsKey(key))
                            {
                                // A repeated credential is skipped by continue. It is not
                                // displayed, and its Filtered flag keeps whatever value it had
                                // before this call.
                                continue;
                            }
                            dups.Add(key, key);
                        }

                        row.Filtered = false;
                        m_displayStructureRow.Add(row);
                    }
                    else
                    {
                        row.Filtered = true;
                    }
                }
            }
            // SetMatched(true) is called once, after all databases have been processed.
            SetMatched(true);
        }

        /// <summary>
        /// Applies the CLI filter if any is specified.
        /// </summary>
        internal void ApplyCliFilter()
        {
            // CliFilter is used as a SqlObjClass bit mask, and each row's Checked flag is
            // overwritten from it, replacing any earlier choice. Example: with CliFilter =
            // sqlTable | sqlView, table and view rows become checked and procedure rows become
            // unchecked.
            bool ok = false;

            foreach (DBInfo db in m_dbs.Values)
            {
                foreach (BaseRow row in db.StructureRows.Values)
                {
                    #region switch ...

                    // Each case tests one bit of CliFilter. Types not listed are always checked.
                    switch (row.Type)
                    {
                            #region userfunctions

                        case SqlObjClass.sqlUserFunction:
                            ok = (CliFilter & SqlObjClass.sqlUserFunction) != 0;
                            break;

                            #endregion

                            #region userprocedures

                        case SqlObjClass.sqlUserProcedure:
                            ok = (CliFilter & SqlObjClass.sqlUserProcedure) != 0;
                            break;

                            #endregion

                            #region userroles

                        case SqlObjClass.sqlSWdatabaseRole:
                        case SqlObjClass.sqlSWapplicationRole:
                            ok = (CliFilter & SqlObjClass.sqlSWapplicationRole) != 0;
                            break;

                            #endregion

                            #region defaults

                        case SqlObjClass.sqlSWdefault:
                            ok = (CliFilter & SqlObjClass.sqlSWdefault) != 0;
                            break;

                            #endregion

                            #region rules

                        case SqlObjClass.sqlSWrule:
                            ok = (CliFilter & SqlObjClass.sqlSWrule) != 0;
                            break;

                            #endregion

                            #region schemas

                        case SqlObjClass.sqlSWschema:
                            ok = (CliFilter & SqlObjClass.sqlSWschema) != 0;
                            break;

                            #endregion

                            #region serverlogins

                        case SqlObjClass.sqlSWuserLogin:
                            ok = (CliFilter & SqlObjClass.sqlSWuserLogin) != 0;
                            break;

                            #endregion

                            #region systemdatatype

                        case SqlObjClass.sqlSWsystemDataType:
                            ok = (CliFilter & SqlObjClass.sqlSWsystemDataType) != 0;
                            break;

                            #endregion

                            #region tables

                        case SqlObjClass.sqlTable:
                            ok = (CliFilter & SqlObjClass.sqlTable) != 0;
                            break;

                            #endregion

                            #region triggers

                        case SqlObjClass.sqlDatabaseTrigger:
                            ok = (CliFilter & SqlObjClass.sqlDatabaseTrigger) != 0;
                            break;

                        case SqlObjClass.sqlTrigger:
                            ok = (CliFilter & SqlObjClass.sqlTrigger) != 0;
                            break;

                            #endregion

                            #region views

                        case SqlObjClass.sqlView:
                            ok = (CliFilter & SqlObjClass.sqlView) != 0;
                            break;
                            #endregion

                            #region synonym

                        case SqlObjClass.sqlSWsynonym:
                            ok = (CliFilter & SqlObjClass.sqlSWsynonym) != 0;
                            break;

                            #endregion

                            #region assemblies

                        case SqlObjClass.sqlSWassembly:
                            ok = (CliFilter & SqlObjClass.sqlSWassembly) != 0;
                            break;

                            #endregion

                            #region fulltext catalog

                        case SqlObjClass.sqlSWfullTextCatalog:
                            ok = (CliFilter & SqlObjClass.sqlSWfullTextCatalog) != 0;
                            break;

                            #endregion

                            #region xml schema collection

                        case SqlObjClass.sqlSWxmlSchemaCollection:
                            ok = (CliFilter & SqlObjClass.sqlSWxmlSchemaCollection) != 0;
                            break;

                            #endregion

                            #region partition function

                        case SqlObjClass.sqlPartitionFunction:
                            ok = (CliFilter & SqlObjClass.sqlPartitionFunction) != 0;
                            break;

                            #endregion

                            #region partition schema

                        case SqlObjClass.sqlPartitionSchema:
                            ok = (CliFilter & SqlObjClass.sqlPartitionSchema) != 0;
                            break;

                            #endregion

                            #region contract

                        case SqlObjClass.sqlContract:
                            ok = (CliFilter & SqlObjClass.sqlContract) != 0;
                            break;

                            #endregion

                            #region credentials

                        case SqlObjClass.sqlSWcredential:
                            ok = (CliFilter & SqlObjClass.sqlSWcredential) != 0;
                            break;

                            #endregion

                            #region event notification

                        case SqlObjClass.sqlSWeventNotification:
                            ok = (CliFilter & SqlObjClass.sqlSWeventNotification) != 0;
                            break;

                            #endregion

                            #region fulltext stoplist

                        case SqlObjClass.sqlSWstoplist:
                            ok = (CliFilter & SqlObjClass.sqlSWstoplist) != 0;
                            break;

                            #endregion

                            #region message type

                        case SqlObjClass.sqlMessageType:
                            ok = (CliFilter & SqlObjClass.sqlMessageType) != 0;
                            break;

                            #endregion

                            #region queue

                        case SqlObjClass.sqlSWQueue:
                            ok = (CliFilter & SqlObjClass.sqlSWQueue) != 0;
                            break;

                            #endregion

                            #region route

                        case SqlObjClass.sqlSWrouting:
                            ok = (CliFilter & SqlObjClass.sqlSWrouting) != 0;
                            break;

                            #endregion

                            #region service

                        case SqlObjClass.sqlSWservice:
                            ok = (CliFilter & SqlObjClass.sqlSWservice) != 0;
                            break;

                            #endregion

                            #region remote service binding

                        case SqlObjClass.sqlSWremoteServiceBinding:
                            ok = (CliFilter & SqlObjClass.sqlSWremoteServiceBinding) != 0;
                            break;

                            #endregion

                            #region search property list

                        case SqlObjClass.sqlSWSearchPropertyList:
                            ok = (CliFilter & SqlObjClass.sqlSWSearchPropertyList) != 0;
                            break;

                            #endregion

                            #region sequences

                        case SqlObjClass.sqlSWsequence:
                            ok = (CliFilter & SqlObjClass.sqlSWsequence) != 0;
                            break;

                            #endregion
                        default: ok = true; break;
                    }

                    #endregion

                    row.Checked = ok;
                }
            }

            // Data rows get a second pass with the same mask: only views and tables can be
            // unchecked, and every other type is checked.
            ok = false;

            foreach (DBInfo db in m_dbs.Values)
            {
                foreach (BaseRow row in db.DataRows.Values)
                {
                    #region switch ...

                    switch (row.Type)
                    {
                        case SqlObjClass.sqlView:
                            ok = (CliFilter & SqlObjClass.sqlView) != 0;
                            break;

                        case SqlObjClass.sqlTable:
                            ok = (CliFilter & SqlObjClass.sqlTable) != 0;
                            break;

                        default:
                            ok = true;
                            break;
                    }

                    #endregion

                    row.Checked = ok;
                }
            }
        }

        /// <summary>
        /// Sets structure filter criteria
        /// </summary>
        /// <param name="check">Checked criteria</param>
        /// <param name="name">Name criteria</param>
        /// <param name="owner">Owner criteria</param>
        /// <param name="type">Type criteria</param>
        /// <param name="database">The database criteria</param>
        /// <param name="checkEmptyOwner">Check for empty owner</param>
        /// <returns>ArrayList instance of Structure rows</returns>
        internal ArrayList SetStructureFilter(string check, string name, string owner, string type, string database, bool checkEmptyOwner)
        {
            // Returns null while m_displayStructureRow is still null. Otherwise every displayed
            // row is returned, whether it matches or not, and the match result is carried only in
            // each row's Matched flag.
            ArrayList al = null;

            if (m_displayStructureRow != null)
            {
                al = new ArrayList();
                RegExFinder f_check = null;
                RegExFinder f_name = null;

                try
                {
                    // An invalid check pattern is dropped silently by clearing check. Because
                    // f_check then stays null, clearing the string is what makes the check
                    // criterion pass for every row.
                    f_check = new RegExFinder(check, false);
                }
                // ReSharper disable EmptyGeneralCatchClause
                catch
                {
                    check = string.Empty;
                }
                // ReSharper restore EmptyGeneralCatchClause

                try
                {
                    // An invalid name pattern shows a warning with the exception text and is then
                    // cleared, so the name criterion matches every row.
                    f_name = new RegExFinder(name, false);
                }
                catch (ArgumentException ex)
                {
                    name = string.Empty;
                    string caption = string.Format(CultureInfo.CurrentCulture, "{0}\n", GuiStrings.InvalidPtrnVal);
                    MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                }

                foreach (BaseRow row in m_displayStructureRow)
                {
                    // The check pattern is matched against Checked.ToString(), which is "True" or
                    // "False". A pattern that matches only True therefore keeps only checked rows.
                    bool _check = !StrUtilsEx.HasLength(check) || (f_check != null && f_check.HasMatches(row.Checked.ToString()));
                    bool _name = !StrUtilsEx.HasLength(name) || (f_name != null && f_name.HasMatches(row.Name));
                    // An empty criterion always passes. Owner and database are compared through
                    // StrUtilsEx.AreEqual, not through the regex finder.
                    bool _owner = !StrUtilsEx.HasLength(owner) || StrUtilsEx.AreEqual(owner, row.Owner);
                    bool _database = !StrUtilsEx.HasLength(database) || StrUtilsEx.AreEqual(database, row.Database);
                    // checkEmptyOwner replaces the owner test with an exact == comparison. An
                    // empty owner then keeps only rows whose Owner is that same empty string,
                    // instead of passing every row.
                    if (checkEmptyOwner)
                    {
                        _owner = owner == row.Owner;
                    }
                    bool _type = !StrUtilsEx.HasLength(type) || StrUtilsEx.AreEqual(type, row.ObjectTypeName);
                    // Rows that fail any criterion get Matched set to false. Rows that pass keep
                    // the Matched value they already had, since this method never sets it to true.
                    if (!_check || !_name || !_owner || !_type || !_database)
                    {
                        row.Matched = false;
                    }
                    al.Add(row);
                }
            }

            return al;
        }

        /// <summary>
        /// String file filter criteria
        /// </summary>
        /// <param name="check">Checked criteria</param>
        /// <param name="name">Name criteria</param>
        /// <returns>List of file rows</returns>
        internal List<FileRow> SetFileFilter(string check, string name)
        {
            // Returns null while m_displayFileRow is still null. Unlike SetStructureFilter, only
            // rows that pass both criteria are returned.
            List<FileRow> al = null;

            if (m_displayFileRow != null)
            {
                al = new List<FileRow>();
                RegExFinder f_check = null;
                RegExFinder f_name = null;

                try
                {
                    f_check = new RegExFinder(check, false);
                }
                // ReSharper disable EmptyGeneralCatchClause
                catch
                {
                    // As in SetStructureFilter, an invalid check pattern is cleared silently, so
                    // the check criterion passes for every row.
                    check = string.Empty;
                }
                // ReSharper restore EmptyGeneralCatchClause
                try
                {
                    f_name = new RegExFinder(name, false);
                }
                catch (ArgumentException ex)
                {
                    name = string.Empty;
                    string caption = string.Format(CultureInfo.CurrentCulture, "{0}\n", GuiStrings.InvalidPtrnVal);
                    // This warning puts the invalid-pattern caption, a blank line and then the
                    // exception text into one message.
                    MetroMessage.Warning(caption+"\n"+String.Format("{0}",ex.Message), MessageBoxButtons.OK);
                }

                foreach (FileRow row in m_displayFileRow)
                {
                    // Every row is first reset to Matched true. A row that passes both tests is
                    // then set to Matched false and added to the result, so after the call Matched
                    // is false for exactly the returned rows.
                    row.Matched = true;
                    bool _check = !StrUtilsEx.HasLength(check) || (f_check != null && f_check.HasMatches(row.Checked.ToString()));
                    bool _name = !StrUtilsEx.HasLength(name) || (f_name != null && f_name.HasMatches(row.Name));
                    if (_check && _name)
                    {
                        row.Matched = false;
                        al.Add(row);
                    }
                }
            }

            return al;
        }

        #endregion
    }
}
#endregion
