/*
 * Builds, caches and saves a model of database objects and script files, with one DBInfo per
 * database kept in m_dbs and found by name through GetDbInfoByName. There are three ways to load a
 * database. Load fills one database under the current connection name. LoadAll fills each name in
 * a list. The lazy path is in two phases: LazyLoad reads only the object list, and
 * LazyLoadMetadata or LazyLoadMetadataAll later add metadata, data row details and triggers,
 * checking MainForm.Instance.NeedCancelLazyLoad between stages. Each load points the shared fields
 * m_scripting, m_dataRows, m_structureRows and usually m_collationInfo at the database it works
 * on. The export and import methods write the checked databases and file rows to XML and read the
 * file selection back; LoadFiles fills the file rows from a folder or from a list of individual
 * scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SelsaRen.Common.Db;
using SelsaRen.Common.Dependency;
using SelsaRen.Common.Extensions;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using CliStrings = SelsaRen.Script.Properties.CliStrings;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Object Model
    /// </summary>
    internal partial class ScriptCore
    {
        /// <summary>
        /// import file row selection
        /// </summary>
        /// <param name="element">elements</param>
        /// <returns>true if imported successfully</returns>
        public bool ImportFileSelection(XmlElement element)
        {
            // Starts as true and becomes false on any exception in the loop, for example a child
            // node with no "id" attribute. File rows updated before the failure keep their
            // imported state; nothing is rolled back.
            bool imported = true;
            try
            {
                foreach (XmlNode node in element.ChildNodes)
                {
                    FileRow fileRow = null;
                    string id = node.Attributes["id"].Value;
                    // Linear search that ignores case (String.Compare with ignoreCase true). The
                    // first matching row wins, and an id that matches no row is skipped without
                    // error.
                    foreach (FileRow row in FileRows)
                    {
                        if (String.Compare(id, row.Identifier, true) == 0)
                        {
                            fileRow = row;
                            break;
                        }
                    }
                    if (fileRow != null)
                    {
                        fileRow.ImportFromXml(node);
                    }
                }
            }
            catch
            {
                imported = false;
            }
            return imported;
        }

        /// <summary>
        /// Export selection.
        /// </summary>
        /// <param name="element">elements</param>
        /// <param name="mode">mode</param>
        public void ExportSelection(XmlElement element, Mode mode)
        {
            // First pass: keeps the existing "sb" elements of databases that are checked but not
            // loaded, so their saved selection survives the rewrite. Loaded databases are rebuilt
            // from their current rows further down.
            List<XmlElement> preservedElements = new List<XmlElement>();
            try
            {
                foreach (DBInfo dbinfo in m_dbs.Values)
                {
                    if (dbinfo.Checked && !dbinfo.IsLoad)
                    {
                        foreach (XmlElement xmlElement in element.ChildNodes)
                        {
                            // A child with no "nm" attribute throws here. The empty catch then
                            // ends this collection pass, and only the elements gathered so far are
                            // kept.
                            if (StrUtilsEx.AreEqual(xmlElement.Name, "sb") &&
                                StrUtilsEx.AreEqual(xmlElement.Attributes["nm"].Value, dbinfo.Name))
                            {
                                preservedElements.Add(xmlElement);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // RemoveAll drops all children and attributes of element. The preserved XmlElement
            // objects still belong to the same document, so they can be appended back below.
            element.RemoveAll();
            try
            {
                foreach (XmlElement newChild in preservedElements)
                {
                    element.AppendChild(newChild);
                }
            }
            catch (Exception)
            {
            }
            // Second pass, over checked databases only. A loaded database gets a new "sb" element.
            // An unloaded one reuses its preserved element, matched by exact "nm" equality; if it
            // has none, the database is skipped and nothing is written for it.
            foreach (DBInfo dbInfo in m_dbs.Values)
            {
                if (dbInfo.Checked)
                {
                    XmlElement dbElement = null;
                    if (dbInfo.IsLoad)
                    {
                        dbElement = element.OwnerDocument.CreateElement("sb");
                        dbElement.RemoveAll();
                        dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("nm"));
                        dbElement.Attributes["nm"].Value = dbInfo.Name;
                        element.AppendChild(dbElement);
                    }
                    else
                    {
                        foreach (XmlElement child in element.ChildNodes)
                        {
                            if (child.Attributes["nm"].Value == dbInfo.Name)
                            {
                                dbElement = child;
                                break;
                            }
                        }
                        if (dbElement == null)
                        {
                            continue;
                        }
                    }
                    // XmlAttributeCollection.Append replaces an attribute with the same name, so a
                    // reused element gets fresh values rather than duplicate attributes. "ch" is
                    // always "1" here, because only checked databases reach this point.
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("ch"));
                    dbElement.Attributes["ch"].Value = dbInfo.Checked ? "1" : "0";
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("cl"));
                    dbElement.Attributes["cl"].Value = dbInfo.Collate;
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("rc"));
                    dbElement.Attributes["rc"].Value = dbInfo.Recovery;
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("df"));
                    dbElement.Attributes["df"].Value = dbInfo.Db;
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("lf"));
                    dbElement.Attributes["lf"].Value = dbInfo.Log;
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("sz"));
                    dbElement.Attributes["sz"].Value = dbInfo.DbSize;
                    dbElement.Attributes.Append(dbElement.OwnerDocument.CreateAttribute("dn"));
                    dbElement.Attributes["dn"].Value = dbInfo.DefaultName;
                    // The mode decides which row set becomes "so" children: DataRows for
                    // Mode.Data, StructureRows for Mode.Structure. Any other mode writes only the
                    // database attributes.
                    if (mode == Mode.Data)
                    {
                        foreach (DataRow dataRow in dbInfo.DataRows.Values)
                        {
                            XmlElement rowElement = dbElement.OwnerDocument.CreateElement("so");
                            dataRow.ExportToXml(rowElement);
                            dbElement.AppendChild(rowElement);
                        }
                    }
                    else if (mode == Mode.Structure)
                    {
                        foreach (StructureRow structureRow in dbInfo.StructureRows.Values)
                        {
                            XmlElement rowElement = dbElement.OwnerDocument.CreateElement("so");
                            structureRow.ExportToXml(rowElement);
                            dbElement.AppendChild(rowElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports the selection.
        /// </summary>
        /// <param name="element">elements</param>
        public void ExportFileSelection(XmlElement element)
        {
            // Rebuilds the element from scratch, with one "so" child per file row in FileRows
            // order. ImportFileSelection later reads these back and matches them by their "id"
            // attribute.
            element.RemoveAll();
            foreach (FileRow fileRow in FileRows)
            {
                XmlElement xmlElement = element.OwnerDocument.CreateElement("so");
                fileRow.ExportToXml(xmlElement);
                element.AppendChild(xmlElement);
            }
        }

        /// <summary>
        /// Builds the identifier.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="name">The name.</param>
        /// <returns> identifier</returns>
        internal static string BuildIdentifier(string owner, string name)
        {
            // Escapes each part by doubling both brackets. Example: owner "dbo" and name "a]b"
            // give "[a]]b]" and then "[dbo].[a]]b]". When HasLength rejects the owner, the result
            // is only the bracketed name.
            string identifier = string.Format("[{0}]", name.Replace("[", "[[").Replace("]", "]]"));
            if (StrUtilsEx.HasLength(owner))
            {
                identifier = string.Format("[{0}].{1}", owner.Replace("[", "[[").Replace("]", "]]"), identifier);
            }
            return identifier;
        }

        /// <summary>
        /// Squares the quoted.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <returns> quoted</returns>
        internal static string SquareQuoted(string val)
        {
            // Doubles only "]" and leaves "[" as it is. Example: "x[y]" becomes "[x[y]]]".
            return "[" + val.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Cleanups the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        internal static void CleanupFile(string fileName)
        {
            // A missing file is a no-op. IO and access errors during deletion are swallowed, so
            // the caller carries on even if the file remains.
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// Sets the current project.
        /// </summary>
        /// <param name="scriptProject">The current project</param>
        internal void SetProject(ScriptProject scriptProject)
        {
            m_project = scriptProject;
        }

        /// <summary>
        /// Sets the database checked.
        /// </summary>
        /// <param name="lst">The LST.</param>
        internal void SetCheckedDbs(ArrayList lst)
        {
            // Unchecks every database first, so afterwards exactly the names in lst are checked.
            // Example: m_dbs holds checked A and B, and lst is [B, C]; then A is unchecked, B
            // stays checked, and C is added as a checked, unloaded placeholder.
            foreach (DBInfo dbinfo in m_dbs.Values)
            {
                dbinfo.Checked = false;
            }
            // Every item in lst is cast to string, so an item of another type throws
            // InvalidCastException partway through, after the earlier changes have already been
            // made.
            foreach (string dbName in lst)
            {
                DBInfo dbInfo = GetDbInfoByName(dbName);
                if (dbInfo != null)
                {
                    dbInfo.Checked = true;
                }
                else
                {
                    if (m_isServer2005)
                    {
                        // A placeholder's class follows m_isServer2005. It is stored under the
                        // name exactly as given, and IsLoad is left unset.
                        dbInfo = new DBInfo2005();
                    }
                    else
                    {
                        dbInfo = new DBInfo2000();
                    }
                    dbInfo.Name = dbName;
                    dbInfo.DefaultName = dbName;
                    dbInfo.Checked = true;
                    m_dbs[dbName] = dbInfo;
                }
            }
        }

        /// <summary>
        /// Determines whether has checked database.
        /// </summary>
        /// <returns>true if has</returns>
        internal bool HasCheckedDbs()
        {
            // Stops at the first checked database, so it never has to scan all of m_dbs when one
            // is found.
            foreach (DBInfo dbi in m_dbs.Values)
            {
                if (dbi.Checked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the checked database count.
        /// </summary>
        /// <returns> count</returns>
        internal int GetCheckedDbsCount()
        {
            int count = 0;
            foreach (DBInfo dbi in m_dbs.Values)
            {
                if (dbi.Checked)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Gets the checked database.
        /// </summary>
        /// <returns> checked few</returns>
        internal List<DBInfo> GetCheckedDbs()
        {
            // Returns a new list on each call, in m_dbs enumeration order. Changing the list does
            // not change which databases are checked, though the DBInfo objects in it are shared.
            List<DBInfo> checkedDbs = new List<DBInfo>();
            foreach (DBInfo dbInfo in m_dbs.Values)
            {
                if (dbInfo.Checked)
                {
                    checkedDbs.Add(dbInfo);
                }
            }
            return checkedDbs;
        }

        /// <summary>
        /// Checks for there are unloaded databases in the list
        /// </summary>
        /// <param name="dbsList">The databases list.</param>
        /// <param name="unloadDbs">The unload databases.</param>
        /// <returns> true if exists</returns>
        internal bool UnloadExists(List<string> dbsList, ref ArrayList unloadDbs)
        {
            // Adds to unloadDbs each name that has no DBInfo or whose DBInfo is not loaded. The
            // list is not cleared first, so repeated calls accumulate names. Example: A is loaded,
            // B is a proxy and C is absent; then B and C are added and the method returns true.
            bool result = false;
            foreach (string dbName in dbsList)
            {
                if (GetDbInfoByName(dbName) == null)
                {
                    unloadDbs.Add(dbName);
                    result = true;
                }
                else if (!GetDbInfoByName(dbName).IsLoad)
                {
                    unloadDbs.Add(dbName);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all databases in the list
        /// </summary>
        /// <param name="dbsList">The databases list.</param>
        /// <param name="isCli">true if command line otherwise GUI</param>
        /// <param name="piPart">The piPart item.</param>
        /// <param name="pi">The pi.</param>
        internal void LoadAll(ArrayList dbsList, bool isCli, IProgressInfo piPart, IProgressInfo pi)
        {
            // Saves the current database name so the finally block can restore it. The loop reuses
            // the one connection object by rewriting DatabaseName for each database.
            string databaseName = m_database.DatabaseInfo.DatabaseName;
            try
            {
                m_is2005 = m_isServer2005;
                // The progress range is 0 to the number of names, and the text is set to the
                // model-loading message.
                pi.SetMin(0);
                pi.SetMax(dbsList.Count);
                pi.SetText(strings.ProgressLoadModel);
                pi.SetTo(0);
                try
                {
                    LoginInfo.LoadLogins(m_database, m_logins, m_isServer2005);
                }
                catch
                {
                    // Databases still load where the server's logins cannot be read; Process reads
                    // them again, and fails, when a structure script includes logins.
                }
                foreach (string dbName in dbsList)
                {
                    // Opens a short connection to read the collation and the Azure flag. If this
                    // fails, the error is swallowed and m_collationInfo and m_isSqlAzure keep the
                    // values of the previous database.
                    m_database.DatabaseInfo.DatabaseName = dbName;
                    try
                    {
                        m_database.Connect();
                        m_collationInfo = SqlCommon.GetCollationInfo(m_database.Connection);
                        m_isSqlAzure = m_database.IsSQLAzure;
                    }
                    catch
                    {
                    }
                    finally
                    {
                        m_database.CloseConnection();
                    }
                    // Reuses an existing DBInfo, keeping its DefaultName, or creates one whose
                    // class follows m_isServer2005.
                    DBInfo dbInfo = null;
                    if (GetDbInfoByName(m_database.DatabaseInfo.DatabaseName) != null)
                    {
                        dbInfo = m_dbs[m_database.DatabaseInfo.DatabaseName];
                    }
                    if (dbInfo == null)
                    {
                        if (m_isServer2005)
                        {
                            dbInfo = new DBInfo2005();
                        }
                        else
                        {
                            dbInfo = new DBInfo2000();
                        }
                        dbInfo.DefaultName = m_database.DatabaseInfo.DatabaseName;
                    }
                    // A new Scripting replaces any earlier one, so every call fetches the objects
                    // again. The shared fields point at this database's scripting and row
                    // collections while it loads.
                    dbInfo.Scripting = new Scripting();
                    dbInfo.Checked = true;
                    dbInfo.Name = m_database.DatabaseInfo.DatabaseName;
                    m_scripting = dbInfo.Scripting;
                    m_dataRows = dbInfo.DataRows;
                    m_structureRows = dbInfo.StructureRows;
                    // The Scripting is set up before Reload: Unicode script encoding, DDL options,
                    // CLR objects, and database roles, logins and log files left out. Load and
                    // LazyLoad repeat the same steps, so a change here belongs in all three
                    // places.
                    dbInfo.Scripting.Init(m_database.Connection);
                    dbInfo.Scripting.UseDecry = true;
                    dbInfo.Scripting.UseDecry2005 = true;
                    dbInfo.Scripting.FormatProvider.Options.ScriptEncoding = Encoding.Unicode;
                    SetOptionsForDdl(dbInfo);
                    dbInfo.Scripting.FormatProvider.Options.LoadCLRObjects = true;
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.DatabaseRole);
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.Login);
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.LogFile);
                    // When Reload returns false, the database is neither stored nor marked loaded.
                    // A DBInfo that was already in m_dbs still keeps its new Scripting and Checked
                    // set to true.
                    if (dbInfo.Scripting.Reload())
                    {
                        // Is2005 is true when DBVersion is 90 or above. Resetting IsParsed and
                        // IsStrParsed makes ParseObjectModel parse this database again.
                        dbInfo.CmptLevel = m_database.DBVersion;
                        dbInfo.Is2005 = (m_database.DBVersion >= 90);
                        dbInfo.IsSqlAzure = m_isSqlAzure;
                        dbInfo.IsParsed = false;
                        dbInfo.IsStrParsed = false;
                        // ClearData runs before the row loaders. IsLoad is set only after all the
                        // steps succeed. An exception here passes out of LoadAll, since only the
                        // finally block surrounds it.
                        ClearData();
                        LoadStructureRows(dbInfo.Scripting.Objects, dbInfo, isCli);
                        LoadDataRows(dbInfo, isCli);
                        LoadTriggers(dbInfo);
                        LoadDbInfo(dbInfo);
                        dbInfo.IsLoad = true;
                        m_dbs[m_database.DatabaseInfo.DatabaseName] = dbInfo;
                    }
                }
            }
            finally
            {
                m_database.DatabaseInfo.DatabaseName = databaseName;
            }
        }

        /// <summary>
        /// Loads the database proxy.
        /// </summary>
        /// <param name="name">The name.</param>
        internal void LoadDbProxy(string name)
        {
            // Adds an unloaded placeholder only when the name is not yet known. An existing entry
            // is left untouched, and Checked keeps its default value.
            if (GetDbInfoByName(name) == null)
            {
                DBInfo dbInfo;
                if (m_isServer2005)
                {
                    dbInfo = new DBInfo2005();
                }
                else
                {
                    dbInfo = new DBInfo2000();
                }
                dbInfo.Name = name;
                dbInfo.DefaultName = name;
                m_dbs[name] = dbInfo;
            }
        }

        /// <summary>
        /// Loads files.
        /// </summary>
        /// <param name="isCli">if command line</param>
        /// <returns>true when loaded</returns>
        internal bool LoadFiles(bool isCli)
        {
            // Only two source types fill m_fileRows. With any other type the current rows are kept
            // and the method returns true.
            if (Options.SourceType == ScriptSourceType.ScriptsFolder)
            {
                m_fileRows.Clear();

                // With source control integration, the scripts folder is first cleared when
                // ClearFolderBeforeGet is set. A clearing failure reports its message on the
                // command line or in a warning box, and the method returns false.
                if (Options.UseScIntegration)
                {
                    if (isCli)
                    {
                        SetCliMessage(CliStrings.GetFilesFromSC);
                    }
                    bool success = false;
                    var message = String.Empty;

                    //Clear folder before GET is set
                    if (Options.ClearFolderBeforeGet && !FileUtility.ClearFolder(Options.ScriptsFolder, out message))
                    {
                        if (isCli)
                        {
                            SetCliMessage(message);
                        }
                        else
                        {
                            MetroMessage.Warning(message, MessageBoxButtons.OK);
                        }
                        return false;
                    }

                    if (!success)
                    {
                        if (isCli)
                        {
                            SetCliMessage(message);
                        }
                        else
                        {
                            MetroMessage.Warning(message, MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }
                if (isCli)
                {
                    SetCliMessage(CliStrings.LoadFiles);
                }
                // Makes sure the base folder ends in a backslash before the recursive scan starts.
                // Example: "C:\s" becomes "C:\s\", while "C:\s\" stays as it is.
                FileRow.BaseFolder = (Options.ScriptsFolder.EndsWith("\\")
                                          ? Options.ScriptsFolder
                                          : string.Format(CultureInfo.CurrentCulture, "{0}\\", Options.ScriptsFolder));
                RecurciveLoadFromFolder(Options.ScriptsFolder);
            }
            else if (Options.SourceType == ScriptSourceType.IndividualScripts)
            {
                if (isCli)
                {
                    SetCliMessage(CliStrings.LoadFiles);
                }
                m_fileRows.Clear();
                foreach (IIndividualScript individualScript in Options.IndividualScripts)
                {
                    // Each individual script becomes a checked FileRow with its path and order,
                    // added in the order of Options.IndividualScripts.
                    FileRow item = new FileRow(individualScript.Path, individualScript.Order);
                    item.Checked = true;
                    m_fileRows.Add(item);
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the object model for a specified database.
        /// </summary>
        /// <param name="refresh">true to refresh</param>
        internal void Load(bool refresh)
        {
            // Raises the calling thread's priority to Highest; nothing in this method sets it
            // back.
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            m_is2005 = m_isServer2005;
            DBInfo dbInfo = null;
            if (GetDbInfoByName(m_database.DatabaseInfo.DatabaseName) != null)
            {
                dbInfo = m_dbs[m_database.DatabaseInfo.DatabaseName];
            }
            // A loaded model is reused unless refresh is requested. Both branches end by sending
            // m_interaction a Stop notification: this branch at once, and the loading branch in
            // its finally block, even after an error.
            if (dbInfo != null && dbInfo.IsLoad && !refresh)
            {
                m_collationInfo = dbInfo.CollationInfo;
                m_scripting = dbInfo.Scripting;
                m_dataRows = dbInfo.DataRows;
                m_structureRows = dbInfo.StructureRows;
                if (m_interaction != null)
                {
                    object sender = Thread.CurrentThread;
                    InteractionArgs interactionArgs = new InteractionArgs(false, string.Empty, InteractionArgs.Status.Stop);
                    m_interaction.Interaction(sender, interactionArgs);
                    return;
                }
            }
            else
            {
                try
                {
                    if (dbInfo == null)
                    {
                        if (m_isServer2005)
                        {
                            dbInfo = new DBInfo2005();
                        }
                        else
                        {
                            dbInfo = new DBInfo2000();
                        }
                        dbInfo.DefaultName = m_database.DatabaseInfo.DatabaseName;
                    }
                    dbInfo.Name = m_database.DatabaseInfo.DatabaseName;
                    // Here LoadDbInfo runs before the reload, and m_collationInfo is taken from
                    // its result. In LoadAll it runs after the reload instead. IsSqlAzure is not
                    // set on this path.
                    LoadDbInfo(dbInfo);
                    m_collationInfo = dbInfo.CollationInfo;
                    m_dataRows = dbInfo.DataRows;
                    m_structureRows = dbInfo.StructureRows;
                    dbInfo.Scripting = new Scripting();
                    m_scripting = dbInfo.Scripting;
                    dbInfo.Scripting.Init(m_database.Connection);
                    dbInfo.Scripting.UseDecry = true;
                    dbInfo.Scripting.UseDecry2005 = true;
                    dbInfo.Scripting.FormatProvider.Options.ScriptEncoding = Encoding.Unicode;
                    SetOptionsForDdl(dbInfo);
                    dbInfo.Scripting.FormatProvider.Options.LoadCLRObjects = true;
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.DatabaseRole);
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.Login);
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.LogFile);
                    if (dbInfo.Scripting.Reload())
                    {
                        dbInfo.CmptLevel = m_database.DBVersion;
                        dbInfo.Is2005 = (m_database.DBVersion >= 90);
                        dbInfo.IsParsed = false;
                        dbInfo.IsStrParsed = false;
                        ClearData();
                        // Passes false for the command-line flag, since Load serves the GUI path.
                        LoadStructureRows(dbInfo.Scripting.Objects, dbInfo, false);
                        LoadDataRows(dbInfo, false);
                        LoadTriggers(dbInfo);
                        dbInfo.IsLoad = true;
                        m_dbs[m_database.DatabaseInfo.DatabaseName] = dbInfo;
                    }
                }
                catch (NotEnoughRightsException ex)
                {
                    ShowWarning(ex);
                }
                catch (IncreaseCompatibilityLevelException ex)
                {
                    ShowWarning(ex);
                }
                catch (OpenConnectionException ex)
                {
                    ShowWarning(ex);
                }
                catch (ReloadingErrorException ex)
                {
                    ShowWarning(ex);
                }
                catch (ThreadAbortException)
                {
                }
                catch (AbandonedMutexException)
                {
                }
                catch (SemaphoreFullException)
                {
                }
                catch (SynchronizationLockException)
                {
                }
                catch (ThreadInterruptedException)
                {
                }
                catch (ThreadStartException)
                {
                }
                catch (ThreadStateException)
                {
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                }
                finally
                {
                    if (m_interaction != null)
                    {
                        object sender = Thread.CurrentThread;
                        InteractionArgs interactionArgs = new InteractionArgs(false, string.Empty, InteractionArgs.Status.Stop);
                        m_interaction.Interaction(sender, interactionArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Parses model
        /// </summary>
        /// <param name="dbi">The DBI.</param>
        internal void ParseObjectModel(DBInfo dbi)
        {
            // Parsing runs once per database, until a new load resets IsParsed. A new ServerParser
            // is connected only to this database's Scripting and parses it by
            // Scripting.Description.Name. The flags are set, and CalculateOrder runs, only after
            // parsing succeeds.
            if (!dbi.IsParsed)
            {
                try
                {
                    // The log message uses the Scripting description name, while the progress text
                    // uses dbi.Name.
                    string message = String.Format("Parsing database {0}", dbi.Scripting.Description.Name);
                    AppLog.Info(message);
                    message = string.Format(CultureInfo.CurrentCulture, strings.ProgressParsingDb, dbi.Name);
                    m_project.UpdateProgress(message);

                    m_parser = new ServerParser();
                    m_parser.ForceTableDependOnTrigger = false;
                    m_parser.ReportSystemObjects = true;
                    m_parser.ReportTemporaryObjects = true;
                    m_parser.ConnectToDatabases(new IScripting[]
                                                {dbi.Scripting});
                    m_parser.ParseDatabase(dbi.Scripting.Description.Name);

                    dbi.IsParsed = true;
                    dbi.IsStrParsed = true;
                    CalculateOrder(dbi);
                }
                catch (Exception ex)
                {
                    // If parsing fails, IsParsed stays false, so the next call tries again. In GUI
                    // mode the error box is not shown while a thread abort is pending.
                    if (Commons.IsGUIMode)
                    {
                        if (Thread.CurrentThread.ThreadState != ThreadState.AbortRequested)
                        {
                            MetroMessage.Exception(ex);
                        }
                    }
                    else
                    {
                        SetCliMessage(ex.Message);
                    }
                }
                finally
                {
                    // The parser reference is always released, and the owner-comment option is
                    // turned off again, whether parsing succeeded or not.
                    m_parser = null;
                    dbi.Scripting.FormatProvider.Options.AddOwnerCommentForParser = false;
                    AppLog.Info("Parsing finished");
                }
            }
        }

        /// <summary>
        /// Gets the DBInfo by db name.
        /// </summary>
        /// <param name="dbname">Name of the db.</param>
        /// <returns>DBInfo</returns>
        internal DBInfo GetDbInfoByName(string dbname)
        {
            // Linear scan with StrUtilsEx.AreEqual that returns the first matching entry, or null
            // when none matches. Callers then index m_dbs with their own spelling of the name.
            foreach (string key in m_dbs.Keys)
            {
                if (StrUtilsEx.AreEqual(dbname, key))
                {
                    return m_dbs[key];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the number of rows in view.
        /// </summary>
        /// <param name="strIdentifier">The string identifier</param>
        /// <param name="dbname">Name of the db</param>
        /// <returns>count</returns>
        internal int GetViewRowCount(string strIdentifier, string dbname)
        {
            // Returns 0 on any failure, whether in connecting, running the query or casting. The
            // identifier is placed in the query as given, so it should already be bracketed, for
            // example by BuildIdentifier.
            int result = 0;
            try
            {
                // DatabaseName stays set to dbname after this method returns.
                m_database.DatabaseInfo.DatabaseName = dbname;
                m_database.Connect();
                result = (int)m_database.ExecuteScalar("SELECT count(*) Rows FROM " + strIdentifier);
            }
            catch
            {
            }
            finally
            {
                m_database.CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Lazy load a specified db.
        /// </summary>
        /// <param name="refresh">true if refresh</param>
        /// <param name="db">database name</param>
        internal void LazyLoad(bool refresh, string db)
        {
            // First phase of a lazy load. A cached database only repoints the shared fields; this
            // path sends no interaction notification.
            AppLog.Info(String.Format("Loading object list for database:{0}",db));
            m_is2005 = m_isServer2005;
            DBInfo dbInfo = null;
            if (GetDbInfoByName(db) != null)
            {
                dbInfo = m_dbs[db];
            }
            if (dbInfo != null && dbInfo.IsLoad && !refresh)
            {
                m_project.UpdateProgress(string.Format("Loading object list for [{0}]", db));
                m_collationInfo = dbInfo.CollationInfo;
                m_scripting = dbInfo.Scripting;
                m_dataRows = dbInfo.DataRows;
                m_structureRows = dbInfo.StructureRows;
            }
            else
            {
                try
                {
                    if (dbInfo == null)
                    {
                        if (m_isServer2005)
                        {
                            dbInfo = new DBInfo2005();
                        }
                        else
                        {
                            dbInfo = new DBInfo2000();
                        }
                        dbInfo.DefaultName = db;
                    }
                    dbInfo.Name = db;
                    // DatabaseName is switched to db and left that way. A later call to the
                    // LazyLoadMetadata overload without arguments therefore works on this
                    // database.
                    m_database.DatabaseInfo.DatabaseName = db;
                    try
                    {
                        m_database.Connect();
                        dbInfo.IsSqlAzure = m_database.IsSQLAzure;
                    }
                    catch
                    {
                    }
                    finally
                    {
                        m_database.CloseConnection();
                    }
                    // LoadDbInfo is not called here, and m_collationInfo is not updated; both
                    // happen in LazyLoadMetadata.
                    m_dataRows = dbInfo.DataRows;
                    m_structureRows = dbInfo.StructureRows;
                    dbInfo.Scripting = new Scripting();
                    m_scripting = dbInfo.Scripting;
                    dbInfo.Scripting.Init(m_database.Connection);
                    dbInfo.Scripting.UseDecry = true;
                    dbInfo.Scripting.UseDecry2005 = true;
                    dbInfo.Scripting.FormatProvider.Options.ScriptEncoding = Encoding.Unicode;
                    SetOptionsForDdl(dbInfo);
                    dbInfo.Scripting.FormatProvider.Options.LoadCLRObjects = true;
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.DatabaseRole);
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.Login);
                    dbInfo.Scripting.FormatProvider.Options.Load.Remove(SqlObjClass.LogFile);
                    m_project.UpdateProgress(string.Format("Loading object list for [{0}]", db));
                    // Only the object list is loaded in this phase. Metadata and data rows come
                    // later in LazyLoadMetadata.
                    if (dbInfo.Scripting.ReloadObjectsList())
                    {
                        // IsLoad becomes true after only the object list is read. From then on,
                        // Load and LazyLoad without refresh treat this database as cached.
                        dbInfo.CmptLevel = m_database.DBVersion;
                        dbInfo.Is2005 = (m_database.DBVersion >= 90);
                        dbInfo.IsParsed = false;
                        dbInfo.IsStrParsed = false;
                        ClearData();
                        LoadStructureRows(dbInfo.Scripting.Objects, dbInfo, false);
                        LazyLoadDataRows(dbInfo, false);
                        dbInfo.IsLoad = true;
                        m_dbs[db] = dbInfo;
                    }
                }
                catch (NotEnoughRightsException ex)
                {
                    // Every failure is logged with its exception type and shown in a warning box,
                    // even in command-line mode. The general catch skips the box while a thread
                    // abort is pending.
                    AppLog.Warning(String.Format("NotEnoughRightsException:{0}", ex.Message));
                    MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                }
                catch (IncreaseCompatibilityLevelException ex)
                {
                    AppLog.Warning(String.Format("IncreaseCompatibilityLevelException:{0}", ex.Message));
                    MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                }
                catch (OpenConnectionException ex)
                {
                    AppLog.Warning(String.Format("OpenConnectionException:{0}", ex.Message));
                    MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                }
                catch (ReloadingErrorException ex)
                {
                    AppLog.Warning(String.Format("ReloadingErrorException:{0}", ex.Message));
                    MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                }
                catch (SqlException ex)
                {
                    AppLog.Warning(String.Format("SqlException:{0}", ex.Message));
                    MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    AppLog.Warning(String.Format("Exception:{0}",ex.Message));
                    if (Thread.CurrentThread.ThreadState != ThreadState.AbortRequested)
                    {
                        MetroMessage.Warning(ex.Message, MessageBoxButtons.OK);
                    }
                }
            }
            AppLog.Info("Loading object list finished");
        }

        /// <summary>
        /// Lazy loads all.
        /// </summary>
        internal void LazyLoadMetadataAll()
        {
            // The finally block always resets the MainForm lazy-load flags and raises
            // OnLazyLoadComplete with a null sender, even when an exception leaves the loop.
            try
            {
                foreach (DBInfo dbi in m_dbs.Values)
                {
                    if (dbi.Checked)
                    {
                        // LazyLoadMetadata returns early once cancel is requested, so the loop runs on
                        // without doing work after a cancel.
                        LazyLoadMetadata(dbi.Name, false);
                    }
                }
            }
            finally
            {
                MainForm.Instance.NeedUpdateAfterLazyLoad = true;
                MainForm.Instance.NeedCancelLazyLoad = false;
                MainForm.Instance.LazyLoadMode = false;
                if (OnLazyLoadComplete != null)
                {
                    OnLazyLoadComplete(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Lazy loads the specified db.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="needLazyLoadComplete">if set to <c>true</c> [need lazy load complete].</param>
        internal void LazyLoadMetadata(string db, bool needLazyLoadComplete)
        {
            // With an unknown db and needLazyLoadComplete false, the method does nothing. With an
            // unknown db and needLazyLoadComplete true, it enters the try only to return, so the
            // finally block still ends the lazy-load cycle.
            DBInfo dbInfo = null;
            if (GetDbInfoByName(db) != null)
            {
                dbInfo = m_dbs[db];
            }
            if (dbInfo != null || needLazyLoadComplete)
            {
                try
                {
                    if (MainForm.Instance.NeedCancelLazyLoad || dbInfo == null)
                    {
                        return;
                    }
                    // Cancel is checked before and after each stage: LoadDbInfo, metadata, data
                    // row details and triggers. An early return still runs the finally block.
                    LoadDbInfo(dbInfo);
                    if (MainForm.Instance.NeedCancelLazyLoad)
                    {
                        return;
                    }
                    m_collationInfo = dbInfo.CollationInfo;
                    // If Scripting raises OnCheckCancel while cancel is set, the handler throws
                    // ECancelException, and the empty catch below absorbs it.
                    dbInfo.Scripting.OnCheckCancel += ScriptingOnCheckCancel;
                    m_project.UpdateProgress(string.Format("Loading object metadata for [{0}]", db));
                    if (dbInfo.Scripting.ReloadObjectsMetadata())
                    {
                        if (MainForm.Instance.NeedCancelLazyLoad)
                        {
                            return;
                        }
                        m_project.UpdateProgress(string.Format("Loading data rows for [{0}]", db));
                        LazyLoadDataRowDetails(dbInfo, false);
                        if (MainForm.Instance.NeedCancelLazyLoad)
                        {
                            return;
                        }
                        LoadTriggers(dbInfo);
                        MainForm.Instance.NeedUpdateAfterLazyLoad = true;
                    }
                }
                catch
                {
                }
                finally
                {
                    // The connection is closed whether the stages finished, were cancelled or
                    // failed.
                    m_database.CloseConnection();
                    // Only a single-database call finishes the lazy-load cycle itself. When
                    // LazyLoadMetadataAll calls this, it does that once after the loop.
                    if (needLazyLoadComplete)
                    {
                        MainForm.Instance.NeedUpdateAfterLazyLoad = true;
                        MainForm.Instance.NeedCancelLazyLoad = false;
                        MainForm.Instance.LazyLoadMode = false;
                        if (OnLazyLoadComplete != null)
                        {
                            OnLazyLoadComplete(null, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazies the load2.
        /// </summary>
        internal void LazyLoadMetadata()
        {
            // Works on the current database name, which LazyLoad leaves set, and finishes the
            // lazy-load cycle itself.
            LazyLoadMetadata(m_database.DatabaseInfo.DatabaseName, true);
        }

        /// <summary>
        /// Stops the metadata load in progress by throwing when a cancel is pending; otherwise it
        /// returns without doing anything.
        /// </summary>
        internal void ScriptingOnCheckCancel()
        {
            if (MainForm.Instance.NeedCancelLazyLoad)
            {
                throw new ECancelException();
            }
        }
    }
}
