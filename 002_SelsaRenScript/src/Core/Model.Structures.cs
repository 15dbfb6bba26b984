/*
 * Reads a database's files, filegroups, options and extended properties into a DBInfo, and decides
 * from the checked rows whether dependency parsing is needed. It also plans and builds output file
 * names and writes the structure script for a database into a single file. LoadDbInfo opens
 * m_database for the database named by dbi and runs several independent queries, each in its own
 * try block so one failure does not stop the rest, then closes the connection in a finally block.
 * ProcessStructures writes to the file in this order: preprocessing and header on the first call,
 * then create-database or filegroup statements, the USE statement, extended properties and
 * objects. CheckDuplicatedFileNames keeps its state in m_dicFileNames, so names it returns stay
 * unique across calls for as long as that dictionary lives.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Core.NonAscii;
using SelsaRen.Script.Core.Scripting;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;
using SelsaRen.Script;
using SelsaRen.Script.Misc;
using SelsaRen.Script.Core.DataTransfer;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Core
{
	internal partial class Model
	{
		/// <summary>
		/// Load db info (dynamic info)
		/// </summary>
		/// <param name="dbi">Target db info object</param>
		private void LoadDbInfo(DBInfo dbi)
		{
			// Lists the database files from sysfiles; sizes there are counted in 8 KB pages, hence
			// the "* 8" to get KB, and status bit 0x100000 marks growth given as a percent. Column
			// 7 returns the raw page count, which is summed below.
			string colCountSql = @"select name, fileid, filename, 
	filegroup = filegroup_name(groupid), 
	'size' = convert(nvarchar(15), size * 8) + N' KB',
	'maxsize' = (case maxsize when -1 then N'Unlimited' when 268435456 then N'2 TB'
	else
	convert(nvarchar(15), maxsize * 8) + N' KB' end),
	'growth' = (case status & 0x100000 when 0x100000 then
	convert(nvarchar(3), growth) + N'%'
	else
	convert(nvarchar(15), growth * 8) + N' KB' end), size AS nativesize
	from sysfiles
	order by fileid";

			// Returns one row of 21 DATABASEPROPERTYEX columns, with {0} filled by
			// dbi.EscapedName; the column order must match the ordinals 0 to 20 read in the params
			// loop below.
			string sqlPrm = "SELECT DATABASEPROPERTYEX('{0}', 'Collation'), \r\nDATABASEPROPERTYEX('{0}', 'Recovery'), \r\nDATABASEPROPERTYEX('{0}', 'IsAutoClose'), \r\nDATABASEPROPERTYEX('{0}', 'IsAutoCreateStatistics'), \r\nDATABASEPROPERTYEX('{0}', 'IsAutoShrink'), \r\nDATABASEPROPERTYEX('{0}', 'IsAutoUpdateStatistics'), \r\nDATABASEPROPERTYEX('{0}', 'IsCloseCursorsOnCommitEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsLocalCursorsDefault'), \r\nDATABASEPROPERTYEX('{0}', 'IsAnsiNullDefault'),\r\nDATABASEPROPERTYEX('{0}', 'IsAnsiNullsEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsAnsiPaddingEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsAnsiWarningsEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsArithmeticAbortEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsNullConcat'), \r\nDATABASEPROPERTYEX('{0}', 'IsNumericRoundAbortEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsQuotedIdentifiersEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsRecursiveTriggersEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'IsTornPageDetectionEnabled'), \r\nDATABASEPROPERTYEX('{0}', 'Updateability'), \r\nDATABASEPROPERTYEX('{0}', 'UserAccess'), \r\nDATABASEPROPERTYEX('{0}', 'IsFulltextEnabled')";

			// Used only when m_isServer2005 is set, to read page_verify_option for DBInfo2005
			// objects.
			string groupSqlSrv2005 = @"SELECT [name], [page_verify_option] 
			FROM sys.databases WHERE [name]='{0}'";

			// Used when Is2005 is false; it returns only the filegroup name, so the type column is
			// never read on that path.
			string groupSql = "SELECT groupname FROM sysfilegroups";

			string filestreamSql = "SELECT name, type FROM sys.filegroups";

			// With every argument left at its default, the function lists the extended properties
			// set on the database itself.
			string exPropSql = @"SELECT name, value 
	FROM ::fn_listextendedproperty(default, default, default, default, default, default, default)";

			// Set from the first database file whose directory can be read, and used as the folder
			// for placeholder files of empty filegroups.
			string filePath = string.Empty;

			try
			{
				// The database name must be set before Connect so that the connection and every
				// query below target dbi.
				m_database.DatabaseInfo.DatabaseName = dbi.Name;
				m_database.Connect();

				try
				{
					// A failure here leaves IsSqlAzure as it was.
					dbi.IsSqlAzure = m_database.IsSQLAzure;
				}
				catch (Exception)
				{ }

				try
				{
					// ThreadAbortException is rethrown throughout so that a thread abort is not
					// swallowed; any other failure leaves CollationInfo unchanged.
					dbi.CollationInfo = SelsaRen.Common.Db.SqlCommon.GetCollationInfo(m_database.Connection);
				}
				catch (ThreadAbortException)
				{ throw; }
				catch { }

				int pages = 0;
				//Load column list data
				try
				{
					pages = 0;

					using(SqlDataReader dr = m_database.ExecuteReader(colCountSql))
					{
						// Cleared first so that loading the same DBInfo again does not duplicate
						// its file entries.
						dbi.FileInfos.Clear();
						while (dr.Read())
						{
							DBInfo.FileInfo dii = new DBInfo.FileInfo();
							dii.Name = dr.GetString(0).Trim();
							dii.FileName = dr.GetString(2).Trim();
							if(!StrUtilsEx.HasLength(filePath))
							{
								try
								{
									filePath = System.IO.Path.GetDirectoryName(dii.FileName);
								} 
								catch (Exception)
								{}
							}
							// A NULL filegroup marks a log file; log files are left out of the
							// page total.
							if(dr.IsDBNull(3))
								dii.IsLog = true;
							else
								dii.Filegroup = dr.GetString(3).Trim();
							dii.Size = dr.GetString(4).Trim();
							dii.Maxsize = dr.GetString(5).Trim();
							dii.Growth = dr.GetString(6).Trim();
							// Adds up the pages of every data file across all filegroups, not only
							// those in PRIMARY.
							if(!dii.IsLog)
								pages += dr.GetInt32(7);
							dbi.FileInfos.Add(dii);
						}
					}
					// Replaces the Size of the first PRIMARY file with the total size of all data
					// files, scaled by unit. For example, 1536 pages give d = 12288 KB; that is
					// over 1024, so the size becomes "12 MB". Because of the break, no other
					// PRIMARY file is changed.
					foreach(DBInfo.FileInfo  dii in dbi.FileInfos)
						if(pages != 0 && dii.Filegroup == "PRIMARY")
						{
							string format = "{0} {1}";
							double d = pages * 8;
							dii.Size = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
								format, d, "KB");
							if(d > 1024)
								dii.Size = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
									format, d / 1024, "MB");
							if(d > 1048576)
								dii.Size = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
									format, d / 1048576, "GB");
							break;
						}
				}
				catch(ThreadAbortException)
				{ throw; }
				catch{}

				//Add missing filegroups
				try
				{
					// Adds a placeholder entry for each non-PRIMARY filegroup that has no file
					// yet. For example, a filegroup "Archive" gets the name "ArchiveGr", the file
					// "<filePath>\ArchiveGr.ndf", a size of 1 MB, no size limit and 10% growth.
					using(SqlDataReader drGr = m_database.ExecuteReader((Is2005) 
						? filestreamSql
						: groupSql))
					{
						while(drGr.Read())
						{
							bool found = false;
							string fgName = drGr.GetString(0).Trim();
							if (StrUtilsEx.AreEqual("PRIMARY", fgName))
								continue;
							// Only the earlier entries with a non-PRIMARY filegroup of the same
							// name count as a match.
							foreach(DBInfo.FileInfo  dii in dbi.FileInfos)
								if (StrUtilsEx.HasLength(dii.Filegroup)
									&& !StrUtilsEx.AreEqual("PRIMARY", dii.Filegroup)
									&& StrUtilsEx.AreEqual(dii.Filegroup, fgName))
									found = true;
							if(!found)
							{
								DBInfo.FileInfo dii = new DBInfo.FileInfo();
								dii.Filegroup = fgName;
								dii.Name = fgName + "Gr";
								dii.FileName = filePath + "\\" + dii.Name + ".ndf";
								dii.Size = "1 MB";
								dii.Maxsize = "Unlimited";
								dii.Growth = "10%";
								if(this.Is2005)
									try
									{
										// A type of "FD" marks a filestream filegroup; if reading
										// the column fails, IsFilestream is not set.
										dii.IsFilestream = drGr.GetString(1).Trim().ToUpper() 
											== "FD";
									} 
									catch {}
								dbi.FileInfos.Add(dii);
							}
						}
					}
				}
				catch(ThreadAbortException)
				{ throw; }
				catch{}

				// Only DBInfo2005 objects are updated; byte values 0, 1 and 2 map to None,
				// TornPageDetection and Checksum, and any other value leaves PageVerify unchanged.
				if(m_isServer2005)
				try
				{
					string sql = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
						groupSqlSrv2005, dbi.EscapedName);
					using(SqlDataReader dr = m_database.ExecuteReader(sql))
					{
						while(dr.Read())
						{
							if(dbi is DBInfo2005)
							{
								int pv = dr.GetByte(1);
								switch(pv)
								{
									case 0:
										((DBInfo2005)dbi).PageVerify = PageVerify2005.None;
										break;
									case 1:
										((DBInfo2005)dbi).PageVerify = PageVerify2005.TornPageDetection;
										break;
									case 2:
										((DBInfo2005)dbi).PageVerify = PageVerify2005.Checksum;
										break;
								}
							}
						}
					}
				}
				catch(ThreadAbortException)
				{ throw; }
				catch{}

				//Load params
				try
				{
					string sql = string.Format(System.Globalization.CultureInfo.CurrentCulture,
						sqlPrm, dbi.EscapedName);
					using(SqlDataReader dr = m_database.ExecuteReader(sql))
					{
						while(dr.Read())
						{
							// A NULL column leaves its property untouched; integer flags count as
							// true only when equal to 1.
							if(!dr.IsDBNull(0))
								dbi.Collate = dr.GetString(0);
							if(!dr.IsDBNull(1))
								dbi.Recovery = dr.GetString(1);
							if(!dr.IsDBNull(2))
								dbi.AutoClose = dr.GetInt32(2) == 1;
							if(!dr.IsDBNull(3))
								dbi.AutoCreateStat = dr.GetInt32(3) == 1;
							if(!dr.IsDBNull(4))
								dbi.AutoShrink = dr.GetInt32(4) == 1;
							if(!dr.IsDBNull(5))
								dbi.AutoUpdateStat = dr.GetInt32(5) == 1;
							if(!dr.IsDBNull(6))
								dbi.CloseCursor = dr.GetInt32(6) == 1;
							// A value of 1 means cursors default to Local; any other value means
							// Global.
							if(!dr.IsDBNull(7))
								dbi.DefCursor = dr.GetInt32(7) == 1
									? DefCursor.Local : DefCursor.Global;
							if(!dr.IsDBNull(8))
								dbi.AnsiNullDef = dr.GetInt32(8) == 1;
							if(!dr.IsDBNull(9))
								dbi.AnsiNulls = dr.GetInt32(9) == 1;
							if(!dr.IsDBNull(10))
								dbi.AnsiPadding = dr.GetInt32(10) == 1;
							if(!dr.IsDBNull(11))
								dbi.AnsiWarning = dr.GetInt32(11) == 1;
							if(!dr.IsDBNull(12))
								dbi.ArithAbort = dr.GetInt32(12) == 1;
							if(!dr.IsDBNull(13))
								dbi.ConcatenateNulls = dr.GetInt32(13) == 1;
							if(!dr.IsDBNull(14))
								dbi.NumRoundAbort = dr.GetInt32(14) == 1;
							if(!dr.IsDBNull(15))
								dbi.QuotedIdent = dr.GetInt32(15) == 1;
							if(!dr.IsDBNull(16))
								dbi.RecursTriggers = dr.GetInt32(16) == 1;
							// Torn page detection is stored only on DBInfo2000 objects, as Select
							// or None.
							if(!dr.IsDBNull(17))
								if(dbi is DBInfo2000)
									((DBInfo2000)dbi).PageVerify = dr.GetInt32(17) == 1
										? PageVerify.Select : PageVerify.None;
							// Any value other than "READ_ONLY" makes the database writable.
							if(!dr.IsDBNull(18))
								dbi.DbReadOnly = dr.GetString(18) == "READ_ONLY";
							if(!dr.IsDBNull(19))
							{
								// An unrecognized UserAccess value leaves RestrAccess unchanged.
								string ra = dr.GetString(19);
								if(ra == "SINGLE_USER")
									dbi.RestrAccess = RestrictAccess.Single;
								else if(ra == "RESTRICTED_USER")
									dbi.RestrAccess = RestrictAccess.Restricted;
								else if(ra == "MULTI_USER")
									dbi.RestrAccess = RestrictAccess.Multiple;
							}
							if(!dr.IsDBNull(20))
								dbi.IsFulltext = dr.GetInt32(20) == 1;
						}
					}
				}
				catch(ThreadAbortException)
				{ throw; }
				catch{}

				//Load extended properties
				try
				{
					// Values are kept as raw objects from GetValue; names are trimmed.
					dbi.ExProperties.Clear();
					using(SqlDataReader dr = m_database.ExecuteReader(exPropSql))
					{
						while(dr.Read())
							dbi.ExProperties.Add(dr.GetString(0).Trim(), dr.GetValue(1));
					}
				}
				catch(ThreadAbortException)
				{ throw; }
				catch{}
			}
			catch(ThreadAbortException)
			{ throw; }
			catch {}
			finally
			{
				// Runs even when a thread abort is rethrown, so the connection is not left open.
				m_database.CloseConnection();
			}
		}

		/// <summary>
		/// Returns true when dependent objects are requested in the StructureOnly or Both mode.
		/// Otherwise, Granularity turns parsing off. It also returns false when at most one
		/// structure object is selected in Both or StructureOnly mode, or when every selected row
		/// is of a single class. IsOneObject also returns true when nothing is selected.
		/// </summary>
		private bool CheckParserEnable(DBInfo dbi)
		{
			if(Options.IncludeDependent)
				if(Options.Mode == Mode.StructureOnly || Options.Mode == Mode.Both)
					return true;
			if(Options.Granularity)
				return false;
			if(IsOneObject(dbi, true) && Options.Mode == Mode.Both)
				return false;
			if(CheckOneOnly(dbi))
				return false;
			if(Options.Mode == Mode.StructureOnly)
				if(IsOneObject(dbi, true))
					return false;
			return true;
		}

		/// <summary>
		/// Checks each object class in turn and returns true on the first class that covers the
		/// whole selection. Constraint, index, trigger, assembly and user table type classes are
		/// tried only when DBVersion is above 80, and certificates and symmetric keys only when it
		/// is 110 or more. When no row is selected, the first check already returns true.
		/// </summary>
		private bool CheckOneOnly(DBInfo dbi)
		{
			if(IsOneTypeOnly(dbi, SqlObjClass.STORAGE)) return true;
			if(IsOneTypeOnly(dbi, SqlObjClass.VIEW)) return true;
			if(IsOneTypeOnly(dbi, SqlObjClass.TABLE)) return true;
			if(IsOneTypeOnly(dbi, SqlObjClass.STORED_PROCEDURE)) return true;
			if(IsOneTypeOnly(dbi, SqlObjClass.EXTENDED_STORED_PROCEDURE)) return true;
			if(IsOneTypeOnly(dbi, SqlObjClass.SYNONYM)) return true;
			if(IsOneTypeOnly(dbi, SqlObjClass.FUNCTION)) return true;
			if(m_database.DBVersion > 80)
			{
				if(IsOneTypeOnly(dbi, SqlObjClass.CHECK_CONSTRAINT)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.DEFAULT_CONSTRAINT)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.FOREIGN_KEY_CONSTRAINT)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.PRIMARY_KEY_CONSTRAINT)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.UNIQUE_CONSTRAINT)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.INDEX)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.TRIGGER)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.ASSEMBLY)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.ASSEMBLY_FUNCTION)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.ASSEMBLY_PROCEDURE)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.ASSEMBLY_TRIGGER)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.ASSEMBLY_AGGREGATE)) return true;
				if(IsOneTypeOnly(dbi, SqlObjClass.USER_TABLE_TYPE)) return true;
				if(m_database.DBVersion >= 110)
				{
					if(IsOneTypeOnly(dbi, SqlObjClass.CERTIFICATE)) return true;
					if(IsOneTypeOnly(dbi, SqlObjClass.SYMMETRIC_KEY)) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A row counts as selected when Checked XOR TreatObjsScr is true and it is not Matched.
		/// With TreatObjsScr set, the unchecked rows are the selected ones. The first selected row
		/// of another class makes the result false.
		/// </summary>
		private bool IsOneTypeOnly(DBInfo dbi, SqlObjClass type)
		{
			foreach(BaseRow sr in dbi.StructureRows.Values)
				if(sr.Type != type && (sr.Checked ^ Options.TreatObjsScr) && !sr.Matched)
					return false;
			return true;
		}
		/// <summary>
		/// Counts the selected rows among structure rows (isStr) or data rows, and stops as soon as
		/// a second one is found.
		/// </summary>
		private bool IsOneObject(DBInfo dbi, bool isStr)
		{
			int cnt = 0;
			foreach(BaseRow obj in isStr ? dbi.StructureRows.Values : dbi.DataRows.Values)
			{
				if(obj.Checked ^ Options.TreatObjsScr && !obj.Matched)
					cnt++;
				if(cnt > 1)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Collects every output path a run would produce into files, which is used as a set keyed
		/// by path. GenerateFileName is called with createDir false, so no directory is created
		/// here.
		/// </summary>
		private void FillFileNamesList(string targetDirectory, SortedList<string, string> files, 
			ICollection objects, DBInfo dbi)
		{
			foreach(BaseRow row in objects)
			{
				string fileName = GenerateFileName(targetDirectory, dbi, row, false);
				if(!files.ContainsKey(fileName))
					files.Add(fileName, fileName);
			}
			if(Options.PreScriptMode != ScriptProcessing.None)
			{
				// For example, with target "C:\out" and plain ASCII output, this gives
				// "C:\out\preprocessing.sql.sql"; any other output type gives
				// "C:\out\preprocessing.sql.vbs".
				string fileName = String.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					"{0}\\{1}.{2}", 
					targetDirectory, 
					"preprocessing.sql",
					(Options.OutputType == OutputType.ASCIIPlain)
						? "sql"
						: "vbs");
				if(!files.ContainsKey(fileName))
					files.Add(fileName, fileName);
			}
			if(Options.PostScriptMode != ScriptProcessing.None)
			{
				string fileName = String.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					"{0}\\{1}.{2}", 
					targetDirectory, 
					"postprocessing.sql",
					(Options.OutputType == OutputType.ASCIIPlain)
						? "sql"
						: "vbs");
				if(!files.ContainsKey(fileName))
					files.Add(fileName, fileName);
			}
			if(Options.IsScriptCreateDb || Options.IsScriptFilegroups)
			{
				// The create-database or filegroup script is named after the server and the
				// database, passed through EncodeFileName, e.g. "Srv_Db.sql" before encoding.
				string tmpFileName = String.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					"{0}_{1}.{2}",
					m_project.Database.DatabaseInfo.ServerName,
					dbi.Name,
					(Options.OutputType == OutputType.ASCIIPlain) ? "sql" : "vbs");
				string fileName = String.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					"{0}\\{1}", 
					targetDirectory, 
					StrUtils.EncodeFileName(tmpFileName));
				if(!files.ContainsKey(fileName))
					files.Add(fileName, fileName); 
			}
		}
		/// <summary>
		/// Write structures to file
		/// </summary>
		/// <param name="dbi">Target db info object</param>
		/// <param name="isFirst">if set to <c>true</c> [is first].</param>
		private void ProcessStructures(DBInfo dbi, bool isFirst)
		{
			// Holds the checked structure objects in sorted order; WriteObjectsWithTransactions
			// writes them in that order.
			ArrayList structIds = GetSortedCheckedObjects(dbi.StructureRows.Values);

			if(Options.OutputType == OutputType.CSharp 
				|| Options.OutputType == OutputType.NETExecutable)
			{
				string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
					strings.ProgressGenScriptPackage2, dbi.Name);
				this.SetCliMessage(mess);
			}
			else
			{
				string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
					strings.ProgressGenScript2, dbi.Name);
				this.SetCliMessage(mess);
			}

			string oldName = dbi.Name;

			//Check if db name is altered
			dbi.Name = CheckIfNameIsAltered(dbi.Name);

			string fileName = GetFilePathForSingleFile(dbi.Name);
			// The append flag is !isFirst, so the first call overwrites the file and later calls
			// add to it.
			using(TextWriter writer = new StreamWriter(fileName, !isFirst, Options.FilesEncoding))
			{
				if(isFirst)
				{
					PreprocessingScript(writer, dbi);
					// The preprocessing script and the file header are written once, on the first
					// call only.
					writer.Write(ScriptLevelForSingle(true, dbi, true));
				}
				// Create-database output also covers filegroups according to IsScriptFilegroups;
				// filegroups alone are written only when the database has any.
				if(Options.IsScriptCreateDb)
				{
					dbi.WriteCreateDatabase(writer, Options.IsScriptFilegroups, Options);

					string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
						"Creating database script for {0}", dbi.Name);
					this.SetCliMessage(mess);
				}
				else if(Options.IsScriptFilegroups)
				{
					if(dbi.IsFileGroups)
					{
						dbi.WriteFilegroups(writer,
							Options.OutputType == OutputType.CSharp 
							|| Options.OutputType == OutputType.NETExecutable);

						string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
							"Creating filegroup script for {0}", dbi.Name);
						this.SetCliMessage(mess);
					}
				}
				// The USE statement must come before the extended properties and objects so that
				// they apply to the right database.
				WriteUseDatabaseStatement(writer, dbi, false);
				dbi.WriteExtendedProperties(writer, Options);
				WriteObjectsWithTransactions(writer, dbi, structIds);

				// Only the first call records the file in m_generatedFiles, so appended calls do
				// not add duplicate entries.
				if(isFirst)
				{
					SeparateResult item = new SeparateResult(dbi);
					item.Result = fileName;
					m_generatedFiles.Add(item);
				}
			}
			dbi.Name = oldName;
		}

		/// <summary>
		/// Checks if name is altered
		/// </summary>
		/// <param name="name">String to check</param>
		/// <returns>The altered name if one is set; otherwise the given name</returns>
		public string CheckIfNameIsAltered(string name)
		{
			// Looks the name up in the static mapper and returns AlterName only when Alter is true
			// and AlterName is not empty. Any exception from the lookup, such as a name with no
			// entry, leaves the original name.
			if (UI.Controls.Script.AxAlterDatabaseName.AlterDbNameMapper.Count > 0)
			{
				string altName = name;
				try
				{
					altName =
						(
						(UI.Controls.Script.AxAlterDatabaseName.AlterDbNameMapper[name].Alter == true)
					&& (UI.Controls.Script.AxAlterDatabaseName.AlterDbNameMapper[name].AlterName != string.Empty))
						? UI.Controls.Script.AxAlterDatabaseName.AlterDbNameMapper[name].AlterName : name;
				}
				catch { }
				return altName;
			}
			else
			{
				return name;
			}
		}

		/// <summary>
		/// Write postprocessing script
		/// </summary>
		/// <param name="sw">Target writer</param>
		/// <param name="dbi">Target db info object</param>
		private void PostprocessingScript(TextWriter sw, DBInfo dbi)
		{
			// Embedded text is written after a blank line, while External copies the whole file.
			// Any exception, such as a missing file, is swallowed, so the output may have no
			// postprocessing script or only part of one.
			try
			{
				switch(Options.PostScriptMode)
				{
					case ScriptProcessing.Embeded:
						if(dbi == null)
							SetCliMessage("Creating postprocessing script");
						else
						{
							string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
								"Creating postprocessing script for {0}", dbi.Name);
							this.SetCliMessage(mess);
						}
						sw.WriteLine();
						sw.Write(Options.PostScriptEmbeded);
						break;
					case ScriptProcessing.External:
						if(dbi == null)
							SetCliMessage("Creating postprocessing script");
						else
						{
							string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
								"Creating postprocessing script for {0}", dbi.Name);
							this.SetCliMessage(mess);
						}
						sw.WriteLine();
						using(StreamReader sr = new StreamReader(Options.PostScriptFile))
						{
							sw.Write(sr.ReadToEnd());
						}
						break;
					case ScriptProcessing.None:
					default:
						break;
				}
			}
			catch (Exception) { }
		}
		/// <summary>
		/// Write preprocessing script
		/// </summary>
		/// <param name="sw">Target writer</param>
		/// <param name="dbi">Target db info object</param>
		private void PreprocessingScript(TextWriter sw, DBInfo dbi)
		{
			try
			{
				// Mirrors PostprocessingScript, but writes the text first and the line break after
				// it.
				switch(Options.PreScriptMode)
				{
					case ScriptProcessing.Embeded:
						if(dbi == null)
							SetCliMessage("Creating preprocessing script");
						else
						{
							string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
								"Creating preprocessing script for {0}", dbi.Name);
							this.SetCliMessage(mess);
						}
						sw.Write(Options.PreScriptEmbeded);
						sw.WriteLine();
						break;
					case ScriptProcessing.External:
						if(dbi == null)
							SetCliMessage("Creating preprocessing script");
						else
						{
							string mess = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
								"Creating preprocessing script for {0}", dbi.Name);
							this.SetCliMessage(mess);
						}
						using(StreamReader sr = new StreamReader(Options.PreScriptFile))
						{
							sw.Write(sr.ReadToEnd());
						}
						sw.WriteLine();
						break;
					case ScriptProcessing.None:
					default:
						break;
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Returns the trimmed name, or a numbered variant when it was already handed out.
		/// m_dicFileNames maps each base name to the last suffix used. Example: "a.sql" is stored
		/// with 0 and returned. Next time the index becomes 1, "a(1).sql" is free, so "a.sql" is
		/// set to 1, "a(1).sql" is added with 0 and returned; a third call starts at 2.
		/// </summary>
		private string CheckDuplicatedFileNames(string fileName)
		{
			fileName = fileName.Trim();
			int index;
			if (m_dicFileNames.TryGetValue(fileName, out index))
			{
				++index;
				int dotPosition = fileName.LastIndexOf(".");
				string leftFilename, rightFilename;
				// A dot at position 0, as in ".sql", is not treated as an extension, so that name
				// becomes ".sql(1)".
				if (dotPosition > 0)
				{
					leftFilename = fileName.Substring(0, dotPosition);
					rightFilename = fileName.Substring(dotPosition);
				}
				else
				{
					leftFilename = fileName;
					rightFilename = string.Empty;
				}
				for (int i = index; i < Int32.MaxValue; i++)
				{
					string newFileNameWithIndex = String.Format(
						System.Globalization.CultureInfo.CurrentCulture,
						"{0}({1}){2}",
						leftFilename,
						i,
						rightFilename);

					if (!m_dicFileNames.ContainsKey(newFileNameWithIndex))
					{
						m_dicFileNames[fileName] = i;
						m_dicFileNames.Add(newFileNameWithIndex, 0);
						return newFileNameWithIndex;
					}
				}
			}
			else
			{
				m_dicFileNames.Add(fileName, 0);
			}

			return fileName;
		}

		private string GetTargetDirectory(DBInfo dbi, bool createDbDirectory)
		{
			// The per-database subfolder uses the encoded database name, and gets a trailing
			// backslash when OutputDirectory has one, so both forms look alike to callers.
			if (createDbDirectory)
			{
				string path = Path.Combine(Options.OutputDirectory, 
					StrUtils.EncodeFileName(dbi.Name).Trim());

				if(Options.OutputDirectory.EndsWith("\\") && !path.EndsWith("\\"))
					path = path + "\\";

				return path;
			}
			else
				return Options.OutputDirectory;
		}

		private string GenerateFileName(string targetDirectory, DBInfo dbi, BaseRow obj, 
			bool createDir)
		{
			// Synonyms use the file name format of tables.
			SqlObjClass adjustedType = (obj.Type == SqlObjClass.SYNONYM)
					? SqlObjClass.TABLE
					: obj.Type;
			DbTypeToFileNameMapItem typeFormat = 
				Options.MapDbTypeToFileName[adjustedType];

			string fileName;
			// With no format mapped, the name is "<db>_<owner>_<name>_<type>" passed through
			// EncodeFileName, plus ".sql".
			if (typeFormat == null)
			{
				fileName = String.Format(
					System.Globalization.CultureInfo.CurrentCulture, 
					"{0}_{1}_{2}_{3}", 
					dbi.Name, obj.Owner, obj.Name, obj.ObjectTypeName);
				
				fileName = StrUtils.EncodeFileName(fileName.Trim());
				fileName += ".sql";
			}
			else
			{
				// This changes the shared map item in Options, so the " [Data]" suffix stays until
				// a later call takes it off. The loop below removes every occurrence.
				if (m_isProcessingData && ScriptProject.Instance.Options.IsWriteToScc)
				{
					if (!typeFormat.FileName.Contains(" [Data]"))
					{
						string fn = typeFormat.FileName + " [Data]";
						typeFormat.FileName = fn;
					}
				}
				else
				{
					while (typeFormat.FileName.Contains(" [Data]"))
					{
						string fn = typeFormat.FileName.Replace(" [Data]", string.Empty);
						typeFormat.FileName = fn;
					}
				}

				string owner;
				// Only schema-scoped types get an owner part; objects that expose SchemaName use
				// it instead of Owner.
				if (DbTypeToFileNameMap.IsSchemaScoped(obj.Type))
				{
					ISql2005SchemaScopedObject objsch = obj as ISql2005SchemaScopedObject;
					if (objsch == null)
						owner = obj.Owner;
					else
						owner = objsch.SchemaName;
				}
				else
					owner = String.Empty;
				fileName = typeFormat.BuildFileName(
					m_project.Database.DatabaseInfo.ServerName, 
					dbi.Name, 
					owner, 
					obj.Name);
			}

			string path = Path.Combine(targetDirectory, fileName);
			string dir = Path.GetDirectoryName(path);
			// When createDir is true, the parent directory of the path is created if it does not
			// exist yet.
			if (createDir)
			{
				if (!Directory.Exists(dir))
					Directory.CreateDirectory(dir);
			}

			return path;
		}
	}
}
