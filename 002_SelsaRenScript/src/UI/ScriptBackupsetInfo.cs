/*
 * Describes one backupset within a backup file. It is either taken from an engine IBackup or built
 * from a saved server, database, date and type, with no backup behind it. Status treats full
 * backups as usable, and differential ones as usable only when GetCorrespondingBackup finds a full
 * backup with the same server and database. That search goes through every file of the owning
 * collection, or through backup.Source when there is no owner or parent. Clone copies all values,
 * including the selected flag, under a new owning file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using SelsaRen.Engine;
using SelsaRen.Common.Db;
using EngineBackupType = SelsaRen.Engine.BackupType;

namespace SelsaRen.Script.UI
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class ScriptBackupsetInfo : IBackupsetInfo
    {
        private readonly string filePath;
        private readonly IBackup backup;
        private readonly string serverName;
        private readonly string databaseName;
        private readonly DateTime date;
        private readonly string backupType;
        private readonly Guid id;
        private readonly string name;

        /// <summary>
        /// Owning file; its Parent collection is what GetCorrespondingBackup searches.
        /// </summary>
        private ScriptBackupFile backupFile;

        private bool selected = false;

        /// <summary>
        /// backupType stores the enum member name of backup.Type, for example "DatabaseFull", so
        /// IsEqual compares it as text.
        /// </summary>
        public ScriptBackupsetInfo(ScriptBackupFile backupFile, IBackup backup, string filePath)
            : this(backupFile, filePath)
        {
            this.backup = backup;
            this.serverName = backup.ServerName;
            this.databaseName = backup.DatabaseName;
            this.date = backup.StartDate;
            this.backupType = backup.Type.ToString();
            this.id = backup.BackupSetGuid;
            this.name = backup.BackupName;
        }

        /// <summary>
        /// Entries built this way have no Backup, so Status is Invalid, Name is null and
        /// GetCorrespondingBackup returns null.
        /// </summary>
        public ScriptBackupsetInfo(ScriptBackupFile backupFile, string serverName, string databaseName, DateTime date, string type, string filePath)
            : this(backupFile, filePath)
        {
            this.serverName = serverName;
            this.databaseName = databaseName;
            this.date = date;
            this.backupType = type;

            this.id = Guid.Empty;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        private ScriptBackupsetInfo(ScriptBackupFile backupFile, ScriptBackupsetInfo another)
            : this(backupFile, another.ServerName, another.DatabaseName, another.Date, another.BackupType,
                    another.FilePath)
        {
            // The same IBackup instance is referenced by both entries, and the selection flag is
            // carried over to the copy.
            this.backup = another.backup;
            this.selected = another.Selected;
            id = another.Id;
            this.name = another.Name;
        }

        /// <summary>
        /// Shared first step for every constructor: it sets the owner and path and clears backup,
        /// id and selection before the other constructors fill in the rest.
        /// </summary>
        private ScriptBackupsetInfo(ScriptBackupFile backupFile, string filePath)
        {
            this.backupFile = backupFile;

            this.filePath = filePath;
            this.backup = null;

            this.id = Guid.Empty;
            this.selected = false;
        }

        public Guid Id
        {
            get { return id; }
        }

        public string DatabaseName
        {
            get { return databaseName; }
        }

        public string ServerName
        {
            get { return serverName; }
        }

        public string BackupType
        {
            get { return backupType; }
        }

        public string Name
        {
            get { return name; }
        }

        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>
        /// Full gives Valid. Differential gives Valid when a matching full backup exists, otherwise
        /// Warning. No backup, or any other type such as Log, gives Invalid.
        /// </summary>
        public BackupsetStatus Status
        {
            get
            {
                if (Backup == null)
                    return BackupsetStatus.Invalid;

                switch (Backup.Type)
                {
                    case EngineBackupType.DatabaseFull:
                        return BackupsetStatus.Valid;
                    case EngineBackupType.DatabaseDifferential:
                        if (GetCorrespondingBackup() != null)
                            return BackupsetStatus.Valid;
                        else
                            return BackupsetStatus.Warning;
                    default:
                        return BackupsetStatus.Invalid;
                }
            }
        }

        /// <summary>
        /// Without a backup, the text depends on whether the file exists, checked on disk on every
        /// read. With a backup, only log backups and unmatched differential ones produce text;
        /// every other type gives an empty string.
        /// </summary>
        public string StatusDescription
        {
            get
            {
                if (Backup == null)
                {
                    if (!File.Exists(filePath))
                    {
                        // The string[] binds to the params object[] parameter through array
                        // covariance, so {0} receives filePath.
                        return string.Format(CultureInfo.CurrentCulture, Properties.strings.FileNotFound, new string[1] { filePath });
                    }
                    else
                    {
                        return string.Format(CultureInfo.CurrentCulture, Properties.strings.FormatOfBackupFileIsNotRecognized, new string[1] { filePath });
                    }
                }

                switch (Backup.Type)
                {
                    case EngineBackupType.Log:
                        return "TransactionLog backup set cannot be selected";
                    case EngineBackupType.DatabaseFull:
                        return string.Empty;
                    case EngineBackupType.DatabaseDifferential:
                        if (GetCorrespondingBackup() != null)
                            return string.Empty;
                        else
                            return Properties.strings.BackupsetCannotBeUsed;
                    default:
                        return string.Empty;
                }
            }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public string FilePath
        {
            get { return filePath; }
        }

        public IBackup Backup
        {
            get { return backup; }
        }

        /// <summary>
        /// Returns null unless this entry holds a differential backup. With an owner and parent,
        /// returns the first full backup in collection order whose server and database names match
        /// case-sensitively; each file searched is loaded. Only without an owner or parent is
        /// backup.Source searched instead.
        /// </summary>
        public IBackup GetCorrespondingBackup()
        {
            if (backup != null && EngineBackupType.DatabaseDifferential == backup.Type)
            {
                {
                    if (backupFile != null && backupFile.Parent != null)
                    {
                        foreach (ScriptBackupFile sbf in backupFile.Parent)
                        {
                            foreach (ScriptBackupsetInfo sbi in sbf.GetBackupsets())
                            {
                                // we skip compare this with 'this' because it may be database differential
                                if (sbi != this
                                    && sbi.Backup != null
                                    && sbi.Backup.Type == EngineBackupType.DatabaseFull
                                    && sbi.Backup.ServerName == backup.ServerName
                                    && sbi.Backup.DatabaseName == backup.DatabaseName
                                )
                                {
                                    return sbi.Backup;
                                }
                            }
                        }
                    }
                    else
                    {
                        // this block is used when copy constructor is called - so that .Source doesn't fail for cloned IBackup
                        foreach (IBackup i in backup.Source)
                        {
                            if (i != backup
                                && i.Type == EngineBackupType.DatabaseFull
                                && i.ServerName == backup.ServerName
                                 && i.DatabaseName == backup.DatabaseName
                            )
                            {
                                return i;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Used by ScriptBackupFile.CopyTo so the cloned entry reports the new file as its owner.
        /// </summary>
        public ScriptBackupsetInfo Clone(ScriptBackupFile backupFile)
        {
            return new ScriptBackupsetInfo(backupFile, this);
        }

        #region equality

        /// <summary>
        /// Type, database and server ignore case, the date must match to the tick, and the
        /// selection flags must agree; Id, Name, FilePath and Backup are not compared. For example,
        /// entries differing only by "SRV" versus "srv" are equal.
        /// </summary>
        internal bool IsEqual(ScriptBackupsetInfo backupsetInfo)
        {
            if (string.Compare(backupsetInfo.BackupType, BackupType, StringComparison.OrdinalIgnoreCase) != 0)
                return false;

            if (string.Compare(backupsetInfo.DatabaseName, DatabaseName, StringComparison.OrdinalIgnoreCase) != 0)
                return false;

            if (string.Compare(backupsetInfo.ServerName, ServerName, StringComparison.OrdinalIgnoreCase) != 0)
                return false;

            if (backupsetInfo.Date != Date)
                return false;

            if (backupsetInfo.Selected != Selected)
                return false;

            return true;
        }

        #endregion

    }
}
