/*
 * One backup file: its path, validity and error text, owning collection, its backup sets, and
 * copying into another collection.
 */
using SelsaRen.Common.DB;
using System.Data.SqlTypes;
using System.Data.SqlClient;


namespace SelsaRen.Common.Db
{
	public interface IBackupFile
	{
		IBackupsetInfo[] GetBackupsets();

		string FilePath { get; }
		BackupFileCollection Parent { get;  }
		string ErrorStatus { get; }
		bool IsValid { get; }
		IBackupFile CopyTo(BackupFileCollection c);
	}
}
