/*
 * Lets the user pick one of five script output types from a stack of DevExpress check buttons and
 * writes the choice into a shared ProjectOptions object. LoadOptions keeps the options reference
 * and checks the button that matches the stored type. Each button's CheckedChanged handler then
 * writes the current selection back through SaveOptions, which reads it from the OutputType
 * property. In the Standard activation edition only the SQL script choice is allowed: loading any
 * other type falls back to it, and picking another button shows a modal edition notice before
 * returning to it. LoadOptions must run before the user clicks, because the handlers save into the
 * stored reference.
 */
using System;
using System.Windows.Forms;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Activation;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI.Controls.Script
{
    public class OutputMode : DevExpress.XtraEditors.XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Options object received in LoadOptions. Every CheckedChanged handler writes the selected
        /// output type into it, so it must be assigned before any button becomes checked.
        /// </summary>
        private CoreProject.ProjectOptions m_opts;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.CheckButton btnTSQL;
        private DevExpress.XtraEditors.CheckButton btnNetExecutable;
        private DevExpress.XtraEditors.CheckButton btnCSProject;
        private DevExpress.XtraEditors.CheckButton btnSourceControl;
        private DevExpress.XtraEditors.CheckButton btnScriptFolder;
        private DevExpress.XtraEditors.LabelControl lblScriptingMode;

        #endregion Fields
        #region Constructors

        public OutputMode()
        {
            InitializeComponent();

            SetIcons();
        }

        #endregion Constructors
        #region Properties

        /// <summary>
        /// Maps the checked button to an output type, testing them in a fixed order: TSQL, C#
        /// solution, executable, then source control. If none of those is checked, the result is
        /// ScriptFolder, and that includes the case where no button is checked at all.
        /// </summary>
        internal Enums.OutputType OutputType
        {
            get
            {
                if (btnTSQL.Checked)
                    return Enums.OutputType.TSQL;
                else if (btnCSProject.Checked)
                    return Enums.OutputType.CSharp;
                else if (btnNetExecutable.Checked)
                    return Enums.OutputType.NETExecutable;
                else if(btnSourceControl.Checked)
                    return Enums.OutputType.SourceControl;
                else
                    return Enums.OutputType.ScriptFolder;
            }
        }

        #endregion Properties
        #region Methods

        internal void LoadOptions(CoreProject.ProjectOptions options)
        {
            // Assigned before the switch because setting Checked below can raise the matching
            // handler, which calls SaveOptions with this field.
            m_opts = options;

            // A value outside these five cases leaves every button as it was.
            switch (m_opts.OutputType)
            {
                case Enums.OutputType.TSQL:
                    btnTSQL.Checked = true;
                    break;
                case Enums.OutputType.CSharp:
                    // Standard edition maps every non-TSQL type to TSQL. For example, a stored
                    // CSharp type checks btnTSQL, and if that button was not already checked, its
                    // handler saves TSQL back into the options at once.
                    if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Standard)
                        btnTSQL.Checked = true;
                    else
                        btnCSProject.Checked = true;
                    break;
                case Enums.OutputType.NETExecutable:
                    if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Standard)
                        btnTSQL.Checked = true;
                    else
                        btnNetExecutable.Checked = true;
                    break;
                case Enums.OutputType.SourceControl:
                    if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Standard)
                        btnTSQL.Checked = true;
                    else
                        btnSourceControl.Checked = true;
                    break;
                case Enums.OutputType.ScriptFolder:
                    if (ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Standard)
                        btnTSQL.Checked = true;
                    else
                        btnScriptFolder.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Copies the selection derived by OutputType into the given options and leaves the buttons
        /// untouched.
        /// </summary>
        internal void SaveOptions(CoreProject.ProjectOptions options)
        {
            options.OutputType = OutputType;
        }

        private void btnCSProject_CheckedChanged(object sender, EventArgs e)
        {
            if (btnCSProject.Checked)
            {
                // Any edition other than Standard keeps the selection, and the reassignment simply
                // leaves the button checked.
                if (ScriptCore.GetActivationManagerInstance().Version != ActivationVersion.Standard)
                    btnCSProject.Checked = true;
                else
                {
                    //show notice
                    EditionNoticeForm frm = new EditionNoticeForm();
                    // The notice text comes from a resource format string filled with fixed line
                    // breaks and edition wording.
                    frm.NoticeContent(String.Empty, String.Format(Properties.GuiStrings.CSharpProNotice, "\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                    // Base size of 520 by 160 is scaled for the current DPI.
                    frm.Width = HighDpi.GetSizeDpiScaled(520);
                    frm.Height = HighDpi.GetSizeDpiScaled(160);
                    frm.ShowInTaskbar = false;
                    // The dialog is modal, so btnTSQL is checked only after the notice is closed.
                    frm.ShowDialog(this);
                    // Reverts to TSQL. Because OutputType tests btnTSQL first, the save below
                    // records TSQL whatever state this button is left in.
                    btnTSQL.Checked = true;
                }
                // Runs in both branches, so the options end up holding the type the edition
                // actually allows.
                SaveOptions(m_opts);
            }
        }

        /// <summary>
        /// Same edition gate as the C# solution handler, using the executable installer notice.
        /// </summary>
        private void btnNetExecutable_CheckedChanged(object sender, EventArgs e)
        {
            if (btnNetExecutable.Checked)
            {
                if (ScriptCore.GetActivationManagerInstance().Version != ActivationVersion.Standard)
                    btnNetExecutable.Checked = true;
                else
                {
                    //show notice
                    EditionNoticeForm frm = new EditionNoticeForm();
                    frm.NoticeContent(String.Empty, String.Format(Properties.GuiStrings.ExecutableInstallerProNotice, "\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                    frm.Width = HighDpi.GetSizeDpiScaled(520);
                    frm.Height = HighDpi.GetSizeDpiScaled(160);
                    frm.ShowInTaskbar = false;
                    frm.ShowDialog(this);
                    btnTSQL.Checked = true;
                }
                SaveOptions(m_opts);
            }
        }

        /// <summary>
        /// Same edition gate as the C# solution handler, using the script folder notice.
        /// </summary>
        private void btnScriptFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (btnScriptFolder.Checked)
            {
                if (ScriptCore.GetActivationManagerInstance().Version != ActivationVersion.Standard)
                    btnScriptFolder.Checked = true;
                else
                {
                    //show notice
                    EditionNoticeForm frm = new EditionNoticeForm();
                    frm.NoticeContent(String.Empty, String.Format(Properties.GuiStrings.ScriptFolderProNotice, "\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                    frm.Width = HighDpi.GetSizeDpiScaled(520);
                    frm.Height = HighDpi.GetSizeDpiScaled(160);
                    frm.ShowInTaskbar = false;
                    frm.ShowDialog(this);
                    btnTSQL.Checked = true;
                }
                SaveOptions(m_opts);
            }
        }
        /// <summary>
        /// Same edition gate as the C# solution handler, using the source control notice.
        /// </summary>
        private void btnSourceControl_CheckedChanged(object sender, EventArgs e)
        {
            if (btnSourceControl.Checked)
            {
                if (ScriptCore.GetActivationManagerInstance().Version != ActivationVersion.Standard)
                    btnSourceControl.Checked = true;
                else
                {
                    //show notice
                    EditionNoticeForm frm = new EditionNoticeForm();
                    frm.NoticeContent(String.Empty, String.Format(Properties.GuiStrings.SourceControlProNotice, "\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                    frm.Width = HighDpi.GetSizeDpiScaled(520);
                    frm.Height = HighDpi.GetSizeDpiScaled(160);
                    frm.ShowInTaskbar = false;
                    frm.ShowDialog(this);
                    btnTSQL.Checked = true;
                }
                SaveOptions(m_opts);
            }
        }
        /// <summary>
        /// TSQL is open to every edition, so it is saved without a check. Unchecking is ignored
        /// here because the newly checked button's own handler does the save.
        /// </summary>
        private void btnTSQL_CheckedChanged(object sender, EventArgs e)
        {
            if (btnTSQL.Checked)
            {
                btnTSQL.Checked = true;
                SaveOptions(m_opts);
            }
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, which must have created the
        /// buttons first.
        /// </summary>
        private void SetIcons()
        {
            btnTSQL.ImageOptions.Image = Icons.TSQLScrip.Large();
            btnScriptFolder.ImageOptions.Image = Icons.Folder.Large();
            btnSourceControl.ImageOptions.Image = Icons.Git.Large();
            btnCSProject.ImageOptions.Image = Icons.CSScript.Large();
            btnNetExecutable.ImageOptions.Image = Icons.Package.Large();
        }
        #endregion Methods
        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container only when it exists and disposal is explicit, then lets
        /// the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: five 60-pixel-high buttons stacked 70 pixels apart below the label. All
        /// of them are in check group 0, so checking one releases the others. Each uses HTML text
        /// for a title and a smaller caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.lblScriptingMode = new DevExpress.XtraEditors.LabelControl();
            this.btnNetExecutable = new DevExpress.XtraEditors.CheckButton();
            this.btnCSProject = new DevExpress.XtraEditors.CheckButton();
            this.btnSourceControl = new DevExpress.XtraEditors.CheckButton();
            this.btnScriptFolder = new DevExpress.XtraEditors.CheckButton();
            this.btnTSQL = new DevExpress.XtraEditors.CheckButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.lblScriptingMode);
            this.pnlMain.Controls.Add(this.btnNetExecutable);
            this.pnlMain.Controls.Add(this.btnCSProject);
            this.pnlMain.Controls.Add(this.btnSourceControl);
            this.pnlMain.Controls.Add(this.btnScriptFolder);
            this.pnlMain.Controls.Add(this.btnTSQL);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(557, 402);
            this.pnlMain.TabIndex = 0;
            // 
            // lblScriptingMode
            // 
            this.lblScriptingMode.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblScriptingMode.Appearance.Options.UseFont = true;
            this.lblScriptingMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblScriptingMode.Location = new System.Drawing.Point(15, 14);
            this.lblScriptingMode.Margin = new System.Windows.Forms.Padding(0);
            this.lblScriptingMode.Name = "lblScriptingMode";
            this.lblScriptingMode.Size = new System.Drawing.Size(85, 21);
            this.lblScriptingMode.TabIndex = 41;
            this.lblScriptingMode.Text = "Output type:";
            // 
            // btnNetExecutable
            // 
            this.btnNetExecutable.AllowFocus = false;
            this.btnNetExecutable.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnNetExecutable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNetExecutable.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnNetExecutable.Appearance.Options.UseFont = true;
            this.btnNetExecutable.Appearance.Options.UseTextOptions = true;
            this.btnNetExecutable.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnNetExecutable.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnNetExecutable.AppearanceHovered.Options.UseTextOptions = true;
            this.btnNetExecutable.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnNetExecutable.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnNetExecutable.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnNetExecutable.GroupIndex = 0;
            this.btnNetExecutable.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnNetExecutable.ImageOptions.ImageToTextIndent = 20;
            this.btnNetExecutable.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnNetExecutable.Location = new System.Drawing.Point(35, 331);
            this.btnNetExecutable.Margin = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.btnNetExecutable.Name = "btnNetExecutable";
            this.btnNetExecutable.Size = new System.Drawing.Size(512, 60);
            this.btnNetExecutable.TabIndex = 37;
            this.btnNetExecutable.TabStop = false;
            this.btnNetExecutable.Text = "Executable installer<br><br><size=8.25>Create an executable installer</size></br></br>";
            this.btnNetExecutable.GroupIndex = 0;
            this.btnNetExecutable.CheckedChanged += new System.EventHandler(this.btnNetExecutable_CheckedChanged);
            // 
            // btnCSProject
            // 
            this.btnCSProject.AllowFocus = false;
            this.btnCSProject.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnCSProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCSProject.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnCSProject.Appearance.Options.UseFont = true;
            this.btnCSProject.Appearance.Options.UseTextOptions = true;
            this.btnCSProject.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnCSProject.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCSProject.AppearanceHovered.Options.UseTextOptions = true;
            this.btnCSProject.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnCSProject.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnCSProject.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnCSProject.GroupIndex = 0;
            this.btnCSProject.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnCSProject.ImageOptions.ImageToTextIndent = 20;
            this.btnCSProject.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnCSProject.Location = new System.Drawing.Point(35, 261);
            this.btnCSProject.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.btnCSProject.Name = "btnCSProject";
            this.btnCSProject.Size = new System.Drawing.Size(512, 60);
            this.btnCSProject.TabIndex = 36;
            this.btnCSProject.TabStop = false;
            this.btnCSProject.Text = "C# solution<br><br><size=8.25>Create C# solution with complete source code</size></br></br>";
            this.btnCSProject.GroupIndex = 0;
            this.btnCSProject.CheckedChanged += new System.EventHandler(this.btnCSProject_CheckedChanged);
            // 
            // btnSourceControl
            // 
            this.btnSourceControl.AllowFocus = false;
            this.btnSourceControl.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnSourceControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSourceControl.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnSourceControl.Appearance.Options.UseFont = true;
            this.btnSourceControl.Appearance.Options.UseTextOptions = true;
            this.btnSourceControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnSourceControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSourceControl.AppearanceHovered.Options.UseTextOptions = true;
            this.btnSourceControl.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnSourceControl.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnSourceControl.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSourceControl.GroupIndex = 0;
            this.btnSourceControl.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnSourceControl.ImageOptions.ImageToTextIndent = 20;
            this.btnSourceControl.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnSourceControl.Location = new System.Drawing.Point(35, 191);
            this.btnSourceControl.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.btnSourceControl.Name = "btnSourceControl";
            this.btnSourceControl.Size = new System.Drawing.Size(512, 60);
            this.btnSourceControl.TabIndex = 35;
            this.btnSourceControl.TabStop = false;
            this.btnSourceControl.Text = "Source control<br><br><size=8.25>Scripts are commited to a source control</size></br></br>";
            this.btnScriptFolder.GroupIndex = 0;
            this.btnSourceControl.CheckedChanged += new System.EventHandler(this.btnSourceControl_CheckedChanged);
            // 
            // btnScriptFolder
            // 
            this.btnScriptFolder.AllowFocus = false;
            this.btnScriptFolder.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnScriptFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScriptFolder.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnScriptFolder.Appearance.Options.UseFont = true;
            this.btnScriptFolder.Appearance.Options.UseTextOptions = true;
            this.btnScriptFolder.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnScriptFolder.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnScriptFolder.AppearanceHovered.Options.UseTextOptions = true;
            this.btnScriptFolder.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnScriptFolder.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnScriptFolder.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnScriptFolder.GroupIndex = 0;
            this.btnScriptFolder.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnScriptFolder.ImageOptions.ImageToTextIndent = 20;
            this.btnScriptFolder.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnScriptFolder.Location = new System.Drawing.Point(35, 121);
            this.btnScriptFolder.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.btnScriptFolder.Name = "btnScriptFolder";
            this.btnScriptFolder.Size = new System.Drawing.Size(512, 60);
            this.btnScriptFolder.TabIndex = 34;
            this.btnScriptFolder.TabStop = false;
            this.btnScriptFolder.Text = "Script folder<br><br><size=8.25>Scripts are written to a script folder</size></br></br>";
            this.btnScriptFolder.GroupIndex = 0;
            this.btnScriptFolder.CheckedChanged += new System.EventHandler(this.btnScriptFolder_CheckedChanged);
            // 
            // btnTSQL
            // 
            this.btnTSQL.AllowFocus = false;
            this.btnTSQL.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnTSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTSQL.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnTSQL.Appearance.Options.UseFont = true;
            this.btnTSQL.Appearance.Options.UseTextOptions = true;
            this.btnTSQL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnTSQL.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnTSQL.AppearanceHovered.Options.UseTextOptions = true;
            this.btnTSQL.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnTSQL.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnTSQL.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnTSQL.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnTSQL.GroupIndex = 0;
            this.btnTSQL.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnTSQL.ImageOptions.ImageToTextIndent = 20;
            this.btnTSQL.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnTSQL.Location = new System.Drawing.Point(35, 51);
            this.btnTSQL.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.btnTSQL.Name = "btnTSQL";
            this.btnTSQL.Size = new System.Drawing.Size(517, 60);
            this.btnTSQL.TabIndex = 33;
            this.btnTSQL.TabStop = false;
            this.btnTSQL.Text = "SQL script<br><br><size=8.25>Scripts are written to a SQL file</size></br></br>";
            this.btnTSQL.GroupIndex = 0;
            this.btnTSQL.CheckedChanged += new System.EventHandler(this.btnTSQL_CheckedChanged);
            // 
            // OutputMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMain);
            this.Name = "OutputMode";
            this.Size = new System.Drawing.Size(557, 402);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
