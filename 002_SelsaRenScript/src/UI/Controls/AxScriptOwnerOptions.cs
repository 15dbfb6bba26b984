using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// The owner options of the script formatting page: whether the script manages object owners,
    /// and which owners it then writes in front of object names.
    /// </summary>
    internal class AxScriptOwnerOptions : XtraUserControl
    {
        #region Fields

        private CheckEdit cbManageOwners;
        private RadioButton rbDefault;
        private RadioButton rbNone;
        private RadioButton rbDbo;
        private RadioButton rbCreatorUser;

        #endregion

        #region Constructor

        public AxScriptOwnerOptions()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public void LoadOptions(ProjectOptions options)
        {
            ShowValues(options.IsManageOwners, options.ManageOwners);
        }

        public void SaveOptions(ProjectOptions options)
        {
            options.IsManageOwners = cbManageOwners.Checked;
            options.ManageOwners = rbNone.Checked ? IncludingOwners.None
                : rbDbo.Checked ? IncludingOwners.Dbo
                : rbCreatorUser.Checked ? IncludingOwners.CreatorUser : IncludingOwners.Default;
        }

        /// <summary>
        /// Shows the values a new project has.
        /// </summary>
        public void SetDefaults()
        {
            ProjectOptions defaults = new ProjectOptions();
            ShowValues(defaults.IsManageOwners, defaults.ManageOwners);
        }

        private void ShowValues(bool manageOwners, IncludingOwners owners)
        {
            cbManageOwners.Checked = manageOwners;
            rbDefault.Checked = owners == IncludingOwners.Default;
            rbNone.Checked = owners == IncludingOwners.None;
            rbDbo.Checked = owners == IncludingOwners.Dbo;
            rbCreatorUser.Checked = owners == IncludingOwners.CreatorUser;
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            rbDefault.Enabled = rbNone.Enabled = rbDbo.Enabled = rbCreatorUser.Enabled = cbManageOwners.Checked;
        }

        private void cbManageOwners_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.cbManageOwners = new DevExpress.XtraEditors.CheckEdit();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.rbDbo = new System.Windows.Forms.RadioButton();
            this.rbCreatorUser = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cbManageOwners
            // 
            this.cbManageOwners.Location = new System.Drawing.Point(0, 0);
            this.cbManageOwners.Name = "cbManageOwners";
            this.cbManageOwners.Properties.Caption = "Manage object owners";
            this.cbManageOwners.Size = new System.Drawing.Size(290, 20);
            this.cbManageOwners.TabIndex = 0;
            this.cbManageOwners.CheckedChanged += new System.EventHandler(this.cbManageOwners_CheckedChanged);
            // 
            // rbDefault
            // 
            this.rbDefault.Location = new System.Drawing.Point(20, 28);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(280, 20);
            this.rbDefault.TabIndex = 1;
            this.rbDefault.Text = "No owner (the user's default schema)";
            // 
            // rbNone
            // 
            this.rbNone.Location = new System.Drawing.Point(20, 54);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(280, 20);
            this.rbNone.TabIndex = 2;
            this.rbNone.Text = "Each object's own owner";
            // 
            // rbDbo
            // 
            this.rbDbo.Location = new System.Drawing.Point(20, 80);
            this.rbDbo.Name = "rbDbo";
            this.rbDbo.Size = new System.Drawing.Size(280, 20);
            this.rbDbo.TabIndex = 3;
            this.rbDbo.Text = "dbo";
            // 
            // rbCreatorUser
            // 
            this.rbCreatorUser.Location = new System.Drawing.Point(20, 106);
            this.rbCreatorUser.Name = "rbCreatorUser";
            this.rbCreatorUser.Size = new System.Drawing.Size(280, 20);
            this.rbCreatorUser.TabIndex = 4;
            this.rbCreatorUser.Text = "The user who runs the script";
            // 
            // AxScriptOwnerOptions
            // 
            this.Controls.Add(this.rbCreatorUser);
            this.Controls.Add(this.rbDbo);
            this.Controls.Add(this.rbNone);
            this.Controls.Add(this.rbDefault);
            this.Controls.Add(this.cbManageOwners);
            this.Name = "AxScriptOwnerOptions";
            this.Size = new System.Drawing.Size(307, 165);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
