/*
 * Holds the ScriptBackupFile items of one selection and uses only the first selected backupset
 * across all files, taken in collection order, as returned by GetSelectedBackupset. That entry
 * drives the backups returned by GetBackupsAsList and the XML written by GetXmlString.
 * LoadFromXmlString reverses the XML: it re-adds the files by path and stores the selected tuple
 * as a SelectionKey on the matching file. The selection therefore takes effect through that file's
 * key rather than its entries. CreateItem makes every added item a ScriptBackupFile owned by this
 * collection.
 */
using System;
using System.Collections.Generic;
using SelsaRen.Script.CoreProject;
using SelsaRen.Engine;
using SelsaRen.Common.Scripting;
using System.Xml;
using SelsaRen.Common.Db;
using System.Globalization;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// This collection contains ScriptBackupFile objects
    /// </summary>
    public class ScriptBackupFileCollection : BackupFileCollection
    {
        public delegate void AddItem(string path);

        /// <summary>
        /// A public delegate field, not an event, so assigning it replaces any earlier handler;
        /// CreateItem calls it with each new path.
        /// </summary>
        public AddItem OnAddItem;

        public ScriptBackupFileCollection()
            : base()
        {
        }

        /// <summary>
        /// Returns the first non-empty selected server in collection order. Unloaded files answer
        /// from their stored key, so this does not force files to load.
        /// </summary>
        public string ServerName
        {
            get
            {
                foreach (ScriptBackupFile item in this)
                {
                    string server = item.SelectedServerName;
                    if (!string.IsNullOrEmpty(server))
                        return server;
                }
                return string.Empty;
            }
        }

        public string DatabaseName
        {
            get
            {
                foreach (ScriptBackupFile item in this)
                {
                    string database = item.SelectedDatabaseName;
                    if (!string.IsNullOrEmpty(database))
                        return database;
                }
                return string.Empty;
            }
        }

        public IBackupFile CollectionByType(SqlObjClass objectType)
        {
            return this[objectType.ToString()];
        }
        
        #region BackupFileCollection methods

        /// <summary>
        /// Reports single selection to the base; GetSelectedBackupset likewise stops at the first
        /// selected entry.
        /// </summary>
        public override bool AllowMultipleBackupsetSelection
        {
            get { return false; }
        }

        /// <summary>
        /// Creates an empty collection of this type and lets the base Copy fill it.
        /// </summary>
        public override BackupFileCollection Clone()
        {
            ScriptBackupFileCollection c = new ScriptBackupFileCollection();
            this.Copy(c);
            return c;
        }

        #endregion

        /// <summary>
        /// The result is GetBackupsAsList converted to an array.
        /// </summary>
        public IBackup[] GetBackups()
        {
            List<IBackup> lst = new List<IBackup>();

            ScriptBackupsetInfo bi = GetSelectedBackupset();
            if (bi != null)
            {
                lst.Add(bi.Backup);
                if (bi.Backup.Type == BackupType.DatabaseDifferential)
                {
                    IBackup b = bi.GetCorrespondingBackup();
                    if (b != null)
                        lst.Add(b);
                }
            }

            return GetBackupsAsList().ToArray();
        }

        /// <summary>
        /// Returns the selected backup and, for a differential one, the full backup found by
        /// GetCorrespondingBackup when there is one. A selected differential with a matching full
        /// gives [differential, full], and an empty list means nothing is selected.
        /// </summary>
        public List<IBackup> GetBackupsAsList()
        {
            List<IBackup> lst = new List<IBackup>();

            ScriptBackupsetInfo bi = GetSelectedBackupset();
            if (bi != null)
            {
                lst.Add(bi.Backup);
                if (bi.Backup.Type == BackupType.DatabaseDifferential)
                {
                    IBackup b = bi.GetCorrespondingBackup();
                    if (b != null)
                        lst.Add(b);
                }
            }
            return lst;
        }

        /// <summary>
        /// Writes a Backupset root with an optional SelectedBackupset block and a Files list of
        /// every file path. The date uses the invariant culture so LoadFromXmlString can parse it
        /// back. Finding the selection loads every file.
        /// </summary>
        public string GetXmlString()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("Backupset");
            doc.AppendChild(root);

            ScriptBackupsetInfo bi = GetSelectedBackupset();
            if (bi != null)
            {
                XmlElement sports = doc.CreateElement("SelectedBackupset");
                root.AppendChild(sports);
                XmlElement sport = doc.CreateElement("Server");
                sport.InnerText = bi.ServerName;
                sports.AppendChild(sport);

                sport = doc.CreateElement("Database");
                sport.InnerText = bi.DatabaseName;
                sports.AppendChild(sport);

                sport = doc.CreateElement("Date");
                sport.InnerText = bi.Date.ToString(CultureInfo.InvariantCulture);
                sports.AppendChild(sport);

                sport = doc.CreateElement("BackupType");
                sport.InnerText = bi.BackupType;
                sports.AppendChild(sport);

                sport = doc.CreateElement("FilePath");
                sport.InnerText = bi.FilePath;
                sports.AppendChild(sport);
            }
            XmlElement st = doc.CreateElement("Files");
            doc.DocumentElement.AppendChild(st);
            foreach (IBackupFile file in this)
            {
                XmlElement el = doc.CreateElement("File");
                el.InnerText = file.FilePath;
                st.AppendChild(el);
            }
            return doc.DocumentElement.OuterXml;
        }

        public void LoadFromXmlString(string xml)
        {
            // Existing items are removed first, so they are lost even if the XML later fails to
            // parse.
            Clear();

            // load from package storage
            XmlDocument doc = new XmlDocument();
            // Malformed XML makes LoadXml throw, and that exception is not caught here.
            doc.LoadXml(xml);
            XmlNode sel = doc.DocumentElement.SelectSingleNode("Files");
            if (sel != null)
            {
                foreach (XmlNode node in sel.ChildNodes)
                {
                    Add(node.InnerText);
                }
            }

            XmlNode selected = doc.DocumentElement.SelectSingleNode("SelectedBackupset");
            if (selected != null)
            {
                string srv;
                string db;
                DateTime dt;
                string type;
                string fp;
                // A missing child element gives NullReferenceException and a bad date gives
                // FormatException. Either one ends the load with the files added but no selection
                // applied.
                try
                {
                    srv = selected.SelectSingleNode("Server").InnerText;
                    db = selected.SelectSingleNode("Database").InnerText;
                    dt = DateTime.Parse(selected.SelectSingleNode("Date").InnerText,
                                        CultureInfo.InvariantCulture);
                    type = selected.SelectSingleNode("BackupType").InnerText;
                    fp = selected.SelectSingleNode("FilePath").InnerText;
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (FormatException)
                {
                    return;
                }
                catch (NullReferenceException)
                {
                    return;
                }

                // The key is stored only when the selected file's path is among the items just
                // added; otherwise the selection is dropped silently.
                ScriptBackupFile fi = this[fp] as ScriptBackupFile;
                if (fi != null)
                    fi.SetSelectionKey(srv, db, dt, type);
            }
        }

        #region equality
        /// <summary>
        /// Requires the same count, then each file here must equal some file in the other
        /// collection by ScriptBackupFile.IsEqual, which loads both sides.
        /// </summary>
        internal bool IsEqual(ScriptBackupFileCollection collection)
        {
            if (this.Count != collection.Count)
                return false;

            //compare files
            foreach(ScriptBackupFile srcFile in this)
            {
                bool found = false;
                foreach (ScriptBackupFile trgFile in collection)
                {
                    if (srcFile.IsEqual(trgFile))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                    return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Override that creates each item: it notifies OnAddItem first, then makes the new file
        /// refer back to this collection as its parent.
        /// </summary>
        protected override IBackupFile CreateItem(string filePath)
        {
            if (OnAddItem != null)
                OnAddItem(filePath);
            return new ScriptBackupFile(filePath, this);
        }

        /// <summary>
        /// Forces every file to load while searching, and returns null when no entry anywhere is
        /// selected.
        /// </summary>
        private ScriptBackupsetInfo GetSelectedBackupset()
        {
            foreach (ScriptBackupFile f in this)
            {
                foreach (ScriptBackupsetInfo bi in f.GetBackupsets())
                {
                    if (bi.Selected)
                        return bi;
                }
            }
            return null;
        }
    }
}
