using System;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// The defaults buttons of a wizard page: put the program's defaults into the project's options,
    /// put the user's saved defaults there, or save the project's options as the user's defaults.
    /// </summary>
    internal class AxDefaults : XtraUserControl
    {
        #region Fields

        private ScriptProject m_project;
        private SimpleButton btnProgramDefaults;
        private SimpleButton btnMyDefaults;
        private SimpleButton btnSaveAsMyDefaults;

        #endregion

        #region Constructor

        public AxDefaults()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised before the options are saved as the user's defaults, so the pages can write their
        /// editors into the project first.
        /// </summary>
        public event SimpleEvent PreSaveDefaultOptionsHandler;

        /// <summary>
        /// Raised after defaults were put into the project's options, so the pages can show them.
        /// </summary>
        public event SimpleEvent PostApplyDefaultOptionsHandler;

        #endregion

        #region Properties

        /// <summary>
        /// The project whose options the buttons work on.
        /// </summary>
        public ScriptProject Project
        {
            get { return m_project; }
            set { m_project = value; }
        }

        #endregion

        #region Methods

        private void btnProgramDefaults_Click(object sender, EventArgs e)
        {
            m_project.Options.ImportFromXml(new ProjectOptions().ExportToXmlNode());
            PostApplyDefaultOptionsHandler?.Invoke();
        }

        private void btnMyDefaults_Click(object sender, EventArgs e)
        {
            string myDefaults = GuiOptions.Instance.MyDefaultOptionsStatic;
            if (string.IsNullOrEmpty(myDefaults))
            {
                MetroMessage.Info(this, "No defaults of your own are saved yet");
                return;
            }

            m_project.Options.ImportFromXml(myDefaults);
            PostApplyDefaultOptionsHandler?.Invoke();
        }

        private void btnSaveAsMyDefaults_Click(object sender, EventArgs e)
        {
            PreSaveDefaultOptionsHandler?.Invoke();
            GuiOptions.Instance.MyDefaultOptionsStatic = m_project.Options.ExportToXmlNode();
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.btnProgramDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.btnMyDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveAsMyDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnProgramDefaults
            // 
            this.btnProgramDefaults.Location = new System.Drawing.Point(0, 0);
            this.btnProgramDefaults.Name = "btnProgramDefaults";
            this.btnProgramDefaults.Size = new System.Drawing.Size(130, 24);
            this.btnProgramDefaults.TabIndex = 0;
            this.btnProgramDefaults.Text = "SelsaRen defaults";
            this.btnProgramDefaults.Click += new System.EventHandler(this.btnProgramDefaults_Click);
            // 
            // btnMyDefaults
            // 
            this.btnMyDefaults.Location = new System.Drawing.Point(136, 0);
            this.btnMyDefaults.Name = "btnMyDefaults";
            this.btnMyDefaults.Size = new System.Drawing.Size(130, 24);
            this.btnMyDefaults.TabIndex = 1;
            this.btnMyDefaults.Text = "My defaults";
            this.btnMyDefaults.Click += new System.EventHandler(this.btnMyDefaults_Click);
            // 
            // btnSaveAsMyDefaults
            // 
            this.btnSaveAsMyDefaults.Location = new System.Drawing.Point(272, 0);
            this.btnSaveAsMyDefaults.Name = "btnSaveAsMyDefaults";
            this.btnSaveAsMyDefaults.Size = new System.Drawing.Size(130, 24);
            this.btnSaveAsMyDefaults.TabIndex = 2;
            this.btnSaveAsMyDefaults.Text = "Save as my defaults";
            this.btnSaveAsMyDefaults.Click += new System.EventHandler(this.btnSaveAsMyDefaults_Click);
            // 
            // AxDefaults
            // 
            this.Controls.Add(this.btnProgramDefaults);
            this.Controls.Add(this.btnMyDefaults);
            this.Controls.Add(this.btnSaveAsMyDefaults);
            this.Name = "AxDefaults";
            this.Size = new System.Drawing.Size(402, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
