/*
 * Exposes a read-only collection of backup files as a data source.
 */
using SelsaRen.Common.Db;

namespace SelsaRen.Script.CoreProject
{
	interface IBackupDatasource
	{
		BackupFileCollection BackupInfo { get; }
	}
}
