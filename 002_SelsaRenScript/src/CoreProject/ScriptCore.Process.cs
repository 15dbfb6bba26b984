using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.Db.Handlers;
using SelsaRen.Common.Dependency;
using SelsaRen.Common.Objects.Server;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Scripting.CLR;
using SelsaRen.Common.Scripting.Vso;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.Automation;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject.AddIns;
using SelsaRen.Script.CoreProject.AddIns.Interfaces.ScriptOutput;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.UI.Formula;
using SelsaRen.Script.UI.Lib;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Scripting.Database;
using SelsaRen.Script.CoreProject.AddIns.Interfaces;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.CoreProject
{
	internal partial class ScriptCore
	{
        #region interface methods
        /// <summary>
        /// Sets the data filter with the given parameters
        /// </summary>
        /// <param name="check">The check pattern</param>
        /// <param name="name">The name pattern</param>
        /// <param name="owner">The owner pattern</param>
		/// <param name="field">The field pattern</param>
        /// <param name="type">The type pattern</param>
        /// <param name="database">The database pattern</param>
        /// <param name="identity">The identity pattern</param>
		/// <param name="trigger">The trigger pattern</param>
		/// <param name="where">The where pattern</param>
		/// <returns>returns a list of string that describes which patterns should be unchecked</returns>
        internal ArrayList SetDataFilter(string check, string name, string owner, string field,
            string identity, string trigger, string where, string type, string database)
        {
            // Returns null when there is no data display list. Otherwise it returns the rows that
            // passed all filters, which may be an empty list.
            ArrayList list = null;
            if (m_displayDataRow != null)
            {
                list = new ArrayList();
                RegExFinder checkPatern = null, namePatern = null,
                    identityPatern = null, triggerPatern = null, wherePatern = null;
                try
                {
                    checkPatern = new RegExFinder(check, false);
                }
                catch
                {
                    check = string.Empty;
                }
                try
                {
                    namePatern = new RegExFinder(name, false);
                }
                catch (ArgumentException ex)
                {
                    name = string.Empty;
                    var message = string.Format(CultureInfo.CurrentCulture, "{0}\n",
                        Properties.GuiStrings.InvalidPtrnVal);
                    MetroMessage.Warning((IWin32Window)this,
                        message + "\n" + ex.Message, MessageBoxButtons.OK);
                }

                try
                {
                    identityPatern = new RegExFinder(identity, false);
                }
                catch
                {
                    identity = string.Empty;
                }
                try
                {
                    triggerPatern = new RegExFinder(trigger, false);
                }
                catch
                {
                    trigger = string.Empty;
                }
                try
                {
                    wherePatern = new RegExFinder(where, false);
                }
                catch
                {
                    where = string.Empty;
                }
                foreach (DataRow dataRow in m_displayDataRow)
                {
                    // Matched starts as true for every row. It is set to false only when the row
                    // meets every filter that is not empty, and such rows are returned.
                    dataRow.Matched = true;
                    // A pattern that did not compile was reset to empty above, so that filter then
                    // matches every row.
                    var matchCheck = StrUtilsEx.HasLength(check)
                        ? (checkPatern != null && checkPatern.HasMatches(dataRow.Checked.ToString()))
                        : true;
                    // Name is the only pattern whose compile error is shown to the user. The other
                    // patterns fail silently.
                    var matchName = !StrUtilsEx.HasLength(name) ||
                                    (namePatern != null && namePatern.HasMatches(dataRow.Name));
                    // Owner, type and database are compared by equality, not by pattern. Field
                    // uses an ordinal case-sensitive compare.
                    var matchOwner = !StrUtilsEx.HasLength(owner) || StrUtilsEx.AreEqual(owner, dataRow.Owner);
                    var matchField = !StrUtilsEx.HasLength(field) || string.Compare(@field, dataRow.FieldImage) == 0;
                    var matchIdentity = !StrUtilsEx.HasLength(identity) ||
                                        (identityPatern != null && identityPatern.HasMatches(dataRow.IdentityImage));
                    var matchTrigger = !StrUtilsEx.HasLength(trigger) ||
                                       (triggerPatern != null && triggerPatern.HasMatches(dataRow.TriggerImage));
                    var matchWhere = !StrUtilsEx.HasLength(where) ||
                                     (wherePatern != null && wherePatern.HasMatches(dataRow.WhereImage));
                    var matchType = !StrUtilsEx.HasLength(type) || StrUtilsEx.AreEqual(type, dataRow.ObjectTypeName);
                    var matchDatabase = !StrUtilsEx.HasLength(database) ||
                                        StrUtilsEx.AreEqual(database, dataRow.Database);
                    if (matchCheck && matchName
                        && matchOwner && matchField
                        && matchIdentity && matchTrigger
                        && matchWhere && matchType
                        && matchDatabase)
                    {
                        dataRow.Matched = false;
                        list.Add(dataRow);
                    }
                }
            }


            return list;
        }
		/// <summary>
		/// Copies each data row's check state to all of its fields.
		/// </summary>
		internal void SetCheckFlagToFields()
		{
			foreach (DataRow dataRow in m_displayDataRow)
			{
				foreach (FieldRow field in dataRow.Fields.Values)
					field.Checked = dataRow.Checked;
			}
		}
		/// <summary>
		/// Gets the code page for the collation
		/// </summary>
		internal Encoding GetCodePage(string collation)
		{
			// Throws KeyNotFoundException for a collation that is not in the table.
			return m_dicCollationToCodePage[collation];
		}
		/// <summary>
		/// checks all arrays with the given parameters
		/// </summary>
		/// <param name="includes">Like pattern</param>
		/// <param name="excludes">Not like pattern</param>
		/// <param name="scriptDataForViews">Script cata for views</param>
		internal void CheckAll(string[] includes, string[] excludes, bool scriptDataForViews)
		{
			foreach (DBInfo dbi in m_dbs.Values)
			{
				// Excludes win over includes. When neither is given, the project filter alone
				// decides what is checked.
				dbi.Checked = true;
				//apply pattern on DataRows
				m_isPatternWarning = false;
				// Exclude mode starts with everything checked and turns matches off. Include mode
				// starts with everything unchecked and turns matches on.
				if (excludes.Length > 0)
				{
					if (Options.Mode == Enums.Mode.Data ||
						Options.Mode == Enums.Mode.Both)
					{
						foreach (DataRow dataRow in dbi.DataRows.Values)
						{
							dataRow.Filtered = false;
							// Reset matches
							dataRow.Matched = true;
							// Reset the check to true
							dataRow.Checked = true;
							// Reset fields
							foreach (FieldRow field in dataRow.Fields.Values)
								field.Checked = true;

							// Check if matched by pattern
							CheckExcludes(dataRow, excludes);
						}

						// Check if the excluded rows doesn't have dependency - for instance the column of the excluded table
						foreach (BaseRow row in excludedRows)
							row.Checked = false;
					}
					if (Options.Mode == Enums.Mode.Structure ||
						Options.Mode == Enums.Mode.Both)
					{
						foreach (StructureRow structureRow in dbi.StructureRows.Values)
						{
							structureRow.Filtered = false;
							// Reset matches
							structureRow.Matched = true;
							// Reset the check to true
							structureRow.Checked = true;

							// Check if matched by pattern (If it is recurse with more checking is inside)
							CheckExcludes(structureRow, excludes);
						}

						// Check if the excluded rows doesn't have dependency - for instance the column of the excluded table
						foreach (BaseRow row in excludedRows)
							row.Checked = false;
					}
				}
				else if (includes.Length > 0)
				{
					if (Options.Mode == Enums.Mode.Data ||
						Options.Mode == Enums.Mode.Both)
					{
						foreach (DataRow dataRow in dbi.DataRows.Values)
						{
							dataRow.Filtered = false;
							// Reset matches
							dataRow.Matched = true;
							// Reset the check to false
							dataRow.Checked = false;
							// Reset fields
							foreach (FieldRow field in dataRow.Fields.Values)
								field.Checked = true;

							// Views get data only when scriptDataForViews is set. In include mode
							// a skipped view stays unchecked.
							if (scriptDataForViews || dataRow.Reference.ObjectClass != SqlObjClass.view)
							{
								// Check if matched by pattern
								CheckIncludes(dataRow, includes);

							}
						}
					}
					if (Options.Mode == Enums.Mode.Structure ||
						Options.Mode == Enums.Mode.Both)
					{
						foreach (StructureRow structureRow in dbi.StructureRows.Values)
						{
							structureRow.Filtered = false;
							// Reset matches
							structureRow.Matched = true;
							// Reset the check to false
							structureRow.Checked = false;

							// Check if matched by pattern (If it is recurse with more checking is inside)
							CheckIncludes(structureRow, includes);
						}
					}
				}
				else
				{
					if (Options.Mode == Enums.Mode.Data ||
						Options.Mode == Enums.Mode.Both)
					{
						foreach (DataRow dataRow in dbi.DataRows.Values)
						{
							//if view skip it
							if (scriptDataForViews || dataRow.Reference.ObjectClass != SqlObjClass.view)
							{
								dataRow.Matched = true;
								dataRow.Filtered = true;
								dataRow.Checked = false;
								// A row starts hidden and unchecked, and only rows that pass the
								// project filter are shown and checked again.
								if (CheckFiltered(dbi.Db, dataRow.Reference))
								{
									dataRow.Filtered = false;
									dataRow.Checked = true;
									foreach (FieldRow field in dataRow.Fields.Values)
										field.Checked = true;
								}

							}
						}
					}

					if (Options.Mode == Enums.Mode.Structure ||
						Options.Mode == Enums.Mode.Both)
					{
						foreach (StructureRow structureRow in dbi.StructureRows.Values)
						{
							structureRow.Matched = true;
							structureRow.Filtered = true;
							structureRow.Checked = false;
							if (CheckFiltered(dbi.Db, structureRow.Reference))
							{
								structureRow.Filtered = false;
								structureRow.Checked = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Start a producing
		/// </summary>
		/// <param name="name">The pseudo name</param>
		/// <returns>True if no stop requested</returns>
		internal bool Process(string name)
		{
			var result = true;


			m_isParseUse = false;
			m_parserWarnings.Length = 0;
			m_setStatementsScripted = false;
			var filePattern = string.Empty;

			m_generatedFiles = new List<SeparateResult>();

			m_isScriptProcess = true;
			m_isProcessingData = false;
			// Granularity is forced on for source control and script folder output, because both
			// need one file per object. It stays on in Options after this run.
			Options.Granularity = Options.Granularity ||
								  Options.OutputType == Enums.OutputType.SourceControl ||
								  Options.OutputType == Enums.OutputType.ScriptFolder;
			//if we do script to source control enforce granularity			
			if (Options.OutputType == Enums.OutputType.SourceControl)
				Options.IsWriteToScc = true;

			try
			{
				ArrayList dbsToScript = new ArrayList();
				if (Options.SourceType == ScriptSourceType.Database)
				{
					ArrayList databasesToDelete = new ArrayList();
					foreach (DBInfo dbi in m_dbs.Values)
					{
						if (dbi.Checked)//If the database has been checked
						{
							if (dbi.ShouldBeScripted)
							{
								// Parsing happens only once per database. SetPreOrderStructure
								// sets IsParsed, so a second Process call skips this step.
								if (!dbi.IsParsed && !dbi.IsStrParsed)
									SetPreOrderStructure(dbi); // Also sets IsParsed to true

								if (Options.OutputType == Enums.OutputType.CSharp ||
									Options.OutputType == Enums.OutputType.NETExecutable)
								{
									// For C# and executable output, only the database whose name
									// equals the given name is processed. Every other output type
									// takes all checked databases that should be scripted.
									if (StrUtilsEx.AreEqual(dbi.Name, name))
										dbsToScript.Add(dbi);
								}
								else
									dbsToScript.Add(dbi);
							}
						}
						else
						{
							// Unchecked databases are collected first and removed after the loop,
							// because m_dbs cannot be changed while it is being enumerated.
							databasesToDelete.Add(dbi);
						}
					}
					foreach (DBInfo dbInfo in databasesToDelete)
					{
						// The entry is set to null before it is removed. After this, m_dbs holds
						// only checked databases for the rest of the run and for later calls.
						m_dbs[dbInfo.Name] = null;
						m_dbs.Remove(dbInfo.Name);
					}
				}

				// Multiple output files. Current behaviour created single script value
				// IF dependencies is used create on output file.
				bool perDatabase = true;

				if (m_isCliFilter && !IsIncOrExcSwitch)
				{
					ApplyCliFilter();
				}
				//Create temporary directory
				if (ScriptProject.Instance.Options.IsWriteToScc)
				{
					// For source control the temp folder is emptied and created again, so files
					// from an earlier run are not taken in. Any failure here is ignored, and the
					// folder is still used as OutputDirectory.
					var temp = SourceControlExporterBase.TempDirectory;
					try
					{
						if (Directory.Exists(temp))
						{
							// Read-only flags are removed first, because Directory.Delete fails on
							// read-only files.
							FileUtility.RemoveReadOnly(temp);
							Directory.Delete(temp, true);
						}
						Directory.CreateDirectory(temp);
					}
					catch (Exception)
					{
						// ignored
					}
					Options.OutputDirectory = temp;
				}
				if (Options.SourceType == ScriptSourceType.Database && Options.Granularity)
				{
					// The pre and post scripts are written as their own files only for database
					// sources with granularity. They are added to m_generatedFiles so they show up
					// in the result array.
					if (Options.PreScriptMode != ScriptProcessing.None)
					{
						// Generate pre file
						string path = Path.Combine(Options.OutputDirectory, "preprocessing.sql");
						using (var sw = new StreamWriter(path, false, Options.FilesEncoding))
						{
							PreprocessingScript(sw, null);
							sw.Flush();
						}

						SeparateResult sr = new SeparateResult();
						sr.FileName = path;
						this.m_generatedFiles.Add(sr);
					}
					if (Options.PostScriptMode != ScriptProcessing.None)
					{
						// Generate post file
						string path = Path.Combine(Options.OutputDirectory, "postprocessing.sql");
						using (var sw = new StreamWriter(path, false, Options.FilesEncoding))
						{
							PostprocessingScript(sw, null);
							sw.Flush();
						}

						SeparateResult sr = new SeparateResult();
						sr.FileName = path;
						this.m_generatedFiles.Add(sr);
					}

				}

                if (Options.SourceType == ScriptSourceType.Database && Options.IncludeLogins && 
	                Options.Mode != Enums.Mode.Data)
                {
	                m_project.StageStart(ProgressStage.Reloading, -1);
					// Logins are loaded only when structure is scripted. The third argument is
					// true for server version 90 and above.
					LoginInfo.LoadLogins(m_database, m_logins, m_database.DBVersion >= 90);
                }
				m_project.StageStart(ProgressStage.Parsing, -1);
				//take parse run for each checked database
				foreach (DBInfo dbi in dbsToScript)
				{
					SetOptionsForScripting(dbi);
					try
					{
						// When parsing fails, this database goes on without the parsed model. The
						// exception is swallowed on purpose, so one failing database does not stop
						// the others.
						if (CheckParserEnable(dbi))
						{
							string message = string.Format(CultureInfo.CurrentCulture, SelsaRen.Script.Properties.strings.ProgressParsingDb, dbi.Name);
							SetCliMessage(message);
							m_isParseUse = true;
							m_parserCurrentDatabase = dbi.Name;
							ParseObjectModel(dbi);
						}
						else
							SetRoleUserDeps(dbi);
					}
					catch (Exception)
					{
						/*eat exception*/
					}
				}
				//process 
				m_project.StageStart(ProgressStage.GenerationScript, -1);
				int count = 0;
				foreach (DBInfo dbi in dbsToScript)
				{
					//if should apply different version
					if (m_project.Options.DatabaseCompatibilityMode !=
						ScriptCompatibilityLevel.NoVersion)
						dbi.Scripting.FormatProvider.Options.ScriptCompatibility =
							m_project.Options.DatabaseCompatibilityMode;

					//if the dependencyDll calculate te scriptorder
					try
					{
						// A fresh ServerParser for each database. If working out the dependency
						// order throws, the dependents are cleared and the order is rebuilt by
						// recursion over the structure rows, so scripting still goes ahead with
						// some order.
						m_parser = new ServerParser();
						GetObjectsOrder(dbi);
					}
					catch
					{
						ClearDependent(dbi);
						CalculateOrderRecurse(dbi.StructureRows.Values);
					}
					// Data rows take their order from the structure rows, so this has to run after
					// the order is calculated by either path above.
					CopyOrderInDataRows(dbi);

					SetPostOrderStructure(dbi);

					count++;

					try
					{
						//insert/check ownermapping sql in structures
						ApplyOwnerMapping(true, dbi);

						//if multiple files are set prepare dictionary for holding file names
						if (Options.Granularity || Options.OutputType == Enums.OutputType.ScriptFolder)
							m_dicFileNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

						if (Options.Mode == Enums.Mode.Structure)
						{
							if (Options.Granularity || Options.OutputType == Enums.OutputType.ScriptFolder)
							{
								AppLog.Info($"Process structures with granularity for {dbi.Name}");
								ProcessStructuresSeparate(dbi, dbsToScript.Count > 1);
							}
							else
							{
								AppLog.Info($"Process structures for {dbi.Name}");
								ProcessStructures(dbi, perDatabase);

							}
						}
						else if (Options.Mode == Enums.Mode.Data)
						{
							if (Options.Granularity || Options.OutputType == Enums.OutputType.ScriptFolder)
							{
								AppLog.Info($"Process data with granularity for {dbi.Name}");
								ProcessDataSeparate(dbi, dbsToScript.Count > 1);
								if (Options.IsWriteToScc)
								{
									// In source control mode the data pass runs a second time with
									// m_serializeStaticData set. The flag is cleared right after,
									// so only that second pass sees it.
									m_serializeStaticData = true;
									ProcessDataSeparate(dbi, dbsToScript.Count > 1);
									m_serializeStaticData = false;
								}
							}
							else
							{
								AppLog.Info($"Process data with granularity for {dbi.Name}");
								ProcessData(dbi, perDatabase);
							}
						}
						else
						{
							if (Options.Granularity || Options.OutputType == Enums.OutputType.ScriptFolder)
							{
								AppLog.Info($"Process structures with granularity for {dbi.Name}");
								ProcessStructuresSeparate(dbi, dbsToScript.Count > 1);
								AppLog.Info($"Process data with granularity for {dbi.Name}");
								ProcessDataSeparate(dbi, dbsToScript.Count > 1);
								if (Options.IsWriteToScc)
								{
									m_serializeStaticData = true;
									ProcessDataSeparate(dbi, dbsToScript.Count > 1);
									m_serializeStaticData = false;
								}
							}
							else
							{
								AppLog.Info($"Process structures for {dbi.Name}");
								ProcessStructures(dbi, perDatabase);
								AppLog.Info($"Process data for {dbi.Name}");
								ProcessData(dbi, false);
							}
						}
					}
					finally
					{
						// Reset in finally so the name table from one database never adds numbers
						// to the file names of the next one, even if processing throws.
						m_dicFileNames = null;
						// The first database always uses perDatabase = true. Every later database
						// follows CreateSeparateFileForEachDatabase, so with two databases and
						// that option off, only the first one starts a new output file.
						perDatabase = Options.CreateSeparateFileForEachDatabase;
						SetOptionsForDdl(dbi);
					}
				}
				var sepResArray = this.m_generatedFiles.ToArray();

				if (m_interaction != null)
				{
					// The result is reported as one pattern for single file output, non-database
					// sources, C# and executable output. Otherwise it is reported as the array of
					// generated files.
					if (!Options.GenerateMultipleFiles || Options.SourceType != ScriptSourceType.Database ||
						Options.OutputType == Enums.OutputType.NETExecutable || Options.OutputType == Enums.OutputType.CSharp)
					{
						// filePattern is never assigned in this method, so the single result is
						// always an empty string.
						var interactionArgs =
							new InteractionArgs(false, string.Empty, InteractionArgs.Status.Result)
							{
								Result = filePattern
							};
						m_interaction.Interaction(Thread.CurrentThread, interactionArgs);
					}
					else
					{
						var interactionArgs =
							new InteractionArgs(false, string.Empty, InteractionArgs.Status.ResultArray)
							{
								ResultArray = sepResArray
							};
						m_interaction.Interaction(Thread.CurrentThread, interactionArgs);
					}
				}
				if (ScriptProject.IsGuiMode)
				{
					if (ScriptProject.Instance.Options.OutputType == Enums.OutputType.SourceControl ||
					      ScriptProject.Instance.Options.OutputType == Enums.OutputType.ScriptFolder)
					{
						if (ScriptProject.Instance.Options.SourceControlConnection.IsNative)
							m_project.StageStart(ProgressStage.ProcessScc, MainForm.Instance.ResultFilesCount + 1);
						else
							m_project.StageStart(ProgressStage.ProcessScc, -1);

						MainForm.Instance.ProcessScc();
					    if (ScriptProject.IsGuiMode && Options.OutputType == Enums.OutputType.SourceControl ||
					        Options.OutputType == Enums.OutputType.ScriptFolder)
					    {
						    // Output paths are rewritten from the local output folder to the
						    // source control folder before the array is used further. For example,
						    // OutputDir "C:\out" and a file "C:\out\dbo.T.sql" under folder "$/db"
						    // give "$/db\dbo.T.sql".
						    for (int i = 0; i < sepResArray.Length; i++)
						    {
							    var sp = sepResArray[i];
							    sp.FileName = sp.FileName.Replace(MainForm.Instance.OutputDir, string.Empty);
							    sp.FileName = Path.Combine(Options.SourceControlConnection.SourceControlFolder,
								    sp.FileName);
							    sepResArray[i] = sp;
						    }
					    }
                    }

				}
			}
			catch (StopException)
			{
				// A user stop or a write failure ends the run with false instead of an exception.
				// Other exception types still reach the caller.
				result = false;
			}
			catch (UnauthorizedAccessException)
			{ // Cannot write result file
				result = false;
			}
			catch (IOException)
			{ // Cannot write result file
				result = false;
			}
			catch (SourceControlErrorException)
			{
				//fail to connect to source control - presumably not good credentials or similar
				result = false;
			}
			finally
			{
				// Clean the temp file
				CleanupFile(NameForTemporaryWhereFile);
				// The temporary where, update and values files are removed even if generation
				// fails.
				CleanupFile(NameForTemporaryUpdateFile);
				CleanupFile(NameForTemporaryValuesFile);
				m_isScriptProcess = false;
				// m_generatedFiles is set to null, so it can only be used while Process is
				// running.
				m_generatedFiles = null;
			}
			AppLog.Info($"Generation {Options.OutputType.ToString()} finished");
			return result;
		}

		/// <summary>
		/// Tests if any of the files to be generated already exist
		/// </summary>
		/// <param name="fileList">The list of files</param>
		/// <returns>True if no file would be overwritten</returns>
		internal bool TestForOverwrite(out string fileList)
		{
			// Files from all databases are gathered in one sorted list, so a path is checked once
			// and the report comes out in order. Unlike FileList, both structure and data files
			// are checked whatever the mode is.
			bool result = true;
			SortedList<string, string> fileNamesList = new SortedList<string, string>();
			foreach (DBInfo db in m_dbs.Values)
			{
				// The target folder depends on whether more than one database is scripted.
				string thisDir = GetTargetDirectory(db, m_dbs.Count > 1);
				FillFileNamesList(thisDir, fileNamesList, GetSortedCheckedObjects(db.StructureRows.Values), db);
				FillFileNamesList(thisDir, fileNamesList, GetSortedCheckedObjectsForData(db.DataRows.Values), db);
			}
			StringBuilder builder = new StringBuilder();
			foreach (string fileName in fileNamesList.Keys)
			{
				if (File.Exists(fileName))
				{
					result = false;
					builder.AppendLine(fileName);
				}
			}
			fileList = builder.ToString();
			return result;
		}

		/// <summary>
		/// Gets the count of files that will be generated.
		/// </summary>
		/// <param name="count">out parameter of the count</param>
		/// <returns>The expected file list</returns>
		internal string FileList(out int count)
		{
			SortedList<string, string> fileNamesList = new SortedList<string, string>();
			foreach (DBInfo db in m_dbs.Values)
			{
				string thisDir = GetTargetDirectory(db, m_dbs.Count > 1);
				if (ScriptProject.Instance.Options.Mode == Enums.Mode.Both ||
					ScriptProject.Instance.Options.Mode == Enums.Mode.Structure)
					FillFileNamesList(thisDir, fileNamesList, GetSortedCheckedObjects(db.StructureRows.Values), db);
				if (ScriptProject.Instance.Options.Mode == Enums.Mode.Both ||
					ScriptProject.Instance.Options.Mode == Enums.Mode.Data)
					FillFileNamesList(thisDir, fileNamesList, GetSortedCheckedObjectsForData(db.DataRows.Values), db);
			}
			// The count is of distinct paths, so two objects that map to the same file count as
			// one.
			count = fileNamesList.Count;
			StringBuilder builder = new StringBuilder();
			foreach (string fileName in fileNamesList.Keys)
			{
				builder.AppendLine(fileName);
			}
			return builder.ToString();
		}


		/// <summary>
		/// Gets if the datarows in the database are checked
		/// </summary>
		/// <param name="dbname">The name of the database</param>
		/// <param name="isTreat">Indicates if to treat unloaded projects, </param>
		/// <returns>True if has checked data</returns>
		internal bool HasCheckedObjectsForData(string dbname, bool isTreat)
		{
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			//if it is loaded test it
			if (dbInfo != null)
			{
				foreach (BaseRow rows in dbInfo.DataRows.Values)
					if ((rows.Checked ^ isTreat) && (!rows.Filtered && rows.Matched))
						//return a true if  (nottreat and something is checked) or (treat and something is not checked)
						return true;
			}
			else
			{	//try get it from project
				bool isNameDifferent = false;
				bool isNew = false;
				bool isDestModified = false;
				bool isFilterModified = false;
				// The database is not loaded, so the answer comes from the saved project state.
				m_project.CheckProjectDocumentForUnload(dbname, ref isNameDifferent, ref isNew, ref isDestModified, ref isFilterModified);
				//if is treat and one database should be treted but is not differnt it is worth to search second
				//if old is true and differnet is also true 
				if (isFilterModified && isTreat)
					return false;
				if ((!isNew && !isFilterModified) && isTreat)
					//return a true - as a project for referenced database can change state of all objects
					return true;
				//else return isNew this is ok when not treat
				return isNew;
			}
			return false;
		}
		/// <summary>
		/// Gets the count of the structures for the given database
		/// </summary>
		/// <param name="dbname">The name og the database</param>
		/// <returns>The count</returns>
		internal int GetObjectsCountForStructure(string dbname)
		{
			int count = 0;
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				count += dbInfo.StructureRows.Values.Count;
			}
			return count;
		}
		/// <summary>
		/// Gets the count of the objects for the given database
		/// </summary>
		/// <param name="dbname">The name of the database</param>
		/// <returns>The count</returns>
		internal int GetObjectsCountForData(string dbname)
		{
			int count = 0;
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				count += dbInfo.DataRows.Values.Count;
			}
			return count;
		}

		/// <summary>
		/// Gets hte checked objects count for structure 
		/// </summary>
		/// <param name="dbname">The database</param>
		/// <param name="isTreat">Indicator for Treat mode</param>
		/// <returns>The count</returns>
		internal int GetCheckedObjectsCountForStructure(string dbname, bool isTreat)
		{
			int count = 0;
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				foreach (BaseRow rows in dbInfo.StructureRows.Values)
					if ((rows.Checked ^ isTreat) && (!rows.Filtered && rows.Matched))
						count++;
			}
			return count;
		}

		/// <summary>
		/// Gets the checked objects count for data
		/// </summary>
		/// <returns>The count</returns>
		internal int GetCheckedObjectsCountForData()
		{
			int count = 0;

			foreach (var dbInfo in m_dbs.Values)
			{
				if (dbInfo.IsLoad)
				{
					foreach (BaseRow rows in dbInfo.DataRows.Values)
						if (rows.Checked && !rows.Filtered && rows.Matched)
							count++;
				}
			}
			return count;
		}

		//<summary>
		// Gets the number of coutnted structures
		//</summary>
		internal int GetCheckedObjectsCountForStructure()
		{
			int count = 0;

			foreach (var dbInfo in m_dbs.Values)
			{
				if (dbInfo.IsLoad)
				{
					foreach (BaseRow rows in dbInfo.StructureRows.Values)
						if (rows.Checked && !rows.Filtered && rows.Matched)
							count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Gets the count of checked objects for the data
		/// </summary>
		/// <param name="dbname">The name of the database</param>
		/// <param name="isTreat">True if should treat unloaded projects</param>
		/// <returns>The count</returns>
		internal int GetCheckedObjectsCountForData(string dbname, bool isTreat)
		{
			int count = 0;
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				foreach (BaseRow rows in dbInfo.DataRows.Values)
					if ((rows.Checked ^ isTreat) && ((!rows.Filtered) && (rows.Matched)))
						count++;
			}
			return count;
		}


		/// <summary>
		/// Gets if the structure rows are checked
		/// </summary>
		/// <param name="dbname">The name of the database</param>
		/// <param name="isTreat">True if should treat unloaded projects</param>
		/// <returns>True if something is checked</returns>
		internal bool HasCheckedObjectsForStructure(string dbname, bool isTreat)
		{
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				foreach (BaseRow rows in dbInfo.StructureRows.Values)
					if ((rows.Checked ^ isTreat) && (!rows.Filtered && rows.Matched))
						return true;
			}
			else
			{
				//try get it from project
				bool isNew = false;
				bool isDataNew = false;
				bool isModified = false;
				bool isDataModified = false;
				m_project.CheckProjectDocumentForUnload(dbname, ref isNew, ref isDataNew,
					ref isModified, ref isDataModified);
				//if is treat and one database should be treted but is not differnt it is worth to search second
				//if old is true and differnet is also true 
				if (isModified && isTreat)
					return false;
				if ((!isNew && !isModified) && isTreat)
					//return a true - as a project for referenced database can change state of all objects
					return true;
				//else return isNew this is ok when not treat
				return isNew;
			}
			return false;
		}

		/// <summary>
		/// Indicates is the files are checked
		/// </summary>
		/// <param name="isTreat">Indicator for Treat mode</param>
		internal bool HasCheckedObjectsForFile(bool isTreat, bool ignoreTreat)
		{
			bool hasMatch = false;
			foreach (FileRow file in FileRows)
			{
				if (file.Checked && !file.Filtered && !file.Matched)
					hasMatch = true;
				if ((file.Checked ^ isTreat) && (!file.Filtered && !file.Matched))
					return true;
			}
			if (isTreat && hasMatch && ignoreTreat)
				return true;
			return false;
		}
		/// <summary>
		/// Gets the count of the structures that are not checked
		/// </summary>
		/// <param name="dbname">The database name</param>
		/// <returns>The count of the structures</returns>
		internal int GetExcludedObjectsCountForStructure(string dbname)
		{
			int count = 0;
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				foreach (BaseRow rows in dbInfo.StructureRows.Values)
					if (!rows.Filtered && !rows.Matched)
						count++;
			}
			return count;
		}
		/// <summary>
		/// Gets the count of the data that is not checked
		/// </summary>
		/// <param name="dbname">The database name</param>
		/// <returns>The count of the data</returns>
		internal int GetExcludedObjectsCountForData(string dbname)
		{
			int count = 0;
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
			{
				foreach (BaseRow rows in dbInfo.DataRows.Values)
					if (!rows.Filtered && !rows.Matched)
						count++;
			}
			return count;
		}
		/// <summary>
		/// Gets if the database has any objcets
		/// </summary>
		/// <param name="dbname">The database name</param>
		/// <returns>true if has objects</returns>
		internal bool HasObjects(string dbname)
		{
			DBInfo dbInfo = GetLoadedDbsByName(dbname);
			if (dbInfo != null)
				return dbInfo.StructureRows.Count > 0;
			// A database that is not loaded is taken to have objects.
			return true;
		}
		/// <summary>
		/// Gets if the current database is checked
		/// </summary>
		/// <returns>true if has checked</returns>
		internal bool HasCheckedObjectsForDataCurrent()
		{
			foreach (BaseRow rows in m_dataRows.Values)
			{
				if (rows.Checked && !rows.Filtered && rows.Matched)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Clear out the matched property of the list
		/// </summary>
		/// <param name="isStructure">Indicates if to reset only structures or data</param>
		internal void SetMatched(bool isStructure)
		{
			// Resets Matched to true on the structure or data display list. A list that is null is
			// left alone.
			IEnumerable list;
			if (isStructure)
				list = m_displayStructureRow;
			else
				list = m_displayDataRow;
			if (list != null)
			{
				foreach (BaseRow row in list)
				{
					row.Matched = true;
				}
			}
		}
		/// <summary>
		/// Clears out the matched property of the file list
		/// </summary>
		internal void SetFileMatched()
		{
			if (m_displayFileRow != null)
			{
				foreach (FileRow file in m_displayFileRow)
				{
					file.Matched = true;
				}
			}
		}
		/// <summary>
		/// Includes all of the elements that is needed
		/// </summary>
		/// <param name="col">The collectoin to search</param>
		/// <param name="row">The current element</param>
		internal void RecurseIncludeDep(ref Hashtable col, BaseRow row)
		{
			if (row.Dependencies.Count > 0)
			{
				foreach (BaseRow dep in row.Dependencies.Values)
				{
					// Each dependency is added once, keyed by Identifier, before recursing into
					// it. This stops cycles from recursing forever. Dependencies that fail the
					// project filter are not followed.
					if ((CheckFiltered(row.Database, dep.Reference)) && (col[dep.Identifier] == null))
					{
						col[dep.Identifier] = dep;
						RecurseIncludeDep(ref col, dep);
					}
				}
			}
		}
		/// <summary>
		/// Gets the script for the level of tags
		/// </summary>
		/// <param name="template">The template to script</param>
		/// <param name="opts">The project options</param>
		/// <returns>The script block</returns>
		internal string ScriptLevelForPreview(string template, ProjectOptions opts)
		{
			StringBuilder sb = new StringBuilder(template);
			// Builds the script or file list before the tags are set; the returned list itself is
			// not used here.
			if (opts.SourceType != ScriptSourceType.Database)
				GetScriptFilesList();
			else
				GetScriptTableList(true, null, null);
			TagsHelper.Instance.Template = sb.ToString();
			TagsHelper.Instance.ObjName = opts.SourceType == ScriptSourceType.Database ? m_database.DatabaseInfo.DatabaseName : "files";
			TagsHelper.Instance.ObjOwner = string.Empty;
			TagsHelper.Instance.ObjType = 0;
			TagsHelper.Instance.Database = opts.SourceType == ScriptSourceType.Database ? ScriptProject.Instance.GetDbsName("; ") : "none";
			TagsHelper.Instance.Mode = opts.Mode;
			TagsHelper.Instance.Server = opts.SourceType == ScriptSourceType.Database ? m_database.DatabaseInfo.ServerName : "none";
			// With Windows authentication the user tag is the Windows user name, otherwise it is
			// the SQL login.
			TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection
										? CurrentSession.WinAuthUserName
										: m_database.DatabaseInfo.Login;
			TagsHelper.Instance.Major = opts.MajorVersion;
			TagsHelper.Instance.Minor = opts.MinorVersion;
			TagsHelper.Instance.Build = opts.BuildVersion;
			return TagsHelper.Instance.GetFull();
		}


		/// <summary>
		/// Gets the script for the object level
		/// </summary>
		/// <param name="template">The template to format</param>
		/// <param name="opts">The project options</param>
		/// <returns>The script block</returns>
		internal string ObjectLevelForPreview(string template, ProjectOptions opts)
		{
			StringBuilder sb = new StringBuilder(template);
			TagsHelper.Instance.Template = sb.ToString();
			// Fixed sample values show a stored procedure dbo.sample in the preview.
			TagsHelper.Instance.ObjName = "sample";
			TagsHelper.Instance.ObjOwner = "dbo";
			TagsHelper.Instance.ObjType = SqlObjClass.storedProcedure;
			TagsHelper.Instance.Database = m_database.DatabaseInfo.DatabaseName;
			TagsHelper.Instance.Mode = opts.Mode;
			TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
			TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection
				? CurrentSession.WinAuthUserName
				: m_database.DatabaseInfo.Login;
			TagsHelper.Instance.Major = opts.MajorVersion;
			TagsHelper.Instance.Minor = opts.MinorVersion;
			TagsHelper.Instance.Build = opts.BuildVersion;
			return TagsHelper.Instance.GetFull();
		}

		/// <summary>
		/// Gets the table script list that should be scripted for preview
		/// </summary>
		/// <returns>The table script list</returns>
		internal string GetObjectList()
		{
			// The same list as in the database preview, with no extra filters.
			return GetScriptTableList(true, null, null);
		}
		#endregion

		#region role user dependency
		/// <summary>
		/// For producing dependency between role and user/appRole
		/// </summary>
		/// <param name="dbi"></param>
		private static void SetRoleUserDeps(DBInfo dbi)
		{
			// Any error here is swallowed, so a role with missing members only loses ordering and
			// does not stop scripting.
			try
			{
				foreach (StructureRow structureRow in dbi.StructureRows.Values)
				//search role rows of structures
				{
					if (structureRow.Type == SqlObjClass.role)
					{
						if (structureRow.Reference is SqlRole role)
						{
							foreach (string member in role.RoleMembers)
							//search members and take user/appRoles
							{
								// A member is looked up first as a user, then as a role, then as
								// an application role. The first match becomes a dependency of the
								// role, and a member that is not found is skipped.
								BaseRow row = FindObjectByName("*", member,
									SqlObjClass.user.ToString(), dbi);
								if (row != null)
									structureRow.Dependencies[row.Identifier] = row;
								else
								{
									row = FindObjectByName("*", member,
										SqlObjClass.role.ToString(), dbi);
									if (row != null)
										structureRow.Dependencies[row.Identifier] = row;
									else
									{
										row = FindObjectByName("*", member,
											SqlObjClass.appRole.ToString(), dbi);
										if (row != null)
											structureRow.Dependencies[row.Identifier] = row;
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		#endregion
		/// <summary>
		/// Encodes the file strig
		/// </summary>
		private static string BuildFileNameForDb(string serverName, string dbName)
		{
			// Gives "server_db.sql", encoded for use as a file name. For example, "SRV" and
			// "Sales" give "SRV_Sales.sql".
			return Commons.EncodeFileName(string.Format(CultureInfo.CurrentCulture, "{0}_{1}.sql", serverName, dbName));
		}
	}
}
