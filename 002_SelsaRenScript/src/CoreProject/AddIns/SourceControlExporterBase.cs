/*
 * Base class for exporters that send a chosen set of script files to source control. The
 * constructor turns each file path into a path relative to the script root. A derived class
 * supplies the working folder and the real work through DoExportInternal. DoExport rejects an
 * empty file list, rewraps IO and access failures as a command-line or GUI error depending on
 * ScriptProject.IsGuiMode, and then tries to delete the shared temp directory whether the export
 * returned or threw. Derived code copies files with CopyToWorkDirectory, reports through OnStatus
 * and OnVerboseMessage, and calls ExitIfCancel between steps so that CancelExecution can stop a
 * run; ResetCancel clears the flag before an instance is reused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Common.Cli;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;
using SelsaRen.Script.UI;


namespace SelsaRen.Script.CoreProject.AddIns
{
    internal abstract class SourceControlExporterBase : IDisposable
    {
        #region Members
        private string m_comment = string.Empty;
        private string m_labelName = string.Empty;
        private readonly string m_rootScriptFolder;
        /// <summary>
        /// Holds paths relative to m_rootScriptFolder, computed once in the constructor; a file
        /// whose path does not contain the root is stored as an empty string.
        /// </summary>
        private readonly ICollection<string> m_files;

        private string m_commentForCheckOut;

        private const string ERROR_MESSAGE = "There was an error when processing files.";
        /// <summary>
        /// Shared by every instance and filled on the first read of TempDirectory.
        /// </summary>
        private static string s_tempDirectory;
        private string m_message;

        /// <summary>
        /// Set by CancelExecution and read by ExitIfCancel; it stays set until ResetCancel is
        /// called.
        /// </summary>
        private bool m_cancelExecution;
        #endregion Members
        public SourceControlExporterBase(string rootScriptsFolder, ICollection<string> files)
        {
            m_rootScriptFolder = rootScriptsFolder;
            // The input is copied into a new list, so later changes to the caller's collection do
            // not change what is exported.
            List<string> list = new List<string>(files.Count);
            foreach (var file in files)
            {
                list.Add(GetRelativePath(file));
            }
            m_files = list;
        }
        ~SourceControlExporterBase()
        {
            Dispose(false);
        }

        #region Events

        public event ProgressStatusEventHandler Status;
        public event Action<string> VerboseMessage;

        #endregion
        #region Propeties
        public static string TempDirectory
        {
            get
            {
                if (s_tempDirectory == null)
                {

                    // Builds LocalApplicationData\company name\product name with spaces
                    // removed\SourceControl\ once, with a trailing backslash; for example a
                    // product named "My Tool" gives the folder "MyTool".
                    s_tempDirectory = Path.Combine(
                      Path.Combine(
                      Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                      Commons.GetCompanyName()),
                      ProductInfo.Instance.ProductName.Replace(" ", string.Empty)),
                      "SourceControl") + @"\";
                }

                return s_tempDirectory;
            }
        }

        public string Comment
        {
            get
            {
                // A comment containing {datetime} goes through CreateLabel; any other comment is
                // expanded by GetLabel, and an empty one falls back to the Comment_%Date%_%Time24%
                // pattern.
                if (m_comment.Contains("{datetime}"))
                {
                    return TagsHelper.Instance.CreateLabel(m_comment);
                }
                if (m_comment == null || m_comment == string.Empty)
                {
                    return TagsHelper.Instance.GetLabel("Comment_%Date%_%Time24%");
                }
                else
                {
                    return TagsHelper.Instance.GetLabel(m_comment);
                }
            }

            set { m_comment = value; }
        }

        public string CommentForCheckOut
        {
            get
            {
                // Returns an empty string instead of null, so callers can pass the value on
                // directly.
                if (m_commentForCheckOut == null)
                    return string.Empty;

                return m_commentForCheckOut;
            }

            set { m_commentForCheckOut = value; }
        }

        public string Message
        {
            get
            {
                return m_message;
            }
            set
            {
                m_message = value;
            }
        }

        public string LabelName
        {
            get
            {
                // Same {datetime} handling as Comment, but an empty name has no default pattern
                // and is passed to GetLabel as it is.
                if (m_labelName.Contains("{datetime}"))
                {
                    return TagsHelper.Instance.CreateLabel(m_labelName);
                }
                if (m_labelName == null || m_labelName == string.Empty)
                {
                    return TagsHelper.Instance.GetLabel(m_labelName);
                }
                else
                {
                    return TagsHelper.Instance.GetLabel(m_labelName);
                }
            }
            set { m_labelName = value; }
        }

        public abstract bool SupportsProgressNotification
        {
            get;
        }
        protected abstract string WorkingFolder
        {
            get;
        }
        protected ICollection<string> Files
        {
            get { return m_files; }
        }
        protected string RootScriptFolder
        {
            get { return m_rootScriptFolder; }
        }
        #endregion
        #region Methods
        public void ResetCancel()
        {
            m_cancelExecution = false;
        }

        public void CancelExecution()
        {
            m_cancelExecution = true;
        }

        /// <summary>
        /// silent is passed to DoExportInternal unchanged, and its result becomes the return value.
        /// </summary>
        public bool DoExport(bool silent)
        {

            if (m_files.Count == 0)
            {
                // Fails before any work: PARSE_ERROR in command-line mode,
                // SourceControlErrorException in GUI mode.
                if (!ScriptProject.IsGuiMode)
                {
                    throw new CliException(CLIError.PARSE_ERROR, "There're no files to process for Source Control.");
                };
                throw new SourceControlErrorException("There're no files to process for Source Control.");
            }
            try
            {
                return DoExportInternal(silent);
            }
            catch (IOException ioe)
            {
                if (!ScriptProject.IsGuiMode)
                {
                    throw new CliException(CLIError.EXECUTION_FILE_ERROR, "There was an error when processing files. " + ioe.Message);
                }
                throw new SourceControlErrorException("There was an error when processing files. " + ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                if (!ScriptProject.IsGuiMode)
                {
                    throw new CliException(CLIError.APPLICATION_CANT_WRITE_TO_FILE, "There was an error when processing files. " + uae.Message);
                }
                throw new SourceControlErrorException("There was an error when processing files. " + uae.Message);
            }
            finally
            {
                // Runs after success, after a caught error and after any other exception, so
                // cleanup is always attempted.
                DoCleanup();
            }
        }

        public void DoExport()
        {
            DoExport(false);
        }

        protected abstract bool DoExportInternal(bool silent);


        public void Dispose()
        {
            // Standard dispose pattern: derived classes release their resources in Dispose(bool),
            // and the finalizer is skipped once this has run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cuts rootPath.Length characters from the front and then drops one leading slash; for
        /// example "C:\Scripts\db\a.sql" with root "C:\Scripts" gives "\db\a.sql" and then
        /// "db\a.sql". If the root does not occur in the path, the result is an empty string.
        /// </summary>
        protected static string GetRelativePath(string fullPath, string rootPath)
        {
            string ret = string.Empty;
            if (fullPath.IndexOf(rootPath) == -1)
            {
                return ret;
            }
            ret = fullPath.Substring(rootPath.Length, fullPath.Length - rootPath.Length);
            ret = RemoveInitialSlash(ret);
            return ret;
        }

        protected virtual void OnVerboseMessage(string msg)
        {
            if (VerboseMessage != null)
            {
                VerboseMessage(msg);
            }
        }
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Copies root\relativeFileName to the same relative place under WorkingFolder, creating
        /// missing folders and overwriting an existing copy. When both paths resolve to the same
        /// file (compared case-insensitively), no copy is made. The full path in the working folder
        /// is returned in either case.
        /// </summary>
        protected string CopyToWorkDirectory(string relativeFileName)
        {
            string source = Path.Combine(RootScriptFolder, relativeFileName);
            string destination = Path.Combine(WorkingFolder, relativeFileName);
            FileInfo sourceFileInfo = new FileInfo(source);
            FileInfo destinationFileInfo = new FileInfo(destination);
            if (string.Compare(sourceFileInfo.FullName, destinationFileInfo.FullName, StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (!Directory.Exists(destinationFileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(destinationFileInfo.DirectoryName);
                }
                File.Copy(source, destination, true);
            }
            return destinationFileInfo.FullName;
        }

        protected string GetRelativePath(string fullPath)
        {
            return GetRelativePath(fullPath, RootScriptFolder);
        }

        protected void OnStatus(ProgressEventArgs e)
        {
            if (Status != null)
            {
                Status(this, e);
            }
        }

        /// <summary>
        /// Meant for derived code at points between steps; the StopException leaves
        /// DoExportInternal, and DoExport's finally still runs cleanup.
        /// </summary>
        protected void ExitIfCancel()
        {
            if (m_cancelExecution)
            {
                throw new StopException("Operation cancelled by user.");
            }
        }

        /// <summary>
        /// Clears read-only flags first, because Directory.Delete throws on read-only files.
        /// MapDbTypeToFileName is reset only when the directory existed. All errors are swallowed,
        /// so cleanup cannot replace the export's own result or exception.
        /// </summary>
        static void DoCleanup()
        {
            string tempDir = TempDirectory;
            try
            {
                if (Directory.Exists(tempDir))
                {
                    FileUtility.RemoveReadOnly(tempDir);
                    Directory.Delete(tempDir, true);
                    ScriptProject.Instance.Options.MapDbTypeToFileName.Reset();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes one leading backslash or forward slash; without this, Path.Combine would treat
        /// the relative path as rooted and drop the root or working folder in front of it.
        /// </summary>
        private static string RemoveInitialSlash(string path)
        {
            string ret = path;
            if (path.IndexOf("\\") == 0)
            {
                ret = path.Substring(1, path.Length - 1);
            }
            if (path.IndexOf("/") == 0)
            {
                ret = path.Substring(1, path.Length - 1);
            }
            return ret;
        }
        #endregion
    }
}
