namespace SelsaRen.Script.UI.Controls.Script
{
    partial class OutputTsql
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.frameOutputTSQL = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.pageOutputTSQL = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.outputTSQLGeneral1 = new SelsaRen.Script.UI.Controls.Script.OutputTSQLGeneral();
            this.pageDatabaseProperties = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.databaseProperties = new SelsaRen.Script.UI.Controls.AxPackDatabaseProperties();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.frameOutputTSQL)).BeginInit();
            this.frameOutputTSQL.SuspendLayout();
            this.pageOutputTSQL.SuspendLayout();
            this.pageDatabaseProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // frameOutputTSQL
            // 
            this.frameOutputTSQL.Controls.Add(this.pageOutputTSQL);
            this.frameOutputTSQL.Controls.Add(this.pageDatabaseProperties);
            this.frameOutputTSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameOutputTSQL.Location = new System.Drawing.Point(0, 0);
            this.frameOutputTSQL.Margin = new System.Windows.Forms.Padding(0);
            this.frameOutputTSQL.Name = "frameOutputTSQL";
            this.frameOutputTSQL.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.pageOutputTSQL,
            this.pageDatabaseProperties});
            this.frameOutputTSQL.SelectedPage = this.pageOutputTSQL;
            this.frameOutputTSQL.Size = new System.Drawing.Size(685, 429);
            this.frameOutputTSQL.TabIndex = 0;
            this.frameOutputTSQL.Text = "navigationFrame1";
            // 
            // pageOutputTSQL
            // 
            this.pageOutputTSQL.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.pageOutputTSQL.Controls.Add(this.outputTSQLGeneral1);
            this.pageOutputTSQL.Margin = new System.Windows.Forms.Padding(0);
            this.pageOutputTSQL.Name = "pageOutputTSQL";
            this.pageOutputTSQL.Size = new System.Drawing.Size(685, 429);
            // 
            // outputTSQLGeneral1
            // 
            this.outputTSQLGeneral1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputTSQLGeneral1.Location = new System.Drawing.Point(0, 0);
            this.outputTSQLGeneral1.Margin = new System.Windows.Forms.Padding(0);
            this.outputTSQLGeneral1.Name = "outputTSQLGeneral1";
            this.outputTSQLGeneral1.Size = new System.Drawing.Size(685, 429);
            this.outputTSQLGeneral1.TabIndex = 0;
            // 
            // pageDatabaseProperties
            // 
            this.pageDatabaseProperties.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.pageDatabaseProperties.Controls.Add(this.databaseProperties);
            this.pageDatabaseProperties.Margin = new System.Windows.Forms.Padding(0);
            this.pageDatabaseProperties.Name = "pageDatabaseProperties";
            this.pageDatabaseProperties.Size = new System.Drawing.Size(685, 429);
            // 
            // databaseProperties
            // 
            this.databaseProperties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.databaseProperties.Appearance.Options.UseBackColor = true;
            this.databaseProperties.Location = new System.Drawing.Point(10, 10);
            this.databaseProperties.Margin = new System.Windows.Forms.Padding(0);
            this.databaseProperties.Name = "databaseProperties";
            this.databaseProperties.Size = new System.Drawing.Size(428, 459);
            this.databaseProperties.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.Form = this;
            // 
            // OutputTsql
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.frameOutputTSQL);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OutputTsql";
            this.Size = new System.Drawing.Size(685, 429);
            ((System.ComponentModel.ISupportInitialize)(this.frameOutputTSQL)).EndInit();
            this.frameOutputTSQL.ResumeLayout(false);
            this.pageOutputTSQL.ResumeLayout(false);
            this.pageDatabaseProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Navigation.NavigationFrame frameOutputTSQL;
        private DevExpress.XtraBars.Navigation.NavigationPage pageOutputTSQL;
        private DevExpress.XtraBars.Navigation.NavigationPage pageDatabaseProperties;
        private OutputTSQLGeneral outputTSQLGeneral1;
        private AxPackDatabaseProperties databaseProperties;
        private DevExpress.XtraBars.BarManager barManager1;
    }
}
