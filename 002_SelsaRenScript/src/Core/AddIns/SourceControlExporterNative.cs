/*
 * Pushes a set of generated script files into a source-control repository and optionally labels
 * the result, reporting progress and errors as it goes. DoExportInternal connects through Connect
 * on first use and keeps the repository root in m_scRoot. It queues each file as an add or edit
 * against the working copy, commits them together, and then applies the label to the newest
 * version. Verbose messages from the run are collected through the OnVerboseMessage override and
 * become Message at the end. The shared SrcControl instance is disconnected once the export
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using SelsaRen.Script.Properties;
using SelsaRen.Common.Cli;
using SelsaRen.Common.Script;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using SelsaRen.Common.SCC;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.Core.AddIns
{
    /// <summary>
    /// Export source scripts to the native source control provider.
    /// </summary>
    internal class SourceControlExporterNative : SourceControlExporterBase
    {
        /// <param name="rootScriptsFolder">SourceScripts root folder, usually generator temp folder</param>
        /// <param name="files">Files relative to the rootScriptsFolder</param>
        public SourceControlExporterNative(string rootScriptsFolder, ICollection<string> files)
            : base(rootScriptsFolder, files)
        {
        }

        #region Fields
        /// <summary>
        /// Repository root from Connect; WorkingFolder reads its LocalPath, so it must be set
        /// before WorkingFolder is used.
        /// </summary>
        private ISourceControlFolder m_scRoot;
        /// <summary>
        /// Replaced at the start of each export so Message holds only that run's verbose output;
        /// while it is null, verbose messages are not captured.
        /// </summary>
        private StringBuilder m_processingList;
        private readonly Dictionary<string, ISourceControlFolder> m_folders = new Dictionary<string, ISourceControlFolder>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Starts true and is assigned nowhere in this class, so OverwriteOnCheckOut reports true.
        /// </summary>
        private bool m_overwriteOnCheckOut = true;
        #endregion

        #region Properties
        public bool OverwriteOnCheckOut
        {
            get { return m_overwriteOnCheckOut; }
        }
        #endregion

        #region Overrides
        public override bool SupportsProgressNotification
        {
            get { return true; }
        }
        protected override string WorkingFolder
        {
            get { return m_scRoot.LocalPath; }
        }
        /// <summary>
        /// Returns true only when queuing, committing and labeling all finish without a reported
        /// error; queue-level provider errors only raise a warning and do not count as failures.
        /// </summary>
        protected override bool DoExportInternal(bool silent)
        {
            // The connection is made once per exporter and reused on later exports; Connect
            // returns null when the provider type cannot be activated, and the export then fails
            // with the provider's error.
            if (m_scRoot == null)
            {
                m_scRoot = Connect(ScriptProject.Instance.Options);
            }
            if (m_scRoot == null)
            {
                throw new SourceControlErrorException(SrcControl.Instance.ErrorMessage);
            }

            // Clears any cancel request left from an earlier run so this export starts fresh.
            ResetCancel();

            m_processingList = new StringBuilder();
            
            m_folders.Clear();

            // Sync 
            int i = 0;
            // Progress is 100 * i / steps, with one step per file plus, when a usable label is
            // set, one for the commit and one for the label. Example: 3 files and a label give
            // steps = 5, so the files report 0, 20 and 40, the commit 60, labeling 80 and "Done"
            // 100.
            int steps = Files.Count;
            if (!string.IsNullOrEmpty(LabelName) && !ContainsWhiteSpaces(LabelName))
            {
                steps += 2; // label + update
            }
            OnStatus(new ProgressEventArgs("Initializing...", 0, null, -1));
            bool hasErrors = false;
            try
            {
                // copy scripts from the script folder to the project folder
                foreach (string file in Files)
                {
                    string workingFolderFile = Path.Combine(WorkingFolder, file);
                    string rootScriptFolderFile = Path.Combine(RootScriptFolder, file);
                    // A file that already exists in the working copy is queued as an edit;
                    // anything else is queued as an add.
                    CommitChangeType op = CommitChangeType.Add;

                    if (File.Exists(workingFolderFile))
                    {
                        op = CommitChangeType.Edit;
                    }

                    OnStatus(new ProgressEventArgs("Queuing file " + Path.GetFileName(file), (100 * i) / steps, null, -1));
                    i++;
                    // Queuing copies from the generated script folder onto the same relative path
                    // in the working copy. A failed response only shows a warning, and the loop
                    // moves on to the next file.
                    ISourceControlResponse response= SrcControl.Instance.ChangeSet.AddChangeForCommit(rootScriptFolderFile, workingFolderFile, op, null);
                    if(response.IsError)
                    {
                        MetroMessage.Warning(response.ErrorMessage, MessageBoxButtons.OK);
                    }
                }
            }
            catch (SourceControlErrorException e)
            {
                hasErrors = true;
                OnVerboseMessage("Error:"); OnVerboseMessage(Environment.NewLine);
                OnVerboseMessage(e.Message); OnVerboseMessage(Environment.NewLine);
            }

            if (hasErrors)
            {
                // The two empty arguments fill the extra slots in the error format, which the SCC
                // exporter uses for a line break and the error text.
                OnVerboseMessage(string.Format(strings.ScUpdatingErrorFmt, 
                    ScriptProject.Instance.Options.SourceControlConnection.SourceControlType,
                    string.Empty, string.Empty));
                OnVerboseMessage(Environment.NewLine);
            }
            else
            {
                OnVerboseMessage(string.Format(strings.ScUpdatingCompletedFmt,
                    ScriptProject.Instance.Options.SourceControlConnection.SourceControlType));
                OnVerboseMessage(Environment.NewLine);
            }

            // apply changes
            try
            {
                OnStatus(new ProgressEventArgs("Commiting files", (100 * i) / steps, null, -1)); i++;
                // Commits every queued change under the working copy root in one call, with the
                // export comment.
                ISourceControlResponse response = SrcControl.Instance.ChangeSet.CommitChanges(m_scRoot.LocalPath, Comment, true);
                if(response.IsError)
                {
                    hasErrors = true;
                    int versionCount = m_scRoot.Versions.Count;
                    // Without a GUI a failed commit ends the run through a CLI exception with exit
                    // code 1; in the GUI the error is shown only when the folder has versions, and
                    // the export fails either way.
                    if (!UiHelper.IsGUIMode)
                    {
                        throw new CliException(1, response.ErrorMessage);
                    }
                    // With no versions in the folder, the GUI shows no warning, but hasErrors is
                    // already set.
                    if (versionCount > 0)
                    {
                        MetroMessage.Warning(response.ErrorMessage, MessageBoxButtons.OK);
                    }
                }

                // Label if necessary
                try
                {
                    // Same test used to size steps: a label is applied only when the name is
                    // non-empty and has no whitespace.
                    if (!string.IsNullOrEmpty(LabelName) && !ContainsWhiteSpaces(LabelName))
                    {
                        int labelVersionCount = m_scRoot.Versions.Count;
                        OnStatus(new ProgressEventArgs(string.Format("Labeling '{0}'", LabelName), (100 * i) / steps, null, -1));
                        OnVerboseMessage(string.Format("Labeling '{0}'...", LabelName));
                        // The label goes on the last entry in Versions; with no versions, nothing
                        // is labeled but "OK" is still logged.
                        if (labelVersionCount > 0)
                        {
                            ISourceControlResponse labelResponse = m_scRoot.AddLabel(LabelName, m_scRoot.Versions[m_scRoot.Versions.Count - 1], Comment);
                            // A null response is treated as success.
                            if (labelResponse != null && labelResponse.IsError)
                            {
                                throw CreateAddLabelException(m_scRoot, labelResponse);
                            }
                        }

                        OnVerboseMessage("OK"); OnVerboseMessage(Environment.NewLine);
                        i++;
                        OnStatus(new ProgressEventArgs("Done", (100 * i) / steps, null, -1));
                    }
                }
                catch (SourceControlErrorException e)
                {
                    hasErrors = true;
                    OnVerboseMessage("Error:"); OnVerboseMessage(Environment.NewLine);
                    OnVerboseMessage(e.Message); OnVerboseMessage(Environment.NewLine);
                }
            }
            catch (SourceControlErrorException e)
            {
                hasErrors = true;
                OnVerboseMessage("Error:"); OnVerboseMessage(Environment.NewLine);
                OnVerboseMessage(e.Message); OnVerboseMessage(Environment.NewLine);
            }
            // Hands the collected verbose text to the caller before the connection is released.
            Message = m_processingList.ToString();
            SrcControl.Instance.Disconnect();
            return !hasErrors;
        }
        /// <summary>
        /// Passes messages to the base handler and also records them for Message while an export is
        /// running.
        /// </summary>
        protected override void OnVerboseMessage(string msg)
        {
            base.OnVerboseMessage(msg);
            if (m_processingList != null)
            {
                m_processingList.Append(msg);
            }
        }
        #endregion

        #region Static
        /// <summary>
        /// Returns null only when the configured source-control type cannot be made active. Any
        /// later failure throws instead, as a SourceControlErrorException in the GUI or a
        /// CliException with exit code 1 from the command line.
        /// </summary>
        private static ISourceControlFolder Connect(ProjectOptions o)
        {
            SrcControl sc = SrcControl.Instance;
            ISCConnectionInfo ci = o.SourceControlConnection;
            if (sc.SetActiveSourceControlImplementor(ci.SourceControlType))
            {
                sc.SetConnectionString(ci.ConnectionString);
                sc.SetWorkingFolder(ci.WorkingFolder);
                // The working folder is created if missing so that the local path and the fetch
                // below have a target.
                if(!Directory.Exists(ci.WorkingFolder))
                {
                    Directory.CreateDirectory(ci.WorkingFolder);
                }
                
                if (!sc.Connect())
                {
                    string errMessage = string.Format(strings.ScConnectionFailedFmt, ci.Server, sc.ErrorMessage);
                    if (UiHelper.IsGUIMode)
                    {
                        throw new SourceControlErrorException(errMessage);
                    }
                    throw new CliException(1, errMessage);
                }
                // Looks up the configured project path in the repository; a missing project is
                // reported with that path.
                ISourceControlFolder scRoot = sc.FindRepositoryNodeWhenTreeDoesntExpanded(ci.ProjectPath);
                if (scRoot == null)
                {
                    if (UiHelper.IsGUIMode)
                    {
                        throw new SourceControlErrorException(string.Format("Project [{0}] not found", ci.ProjectPath));
                    }
                    throw new CliException(1, string.Format("Project [{0}] not found", ci.ProjectPath));
                }

                try
                {
                    scRoot.SetLocalPath(ci.WorkingFolder, true);
                    // Types whose name contains "Git" or "Mercurial" are fetched with Get; all
                    // others use GetLatestVersion into the working folder.
                    if(ci.SourceControlType.Contains("Git") || ci.SourceControlType.Contains("Mercurial"))
                    {
                        scRoot.Get(true, true);
                    }
                    else
                    {
                        scRoot.GetLatestVersion(ci.WorkingFolder, true, true);
                    }
                }
                catch (Exception e)
                {
                    // Any failure while binding or fetching is rethrown as a provider error
                    // carrying only the original message.
                    throw new SourceControlErrorException(e.Message);
                }

                return scRoot;

            }
            return null;
        }
        private static SourceControlErrorException CreateAddLabelException(ISourceControlFolder folder, ISourceControlResponse response)
        {
            return new SourceControlErrorException("There was an error when labeling scripts folder.",
                folder, response);
        }
        /// <summary>
        /// Scans every character with char.IsWhiteSpace; "rel 1" gives true and "" gives false.
        /// Callers test for null or empty first.
        /// </summary>
        public static bool ContainsWhiteSpaces(string s)
        {
            for(int i=0;i<s.Length;i++)
            {
                if(char.IsWhiteSpace(s[i]))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
