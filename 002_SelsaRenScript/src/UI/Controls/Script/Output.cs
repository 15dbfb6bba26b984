/*
 * Shows four output settings panels (T-SQL, .NET, source control and script folder) as pages of
 * one navigation frame, and passes option and validation calls on to them. The only state it keeps
 * is the frame's selected page, which the Mode property maps to and from ViewMode. LoadOptions
 * fills every panel. SaveOptions, CheckCorrect and CheckFileExistence act only on the panel for
 * the current mode. Setting Mode switches the page and then refreshes the T-SQL, .NET and source
 * control panels.
 */
using SelsaRen.Common;
using SelsaRen.Common.Controls;
using SelsaRen.Common.Enums;
using SelsaRen.Common.ScriptingEx;
using SelsaRen.Common.SourceControl.UI.Controls.Commit;
using SelsaRen.Common.SourceControl.UI.Controls.Connections;
using SelsaRen.Script.General;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Controls.Script
{
    public class Output : DevExpress.XtraEditors.XtraUserControl
    {
        #region ENUM

        /// <summary>
        /// Each value matches one navigation page; the Mode getter and setter map between the two.
        /// </summary>
        internal enum ViewMode
        {
            TSQL,
            NET,
            SourceControl,
            ScriptFolder
        }
        #endregion


        #region PRIVATE ATTRIBUTES

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Navigation.NavigationFrame frameOutput;
        private DevExpress.XtraBars.Navigation.NavigationPage pageTSQL;
        private DevExpress.XtraBars.Navigation.NavigationPage pageNET;
        private DevExpress.XtraBars.Navigation.NavigationPage pageSourceControl;
        private DevExpress.XtraBars.Navigation.NavigationPage pageScriptFolder;
        private OutputTsql outputTsql;
        private OutputNet outputNet;
        private SourceControlInfo sourceControlInfo;
        private ScriptFolder scriptFolder;
        #endregion


        #region CONSTRUCTORS

        public Output()
        {
            InitializeComponent();
        }
        #endregion


        #region INTERNAL PROPERTIES


        /// <summary>
        /// Output view mode
        /// </summary>
        internal ViewMode Mode
        {
            get
            {
                // Compares the selected page by reference against each page field in turn.
                if (frameOutput.SelectedPage == pageTSQL)
                    return ViewMode.TSQL;
                if (frameOutput.SelectedPage == pageNET)
                    return ViewMode.NET;
                if (frameOutput.SelectedPage == pageSourceControl)
                    return ViewMode.SourceControl;
                if (frameOutput.SelectedPage == pageScriptFolder)
                    return ViewMode.ScriptFolder;

                // Reached when the selected page matches none of the four, for example when it is
                // null, so T-SQL is the fallback mode.
                return ViewMode.TSQL;
            }
            set
            {
                // A value outside the four cases leaves the page unchanged, but the panels below
                // are still refreshed.
                switch (value)
                {
                    case ViewMode.TSQL:
                        frameOutput.SelectedPage = pageTSQL;
                        break;
                    case ViewMode.NET:
                        frameOutput.SelectedPage = pageNET;
                        break;
                    case ViewMode.SourceControl:
                        frameOutput.SelectedPage = pageSourceControl;
                        break;
                    case ViewMode.ScriptFolder:
                        frameOutput.SelectedPage = pageScriptFolder;
                        break;
                }

                // Refreshes these panels after every switch so their state follows the new page;
                // the script folder panel is not refreshed here.
                outputTsql.CheckInterface();
                outputNet.CheckInterface();
                sourceControlInfo.CheckInterface();
            }
        }
        #endregion


        #region INTERNAL METHODS

        /// <summary>
        /// Load options in controls
        /// </summary>
        /// <param name="options">Project options</param>
        internal void LoadOptions(CoreProject.ProjectOptions options)
        {
            // Every panel is loaded whatever the current mode, so switching pages later shows
            // options that are already filled in.
            outputTsql.LoadOptions(options);
            outputNet.LoadOptions(options);
            sourceControlInfo.SetProjectOptions(options);
            scriptFolder.LoadOptions(options);
        }


        /// <summary>
        /// Save options
        /// </summary>
        /// <param name="options">Project options</param>
        internal void SaveOptions(CoreProject.ProjectOptions options)
        {
            // Only the panel for the current mode writes to options, so settings edited on hidden
            // pages are not saved by this call.
            if (Mode == ViewMode.TSQL)
            {
                outputTsql.SaveOptions(options);
            }
            else if (Mode == ViewMode.NET)
            {
                outputNet.SaveOptions(options);
            }
            else if (Mode == ViewMode.SourceControl)
            {
                sourceControlInfo.SaveProjectOptions(options);
            }
            else if (Mode == ViewMode.ScriptFolder)
            {
                scriptFolder.SaveOptions(options);
            }
        }


        /// <summary>
        /// Interface check
        /// </summary>
        internal void CheckInterface()
        {
            outputTsql.CheckInterface();
            outputNet.CheckInterface();
            sourceControlInfo.CheckInterface();
        }


        /// <summary>
        /// Check file existence if queued mode and 'append in file' is checked
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>True - continue with build</returns>
        internal bool CheckFileExistence(string fileName)
        {
            // The existence check applies only to the T-SQL panel.
            if (Mode == ViewMode.TSQL)
            {
                return outputTsql.CheckFileExistence(fileName);
            }

            // In any other mode this returns false, which the summary reads as not continuing with
            // the build.
            return false;
        }


        /// <summary>
        /// Check interface is correct
        /// </summary>
        /// <returns>Empty if success.False - information</returns>
        internal string CheckCorrect()
        {
            // The result is passed straight through from the active panel, so an empty string
            // means the active panel is valid.
            if (Mode == ViewMode.SourceControl)
            {
                return sourceControlInfo.CheckCorrect();
            }
            else if (Mode == ViewMode.ScriptFolder)
            {
                return scriptFolder.CheckCorrect();
            }

            // Any mode that is not source control, script folder or T-SQL falls through to the
            // .NET panel.
            return (Mode == ViewMode.TSQL) ? outputTsql.CheckCorrect() : outputNet.CheckCorrect();
        }
        #endregion

        #region DISPOSE

        /// <summary>
        /// Frees designer components when disposing, then lets the base control release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region DESIGNER

        /// <summary>
        /// Designer layout: the frame starts on the .NET page, so Mode reads NET until it is set. A
        /// transition frame count of zero switches pages without animation.
        /// </summary>
        private void InitializeComponent()
        {
            frameOutput = new DevExpress.XtraBars.Navigation.NavigationFrame();
            pageTSQL = new DevExpress.XtraBars.Navigation.NavigationPage();
            outputTsql = new OutputTsql();
            pageNET = new DevExpress.XtraBars.Navigation.NavigationPage();
            outputNet = new OutputNet();
            pageSourceControl = new DevExpress.XtraBars.Navigation.NavigationPage();
            sourceControlInfo = new SourceControlInfo();
            pageScriptFolder = new DevExpress.XtraBars.Navigation.NavigationPage();
            scriptFolder = new ScriptFolder();
            ((System.ComponentModel.ISupportInitialize)frameOutput).BeginInit();
            frameOutput.SuspendLayout();
            pageTSQL.SuspendLayout();
            pageNET.SuspendLayout();
            pageSourceControl.SuspendLayout();
            pageScriptFolder.SuspendLayout();
            SuspendLayout();
            // 
            // frameOutput
            // 
            frameOutput.Controls.Add(pageTSQL);
            frameOutput.Controls.Add(pageNET);
            frameOutput.Controls.Add(pageSourceControl);
            frameOutput.Controls.Add(pageScriptFolder);
            frameOutput.Dock = DockStyle.Fill;
            frameOutput.Location = new System.Drawing.Point(0, 0);
            frameOutput.Margin = new Padding(0);
            frameOutput.Name = "frameOutput";
            frameOutput.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
                pageTSQL,
                pageNET,
                pageSourceControl,
                pageScriptFolder});
            frameOutput.SelectedPage = pageNET;
            frameOutput.Size = new System.Drawing.Size(685, 377);
            frameOutput.TabIndex = 0;
            frameOutput.Text = "navigationFrame1";
            frameOutput.TransitionAnimationProperties.FrameCount = 0;
            frameOutput.TransitionAnimationProperties.FrameInterval = 0;
            frameOutput.TransitionType = DevExpress.Utils.Animation.Transitions.Shape;
            // 
            // pageTSQL
            // 
            pageTSQL.BackgroundPadding = new Padding(0);
            pageTSQL.Caption = "pageTSQL";
            pageTSQL.Controls.Add(outputTsql);
            pageTSQL.Margin = new Padding(0);
            pageTSQL.Name = "pageTSQL";
            pageTSQL.Size = new System.Drawing.Size(685, 377);
            // 
            // outputTsql
            // 
            outputTsql.Appearance.Options.UseFont = true;
            outputTsql.Location = new System.Drawing.Point(15, 17);
            outputTsql.Margin = new Padding(0);
            outputTsql.Name = "outputTsql";
            outputTsql.Size = new System.Drawing.Size(651, 357);
            outputTsql.TabIndex = 0;
            // 
            // pageNET
            // 
            pageNET.BackgroundPadding = new Padding(0);
            pageNET.Caption = "pageNET";
            pageNET.Controls.Add(outputNet);
            pageNET.Margin = new Padding(0);
            pageNET.Name = "pageNET";
            pageNET.Size = new System.Drawing.Size(685, 377);
            // 
            // outputNet
            // 
            outputNet.Location = new System.Drawing.Point(15, 15);
            outputNet.Margin = new Padding(0);
            outputNet.Name = "outputNet";
            outputNet.Size = new System.Drawing.Size(640, 467);
            outputNet.TabIndex = 0;
            // 
            // pageSourceControl
            // 
            pageSourceControl.BackgroundPadding = new Padding(0);
            pageSourceControl.Caption = "pageSourceControl";
            pageSourceControl.Controls.Add(sourceControlInfo);
            pageSourceControl.Margin = new Padding(0);
            pageSourceControl.Name = "pageSourceControl";
            pageSourceControl.Size = new System.Drawing.Size(685, 377);
            // 
            // sourceControlInfo
            // 
            sourceControlInfo.Dock = DockStyle.Fill;
            sourceControlInfo.Location = new System.Drawing.Point(0, 0);
            sourceControlInfo.Margin = new Padding(0);
            sourceControlInfo.Name = "sourceControlInfo";
            sourceControlInfo.Size = new System.Drawing.Size(685, 377);
            sourceControlInfo.TabIndex = 0;
            // 
            // pageScriptFolder
            // 
            pageScriptFolder.BackgroundPadding = new Padding(0);
            pageScriptFolder.Caption = "pageScriptFolder";
            pageScriptFolder.Controls.Add(scriptFolder);
            pageScriptFolder.Margin = new Padding(0);
            pageScriptFolder.Name = "pageScriptFolder";
            pageScriptFolder.Size = new System.Drawing.Size(685, 377);
            // 
            // scriptFolder
            // 
            scriptFolder.Location = new System.Drawing.Point(12, 14);
            scriptFolder.Margin = new Padding(0);
            scriptFolder.Name = "scriptFolder";
            scriptFolder.Size = new System.Drawing.Size(675, 352);
            scriptFolder.TabIndex = 0;
            // 
            // Output
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(frameOutput);
            Name = "Output";
            Size = new System.Drawing.Size(685, 377);
            ((System.ComponentModel.ISupportInitialize)frameOutput).EndInit();
            frameOutput.ResumeLayout(false);
            pageTSQL.ResumeLayout(false);
            pageNET.ResumeLayout(false);
            pageSourceControl.ResumeLayout(false);
            pageScriptFolder.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
