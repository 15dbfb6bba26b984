/*
 * Writes SQL scripts for one database's schema objects and table data, either as one file per
 * object or as one combined data file. ProcessStructuresSeparate can first write a settings file
 * and a create-database or filegroup script, then writes each checked structure row through
 * ScriptObject. ProcessData and ProcessDataSeparate put the generated inserts inside session SET
 * statements, a transaction and constraint disable/enable blocks, with optional DELETE statements
 * before them. Each file written is recorded as a SeparateResult in m_generatedFiles. Each entry
 * point sets the shared m_isProcessingData flag, and ScriptObject changes the format-provider
 * options for a while and then sets them back.
 */
using SelsaRen.Common.Db;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Shared;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CommandType = System.Data.CommandType;
namespace SelsaRen.Script.CoreProject
{
	internal partial class ScriptCore
	{
		/// <summary>
		/// Writes one file per checked structure row under the target directory. The loop tests
		/// row.Checked again for each row before writing it.
		/// </summary>
		private void ProcessStructuresSeparate(DBInfo dbi, bool createDbDirectory)
		{
			// The flag is false on the structure path; both data paths set it to true.
			m_isProcessingData = false;
			ICollection coll = GetSortedCheckedObjects(dbi.StructureRows.Values);
			string rootPath = GetTargetDirectory(dbi, createDbDirectory);
			// CLI:
			if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
				SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScriptPackage2, dbi.Name));
			else
				SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScript2, dbi.Name));

			if (Options.CreateDatabaseSettingsFile)
			{
				// The settings file is recorded like any other output so it appears in the
				// generated-file list.
				string dbSettingsFile = DatabaseSettingsInfo.Save(rootPath, dbi.Collate, dbi.Scripting.FormatProvider.Options.ScriptCompatibility);
				SeparateResult sr = new SeparateResult(dbi, true);
				sr.FileName = dbSettingsFile;
				m_generatedFiles.Add(sr);
			}
            // When the create-database option is set, the filegroup-only script in the else branch
            // is not written. The filegroup option is passed into WriteCreateDatabase instead.
            if (Options.IsScriptCreateDb)
            {
                // The folder name is joined to rootPath by concatenation, so rootPath must already
                // end with a separator.
                string dir = rootPath + "CustomScripts" + "\\";

                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // The file name comes from the project's server name and this database's name. The
                // writer is opened with append false, so any earlier file at this path is
                // overwritten.
                string pathdb = Path.Combine(dir, BuildFileNameForDb(m_project.Database.DatabaseInfo.ServerName, dbi.Name));
                using (StreamWriter dbWriter = new StreamWriter(pathdb, false, Options.FilesEncoding))
                {
                    string progressMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "Creating database script for {0}", dbi.Name);
                    SetCliMessage(progressMessage);
                    // The create statement sits between the opening (true) and closing (false)
                    // level texts, with no row passed.
                    dbWriter.Write(ScriptLevelForSeparate(true, null, dbi));
                    dbi.WriteCreateDatabase(dbWriter, Options.IsScriptFilegroups, Options);
                    dbWriter.Write(ScriptLevelForSeparate(false, null, dbi));

					m_generatedFiles.Add(new SeparateResult { FileName = pathdb });

                    dbWriter.Flush();
                    dbWriter.Close();
                }
            }
            else if (Options.IsScriptFilegroups && dbi.IsFileGroups)
            {

                string filenamedb = BuildFileNameForDb(m_project.Database.DatabaseInfo.ServerName, dbi.Name);
                string pathdb = Path.Combine(rootPath, filenamedb);

                using (StreamWriter dbWriter = new StreamWriter(pathdb, false, Options.FilesEncoding))
                {
                    dbWriter.Write(ScriptLevelForSeparate(true, null, dbi));

                    if (Options.IsScriptFilegroups && dbi.IsFileGroups)
                    {
                        string progressMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "Creating filegroup script for {0}", dbi.Name);
                        SetCliMessage(progressMessage);
                        // The second argument is true only for the CSharp and NETExecutable output
                        // types.
                        dbi.WriteFilegroups(dbWriter, (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable));
                    }

                    dbWriter.Write(ScriptLevelForSeparate(false, null, dbi));
                    m_generatedFiles.Add(new SeparateResult { FileName = pathdb });

                    dbWriter.Flush();
                    dbWriter.Close();
                }
            }

            foreach (BaseRow row in coll)
			{
				if (row.Checked) // we need to exec script only for checked items
				{
					// Each row gets its own path; from here on the value returned by
					// CheckDuplicatedFileNames is used.
					string filename = GenerateFileName(rootPath, dbi, row, true);
                    filename = CheckDuplicatedFileNames(filename);
					
					using (StreamWriter sw = new StreamWriter(filename, false, Options.FilesEncoding))
					{
						// CLI:
						SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScriptForObj, row.ObjectTypeName, row.Name));
						
						// dataMode is false here, so the USE statement depends on IsUseDb and not
						// on IsUseDbData.
						ScriptObject(sw, row, dbi, false);
						
						// The same row is recorded with true as the third argument on the data
						// path.
						SeparateResult sr = new SeparateResult(dbi, row, false);
						sr.FileName = filename;
						m_generatedFiles.Add(sr);
						
						// flush data
						sw.Flush();
						sw.Close();
					}
				}
			}
		}
		/// <summary>
		/// Chooses the one file that combined data output goes to, and throws
		/// InvalidOperationException when Options.Granularity is set. CSharp and NETExecutable
		/// output always go to TempFile. For other types with GenerateMultipleFiles set, the path
		/// is a per-database name from TagsHelper inside OutputDirectory. Otherwise it is
		/// OutputFile for SQL and TempFile for any other type.
		/// </summary>
		private string GetFilePathForSingleFile(string dbName)
		{
			if (Options.Granularity)
				throw new InvalidOperationException();

			string filename;
			switch (Options.OutputType)
            {
				case OutputType.CSharp:
				case OutputType.NETExecutable:
                    {
                        return Options.TempFile;
                    }
				default:
					if (Options.GenerateMultipleFiles)
					{
						string multipleFilename = TagsHelper.Instance.GetFilenameSingleForDB(dbName, Options);
                        filename = Path.Combine(Options.OutputDirectory, multipleFilename);
					}
					else
						filename = Options.OutputType == OutputType.SQL ? Options.OutputFile : Options.TempFile;
                    break;
			}
			return filename;
		}
		/// <summary>
		/// Only views whose count is not yet loaded are queried, through GetViewRowCount. The
		/// result is stored on the row and IsRowLoad is set, so a second call for the same view
		/// returns the stored value without a query. Tables return obj.Rows as it is.
		/// </summary>
		private long GetScriptedRowCount(DBInfo dbi,DataRow obj)
		{
			if (obj.Reference is SqlView && !obj.IsRowLoad)
			{
				obj.Rows = GetViewRowCount(obj.StoreFullQualifiedName,dbi.Name);
				obj.IsRowLoad = true;
			}
			return obj.Rows;
        }
		/// <summary>
		/// Writes the data for all checked data rows of one database into the single file chosen by
		/// GetFilePathForSingleFile. It returns before touching any file when no row is checked. In
		/// Data mode, isFirst decides whether the file is started fresh with the preprocessing
		/// script and the opening level text. Otherwise the output is added to what the file
		/// already holds.
		/// </summary>
		private void ProcessData(DBInfo dbi,bool isFirst)
		{
			m_isProcessingData = true;
			ArrayList coll = GetSortedCheckedObjectsForData(dbi.DataRows.Values);
			if (coll.Count == 0)
				return;
			// CLI:
			if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
			{
				if (Options.Mode == Mode.Data)
					SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScriptPackage2, dbi.Name));
			}
			else if (Options.Mode == Mode.Data)
				SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScript2, dbi.Name));

			string dbName = dbi.Name;
			// The possibly altered name is used only to pick the file; the USE statement and
			// headers still get dbi.
			if (dbi.Name != CheckIfNameIsAltered(dbi.Name))			
				dbName = CheckIfNameIsAltered(dbi.Name);
			
			string filename = GetFilePathForSingleFile(dbName);
			bool append;
			// Example: in Data mode with isFirst true, append is false and the file is
			// overwritten. Every later database appends. In Both mode every call appends.
			if (Options.Mode == Mode.Both)
				append = true;
			else
				append = !isFirst;

			StreamWriter sw = new StreamWriter(filename, append, Options.FilesEncoding);
			try
			{
				if (Options.Mode == Mode.Data)
				{
					if (isFirst)
					{
						PreprocessingScript(sw, dbi);
						sw.Write(ScriptLevelForSingle(true, dbi, false));
					}
				}
				if (Options.Mode == Mode.Data)
				{
					// The USE line is written only in Data mode, and only for SQL or VBScript
					// output.
					if (Options.OutputType == OutputType.SQL || Options.OutputType == OutputType.VBScript)
						WriteUseDatabaseStatement(sw, dbi, true);
				}

				WriteTransactionStart(sw, false);
				// NOEXEC and IMPLICIT_TRANSACTIONS are reset on every call, whatever
				// m_setStatementsScripted holds.
				sw.WriteLine("SET NOEXEC OFF");
				sw.WriteLine("SET IMPLICIT_TRANSACTIONS OFF");
				
                // When m_setStatementsScripted is set, these six options are skipped, but
                // QUOTED_IDENTIFIER, ANSI_NULLS and ANSI_PADDING below are still written.
                if (!m_setStatementsScripted)
                {
                	sw.WriteLine("SET ANSI_WARNINGS ON");
                	sw.WriteLine("SET XACT_ABORT ON");
                	sw.WriteLine("SET ARITHABORT ON");
                	sw.WriteLine("SET NOCOUNT ON");
                	sw.WriteLine("SET NUMERIC_ROUNDABORT OFF");
                	sw.WriteLine("SET CONCAT_NULL_YIELDS_NULL ON");
                }

                sw.WriteLine("SET QUOTED_IDENTIFIER ON");
				sw.WriteLine("SET ANSI_NULLS ON");
				sw.WriteLine("SET ANSI_PADDING ON");
				sw.WriteLine("GO");
				sw.WriteLine();

				// Without Truncate, only rows whose count is above zero get their constraints
				// switched, so an empty table is left out. Building this list runs the view count
				// query for unloaded views. With Truncate every row is included, because every row
				// is deleted.
				ArrayList disableRows = new ArrayList();
				if (!Options.Truncate)
				{
					foreach (DataRow r in coll)
					{
						if (GetScriptedRowCount(dbi,r) > 0)
							disableRows.Add(r);
					}
				}
				else
					disableRows = coll;

				//disable constraints
				WriteConstraints(sw, disableRows, true);
				
				//delete
				if (Options.Truncate)
				{
					// The deletes run on a copy sorted in reverse order, so coll keeps its forward
					// order for the inserts. i counts the DELETE statements since the last GO.
					// Example: RowAfterGo 2 and five tables give a GO after the 2nd and 4th
					// deletes, leave i at 1, and add a final GO. With RowAfterGo 0 the test inside
					// the loop never matches, so one GO follows all deletes.
					int i = 0;
					var coll2 = new ArrayList(coll);
					coll2.Sort(BaseRow.SortByReverseOrder);
					foreach (DataRow r in coll2)
					{
						i++;
						// The alias-or-name value is used only for the comment and PRINT text.
						// Single quotes are doubled inside the PRINT literal. The DELETE target
						// itself comes from GetQulifiedName.
						var quotedName = BuildIdentifier(string.Empty, StrUtilsEx.HasLength(r.Alias) ? r.Alias : r.Name);
						if (Options.IsComments)
                        	sw.WriteLine("-- Deleting from {0}: {1}", (r.Reference is SqlTable ? "table" : "view"), quotedName);
						if (Options.IsCommentsPrint)
							sw.WriteLine("PRINT 'Deleting from {0}: {1}'", (r.Reference is SqlTable ? "table" : "view"), quotedName.Replace("'", "''"));
						sw.Write("DELETE FROM ");
						sw.WriteLine(r.GetQulifiedName(this));
						if (Options.IsGoAfterNumRow && Options.RowAfterGo == i)
						{
							sw.WriteLine("GO");
							i = 0;
						}
					}
					if (Options.IsGoAfterNumRow)
					{
						if (Options.RowAfterGo == 0 || i != 0)
						{
							sw.WriteLine("GO");
							i = 0;
						}
					}
					sw.WriteLine();
				}

				//insert
				foreach (DataRow r in coll)
				{
					try
					{
						// CLI:
						SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScriptForObj, r.ObjectTypeName, r.Name));
						
						// Inserts run in forward order, the reverse of the deletes above.
						r.GenerateInserts(this,sw, dbi);

                        // A pending columnstore index statement is written after the row's inserts
                        // only when ScriptPrimary returns text. It is then cleared on the row so
                        // it is not written a second time.
                        if (r.ScriptPrimary(Options) != string.Empty)
                        {
                            if (r.HasColumnstoreIndex)
                            {
                                sw.WriteLine(r.ColumnStoreIndexStatement);
                                r.HasColumnstoreIndex = false;
                                r.ColumnStoreIndexStatement = string.Empty;
                            }
                        }
                    }
					catch (Exception)
					{
						throw;
					}
				}

				//enable constraints
				WriteConstraints(sw, disableRows, false);
                

				sw.WriteLine();

				// This closes the transaction opened by WriteTransactionStart before the SET
				// block.
				WriteTransactionEnd(sw, false,true);

				sw.WriteLine();
				
				sw.Write(ScriptLevelForSingle(false, dbi, true));
				PostprocessingScript(sw, dbi);

				sw.Flush();
				// Only a freshly created file is recorded, so later databases appending to the
				// same file add no duplicate entries.
				if (append == false)
				{
					SeparateResult sr = new SeparateResult(dbi);
					sr.FileName = filename;
					m_generatedFiles.Add(sr);
				}
			}
			
			catch
			{
				throw;
			}
			finally
			{
				// The writer is closed even when an exception propagates.
				sw.Close();
				sw = null;
			}
		}
		/// <summary>
		/// Writes one file per checked data row under the target directory. Unless the output goes
		/// to source control, each file has its own header, USE, SET block, transaction and
		/// constraint switching. A result is recorded only after the file was written without
		/// error.
		/// </summary>
		private void ProcessDataSeparate(DBInfo dbi, bool createDbDirectory)
		{
			m_isProcessingData = true;
			ArrayList coll = GetSortedCheckedObjectsForData(dbi.DataRows.Values);
			if (coll.Count == 0)
				return;
			// CLI:
			if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
			{
				if (Options.Mode == Mode.Data)
					SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScriptPackage2, dbi.Name));
			}
			else if (Options.Mode == Mode.Data)
				SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProgressGenScript2, dbi.Name));
			
			string rootPath = GetTargetDirectory(dbi, createDbDirectory);			
			foreach (DataRow row in coll)
			{
				string filename = GenerateFileName(rootPath, dbi, row,true);
				// For source-control or script-folder output with static-data serialization, the
				// file gets an xml extension and no inserts are written. Its content is produced
				// in the finally block instead.
				if (Options.IsWriteToScc || Options.OutputType == OutputType.ScriptFolder)
				{
					if (m_serializeStaticData)
						filename = Path.ChangeExtension(filename, "xml");				
				}
                // In Both mode, a row that also has a checked structure part keeps its name and is
                // appended to. The data then goes into the file that ProcessStructuresSeparate
                // wrote for the same row, except for source-control and script-folder output,
                // which do not append.
                if (Options.Mode != Mode.Both || !ContainsCheckedObj(row, true))
                {
                    filename = CheckDuplicatedFileNames(filename);
                }

                bool append = Options.Mode == Mode.Both && !Options.IsWriteToScc && Options.OutputType != OutputType.ScriptFolder && ContainsCheckedObj(row, true);
                StreamWriter sw = new StreamWriter(filename, append, Options.FilesEncoding);
                // Set only after every write succeeded; the finally block uses it so a file that
                // failed part-way is not recorded.
                bool completed = false;
				try
				{
					if (!Options.IsWriteToScc)
					{
						// The opening level text is skipped in the appended case, matching
						// ScriptObject, which leaves off its closing level text for such objects
						// in Both mode.
						if (Options.Mode != Mode.Both || (Options.Mode == Mode.Both && !ContainsCheckedObj(row, true)))	
							sw.Write(ScriptLevelForSeparate(true, row, dbi));
						WriteUseDatabaseStatement(sw, dbi, true);

						WriteTransactionStart(sw, false);

						sw.WriteLine("SET NOEXEC OFF");
						sw.WriteLine("SET ANSI_WARNINGS ON");
						sw.WriteLine("SET XACT_ABORT ON");
						sw.WriteLine("SET IMPLICIT_TRANSACTIONS OFF");
						sw.WriteLine("SET ARITHABORT ON");
						sw.WriteLine("SET NOCOUNT ON");
						sw.WriteLine("SET QUOTED_IDENTIFIER ON");
						sw.WriteLine("SET NUMERIC_ROUNDABORT OFF");
						sw.WriteLine("SET CONCAT_NULL_YIELDS_NULL ON");
						sw.WriteLine("SET ANSI_NULLS ON");
						sw.WriteLine("SET ANSI_PADDING ON");
						sw.WriteLine("GO");
						sw.WriteLine();
						
					}
					
					//disable constraints
					WriteConstraints(sw, new ArrayList(new[] { row }), true);
					
					sw.WriteLine();

					// The DELETE target depends on owner handling. Change looks up the mapped
					// owner in m_maps by OwnerStore. Ignore writes only the quoted alias or name.
					// Other mappings use OwnerStore, and without owner management row.Owner is
					// used. The comment and PRINT show row.Name and not the alias.
					if (Options.Truncate && !Options.IsWriteToScc)
					{
						var quotedName = BuildIdentifier(string.Empty, !string.IsNullOrEmpty(row.Alias) ? row.Alias : row.Name);
						if (Options.IsComments)
							sw.WriteLine("-- Deleting from {0}: {1}", (row.Reference is SqlTable ? "table" : "view"), row.Name);
						if (Options.IsCommentsPrint)
							sw.WriteLine("PRINT 'Deleting from {0}: {1}'", (row.Reference is SqlTable ? "table" : "view"), row.Name.Replace("'", "''"));
						sw.Write("DELETE FROM ");

						if (Options.IsManageOwners)
						{
							if (Options.OwnerMapping == OwnerMapping.Change)
							{
								string owner = BuildIdentifier(m_maps[row.OwnerStore] as string, StrUtilsEx.HasLength(row.Alias) ? row.Alias : row.Name);
								sw.Write(owner);
							}
							else
							{
								switch (Options.OwnerMapping)
								{
									case OwnerMapping.Ignore:
										sw.Write(quotedName);
										break;
									default:
										string owner = BuildIdentifier(row.OwnerStore, StrUtilsEx.HasLength(row.Alias) ? row.Alias : row.Name);
										sw.Write(owner);
										break;
								}
							}
						}
						else
						{
							string owner = BuildIdentifier(row.Owner, StrUtilsEx.HasLength(row.Alias) ? row.Alias : row.Name);
							sw.Write(owner);
						}
						
						sw.WriteLine();
						
						// Only one table is deleted per file, so a GO follows whenever
						// IsGoAfterNumRow is set, whatever RowAfterGo is.
						if (Options.IsGoAfterNumRow)
						{
							sw.WriteLine("GO");							
						}

						sw.WriteLine();
					}
					
					try
					{
						// With serialization on, only an empty line is written here; the data is
						// serialized into the file after it is closed.
						if (!m_serializeStaticData)
						{
							SetCliMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, strings.ProcessData, row.ObjectTypeName, row.Name));
							row.GenerateInserts(this,sw, dbi);
						}
						sw.WriteLine();
						
					}
					catch (Exception)
					{
						throw;
					}
					
					// For source-control output the constraint re-enable, transaction end and
					// closing level are skipped, matching the header skipped above.
					if (!Options.IsWriteToScc)
					{
						//enable constraints
						WriteConstraints(sw, new ArrayList(new[] { row }), false);
						
						sw.WriteLine();
						
						WriteTransactionEnd(sw, false,true);
						
						sw.WriteLine();
						sw.Write(ScriptLevelForSeparate(false, row, dbi));
						sw.Flush();
					}
					completed = true;
				}
				
				catch
				{
					throw;
				}
				
				finally
				{
					sw.Close();
					sw = null;
					// The result is recorded here, once the script is complete, when this call owns
					// the file: outside Both mode, for source control or script-folder output, or
					// when the object has no checked structure part.
					if (completed && (Options.Mode != Mode.Both || 
						(ScriptProject.Instance.Options.IsWriteToScc || ScriptProject.Instance.Options.OutputType == OutputType.ScriptFolder || 
						 (Options.Mode == Mode.Both && !ContainsCheckedObj(row, true)))))
					{
						// For source-control " [Data]" files with serialization, the data is
						// written using the row's select statement and the column list from
						// GetSortedFields. The recorded name is then switched to a zip extension.
						if (Options.IsWriteToScc && filename.Contains(" [Data]") && m_serializeStaticData)
						{
							var selectStatement = row.GetSelectStatement(Options,true);
							var sortedFields = GetSortedFields(row.Name);
							FileUtility.SerializeDatatableWithStaticData(this,row.Fields, selectStatement, filePath: filename, dbi: dbi, sortedValues:sortedFields);
							filename = Path.ChangeExtension(filename, ".zip");
						}
						SeparateResult sr = new SeparateResult(dbi, row, true);
						sr.FileName = filename;
						m_generatedFiles.Add(sr);
					}
				}
			}
		}
		/// <summary>
		/// Returns the column names that information_schema.columns holds for the given table name,
		/// in the order the reader yields them. A null name is sent as an empty string. A
		/// SqlException ends the read. In GUI mode it is swallowed and the names collected so far,
		/// possibly none, are returned. Otherwise it is rethrown as a CliException with code 1.
		/// </summary>
		List<string> GetSortedFields(string tableName)
		{
			List<string> sortedFileds = new List<string>();
			using (SqlConnection cn = new SqlConnection(m_database.DatabaseInfo.ConnectionString))				
			using (var cmd = cn.CreateCommand())
			{
				cmd.CommandText = "select column_name from information_schema.columns where table_name = @tableName";
				cmd.Parameters.AddWithValue("@tableName", tableName ?? string.Empty);
				try
				{
					cn.Open();
					using (SqlDataReader sqlreader = cmd.ExecuteReader())
					{
						while(sqlreader.Read())
						{
							sortedFileds.Add(sqlreader.GetString(0));
						}
					}
				}
				catch (SqlException err)
				{
					if (!ScriptProject.IsGuiMode)
						throw new SelsaRen.Common.Cli.CliException(1, err.Message);
				}
			}
			return sortedFileds;
		}
		/// <summary>
		/// Builds a text command on the given connection, using the project's ExecutionTimeout as
		/// its command timeout.
		/// </summary>
		private SqlCommand Command(SqlConnection connection,string sql)
		{
            SqlCommand cmd = connection.CreateCommand();
			cmd.CommandTimeout = m_database.DatabaseInfo.ExecutionTimeout;
			cmd.CommandText = sql;
			cmd.CommandType = CommandType.Text;
			return cmd;
        }
		/// <summary>
		/// Writes one structure object in this order: opening level text, USE, optional
		/// transaction, optional drop, optional login, create body, transaction end, fulltext
		/// indexes and closing level text. The format provider's IncludeError value is saved first
		/// and put back after the transaction end.
		/// </summary>
		private void ScriptObject(TextWriter writer, BaseRow obj,DBInfo dbi,bool dataMode)
		{
			writer.Write(ScriptLevelForSeparate(true,obj,dbi));
			WriteUseDatabaseStatement(writer, dbi, dataMode);
			writer.WriteLine();
			bool includeError = dbi.Scripting.FormatProvider.Options.IncludeError;			
			
			//Transaction
			if (obj.Order > 0 || (dbi.Is2005 && (obj.Type == SqlObjClass.AssemblyAssembly || obj.Type == SqlObjClass.Table || obj.Type == SqlObjClass.User)))			
				WriteTransactionStart(writer, true);
			else
			{
				dbi.Scripting.FormatProvider.Options.IncludeError = false;
			}
			
			//drop
			if (Options.ScriptDrops)
			{
				// Drops are written with extended properties and permissions suppressed; both
				// settings are set back to their saved values right after WriteDrop.
				bool ignoreExtendedPropertiesValue = dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties;
				bool ignorePermissionValue = dbi.Scripting.FormatProvider.Options.IgnorePermissions;

				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = true;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = true;

				obj.WriteDrop(writer);

				dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = ignoreExtendedPropertiesValue;
				dbi.Scripting.FormatProvider.Options.IgnorePermissions = ignorePermissionValue;
            }
			
			if (obj.Type == SqlObjClass.User && Options.IncludeLogins)
			{
				SqlUser user = obj.Reference as SqlUser;
				if (user != null)
				{
                    string login = user.Login;
					LoginInfo info = null;
					// Keys are compared through StrUtilsEx.AreEqual rather than a direct lookup,
					// and the first match wins. When no key matches, no login script is written.
					foreach (string key in m_logins.Keys)
					{
                        if (StrUtilsEx.AreEqual(key, login))
                            {
                                info = m_logins[key];
                                break;
                            }
                    }
                    if (info != null)
					{
						// This uses the current IncludeError value, which is false here for
						// objects scripted outside a transaction.
						info.WriteScript(writer, dbi.Scripting.FormatProvider.Options.IncludeError);
                    }
				}
			}

			writer.Write(ScriptLevelObj(true, obj, dbi));

            writer.WriteLine(obj.Create);

            writer.Write(ScriptLevelObj(false, obj, dbi));
			
			if (obj.Order > 0 || (dbi.Is2005 && (obj.Type == SqlObjClass.AssemblyAssembly || obj.Type == SqlObjClass.Table || obj.Type == SqlObjClass.User)))			
				WriteTransactionEnd(writer,true,true);

			dbi.Scripting.FormatProvider.Options.IncludeError = includeError;
			// When the project-level IncludeError is on, fulltext indexes for 2005 tables are
			// written after the transaction with error handling off. The provider option is then
			// set to true.
			if (Options.IncludeError)
			{
				dbi.Scripting.FormatProvider.Options.IncludeError = false;
				if (obj.Reference is Sql2005Table)
				{
					string fullTextIndexes = obj.ScriptFulltextIndexes;
					if (!string.IsNullOrEmpty(fullTextIndexes))
					{
						writer.Write(fullTextIndexes);
					}
				}                
				dbi.Scripting.FormatProvider.Options.IncludeError = true;
			}
			
			// In Both mode, an object with a checked data part gets no closing level text here;
			// ProcessDataSeparate appends its data to the same file and writes the closing text
			// there.
			if (Options.Mode != Mode.Both || (Options.Mode == Mode.Both && !ContainsCheckedObj(obj, false)))	
				writer.Write(ScriptLevelForSeparate(false, obj, dbi));
		}
		/// <summary>
		/// dataMode chooses which option controls the USE line: IsUseDbData for data and IsUseDb
		/// for structure.
		/// </summary>
		private void WriteUseDatabaseStatement(TextWriter writer, DBInfo dbi,bool dataMode)
		{
			if ((!dataMode && Options.IsUseDb) || (dataMode && Options.IsUseDbData))
			{
				writer.WriteLine();
				writer.WriteLine("USE [{0}]", dbi.Name);
				writer.WriteLine("GO");				
			}
		}
        #region Triggers
        /// <summary>
        /// Writes ALTER TABLE ... DISABLE TRIGGER for each trigger on obj that is not already
        /// disabled. A trigger is included when it is a checked Triggers structure row, matched by
        /// qualified name, or when trigger scripting is off. The comment and PRINT header is
        /// written once, before the first statement. The return value tells whether anything was
        /// written, and a blank line follows when it was.
        /// </summary>
        private bool ScriptDisableTriggers(string qualifiedName, ISqlTriggeredObject obj, TextWriter stream)
		{
			bool result = false;
			ISqlObject sqlObj = obj as ISqlObject;
			//Enumerate the triggers on the object and disable only ones that
			//are not already disabled
			ObjectsCollection<SelsaRen.Common.Scripting.SqlTrigger> triggers = obj.Triggers;
			
			foreach (var t in triggers)
			{
				SqlTrigger trigger = t;
				if (!t.IsDisabled)
				{
					// SqlTriggers() is rebuilt for each trigger. TryGetValue overwrites the local
					// trigger, but the statement uses t.Name, so the result is not affected.
					if (SqlTriggers().TryGetValue(trigger.QualifiedName, out trigger) || !Options.IsScriptTrigger)
					{
						if (!result)
						{
							if (Options.IsComments)
							{
								string comment = string.Format("-- Trigger Disable's for {0}: {1}", sqlObj.ObjectClassName, qualifiedName);
								stream.WriteLine(comment);
							}
							if (Options.IsCommentsPrint)
							{
								string printStatement = string.Format("Print 'Trigger Disable''s for {0}: {1}'", sqlObj.ObjectClassName, qualifiedName.Replace("'", "''"));
								stream.WriteLine(printStatement);
							}
						}
						result = true;
						string statement = string.Format("ALTER TABLE {0} DISABLE TRIGGER {1}", qualifiedName, SquareQuoted(t.Name));
						stream.WriteLine(statement);
					}
				}
			}
			if (result)
			{
				stream.WriteLine();
			}
			return result;
		}
		/// <summary>
		/// Maps each checked structure row of type "Triggers" by its StoreFullQualifiedName to its
		/// SqlTrigger. The value is null when Reference is some other type. ToDictionary throws
		/// ArgumentException if two rows share a key.
		/// </summary>
		private Dictionary<string,SqlTrigger> SqlTriggers()
		{
			return (from StructureRow structureRow in m_structureRows.Values
					where structureRow.Checked && structureRow.ObjectTypeName == "Triggers"
					select structureRow).ToList().ToDictionary(trigger => trigger.StoreFullQualifiedName, trigger => trigger.Reference as SqlTrigger);
		}
		/// <summary>
		/// Uses the same filter as ScriptDisableTriggers. When trigger states and selection do not
		/// change between the two calls, it re-enables exactly the triggers that the disable call
		/// turned off.
		/// </summary>
		private bool ScriptEnableTriggers(string qualifiedName, ISqlTriggeredObject obj, TextWriter stream)
		{
			bool result = false;
			ISqlObject sqlObj = obj as ISqlObject;
			//Enumerate the triggers on the object and re-enable only ones that
			//are not already disabled
			ObjectsCollection<SelsaRen.Common.Scripting.SqlTrigger> triggers = obj.Triggers;

			foreach (var t in triggers)
			{
				SqlTrigger trigger = t;
				if (!t.IsDisabled)
				{//Only re-enable triggers that we actually disabled
					if (SqlTriggers().TryGetValue(trigger.QualifiedName,out trigger) || !Options.IsScriptTrigger)
					{
						if (!result)
					{
						if (Options.IsComments)
						{
							string comment = string.Format("-- Trigger Enable's for {0}: {1}", sqlObj.ObjectClassName, qualifiedName);
							stream.WriteLine(comment);
						}
						if (Options.IsCommentsPrint)
						{
							string printStatement = string.Format("Print 'Trigger Enable''s for {0}: {1}'", sqlObj.ObjectClassName, qualifiedName.Replace("'", "''"));
							stream.WriteLine(printStatement);
						}
					}
					result = true;
					string statement = string.Format("ALTER TABLE {0} ENABLE TRIGGER {1}", qualifiedName, SquareQuoted(t.Name));
					stream.WriteLine(statement);
					}
				}
			}
			if (result)
			{
				stream.WriteLine();
			}
			return result;
		}
		#endregion
		#region Keys
		/// <summary>
		/// Writes NOCHECK CONSTRAINT for each foreign key that is not already disabled, with the
		/// header written once. ScriptEnableForeignKeys uses the same test, so keys that were
		/// already disabled stay disabled afterwards.
		/// </summary>
		private bool ScriptDisableForeignKeys(string qualifiedName, SqlTable obj, TextWriter stream)
        {
        	bool result = false;
        	foreach (SqlForeignKey sqlForeignKey in obj.ForeignKeys)
        	{
        		if (!sqlForeignKey.IsDisabled)
        		{
        			if (!result)
        			{
        				if (Options.IsComments)
        				{
        					string comment = string.Format("-- Foreign Key Constraint Disable's for {0}: {1}", obj.ObjectClassName, qualifiedName);
        					stream.WriteLine(comment);
        				}
        				if (Options.IsCommentsPrint)
        				{
        					string printStatement = string.Format("Print 'Foreign Key Constraint Disable''s for {0}: {1}'", obj.ObjectClassName, qualifiedName.Replace("'", "''"));
        					stream.WriteLine(printStatement);
        				}
        			}
        			result = true;
        			string statement = string.Format("ALTER TABLE {0} NOCHECK CONSTRAINT {1}", qualifiedName, sqlForeignKey.QualifiedName);
        			stream.WriteLine(statement);
        		}
        	}
        	if (result)
        	{
        		stream.WriteLine();
        	}
        	return result;
        }
        /// <summary>
        /// Mirrors ScriptDisableForeignKeys with CHECK CONSTRAINT, skipping keys that are marked
        /// disabled.
        /// </summary>
        private bool ScriptEnableForeignKeys(string qualifiedName, SqlTable obj, TextWriter stream)
        {
        	bool result = false;
        	foreach (SqlForeignKey sqlForeignKey in obj.ForeignKeys)
        	{
        		if (!sqlForeignKey.IsDisabled)
        		{
        			if (!result)
        			{
        				if (Options.IsComments)
        				{
        					string comment = string.Format("-- Foreign Key Constraint Enable's for {0}: {1}", obj.ObjectClassName, qualifiedName);
        					stream.WriteLine(comment);
        				}
        				if (Options.IsCommentsPrint)
        				{
        					string printStatement = string.Format("Print 'Foreign Key Constraint Enable''s for {0}: {1}'", obj.ObjectClassName, qualifiedName.Replace("'", "''"));
        					stream.WriteLine(printStatement);
        				}
        			}
        			result = true;
        			string statement = string.Format("ALTER TABLE {0} CHECK CONSTRAINT {1}", qualifiedName, sqlForeignKey.QualifiedName);
        			stream.WriteLine(statement);
        		}
        	}
        	if (result)
        	{
        		stream.WriteLine();
        	}
        	return result;
        }
        /// <summary>
        /// Writes NOCHECK CONSTRAINT for each enabled check constraint, using the same header-once
        /// and blank-line pattern as the foreign-key helpers.
        /// </summary>
        private bool ScriptDisableChecks(string qualifiedName, SqlTable obj, TextWriter stream)
        {
        	bool result = false;
        	foreach (SqlCheckConstraint sqlCheckConstraint in obj.Checks)
        	{
        		if (!sqlCheckConstraint.IsDisabled)
        		{
        			if (!result)
        			{
        				if (Options.IsComments)
        				{
        					string comment = string.Format("-- Check Constraint Disable's for {0}: {1}", obj.ObjectClassName, qualifiedName);
        					stream.WriteLine(comment);
        				}
        				if (Options.IsCommentsPrint)
        				{
        					string printStatement = string.Format("Print 'Check Constraint Disable''s for {0}: {1}'", obj.ObjectClassName, qualifiedName.Replace("'", "''"));
        					stream.WriteLine(printStatement);
        				}
        			}
        			result = true;
        			string statement = string.Format("ALTER TABLE {0} NOCHECK CONSTRAINT {1}", qualifiedName, sqlCheckConstraint.QualifiedName);
        			stream.WriteLine(statement);
        		}
        	}
        	if (result)
        	{
        		stream.WriteLine();
        	}
        	return result;
        }
		#endregion
	}
}
