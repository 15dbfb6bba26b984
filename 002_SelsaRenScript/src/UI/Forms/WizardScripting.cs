/*
 * Runs a four-page wizard that collects the scripting options for the current project: scripting
 * mode, output type, dependencies and output settings. When the form loads, it fills a working
 * options object from ScriptProject.Instance.Options.Clone(), and every page control reads from
 * and writes to that object. SaveOptions assigns the result back to the project, and it does so
 * only on the final Next or when an automation script is saved. Next and Prev move by page index
 * and skip the dependencies page in Data mode. Next also validates the input, checks for existing
 * output files, applies edition limits and reports choices to the feature sensor before
 * DialogResult becomes OK.
 */
using SelsaRen.Activation;
using SelsaRen.Script.Core.Telemetry;
using SelsaRen.Script.Core.Telemetry.Sensors;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Script.UI.Controls.Script;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelsaRen.Common.Logging;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Common.UI.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Base;

namespace SelsaRen.Script.UI.Forms
{
    internal class WizardScripting : XtraForm
    {
        private const string HELP_DEPENDENCIES = "Dependencies.htm";
        private const string HELP_NET_EXECUTABLE = "NET_Executable.htm";
        private const string HELP_SCRIPTING_MODE = "Scripting_Mode.htm";
        private const string HELP_TSQL = "TSQL_Output.htm";

        #region Fields

        private readonly SizeF m_initialDimensions;
        /// <summary>
        /// One-shot flag: when set, the next OnClosing cancels the close and then clears it.
        /// </summary>
        private bool m_isCancelClosed;
        /// <summary>
        /// Set by FinalizeScriptWizard after a successful finish, so that closing no longer goes
        /// through the close prompt.
        /// </summary>
        private bool m_isOk;
        /// <summary>
        /// Working options shared by all page controls; it is filled in LoadOptions and written
        /// back to the project in SaveOptions.
        /// </summary>
        private ProjectOptions m_projectOptionsCopy;

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private SimpleButton btnCancel;
        private SimpleButton btnNext;
        private SimpleButton btnBack;
        private DevExpress.XtraBars.Navigation.NavigationFrame frameScriptWizard;
        private DevExpress.XtraBars.Navigation.NavigationPage pageScriptingMode;
        private DevExpress.XtraBars.Navigation.NavigationPage pageOutputMode;
        private DevExpress.XtraBars.Navigation.NavigationPage pageDependencies;
        private DevExpress.XtraBars.Navigation.NavigationPage pageOutputOptions;
        private SelsaRen.Script.UI.Controls.Script.ScriptingMode scriptingMode;
        private SelsaRen.Script.UI.Controls.Script.OutputMode outputMode;
        private SelsaRen.Script.UI.Controls.Script.Output output;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage1;
        private SelsaRen.Script.UI.Controls.AxBatchExport axBatchExport1;
        private SelsaRen.Script.UI.Controls.Script.AxDependencies dependencies;
        private Panel panel1;
        private SelsaRen.Script.UI.Controls.axInfoTip axInfoTipSaveAsBatch;
        private SimpleButton btnSaveAsBatch;

        #endregion

        #region Constructors

        public WizardScripting()
        {
            // SetIcons must run after InitializeComponent because it sets the icon on the info tip
            // that InitializeComponent creates.
            SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();
            SetIcons();
            m_initialDimensions = new SizeF(6, 13);
            Text = strings.ScriptWizCaption;
            axInfoTipSaveAsBatch.HeaderText = "Automation script";
            axInfoTipSaveAsBatch.Description = "Save project as a batch file or a PowerShell script in order to automate the process";
        }

        #endregion

        #region Properties

        /// <summary>
        /// When false (Data mode), Next and Prev step over page index 2, the dependencies page.
        /// </summary>
        private bool ShowDependenciesStep
        {
            get { return scriptingMode.Mode != SelsaRen.Script.Enums.Mode.Data; }
        }

        /// <summary>
        /// Optional telemetry sink; when it is null, the reports on pages 0 and 1 are skipped.
        /// </summary>
        public ScriptingFeatureSensor ScriptingFeatureSensor { get; set; }

        #endregion

        #region Protected methods

        protected void ApplyUILanguage()
        {
            btnBack.Text = GuiStrings.MainPrev;
            btnNext.Text = GuiStrings.MainNext;
            btnCancel.Text = GuiStrings.MainCancel;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The prompt is only considered when the user is closing without finishing and the
            // application option asks for it.
            if (!m_isCancelClosed && !m_isOk && ApplicationOptions.Instance.PromptWizardClose)
                if (!AskToSaveProject())
                    m_isCancelClosed = true;

            // The flag is consumed here and reset, so that a refused close does not also block the
            // next attempt.
            e.Cancel = m_isCancelClosed;
            m_isCancelClosed = false;
            base.OnClosing(e);
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // Setting Cancel stops the form from entering its default context-help mode, so the
            // title-bar help button just opens the help page.
            ShowHelp();
            e.Cancel = true;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Marking the event handled keeps a help request that was already handled, or this
            // one, from being handled twice further up.
            if (!hevent.Handled)
            {
                ShowHelp();
                hevent.Handled = true;
            }

            base.OnHelpRequested(hevent);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Hidden until CheckInterface decides from the current page; they are only shown on
            // the last page.
            btnSaveAsBatch.Visible = false;
            axInfoTipSaveAsBatch.Visible = false;
            // The client size is captured before loading and restored afterwards, so any resize
            // during base.OnLoad or LoadOptions is undone.
            Size size = ClientSize;
            base.OnLoad(e);            
            Logger.Info($"Processing {MainForm.Instance.GetCheckedObjectsCount(true)} structure objects and {MainForm.Instance.GetCheckedObjectsCount(false)} data objects");

            ApplyUILanguage();
            LoadOptions();
            ClientSize = size;

            CheckInterface();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private bool AskToSaveProject()
        {
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSaveAsBatch_Click(object sender, EventArgs e)
        {
            //fill options structure with dependencies and output options
            SaveOptions();

            // The Free edition gets an upgrade notice in place of the automation script dialog.
            if (ScriptCore.GetActivationManagerInstance().Version != ActivationVersion.Free)
            {
                using (SaveProjectAsBatch saveAsBatchForm =
                    new SaveProjectAsBatch(outputMode.OutputType))
                {
                    // The sensor is attached to the batch export control so that the save is
                    // reported with the chosen output type.
                    SaveAsBatchFeatureSensor saveAsBatchSensor =
                        new SaveAsBatchFeatureSensor("WizardScripting", "SaveAsAutomationScript", saveAsBatchForm)
                        {
                            OutputType = outputMode.OutputType
                        };
                    saveAsBatchForm.AxBatchExport.SaveAsBatchFeatureSensor = saveAsBatchSensor;
                    saveAsBatchForm.ShowDialog();
                }
            }
            else
            {
                EditionNoticeForm saveAsBatchNotice = new EditionNoticeForm();
                saveAsBatchNotice.NoticeContent("",
                    string.Format(GuiStrings.SaveAsBatchEditionInfo, "\n\r\n\r",
                    "Professional edition ", "upgrade now", "\n\r\n\r"));

                saveAsBatchNotice.Width = HighDpi.GetSizeDpiScaled(520);
                saveAsBatchNotice.Height = HighDpi.GetSizeDpiScaled(160);
                saveAsBatchNotice.ShowInTaskbar = false;
                saveAsBatchNotice.ShowDialog(this);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            int selectedIndex = frameScriptWizard.SelectedPageIndex;

            // Page 0 has no previous page.
            if (selectedIndex == 0)
                return;

            selectedIndex--;

            // Example in Data mode on page 3: the index drops to 2 and then to 1, so the user
            // lands on the output mode page.
            if (!ShowDependenciesStep && selectedIndex == 2)
                selectedIndex--;

            frameScriptWizard.SelectedPageIndex = selectedIndex;

            CheckInterface();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // The scripting mode options are validated on every Next, whichever page is shown.
            if (!scriptingMode.ValidateScriptingOptions())
                return;

            // Pages 0 and 1 report the chosen mode, and then mode plus output type (for example
            // "Data.SQL"), to the sensor and to the log.
            if (frameScriptWizard.SelectedPageIndex == 0)
            {
                if (ScriptingFeatureSensor != null)
                {
                    ScriptingFeatureSensor.CurrentFeatureString = scriptingMode.Mode.ToString();
                    ScriptingFeatureSensor.Click();
                }
                Logger.Info("Scripting mode: " + scriptingMode.Mode.ToString());
            }
            else if (frameScriptWizard.SelectedPageIndex == 1)
            {
                if (ScriptingFeatureSensor != null)
                {
                    ScriptingFeatureSensor.CurrentFeatureString = scriptingMode.Mode.ToString() + "." + outputMode.OutputType.ToString();
                    ScriptingFeatureSensor.Click();
                }
                Logger.Info("Output mode: " + outputMode.OutputType.ToString());
            }

            int idx = frameScriptWizard.SelectedPageIndex;

            if (IsLastPage())
            {
                // A cancelled save dialog for .NET or C# output stops here, and the options are
                // not saved.
                if (!ReturnProjectPath()) return;
                SaveOptions();

                // For source control output, the source control type and repository type are added
                // to the feature string only for this one report and then removed, so the string
                // is left as it was before.
                if (string.IsNullOrEmpty(ScriptProject.Instance.Options.SourceControlConnection.SourceControlType.ToString()) == false && outputMode.OutputType == OutputType.SourceControl)
                {

                    string repositoryType = ScriptProject.Instance.Options.SourceControlConnection.RepositoryType.ToString().Replace("Web", "HTTP(S)").Replace("Ssh", "SSH").Replace("File", "FileSistem");

                    ScriptingFeatureSensor.CurrentFeatureString += ("." + ScriptProject.Instance.Options.SourceControlConnection.SourceControlType.ToString() + "." + repositoryType);
                    ScriptingFeatureSensor.Click();

                    ScriptingFeatureSensor.CurrentFeatureString = ScriptingFeatureSensor.CurrentFeatureString.Replace("." + ScriptProject.Instance.Options.SourceControlConnection.SourceControlType.ToString() + "." + repositoryType, "");
                }

                FinalizeScriptWizard();

                return;
            }
            else if (idx == frameScriptWizard.Pages.Count - 2)
            {
                if (ScriptProject.Instance.Options.GenerateMultipleFiles)
                {
                    // In multi-file mode each checked database gets its own file name, and any
                    // existing file can abort the step.
                    foreach (string db in ScriptProject.Instance.Model.CheckedDbs.Values)
                    {
                        var databaseName = CoreProject.ScriptCore.Instance.CheckIfNameIsAltered(db);

                        var dbFilename = TagsHelper.Instance.GetFilenameSingleForDB(
                             databaseName, ScriptProject.Instance.Options);

                        if (CheckFileExistence(dbFilename))
                        {
                            var message = string.Format(GuiStrings.ScriptAlreadyExist, dbFilename);
                            if (MetroMessage.Info(this, message) == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    string filename;

                    if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
                    {
                        // Single-file name: ".vbs" is appended for VBScript output and ".sql" for
                        // every other type, so "Sales" becomes "Sales.sql".
                        filename = TagsHelper.Instance.GetFilenameSingle() + (ScriptProject.Instance.Options.OutputType != OutputType.VBScript ?
                        ".sql" : ".vbs");
                    }
                    else
                    {
                        filename = TagsHelper.Instance.Database + (ScriptProject.Instance.Options.OutputType != OutputType.VBScript ?
                        ".sql" : ".vbs");
                    }

                    // A Cancel answer to the overwrite notice keeps the user on the current page.
                    if (CheckFileExistence(filename))
                    {
                        var message = string.Format(GuiStrings.ScriptAlreadyExist, filename);
                        if (MetroMessage.Info(this, message) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }

                if (ScriptCore.GetActivationManagerInstance().Version != ActivationVersion.Free)
                {
                    axBatchExport1.Refresh();
                }
                else
                {
                    if (IsLastPage())
                    {
                        FinalizeScriptWizard();

                        return;
                    }
                }
            }

            // CheckEdition can block the step for pro-only output types; the page index only
            // advances when it returns true.
            if (CheckEdition())
            {
                idx = idx + 1;

                // Example in Data mode from page 1: the index goes to 2 and is bumped to 3, which
                // skips the dependencies page.
                if (!ShowDependenciesStep && idx == 2)
                    idx++;

                frameScriptWizard.SelectedPageIndex = idx;
            }

            CheckInterface();
        }

        private bool CheckCorrect()
        {
            // Only the output options page has extra checks; output.CheckCorrect returns an error
            // text, and empty or null means the input is valid.
            if (frameScriptWizard.SelectedPage == pageOutputOptions)
            {
                string s = output.CheckCorrect();
                if (!string.IsNullOrEmpty(s))
                {
                    MetroMessage.Info(this, s);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the chosen output type to the output page's view mode, and returns false after
        /// showing an upgrade notice when the Free edition picks a pro-only type.
        /// </summary>
        private bool CheckEdition()
        {
            // SQL and VBScript share the T-SQL view and are allowed in every edition.
            if (outputMode.OutputType == OutputType.SQL ||
                outputMode.OutputType == OutputType.VBScript)
            {
                output.Mode = Output.ViewMode.TSQL;

                return true;
            }
            else if (outputMode.OutputType == OutputType.SourceControl)
            {
                if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Free)
                {
                    EditionNoticeForm sourceControlNotice = new EditionNoticeForm();
                    sourceControlNotice.NoticeContent("",
                        string.Format(GuiStrings.SourceControlProNotice, "\n\r\n\r",
                        "Professional edition ", "upgrade now", "\n\r\n\r"));
                    sourceControlNotice.Width = HighDpi.GetSizeDpiScaled(520);
                    sourceControlNotice.Height = HighDpi.GetSizeDpiScaled(160);
                    sourceControlNotice.ShowInTaskbar = false;
                    sourceControlNotice.ShowDialog(this);

                    return false;
                }
                else
                {
                    output.Mode = Output.ViewMode.SourceControl;

                    return true;
                }
            }
            else if (outputMode.OutputType == OutputType.ScriptFolder)
            {
                if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Free)
                {
                    EditionNoticeForm scriptFolderNotice = new EditionNoticeForm();
                    scriptFolderNotice.NoticeContent("",
                        string.Format(GuiStrings.ScriptFolderProNotice, "\n\r\n\r",
                        "Professional edition ", "upgrade now", "\n\r\n\r"));
                    scriptFolderNotice.Width = HighDpi.GetSizeDpiScaled(520);
                    scriptFolderNotice.Height = HighDpi.GetSizeDpiScaled(160);
                    scriptFolderNotice.ShowInTaskbar = false;
                    scriptFolderNotice.ShowDialog(this);

                    return false;
                }
                else
                {
                    output.Mode = Output.ViewMode.ScriptFolder;

                    return true;
                }
            }
            else
            {
                if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Free)
                {
                    EditionNoticeForm executableInstallerNotice = new EditionNoticeForm();
                    executableInstallerNotice.NoticeContent("",
                        string.Format(GuiStrings.ExecutableInstallerProNotice, "\n\r\n\r",
                        "Professional edition ", "upgrade now", "\n\r\n\r"));
    
                    executableInstallerNotice.Width = HighDpi.GetSizeDpiScaled(520);
                    executableInstallerNotice.Height = HighDpi.GetSizeDpiScaled(160);
                    executableInstallerNotice.ShowInTaskbar = false;
                    executableInstallerNotice.ShowDialog(this);

                    return false;
                }
                else
                {
                    output.Mode = Output.ViewMode.NET;

                    return true;
                }
            }
        }

        private bool CheckFileExistence(string fileName)
        {
            return output.CheckFileExistence(fileName);
        }

        private void CheckInterface()
        {
            int idx = frameScriptWizard.SelectedPageIndex;

            // The automation script button and its tip appear only on the last page.
            btnSaveAsBatch.Visible = axInfoTipSaveAsBatch.Visible = idx == frameScriptWizard.Pages.Count - 1;

            btnBack.Visible = idx != 0;

            // On the last page Next becomes the create button, and the output page can change it
            // again to "Commit" for source control.
            btnNext.Text = (idx == frameScriptWizard.Pages.Count - 1) ? GuiStrings.WizScriptCreate : GuiStrings.MainNext;

            HelpButton = true;

            // The cases match the Tag strings given to the pages in InitializeComponent; a page
            // without a Tag matches no case.
            switch (frameScriptWizard.Pages[idx].Tag?.ToString())
            {
                case "ScriptingMode":
                    btnBack.Visible = (idx != 0);
                    break;
                case "OutputMode":
                    btnBack.Visible = (idx != 0);
                    break;
                case "Dependencies":
                    btnBack.Visible = idx != 0;
                    break;
                case "Output":
                    btnBack.Visible = (idx != 0);
                    switch (outputMode.OutputType)
                    {
                        case OutputType.SourceControl:
                            btnNext.Text = "Commit";
                            break;
                    }
                    // Lets the output control adjust its own controls to the current view mode.
                    output.CheckInterface();
                    break;
            }

        }

        private bool CheckSelected(out string msg)
        {
            // Asks the project model whether the selection can be scripted in this mode, and
            // returns a message explaining any problem.
            return ScriptProject.Instance.Model.CheckSelected(scriptingMode.Mode,
                ScriptProject.Instance.Options.IsScriptCreateDb, out msg);
        }

        private void FinalizeScriptWizard()
        {
            string emptyMessage;
            if (!CheckSelected(out emptyMessage))
            {
                // An empty message means the finish is refused without a warning.
                if (StrUtilsEx.HasLength(emptyMessage))
                {
                    MetroMessage.Warning(this, emptyMessage, MessageBoxButtons.OK);
                }
                return;
            }

            if (!CheckCorrect()) return;

            // m_isOk is set before Close, so OnClosing does not prompt after a successful finish.
            DialogResult = DialogResult.OK;
            m_isOk = true;
            Close();
        }

        private bool IsLastPage()
        {
            return frameScriptWizard.SelectedPageIndex == frameScriptWizard.Pages.Count - 1;
        }

        /// <summary>
        /// The working copy is loaded into the pages in order, and the output view mode is set
        /// before output.LoadOptions so that the output page loads into the matching view.
        /// </summary>
        private void LoadOptions()
        {
            m_projectOptionsCopy = ScriptProject.Instance.Options.Clone();

            scriptingMode.LoadOptions(m_projectOptionsCopy);
            outputMode.LoadOptions(m_projectOptionsCopy);
            dependencies.LoadOptions(m_projectOptionsCopy);

            if (outputMode.OutputType == OutputType.SQL ||
                outputMode.OutputType == OutputType.VBScript)
            {
                output.Mode = Output.ViewMode.TSQL;
            }
            else if (outputMode.OutputType == OutputType.SourceControl)
            {
                output.Mode = Output.ViewMode.SourceControl;
            }
            else if (outputMode.OutputType == OutputType.ScriptFolder)
            {
                output.Mode = Output.ViewMode.ScriptFolder;
            }
            else
            {
                output.Mode = Output.ViewMode.NET;
            }
            output.LoadOptions(m_projectOptionsCopy);
        }

        /// <summary>
        /// Every page writes into the working copy first, and only then does the project receive
        /// the result of Copy().
        /// </summary>
        private void SaveOptions()
        {
            scriptingMode.SaveOptions(m_projectOptionsCopy);
            outputMode.SaveOptions(m_projectOptionsCopy);
            dependencies.SaveOptions(m_projectOptionsCopy);

            output.SaveOptions(m_projectOptionsCopy);

            ScriptProject.Instance.Options = m_projectOptionsCopy.Copy();
        }

        private void SetIcons()
        {
            axInfoTipSaveAsBatch.Icon = Common.UI.IconsExtensions.Small(Common.UI.Icons.FileTypeBashPowerShell, 
                Common.UI.BackColorType.Transparent);
        }

        private void ShowHelp()
        {
            Process.Start("https://knowledgebase.example/script-knowledgebase-table-contents/");
        }

        /// <summary>
        /// Returns false only when the user cancels the save dialog for .NET executable or C#
        /// output; every other output type passes without a dialog.
        /// </summary>
        private bool ReturnProjectPath()
        {
            if (outputMode.OutputType == OutputType.NETExecutable ||
                outputMode.OutputType == OutputType.CSharp)
            {
                // The specific name from the application options is used as the template, and
                // PackagenameTemplate is the fallback when that name is empty.
                if (outputMode.OutputType == OutputType.NETExecutable &&
                    ApplicationOptions.Instance.ExeInstallerName != string.Empty)
                {
                    TagsHelper.Instance.Template = ApplicationOptions.Instance.ExeInstallerName;
                }
                else if (outputMode.OutputType == OutputType.CSharp &&
                         ApplicationOptions.Instance.CSharpSolutionName != string.Empty)
                {
                    TagsHelper.Instance.Template = ApplicationOptions.Instance.CSharpSolutionName;
                }
                else
                {
                    TagsHelper.Instance.Template = ApplicationOptions.Instance.PackagenameTemplate;
                }

                XtraSaveFileDialog sdlg = new XtraSaveFileDialog();

                if (outputMode.OutputType == OutputType.NETExecutable)
                {
                    // The dialog starts in the directory used last time, or in the default export
                    // directory when none is stored.
                    if (string.IsNullOrEmpty(ApplicationOptions.Instance.RestoredDirectoryEXE))
                    {
                        sdlg.InitialDirectory = GuiOptions.Instance.DefaultExportDirectory;
                    }
                    else
                    {
                        sdlg.InitialDirectory = ApplicationOptions.Instance.RestoredDirectoryEXE;
                    }

                    sdlg.RestoreDirectory = true;
                    sdlg.Title = strings.SaveExeInstaller;
                    sdlg.FileName = TagsHelper.Instance.GetExecutableName();
                    sdlg.Filter = strings.ExecFileFilter;
                    ApplicationOptions.Instance.RestoredDirectoryEXE = Path.GetDirectoryName(sdlg.FileName);
                }
                else if (outputMode.OutputType == OutputType.CSharp)
                {
                    if (string.IsNullOrEmpty(ApplicationOptions.Instance.RestoredDirectoryNET))
                    {
                        sdlg.InitialDirectory = GuiOptions.Instance.DefaultExportDirectory;
                    }
                    else
                    {
                        sdlg.InitialDirectory = ApplicationOptions.Instance.RestoredDirectoryNET;
                    }

                    sdlg.RestoreDirectory = true;
                    sdlg.Title = strings.SaveCSharpSolution;
                    sdlg.FileName = TagsHelper.Instance.GetSolutionName();
                    sdlg.Filter = strings.CSharpFileFilter;
                    ApplicationOptions.Instance.RestoredDirectoryNET = Path.GetDirectoryName(sdlg.FileName);
                }

                // The chosen path goes into the working copy, so SaveOptions passes it on to the
                // project.
                if (sdlg.ShowDialog() == DialogResult.OK)
                {
                    if (outputMode.OutputType == OutputType.NETExecutable)
                    {
                        m_projectOptionsCopy.NetExeName = sdlg.FileName;
                    }
                    else if (outputMode.OutputType == OutputType.CSharp)
                    {
                        m_projectOptionsCopy.NetName = sdlg.FileName;
                    }

                    return true;
                }

                return false;
            }
            return true;
        }

        private void WizardScripting_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled, so the form sees these keys before child controls; Escape
            // goes through OnClosing, and Enter acts like Next, including its validation.
            if (e.KeyCode == Keys.Escape) Close();
            if (e.KeyCode == Keys.Enter) btnNext.PerformClick();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: a four-column table holds the page frame across all columns in row 0,
        /// with the automation script panel, Prev, Next and Cancel in row 1. The order of the pages
        /// in the frame sets the indices 0 to 3 that the navigation code relies on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardScripting));
            this.tlpMain = new TableLayoutPanel();
            this.btnCancel = new SimpleButton();
            this.btnBack = new SimpleButton();
            this.frameScriptWizard = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.pageScriptingMode = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.scriptingMode = new SelsaRen.Script.UI.Controls.Script.ScriptingMode();
            this.pageOutputMode = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.outputMode = new SelsaRen.Script.UI.Controls.Script.OutputMode();
            this.pageDependencies = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.dependencies = new SelsaRen.Script.UI.Controls.Script.AxDependencies();
            this.pageOutputOptions = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.output = new SelsaRen.Script.UI.Controls.Script.Output();
            this.btnNext = new SimpleButton();
            this.panel1 = new Panel();
            this.axInfoTipSaveAsBatch = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.btnSaveAsBatch = new SimpleButton();
            this.navigationPage1 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.axBatchExport1 = new SelsaRen.Script.UI.Controls.AxBatchExport();
            this.tlpMain.SuspendLayout();
            ((ISupportInitialize)(this.frameScriptWizard)).BeginInit();
            this.frameScriptWizard.SuspendLayout();
            this.pageScriptingMode.SuspendLayout();
            this.pageOutputMode.SuspendLayout();
            this.pageDependencies.SuspendLayout();
            this.pageOutputOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.navigationPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 243F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 81F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 87F));
            this.tlpMain.Controls.Add(this.btnCancel, 3, 1);
            this.tlpMain.Controls.Add(this.btnBack, 1, 1);
            this.tlpMain.Controls.Add(this.frameScriptWizard, 0, 0);
            this.tlpMain.Controls.Add(this.btnNext, 2, 1);
            this.tlpMain.Controls.Add(this.panel1, 0, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 91.31514F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 8.684863F));
            this.tlpMain.Size = new Size(557, 446);
            this.tlpMain.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AllowFocus = false;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(473, 412);
            this.btnCancel.Margin = new Padding(3, 2, 10, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnCancel.Size = new Size(74, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.AllowFocus = false;
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBack.Location = new Point(304, 412);
            this.btnBack.Margin = new Padding(5, 2, 10, 10);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(75, 24);
            this.btnBack.TabIndex = 9;
            this.btnBack.Text = "< &Prev";
            this.btnBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // frameScriptWizard
            // 
            this.tlpMain.SetColumnSpan(this.frameScriptWizard, 4);
            this.frameScriptWizard.Controls.Add(this.pageScriptingMode);
            this.frameScriptWizard.Controls.Add(this.pageOutputMode);
            this.frameScriptWizard.Controls.Add(this.pageDependencies);
            this.frameScriptWizard.Controls.Add(this.pageOutputOptions);
            this.frameScriptWizard.Location = new Point(0, 0);
            this.frameScriptWizard.Margin = new Padding(0);
            this.frameScriptWizard.Name = "frameScriptWizard";
            this.frameScriptWizard.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
                this.pageScriptingMode,
                this.pageOutputMode,
                this.pageDependencies,
                this.pageOutputOptions});
            this.frameScriptWizard.SelectedPage = this.pageScriptingMode;
            this.frameScriptWizard.Size = new Size(557, 407);
            this.frameScriptWizard.TabIndex = 11;
            this.frameScriptWizard.Text = "navigationFrame1";
            this.frameScriptWizard.TransitionAnimationProperties.FrameCount = 0;
            this.frameScriptWizard.TransitionAnimationProperties.FrameInterval = 0;
            this.frameScriptWizard.TransitionType = DevExpress.Utils.Animation.Transitions.Shape;
            // 
            // pageScriptingMode
            // 
            this.pageScriptingMode.Caption = "pageScriptingMode";
            this.pageScriptingMode.Controls.Add(this.scriptingMode);
            this.pageScriptingMode.Name = "pageScriptingMode";
            this.pageScriptingMode.Size = new Size(557, 407);
            this.pageScriptingMode.Tag = "ScriptingMode";
            // 
            // scriptingMode
            // 
            this.scriptingMode.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.scriptingMode.Appearance.Options.UseFont = true;
            this.scriptingMode.Dock = DockStyle.Fill;
            this.scriptingMode.Location = new Point(0, 0);
            this.scriptingMode.Name = "scriptingMode";
            this.scriptingMode.Size = new Size(557, 407);
            this.scriptingMode.TabIndex = 0;
            this.scriptingMode.Tag = "ScriptingMode";
            // 
            // pageOutputMode
            // 
            this.pageOutputMode.Caption = "pageOutputMode";
            this.pageOutputMode.Controls.Add(this.outputMode);
            this.pageOutputMode.Name = "pageOutputMode";
            this.pageOutputMode.Size = new Size(557, 407);
            this.pageOutputMode.Tag = "OutputMode";
            // 
            // outputMode
            // 
            this.outputMode.Dock = DockStyle.Fill;
            this.outputMode.Location = new Point(0, 0);
            this.outputMode.Name = "outputMode";
            this.outputMode.Size = new Size(557, 407);
            this.outputMode.TabIndex = 0;
            this.outputMode.Tag = "OutputMode";
            // 
            // pageDependencies
            // 
            this.pageDependencies.Caption = "pageDependencies";
            this.pageDependencies.Controls.Add(this.dependencies);
            this.pageDependencies.Name = "pageDependencies";
            this.pageDependencies.Size = new Size(557, 407);
            this.pageDependencies.Tag = "Dependencies";
            // 
            // dependencies
            // 
            this.dependencies.Appearance.Options.UseFont = true;
            this.dependencies.Dock = DockStyle.Fill;
            this.dependencies.Location = new Point(0, 0);
            this.dependencies.Margin = new Padding(0);
            this.dependencies.Name = "dependencies";
            this.dependencies.Size = new Size(557, 407);
            this.dependencies.TabIndex = 0;
            this.dependencies.Tag = "Dependencies";
            // 
            // pageOutputOptions
            // 
            this.pageOutputOptions.Caption = "pageOutputOptions";
            this.pageOutputOptions.Controls.Add(this.output);
            this.pageOutputOptions.Name = "pageOutputOptions";
            this.pageOutputOptions.Size = new Size(557, 407);
            this.pageOutputOptions.Tag = "Output";
            // 
            // output
            // 
            this.output.Dock = DockStyle.Fill;
            this.output.Location = new Point(0, 0);
            this.output.Name = "output";
            this.output.Size = new Size(557, 407);
            this.output.TabIndex = 0;
            this.output.Tag = "Output";
            // 
            // btnNext
            // 
            this.btnNext.TabStop = false;
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNext.BackgroundImageLayout = ImageLayout.None;
            this.btnNext.Location = new Point(389, 412);
            this.btnNext.Margin = new Padding(0, 2, 4, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 24);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.axInfoTipSaveAsBatch);
            this.panel1.Controls.Add(this.btnSaveAsBatch);
            this.panel1.Location = new Point(0, 407);
            this.panel1.Margin = new Padding(0, 0, 0, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(146, 34);
            this.panel1.TabIndex = 12;
            // 
            // axInfoTipSaveAsBatch
            // 
            this.axInfoTipSaveAsBatch.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipSaveAsBatch.Description = "";
            this.axInfoTipSaveAsBatch.HeaderText = "";
            this.axInfoTipSaveAsBatch.Icon = (Image)resources.GetObject("axInfoTipSaveAsBatch.Icon");
            this.axInfoTipSaveAsBatch.Location = new Point(120, 9);
            this.axInfoTipSaveAsBatch.MinimumSize = new Size(16, 16);
            this.axInfoTipSaveAsBatch.Name = "axInfoTipSaveAsBatch";
            this.axInfoTipSaveAsBatch.Size = new Size(16, 16);
            this.axInfoTipSaveAsBatch.TabIndex = 12;
            this.axInfoTipSaveAsBatch.TabStop = false;
            this.axInfoTipSaveAsBatch.TooltipText = null;
            this.axInfoTipSaveAsBatch.TooltipTitle = null;
            // 
            // btnSaveAsBatch
            // 
            this.btnSaveAsBatch.AllowFocus = false;
            this.btnSaveAsBatch.Anchor = AnchorStyles.Left;
            this.btnSaveAsBatch.Location = new Point(10, 4);
            this.btnSaveAsBatch.Margin = new Padding(9, 2, 5, 8);
            this.btnSaveAsBatch.Name = "btnSaveAsBatch";
            this.btnSaveAsBatch.Size = new Size(104, 25);
            this.btnSaveAsBatch.TabIndex = 11;
            this.btnSaveAsBatch.Text = "Automation script";
            this.btnSaveAsBatch.Click += new EventHandler(this.btnSaveAsBatch_Click);
            // 
            // navigationPage1
            // 
            this.navigationPage1.Caption = "navigationPage1";
            this.navigationPage1.Controls.Add(this.axBatchExport1);
            this.navigationPage1.Name = "navigationPage1";
            this.navigationPage1.Size = new Size(688, 368);
            // 
            // axBatchExport1
            // 
            this.axBatchExport1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.axBatchExport1.CurrentTag = null;
            this.axBatchExport1.Location = new Point(0, 0);
            this.axBatchExport1.Margin = new Padding(2);
            this.axBatchExport1.MinimumSize = new Size(682, 428);
            this.axBatchExport1.Name = "axBatchExport1";
            this.axBatchExport1.Size = new Size(682, 428);
            this.axBatchExport1.TabIndex = 0;
            // 
            // WizardScripting
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(557, 446);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardScripting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Script wizard";
            this.KeyDown += new KeyEventHandler(this.WizardScripting_KeyDown);
            this.tlpMain.ResumeLayout(false);
            ((ISupportInitialize)(this.frameScriptWizard)).EndInit();
            this.frameScriptWizard.ResumeLayout(false);
            this.pageScriptingMode.ResumeLayout(false);
            this.pageOutputMode.ResumeLayout(false);
            this.pageDependencies.ResumeLayout(false);
            this.pageOutputOptions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.navigationPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
