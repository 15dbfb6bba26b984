using SelsaRen.Common.Editor;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Script.Controllers;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI.Core;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// Main form exception
        /// </summary>
        [global::System.Serializable]
        public class MainFormInternalException : ApplicationException
        {
            /// <summary>
            /// MainFormInternalException constructor
            /// </summary>
            public MainFormInternalException() :
                base()
            {
            }

            /// <summary>
            /// MainFormInternalException constructor
            /// </summary>
            /// <param name="message">Exception message</param>
            /// <param name="innerException">Inner exception</param>
            public MainFormInternalException(string message, Exception innerException)
                : base(message, innerException)
            {
            }

            /// <summary>
            /// MainFormInternalException constructor
            /// </summary>
            /// <param name="info">An instance of serialization info</param>
            /// <param name="context">Streaming context information</param>
            protected MainFormInternalException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }

        /// <summary>
        /// Export delegate
        /// </summary>
        /// <param name="silent">Export without user interaction</param>
        private delegate bool DoExportDelegate(bool silent);

        #region Methods

        #region Methods - Application

        /// <summary>
        /// Reset rows matched property
        /// </summary>
        /// <param name="reset">Reset true or false</param>
        private void SetRowsMatched(bool reset)
        {
            // No display rows loaded yet, so there is nothing to mark.
            if (ScriptProject.Instance.Model.DisplayStructureRow == null)
            {
                return;
            }

            foreach (StructureRow row in ScriptProject.Instance.Model.DisplayStructureRow)
            {
                // With reset, every non-null row becomes matched without the filter being
                // consulted; null entries are skipped in both branches.
                if (reset && row != null)
                {
                    row.Matched = true;
                }
                else if (row != null && (row.Matched))
                {
                    // Get plural type for structure row
                    var parent = MainForm.Instance.AxStructure.Plural(row.Type.ToString());
                    // Only rows still marked as matched are narrowed here, so after a filter
                    // change call with reset true first to re-mark every row; otherwise rows
                    // unmatched earlier stay hidden.
                    row.Matched = (AxObjectFilter.IsInTreeList(parent));
                }
            }
        }

        /// <summary>
        /// Set tooltips
        /// </summary>
        private void SetTooltips()
        {
            // Tooltip - Object filter
            SetObjectFilterToolTip();

            // Tooltip - Columns
            SetColumnsToolTip();

            // Tooltip - Filter row
            SetFilterRowTooltip();
        }

        /// <summary>
        /// Shows the about dialog with product information
        /// </summary>
        private void ShowAbout()
        {
            // The -1 argument is passed as shown; its meaning lies in ActivationUI.
            ActivationUI.ShowAbout(this, ScriptCore.GetActivationManagerInstance(), -1);
        }

        /// <summary>
        /// Show the help documentation
        /// </summary>
        private void ShowHelp()
        {
            // Opens the help page through the shell's default browser rather than the WinForms
            // help viewer.
            Process.Start("https://help.example/contents/");
        }

        /// <summary>
        /// Open the help table of contents
        /// </summary>
        private void ShowHelpTopic()
        {
            // Open help
            global::System.Windows.Forms.Help.ShowHelp(this,
                "https://help.example/contents/",
                System.Windows.Forms.HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Open the result file in an editor
        /// </summary>
        /// <param name="fileName">File name</param>
        private void ShowSingleResult(string fileName)
        {
            // Only the file name part is used as the editor caption; the full path is still passed
            // to open the file.
            var shownFileName = Path.GetFileName(fileName);

            using (new WaitingOperation(this))
            {
                // Set before either branch so both editors read the file with the project's output
                // encoding.
                OpenEditorInternal.Encoding = ScriptProject.Instance.Options.FilesEncoding;

                // Output types other than SQL and VB scripts open no editor.
                if (ScriptProject.Instance.Options.OutputType == OutputType.SqlScript)
                {
                    // Editor path and arguments are joined with one space; empty options leave a
                    // leading or trailing space.
                    var arguments = ApplicationOptions.Instance.OtherEditorString + " " +
                                    ApplicationOptions.Instance.OtherEditorArguments;

                    EditorHelperInternal.ShowScript(ScriptProject.Instance.Database.DatabaseInfo, shownFileName, 
                        fileName, true, Icon, ApplicationOptions.GetCurrent.CurrentEditorType, arguments);
                }
                else if (ScriptProject.Instance.Options.OutputType == OutputType.VBScript)
                {
                    // An empty point array is passed, so no positions are marked in the editor.
                    OpenEditorInternal.OpenApexEditor(ScriptProject.Instance.Database.DatabaseInfo, fileName, true, shownFileName, default(EditorType), false, false, new Point[0], false);
                }
            }
        }

        /// <summary>
        /// Start application with defined project file
        /// </summary>
        private void StartWithProject()
        {
            // A missing project file is ignored silently, so a wrong command-line path does not
            // stop startup.
            if (!File.Exists(m_projectFile))
            {
                return;
            }

            // Loaded into a fresh instance rather than ScriptProject.Instance, so the current
            // project stays untouched until the wizard is confirmed.
            var readProject = new ScriptProject();

            // A project that fails to load or whose connections fail the check is dropped without
            // any message, so startup goes on with an empty workspace.
            if (readProject.LoadFromFile(m_projectFile))
            {
                // Check source and target connection strings
                if (!readProject.CheckConnection())
                {
                     return;
                }

                using (var wizardLoad = new WizardLoad())
                {
                    // The last argument is the GDI character set passed to the Font constructor;
                    // the face and size match the other fixed dialogs of the form.
                    wizardLoad.Font = new Font(@"Tahoma", 8.0F, FontStyle.Regular, GraphicsUnit.Point, (((byte)(204))));

                    // Show load wizard
                    if (DialogResult.OK == wizardLoad.ShowWithProject(readProject))
                    {
                        // Lets pending paint messages be handled so the wizard is gone from the
                        // screen before the slower database load starts.
                        Application.DoEvents();

                        // Load defined databases
                        LoadDatabases(wizardLoad.ScriptProject, wizardLoad.IsEditedProject, true);
                    }
                }
            }
        }

        /// <summary>
        /// Open the support center web site
        /// </summary>
        private void SupportCenter()
        {
            // Open help
            global::System.Windows.Forms.Help.ShowHelp(this, "https://support.example/");
        }

        /// <summary>
        /// Event for selected page change
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">An event arguments</param>
        private void tabModes_SelectedPageChanged(object sender, DevExpress.XtraBars.Navigation.SelectedPageChangedEventArgs e)
        {
            // Any page other than the data page, including a null page, switches to structure
            // mode.
            ChangeGroupType(e.Page == tpData ? GridMode.Data : GridMode.Structure);
        }

        /// <summary>
        /// Update progress panel information
        /// </summary>
        private void Update(object sender, ProgressEventArgs e)
        {
            // Progress events without text are skipped so the panel keeps its last message.
            if (!string.IsNullOrEmpty(e.Message))
            {
                ScriptProject.Instance.UpdateProgress(e.Message);
            }
        }

        /// <summary>
        /// Update all application controllers
        /// </summary>
        private void UpdateControls()
        {
            // Controllers are refreshed in dictionary order; none should rely on another having
            // been updated first.
            foreach (IController controller in m_controllers.Values)
            {
                controller.Update();
            }
        }

        #endregion Methods - Application

        #endregion Methods
    }    
}
