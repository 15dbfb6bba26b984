/*
 * Fetches a source-control project into a local working folder, then either lists the files there
 * that match a type-to-file-name map or refreshes a single file. Both fetch paths run the same
 * sequence on the shared SrcControl singleton. They select the implementor by type, set the
 * connection string and working folder, connect, find the repository node and bind its local path.
 * They then pull by label or latest version and disconnect in a finally block. Responses are
 * checked by ProcessError, and failures surface as SourceControlErrorException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.CoreProject.AddIns;
using SelsaRen.Script.Properties;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Script
{
	public class SCFolderInfo : ScFolderInfoBase
	{
		#region overriden members

		/// <summary>
		/// Returns false only when a label is configured and the file does not carry it. A file
		/// that cannot be found also returns true.
		/// </summary>
		public override bool ReloadFile(string fileName)
		{
			return GetFileNative(fileName);
		}

		/// <summary>
		/// The object type argument is not used; only the map decides which files are listed.
		/// </summary>
		protected override IList<string> GetFilesInternal(SqlObjClass type, DbTypeToFileNameMap map)
		{
			return GetFilesNative(map);
		}

		#endregion

		/// <summary>
		/// Null or empty responses pass silently. Only a response flagged as an error throws, and
		/// it carries the provider's message.
		/// </summary>
		private static void ProcessError(ISourceControlResponse response)
		{
			if (response != null && !response.IsEmpty && response.IsError)
				throw new SourceControlErrorException(response.ErrorMessage);
		}

		/// <summary>
		/// Files are fetched straight into the working folder. Folders are fetched recursively into
		/// WorkingFolder\Name.
		/// </summary>
		private void ProcessOneItemByLabel(ISourceControlItem item)
		{
			ISourceControlFile file = item as ISourceControlFile;
			if (null != file)
			{
				ProcessError(file.GetByLabel(m_connectionInfo.Label, m_connectionInfo.WorkingFolder, true));
			}
			else
			{
				ISourceControlFolder folder = item as ISourceControlFolder;
				if (null != folder)
				{
					string localPath = m_connectionInfo.WorkingFolder + "\\" + folder.Name;
					ProcessError(folder.GetByLabel(m_connectionInfo.Label, localPath, true, true));
				}
			}
		}

		private void ProcessOneItemLatestVersion(ISourceControlItem item)
		{
			ISourceControlFile file = item as ISourceControlFile;
			if (null != file)
			{
				ProcessError(file.GetLatestVersion(m_connectionInfo.WorkingFolder, true));
			}
			else
			{
				ISourceControlFolder folder = item as ISourceControlFolder;
				if (null != folder)
				{
					string localPath = m_connectionInfo.WorkingFolder + "\\" + folder.Name;
					ProcessError(folder.GetLatestVersion(localPath, true, true));
				}
			}
		}

		/// <summary>
		/// Clears the read-only flag before deleting so that read-only working copies can be
		/// removed. A failed file delete propagates, but a failed directory delete is ignored.
		/// </summary>
		public void ClearFolder()
		{
			if (!Directory.Exists(m_connectionInfo.WorkingFolder))
				return;

			DirectoryInfo di = new DirectoryInfo(m_connectionInfo.WorkingFolder);
			foreach (FileInfo file in di.GetFiles("*", SearchOption.AllDirectories))
			{
				try
				{
					file.IsReadOnly = false;
					file.Delete();
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			foreach (DirectoryInfo df in di.GetDirectories())
			{
				try
				{
					df.Delete(true);
				}
				catch (Exception)
				{ }
			}
		}

		/// <summary>
		/// Example: ProjectPath "$/Proj/Src/" becomes "$\Proj\Src\", then "$\Proj\Src", then
		/// "\Proj\Src", then "Proj\Src". With WorkingFolder "C:\W\" the result is "C:\W\Proj\Src".
		/// A path that reduces to empty, such as "$/", returns the working folder unchanged.
		/// </summary>
		internal string GetWorkingFolder()
		{
			string SCType = m_connectionInfo.SourceControlType;

			// Only these provider types place the project tree under the working folder; any other
			// type uses the working folder itself.
			if (SCType.Contains("Git") || SCType.Contains("Mercurial") || SCType.Contains("Subversion") || SCType.Contains("Team Foundation"))
			{
				string projectPath = m_connectionInfo.ProjectPath.Trim();
				projectPath = projectPath.Replace("/", "\\");
				projectPath = projectPath.TrimEnd('\\');
				projectPath = projectPath.TrimStart('$');
				projectPath = projectPath.TrimStart('\\');

				if (string.IsNullOrEmpty(projectPath))
					return m_connectionInfo.WorkingFolder;
				else
					return m_connectionInfo.WorkingFolder.TrimEnd('\\') + "\\" + projectPath;
			}
			else
				return m_connectionInfo.WorkingFolder;
        }

		private IList<string> GetFilesNative(DbTypeToFileNameMap map)
		{
			SrcControl srcControl = SrcControl.Instance;
			if (srcControl.SetActiveSourceControlImplementor(m_connectionInfo.SourceControlType))
			{
				srcControl.SetConnectionString(m_connectionInfo.ToString());
				srcControl.SetWorkingFolder(m_connectionInfo.WorkingFolder);

				// The working folder is wiped before each fetch unless the type contains "Team
				// Foundation Server" or "Git".
				if (!m_connectionInfo.SourceControlType.Contains("Team Foundation Server") && !m_connectionInfo.SourceControlType.Contains("Git"))
				{
					ClearFolder();
				}
				
				// Also covers the case where ClearFolder returned early because the folder was
				// missing.
				if (!Directory.Exists(m_connectionInfo.WorkingFolder))
				{
					Directory.CreateDirectory(m_connectionInfo.WorkingFolder);
				}
				try
				{
					// Thrown inside the try, so this message also passes through the catch below
					// and loses its trailing periods.
					if (!srcControl.Connect())
                        throw new SourceControlErrorException(string.Format(Properties.strings.ErrorConnectionToSC, m_connectionInfo.Server, srcControl.ErrorMessage));

					ISourceControlFolder repository = srcControl.FindRepositoryNodeWhenTreeDoesntExpanded(m_connectionInfo.ProjectPath);
					if (repository == null)
						throw new SourceControlErrorException(string.Format(Properties.strings.ProjectNotFound, m_connectionInfo.ProjectPath));
					try
					{
                        // Example: WorkingFolder "C:\W" plus ProjectPath "$/Proj/Src" gives "C:\W"
                        // + "\Proj\Src" = "C:\W\Proj\Src". No separator is inserted, so the result
                        // depends on the path text after '$'.
                        if (m_connectionInfo.SourceControlType.Contains("Team Foundation") && !string.IsNullOrEmpty(m_connectionInfo.ProjectPath))
                        {
                            var localPath = m_connectionInfo.WorkingFolder + m_connectionInfo.ProjectPath.TrimStart('$').Replace("/", "\\");
							repository.SetLocalPath(localPath, true);
						}
						else
						{
							repository.SetLocalPath(m_connectionInfo.WorkingFolder, true);
						}
					}
					catch (Exception ex)
					{
						throw new SourceControlErrorException(ex.Message);
					}

					// A label takes precedence over latest version. Mercurial without a label uses
					// Get instead of GetLatestVersion.
					if (!string.IsNullOrEmpty(m_connectionInfo.Label))
					{
						ProcessError(repository.GetByLabel(m_connectionInfo.Label, m_connectionInfo.WorkingFolder, true, true));
					}
					else
					{
						if (m_connectionInfo.SourceControlType.Contains("Mercurial"))
						{
							ProcessError(repository.Get(true, true));
						}
						else
						{
							ProcessError(repository.GetLatestVersion(m_connectionInfo.WorkingFolder, true, true));
						}
					}

					// Used as a case-insensitive set, so a path matched by several map items (same
					// folder and extension) is listed once.
					Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					foreach (DbTypeToFileNameMapItem mapItem in map.Items)
					{
						string workingFolder = GetWorkingFolder();
						// The string BuildFileName returns for empty arguments is appended as a
						// subfolder name.
						if (mapItem.WriteToSubfolder)
						{
							workingFolder = workingFolder + @"\"
								+ mapItem.BuildFileName("", "", null, null);
						}

						if (Directory.Exists(workingFolder))
						{
							// Only the folder's top level is searched, with the pattern "*" plus
							// the item's extension.
							foreach (string itmFile in Directory.GetFiles(workingFolder,
								"*" + mapItem.Extension))
							{
								if (!result.ContainsKey(itmFile))
									result.Add(itmFile, itmFile);
							}
						}
					}
					return new List<string>(result.Keys);
				}
				catch (SourceControlErrorException ex)
				{
                    // Project-not-found errors are rethrown unchanged; every other source-control
                    // error is rewrapped with trailing periods trimmed.
                    if (ex.Message.StartsWith(String.Format(Properties.strings.ProjectNotFound, m_connectionInfo.ProjectPath)))
						throw ex;
					else
						throw new SourceControlErrorException(ex.Message.TrimEnd('.'));
				}
				finally
				{
					// Runs on success and on failure, so NeedReload is cleared and the connection
					// closed even when the fetch throws.
					this.NeedReload = false;
					srcControl.Disconnect();
				}
			}
			else
				throw new SourceControlErrorException(srcControl.ErrorMessage);
		}

		private bool GetFileNative(string fileName)
		{
			bool bRet = true;

			SrcControl srcControl = SrcControl.Instance;
			if (srcControl.SetActiveSourceControlImplementor(m_connectionInfo.SourceControlType))
			{
				srcControl.SetConnectionString(m_connectionInfo.ToString());
				srcControl.SetWorkingFolder(m_connectionInfo.WorkingFolder);
				try
				{
					if (!srcControl.Connect())
						throw new SourceControlErrorException(string.Format(Properties.strings.ErrorConnectionToSC, m_connectionInfo.Server, srcControl.ErrorMessage));

					ISourceControlFolder repository = srcControl.FindRepositoryNodeWhenTreeDoesntExpanded(m_connectionInfo.ProjectPath);
					if (repository == null)
						throw new SourceControlErrorException(string.Format(Properties.strings.ProjectNotFound, m_connectionInfo.ProjectPath));
					try
					{
						repository.SetLocalPath(m_connectionInfo.WorkingFolder, true);
					}
					catch (Exception ex)
					{
						throw new SourceControlErrorException(ex.Message);
					}
					// The file is looked up as ProjectPath + "/" + fileName. If it is not found,
					// nothing is fetched and the method still returns true.
					ISourceControlFile File = repository.Find(m_connectionInfo.ProjectPath + "/" + fileName) as ISourceControlFile;
					if (File != null)
					{
						if (!string.IsNullOrEmpty(m_connectionInfo.Label))
						{
							// Returning here still runs the finally block, so the connection is
							// closed.
							if (File.Labels.Find(m_connectionInfo.Label) == null)
								return false;
							else
								ProcessError(File.GetByLabel(m_connectionInfo.Label, m_connectionInfo.WorkingFolder, true));
						}
						else
							ProcessError(File.GetLatestVersion(m_connectionInfo.WorkingFolder, true));
					}
				}
				finally
				{
					srcControl.Disconnect();
				}
			}
			else
				throw new SourceControlErrorException(srcControl.ErrorMessage);

			return bRet;
		}
    }
}
