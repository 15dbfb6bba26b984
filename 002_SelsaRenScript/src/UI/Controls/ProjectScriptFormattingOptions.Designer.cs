using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.UI;
using SelsaRen.Script.Properties;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.UI.Controls
{
	internal class ProjectScriptFormattingOptions : XtraUserControl
	{
		#region Constructor

		public ProjectScriptFormattingOptions()
		{
			InitializeComponent();
			SetIcons();
			txtLegal.Properties.NullValuePromptShowForEmptyValue = true;
			txtAuthor.Properties.NullValuePromptShowForEmptyValue = true;
			txtAuthor.Properties.NullValuePrompt = "Insert author name";
			txtLegal.Properties.NullValuePrompt = "Insert legal name";
		}


		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectScriptFormattingOptions));
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.axInfoTipObjectFooter = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.axInfoTipObjectHeader = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.axInfoTipScriptFooter = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.axInfoTipScriptHeader = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.btnObjectFooter = new DevExpress.XtraEditors.SimpleButton();
			this.btnObjectHeader = new DevExpress.XtraEditors.SimpleButton();
			this.btnScriptFooter = new DevExpress.XtraEditors.SimpleButton();
			this.btnScriptHeader = new DevExpress.XtraEditors.SimpleButton();
			this.cbObjectFooter = new DevExpress.XtraEditors.CheckEdit();
			this.cbObjectHeader = new DevExpress.XtraEditors.CheckEdit();
			this.cbScriptFooter = new DevExpress.XtraEditors.CheckEdit();
			this.cbScriptHeader = new DevExpress.XtraEditors.CheckEdit();
			this.lblHeaders = new DevExpress.XtraEditors.LabelControl();
			this.axInfoTipPrint = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.cbPrint = new DevExpress.XtraEditors.CheckEdit();
			this.axInfoTipComments = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.cbComments = new DevExpress.XtraEditors.CheckEdit();
			this.txtLegal = new DevExpress.XtraEditors.TextEdit();
			this.txtAuthor = new DevExpress.XtraEditors.TextEdit();
			this.axInfoTipHeader = new SelsaRen.Script.UI.Controls.axInfoTip();
			this.cbLegal = new DevExpress.XtraEditors.CheckEdit();
			this.cbDataAndTime = new DevExpress.XtraEditors.CheckEdit();
			this.cbAuthor = new DevExpress.XtraEditors.CheckEdit();
			this.cbHeader = new DevExpress.XtraEditors.CheckEdit();
			this.lblOption = new DevExpress.XtraEditors.LabelControl();
			this.axScriptOwnerOptions1 = new AxScriptOwnerOptions();
			this.lblOwners = new DevExpress.XtraEditors.LabelControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem17 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem18 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem19 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem20 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem22 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem23 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem24 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem25 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem21 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbObjectFooter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbObjectHeader.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbScriptFooter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbScriptHeader.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrint.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbComments.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLegal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbLegal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbDataAndTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbAuthor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbHeader.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem21)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.axInfoTipObjectFooter);
			this.layoutControl1.Controls.Add(this.axInfoTipObjectHeader);
			this.layoutControl1.Controls.Add(this.axInfoTipScriptFooter);
			this.layoutControl1.Controls.Add(this.axInfoTipScriptHeader);
			this.layoutControl1.Controls.Add(this.btnObjectFooter);
			this.layoutControl1.Controls.Add(this.btnObjectHeader);
			this.layoutControl1.Controls.Add(this.btnScriptFooter);
			this.layoutControl1.Controls.Add(this.btnScriptHeader);
			this.layoutControl1.Controls.Add(this.cbObjectFooter);
			this.layoutControl1.Controls.Add(this.cbObjectHeader);
			this.layoutControl1.Controls.Add(this.cbScriptFooter);
			this.layoutControl1.Controls.Add(this.cbScriptHeader);
			this.layoutControl1.Controls.Add(this.lblHeaders);
			this.layoutControl1.Controls.Add(this.axInfoTipPrint);
			this.layoutControl1.Controls.Add(this.cbPrint);
			this.layoutControl1.Controls.Add(this.axInfoTipComments);
			this.layoutControl1.Controls.Add(this.cbComments);
			this.layoutControl1.Controls.Add(this.txtLegal);
			this.layoutControl1.Controls.Add(this.txtAuthor);
			this.layoutControl1.Controls.Add(this.axInfoTipHeader);
			this.layoutControl1.Controls.Add(this.cbLegal);
			this.layoutControl1.Controls.Add(this.cbDataAndTime);
			this.layoutControl1.Controls.Add(this.cbAuthor);
			this.layoutControl1.Controls.Add(this.cbHeader);
			this.layoutControl1.Controls.Add(this.lblOption);
			this.layoutControl1.Controls.Add(this.axScriptOwnerOptions1);
			this.layoutControl1.Controls.Add(this.lblOwners);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(479, 542);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// axInfoTipObjectFooter
			// 
			this.axInfoTipObjectFooter.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipObjectFooter.Appearance.Options.UseFont = true;
			this.axInfoTipObjectFooter.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipObjectFooter.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipObjectFooter.Description = "";
			this.axInfoTipObjectFooter.HeaderText = "";
			this.axInfoTipObjectFooter.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipObjectFooter.Icon")));
			this.axInfoTipObjectFooter.Location = new System.Drawing.Point(188, 506);
			this.axInfoTipObjectFooter.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipObjectFooter.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipObjectFooter.Name = "axInfoTipObjectFooter";
			this.axInfoTipObjectFooter.Size = new System.Drawing.Size(27, 24);
			this.axInfoTipObjectFooter.TabIndex = 105;
			this.axInfoTipObjectFooter.TabStop = false;
			this.axInfoTipObjectFooter.TooltipText = null;
			this.axInfoTipObjectFooter.TooltipTitle = null;
			// 
			// axInfoTipObjectHeader
			// 
			this.axInfoTipObjectHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipObjectHeader.Appearance.Options.UseFont = true;
			this.axInfoTipObjectHeader.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipObjectHeader.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipObjectHeader.Description = "";
			this.axInfoTipObjectHeader.HeaderText = "";
			this.axInfoTipObjectHeader.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipObjectHeader.Icon")));
			this.axInfoTipObjectHeader.Location = new System.Drawing.Point(188, 478);
			this.axInfoTipObjectHeader.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipObjectHeader.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipObjectHeader.Name = "axInfoTipObjectHeader";
			this.axInfoTipObjectHeader.Size = new System.Drawing.Size(27, 24);
			this.axInfoTipObjectHeader.TabIndex = 104;
			this.axInfoTipObjectHeader.TabStop = false;
			this.axInfoTipObjectHeader.TooltipText = null;
			this.axInfoTipObjectHeader.TooltipTitle = null;
			// 
			// axInfoTipScriptFooter
			// 
			this.axInfoTipScriptFooter.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipScriptFooter.Appearance.Options.UseFont = true;
			this.axInfoTipScriptFooter.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipScriptFooter.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipScriptFooter.Description = "";
			this.axInfoTipScriptFooter.HeaderText = "";
			this.axInfoTipScriptFooter.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipScriptFooter.Icon")));
			this.axInfoTipScriptFooter.Location = new System.Drawing.Point(188, 450);
			this.axInfoTipScriptFooter.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipScriptFooter.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipScriptFooter.Name = "axInfoTipScriptFooter";
			this.axInfoTipScriptFooter.Size = new System.Drawing.Size(27, 24);
			this.axInfoTipScriptFooter.TabIndex = 103;
			this.axInfoTipScriptFooter.TabStop = false;
			this.axInfoTipScriptFooter.TooltipText = null;
			this.axInfoTipScriptFooter.TooltipTitle = null;
			// 
			// axInfoTipScriptHeader
			// 
			this.axInfoTipScriptHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipScriptHeader.Appearance.Options.UseFont = true;
			this.axInfoTipScriptHeader.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipScriptHeader.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipScriptHeader.Description = "";
			this.axInfoTipScriptHeader.HeaderText = "";
			this.axInfoTipScriptHeader.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipScriptHeader.Icon")));
			this.axInfoTipScriptHeader.Location = new System.Drawing.Point(188, 422);
			this.axInfoTipScriptHeader.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipScriptHeader.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipScriptHeader.Name = "axInfoTipScriptHeader";
			this.axInfoTipScriptHeader.Size = new System.Drawing.Size(27, 24);
			this.axInfoTipScriptHeader.TabIndex = 102;
			this.axInfoTipScriptHeader.TabStop = false;
			this.axInfoTipScriptHeader.TooltipText = null;
			this.axInfoTipScriptHeader.TooltipTitle = null;
			// 
			// btnObjectFooter
			// 
			this.btnObjectFooter.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnObjectFooter.Appearance.Options.UseFont = true;
			this.btnObjectFooter.Location = new System.Drawing.Point(125, 506);
			this.btnObjectFooter.Margin = new System.Windows.Forms.Padding(0);
			this.btnObjectFooter.Name = "btnObjectFooter";
			this.btnObjectFooter.Size = new System.Drawing.Size(62, 22);
			this.btnObjectFooter.StyleController = this.layoutControl1;
			this.btnObjectFooter.TabIndex = 17;
			this.btnObjectFooter.Tag = "ObjectFooter";
			this.btnObjectFooter.Text = "Edit";
			this.btnObjectFooter.Click += new System.EventHandler(this.btnHeadersClick);
			// 
			// btnObjectHeader
			// 
			this.btnObjectHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnObjectHeader.Appearance.Options.UseFont = true;
			this.btnObjectHeader.Location = new System.Drawing.Point(125, 478);
			this.btnObjectHeader.Margin = new System.Windows.Forms.Padding(0);
			this.btnObjectHeader.Name = "btnObjectHeader";
			this.btnObjectHeader.Size = new System.Drawing.Size(62, 22);
			this.btnObjectHeader.StyleController = this.layoutControl1;
			this.btnObjectHeader.TabIndex = 15;
			this.btnObjectHeader.Tag = "ObjectHeader";
			this.btnObjectHeader.Text = "Edit";
			this.btnObjectHeader.Click += new System.EventHandler(this.btnHeadersClick);
			// 
			// btnScriptFooter
			// 
			this.btnScriptFooter.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnScriptFooter.Appearance.Options.UseFont = true;
			this.btnScriptFooter.Location = new System.Drawing.Point(125, 450);
			this.btnScriptFooter.Margin = new System.Windows.Forms.Padding(0);
			this.btnScriptFooter.Name = "btnScriptFooter";
			this.btnScriptFooter.Size = new System.Drawing.Size(62, 22);
			this.btnScriptFooter.StyleController = this.layoutControl1;
			this.btnScriptFooter.TabIndex = 13;
			this.btnScriptFooter.Tag = "ScriptFooter";
			this.btnScriptFooter.Text = "Edit";
			this.btnScriptFooter.Click += new System.EventHandler(this.btnHeadersClick);
			// 
			// btnScriptHeader
			// 
			this.btnScriptHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnScriptHeader.Appearance.Options.UseFont = true;
			this.btnScriptHeader.Location = new System.Drawing.Point(125, 422);
			this.btnScriptHeader.Margin = new System.Windows.Forms.Padding(0);
			this.btnScriptHeader.MinimumSize = new System.Drawing.Size(60, 22);
			this.btnScriptHeader.Name = "btnScriptHeader";
			this.btnScriptHeader.Size = new System.Drawing.Size(62, 22);
			this.btnScriptHeader.StyleController = this.layoutControl1;
			this.btnScriptHeader.TabIndex = 11;
			this.btnScriptHeader.Tag = "ScriptHeader";
			this.btnScriptHeader.Text = "Edit";
			this.btnScriptHeader.Click += new System.EventHandler(this.btnHeadersClick);
			// 
			// cbObjectFooter
			// 
			this.cbObjectFooter.Location = new System.Drawing.Point(22, 506);
			this.cbObjectFooter.Margin = new System.Windows.Forms.Padding(0);
			this.cbObjectFooter.MinimumSize = new System.Drawing.Size(96, 20);
			this.cbObjectFooter.Name = "cbObjectFooter";
			this.cbObjectFooter.Properties.AutoHeight = false;
			this.cbObjectFooter.Properties.Caption = "Object Footer:";
			this.cbObjectFooter.Size = new System.Drawing.Size(99, 20);
			this.cbObjectFooter.StyleController = this.layoutControl1;
			this.cbObjectFooter.TabIndex = 16;
			this.cbObjectFooter.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// cbObjectHeader
			// 
			this.cbObjectHeader.Location = new System.Drawing.Point(22, 478);
			this.cbObjectHeader.Margin = new System.Windows.Forms.Padding(0);
			this.cbObjectHeader.MinimumSize = new System.Drawing.Size(93, 20);
			this.cbObjectHeader.Name = "cbObjectHeader";
			this.cbObjectHeader.Properties.AutoHeight = false;
			this.cbObjectHeader.Properties.Caption = "Object Header:";
			this.cbObjectHeader.Size = new System.Drawing.Size(99, 20);
			this.cbObjectHeader.StyleController = this.layoutControl1;
			this.cbObjectHeader.TabIndex = 94;
			this.cbObjectHeader.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// cbScriptFooter
			// 
			this.cbScriptFooter.Location = new System.Drawing.Point(22, 450);
			this.cbScriptFooter.Margin = new System.Windows.Forms.Padding(0);
			this.cbScriptFooter.MinimumSize = new System.Drawing.Size(96, 20);
			this.cbScriptFooter.Name = "cbScriptFooter";
			this.cbScriptFooter.Properties.AutoHeight = false;
			this.cbScriptFooter.Properties.Caption = "Script Footer:";
			this.cbScriptFooter.Size = new System.Drawing.Size(99, 20);
			this.cbScriptFooter.StyleController = this.layoutControl1;
			this.cbScriptFooter.TabIndex = 12;
			this.cbScriptFooter.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// cbScriptHeader
			// 
			this.cbScriptHeader.EditValue = true;
			this.cbScriptHeader.Location = new System.Drawing.Point(22, 422);
			this.cbScriptHeader.Margin = new System.Windows.Forms.Padding(0);
			this.cbScriptHeader.MinimumSize = new System.Drawing.Size(96, 20);
			this.cbScriptHeader.Name = "cbScriptHeader";
			this.cbScriptHeader.Properties.AutoHeight = false;
			this.cbScriptHeader.Properties.Caption = "Script Header:";
			this.cbScriptHeader.Size = new System.Drawing.Size(99, 20);
			this.cbScriptHeader.StyleController = this.layoutControl1;
			this.cbScriptHeader.TabIndex = 10;
			this.cbScriptHeader.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// lblHeaders
			// 
			this.lblHeaders.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblHeaders.Appearance.Options.UseFont = true;
			this.lblHeaders.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblHeaders.Location = new System.Drawing.Point(2, 394);
			this.lblHeaders.Margin = new System.Windows.Forms.Padding(0);
			this.lblHeaders.MinimumSize = new System.Drawing.Size(141, 20);
			this.lblHeaders.Name = "lblHeaders";
			this.lblHeaders.Size = new System.Drawing.Size(141, 20);
			this.lblHeaders.StyleController = this.layoutControl1;
			this.lblHeaders.TabIndex = 93;
			this.lblHeaders.Text = "Header and footer";
			// 
			// axInfoTipPrint
			// 
			this.axInfoTipPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipPrint.Appearance.Options.UseFont = true;
			this.axInfoTipPrint.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipPrint.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipPrint.Description = "";
			this.axInfoTipPrint.HeaderText = "";
			this.axInfoTipPrint.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipPrint.Icon")));
			this.axInfoTipPrint.Location = new System.Drawing.Point(123, 367);
			this.axInfoTipPrint.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipPrint.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipPrint.Name = "axInfoTipPrint";
			this.axInfoTipPrint.Size = new System.Drawing.Size(20, 23);
			this.axInfoTipPrint.TabIndex = 92;
			this.axInfoTipPrint.TabStop = false;
			this.axInfoTipPrint.TooltipText = null;
			this.axInfoTipPrint.TooltipTitle = null;
			// 
			// cbPrint
			// 
			this.cbPrint.EditValue = true;
			this.cbPrint.Location = new System.Drawing.Point(22, 367);
			this.cbPrint.Margin = new System.Windows.Forms.Padding(0);
			this.cbPrint.Name = "cbPrint";
			this.cbPrint.Properties.AutoHeight = false;
			this.cbPrint.Properties.Caption = "Print statements";
			this.cbPrint.Size = new System.Drawing.Size(99, 19);
			this.cbPrint.StyleController = this.layoutControl1;
			this.cbPrint.TabIndex = 9;
			this.cbPrint.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// axInfoTipComments
			// 
			this.axInfoTipComments.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipComments.Appearance.Options.UseFont = true;
			this.axInfoTipComments.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipComments.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipComments.Description = "";
			this.axInfoTipComments.HeaderText = "";
			this.axInfoTipComments.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipComments.Icon")));
			this.axInfoTipComments.Location = new System.Drawing.Point(95, 339);
			this.axInfoTipComments.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipComments.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipComments.Name = "axInfoTipComments";
			this.axInfoTipComments.Size = new System.Drawing.Size(18, 24);
			this.axInfoTipComments.TabIndex = 90;
			this.axInfoTipComments.TabStop = false;
			this.axInfoTipComments.TooltipText = null;
			this.axInfoTipComments.TooltipTitle = null;
			// 
			// cbComments
			// 
			this.cbComments.EditValue = true;
			this.cbComments.Location = new System.Drawing.Point(22, 339);
			this.cbComments.Margin = new System.Windows.Forms.Padding(0);
			this.cbComments.MinimumSize = new System.Drawing.Size(75, 20);
			this.cbComments.Name = "cbComments";
			this.cbComments.Properties.AutoHeight = false;
			this.cbComments.Properties.Caption = "Comments";
			this.cbComments.Size = new System.Drawing.Size(75, 20);
			this.cbComments.StyleController = this.layoutControl1;
			this.cbComments.TabIndex = 8;
			this.cbComments.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// txtLegal
			// 
			this.txtLegal.EditValue = "";
			this.txtLegal.Location = new System.Drawing.Point(106, 311);
			this.txtLegal.Margin = new System.Windows.Forms.Padding(0);
			this.txtLegal.MinimumSize = new System.Drawing.Size(360, 22);
			this.txtLegal.Name = "txtLegal";
			this.txtLegal.Properties.AutoHeight = false;
			this.txtLegal.Size = new System.Drawing.Size(360, 24);
			this.txtLegal.StyleController = this.layoutControl1;
			this.txtLegal.TabIndex = 7;
			this.txtLegal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtLegal_KeyUp);
			// 
			// txtAuthor
			// 
			this.txtAuthor.EditValue = "";
			this.txtAuthor.Location = new System.Drawing.Point(105, 255);
			this.txtAuthor.MinimumSize = new System.Drawing.Size(360, 22);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Properties.AutoHeight = false;
			this.txtAuthor.Size = new System.Drawing.Size(360, 24);
			this.txtAuthor.StyleController = this.layoutControl1;
			this.txtAuthor.TabIndex = 4;
			// 
			// axInfoTipHeader
			// 
			this.axInfoTipHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.axInfoTipHeader.Appearance.Options.UseFont = true;
			this.axInfoTipHeader.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
			this.axInfoTipHeader.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.axInfoTipHeader.Description = "";
			this.axInfoTipHeader.HeaderText = "";
			this.axInfoTipHeader.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipHeader.Icon")));
			this.axInfoTipHeader.Location = new System.Drawing.Point(78, 227);
			this.axInfoTipHeader.Margin = new System.Windows.Forms.Padding(0);
			this.axInfoTipHeader.MinimumSize = new System.Drawing.Size(16, 16);
			this.axInfoTipHeader.Name = "axInfoTipHeader";
			this.axInfoTipHeader.Size = new System.Drawing.Size(22, 24);
			this.axInfoTipHeader.TabIndex = 32;
			this.axInfoTipHeader.TabStop = false;
			this.axInfoTipHeader.TooltipText = null;
			this.axInfoTipHeader.TooltipTitle = null;
			// 
			// cbLegal
			// 
			this.cbLegal.Location = new System.Drawing.Point(42, 311);
			this.cbLegal.Margin = new System.Windows.Forms.Padding(0);
			this.cbLegal.MinimumSize = new System.Drawing.Size(60, 20);
			this.cbLegal.Name = "cbLegal";
			this.cbLegal.Properties.AutoHeight = false;
			this.cbLegal.Properties.Caption = "Legal:";
			this.cbLegal.Size = new System.Drawing.Size(60, 20);
			this.cbLegal.StyleController = this.layoutControl1;
			this.cbLegal.TabIndex = 6;
			this.cbLegal.CheckedChanged += new System.EventHandler(this.cbLegal_CheckedChanged);
			this.cbLegal.EditValueChanged += new System.EventHandler(this.cbHeader_CheckStateChanged);
			// 
			// cbDataAndTime
			// 
			this.cbDataAndTime.Location = new System.Drawing.Point(42, 283);
			this.cbDataAndTime.Margin = new System.Windows.Forms.Padding(0);
			this.cbDataAndTime.MinimumSize = new System.Drawing.Size(90, 20);
			this.cbDataAndTime.Name = "cbDataAndTime";
			this.cbDataAndTime.Properties.AutoHeight = false;
			this.cbDataAndTime.Properties.Caption = "Date and time";
			this.cbDataAndTime.Size = new System.Drawing.Size(94, 20);
			this.cbDataAndTime.StyleController = this.layoutControl1;
			this.cbDataAndTime.TabIndex = 5;
			this.cbDataAndTime.CheckedChanged += new System.EventHandler(this.cbDataAndTime_CheckedChanged);
			this.cbDataAndTime.EditValueChanged += new System.EventHandler(this.cbHeader_CheckStateChanged);
			// 
			// cbAuthor
			// 
			this.cbAuthor.Location = new System.Drawing.Point(42, 255);
			this.cbAuthor.Margin = new System.Windows.Forms.Padding(0);
			this.cbAuthor.MinimumSize = new System.Drawing.Size(58, 20);
			this.cbAuthor.Name = "cbAuthor";
			this.cbAuthor.Properties.AutoHeight = false;
			this.cbAuthor.Properties.Caption = "Author:";
			this.cbAuthor.Size = new System.Drawing.Size(59, 20);
			this.cbAuthor.StyleController = this.layoutControl1;
			this.cbAuthor.TabIndex = 3;
			this.cbAuthor.CheckedChanged += new System.EventHandler(this.cbAuthor_CheckedChanged);
			this.cbAuthor.EditValueChanged += new System.EventHandler(this.cbHeader_CheckStateChanged);
			// 
			// cbHeader
			// 
			this.cbHeader.Location = new System.Drawing.Point(22, 227);
			this.cbHeader.Margin = new System.Windows.Forms.Padding(0);
			this.cbHeader.MinimumSize = new System.Drawing.Size(55, 20);
			this.cbHeader.Name = "cbHeader";
			this.cbHeader.Properties.AutoHeight = false;
			this.cbHeader.Properties.Caption = "Header";
			this.cbHeader.Size = new System.Drawing.Size(55, 20);
			this.cbHeader.StyleController = this.layoutControl1;
			this.cbHeader.TabIndex = 2;
			this.cbHeader.CheckedChanged += new System.EventHandler(this.cbHeadersChanged);
			// 
			// lblOption
			// 
			this.lblOption.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblOption.Appearance.Options.UseFont = true;
			this.lblOption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblOption.Location = new System.Drawing.Point(2, 199);
			this.lblOption.Margin = new System.Windows.Forms.Padding(0);
			this.lblOption.MinimumSize = new System.Drawing.Size(180, 20);
			this.lblOption.Name = "lblOption";
			this.lblOption.Size = new System.Drawing.Size(180, 20);
			this.lblOption.StyleController = this.layoutControl1;
			this.lblOption.TabIndex = 28;
			this.lblOption.Text = "Optional output elements";
			// 
			// axScriptOwnerOptions1
			// 
			this.axScriptOwnerOptions1.Location = new System.Drawing.Point(20, 30);
			this.axScriptOwnerOptions1.MinimumSize = new System.Drawing.Size(294, 138);
			this.axScriptOwnerOptions1.Name = "axScriptOwnerOptions1";
			this.axScriptOwnerOptions1.Size = new System.Drawing.Size(307, 165);
			this.axScriptOwnerOptions1.TabIndex = 1;
			// 
			// lblOwners
			// 
			this.lblOwners.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblOwners.Appearance.Options.UseFont = true;
			this.lblOwners.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblOwners.Location = new System.Drawing.Point(2, 2);
			this.lblOwners.Margin = new System.Windows.Forms.Padding(0);
			this.lblOwners.MinimumSize = new System.Drawing.Size(110, 20);
			this.lblOwners.Name = "lblOwners";
			this.lblOwners.Size = new System.Drawing.Size(110, 20);
			this.lblOwners.StyleController = this.layoutControl1;
			this.lblOwners.TabIndex = 21;
			this.lblOwners.Text = "Owners in script";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.AllowCustomizeChildren = false;
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem2,
            this.layoutControlItem3,
            this.emptySpaceItem3,
            this.layoutControlItem4,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.emptySpaceItem6,
            this.layoutControlItem5,
            this.emptySpaceItem7,
            this.layoutControlItem6,
            this.emptySpaceItem8,
            this.emptySpaceItem9,
            this.layoutControlItem7,
            this.emptySpaceItem10,
            this.emptySpaceItem11,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.emptySpaceItem12,
            this.emptySpaceItem13,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.emptySpaceItem14,
            this.emptySpaceItem15,
            this.layoutControlItem14,
            this.emptySpaceItem16,
            this.layoutControlItem16,
            this.emptySpaceItem17,
            this.emptySpaceItem18,
            this.layoutControlItem17,
            this.emptySpaceItem19,
            this.emptySpaceItem20,
            this.layoutControlItem18,
            this.emptySpaceItem22,
            this.emptySpaceItem23,
            this.layoutControlItem19,
            this.emptySpaceItem24,
            this.emptySpaceItem25,
            this.layoutControlItem21,
            this.layoutControlItem20,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem15,
            this.layoutControlItem24,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.emptySpaceItem1});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(479, 542);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.lblOwners;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(479, 28);
			this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.axScriptOwnerOptions1;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 28);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
			this.layoutControlItem2.Size = new System.Drawing.Size(329, 169);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(329, 28);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(150, 169);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.lblOption;
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 197);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(184, 28);
			this.layoutControlItem3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(184, 197);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(295, 28);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.cbHeader;
			this.layoutControlItem4.Location = new System.Drawing.Point(20, 225);
			this.layoutControlItem4.MaxSize = new System.Drawing.Size(58, 28);
			this.layoutControlItem4.MinSize = new System.Drawing.Size(58, 28);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(58, 28);
			this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point(102, 225);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(377, 28);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem5
			// 
			this.emptySpaceItem5.AllowHotTrack = false;
			this.emptySpaceItem5.Location = new System.Drawing.Point(0, 225);
			this.emptySpaceItem5.MaxSize = new System.Drawing.Size(20, 28);
			this.emptySpaceItem5.MinSize = new System.Drawing.Size(20, 28);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(20, 28);
			this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem6
			// 
			this.emptySpaceItem6.AllowHotTrack = false;
			this.emptySpaceItem6.Location = new System.Drawing.Point(0, 253);
			this.emptySpaceItem6.MaxSize = new System.Drawing.Size(40, 28);
			this.emptySpaceItem6.MinSize = new System.Drawing.Size(40, 28);
			this.emptySpaceItem6.Name = "emptySpaceItem6";
			this.emptySpaceItem6.Size = new System.Drawing.Size(40, 28);
			this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.cbAuthor;
			this.layoutControlItem5.Location = new System.Drawing.Point(40, 253);
			this.layoutControlItem5.MaxSize = new System.Drawing.Size(63, 28);
			this.layoutControlItem5.MinSize = new System.Drawing.Size(63, 28);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(63, 28);
			this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// emptySpaceItem7
			// 
			this.emptySpaceItem7.AllowHotTrack = false;
			this.emptySpaceItem7.Location = new System.Drawing.Point(467, 253);
			this.emptySpaceItem7.Name = "emptySpaceItem7";
			this.emptySpaceItem7.Size = new System.Drawing.Size(12, 28);
			this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.cbDataAndTime;
			this.layoutControlItem6.Location = new System.Drawing.Point(40, 281);
			this.layoutControlItem6.MaxSize = new System.Drawing.Size(98, 28);
			this.layoutControlItem6.MinSize = new System.Drawing.Size(98, 28);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(98, 28);
			this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem6.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// emptySpaceItem8
			// 
			this.emptySpaceItem8.AllowHotTrack = false;
			this.emptySpaceItem8.Location = new System.Drawing.Point(0, 281);
			this.emptySpaceItem8.MaxSize = new System.Drawing.Size(40, 28);
			this.emptySpaceItem8.MinSize = new System.Drawing.Size(40, 28);
			this.emptySpaceItem8.Name = "emptySpaceItem8";
			this.emptySpaceItem8.Size = new System.Drawing.Size(40, 28);
			this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem9
			// 
			this.emptySpaceItem9.AllowHotTrack = false;
			this.emptySpaceItem9.Location = new System.Drawing.Point(138, 281);
			this.emptySpaceItem9.Name = "emptySpaceItem9";
			this.emptySpaceItem9.Size = new System.Drawing.Size(341, 28);
			this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.cbLegal;
			this.layoutControlItem7.Location = new System.Drawing.Point(40, 309);
			this.layoutControlItem7.MaxSize = new System.Drawing.Size(64, 28);
			this.layoutControlItem7.MinSize = new System.Drawing.Size(64, 28);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(64, 28);
			this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem7.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			// 
			// emptySpaceItem10
			// 
			this.emptySpaceItem10.AllowHotTrack = false;
			this.emptySpaceItem10.Location = new System.Drawing.Point(0, 309);
			this.emptySpaceItem10.MaxSize = new System.Drawing.Size(40, 28);
			this.emptySpaceItem10.MinSize = new System.Drawing.Size(40, 28);
			this.emptySpaceItem10.Name = "emptySpaceItem10";
			this.emptySpaceItem10.Size = new System.Drawing.Size(40, 28);
			this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem11
			// 
			this.emptySpaceItem11.AllowHotTrack = false;
			this.emptySpaceItem11.Location = new System.Drawing.Point(468, 309);
			this.emptySpaceItem11.Name = "emptySpaceItem11";
			this.emptySpaceItem11.Size = new System.Drawing.Size(11, 28);
			this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.axInfoTipHeader;
			this.layoutControlItem8.Location = new System.Drawing.Point(78, 225);
			this.layoutControlItem8.MinSize = new System.Drawing.Size(24, 24);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
			this.layoutControlItem8.Size = new System.Drawing.Size(24, 28);
			this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.txtAuthor;
			this.layoutControlItem9.Location = new System.Drawing.Point(103, 253);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(364, 28);
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.txtLegal;
			this.layoutControlItem10.Location = new System.Drawing.Point(104, 309);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(364, 28);
			this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem10.TextVisible = false;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.cbComments;
			this.layoutControlItem11.Location = new System.Drawing.Point(20, 337);
			this.layoutControlItem11.MaxSize = new System.Drawing.Size(75, 28);
			this.layoutControlItem11.MinSize = new System.Drawing.Size(75, 28);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(75, 28);
			this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem11.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextVisible = false;
			// 
			// emptySpaceItem12
			// 
			this.emptySpaceItem12.AllowHotTrack = false;
			this.emptySpaceItem12.Location = new System.Drawing.Point(0, 337);
			this.emptySpaceItem12.MaxSize = new System.Drawing.Size(20, 28);
			this.emptySpaceItem12.MinSize = new System.Drawing.Size(20, 28);
			this.emptySpaceItem12.Name = "emptySpaceItem12";
			this.emptySpaceItem12.Size = new System.Drawing.Size(20, 28);
			this.emptySpaceItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem13
			// 
			this.emptySpaceItem13.AllowHotTrack = false;
			this.emptySpaceItem13.Location = new System.Drawing.Point(115, 337);
			this.emptySpaceItem13.Name = "emptySpaceItem13";
			this.emptySpaceItem13.Size = new System.Drawing.Size(364, 28);
			this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.axInfoTipComments;
			this.layoutControlItem12.Location = new System.Drawing.Point(95, 337);
			this.layoutControlItem12.MinSize = new System.Drawing.Size(20, 24);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
			this.layoutControlItem12.Size = new System.Drawing.Size(20, 28);
			this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.cbPrint;
			this.layoutControlItem13.Location = new System.Drawing.Point(20, 365);
			this.layoutControlItem13.MaxSize = new System.Drawing.Size(103, 27);
			this.layoutControlItem13.MinSize = new System.Drawing.Size(103, 27);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(103, 27);
			this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem13.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			// 
			// emptySpaceItem14
			// 
			this.emptySpaceItem14.AllowHotTrack = false;
			this.emptySpaceItem14.Location = new System.Drawing.Point(0, 365);
			this.emptySpaceItem14.MaxSize = new System.Drawing.Size(20, 27);
			this.emptySpaceItem14.MinSize = new System.Drawing.Size(20, 27);
			this.emptySpaceItem14.Name = "emptySpaceItem14";
			this.emptySpaceItem14.Size = new System.Drawing.Size(20, 27);
			this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem15
			// 
			this.emptySpaceItem15.AllowHotTrack = false;
			this.emptySpaceItem15.Location = new System.Drawing.Point(145, 365);
			this.emptySpaceItem15.Name = "emptySpaceItem15";
			this.emptySpaceItem15.Size = new System.Drawing.Size(334, 27);
			this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.axInfoTipPrint;
			this.layoutControlItem14.Location = new System.Drawing.Point(123, 365);
			this.layoutControlItem14.MinSize = new System.Drawing.Size(22, 24);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
			this.layoutControlItem14.Size = new System.Drawing.Size(22, 27);
			this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem14.TextVisible = false;
			// 
			// emptySpaceItem16
			// 
			this.emptySpaceItem16.AllowHotTrack = false;
			this.emptySpaceItem16.Location = new System.Drawing.Point(145, 392);
			this.emptySpaceItem16.Name = "emptySpaceItem16";
			this.emptySpaceItem16.Size = new System.Drawing.Size(334, 28);
			this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.cbScriptHeader;
			this.layoutControlItem16.Location = new System.Drawing.Point(20, 420);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(103, 28);
			this.layoutControlItem16.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextVisible = false;
			// 
			// emptySpaceItem17
			// 
			this.emptySpaceItem17.AllowHotTrack = false;
			this.emptySpaceItem17.Location = new System.Drawing.Point(0, 420);
			this.emptySpaceItem17.Name = "emptySpaceItem17";
			this.emptySpaceItem17.Size = new System.Drawing.Size(20, 28);
			this.emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem18
			// 
			this.emptySpaceItem18.AllowHotTrack = false;
			this.emptySpaceItem18.Location = new System.Drawing.Point(217, 420);
			this.emptySpaceItem18.Name = "emptySpaceItem18";
			this.emptySpaceItem18.Size = new System.Drawing.Size(262, 28);
			this.emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.cbScriptFooter;
			this.layoutControlItem17.Location = new System.Drawing.Point(20, 448);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(103, 28);
			this.layoutControlItem17.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem17.TextVisible = false;
			// 
			// emptySpaceItem19
			// 
			this.emptySpaceItem19.AllowHotTrack = false;
			this.emptySpaceItem19.Location = new System.Drawing.Point(0, 448);
			this.emptySpaceItem19.Name = "emptySpaceItem19";
			this.emptySpaceItem19.Size = new System.Drawing.Size(20, 28);
			this.emptySpaceItem19.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem20
			// 
			this.emptySpaceItem20.AllowHotTrack = false;
			this.emptySpaceItem20.Location = new System.Drawing.Point(217, 448);
			this.emptySpaceItem20.Name = "emptySpaceItem20";
			this.emptySpaceItem20.Size = new System.Drawing.Size(262, 28);
			this.emptySpaceItem20.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.cbObjectHeader;
			this.layoutControlItem18.Location = new System.Drawing.Point(20, 476);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(103, 28);
			this.layoutControlItem18.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem18.TextVisible = false;
			// 
			// emptySpaceItem22
			// 
			this.emptySpaceItem22.AllowHotTrack = false;
			this.emptySpaceItem22.Location = new System.Drawing.Point(0, 476);
			this.emptySpaceItem22.Name = "emptySpaceItem22";
			this.emptySpaceItem22.Size = new System.Drawing.Size(20, 28);
			this.emptySpaceItem22.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem23
			// 
			this.emptySpaceItem23.AllowHotTrack = false;
			this.emptySpaceItem23.Location = new System.Drawing.Point(217, 476);
			this.emptySpaceItem23.Name = "emptySpaceItem23";
			this.emptySpaceItem23.Size = new System.Drawing.Size(262, 28);
			this.emptySpaceItem23.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.cbObjectFooter;
			this.layoutControlItem19.Location = new System.Drawing.Point(20, 504);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(103, 28);
			this.layoutControlItem19.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem19.TextVisible = false;
			// 
			// emptySpaceItem24
			// 
			this.emptySpaceItem24.AllowHotTrack = false;
			this.emptySpaceItem24.Location = new System.Drawing.Point(0, 504);
			this.emptySpaceItem24.Name = "emptySpaceItem24";
			this.emptySpaceItem24.Size = new System.Drawing.Size(20, 38);
			this.emptySpaceItem24.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem25
			// 
			this.emptySpaceItem25.AllowHotTrack = false;
			this.emptySpaceItem25.Location = new System.Drawing.Point(217, 504);
			this.emptySpaceItem25.Name = "emptySpaceItem25";
			this.emptySpaceItem25.Size = new System.Drawing.Size(262, 38);
			this.emptySpaceItem25.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.btnScriptFooter;
			this.layoutControlItem21.Location = new System.Drawing.Point(123, 448);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(66, 28);
			this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem21.TextVisible = false;
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.btnScriptHeader;
			this.layoutControlItem20.Location = new System.Drawing.Point(123, 420);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Size = new System.Drawing.Size(66, 28);
			this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem20.TextVisible = false;
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.btnObjectHeader;
			this.layoutControlItem22.Location = new System.Drawing.Point(123, 476);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(66, 28);
			this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem22.TextVisible = false;
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.btnObjectFooter;
			this.layoutControlItem23.Location = new System.Drawing.Point(123, 504);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Size = new System.Drawing.Size(66, 28);
			this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem23.TextVisible = false;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.lblHeaders;
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 392);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(145, 28);
			this.layoutControlItem15.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem15.TextVisible = false;
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.axInfoTipScriptHeader;
			this.layoutControlItem24.Location = new System.Drawing.Point(189, 420);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(-1, 2, 2, 2);
			this.layoutControlItem24.Size = new System.Drawing.Size(28, 28);
			this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem24.TextVisible = false;
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.axInfoTipScriptFooter;
			this.layoutControlItem25.Location = new System.Drawing.Point(189, 448);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(-1, 2, 2, 2);
			this.layoutControlItem25.Size = new System.Drawing.Size(28, 28);
			this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem25.TextVisible = false;
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.axInfoTipObjectHeader;
			this.layoutControlItem26.Location = new System.Drawing.Point(189, 476);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Padding = new DevExpress.XtraLayout.Utils.Padding(-1, 2, 2, 2);
			this.layoutControlItem26.Size = new System.Drawing.Size(28, 28);
			this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem26.TextVisible = false;
			// 
			// layoutControlItem27
			// 
			this.layoutControlItem27.Control = this.axInfoTipObjectFooter;
			this.layoutControlItem27.Location = new System.Drawing.Point(189, 504);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Padding = new DevExpress.XtraLayout.Utils.Padding(-1, 2, 2, 2);
			this.layoutControlItem27.Size = new System.Drawing.Size(28, 28);
			this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem27.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(20, 532);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(197, 10);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem21
			// 
			this.emptySpaceItem21.AllowHotTrack = false;
			this.emptySpaceItem21.Location = new System.Drawing.Point(0, 478);
			this.emptySpaceItem21.Name = "emptySpaceItem21";
			this.emptySpaceItem21.Size = new System.Drawing.Size(475, 36);
			this.emptySpaceItem21.TextSize = new System.Drawing.Size(0, 0);
			// 
			// ProjectScriptFormattingOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(475, 429);
			this.Name = "ProjectScriptFormattingOptions";
			this.Size = new System.Drawing.Size(479, 542);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbObjectFooter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbObjectHeader.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbScriptFooter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbScriptHeader.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPrint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbComments.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLegal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbLegal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbDataAndTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbAuthor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbHeader.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem21)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region Member variables

		public static string headerText;
		private bool m_IsLoading;
		private CoreProject.ProjectOptions m_options;
		private LayoutControl layoutControl1;
		private TextEdit txtAuthor;
		private axInfoTip axInfoTipHeader;
		private CheckEdit cbLegal;
		private CheckEdit cbDataAndTime;
		private CheckEdit cbAuthor;
		private CheckEdit cbHeader;
		private LabelControl lblOption;
		private AxScriptOwnerOptions axScriptOwnerOptions1;
		private LabelControl lblOwners;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private EmptySpaceItem emptySpaceItem2;
		private LayoutControlItem layoutControlItem3;
		private EmptySpaceItem emptySpaceItem3;
		private LayoutControlItem layoutControlItem4;
		private EmptySpaceItem emptySpaceItem4;
		private EmptySpaceItem emptySpaceItem5;
		private EmptySpaceItem emptySpaceItem6;
		private LayoutControlItem layoutControlItem5;
		private EmptySpaceItem emptySpaceItem7;
		private LayoutControlItem layoutControlItem6;
		private EmptySpaceItem emptySpaceItem8;
		private EmptySpaceItem emptySpaceItem9;
		private LayoutControlItem layoutControlItem7;
		private EmptySpaceItem emptySpaceItem10;
		private EmptySpaceItem emptySpaceItem11;
		private LayoutControlItem layoutControlItem8;
		private LayoutControlItem layoutControlItem9;
		private axInfoTip axInfoTipObjectFooter;
		private axInfoTip axInfoTipObjectHeader;
		private axInfoTip axInfoTipScriptFooter;
		private axInfoTip axInfoTipScriptHeader;
		private SimpleButton btnObjectFooter;
		private SimpleButton btnObjectHeader;
		private SimpleButton btnScriptFooter;
		private SimpleButton btnScriptHeader;
		private CheckEdit cbObjectFooter;
		private CheckEdit cbObjectHeader;
		private CheckEdit cbScriptFooter;
		private CheckEdit cbScriptHeader;
		private LabelControl lblHeaders;
		private axInfoTip axInfoTipPrint;
		private CheckEdit cbPrint;
		private axInfoTip axInfoTipComments;
		private CheckEdit cbComments;
		private TextEdit txtLegal;
		private LayoutControlItem layoutControlItem10;
		private LayoutControlItem layoutControlItem11;
		private EmptySpaceItem emptySpaceItem12;
		private EmptySpaceItem emptySpaceItem13;
		private LayoutControlItem layoutControlItem12;
		private LayoutControlItem layoutControlItem13;
		private EmptySpaceItem emptySpaceItem14;
		private EmptySpaceItem emptySpaceItem15;
		private LayoutControlItem layoutControlItem14;
		private EmptySpaceItem emptySpaceItem16;
		private LayoutControlItem layoutControlItem16;
		private EmptySpaceItem emptySpaceItem17;
		private EmptySpaceItem emptySpaceItem18;
		private LayoutControlItem layoutControlItem17;
		private EmptySpaceItem emptySpaceItem19;
		private EmptySpaceItem emptySpaceItem20;
		private LayoutControlItem layoutControlItem18;
		private EmptySpaceItem emptySpaceItem22;
		private EmptySpaceItem emptySpaceItem23;
		private LayoutControlItem layoutControlItem19;
		private EmptySpaceItem emptySpaceItem24;
		private EmptySpaceItem emptySpaceItem25;
		private LayoutControlItem layoutControlItem21;
		private LayoutControlItem layoutControlItem20;
		private LayoutControlItem layoutControlItem22;
		private LayoutControlItem layoutControlItem23;
		private LayoutControlItem layoutControlItem15;
		private LayoutControlItem layoutControlItem24;
		private LayoutControlItem layoutControlItem25;
		private LayoutControlItem layoutControlItem26;
		private LayoutControlItem layoutControlItem27;
		private EmptySpaceItem emptySpaceItem21;
		private EmptySpaceItem emptySpaceItem1;
		#endregion
		#region Properties

		public CoreProject.ProjectOptions Options
		{
			get
			{
				return m_options;
			}

			set
			{
				m_options = value;
			}
		}

		#endregion

		#region Methods

		public string Headers(object sender, EventArgs e)
		{
			if ((sender as Button).Tag as string == "ScriptHeader")
			{
				return "sca";
			}
			else
			{
				return "l";
			}
		}

		public void Init()
		{
			cbComments.Text = Tooltips.Comments;
			cbPrint.Text = Tooltips.PRINTStatements;
			cbScriptHeader.Text = Tooltips.ScriptHeader;
			cbScriptFooter.Text = Tooltips.ScriptFooter;
			cbObjectHeader.Text = Tooltips.ScriptFormatObjectHeader;
			cbObjectFooter.Text = Tooltips.ScriptFormatObjectFooter;
			axInfoTipPrint.HeaderText = Tooltips.PRINTStatements;
			axInfoTipPrint.Description = Tooltips.PRINTStatementsDesc;
			axInfoTipComments.HeaderText = Tooltips.Comments;
			axInfoTipComments.Description = Tooltips.CommentsDesc;
			axInfoTipScriptHeader.HeaderText = Tooltips.ScriptHeader;
			axInfoTipScriptHeader.Description = Tooltips.ScriptHeaderDesc;
			axInfoTipScriptFooter.HeaderText = Tooltips.ScriptFooter;
			axInfoTipScriptFooter.Description = Tooltips.ScriptFooterDesc;
			axInfoTipObjectHeader.HeaderText = Tooltips.ScriptFormatObjectHeader;
			axInfoTipObjectHeader.Description = Tooltips.ScriptFormatObjectHeaderDesc;
			axInfoTipObjectFooter.HeaderText = Tooltips.ScriptFormatObjectFooter;
			axInfoTipObjectFooter.Description = Tooltips.ScriptFormatObjectFooterDesc;
			axInfoTipHeader.HeaderText = Tooltips.Header;
			axInfoTipHeader.Description = Tooltips.ScriptHeaderDesc;

			txtAuthor.Properties.NullValuePromptShowForEmptyValue = true;
			txtAuthor.Properties.NullValuePrompt = "Insert author name";
			txtLegal.Properties.NullValuePromptShowForEmptyValue = true;
			txtLegal.Properties.NullValuePrompt = "Insert legal tag";
		}

		public void LoadOptions()
		{
			m_IsLoading = true;
			var prop = m_options.GetType().GetProperty("IsScriptHeader");
			if (prop != null)
			{
				cbScriptHeader.Checked = (bool)prop.GetValue(m_options, null);
			}

			var prop2 = m_options.GetType().GetProperty("IsScriptFooter");
			if (prop2 != null)
			{
				cbScriptFooter.Checked = (bool)prop2.GetValue(m_options, null);
			}

			var prop3 = m_options.GetType().GetProperty("IsObjFooter");
			if (prop3 != null)
			{
				cbObjectFooter.Checked = (bool)prop3.GetValue(m_options, null);
			}

			var prop4 = m_options.GetType().GetProperty("IsObjHeader");
			if (prop4 != null)
			{
				cbObjectHeader.Checked = (bool)prop4.GetValue(m_options, null);
			}

			axScriptOwnerOptions1.LoadOptions(m_options);
			LoadHeaderOptions();
			m_IsLoading = false;
		}

		public void SaveOptions()
		{
			var prop = m_options.GetType().GetProperty("IsScriptHeader");
			if (prop != null)
			{
				prop.SetValue(m_options, cbScriptHeader.Checked, null);
			}

			var prop2 = m_options.GetType().GetProperty("IsScriptFooter");
			if (prop2 != null)
			{
				prop2.SetValue(m_options, cbScriptFooter.Checked, null);
			}

			var prop3 = m_options.GetType().GetProperty("IsObjFooter");
			if (prop3 != null)
			{
				prop3.SetValue(m_options, cbObjectFooter.Checked, null);
			}

			var prop4 = m_options.GetType().GetProperty("IsObjHeader");
			if (prop4 != null)
			{
				prop4.SetValue(m_options, cbObjectHeader.Checked, null);
			}

			SaveHeaderOptions();
			axScriptOwnerOptions1.SaveOptions(m_options);
		}

		public void SetDefault()
		{
			cbHeader.Checked = false;
			cbAuthor.Checked = false;
			cbDataAndTime.Checked = false;
			cbLegal.Checked = false;
			cbPrint.Checked = true;
			cbComments.Checked = true;
			cbScriptFooter.Checked = false;
			cbObjectHeader.Checked = false;
			cbObjectFooter.Checked = false;
			cbScriptHeader.Checked = true;
			txtAuthor.Text = "";
			txtLegal.Text = "";
			axScriptOwnerOptions1.SetDefaults();
		}

		public bool ValidateOptions()
		{
			
			if (cbAuthor.Checked && string.IsNullOrEmpty(txtAuthor.Text))
			{
				MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, "Author"));
				return false;
			}

			if (cbLegal.Checked && string.IsNullOrEmpty(txtLegal.Text))
			{
				MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, "Legal"));
				return false;
			}

			if (cbScriptHeader.Checked && string.IsNullOrEmpty(m_options.ScriptHeader))
			{
				MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, "Script header"));
                return false;
			}

			if (cbScriptFooter.Checked && string.IsNullOrEmpty(m_options.ScriptFooter))
			{
				MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, "Script footer"));
                return false;
			}

			if (cbObjectHeader.Checked && string.IsNullOrEmpty(m_options.ObjHeader))
			{
				MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, "Object header"));
                return false;
			}

			if (cbObjectFooter.Checked && string.IsNullOrEmpty(m_options.ObjFooter))
			{
				MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, "Object footer"));
                return false;
			}
			else
			{
				return true;
			}
		}
		#endregion

		#region Event handling

		/// <summary>
		/// Event handler for header ,script header, script footer,
		/// object header and object footer button click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void btnHeadersClick(object sender, EventArgs e)
		{
			SimpleButton button = (sender as SimpleButton);
			string tag = button.Tag as string;
			AxSqlEditor.CmtType cmtType;
			if (tag == "ScriptHeader")
			{
				cmtType = AxSqlEditor.CmtType.Header;
				headerText = "Script header";
			}
			else if (tag == "ScriptFooter")
			{
				cmtType = AxSqlEditor.CmtType.Footer;
				headerText = "Script footer";
			}
			else if (tag == "ObjectHeader")
			{
				cmtType = AxSqlEditor.CmtType.ObjHeader;
				headerText = "Object header";
			}
			else
			{
				cmtType = AxSqlEditor.CmtType.ObjFooter;
				headerText = "Object footer";
			}

			UI.Forms.ScriptFormatEditor editor = new UI.Forms.ScriptFormatEditor(cmtType, m_options);
			editor.ShowDialog();
			editor.Text = tag;
		}

		/// <summary>
		/// Event handler for author check box checked change
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void cbAuthor_CheckedChanged(object sender, EventArgs e)
		{
			string text = m_options.ScriptHeader;
			string tempLine = "Author:    %Author%\r\n";
			var index = text.IndexOf("Version");
			if (cbAuthor.Checked && index >= 0 && !text.Contains("%Author%"))
			{
				text = text.Insert(index, tempLine);
				m_options.ScriptHeader = text;
			}
			else if (!cbAuthor.Checked)
			{
				text = text.Replace(tempLine, "");
				m_options.ScriptHeader = text;
			}
		}

		/// <summary>
		/// Event handler for date and time check box checked change
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void cbDataAndTime_CheckedChanged(object sender, EventArgs e)
		{
			string text = m_options.ScriptHeader;
			string tempLine = "Date:      %Date% %Time%\r\n";
			var index = text.IndexOf("Server");
			if (cbDataAndTime.Checked && index >= 0 && !text.Contains("%Date% %Time%"))
			{
				text = text.Insert(index, tempLine);
				m_options.ScriptHeader = text;
			}
			else if (!cbDataAndTime.Checked)
			{
				text = text.Replace(tempLine, "");
				m_options.ScriptHeader = text;
			}
		}

		/// <summary>
		/// Event handler for display header check box checked change
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void cbHeader_CheckStateChanged(object sender, EventArgs e)
		{
			if (!cbAuthor.Checked && !cbDataAndTime.Checked && !cbLegal.Checked)
			{
				cbHeader.Checked = false;
			}
			else if (cbAuthor.Checked && cbDataAndTime.Checked && cbLegal.Checked)
			{
				cbHeader.Checked = true;
			}
			else if (!(cbAuthor.Checked && cbDataAndTime.Checked && cbLegal.Checked))
			{
				cbHeader.EditValue = null;
			}
		}

		/// <summary>
		/// Event handler for header check boxes checked change
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void cbHeadersChanged(object sender, EventArgs e)
		{
			if (!m_IsLoading)
			{
				btnScriptHeader.IsAccessible = cbScriptHeader.Checked;
				btnScriptFooter.IsAccessible = cbScriptFooter.Checked;
				btnObjectHeader.IsAccessible = cbObjectHeader.Checked;
				btnObjectFooter.IsAccessible = cbObjectFooter.Checked;
				if (cbHeader.Checked)
				{
					cbAuthor.Checked = true;
					cbDataAndTime.Checked = true;
					cbLegal.Checked = true;
				}
				else if (cbHeader.EditValue != null && !cbHeader.Checked)
				{
					cbAuthor.Checked = false;
					cbDataAndTime.Checked = false;
					cbLegal.Checked = false;
				}
			}
		}

		/// <summary>
		/// Event handler for legal check box checked change
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void cbLegal_CheckedChanged(object sender, EventArgs e)
		{
			string text = m_options.ScriptHeader;
			string tempLine = "Legal:     %Legal%\r\n";
			var index = text.IndexOf("%ObjectList%") - 2;

			if (cbLegal.Checked && index >= 0 && !text.Contains("%Legal%"))
			{
				text = text.Insert(index, tempLine);
				m_options.ScriptHeader = text;
			}
			else if (!cbLegal.Checked)
			{
				text = text.Replace(tempLine, "");
				m_options.ScriptHeader = text;
			}
		}

		/// <summary>
		/// Loads the header options
		/// </summary>
		private void LoadHeaderOptions()
		{
			cbHeader.Checked = ApplicationOptions.Instance.IsHeader;
			cbAuthor.Checked = ApplicationOptions.Instance.IsAuthor;
			cbLegal.Checked = ApplicationOptions.Instance.IsLegal;
			cbDataAndTime.Checked = ApplicationOptions.Instance.IsDateAndTime;
			txtAuthor.Text = ApplicationOptions.Instance.Author;
			txtLegal.Text = ApplicationOptions.Instance.Legal;
			cbComments.Checked = ApplicationOptions.Instance.IsComments;
			cbPrint.Checked = ApplicationOptions.Instance.IsCommentsPrint;
		}

		/// <summary>
		/// Event handler for include checked change
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		private void rbInclude_CheckedChanged(object sender, EventArgs e)
		{
			AxOwnersOptions tempOwnerOptions = new AxOwnersOptions();
			tempOwnerOptions.LoadOptionsTemplate1();
			tempOwnerOptions.SaveOptionsTemplate1();
		}

		/// <summary>
		/// Actions for save of scripting options.
		/// </summary>
		private void SaveHeaderOptions()
		{
			ApplicationOptions.Instance.IsAuthor = cbAuthor.Checked;
			ApplicationOptions.Instance.IsLegal = cbLegal.Checked;
			ApplicationOptions.Instance.IsDateAndTime = cbDataAndTime.Checked;
			if (cbAuthor.Checked)
			{
				ApplicationOptions.Instance.Author = txtAuthor.Text;
			}
			else
			{
				ApplicationOptions.Instance.Author = string.Empty;
			}

			if (cbLegal.Checked)
			{
				ApplicationOptions.Instance.Legal = txtLegal.Text;
			}
			else
			{
				ApplicationOptions.Instance.Legal = string.Empty;
			}

			ApplicationOptions.Instance.IsComments = cbComments.Checked;
			ApplicationOptions.Instance.IsCommentsPrint = cbPrint.Checked;
		}

		/// <summary>
		/// Set forms icons
		/// </summary>
		private void SetIcons()
		{
			btnScriptHeader.ImageOptions.Image = Common.UI.Icons.EditFile.Small();
			btnScriptFooter.ImageOptions.Image = Common.UI.Icons.EditFile.Small();
			btnObjectHeader.ImageOptions.Image = Common.UI.Icons.EditFile.Small();
			btnObjectFooter.ImageOptions.Image = Common.UI.Icons.EditFile.Small();
			axInfoTipObjectFooter.Icon = Common.UI.Icons.BulletBlue.Small();
			axInfoTipObjectHeader.Icon = Common.UI.Icons.BulletBlue.Small();
			axInfoTipScriptFooter.Icon = Common.UI.Icons.BulletBlue.Small();
			axInfoTipScriptHeader.Icon = Common.UI.Icons.BulletBlue.Small();
			axInfoTipHeader.Icon = Common.UI.Icons.BulletBlue.Small();
			axInfoTipPrint.Icon = Common.UI.Icons.BulletBlue.Small();
			axInfoTipComments.Icon = Common.UI.Icons.BulletBlue.Small();
		}
		private void txtLegal_KeyUp(object sender, KeyEventArgs e)
		{
			if (txtLegal.Text.Contains("(c)"))
			{
				txtLegal.Text = txtLegal.Text.Replace("(c)", "©");
			}
		}
		#endregion
	}
}
