using System;
using System.Collections.Generic;

namespace SelsaRen.Engine
{
    /// <summary>
    /// One backup set as the backup reader describes it.
    /// </summary>
    public interface IBackup
    {
        BackupType Type { get; }
        string ServerName { get; }
        string DatabaseName { get; }
        string BackupName { get; }
        Guid BackupSetGuid { get; }
        DateTime StartDate { get; }

        /// <summary>All backup sets read from the same files as this one.</summary>
        IEnumerable<IBackup> Source { get; }
    }
}
