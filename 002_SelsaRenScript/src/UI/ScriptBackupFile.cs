/*
 * Represents one backup file inside a BackupFileCollection and creates its list of backupset
 * entries lazily on first access, recording an error text when the file is missing. Until that
 * list exists, the selection is described only by a SelectionKey set through SetSelectionKey.
 * After any member that calls EnsureLoaded has run, the selection comes from the Selected flags of
 * the entries instead. CopyTo keeps whichever of these two states the file is in. Equality
 * compares paths and entries without regard to their order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SelsaRen.Common.Db;
using SelsaRen.Script.CoreProject;
using SelsaRen.Engine;
using System.IO;
using System.Collections.ObjectModel;

namespace SelsaRen.Script.UI
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ScriptBackupFile : IBackupFile
    {
        /// <summary>
        /// Owning collection; ScriptBackupsetInfo.GetCorrespondingBackup walks it to find full
        /// backups that pair with a differential one.
        /// </summary>
        private readonly BackupFileCollection m_parent;
        private readonly string m_filePath;
        /// <summary>
        /// Consulted only while m_lst is null. Because SelectionKey is a struct, its strings are
        /// null until SetSelectionKey is called.
        /// </summary>
        private SelectionKey m_selectionKey;
        /// <summary>
        /// Null means not loaded; EnsureLoaded assigns it once and it is never reset afterwards.
        /// </summary>
        private List<IBackupsetInfo> m_lst = null;
        /// <summary>
        /// A null or empty value means valid; only LoadBackupSets sets it, on a missing file or an
        /// EngineException.
        /// </summary>
        private string m_errorStatus;

        public ScriptBackupFile(string filePath, BackupFileCollection p)
        {
            m_filePath = filePath;
            m_parent = p;
        }

        /// <summary>
        /// Before loading, answers from the stored key, which is null if no key was ever set. After
        /// loading, answers from the first selected entry, or empty when no entry is selected.
        /// </summary>
        public string SelectedServerName
        {
            get
            {
                if (this.IsLoaded)
                {
                    foreach (ScriptBackupsetInfo bi in GetBackupsets())
                    {
                        if (bi.Selected)
                            return bi.ServerName;
                    }
                }
                else
                {
                    return m_selectionKey.ServerName;
                }
                return string.Empty;
            }
        }

        public string SelectedDatabaseName
        {
            get
            {
                if (this.IsLoaded)
                {
                    foreach (ScriptBackupsetInfo bi in GetBackupsets())
                    {
                        if (bi.Selected)
                            return bi.DatabaseName;
                    }
                }
                else
                {
                    return m_selectionKey.DatabaseName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the name properties, returns false before loading even when a selection key is
        /// stored, and it does not force a load.
        /// </summary>
        public bool Selected
        {
            get
            {
                if (this.IsLoaded)
                {
                    foreach (ScriptBackupsetInfo bi in GetBackupsets())
                    {
                        if (bi.Selected)
                            return true;
                    }
                }
                return false;
            }
        }

        public string FilePath
        {
            get { return m_filePath; }
        }

        /// <summary>
        /// Reading this triggers loading, so the first read can touch the file system.
        /// </summary>
        public string ErrorStatus
        {
            get
            {
                EnsureLoaded();
                return m_errorStatus;
            }
        }

        public bool IsValid
        {
            get
            {
                EnsureLoaded();
                return string.IsNullOrEmpty(m_errorStatus);
            }
        }

        /// <summary>
        /// Tests state without loading, which lets callers such as SelectedServerName avoid side
        /// effects.
        /// </summary>
        public bool IsLoaded
        {
            get { return (m_lst != null); }
        }

        /// <summary>
        /// A BackupFileCollection that contains this instance
        /// </summary>
        public BackupFileCollection Parent
        {
            get { return m_parent; }
        }

        /// <summary>
        /// Returns the live list, so changes made by a caller affect this file; GetBackupsets
        /// returns a copied array instead.
        /// </summary>
        public List<IBackupsetInfo> BackupsetInfoList
        {
            get
            {
                EnsureLoaded();
                return m_lst;
            }
        }

        public IBackupsetInfo[] GetBackupsets()
        {
            EnsureLoaded();
            return m_lst.ToArray();
        }

        /// <summary>
        /// Copying never triggers loading. An unloaded file copies only its selection key. A loaded
        /// file gets cloned entries whose owner is the new file, plus the same error text.
        /// </summary>
        public IBackupFile CopyTo(BackupFileCollection c)
        {
            ScriptBackupFile bf = new ScriptBackupFile(m_filePath, c);
            if (m_lst == null)
            {
                bf.m_selectionKey = m_selectionKey;
            }
            else
            {
                bf.m_lst = new List<IBackupsetInfo>();
                foreach (ScriptBackupsetInfo bi in m_lst)
                {
                    bf.m_lst.Add((IBackupsetInfo)bi.Clone(bf));
                }
                bf.m_errorStatus = m_errorStatus;
            }
            return bf;
        }

        public void SetSelectionKey(string serverName, string databaseName, DateTime dt, string type)
        {
            this.m_selectionKey = new SelectionKey(serverName, databaseName, dt, type);
        }


        public void SetSelectionKey(string id)
        {
            m_selectionKey = new SelectionKey(id);
        }

        #region equality

        /// <summary>
        /// Reading BackupsetInfoList loads both files. Paths match ignoring case. Each entry here
        /// is then searched for linearly among the other file's entries, so entries in the order
        /// A,B and B,A compare equal.
        /// </summary>
        internal bool IsEqual(ScriptBackupFile backupFile)
        {
            if (BackupsetInfoList.Count != backupFile.BackupsetInfoList.Count)
                return false;

            if (string.Compare(FilePath, backupFile.FilePath, StringComparison.OrdinalIgnoreCase) != 0)
                return false;

            // compare all backupsets
            foreach(ScriptBackupsetInfo srcBackupset in BackupsetInfoList)
            {
                bool found = false;
                foreach (ScriptBackupsetInfo trgBackupset in backupFile.BackupsetInfoList)
                {
                   if (srcBackupset.IsEqual(trgBackupset))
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
        /// The list is assigned before LoadBackupSets runs, so a missing or failing file still
        /// counts as loaded and is not checked again.
        /// </summary>
        private void EnsureLoaded()
        {
            if (m_lst == null)
            {
                m_lst = new List<IBackupsetInfo>();
                LoadBackupSets();
            }
        }

        /// <summary>
        /// Only the existence check and an EngineException set m_errorStatus; other exception types
        /// propagate to whichever member called EnsureLoaded.
        /// </summary>
        private void LoadBackupSets()
        {
            try
            {
                string[] paths = new string[1];
                if (!System.IO.File.Exists(m_filePath))
                {
                    m_errorStatus = string.Format("Specified backup file [{0}] not found", FilePath);
                    return;
                }
                paths[0] = m_filePath;
                new ReadOnlyCollection<string>(paths);
            }
            catch (EngineException ex)
            {
                m_errorStatus = ex.Message;
            }
        }

        /// <summary>
        /// SelectionKey is "object That encapsulates identity of BackupsetInfo object". It
        /// is being used to identity appropriate BackupsetInfo object when loading 'PackageStorage.ProjectOptions.xml'
        /// </summary>
        private struct SelectionKey
        {
            private readonly string m_serverName;
            private readonly string m_databaseName;
            private readonly DateTime m_date;
            private readonly string m_type;

            /// <summary>
            /// Filled only by the id constructor; the tuple constructor leaves m_id empty and
            /// m_isFirst false.
            /// </summary>
            private readonly string m_id;
            private readonly bool m_isFirst;

            /// <summary>
            /// Both constructors set this to true, so it is false only for default(SelectionKey),
            /// and IsIdenticalTo then rejects every entry.
            /// </summary>
            private readonly bool m_isValid;

            /// <summary>
            /// Construct object using (ServerName, DatabaseName, Date, BackupType) tuple
            /// Two BackupsetInfo object are identical if their (ServerName, DatabaseName, Date, BackupType) are identical
            /// </summary>
            public SelectionKey(string s, string d, DateTime date, string type)
            {
                m_serverName = s;
                m_databaseName = d;
                m_date = date;
                m_type = type;
                m_id = string.Empty;
                m_isFirst = false;
                m_isValid = true;
            }


            /// <summary>
            /// Construct object using named ('First') or unique id. 
            /// </summary>
            public SelectionKey(string id)
            {
                m_serverName = string.Empty;
                m_databaseName = string.Empty;
                m_date = DateTime.MinValue;
                m_type = string.Empty;

                m_id = id;
                // m_isFirst is true exactly when id is null or empty.
                if (string.IsNullOrEmpty(id))
                {
                    m_isFirst = true;
                }
                else
                {
                    m_isFirst = false;
                }
                m_isValid = true;
            }

            public bool IsFirst
            {
                get { return m_isFirst; }
            }

            public string Id
            {
                get { return m_id; }
            }

            public string ServerName
            {
                get { return m_serverName; }
            }

            public string DatabaseName
            {
                get { return m_databaseName; }
            }

            /// <summary>
            /// A non-empty id matches a ScriptBackupsetInfo whose Guid text equals it ignoring
            /// case, or whose Name equals it under the current culture; any other entry type fails.
            /// Without an id, all four tuple fields must match, with ordinal case-sensitive strings
            /// and dates equal to the tick. A "first" key therefore reaches the tuple check with
            /// empty strings and DateTime.MinValue.
            /// </summary>
            public bool IsIdenticalTo(IBackupsetInfo bi)
            {
                if (bi == null || !m_isValid) return false;

                if (!string.IsNullOrEmpty(m_id))
                {
                    ScriptBackupsetInfo sbi = bi as ScriptBackupsetInfo;
                    if (sbi != null)
                    {
                        if (string.Equals(m_id, sbi.Id.ToString(), StringComparison.InvariantCultureIgnoreCase))
                            return true;
                        if (string.Equals(m_id, sbi.Name,
                                                       StringComparison.CurrentCulture))
                            return true;
                    }
                    return false;
                }
                if (this.m_databaseName != bi.DatabaseName) return false;
                if (this.m_serverName != bi.ServerName) return false;
                if (this.m_date != bi.Date) return false;
                if (this.m_type != bi.BackupType) return false;

                return true;
            }
        }
    }
}
