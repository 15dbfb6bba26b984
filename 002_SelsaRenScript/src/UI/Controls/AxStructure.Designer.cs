namespace SelsaRen.Script.UI.Controls
{
    internal partial class AxStructure
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlObjectFilter = new DevExpress.XtraEditors.PanelControl();
            this.axObjectFilter = new SelsaRen.Script.UI.Controls.AxObjectFilter();
            this.splitterFilter = new System.Windows.Forms.Splitter();
            this.gexStructures = new DevExpress.XtraGrid.GridControl();
            this.gexStructuresView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMatched = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gexStructures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexStructuresView)).BeginInit();
            this.pnlObjectFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlObjectFilter
            // 
            this.pnlObjectFilter.Controls.Add(this.axObjectFilter);
            this.pnlObjectFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlObjectFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlObjectFilter.Name = "pnlObjectFilter";
            this.pnlObjectFilter.Size = new System.Drawing.Size(240, 552);
            this.pnlObjectFilter.TabIndex = 0;
            // 
            // axObjectFilter
            // 
            this.axObjectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axObjectFilter.Location = new System.Drawing.Point(0, 0);
            this.axObjectFilter.Name = "axObjectFilter";
            this.axObjectFilter.Size = new System.Drawing.Size(240, 552);
            this.axObjectFilter.TabIndex = 0;
            // 
            // splitterFilter
            // 
            this.splitterFilter.Location = new System.Drawing.Point(240, 0);
            this.splitterFilter.MinSize = 150;
            this.splitterFilter.Name = "splitterFilter";
            this.splitterFilter.Size = new System.Drawing.Size(4, 552);
            this.splitterFilter.TabStop = false;
            // 
            // gexStructures
            // 
            this.gexStructures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gexStructures.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gexStructures.Location = new System.Drawing.Point(244, 0);
            this.gexStructures.MainView = this.gexStructuresView;
            this.gexStructures.Name = "gexStructures";
            this.gexStructures.Size = new System.Drawing.Size(722, 552);
            this.gexStructures.TabIndex = 1;
            this.gexStructures.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gexStructuresView});
            // 
            // gexStructuresView
            // 
            this.gexStructuresView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colName,
            this.colOwner,
            this.colType,
            this.colDatabase,
            this.colMatched});
            this.gexStructuresView.GridControl = this.gexStructures;
            this.gexStructuresView.GroupFormat = "{1}";
            this.gexStructuresView.Name = "gexStructuresView";
            this.gexStructuresView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gexStructuresView.OptionsSelection.MultiSelect = true;
            this.gexStructuresView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gexStructuresView.OptionsView.ShowGroupPanel = false;
            this.gexStructuresView.OptionsView.ShowIndicator = false;
            // 
            // colChecked
            // 
            this.colChecked.FieldName = "Checked";
            this.colChecked.MaxWidth = 25;
            this.colChecked.Name = "colChecked";
            this.colChecked.OptionsColumn.ShowCaption = false;
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 25;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 60;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 300;
            // 
            // colOwner
            // 
            this.colOwner.Caption = "Schema";
            this.colOwner.FieldName = "Owner";
            this.colOwner.MinWidth = 60;
            this.colOwner.Name = "colOwner";
            this.colOwner.OptionsColumn.AllowEdit = false;
            this.colOwner.Visible = true;
            this.colOwner.VisibleIndex = 2;
            this.colOwner.Width = 120;
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "ObjectTypeName";
            this.colType.MinWidth = 60;
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 3;
            this.colType.Width = 140;
            // 
            // colDatabase
            // 
            this.colDatabase.Caption = "Database";
            this.colDatabase.FieldName = "Database";
            this.colDatabase.MinWidth = 60;
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.Visible = true;
            this.colDatabase.VisibleIndex = 4;
            this.colDatabase.Width = 140;
            // 
            // colMatched
            // 
            this.colMatched.FieldName = "Matched";
            this.colMatched.Name = "colMatched";
            this.colMatched.OptionsColumn.AllowEdit = false;
            // 
            // AxStructure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gexStructures);
            this.Controls.Add(this.splitterFilter);
            this.Controls.Add(this.pnlObjectFilter);
            this.Name = "AxStructure";
            this.Size = new System.Drawing.Size(966, 552);
            ((System.ComponentModel.ISupportInitialize)(this.gexStructures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexStructuresView)).EndInit();
            this.pnlObjectFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl pnlObjectFilter;
        private SelsaRen.Script.UI.Controls.AxObjectFilter axObjectFilter;
        private System.Windows.Forms.Splitter splitterFilter;
        private DevExpress.XtraGrid.GridControl gexStructures;
        private DevExpress.XtraGrid.Views.Grid.GridView gexStructuresView;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colOwner;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn colMatched;

        #endregion
    }
}
