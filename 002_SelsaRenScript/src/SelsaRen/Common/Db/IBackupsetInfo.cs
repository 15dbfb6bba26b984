/*
 * Read-only facts about one backup set, database, server, file, type, date and status with
 * description, plus a settable Selected flag.
 */
using System;
using SelsaRen.Common.DB;
using System.Data.SqlTypes;
using System.Data.SqlClient;


namespace SelsaRen.Common.Db
{
	public interface IBackupsetInfo
	{
		bool Selected
		{ get; set; }
		string DatabaseName
		{ get; }
		string ServerName
		{ get; }
		string FilePath
		{ get; }
		string BackupType
		{ get; }
		DateTime Date
		{ get; }
		BackupsetStatus Status
		{ get; }
		string StatusDescription
		{ get; }
	}
}
