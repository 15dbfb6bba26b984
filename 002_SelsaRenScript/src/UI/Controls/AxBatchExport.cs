/*
 * Lets the user pick a batch output type and the header, footer, pre-script, post-script and
 * project files, and keeps a live batch preview in axSaveAsBatch1 in step with those choices. The
 * constructor seeds a BatchScriptProcessor from ScriptProject.Instance.Options, binds the
 * checkboxes to its properties, and subscribes to its PropertyChanged so that any processor change
 * re-renders the preview through UpdateBatchContent. Checkbox handlers bind or unbind the matching
 * path editor. Editor change handlers write the path and flag back into ScriptProject.Instance and
 * re-render. Save exports components, asks axSaveAsBatch1 to write the file, then on success logs
 * a sensor event and remembers the output folder.
 */
namespace SelsaRen.Script.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SelsaRen.Script.CoreProject;
    using DevExpress.XtraEditors;
    using SelsaRen.Common.Shared;
    using System.IO;
    using SelsaRen.Script.Enums;
    using SelsaRen.Script.Core.Telemetry.Sensors;
    using SelsaRen.Common.UI;
    using SelsaRen.Common.UI.Controls;
    using SelsaRen.Script.Properties;
    using SelsaRen.Common.UI.Forms;
    using SelsaRen.Script.UI.Forms;
    using DevExpress.XtraRichEdit;
    using System.Reflection;

    public partial class AxBatchExport : XtraUserControl
    {
        /// <summary>
        /// The rich edit inside axSaveAsBatch1, found by name at construction; it stays null if no
        /// control named rtbBatch exists, and the scrollbar handling is then skipped.
        /// </summary>
        private RichEditControl richEdit;

        /// <summary>
        /// The single processor whose ApplicationCom, ApplicationArgs and OutputPath feed the
        /// preview; every checkbox binding and PropertyChanged subscription targets this instance.
        /// </summary>
        private BatchScriptProcessor m_batchScriptProcessor = new BatchScriptProcessor();

        /// <summary>
        /// These six flags copy the project options once, when the control is created, and are only
        /// read afterwards. The checkbox handlers use them to refuse turning on an option that was
        /// off in the project options at that moment.
        /// </summary>
        private bool m_objectFooter = ScriptProject.Instance.Options.IsObjFooter;
        private bool m_objectHeader = ScriptProject.Instance.Options.IsObjHeader;
        private bool m_postScript = ScriptProject.Instance.Options.PostScriptMode == ScriptProcessing.Embeded;
        private bool m_preScript = ScriptProject.Instance.Options.PreScriptMode == ScriptProcessing.Embeded;
        private bool m_scriptFooter = ScriptProject.Instance.Options.IsScriptFooter;
        private bool m_scriptHeader = ScriptProject.Instance.Options.IsScriptHeader;

        /// <summary>
        /// Initializes a new instance of the AxBatchExport class
        /// </summary>
        public AxBatchExport()
        {
            // Must run first so that every control exists before the later steps set bindings,
            // captions and icons on them.
            InitializeComponent();

            // Seeds the processor before InitializeBinding subscribes to PropertyChanged, so these
            // initial assignments reach no handler here and do not trigger a preview render each.
            InitializeMembers();
            InitializeBinding();

            // Presses the button for the saved output type, which also sets which settings button
            // is shown and renders the preview.
            SelectOutputType(ScriptProject.Instance.Options.OutputType);
            // Runs after the designer has assigned resource icons and replaces them with the
            // shared image set.
            SetIcons();

            // Restores the folder used by the last successful Save; Save writes it back only when
            // saving succeeds.
            axSaveAsBatch1.ScriptOutputDirPath = ApplicationOptions.Instance.LastSavedPathForBatch;

            richEdit = GetControlByName(axSaveAsBatch1, "rtbBatch") as RichEditControl;

            if(richEdit != null)
            {
                // Starts on Auto; RichEdit_Resize later switches it to an explicit Visible or
                // Hidden after each resize.
                richEdit.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Auto;

                richEdit.Resize += RichEdit_Resize;
            }
        }

        /// <summary>
        /// Exposes the same processor the checkboxes are bound to, so callers that change its bound
        /// properties see the checkboxes follow through the bindings.
        /// </summary>
        public BatchScriptProcessor BatchScriptProcessor
        {
            get{ return this.m_batchScriptProcessor; }
        }

        /// <summary>
        /// Gets or sets the sensor that logs Save As Batch wizard
        /// </summary>
        public SaveAsBatchFeatureSensor SaveAsBatchFeatureSensor { get; set; }

        /// <summary>
        /// Holds the Tag of the last pressed output-type button, one of SQLScript, ScriptFolder,
        /// SourceControl, CSharp or Exe as set in the designer.
        /// </summary>
        public object CurrentTag { get; set; }

        /// <summary>
        /// Depth-first search that tests the parent before its children and returns the first
        /// control whose Name matches, or null when none does. Example: searching axSaveAsBatch1
        /// for rtbBatch checks axSaveAsBatch1 itself, then recurses into each child in Controls
        /// order until one returns non-null.
        /// </summary>
        public Control GetControlByName(Control ParentCntl, string NameToSearch)
        {
            if (ParentCntl.Name == NameToSearch)
            { return ParentCntl; }

            foreach (Control ChildCntl in ParentCntl.Controls)
            {
                Control ret = GetControlByName(ChildCntl, NameToSearch);

                if (ret != null)
                {
                    return ret;
                }
            }
            return null;
        }

        private void RichEdit_Resize(object sender, EventArgs e)
        {
            // BeginInvoke posts the work to the message queue so it runs after the current resize
            // handling returns, when the scrollbar state reflects the new size.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // Reads the control's non-public VerticalScrollBar property through reflection,
                // since its enabled state is what decides whether the bar is needed.
                var vScroll = typeof(RichEditControl).GetProperty("VerticalScrollBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sender, null) as ScrollBarBase;

                if (vScroll != null)
                {

                    // An enabled bar means the text overflows, so the bar is forced visible;
                    // otherwise it is hidden rather than left to Auto.
                    if (vScroll.Enabled == true)
                    {
                        richEdit.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Visible;
                    }
                    else
                    {
                        richEdit.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
                    }
                }
            }));
        }

        /// <summary>
        /// Raising control repaiting and managing
        /// </summary>
        public override void Refresh()
        {
            // Without a processor there is no content to render, so the method returns without
            // repainting at all.
            if (m_batchScriptProcessor == null)
            {
                return;
            }

            // Re-renders the batch preview before repainting, so every Refresh call in this
            // control also refreshes the preview.
            OnSelectionChanged();
            base.Refresh();
        }

        /// <summary>
        /// Call this methode when the user changed the selection
        /// </summary>
        public void SelectionChanged()
        {
            // Public entry for callers; it goes through OnSelectionChanged to UpdateBatchContent.
            OnSelectionChanged();
        }

        /// <summary>
        /// This is delegate to check if the selected tag is opposite vs defined
        /// </summary>
        /// <param name="tag">Tag object</param>
        /// <returns>If the tag is the same then treu, else false</returns>
        public delegate bool CheckOppositeSelectedOutputType(object tag);

        /// <summary>
        /// Routes through the same click handler a user press would use, so visibility, project
        /// output type, preview and sensor logic all run. Any value not listed, such as
        /// OutputType.TSQL, falls to the default and presses the SQL script button, whose handler
        /// then stores OutputType.TSQL.
        /// </summary>
        public void SelectOutputType(OutputType outputType)
        {
            switch (outputType)
            {
                case OutputType.CSharp:
                    metroRadioButtonClicked_Click(this.btnCsharp, EventArgs.Empty);
                    break;
                case OutputType.SourceControl:
                    metroRadioButtonClicked_Click(this.btnSourceControl, EventArgs.Empty);
                    break;
                case OutputType.NETExecutable:
                    metroRadioButtonClicked_Click(this.btnExe, EventArgs.Empty);
                    break;
                case OutputType.ScriptFolder:
                    metroRadioButtonClicked_Click(this.btnScriptFolder, EventArgs.Empty);
                    break;
                default:
                    metroRadioButtonClicked_Click(this.btnSyncScript, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Save output using save dialog settings.
        /// </summary>
        /// <returns>True if saves were successful, false otherwise</returns>
        internal bool Save()
        {
            // Builds the output filename from the template registered under Automation script,
            // with its date and time placeholders filled by Commons.ReplaceDateTime.
            axSaveAsBatch1.ScriptFilename = Commons.ReplaceDateTime(GuiOptions.Instance.ExportTemplateMapper["Automation script"]);

            // Components are exported before axSaveAsBatch1.Save so the batch refers to files that
            // already exist when it is written.
            m_batchScriptProcessor.ExportComponents();

            // Only a successful save logs the sensor event and updates the remembered folder; a
            // failed save leaves both unchanged and returns false.
            if(axSaveAsBatch1.Save())
            {
                //Write a sensor event
                if(SaveAsBatchFeatureSensor.OutputType == OutputType.SourceControl &&
                    !string.IsNullOrEmpty(ScriptProject.Instance.Options.SourceControlConnection.SourceControlType.ToString()))
                {
                    // Replace works on substrings, so any repository type name containing Web, Ssh
                    // or File is rewritten. Example: RepositoryType Web becomes HTTP(S).
                    var repositoryType = ScriptProject.Instance.Options.SourceControlConnection.RepositoryType
                        .ToString().Replace("Web", "HTTP(S)").Replace("Ssh", "SSH").Replace("File", "FileSistem");
                    
                    // The feature string has the form .SourceControlType.repositoryType; for a Web
                    // repository it ends in .HTTP(S).
                    SaveAsBatchFeatureSensor.CurrentFeatureString = "." +
                        ScriptProject.Instance.Options.SourceControlConnection.SourceControlType + "." +
                        repositoryType;

                    SaveAsBatchFeatureSensor.Click();
                }

                ApplicationOptions.Instance.LastSavedPathForBatch = axSaveAsBatch1.ScriptOutputDirPath;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Static, so the last folder picked in GetFileName is shared by every instance and every
        /// browse button for the life of the process.
        /// </summary>
        private static string s_filePath = Constants.DefaultPath;
        private static string getfilename = "SQL scripts (*.sql)|*.sql|All files (*.*)|*.*";

        /// <summary>
        /// Browse file
        /// </summary>
        /// <param name="fileName">File name</param>
        private static string GetFileName(string fileName)
        {
            // The dialog result is empty or null when the user cancels; callers check HasLength
            // before using it.
            string res = DialogHelper.ShowSaveFileDialog(
                MainForm.Instance, strings.SaveSQLScript, getfilename, fileName, s_filePath);

            // A cancelled dialog leaves the remembered folder unchanged.
            if (!string.IsNullOrEmpty(res))
            {
                s_filePath = Path.GetDirectoryName(res);
            }
            return res;
        }

        private void btnCsharpSettings_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after the preview and repaint have run.
            using (var dialog = new OutputNETForm())
            {
                // Only OK re-renders the preview here; the Refresh below then renders it again
                // whatever the dialog result was.
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
        }

        private void btnExeSettings_Click(object sender, EventArgs e)
        {
            // Same pattern as the C# settings handler: OK renders the preview, then Refresh always
            // renders and repaints.
            using (var dialog = new ExecutablleInstallerForm())
            {

                if (DialogResult.OK == dialog.ShowDialog())
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// This is a button template to browse file specified on text box.
        /// </summary>
        private void btnObjectFoot_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string fileName = GetFileName(this.btnObjectFoot.Text);
            // An empty result means the dialog was cancelled, so the current path is kept.
            if (fileName.HasLength())
            {
                // Setting Text raises btnObjectFoot_EditValueChanged, which stores the path in the
                // project and renders the preview.
                this.btnObjectFoot.Text = fileName;
            }
        }

        private void btnObjectFoot_EditValueChanged(object sender, EventArgs e)
        {
            // The project flag follows the checkbox every time the path changes, not only when the
            // checkbox is toggled.
            ScriptProject.Instance.Options.IsObjFooter = cbExportObjectFooter.Checked;

            // Text can be null when the editor has no value; the stored path is then left as it
            // was.
            if(this.btnObjectFoot.Text != null)
            {
                ScriptProject.Instance.ObjectFooterPath = this.btnObjectFoot.Text;
            }

            this.UpdateBatchContent();
        }

        private void btnOpenFolderDialog_Click(object sender, EventArgs e)
        {
        }

        private void btnScriptFolderSettings_Click(object sender, EventArgs e)
        {
            // Same pattern as the other settings dialogs: OK renders the preview, and Refresh
            // always renders again.
            using (var dialog = new ScriptFolderForm())
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// This is a button template to browse file specified on text box.
        /// </summary>
        private void btnScriptFooter_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // An empty result means the dialog was cancelled, so the current path is kept.
            string fileName = GetFileName(this.btnScriptFooter.Text);
            if (fileName.HasLength())
            {
                this.btnScriptFooter.Text = fileName;
            }
        }

        private void btnScriptFooter_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the project's script footer flag equal to the checkbox whenever the footer
            // path changes.
            ScriptProject.Instance.Options.IsScriptFooter = cbExportScriptFooter.Checked;

            if(this.btnScriptFooter.Text != null)
            {
                ScriptProject.Instance.ScriptFooterPath = this.btnScriptFooter.Text;
            }

            this.UpdateBatchContent();
        }

        private void btnSQLScriptLocation_Click(object sender, EventArgs e)
        {
            // This dialog is created here and not disposed by this method.
            XtraSaveFileDialog SaveFileDialog = new XtraSaveFileDialog();

            SaveFileDialog.Reset();
            SaveFileDialog.Filter = "SQL script file| *.sql";
            // The suggested name follows the pattern Script_ followed by the date as yyyyMMdd and
            // the time as HH-mm-ss.
            SaveFileDialog.FileName = "Script_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss");

            SaveFileDialog.InitialDirectory = Constants.DefaultPath;
            SaveFileDialog.RestoreDirectory = false;

            // Both an OK result and a non-empty name are required before the project options are
            // changed.
            if (SaveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(SaveFileDialog.FileName ))
            {
                // The folder and the file name are stored separately: the folder in the project
                // options, the name as the single-file template.
                ScriptProject.Instance.Options.OutputDirectory = Path.GetDirectoryName(SaveFileDialog.FileName);
                ApplicationOptions.Instance.FilenameTemplateSingle = Path.GetFileName(SaveFileDialog.FileName);

                string temp = ApplicationOptions.Instance.FilenameTemplateSingle;
                // Removes a trailing .sql from the stored template. Example: nightly.sql has
                // length 11, Remove(7) keeps nightly. The check is case-sensitive, so a name
                // ending in .SQL keeps its extension.
                if (temp.EndsWith(".sql"))
                {
                    temp = temp.Remove((temp.Length - 4));
                    ApplicationOptions.Instance.FilenameTemplateSingle = temp;
                }
                this.UpdateBatchContent();
            }
        }

        private void btnSurceCSettings_Click(object sender, EventArgs e)
        {
            using (var dialog = new SourceControlInfoForm())
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    // Unlike the other settings handlers, the preview text is taken straight from
                    // the processor's Update result instead of going through UpdateBatchContent.
                    this.axSaveAsBatch1.Text = this.m_batchScriptProcessor.Update();
                }

                // Runs whatever the dialog result, so the preview is then rebuilt through
                // UpdateBatchContent as well.
                this.Refresh();
            }
        }

        private void cbExportObjectFooter_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExportObjectFooter.Checked)
            {
                // Binds the editor's Text to the processor's ObjectFooter so the path and the
                // processor stay in sync while the option is on.
                BindingUtils.AddBinding(this.btnObjectFoot, c => c.Text, this.m_batchScriptProcessor, b => b.ObjectFooter);
                ScriptProject.Instance.ObjectFooterPath = this.btnObjectFoot.Text;

                // If object footers were off in the project options when this control was created,
                // the user is told and the box is unchecked again. Unchecking raises this handler
                // once more and runs the else branch, which removes the binding just added.
                if (!m_objectFooter)
                {
                    MetroMessage.Info(this, string.Format(strings.OptionNotChecked, "Object footer"));
                    cbExportObjectFooter.Checked = false;
                }
            }
            else
            {
                // Removing the bindings first keeps the blanked text from being pushed into the
                // processor, then the path editor is emptied.
                this.btnObjectFoot.DataBindings.Clear();
                this.btnObjectFoot.EditValue = string.Empty;
            }
        }

        private void cbExportObjectHeader_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExportObjectHeader.Checked)
            {
                // The header editor is bound to the processor's ScriptObjectHeader property.
                BindingUtils.AddBinding(this.txtObjectHed, c => c.Text, this.m_batchScriptProcessor, b => b.ScriptObjectHeader);
                ScriptProject.Instance.ObjectHeaderPath = this.txtObjectHed.Text;

                // Refused when object headers were off in the snapshot taken at construction; the
                // forced uncheck runs the else branch and undoes the binding.
                if (!m_objectHeader)
                {
                    MetroMessage.Info(this, string.Format(strings.OptionNotChecked, "Object header"));
                    cbExportObjectHeader.Checked = false;
                }
            }
            else
            {
                this.txtObjectHed.DataBindings.Clear();
                this.txtObjectHed.EditValue = string.Empty;
            }
        }

        private void cbExportPostScript_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExportPostScript.Checked)
            {
                // Binds the post-script path editor to the processor's PostScript property.
                BindingUtils.AddBinding(this.txtPostScript, c => c.Text, this.m_batchScriptProcessor, b => b.PostScript);
                ScriptProject.Instance.EmbedPostScriptPath = this.txtPostScript.Text;

                // m_postScript is true only if the project's post-script mode was Embeded at
                // construction; otherwise the box is forced back off.
                if (!m_postScript)
                {
                    MetroMessage.Info(this, string.Format(strings.OptionNotChecked, "Post-script"));
                    cbExportPostScript.Checked = false;
                }
            }
            else
            {
                this.txtPostScript.DataBindings.Clear();
                this.txtPostScript.EditValue = string.Empty;
            }
        }

        private void cbExportPreScript_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExportPreScript.Checked)
            {
                // The pre-script editor binds to the processor's PrePath property.
                BindingUtils.AddBinding(this.txtPreScript, c => c.Text, this.m_batchScriptProcessor, b => b.PrePath);
                ScriptProject.Instance.EmbedPreScriptPath = this.txtPreScript.Text;

                // m_preScript is true only if the project's pre-script mode was Embeded at
                // construction; otherwise the box is forced back off.
                if (!m_preScript)
                {
                    MetroMessage.Info(this, string.Format(strings.OptionNotChecked, "Pre-script"));
                    cbExportPreScript.Checked = false;
                }
            }
            else
            {
                this.txtPreScript.DataBindings.Clear();
                this.txtPreScript.EditValue = string.Empty;
            }
        }

        private void cbExportScriptFooter_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExportScriptFooter.Checked)
            {
                // Binds the script footer editor's Text to the processor's ScriptFooter property.
                BindingUtils.AddBinding(this.btnScriptFooter, p => p.Text, this.m_batchScriptProcessor, b => b.ScriptFooter);
                ScriptProject.Instance.ScriptFooterPath = this.btnScriptFooter.Text;

                // Refused when script footers were off in the snapshot; unchecking re-enters this
                // handler and clears the binding and text.
                if (!m_scriptFooter)
                {
                    MetroMessage.Info(this, string.Format(strings.OptionNotChecked, "Script footer"));
                    cbExportScriptFooter.Checked = false;
                }
            }
            else
            {
                this.btnScriptFooter.DataBindings.Clear();
                this.btnScriptFooter.EditValue = string.Empty;
            }
        }

        private void cbExportScriptHeader_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExportScriptHeader.Checked)
            {
                // Binds the script header editor's Text to the processor's ScriptHeader property.
                BindingUtils.AddBinding(this.txtScriptHead, c => c.Text, this.m_batchScriptProcessor, b => b.ScriptHeader);
                ScriptProject.Instance.ScriptHeaderPath = this.txtScriptHead.Text;

                // Refused when script headers were off in the snapshot; unchecking re-enters this
                // handler and clears the binding and text.
                if (!m_scriptHeader)
                {
                    MetroMessage.Info(this, string.Format(strings.OptionNotChecked, "Script header"));
                    cbExportScriptHeader.Checked = false;
                }
            }
            else
            {
                this.txtScriptHead.DataBindings.Clear();
                this.txtScriptHead.EditValue = string.Empty;
            }
        }

        private void cbIsProject_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when the box becomes checked with no project file shown; unchecking, or
            // checking with a path already present, changes nothing here.
            if (cbIsProject.Checked && string.IsNullOrEmpty(this.txtProjectFile.Text))
            {
                // A default name is set before the save-as runs so the save starts from the
                // processor's suggested project file.
                ScriptProject.Instance.FileName = m_batchScriptProcessor.GetProjectFileDefault();
                MainForm.Instance.DoProjectSaveAs();

                // The file's existence is the only sign that the save-as completed. If it is
                // missing, the box is unchecked, which raises this handler again but fails the
                // first condition.
                if (File.Exists(ScriptProject.Instance.FileName))
                {
                    this.txtProjectFile.Text = ScriptProject.Instance.FileName;
                    cbIsProject.Checked = true;
                }
                else
                {
                    cbIsProject.Checked = false;
                }
            }
        }

        private void cbProjectFile_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbProperty_Click(object sender, EventArgs e)
        {

        }

        private void cbVerbose_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Membe initialization
        /// </summary>
        private void InitializeBinding()
        {
            // Guards against a missing processor even though the field initializer always creates
            // one, so the bindings below never target null.
            if (m_batchScriptProcessor == null)
            {
                m_batchScriptProcessor = new BatchScriptProcessor();
            }

            // From here on, every processor property change re-renders the preview.
            m_batchScriptProcessor.PropertyChanged += new PropertyChangedEventHandler(m_batchScriptProcessor_PropertyChanged);

            // Each checkbox's Checked state is bound to the matching processor flag that
            // InitializeMembers has just seeded.
            BindingUtils.AddBinding(this.cbIsProject, p => p.Checked, this.m_batchScriptProcessor, b => b.IncludeProjectFile);
            BindingUtils.AddBinding(this.cbExportObjectFooter, p => p.Checked, this.m_batchScriptProcessor, b => b.ExportObjectFooter);
            BindingUtils.AddBinding(this.cbExportObjectHeader, p => p.Checked, this.m_batchScriptProcessor, b => b.ExportObjectHeader);
            BindingUtils.AddBinding(this.cbExportPostScript, p => p.Checked, this.m_batchScriptProcessor, b => b.ExportEmbeddedPostScript);
            BindingUtils.AddBinding(this.cbExportPreScript, p => p.Checked, this.m_batchScriptProcessor, b => b.ExportEmbeddedPreScript);
            BindingUtils.AddBinding(this.cbExportScriptFooter, p => p.Checked, this.m_batchScriptProcessor, b => b.ExportScriptFooter);
            BindingUtils.AddBinding(this.cbExportScriptHeader, p => p.Checked, this.m_batchScriptProcessor, b => b.ExportScriptHeader);
            BindingUtils.AddBinding(this.btnSQLScriptLocation, p => p.Text, this.m_batchScriptProcessor, b => b.BatchProjectPath);

            // When the project name is the literal "*", the editor is bound to the processor's
            // ProjectFileName. Otherwise it shows the project's file name once, unbound. That
            // assignment raises txtProjectFile_EditValueChanged, which writes the same name back
            // and renders the preview.
            if (ScriptProject.Instance.ProjectName == "*")
            {
                BindingUtils.AddBinding(this.txtProjectFile, c => c.Text, this.m_batchScriptProcessor, b => b.ProjectFileName);
            }
            else
            {
                this.txtProjectFile.Text = ScriptProject.Instance.FileName;
            }

            // Renders the preview once after all bindings exist, since the seeding in
            // InitializeMembers ran before any subscriber was attached.
            this.UpdateBatchContent();
        }

        /// <summary>
        /// Member initialization
        /// </summary>
        private void InitializeMembers()
        {
            // Verbose and Force always start on, and the other switches here always start off,
            // regardless of project options.
            m_batchScriptProcessor.Verbose = true;
            m_batchScriptProcessor.Force = true;
            m_batchScriptProcessor.ExportArgFile = false;
            m_batchScriptProcessor.ExportSelectedObjects = false;
            m_batchScriptProcessor.ExportVerboseMessageLog = false;
            m_batchScriptProcessor.IncludeProjectFile = false;
            // The embed, header and footer flags start from the project options, the same values
            // captured by the m_ fields.
            m_batchScriptProcessor.ExportEmbeddedPostScript = ScriptProject.Instance.Options.PostScriptMode == ScriptProcessing.Embeded;
            m_batchScriptProcessor.ExportEmbeddedPreScript = ScriptProject.Instance.Options.PreScriptMode == ScriptProcessing.Embeded;
            m_batchScriptProcessor.ExportObjectFooter = ScriptProject.Instance.Options.IsObjFooter;
            m_batchScriptProcessor.ExportObjectHeader = ScriptProject.Instance.Options.IsObjHeader;
            m_batchScriptProcessor.ExportScriptFooter = ScriptProject.Instance.Options.IsScriptFooter;
            m_batchScriptProcessor.ExportScriptHeader = ScriptProject.Instance.Options.IsScriptHeader;

            axInfoTipExportObjectHeader.HeaderText = GuiStrings.WizScriptExportObjectHeader;
            axInfoTipExportObjectHeader.Description = GuiStrings.WizScriptExportObjectHeaderInfoTip;

            axInfoTipExportObjectFooter.HeaderText = GuiStrings.WizScriptExportObjectFooter;
            axInfoTipExportObjectFooter.Description = GuiStrings.WizScriptExportObjectFooterInfoTip;

            axInfoTipExportScriptHeader.HeaderText = GuiStrings.WizScriptExportScriptHeader;
            axInfoTipExportScriptHeader.Description = GuiStrings.WizScriptExportScriptHeaderInfoTip;

            axInfoTipExportScriptFooter.HeaderText = GuiStrings.WizScriptExportScriptFooter;
            axInfoTipExportScriptFooter.Description = GuiStrings.WizScriptExportScriptFooterInfoTip;

            axInfoTipExportPreScript.HeaderText = GuiStrings.WizScriptExportPreScript;
            axInfoTipExportPreScript.Description = GuiStrings.WizScriptExportPreScriptInfoTip;

            axInfoTipExportPostScript.HeaderText = GuiStrings.WizScriptExportPostScript;
            axInfoTipExportPostScript.Description = GuiStrings.WizScriptExportPostScriptInfoTip;

            axInfoTipProjectFile.HeaderText = GuiStrings.WizScriptSaveAsBatchProjectFile;
            axInfoTipProjectFile.Description = GuiStrings.WizScriptSaveAsBatchProjectFileDesc;

            // All six option checkboxes share cbProperty_Click as their Click handler.
            cbExportScriptHeader.Click += new EventHandler(cbProperty_Click);
            cbExportScriptFooter.Click += new EventHandler(cbProperty_Click);
            cbExportObjectHeader.Click += new EventHandler(cbProperty_Click);
            cbExportObjectFooter.Click += new EventHandler(cbProperty_Click);
            cbExportPreScript.Click += new EventHandler(cbProperty_Click);
            cbExportPostScript.Click += new EventHandler(cbProperty_Click);
        }

        /// <summary>
        /// Batch processor property change
        /// </summary>
        private void m_batchScriptProcessor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change on the processor, including those pushed through the checkbox
            // bindings, rebuilds the preview.
            this.UpdateBatchContent();
        }

        /// <summary>
        /// Metro radia button clieck
        /// </summary>
        private void metroRadioButtonClicked_Click(object sender, EventArgs e)
        {
            // A null or non-MetroButton sender is ignored, so the method can be called directly
            // with any sender.
            if(sender == null)
            {
                return;
            }

            MetroButton button = sender as MetroButton;
            if (button == null)
            {
                return;
            }

            // Records whether the button was already pressed before it is forced on; the sensor
            // below logs only a real change of output type.
            bool TheButtonWasClicked = button.Checked;
            button.Checked = true;
            // Tags are compared as strings below, so a button without a Tag would fail at
            // ToString.
            this.CurrentTag = button.Tag;

            // Each of the five blocks shows its own settings button when the tag matches and hides
            // it otherwise. Example: tag CSharp shows only lciCSharpSettings, hides the other
            // four, and stores OutputType.CSharp.
            if (CurrentTag.ToString() == "SQLScript")
            {
                lciSqlScriptSettings.ContentVisible = true;
                ScriptProject.Instance.Options.OutputType = OutputType.TSQL;
                
                // The preview is rendered here when the settings button is not pressed, and the
                // Refresh below renders it again in every case.
                if(!this.btnSQLScriptLocation.Checked)
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
            else
            {
                lciSqlScriptSettings.ContentVisible = false;
            }

            // The ScriptFolder tag shows the script folder settings button and stores
            // OutputType.ScriptFolder.
            if (CurrentTag.ToString() == "ScriptFolder")
            {
                lciScriptFolderSettings.ContentVisible = true;
                ScriptProject.Instance.Options.OutputType = OutputType.ScriptFolder;

                if (!this.btnScriptFolderSettings.Checked)
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
            else
            {
                lciScriptFolderSettings.ContentVisible = false;
            }

            // The SourceControl tag shows the source control settings button and stores
            // OutputType.SourceControl.
            if (CurrentTag.ToString() == "SourceControl")
            {
                lciSourceControlSettings.ContentVisible = true;
                ScriptProject.Instance.Options.OutputType = OutputType.SourceControl;

                if(!this.btnSurceCSettings.Checked)
                {
                    this.UpdateBatchContent();
                }
                
                this.Refresh();
            }
            else
            {
                lciSourceControlSettings.ContentVisible = false;
            }

            // The CSharp tag shows the C# settings button and stores OutputType.CSharp.
            if (CurrentTag.ToString() == "CSharp")
            {
                lciCSharpSettings.ContentVisible = true;
                ScriptProject.Instance.Options.OutputType = OutputType.CSharp;

                if (!this.btnCsharpSettings.Checked)
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
            else
            {
                lciCSharpSettings.ContentVisible = false;
            }

            // The Exe tag maps to OutputType.NETExecutable and shows the executable installer
            // settings button.
            if (CurrentTag.ToString() == "Exe")
            {
                lciExecutableInstaller.ContentVisible = true;
                ScriptProject.Instance.Options.OutputType = OutputType.NETExecutable;

                if (!this.btnExeSettings.Checked)
                {
                    this.UpdateBatchContent();
                }

                this.Refresh();
            }
            else
            {
                lciExecutableInstaller.ContentVisible = false;
            }

            // Pressing an already pressed button, or calling this before a sensor is assigned,
            // logs nothing. Save also reads the OutputType set here to decide on its own sensor
            // event.
            if (SaveAsBatchFeatureSensor != null && TheButtonWasClicked == false)
            {
                SaveAsBatchFeatureSensor.OutputType = ScriptProject.Instance.Options.OutputType;
                SaveAsBatchFeatureSensor.Click();
            }
        }

        /// <summary>
        /// The generic on selected change
        /// </summary>
        private void OnSelectionChanged()
        {
            // Every selection-driven update goes through this one preview render.
            UpdateBatchContent();
        }

        private void SetIcons()
        {
            axInfoTipExportPostScript.Icon = Icons.InformationBallon.Small();
            axInfoTipProjectFile.Icon = Icons.InformationBallon.Small();
            axInfoTipExportPreScript.Icon = Icons.InformationBallon.Small();
            axInfoTipExportObjectFooter.Icon = Icons.InformationBallon.Small();
            axInfoTipExportObjectHeader.Icon = Icons.InformationBallon.Small();
            axInfoTipExportScriptFooter.Icon = Icons.InformationBallon.Small();
            axInfoTipExportScriptHeader.Icon = Icons.InformationBallon.Small();

            // Index 0 is valid because the designer adds exactly one glyph button to each of these
            // ButtonEdits.
            this.txtProjectFile.Properties.Buttons[0].Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
            this.txtPreScript.Properties.Buttons[0].ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
            this.txtPostScript.Properties.Buttons[0].ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
            this.txtScriptHead.Properties.Buttons[0].ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
            this.txtObjectHed.Properties.Buttons[0].ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
            this.btnScriptFooter.Properties.Buttons[0].ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
            this.btnObjectFoot.Properties.Buttons[0].ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];

            // The five output-type buttons each get their own image; the settings buttons below
            // share one settings image, except the SQL location button, which shows an open
            // folder.
            this.btnSyncScript.Image = ImageHelper.Instance[ImageHelper.Png16.SCRIPT];
            this.btnScriptFolder.Image = ImageHelper.Instance[ImageHelper.Png16.FOLDER_CLOSED];
            this.btnSourceControl.Image = ImageHelper.Instance[ImageHelper.Png16.DATABASE_SC];
            this.btnCsharp.Image = ImageHelper.Instance[ImageHelper.Png16.CSHARP];
            this.btnExe.Image = ImageHelper.Instance[ImageHelper.Png16.APPLICATION];

            this.btnScriptFolderSettings.Image = ImageHelper.Instance[ImageHelper.Png16.SETTINGS];
            this.btnSurceCSettings.Image = ImageHelper.Instance[ImageHelper.Png16.SETTINGS];
            this.btnCsharpSettings.Image = ImageHelper.Instance[ImageHelper.Png16.SETTINGS];
            this.btnExeSettings.Image = ImageHelper.Instance[ImageHelper.Png16.SETTINGS];
            this.btnSQLScriptLocation.Image = ImageHelper.Instance[ImageHelper.Png16.FOLDER_OPEN];
        }

        /// <summary>
        /// This is a button template to browse file specified on text box.
        /// </summary>
        private void txtObjectHed_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // An empty result means the dialog was cancelled, so the current header path is kept.
            string fileName = GetFileName(this.txtObjectHed.Text);
            if (fileName.HasLength())
            {
                this.txtObjectHed.Text = fileName;
            }
        }

        private void txtObjectHed_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the project's object header flag equal to the checkbox whenever the header
            // path changes.
            ScriptProject.Instance.Options.IsObjHeader = cbExportObjectHeader.Checked;

            if(this.txtObjectHed.Text != null)
            {
                ScriptProject.Instance.ObjectHeaderPath = this.txtObjectHed.Text;
            }

            this.UpdateBatchContent();
        }

        /// <summary>
        /// This is a button template to browse file specified on text box.
        /// </summary>
        private void txtPostScript_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // An empty result means the dialog was cancelled, so the current post-script path is
            // kept.
            string fileName = GetFileName(this.txtPostScript.Text);
            if (fileName.HasLength())
            {
                this.txtPostScript.Text = fileName;
            }
        }

        private void txtPostScript_EditValueChanged_1(object sender, EventArgs e)
        {
            // A checked box stores Embeded as the project's post-script mode; an unchecked one
            // stores Off.
            ScriptProject.Instance.Options.PostScriptMode = cbExportPostScript.Checked ? ScriptProcessing.Embeded : ScriptProcessing.Off;

            if (this.txtPostScript.Text != null)
            {
                ScriptProject.Instance.EmbedPostScriptPath = this.txtPostScript.Text;
            }

            this.UpdateBatchContent();
        }

        /// <summary>
        /// This is a button template to browse file specified on text box.
        /// </summary>
        private void txtPreScript_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // An empty result means the dialog was cancelled, so the current pre-script path is
            // kept.
            string fileName = GetFileName(this.txtPreScript.Text);
            if (fileName.HasLength())
            {
                this.txtPreScript.Text = fileName;
            }
        }

        private void txtPreScript_EditValueChanged(object sender, EventArgs e)
        {
            // A checked box stores Embeded as the project's pre-script mode; an unchecked one
            // stores Off.
            ScriptProject.Instance.Options.PreScriptMode = cbExportPreScript.Checked ? ScriptProcessing.Embeded : ScriptProcessing.Off;

            if(this.txtPreScript.Text != null)
            {
                ScriptProject.Instance.EmbedPreScriptPath = this.txtPreScript.Text;
            }

            this.UpdateBatchContent();
        }

        private void txtProjectFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Runs the main form's save-as, then shows whatever file name the project holds
            // afterwards, even if the user cancelled the save.
            MainForm.Instance.DoProjectSaveAs();
            // Setting Text raises txtProjectFile_EditValueChanged, which writes this same name
            // back to the project and renders the preview.
            this.txtProjectFile.Text = ScriptProject.Instance.FileName;
        }

        private void txtProjectFile_EditValueChanged(object sender, EventArgs e)
        {
            // Any edit, including a partly typed path, becomes the project's file name at once.
            ScriptProject.Instance.FileName = this.txtProjectFile.Text;
            UpdateBatchContent();
        }

        private void txtRedirectConsole_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var saveDialog = new FolderBrowserDialog())
            {
                saveDialog.ShowNewFolderButton = true;

                if (DialogResult.OK == saveDialog.ShowDialog(this))
                {
                    // The redirected output file is always named Output.txt inside the chosen
                    // folder.
                    m_batchScriptProcessor.OutputPath = Path.Combine(saveDialog.SelectedPath, "Output.txt");
                }
            }
        }

        private void txtRedirectConsole_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks the nine characters that Windows does not allow in file names; marking the
            // key as handled stops it from being typed.
            if (e.KeyChar == '\\'   || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == '*' ||
                e.KeyChar == '?'    || e.KeyChar == '"' || e.KeyChar == '<' || e.KeyChar == '>' ||
                e.KeyChar == '|')
            {
                MetroMessage.Info(
                    this, 
                    string.Format(GuiStrings.IllegalCharacters, "output file"));
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is a button template to browse file specified on text box.
        /// </summary>
        private void txtScriptHead_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // An empty result means the dialog was cancelled, so the current script header path is
            // kept.
            string fileName = GetFileName(this.txtScriptHead.Text);
            if (fileName.HasLength())
            {
                this.txtScriptHead.Text = fileName;
            }
        }

        private void txtScriptHead_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the project's script header flag equal to the checkbox whenever the header
            // path changes.
            ScriptProject.Instance.Options.IsScriptHeader = cbExportScriptHeader.Checked;

            if(this.txtScriptHead.Text != null)
            {
                ScriptProject.Instance.ScriptHeaderPath = this.txtScriptHead.Text;
            }

            this.UpdateBatchContent();
        }

        /// <summary>
        /// Update content
        /// </summary>
        private void UpdateBatchContent()
        {
            // Passes the command, the arguments without their last character, and the output path
            // to the preview. Example: ApplicationArgs "a b " becomes "a b". ApplicationArgs must
            // be at least one character long, since an empty string makes Remove(-1) throw.
            this.axSaveAsBatch1.LoadOptions(
                this.m_batchScriptProcessor.ApplicationCom,
                this.m_batchScriptProcessor.ApplicationArgs.Remove(this.m_batchScriptProcessor.ApplicationArgs.Length - 1),
                this.m_batchScriptProcessor.OutputPath);
        }
    }
}
