/*
 * Exports script files into a native source-control working copy, commits them and, when a label
 * is given, labels the result. DoExportInternal first connects through Connect, which activates
 * the provider, adjusts the connection info for the provider type, connects, finds the repository
 * node and fetches it into the working folder. It then queues every file in Files as a change and
 * commits with Comment. It labels the newest version when LabelName is non-empty and has no
 * whitespace. From the moment an export starts, every verbose message is also collected in
 * m_processingList and ends up in Message. On the normal path the working folder is then emptied
 * and the provider disconnected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using SelsaRen.Common.Cli;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Forms;
using System.IO;
using System.Windows.Forms;


namespace SelsaRen.Script.CoreProject.AddIns
{
    /// <summary>
    ///     Export scripts to source control
    /// </summary>
    internal class SourceControlExporterNative : SourceControlExporterBase
    {
        /// <summary>
        /// Cleared at the start of each export; keys are compared ignoring case, so names differing
        /// only in case count as one.
        /// </summary>
        readonly Dictionary<string, ISourceControlFolder> m_folders = new Dictionary<string, ISourceControlFolder>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Repository node returned by Connect; it stays null until the first export connects, and
        /// WorkingFolder reads its local path.
        /// </summary>
        ISourceControlFolder m_scRoot;
        /// <summary>
        /// Log of every verbose message since the current export began; it is null before the first
        /// export, so earlier messages reach only the base handler.
        /// </summary>
        StringBuilder m_processingList;

        /// <summary>
        /// Nothing in this class changes it, so OverwriteOnCheckOut reports true.
        /// </summary>
        bool m_overwriteOnCheckOut = true;

        public SourceControlExporterNative(string rootScriptsFolder, ICollection<string> files)
            : base(rootScriptsFolder, files) { }

        public bool OverwriteOnCheckOut
        {
            get
            {
                return m_overwriteOnCheckOut;
            }
        }
        /// <summary>
        /// Reported as true because DoExportInternal raises OnStatus events carrying percentages.
        /// </summary>
        public override bool SupportsProgressNotification { get { return true; } }

        protected override string WorkingFolder
        {
            get
            {
                // Gives an empty string until Connect has produced a repository node, and that
                // node's local path afterwards.
                if (m_scRoot == null)
                {
                    return string.Empty;
                }
                return m_scRoot.LocalPath;
            }
        }

        /// <exception cref="T:SelsaRen.Common.CliException"/>
        /// <exception cref="T:SelsaRen.Script.Enums.ProjectException"/>
        /// <exception cref="T:SelsaRen.Script.Enums.ProjectAbortException"/>
        protected override bool DoExportInternal(bool silent)
        {
            // Connect can return null when the source control type cannot be activated; the
            // export then fails with the provider's error.
            if (m_scRoot == null)
            {
                // re-connect in order to refresh working folder
                m_scRoot = Connect(ScriptProject.Instance.Options);
            }

            if (m_scRoot == null)
            {
                throw new SourceControlErrorException(SrcControl.Instance.ErrorMessage);
            }

            ResetCancel();

            // A fresh log for each export, so Message reflects only this run.
            m_processingList = new StringBuilder();

            m_folders.Clear();

            int prog = 0;
            int total = Files.Count;

            // extra steps to represent the labeling operation in the processing status bar
            if (!string.IsNullOrEmpty(LabelName) && !ContainsWhiteSpaces(LabelName))
            {
                // Two extra steps: one for the commit and one after labeling. Example: 3 files
                // with label "v1" give total 5, so queuing reports 0, 20 and 40, committing 60,
                // the label 80 and Done 100. Without a label, total is 3 and committing reports
                // 100. A label such as "Release 1" fails the whitespace test and is neither
                // counted here nor applied later.
                total += 2;
            }

            OnStatus(new ProgressEventArgs("Initializing...", 0, null, -1));

            bool error = false;

            try
            {
                foreach (string file in Files)
                {
                    string sccScripts;
                    if (ScriptProject.Instance.Options.SourceControlConnection.SourceControlType.Equals("Subversion"))
                    {
                        sccScripts = Path.Combine (WorkingFolder, file);
                    }
                    else
                    {
                        sccScripts = Path.Combine(WorkingFolder, file);
                    }
                    
                    // sccScripts is the file's place in the working copy and localScript its place
                    // in the export folder; "Tables\T.sql" maps to WorkingFolder\Tables\T.sql and
                    // RootScriptFolder\Tables\T.sql.
                    string localScript = Path.Combine (RootScriptFolder, file);

                    CommitChangeType changeType = CommitChangeType.None;

                    // A file already present in the fetched working copy is committed as an edit;
                    // a new file keeps None.
                    if (File.Exists(sccScripts))
                    {
                        changeType = CommitChangeType.Edit;
                    }

                    string scFileName = Path.GetFileName(file);

                    OnStatus(new ProgressEventArgs("Queuing file " + scFileName, (100 * prog) / total, null, -1));

                    ++prog;

                    // Changes are queued only when the output target is source control; other
                    // output types still run the loop and report progress.
                    if (ScriptProject.Instance.Options.OutputType == OutputType.SourceControl)
                    {
                        if (SrcControl.Instance.ChangeSet.AddChangeForCommit(localScript, sccScripts, changeType).IsError)
                        {
                            // notify error but do not stop the process
                        }
                    }
                }
            }
            catch (SourceControlErrorException e)
            {
                // Only SourceControlErrorException is caught here; it stops queuing the remaining
                // files, but the commit step below still runs.
                error = true;

                OnVerboseMessage ("Error:");
                OnVerboseMessage (Environment.NewLine);
                OnVerboseMessage (e.Message);
                OnVerboseMessage (Environment.NewLine);
            }

            if (error)
            {
                // The error format is filled with the provider type and two empty detail
                // arguments.
                OnVerboseMessage (string.Format (strings.ScUpdatingErrorFmt, ScriptProject.Instance.Options.SourceControlConnection.SourceControlType, string.Empty, string.Empty));
                OnVerboseMessage (Environment.NewLine);
            }
            else
            {
                OnVerboseMessage (
                    string.Format (strings.ScUpdatingCompletedFmt, ScriptProject.Instance.Options.SourceControlConnection.SourceControlType));
                OnVerboseMessage (Environment.NewLine);
            }

            try
            {
                // The shared temporary directory is removed after queuing. Read-only flags are
                // cleared first because a recursive delete fails on read-only files, and any
                // failure is ignored.
                String TmpDir = SourceControlExporterBase.TempDirectory;

                try
                {
                    if (Directory.Exists(TmpDir))
                    {
                        FileUtility.RemoveReadOnly(TmpDir);
                        Directory.Delete(TmpDir, true);
                    }
                }
                catch (Exception) { }
            }
            catch { }

            try
            {
                OnStatus(new ProgressEventArgs("Committing files", (100 * prog) / total, null, -1));
                ++prog;

                // For other output types the method returns here, before Message is set, the
                // working folder is cleared and the provider is disconnected.
                if (ScriptProject.Instance.Options.OutputType != OutputType.SourceControl)
                {
                    return true;
                }

                // now the CommitChanges will do the test for (no change)?!
                ISourceControlResponse response = SrcControl.Instance.ChangeSet.CommitChanges(m_scRoot.LocalPath, Comment, true, SrcControl.TIMEOUT);

                // Errors whose text says there was nothing to commit count as success, so
                // rerunning an export with no changes does not fail.
                if (response.IsError && !response.ErrorMessage.Contains("Nothing to commit") && !response.ErrorMessage.Contains("No changes added to commit"))
                {
                    error = true;
                    var versionCount = m_scRoot.Versions.Count;

                    if (!ScriptProject.IsGuiMode)
                    {
                        // In command-line mode a commit error is raised as a CliException with
                        // code 1, so the labeling block below is not reached.
                        throw new CliException(1, response.ErrorMessage);
                    }
                    else
                    {
                        // In GUI mode the error is shown only when the repository node lists at
                        // least one version; error stays set either way and labeling is still
                        // attempted.
                        if (versionCount > 0)
                        {
                            MetroMessage.Warning (MainForm.Instance, response.ErrorMessage, MessageBoxButtons.OK);
                        }
                    }
                }

                try
                {
                    // do the labeling after committing!
                    if (!string.IsNullOrEmpty(Comment))
                    {
                        OnVerboseMessage (string.Format ("Commit comment: '{0}'", Comment));
                    }
                    OnVerboseMessage (Environment.NewLine);

                    if (!string.IsNullOrEmpty(LabelName) && !ContainsWhiteSpaces(LabelName))
                    {
                        var versionCount = m_scRoot.Versions.Count;

                        if (!string.IsNullOrEmpty(LabelName))
                        {
                            OnStatus (new ProgressEventArgs (string.Format ("Label: '{0}'", LabelName), (100 * prog) / total, null, -1));
                            OnVerboseMessage (string.Format ("Label: '{0}'", LabelName));
                        }

                        if (versionCount > 0)
                        {
                            // The label goes on the last entry of Versions. With an empty list no
                            // label is added, yet progress still reaches Done.
                            ISourceControlResponse addLabelResponse = m_scRoot.AddLabel(LabelName, m_scRoot.Versions[m_scRoot.Versions.Count - 1], Comment);

                            if (addLabelResponse != null && addLabelResponse.IsError)
                            {
                                // The thrown exception is caught just below, logged, and turns the
                                // result into failure.
                                throw CreateAddLabelException(m_scRoot, addLabelResponse);
                            }
                        }
                        OnVerboseMessage (Environment.NewLine);

                        ++prog;

                        OnStatus(new ProgressEventArgs("Done", (100 * prog) / total, null, -1));
                    }
                }
                catch (SourceControlErrorException e)
                {
                    error = true;

                    OnVerboseMessage ("Error:");
                    OnVerboseMessage (Environment.NewLine);
                    OnVerboseMessage (e.Message);
                    OnVerboseMessage (Environment.NewLine);
                }
            }
            catch (SourceControlErrorException e)
            {
                // Catches a SourceControlErrorException raised by the commit step outside the
                // labeling block.
                error = true;

                OnVerboseMessage ("Error:");
                OnVerboseMessage (Environment.NewLine);
                OnVerboseMessage (e.Message);
                OnVerboseMessage (Environment.NewLine);
            }

            // Message receives every verbose line logged during this export, error lines included.
            Message = m_processingList.ToString();

            // The configured working folder is deleted and recreated empty, so no fetched files
            // remain after the export.
            ClearFolder(ScriptProject.Instance.Options.SourceControlConnection.WorkingFolder);

            SrcControl.Instance.Disconnect();

            return !error;
        }

        void ClearFolder(string dir)
        {
            // Does nothing when the folder is missing; otherwise it removes the folder through
            // Commons.SafeDeleteDir and recreates it, leaving an empty directory at the same path.
            if (Directory.Exists(dir))
            {
                Commons.SafeDeleteDir(dir);
                Directory.CreateDirectory(dir);
            }
        }

        private static void ForceDeleteDirectory(string path)
        {
            // The attributes of the root and of every nested file and folder are reset to Normal
            // first, because a recursive delete throws on read-only entries.
            var directory = new DirectoryInfo(path) { Attributes = FileAttributes.Normal };

            foreach (var info in directory.GetFileSystemInfos("*", SearchOption.AllDirectories))
            {
                info.Attributes = FileAttributes.Normal;
            }

            directory.Delete(true);
        }

        protected override void OnVerboseMessage(string msg)
        {
            // Each message goes to the base handler and, once an export has started, is also
            // appended to m_processingList, so Message holds the same text the verbose output
            // showed.
            base.OnVerboseMessage (msg);

            if (m_processingList != null)
            {
                m_processingList.Append (msg);
            }
        }

        static string SetDefaultBranchIfNeeded(string connectionString)
        {
            string result = connectionString;

            //
            // Need to set the default branch for TFSGit if the user didn't specify an actuall branch, e.g. master
            //
            if (result.Contains("branch=;"))
            {
                // Only the exact text "branch=;" is rewritten: "url=x;branch=;" becomes
                // "url=x;branch=master;". A named branch, or a string without that key, is
                // returned unchanged.
                result = result.Replace ("branch=;", "branch=master;");
            }

            return result;
        }

        /// <exception cref="T:SelsaRen.Common.SC.SourceControlErrorException" />
        /// <exception cref="T:SelsaRen.Common.CliException"/>
        static ISourceControlFolder Connect(ProjectOptions o)
        {
            // Returns null only when the provider named by SourceControlType cannot be activated.
            // Connection and lookup failures throw CliException in command-line mode and
            // SourceControlErrorException otherwise, while mapping and fetch failures always
            // surface as SourceControlErrorException.
            SrcControl sc = SrcControl.Instance;
            var ci = o.SourceControlConnection;
            ci.IsNative = true;
            if (sc.SetActiveSourceControlImplementor(ci.SourceControlType))
            {
                if (ci.SourceControlType.Contains("Subversion") && ! ScriptProject.IsGuiMode)
                {
                    // In command-line mode the repository is folded into the server and the
                    // project path becomes the repository: Server S, Repository R and ProjectPath
                    // "$/P" become "S/R", "/P" and "$".
                    ci.Server += "/" + ci.Repository;
                    ci.Repository = ci.ProjectPath.Replace("$", string.Empty);
                    ci.ProjectPath = "$";
                }

                if (ci.SourceControlType.Contains("Perforce") && ! ScriptProject.IsGuiMode)
                {
                    ci.ProjectPath = "$";

                    // when working with command, V&SB uses the AppDate/Local.SelsaRen.folder to record the source control mapping of this client to the
                    // local file system. Because we're doing this at command mode, we don't have a concept of connection metadata. Therefore, we set the
                    // source control mapping in this client to the SelsaRen/SelsaRen Script/SourceControl/ folder.
                    // So, we need to do some magic here and pass this folder as the Temp folder so our perforce DLL doesn't step on the V&SB mapping
                    string workingFolder = ScriptProject.Instance.Options.WorkingFolderPerforce;
                    workingFolder = workingFolder.Replace (
                        "\\AppData\\Local\\SelsaRen\\MelroLor\\SourceControl\\",
                        "\\AppData\\Local\\Temp\\SelsaRen\\SelsaRen Script\\SourceControl");

                    ci.WorkingFolder = workingFolder;
                }

                string connectionString = ci.ConnectionString;

                if (ci.SourceControlType.Contains("Git"))
                {
                    // Only types whose name contains "Git" get the default-branch fallback.
                    connectionString = SetDefaultBranchIfNeeded(ci.ConnectionString);
                }

                sc.SetConnectionString(connectionString);

                sc.SetWorkingFolder(ci.WorkingFolder);

                if (!Directory.Exists(ci.WorkingFolder))
                {
                    Directory.CreateDirectory(ci.WorkingFolder);
                }

                if (!sc.Connect())
                {
                    string errorMessage = string.Format (strings.ScConnectionFailedFmt, ci.Server, sc.ErrorMessage);

                    if (!ScriptProject.IsGuiMode)
                    {
                        throw new CliException(1, errorMessage);
                    }

                    throw new SourceControlErrorException(errorMessage);
                }

                // The node is looked up by project path without expanding the repository tree;
                // after the Subversion and Perforce adjustments that path is "$".
                ISourceControlFolder repNode = sc.FindRepositoryNodeWhenTreeDoesntExpanded(ci.ProjectPath);

                if (repNode == null)
                {
                    if (!ScriptProject.IsGuiMode)
                    {
                        throw new CliException(1, string.Format("Project [{0}] was not found", ci.ProjectPath));
                    }

                    throw new SourceControlErrorException(string.Format("Project [{0}] not found", ci.ProjectPath));
                }

                try
                {
                    if (ci.SourceControlType.Contains("Team Foundation Server"))
                    {
                        // For Team Foundation Server, any existing mapping of the working folder
                        // is removed before the node is mapped to it again.
                        sc.RemoveMapping (ci.WorkingFolder);
                    }

                    repNode.SetLocalPath(ci.WorkingFolder, true);

                    // Git, Mercurial and Subversion use Get on the node; other providers fetch the
                    // latest version into the folder. A fetch that reports an error fails like one
                    // that throws.
                    ISourceControlResponse fetched;
                    if (ci.SourceControlType.Contains("Git") || ci.SourceControlType.Contains("Mercurial") || ci.SourceControlType.Contains("Subversion"))
                    {
                        fetched = repNode.Get(true, true);
                    }
                    else
                    {
                        fetched = repNode.GetLatestVersion(ci.WorkingFolder, true, true);
                    }
                    if (fetched != null && fetched.IsError)
                    {
                        throw new SourceControlErrorException(fetched.ErrorMessage);
                    }
                }
                catch (Exception exc)
                {
                    // Any failure in mapping or fetching, the SourceControlErrorException thrown
                    // above included, is rethrown as a SourceControlErrorException carrying only
                    // the message text.
                    throw new SourceControlErrorException(exc.Message);
                }

                return repNode;
            }

            return null;
        }

        static SourceControlErrorException CreateAddLabelException(ISourceControlFolder folder, ISourceControlResponse response)
        {
            // Wraps the failing folder and response together with a fixed message;
            // DoExportInternal throws it, and its own handler logs it.
            const string msg = "There was an error when labeling scripts folder.";

            return new SourceControlErrorException(msg, folder, response);
        }

        public static bool ContainsWhiteSpaces(string s)
        {
            // Scans character by character with Char.IsWhiteSpace, so tabs and line breaks count
            // as well as spaces; an empty string returns false.
            for (int i = 0; i < s.Length; i++)
            {
                if (Char.IsWhiteSpace(s[i]))
                    return true;
            }
            return false;
        }
    }
}
