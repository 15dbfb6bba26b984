using DevExpress.XtraBars.Navigation;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelsaRen.Common.SC;
using SelsaRen.Script.CoreProject;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Form for project default options selection
    /// </summary>
    internal partial class ProjectDefaults : XtraForm
    {

        #region Constants

        /// <summary>
        /// Help topic for structure script options
        /// </summary>
        private const string HELP_STRUCTURE_SCRIPT = "Structure_Script.htm";

        /// <summary>
        /// Help topic for data script options
        /// </summary>
        private const string HELP_DATA_SCRIPT = "Data_Script.htm";

        /// <summary>
        /// Help topic for script formatting options
        /// </summary>
        private const string HELP_SCRIPT_FORMATTING = "Script_Formatting.htm";

        /// <summary>
        /// Help topic for package options
        /// </summary>
        private const string HELP_PACKAGE = "Package.htm";

        /// <summary>
        /// Help topic for folder mapping options
        /// </summary>
        private const string HELP_FOLDER_MAPPING = "Folder_Mapping.htm";

        #endregion Constants

        #region Class constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        public ProjectDefaults()
        {
            // Must run first, because the option controls used below are created here.
            InitializeComponent();

            //initialize structure options
            this.projectStructureOptions.Options = CoreProject.ScriptProject.Instance.Options;
            // The designer leaves Options null, so it must be assigned before Init and
            // LoadOptions. All four pages get the same Options instance, so a change saved by one
            // page is visible to the others.
            this.projectStructureOptions.Init();
            // LoadOptions runs after Init so the values are put into controls that Init has
            // already prepared.
            this.projectStructureOptions.LoadOptions();

            //initialize data options
            this.projectDataOptions.Options = CoreProject.ScriptProject.Instance.Options;
            this.projectDataOptions.Init();
            this.projectDataOptions.LoadOptions();

            //initialize script formatting options
            this.projectScriptFormattingOptions.Options = CoreProject.ScriptProject.Instance.Options;
            this.projectScriptFormattingOptions.Init();
            this.projectScriptFormattingOptions.LoadOptions();

            //initialize package options
            this.projectPackageOptions.Options = CoreProject.ScriptProject.Instance.Options;
            this.projectPackageOptions.Init();
            this.projectPackageOptions.LoadOptions();

            //initialize folder mapping options
            this.projectFolderMapping.ShowSelectorColumn = true;
            // The folder mapping is the only page fed from ProjectOptions.DefaultOptions rather
            // than the project instance. btnOK_Click writes it back there with InitFrom.
            this.projectFolderMapping.Map = CoreProject.ProjectOptions.DefaultOptions.MapDbTypeToFileName;
            // Keeps the accordion highlight in step with the frame, which the designer opens on
            // the structure page.
            this.accordionControl1.SelectedElement = this.elStructureScript;
        }

        #endregion Class constructor

        #region Methods

        /// <summary>
        /// Shows the help topic for the selected page
        /// </summary>
        private void ShowHelp()
        {
            // Help depends on the page shown. If no page matches, nothing is opened.
            if (frameDefaults.SelectedPage == pageStructureScript)
                System.Diagnostics.Process.Start("https://help.example/knowledgebase/table-contents/");
            else if (frameDefaults.SelectedPage == pageDataScript)
                System.Diagnostics.Process.Start("https://help.example/knowledgebase/table-contents/");
            else if (frameDefaults.SelectedPage == pageScriptFormatting)
                System.Diagnostics.Process.Start("https://help.example/knowledgebase/table-contents/");
            else if (frameDefaults.SelectedPage == pagePackage)
                System.Diagnostics.Process.Start("https://help.example/knowledgebase/table-contents/");
            else if (frameDefaults.SelectedPage == pageFolderMapping)
                System.Diagnostics.Process.Start("https://help.example/knowledgebase/table-contents/");
        }

        #endregion Methods

        #region Event handlers

        /// <summary>
        /// On click event method handler
        /// </summary>
        /// <param name="sender">The event sender object</param>
        /// <param name="e">The event arguments object</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //save structure options
            projectStructureOptions.SaveOptions();
            // Only these two structure flags are copied into the open model's options here.
            // SaveOptions above must run first so the values come from the page controls.
            CoreProject.ScriptProject.Instance.Model.Options.ScriptNames = projectStructureOptions.Options.ScriptNames;
            CoreProject.ScriptProject.Instance.Model.Options.ScriptExtendedProperties = projectStructureOptions.Options.ScriptExtendedProperties;

            //save data options
            this.projectDataOptions.SaveOptions();

            //save script formatting options
            projectScriptFormattingOptions.SaveOptions();

            //save package options
            projectPackageOptions.SaveOptions();

            //save folder mapping information
            ProjectOptions.DefaultOptions.MapDbTypeToFileName.InitFrom(this.projectFolderMapping.Map);

            //save options to ScriptProject
            CoreProject.ScriptProject.Instance.Options = projectStructureOptions.Options;

            // Setting DialogResult closes a modal dialog with OK. The caller sees OK only after
            // every page has been saved.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// On click event method handler
        /// </summary>
        /// <param name="sender">The event sender object</param>
        /// <param name="e">The event arguments object</param>
        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            //restore structure options defaults
            this.projectStructureOptions.SetDefault();

            //restore data options defaults
            this.projectDataOptions.SetDefault();

            //restore script formatting options defaults
            this.projectScriptFormattingOptions.SetDefault();

            //restore package options defaults
            this.projectPackageOptions.SetDefault();

            //restore folder mapping defaults options
            DbTypeToFileNameMap mapping = this.projectFolderMapping.Map;
            // Resets the instance read from the control, assigns it back so the control takes it
            // up again, and then resets whatever Map returns after the assignment. This way the
            // page shows defaults either way.
            mapping.Reset();
            this.projectFolderMapping.Map = mapping;
            this.projectFolderMapping.Map.Reset();
        }

        /// <summary>
        /// OnClosing event handler
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        /// <summary>
        /// OnLoad event handler
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
                return;
        }

        /// <summary>
        /// OnHelpRequested event handler
        /// </summary>
        /// <param name="hevent">Event arguments</param>
        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            // Handled is checked and then set, so help opens once per request even if another
            // handler already dealt with it.
            if (!hevent.Handled)
            {
                this.ShowHelp();
                hevent.Handled = true;
            }

            base.OnHelpRequested(hevent);
        }

        /// <summary>
        /// OnHelpButtonClicked event handler
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            base.OnHelpButtonClicked(e);

            // Setting Cancel stops the caption help button from entering its pointer help mode, so
            // it opens the same help as F1.
            if (e.Cancel == false)
            {
                this.ShowHelp();
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// On click event method handler
        /// </summary>
        /// <param name="sender">The event sender object</param>
        /// <param name="e">The event arguments object</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel. Closing here leaves every option as it
            // was, because nothing is saved outside btnOK_Click.
            this.Close();
        }

        #endregion Event handlers

        private void accordionControl1_SelectedElementChanged(object sender, SelectedElementChangedEventArgs e)
        {
            // Accordion items and frame pages pair one to one. A new page needs a branch here and
            // one in ShowHelp.
            if (e.Element == elStructureScript)
                frameDefaults.SelectedPage = pageStructureScript;
            else if (e.Element == elDataScript)
                frameDefaults.SelectedPage = pageDataScript;
            else if (e.Element == elScriptFormatting)
                this.frameDefaults.SelectedPage = this.pageScriptFormatting;
            else if (e.Element == elPackage)
                frameDefaults.SelectedPage = pagePackage;
            else if (e.Element == elFolderMapping)
                frameDefaults.SelectedPage = pageFolderMapping;
        }
    }
}
