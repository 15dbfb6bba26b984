using SelsaRen.Common.Scripting;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI.Controls
{
	partial class AxObjectFilter
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.btnFlat = new DevExpress.XtraEditors.CheckButton();
			this.btnCategory = new DevExpress.XtraEditors.CheckButton();
			this.btnType = new DevExpress.XtraEditors.CheckButton();
			this.btnClearFilter = new DevExpress.XtraEditors.SimpleButton();
			this.btnSaveFilter = new DevExpress.XtraEditors.SimpleButton();
			this.btnOpenFilter = new DevExpress.XtraEditors.SimpleButton();
			this.tvObjects = new SelsaRen.Script.UI.Controls.Script.axTreeView();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.btnFlat);
			this.layoutControl1.Controls.Add(this.btnCategory);
			this.layoutControl1.Controls.Add(this.btnType);
			this.layoutControl1.Controls.Add(this.btnClearFilter);
			this.layoutControl1.Controls.Add(this.btnSaveFilter);
			this.layoutControl1.Controls.Add(this.btnOpenFilter);
			this.layoutControl1.Controls.Add(this.tvObjects);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(294, 547);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// btnFlat
			// 
			this.btnFlat.AllowFocus = false;
			this.btnFlat.GroupIndex = 0;
			this.btnFlat.Location = new System.Drawing.Point(201, 2);
			this.btnFlat.MinimumSize = new System.Drawing.Size(90, 25);
			this.btnFlat.Name = "btnFlat";
			this.btnFlat.Size = new System.Drawing.Size(91, 25);
			this.btnFlat.StyleController = this.layoutControl1;
			this.btnFlat.TabIndex = 6;
			this.btnFlat.TabStop = false;
			this.btnFlat.Text = "No grouping";
			this.btnFlat.Click += new System.EventHandler(this.btnFlat_Click);
			// 
			// btnCategory
			// 
			this.btnCategory.AllowFocus = false;
			this.btnCategory.GroupIndex = 0;
			this.btnCategory.Location = new System.Drawing.Point(102, 2);
			this.btnCategory.MinimumSize = new System.Drawing.Size(90, 25);
			this.btnCategory.Name = "btnCategory";
			this.btnCategory.Size = new System.Drawing.Size(91, 25);
			this.btnCategory.StyleController = this.layoutControl1;
			this.btnCategory.TabIndex = 5;
			this.btnCategory.TabStop = false;
			this.btnCategory.Text = "Group by object";
			this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
			// 
			// btnType
			// 
			this.btnType.AllowFocus = false;
			this.btnType.CausesValidation = false;
			this.btnType.GroupIndex = 0;
			this.btnType.Location = new System.Drawing.Point(2, 2);
			this.btnType.MinimumSize = new System.Drawing.Size(90, 25);
			this.btnType.Name = "btnType";
			this.btnType.Size = new System.Drawing.Size(91, 25);
			this.btnType.StyleController = this.layoutControl1;
			this.btnType.TabIndex = 4;
			this.btnType.TabStop = false;
			this.btnType.Text = "Group by type";
			this.btnType.Click += new System.EventHandler(this.btnType_Click);
			// 
			// btnClearFilter
			// 
			this.btnClearFilter.AllowFocus = false;
			this.btnClearFilter.CausesValidation = false;
			this.btnClearFilter.Location = new System.Drawing.Point(200, 520);
			this.btnClearFilter.MinimumSize = new System.Drawing.Size(90, 25);
			this.btnClearFilter.Name = "btnClearFilter";
			this.btnClearFilter.Size = new System.Drawing.Size(91, 25);
			this.btnClearFilter.StyleController = this.layoutControl1;
			toolTipItem1.Text = "Clear the current object filtering";
			superToolTip1.Items.Add(toolTipItem1);
			this.btnClearFilter.SuperTip = superToolTip1;
			this.btnClearFilter.TabIndex = 8;
			this.btnClearFilter.Text = "Clear ";
			this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
			// 
			// btnSaveFilter
			// 
			this.btnSaveFilter.AllowFocus = false;
			this.btnSaveFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSaveFilter.CausesValidation = false;
			this.btnSaveFilter.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnSaveFilter.Location = new System.Drawing.Point(102, 520);
			this.btnSaveFilter.MinimumSize = new System.Drawing.Size(90, 25);
			this.btnSaveFilter.Name = "btnSaveFilter";
			this.btnSaveFilter.Size = new System.Drawing.Size(91, 25);
			this.btnSaveFilter.StyleController = this.layoutControl1;
			toolTipItem2.Text = "Save the current object filtering";
			superToolTip2.Items.Add(toolTipItem2);
			this.btnSaveFilter.SuperTip = superToolTip2;
			this.btnSaveFilter.TabIndex = 8;
			this.btnSaveFilter.Text = "Save ";
			this.btnSaveFilter.Click += new System.EventHandler(this.btnSaveFilter_Click);
			// 
			// btnOpenFilter
			// 
			this.btnOpenFilter.AllowFocus = false;
			this.btnOpenFilter.Location = new System.Drawing.Point(2, 520);
			this.btnOpenFilter.Margin = new System.Windows.Forms.Padding(0);
			this.btnOpenFilter.MinimumSize = new System.Drawing.Size(90, 25);
			this.btnOpenFilter.Name = "btnOpenFilter";
			this.btnOpenFilter.Size = new System.Drawing.Size(91, 25);
			this.btnOpenFilter.StyleController = this.layoutControl1;
			toolTipItem3.Text = "Open saved object filtering";
			superToolTip3.Items.Add(toolTipItem3);
			this.btnOpenFilter.SuperTip = superToolTip3;
			this.btnOpenFilter.TabIndex = 7;
			this.btnOpenFilter.Text = "Open ";
			this.btnOpenFilter.Click += new System.EventHandler(this.btnOpenFilter_Click);
			// 
			// tvObjects
			// 
			this.tvObjects.Location = new System.Drawing.Point(2, 31);
			this.tvObjects.Name = "tvObjects";
			this.tvObjects.Size = new System.Drawing.Size(290, 485);
			this.tvObjects.TabIndex = 9;
			this.tvObjects.TreeviewCheckChanged += new SelsaRen.Script.UI.Controls.Script.axTreeView.OnTreeviewCheckChanged(this.tvObjects_TreeviewCheckChanged);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.AllowCustomizeChildren = false;
			this.layoutControlGroup1.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
			this.layoutControlGroup1.AppearanceGroup.Options.UseBorderColor = true;
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlGroup2,
            this.layoutControlGroup3});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(294, 547);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.tvObjects;
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 29);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(294, 489);
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.AllowCustomizeChildren = false;
			this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.layoutControlGroup2.GroupBordersVisible = false;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 518);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup2.Size = new System.Drawing.Size(294, 29);
			this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup2.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.btnOpenFilter;
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(97, 29);
			this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.btnSaveFilter;
			this.layoutControlItem5.Location = new System.Drawing.Point(97, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(98, 29);
			this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 0, 0, 0);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.btnClearFilter;
			this.layoutControlItem6.Location = new System.Drawing.Point(195, 0);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 3, 2, 2);
			this.layoutControlItem6.Size = new System.Drawing.Size(99, 29);
			this.layoutControlItem6.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 0, 0, 0);
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.AllowBorderColorBlending = true;
			this.layoutControlGroup3.AllowCustomizeChildren = false;
			this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.layoutControlGroup3.GroupBordersVisible = false;
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup3.Size = new System.Drawing.Size(294, 29);
			this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup3.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.btnType;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(98, 29);
			this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 3, 0, 0);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.btnCategory;
			this.layoutControlItem2.Location = new System.Drawing.Point(98, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(97, 29);
			this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.btnFlat;
			this.layoutControlItem3.Location = new System.Drawing.Point(195, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(99, 29);
			this.layoutControlItem3.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 0, 0, 0);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// AxObjectFilter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.layoutControl1);
			this.MaximumSize = new System.Drawing.Size(332, 4000);
			this.Name = "AxObjectFilter";
			this.Size = new System.Drawing.Size(294, 547);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private SelsaRen.Script.UI.Controls.Script.axTreeView tvObjects;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraEditors.SimpleButton btnClearFilter;
		private DevExpress.XtraEditors.SimpleButton btnSaveFilter;
		private DevExpress.XtraEditors.SimpleButton btnOpenFilter;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraEditors.CheckButton btnFlat;
		private DevExpress.XtraEditors.CheckButton btnCategory;
		private DevExpress.XtraEditors.CheckButton btnType;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
	}
}
