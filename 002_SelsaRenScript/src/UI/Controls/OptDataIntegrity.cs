
/*
 * Wizard options page with one checkbox for disabling all triggers and constraints before loading
 * data. The load and save overrides copy that checkbox to and from the inherited opts object. The
 * header and help properties supply the page's titles and its help topic.
 */
namespace SelsaRen.Script.UI.Controls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;


    internal class OptDataIntegrity : AxManageOptions
    {
    	#region Windows Form Designer generated code
    	/// <summary>
    	/// Required designer variable.
    	/// </summary>
    	private System.ComponentModel.Container components=null;

		/// <summary>
		/// Help topic path returned by HelpTopicName.
		/// </summary>
		const string hlpDataIntegrity      = "Script_Wizard/Data_Options___Integrity.htm";

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    	
		#endregion

		public OptDataIntegrity()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
	
		}

        #region properties

        public override string ChildHeader
        {
            get { return Properties.strings.WizScrDataIntegrityH2; }
        }

        public override string MainHeader
        {
            get { return Properties.strings.WizScrDataIntegrityH1; }
        }

        public override string HelpTopicName
        {
            get { return hlpDataIntegrity; }
        }

        #endregion
        #region load/save options

        protected override void LoadOptionsTemplate()
		{
			// Copies opts.ConstraintDisable into the checkbox; SaveOptionsTemplate does the
			// reverse, so the two must change together.
			cbDisable.Checked = opts.ConstraintDisable;

		}

		protected override void SaveOptionsTemplate()
		{
			opts.ConstraintDisable = cbDisable.Checked;
		}

		#endregion


        #region Designer Code

        private axGroup axGroup1;
        private DevExpress.XtraEditors.CheckEdit cbDisable;
        private DevExpress.XtraLayout.LayoutControl axOptionlayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxMainitem;
        private DevExpress.XtraLayout.LayoutControlItem cbDisableitem;
        private DevExpress.XtraLayout.LayoutControlItem axGroupitem;

        /// <summary>
        /// Puts the checkbox inside the "Data Integrity" layout group and places axGroup1 below it
        /// as its own item; every BeginInit and SuspendLayout is closed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.axGroup1 = new axGroup();
            this.cbDisable = new DevExpress.XtraEditors.CheckEdit();
            this.axOptionlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupBoxMainitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.cbDisableitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.axGroupitem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.axGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axOptionlayoutControl1ConvertedLayout)).BeginInit();
            this.axOptionlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxMainitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisableitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axGroupitem)).BeginInit();
            this.SuspendLayout();
            // 
            // axGroup1
            // 
            this.axGroup1.Header = "Server usage";
            this.axGroup1.Location = new System.Drawing.Point(12, 78);
            this.axGroup1.Name = "axGroup1";
            this.axGroup1.Size = new System.Drawing.Size(344, 1);
            this.axGroup1.TabIndex = 1;
            // 
            // cbDisable
            // 
            this.cbDisable.Location = new System.Drawing.Point(24, 43);
            this.cbDisable.Name = "cbDisable";
            this.cbDisable.Properties.Caption = "&Disable All Triggers and Constraints Prior to Loading Data";
            this.cbDisable.Size = new System.Drawing.Size(320, 19);
            this.cbDisable.StyleController = this.axOptionlayoutControl1ConvertedLayout;
            this.cbDisable.TabIndex = 0;
            // 
            // axOptionlayoutControl1ConvertedLayout
            // 
            this.axOptionlayoutControl1ConvertedLayout.Controls.Add(this.cbDisable);
            this.axOptionlayoutControl1ConvertedLayout.Controls.Add(this.axGroup1);
            this.axOptionlayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axOptionlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.axOptionlayoutControl1ConvertedLayout.Name = "axOptionlayoutControl1ConvertedLayout";
			this.axOptionlayoutControl1ConvertedLayout.OptionsView.UseParentAutoScaleFactor = true; 
			this.axOptionlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.axOptionlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(368, 91);
            this.axOptionlayoutControl1ConvertedLayout.TabIndex = 3;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupBoxMainitem,
            this.axGroupitem});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(368, 91);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupBoxMainitem
            // 
            this.groupBoxMainitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.cbDisableitem});
            this.groupBoxMainitem.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMainitem.Name = "groupBoxMainitem";
            this.groupBoxMainitem.Size = new System.Drawing.Size(348, 66);
            this.groupBoxMainitem.Text = "Data Integrity";
            // 
            // cbDisableitem
            // 
            this.cbDisableitem.Control = this.cbDisable;
            this.cbDisableitem.Location = new System.Drawing.Point(0, 0);
            this.cbDisableitem.Name = "cbDisableitem";
            this.cbDisableitem.Size = new System.Drawing.Size(324, 23);
            this.cbDisableitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbDisableitem.TextVisible = false;
            // 
            // axGroupitem
            // 
            this.axGroupitem.Control = this.axGroup1;
            this.axGroupitem.Location = new System.Drawing.Point(0, 66);
            this.axGroupitem.Name = "axGroupitem";
            this.axGroupitem.Size = new System.Drawing.Size(348, 5);
            this.axGroupitem.TextSize = new System.Drawing.Size(0, 0);
            this.axGroupitem.TextVisible = false;
            // 
            // OptDataIntegrity
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.axOptionlayoutControl1ConvertedLayout);
            this.Name = "OptDataIntegrity";
            this.Size = new System.Drawing.Size(368, 91);
            ((System.ComponentModel.ISupportInitialize)(this.axGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axOptionlayoutControl1ConvertedLayout)).EndInit();
            this.axOptionlayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxMainitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisableitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axGroupitem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
