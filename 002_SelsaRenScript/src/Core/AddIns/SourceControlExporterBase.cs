using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Common.Cli;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Script.UI;
using SelsaRen.Common.SC;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.Core.AddIns
{
	/// <summary>
	/// Base class logic for all Source Control exports
	/// </summary>
	internal abstract class SourceControlExporterBase : IDisposable
	{
		/// <summary>
		/// Error message for IO and unauthorized access exceptions
		/// </summary>
		private const string ERROR_MESSAGE = "There was an error when processing files.";
		/// <summary>
		/// Base directory for all scripts and DB objects definitions
		/// </summary>
		private readonly string m_rootScriptFolder;
		/// <summary>
		/// Collection of script files and DB objects definitions
		/// </summary>
		private readonly ICollection<string> m_files;

		/// <summary>
		/// Temporary folder where SelsaRen Scripting will copy files 
		/// </summary>
		private static string s_tempDirectory;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SourceControlExporterBase"/> class
		/// </summary>
		/// <param name="rootScriptsFolder">Base directory for all scripts and DB objects definitions</param>
		/// <param name="files">Collection of scripts and DB objects definitions where Source Control operation will be executed</param>
		public SourceControlExporterBase(string rootScriptsFolder, ICollection<string> files)
		{
			// The root must be stored before the loop, because GetRelativePath(file) reads
			// RootScriptFolder. A file that lies outside the root is stored as an empty string.
			m_rootScriptFolder = rootScriptsFolder;
			var relativePaths = new List<string>(files.Count);
			foreach (var file in files)
			{
				relativePaths.Add(GetRelativePath(file));
			}
			m_files = relativePaths;
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="SourceControlExporterBase"/> class
		/// </summary>
		/// <remarks>
		/// Use C# destructor syntax for finalization code
		/// </remarks>
		~SourceControlExporterBase()
		{
			//  Simply call Dispose(false)
			Dispose(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Event that is invoked when there's progress notification for Source Control provider
		/// </summary>
		public event ProgressStatusEventHandler Status;

		/// <summary>
		/// Event that is invoked for a message that is verbose enough to be logged
		/// </summary>
		public event Action<string> VerboseMessage;

		#endregion

		/// <summary>
		/// Gets a temporary directory
		/// </summary>
		public static string TempDirectory
		{
			get
			{
				if (s_tempDirectory == null)
				{
					// Built once per process and shared by every exporter. Spaces are dropped from
					// the company and product names, and a trailing backslash is appended, giving
					// LocalApplicationData\Company\Product\SourceControl\Temp\.
					string tempDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					tempDirectory = Path.Combine(tempDirectory, IProductInfo.CompanyName.Replace(" ", String.Empty));
					tempDirectory = Path.Combine(tempDirectory, ((IProductInfo)ProductInfo.Instance).ProductName.Replace(" ", String.Empty));
					tempDirectory = Path.Combine(tempDirectory, @"SourceControl\Temp");
					s_tempDirectory = tempDirectory + @"\";
				}
				return s_tempDirectory;
			}
		}
		/// <summary>
		/// Resets the flag to cancel the execution
		/// </summary>
		public void ResetCancel()
		{
			// The flag stays set after a cancel, so it has to be cleared before the exporter is
			// reused.
			m_cancelExecution = false;
		}
		/// <summary>
		/// Sets a value indicating the flag to cancel the execution
		/// </summary>
		public void CancelExecution()
		{
			// This only sets the flag. Work stops at the next ExitIfCancel call.
			m_cancelExecution = true;
		}
		#region Source control metdoas

		/// <summary>
		/// Gets a value indicating whether should this export notify for 
		/// progress of the operation
		/// </summary>
		public abstract bool SupportsProgressNotification { get; }

		/// <summary>
		/// Commits ceratain DB objecs definitions, via VCS
		/// </summary>
		/// <param name="silent">When true the execution won't be interpreted or result in an exception</param>
		/// <returns>True when succeeded</returns>
		public bool DoExport(bool silent)
		{
			// An empty file list throws before the try block, so DoCleanup does not run. CLI mode
			// gets a CliException with an error code, and GUI mode gets a
			// SourceControlErrorException.
			if (m_files.Count == 0)
			{
				if (!UiHelper.IsGUIMode)
				{
					throw new CliException((int)CliErrorCode.ErrorExecutingOperation, "There're no files to process for Source Control.");	
				}
				throw new SourceControlErrorException("There're no files to process for Source Control.");
			}

			// Only IO and access errors are translated. Any other exception, including
			// StopException from a cancel, reaches the caller unchanged.
			try
			{
				return DoExportInternal(silent);
			}
			catch (IOException ex)
			{
				if (!UiHelper.IsGUIMode)
				{
					throw new CliException((int)CliErrorCode.IOError, ERROR_MESSAGE + " " + ex.Message);	
				}
				throw new SourceControlErrorException(ERROR_MESSAGE + " " + ex.Message);			
			}
			catch (UnauthorizedAccessException ex)
			{
				if (!UiHelper.IsGUIMode)
				{
					throw new CliException((int)CliErrorCode.UnauthorziedAccess, ERROR_MESSAGE + " " + ex.Message);
				}
				throw new SourceControlErrorException(ERROR_MESSAGE + " " + ex.Message);			
			}
			finally
			{
				// Runs after both success and failure, and deletes the shared temp folder.
				DoCleanup();
			}
		}
		#endregion

		/// <summary>
		/// Commits ceratain DB objecs definitions, via VCS
		/// </summary>
		public void DoExport()
		{
			DoExport(false);
		}
		/// <summary>
		/// Its result becomes the return value of DoExport, and it only runs when there is at least
		/// one file.
		/// </summary>
		protected abstract bool DoExportInternal(bool silent);
		#region IDisposable Members

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Strips off the full path as send from UI by 
		/// removing the base path name
		/// </summary>
		/// <param name="fullPath">Fill path to be stripped down</param>
		/// <param name="rootPath">Root path against which to strip from full path</param>
		/// <returns>Relative path to the active script folder</returns>
		protected static string GetRelativePath(string fullPath, string rootPath)
		{
			string ret = String.Empty;

			// If the root is not found, the result is an empty string.
			if (fullPath.IndexOf(rootPath) == -1)
			{
				return ret;
			}
			// Example: "C:\Scripts\Tables\A.sql" with root "C:\Scripts" gives "\Tables\A.sql", and
			// the leading slash is removed next.
			ret = fullPath.Substring(rootPath.Length, fullPath.Length - rootPath.Length);
			ret = RemoveInitialSlash(ret);

			return ret;
		}

		/// <summary>
		/// When overriden executes custom log when receieved message is verbose enough
		/// </summary>
		/// <param name="msg"></param>
		protected virtual void OnVerboseMessage(string msg)
		{
			// With no subscribers, the message is dropped.
			if (VerboseMessage != null)
			{
				VerboseMessage(msg);
			}
		}

		public string Comment
		{
			get
			{
				// Null or empty falls back to a date/time template. The value goes through
				// GetLabel on every read, so two reads can differ.
				if (m_comment == null || m_comment == String.Empty)
				{
					return TagsHelper.Instance.GetLabel("Comment_%Date%_%Time24%");
				}
				return TagsHelper.Instance.GetLabel(m_comment);
			}
			set { m_comment = value; }
		}

		public string CommentForCheckOut
		{
			get
			{
				// A null check-out comment reads as an empty string.
				if (m_commentForCheckOut == null)
				{
					return string.Empty;
				}
				return m_commentForCheckOut;
			}
			set { m_commentForCheckOut = value; }
		}

		public string Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		public string LabelName
		{
			get
			{
				if (m_labelName == null || m_labelName == String.Empty)
				{
					// Only the default label is trimmed. A custom label passes through GetLabel
					// untrimmed.
					return TagsHelper.Instance.GetLabel("Label_%Date%_%Time24%").Trim();
				}
				return TagsHelper.Instance.GetLabel(m_labelName);
			}
			set { m_labelName = value; }
		}

		/// <summary>
		/// Base implementation of Dispose pattern
		/// </summary>
		/// <param name="disposing">When TRUE both managed and unmanaged resources are disposed. When FALSE only unmnaged resources are disposed</param>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Copies the file to the working (Source Control) directory
		/// </summary>
		/// <param name="relativeFileName">Relative path to the active script folder</param>
		/// <returns>Absolute path of the copied file</returns>
		protected string CopyToWorkDirectory(string relativeFileName)
		{
			string absolutePath = Path.Combine(RootScriptFolder, relativeFileName);
			string absoluteWorkingPath = Path.Combine(WorkingFolder, relativeFileName);
			FileInfo fi = new FileInfo(absolutePath);
			FileInfo fc = new FileInfo(absoluteWorkingPath);

			// The copy is skipped when source and target are the same file, since File.Copy onto
			// itself throws IOException.
			if (string.Compare(fi.FullName, fc.FullName, StringComparison.OrdinalIgnoreCase) != 0)
			{
				// File.Copy does not create folders, so the target folder must exist first.
				if (!Directory.Exists(fc.DirectoryName))
				{
					Directory.CreateDirectory(fc.DirectoryName);
				}
				// Overwrites an existing working copy.
				File.Copy(absolutePath, absoluteWorkingPath, true);
			}

			// The working path is returned even when no copy was made.
			return fc.FullName;
		}

		/// <summary>
		/// Strips off the full path as send from UI by 
		/// removing the base path name
		/// </summary>
		/// <param name="fullPath">Fill path to be stripped down</param>
		/// <returns>Relative path to the active script folder</returns>
		protected string GetRelativePath(string fullPath)
		{
			return GetRelativePath(fullPath, RootScriptFolder);
		}

		/// <summary>
		/// Provides user feedback about the export progress
		/// </summary>
		/// <param name="e">Event parameters as containing progress value and message</param>
		protected void OnStatus(ProgressEventArgs e)
		{
			if (Status != null)
			{
				Status(this, e);
			}
		}
		/// <summary>
		/// Throws <see cref="StopException"/> in case cancellation was requested
		/// </summary>
		protected void ExitIfCancel()
		{
			// DoExport does not catch this, so the cancel reaches the caller after cleanup has
			// run.
			if (m_cancelExecution)
			{
				throw new StopException("Operation cancelled by user.");
			}
		}

		/// <summary>
		/// Removes temporary directory
		/// </summary>
		private static void DoCleanup()
		{
			string tempDirectory = TempDirectory;
			// Every failure here is swallowed, so cleanup never hides the export result.
			try
			{
				if (Directory.Exists(tempDirectory))
				{
					// Read-only files would make the recursive delete fail.
					FileUtility.RemoveReadOnly(tempDirectory);
					Directory.Delete(tempDirectory, true);
					// The mapping is reset only when the folder existed and was deleted.
					ScriptProject.Instance.Options.MapDbTypeToFileName.Reset();
				}
			}
			catch (Exception)
			{
				//It doesn't matter if the temporary folder is not created nor cannot be removed - nothing will go wrong
			}
		}

		/// <summary>
		/// Reoves the /directory/ initial slash
		/// </summary>
		/// <param name="path">Directory name to be processed</param>
		/// <returns>Returns directory without the initial slash</returns>
		private static string RemoveInitialSlash(string path)
		{
			string ret = path;
			// At most one leading separator is removed, "\\x" becomes "\x", and an empty input
			// comes back empty.
			if (path.IndexOf(@"\") == 0)
			{
				ret = path.Substring(1, path.Length - 1);
			}
			if (path.IndexOf("/") == 0)
			{
				ret = path.Substring(1, path.Length - 1);
			}
			return ret;		
		}

		#region Properties

		/// <summary>
		/// Gets working folder of of the active source control repository
		/// </summary>
		protected abstract string WorkingFolder { get; }
		protected ICollection<string> Files
		{
			get
			{
				return m_files;
			}
		}
		protected string RootScriptFolder
		{
			get
			{
				return m_rootScriptFolder;
			}
		}
		#endregion
		#region Export properties
		/// <summary>
		/// Changeset label
		/// </summary>
		private string m_labelName = string.Empty;
		/// <summary>
		/// Changeset commit comment
		/// </summary>
		private string m_comment = string.Empty;

		#endregion

		/// <summary>
		/// Comment that will be entered in source control server on Check Out operation
		/// </summary>
		private string m_commentForCheckOut;

		/// <summary>
		/// Export result message
		/// </summary>
		private string m_message;

		/// <summary>
		/// Flag to cancel the execution
		/// </summary>
		private bool m_cancelExecution;

	}
}
