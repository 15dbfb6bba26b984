/*
 * Turns a finished scripting run into its output and keeps the ribbon, status bar and recent-file
 * list of the main form in step with the project. ProcessResultSingle picks a path by output type:
 * for VBScript it deletes the temp file, for C# it saves a solution, and for an executable it
 * saves and compiles one, then it offers to open or show the result. The other methods refresh
 * tooltips, status labels, command visibility and grid mode from the shared ScriptProject.Instance
 * and ApplicationOptions.Instance singletons, and from form fields such as m_loadMode, m_runMode
 * and m_visibleMode. CreateExporter builds a native or SCC source-control exporter over the output
 * directory and result files.
 */
using SelsaRen.Common.Logging;
using SelsaRen.Common.ReactiveTelemetry;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Controllers;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.CoreProject.AddIns;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Package;
using SelsaRen.Script.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Forms
{
    internal partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Handles one output pass. dbName is only read when several databases are checked, where
        /// it suffixes the per-database solution or executable name; otherwise it may stay null.
        /// </summary>
        public void ProcessResultSingle(string dbName = null)
        {
            // Hands the path to the shell. A failure to start, such as a missing file or no
            // associated program, becomes a warning box and does not reach the outer handler.
            void OpenFile(string path)
            {
                try
                {
                    Process.Start(path);
                }
                catch (Exception ex)
                {
                    MetroMessage.Warning(this, ex.Message, MessageBoxButtons.OK);
                }
            }

            try
            {
                // Clearing run mode lets UpdateStatusBar refresh again, since it returns early
                // while m_runMode is set during load mode.
                m_runMode = false;
                var options = ScriptProject.Instance.Options;
                // Decides only whether the "open the file?" question is asked; the multi-database
                // naming below reads ScriptProject.Instance.CheckedDbs instead.
                bool isSingleDb = ScriptProject.Instance.Model.CheckedDbs.Count == 1;
                // Only the VBScript branch changes this value, and it is what ShowSingleResult
                // receives at the end.
                string outputFile = options.OutputFile;

                if (options.OutputType == OutputType.VBScript)
                {
                    if (options.IsOpenInEditor)
                    {
                        // Swaps the extension when the result opens in an editor, for example
                        // C:\out\script.sql becomes C:\out\script.vbs.
                        outputFile = outputFile.Replace(".sql", ".vbs");
                    }
                    try
                    {
                        // Keeps the current database name so the finally block can put it back
                        // after the temporary switch to master.
                        string databaseName = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
                        if (options.IsScriptCreateDb)
                        {
                            ScriptProject.Instance.Database.DatabaseInfo.DatabaseName = "master";
                        }
                        using (new WaitingOperation(this))
                        {
                            try
                            {
                                // The finally restores the database name even when the delete
                                // throws, so a failed delete never leaves the connection pointing
                                // at master.
                                File.Delete(options.TempFile);
                            }
                            finally
                            {
                                ScriptProject.Instance.Database.DatabaseInfo.DatabaseName = databaseName;
                            }
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        // Access denied ends processing, so no result view is shown.
                        ShowReadOnlyException(ex);
                        return;
                    }
                    catch (FileNotFoundException)
                    {
                        // A missing temp file ends processing silently. This clause must come
                        // before the IOException clause, because C# rejects a catch for a derived
                        // type placed after its base.
                        return;
                    }
                    catch (IOException ex)
                    {
                        ShowReadOnlyException(ex);
                        return;
                    }
                    catch
                    {
                    }
                }
                else if (options.OutputType == OutputType.CSharp)
                {
                    // Progress text goes to the console only in command-line verbose runs; the GUI
                    // shows WaitingOperation instead.
                    if (!ScriptProject.IsGuiMode && m_isVerbose)
                    {
                        SelsaRen.Common.Misc.Console.WriteLine("Generating package source code ...");
                    }
                    bool isMultipleDbs = ScriptProject.Instance.CheckedDbs.Count > 1;
                    string solutionFile = string.Empty;
                    using (new WaitingOperation(this))
                    {
                        string name = Path.GetFileNameWithoutExtension(options.NetName);
                        string originalNetName = options.NetName;
                        string directory = Path.GetDirectoryName(options.NetName);
                        // With several databases, each one gets its own output name in the same
                        // directory. For example, NetName C:\out\Pkg.sln with dbName Sales becomes
                        // C:\out\Pkg_Sales.sln. The option is rewritten only for this call.
                        if (isMultipleDbs)
                        {
                            name = name + "_" + dbName;
                            solutionFile = options.NetName = Path.Combine(directory, name) + Path.GetExtension(originalNetName);
                        }
                        // IsProject = true saves a solution with project files rather than a
                        // compiled binary. Its folder comes from NetName, which at this point may
                        // hold the per-database name.
                        new Solution(options.Mode, name, options.TempFile, true)
                        {
                            Path = Path.GetDirectoryName(options.NetName),
                            IsProject = true
                        }.Save();
                        // Restores the user's setting so the next database's call starts from the
                        // unsuffixed name.
                        options.NetName = originalNetName;
                    }
                    // The question is asked only in the GUI, for a single database, when automatic
                    // opening is off. With NetOpenInVs set, the file opens without asking whatever
                    // the database count.
                    if (isSingleDb && !options.NetOpenInVs && Commons.IsGUIMode)
                    {
                        string message = "C# solution has been saved to " + options.NetName + "\n\nDo you want to open the file?";
                        if (MetroMessage.Question(this, message, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // With several databases, NetName has been restored, so the
                            // per-database path kept in solutionFile is used instead.
                            OpenFile(isMultipleDbs ? solutionFile : options.NetName);
                        }
                    }
                    else if (options.NetOpenInVs)
                    {
                        OpenFile(isMultipleDbs ? solutionFile : options.NetName);
                    }
                }
                else if (options.OutputType == OutputType.NETExecutable)
                {
                    if (!ScriptProject.IsGuiMode && m_isVerbose)
                    {
                        SelsaRen.Common.Misc.Console.WriteLine("Generating package source code ...");
                    }
                    bool isMultipleDbs = ScriptProject.Instance.CheckedDbs.Count > 1;
                    string executableFile = string.Empty;
                    using (new WaitingOperation(this))
                    {
                        // Unlike the solution path, the extension is forced to .exe here. For
                        // example, C:\out\Setup.exe with dbName Sales becomes
                        // C:\out\Setup_Sales.exe.
                        string name = Path.GetFileNameWithoutExtension(options.NetExeName);
                        string originalExeName = options.NetExeName;
                        string directory = Path.GetDirectoryName(options.NetExeName);
                        if (isMultipleDbs)
                        {
                            name = name + "_" + dbName;
                            executableFile = options.NetExeName = Path.Combine(directory, name) + ".exe";
                        }
                        // IsProject = false makes the saved sources the input for Compile below.
                        Solution solution = new Solution(options.Mode, name, options.TempFile, true);
                        solution.Path = Path.GetDirectoryName(options.NetExeName);
                        solution.IsProject = false;
                        solution.Save();
                        if (!ScriptProject.IsGuiMode && m_isVerbose)
                        {
                            SelsaRen.Common.Misc.Console.WriteLine("Compile package source code ...");
                        }
                        try
                        {
                            solution.Compile(true);
                        }
                        catch (CompileException ex)
                        {
                            // Restores the name before either exit, so a failed compile does not
                            // leave the per-database name in the options.
                            options.NetExeName = originalExeName;
                            if (!ScriptProject.IsGuiMode)
                            {
                                // On the command line the compile error propagates to the caller.
                                // In the GUI its details are shown, and the result display is
                                // skipped.
                                throw;
                            }
                            MetroMessage.Warning(this, ex.ErrorDetails, MessageBoxButtons.OK);
                            return;
                        }
                        // Same restore as the failure path, for a successful compile.
                        options.NetExeName = originalExeName;
                    }
                    if (isSingleDb && !options.NetRun && Commons.IsGUIMode)
                    {
                        string message = "Executable installer has been saved to " + options.NetExeName + "\n\nDo you want to open the file?";
                        if (MetroMessage.Question(this, message, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            OpenFile(isMultipleDbs ? executableFile : options.NetExeName);
                        }
                    }
                    else if (options.NetRun)
                    {
                        OpenFile(isMultipleDbs ? executableFile : options.NetExeName);
                    }
                }

                // Result display happens only in the GUI, and only when NeedShowResults allows it;
                // every branch that did not return reaches it.
                if (ScriptProject.IsGuiMode && NeedShowResults)
                {
                    ShowSingleResult(outputFile);
                }
            }
            catch (ApplicationException ex)
            {
                // Only a wrapped PathTooLongException is reported, and only in the GUI; every
                // other ApplicationException ends the method silently.
                if (ScriptProject.IsGuiMode && ex.InnerException is PathTooLongException)
                {
                    MetroMessage.Warning(this, ex.Message, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tooltip so it names the action the toggle will perform next: "Hide" while
        /// checked, "Show" while not. It must be called again after the Checked state changes.
        /// </summary>
        public void SetColumnsToolTip()
        {
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipItem item = new ToolTipItem();
            if (cmdFieldsWindow.Checked)
            {
                item.Text = "Hide the Columns filter panel in the Data view";
            }
            else
            {
                item.Text = "Show the Columns filter panel in the Data view";
            }
            superToolTip.Items.Add(item);
            cmdFieldsWindow.SuperTip = superToolTip;
        }

        /// <summary>
        /// Same toggle-tooltip pattern as SetColumnsToolTip, for the row filter button.
        /// </summary>
        public void SetFilterRowTooltip()
        {
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipItem item = new ToolTipItem();
            if (cmdShowFilterRow.Checked)
            {
                item.Text = "Hide the Row filter in the Structure and Data view";
            }
            else
            {
                item.Text = "Show the Row filter in the Structure and Data view";
            }
            superToolTip.Items.Add(item);
            cmdShowFilterRow.SuperTip = superToolTip;
        }

        /// <summary>
        /// Same toggle-tooltip pattern, for the object filter button.
        /// </summary>
        public void SetObjectFilterToolTip()
        {
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipItem item = new ToolTipItem();
            if (cmdObjectFilter.Checked)
            {
                item.Text = "Hide the Object filter panel in the Structure view";
            }
            else
            {
                item.Text = "Show the Object filter panel in the Structure view";
            }
            superToolTip.Items.Add(item);
            cmdObjectFilter.SuperTip = superToolTip;
        }

        public void Show(bool isStartWithProject, string projectFile)
        {
            // Stores the startup arguments in fields before the dialog opens; ShowDialog blocks
            // until the form closes.
            m_isStartWithProject = isStartWithProject;
            m_projectFile = projectFile;
            base.ShowDialog();
        }

        public void UpdateCheckMode()
        {
            // Without a model, m_checkedDbsMode keeps its previous value.
            if (ScriptProject.Instance.Model != null)
            {
                m_checkedDbsMode = ScriptProject.Instance.Model.HasCheckedDbs();
            }
        }

        /// <summary>
        /// Outside load mode all four labels are hidden and the caption is reset. In load mode
        /// during a run nothing is touched; otherwise labels are filled from the model and made
        /// visible.
        /// </summary>
        public void UpdateStatusBar()
        {
            if (m_loadMode)
            {
                if (m_runMode)
                {
                    return;
                }
                var model = ScriptProject.Instance.Model;
                // Server and database labels are set only for a database source; for other sources
                // they keep their earlier text.
                if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
                {
                    lblSourceServer.Caption = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
                    if (model.GetCheckedDbsCount() == 1)
                    {
                        lblSourceDatabase.Caption = model.Database.DatabaseInfo.DatabaseName;
                    }
                    else
                    {
                        // Shows a count when zero or several databases are checked, for example
                        // "Databases: 3".
                        lblSourceDatabase.Caption = "Databases: " + model.GetCheckedDbsCount().ToString();
                    }
                    lblSourceServer.VisibleWhenVertical = true;
                    lblSourceDatabase.VisibleWhenVertical = true;
                }
                lblSourceDatabase.SuperTip = new SuperToolTip();
                // The tooltip lists every key in model.Dbs, not only the checked ones.
                foreach (KeyValuePair<string, DBInfo> db in model.Dbs)
                {
                    lblSourceDatabase.SuperTip.Items.Add(new ToolTipItem { Text = db.Key });
                }
                // Without display rows the method returns before the counts are set and before the
                // labels are made visible.
                if (model.DisplayDataRow == null || model.DisplayStructureRow == null)
                {
                    return;
                }
                int dataCount = model.DisplayDataRow.Count;
                int structureCount = model.DisplayStructureRow.Count;
                bool structuresVisible = GrdStructures.GridControl.Visible;
                switch (m_visibleMode)
                {
                    case GridMode.Structure:
                        // The checked total leaves out excluded objects. For example, 50 structure
                        // rows with 5 excluded and 12 checked give "Checked: 12/45" and "Excluded:
                        // 5/50". The Data case below uses the data row count the same way.
                        lblChecked.Caption = string.Format("Checked: {0}/{1}", GetCheckedObjectsCount(structuresVisible), structureCount - GetExcludedObjectsCount(structuresVisible));
                        lblExcluded.Caption = string.Format("Excluded: {0}/{1}", GetExcludedObjectsCount(structuresVisible), structureCount);
                        break;
                    case GridMode.Data:
                        lblChecked.Caption = string.Format("Checked: {0}/{1}", GetCheckedObjectsCount(structuresVisible), dataCount - GetExcludedObjectsCount(structuresVisible));
                        lblExcluded.Caption = string.Format("Excluded: {0}/{1}", GetExcludedObjectsCount(structuresVisible), dataCount);
                        break;
                }
                lblSourceServer.Visibility = BarItemVisibility.Always;
                lblSourceDatabase.Visibility = BarItemVisibility.Always;
                lblChecked.Visibility = BarItemVisibility.Always;
                lblExcluded.Visibility = BarItemVisibility.Always;
            }
            else
            {
                SetCaption();
                lblSourceServer.Visibility = BarItemVisibility.Never;
                lblSourceDatabase.Visibility = BarItemVisibility.Never;
                lblChecked.Visibility = BarItemVisibility.Never;
                lblExcluded.Visibility = BarItemVisibility.Never;
            }
        }

        public void UpdateUI()
        {
            try
            {
                // Editing, viewing, action and result commands appear only in Normal scripting
                // mode.
                bool isVisible = m_mode == ScriptingMode.Normal;
                BarItemVisibility visibility = isVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
                cmdEdit.Visibility = visibility;
                cmdSave.Visibility = visibility;
                rgView.Visible = isVisible;
                cmdStructure.Visibility = visibility;
                cmdData.Visibility = visibility;
                rgActions.Visible = isVisible;
                cmdScriptWizard.Visibility = visibility;
                rgResults.Visible = isVisible;
                cmdRefresh.Visibility = visibility;
                cmdSelectAllRb.Visibility = visibility;
                cmdCheckUncheck.Visibility = visibility;
                cmdExPropEditor.Visibility = visibility;
                rtView.Visible = isVisible;
                axStructure.Visible = isVisible;
                if (isVisible)
                {
                    // The values flow in opposite directions. With the default level, the level is
                    // derived from the connected server version and pushed into the project
                    // options; with a specific level, the application option takes the project's
                    // value.
                    if (ApplicationOptions.Instance.UseDefaultDbCompLevel)
                    {
                        ApplicationOptions.Instance.DbCompLevel = Commons.GetDbCompLevel(ScriptProject.Instance.Database.DBVersion);
                        ScriptProject.Instance.Options.DatabaseCompatibilityMode = ApplicationOptions.Instance.DbCompLevel;
                    }
                    else if (ApplicationOptions.Instance.UseSpecificDbCompLevel)
                    {
                        ApplicationOptions.Instance.DbCompLevel = ScriptProject.Instance.Options.DatabaseCompatibilityMode;
                    }
                }
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                // Errors are shown and logged instead of propagating, so a failed refresh does not
                // stop the caller.
                MetroMessage.Exception(this, ex);
                Logger.Info("Error updating UI: {0}", ex.Message);
            }
        }

        internal static void ShowUnhandledException(Exception ex)
        {
            // Every exception is sent to telemetry; only those that are not
            // InvalidOperationException reach the crash handler.
            Telemetry.Instance.Exception(ex, null);
            if (!(ex is InvalidOperationException))
            {
                ErrorHandlingSupport.HandleCrash(Instance, ex, true);
            }
        }

        internal void AddFileToRecent(string file)
        {
            bool exists = false;
            foreach (RecentFile recentFile in ApplicationOptions.Instance.RecentFiles)
            {
                // The match ignores case, so C:\A.prj and c:\a.prj count as the same entry.
                if (string.Compare(file, recentFile.FilePath, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    exists = true;
                    break;
                }
            }
            if (exists)
            {
                // Removing before adding keeps a single entry and moves an existing file to the
                // top of the list (newest first).
                ApplicationOptions.Instance.RecentFiles.Remove(file);
            }
            ApplicationOptions.Instance.RecentFiles.Add(file);
        }

        internal void ApplyDataFilter()
        {
        }

        internal void ApplyStructureFilter()
        {
        }

        internal void ChangeGroupType(GridMode mode)
        {
            // The mode is stored before anything else, because the focus step below reads
            // m_visibleMode.
            m_visibleMode = mode;
            // The choice is saved to the project, and the project marked dirty, only once loading
            // is done. VisibleMode true means the Structure view.
            if (m_loadMode && (mode == GridMode.Structure || mode == GridMode.Data))
            {
                ScriptProject.Instance.Options.VisibleMode = mode == GridMode.Structure;
                ScriptProject.Instance.IsDirty = true;
            }
            // Only the grid being shown is rebuilt, and only if it was flagged dirty, so switching
            // views does not refetch unchanged data.
            if (mode == GridMode.Structure)
            {
                if (m_isStructureGridDirty)
                {
                    RefreshGridStructure();
                }
            }
            else if (mode == GridMode.Data && m_isDataGridDirty)
            {
                RefreshGridData();
            }
            // Each controller that implements IExController adjusts its own visibility to the new
            // mode.
            foreach (object controller in m_controllers.Values)
            {
                if (controller is IExController exController)
                {
                    exController.SetVisiblity();
                }
            }
            if (m_visibleMode == GridMode.Structure)
            {
                ApplyStructureFilter();
                GrdStructures.Focus();
            }
            else if (mode == GridMode.Data)
            {
                ApplyDataFilter();
                GrdData.GridControl.Select();
            }
            // Processes pending window messages so the switched grid repaints before control
            // returns.
            Application.DoEvents();
        }

        internal SourceControlExporterBase CreateExporter(ProjectOptions o)
        {
            SourceControlExporterBase exporter;
            // Both exporter kinds receive the same output directory and result file list; only the
            // connection type chooses between them.
            if (o.SourceControlConnection.IsNative)
            {
                exporter = new SourceControlExporterNative(OutputDir, GetResultFiles());
            }
            else
            {
                // The SCC exporter is available only in the GUI; on the command line a
                // NotSupportedException is thrown instead.
                if (!ScriptProject.IsGuiMode)
                {
                    throw new NotSupportedException(CliStrings.MsscciNotSupported);
                }
                exporter = new SourceControlExporterSCC(o.SourceControlConnection, OutputDir, GetResultFiles());
            }
            exporter.Comment = o.SourceControlComment;
            // A label is applied only when labelling is enabled and the text is not empty. A label
            // containing white space aborts the export with a SourceControlErrorException whose
            // message names the source-control type.
            if (o.SourceControlSetLabel && !string.IsNullOrEmpty(o.SourceControlLabel))
            {
                if (!ContainsWhiteSpaces(o.SourceControlLabel))
                {
                    exporter.LabelName = o.SourceControlLabel;
                }
                else
                {
                    StringBuilder message = new StringBuilder(strings.SCLabelWhiteSpacesError);
                    message.AppendLine();
                    message.Append(string.Format(strings.ScUpdatingNotCompletedFmt, ScriptProject.Instance.Options.SourceControlConnection.SourceControlType));
                    message.AppendLine();
                    throw new SourceControlErrorException(message.ToString());
                }
            }
            return exporter;
        }

        internal void DoProjectSaveAs()
        {
            // Save As runs only for an existing project; otherwise an information message is shown
            // and nothing is saved.
            if (ScriptProject.Instance.IsExists)
            {
                ScriptProject.Instance.SaveProjectAs();
                return;
            }
            MetroMessage.Info(this, GuiStrings.NoOpenedProjectsToBeSaved);
        }
    }
}
