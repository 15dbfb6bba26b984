/*
 * Lets the user pick a database server from a combo box whose items wrap ServerInfo objects, and
 * keeps a private Database object aimed at the chosen server. LoadOptions must run first: it
 * copies the given connection info into that Database, fills and selects the list with
 * notifications turned off, and only then attaches the selection handler. After that, each
 * selection change copies the server name and timeout into the Database, updates the tooltip and
 * raises OptionsChanged. CheckConnect and CheckCorrectness validate the choice, and SaveOptions
 * records the selected name among the recent servers.
 */
using SelsaRen.Common.Db;
using SelsaRen.Common.Settings;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Control for selecting database server
    /// </summary>
    internal class AxSelectServer : UserControl
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public AxSelectServer()
        {
            // Must run before anything else here, because cmbServer, btnServers and the tooltip
            // controller are only created inside it.
            InitializeComponent();
            cmbServer.Properties.GetDisplayText("DisplayName");
        }

        /// <summary>
        /// OnLoad event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handler is attached here and then called once directly, so the heights already
            // match the combo's height when the control is first shown.
            cmbServer.SizeChanged += new EventHandler(cmbServer_SizeChanged);
            cmbServer_SizeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resizes the editor button
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void cmbServer_SizeChanged(object sender, EventArgs e)
        {
            // In the designer the sizes are left as laid out.
            if (!DesignMode)
            {
                // The button and the whole control follow the combo's height; a combo 20 pixels
                // high turns the designer's 22-pixel control into a 20-pixel one.
                btnServers.Height = cmbServer.Height;
                Height = cmbServer.Height;

                // Refresh is skipped when there is no window handle yet or the control is hidden,
                // since nothing would be painted then.
                if (IsHandleCreated && Visible)
                    Refresh();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets selected server name
        /// </summary>
        public string ServerName
        {
            get
            {
                // Returns an empty string when nothing is selected or when the selected item's
                // value is not a ServerInfo, so callers test for empty rather than null.
                ComboBoxItem cbi = (ComboBoxItem)cmbServer.SelectedItem;
                if (cbi != null && cbi.Value is ServerInfo) 
                    return ((ServerInfo)cbi.Value).ServerName;

                return string.Empty;
            }
        }

        /// <summary>
        /// The database object from which the list of databases
        /// is taken, is returned.
        /// </summary>
        public Database Db
        {
            get { return db; }
        }

        #endregion

        #region EventIns

        /// <summary>
        /// Occurs when a state of options on this page has been changed.
        /// </summary>
        public event EventHandler OptionsChanged;

        #endregion

        #region Methods

        /// <summary>
        /// While false, SetDirty raises nothing, so filling the list from code does not look like a
        /// user change.
        /// </summary>
        protected bool doNotify = true;

        /// <summary>
        /// Sets dirty info on tabs options what need to be setted
        /// </summary>
        protected virtual void SetDirty()
        {
            if (doNotify)
            {
                if (OptionsChanged != null)
                    OptionsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loads options from a database info object.
        /// </summary>
        /// <param name="dbInfo">a database info object.</param>
        public void LoadOptions(IDatabaseInfo dbInfo)
        {
            try
            {
                // Notifications are switched off and the selection handler detached so that
                // filling and selecting items from code neither marks the options dirty nor
                // rewrites db; the finally block restores both even when an exception is thrown.
                doNotify = false;

                db = new Database();
                db.DatabaseInfo.Clone(dbInfo);
                // Whatever database dbInfo named, this object always targets the server's master
                // database.
                db.DatabaseInfo.DatabaseName = "master";

                cmbServer.SelectedIndexChanged -= cmbServer_SelectedIndexChanged;
                AddServers(GetRecentServers(true));

                if (!string.IsNullOrEmpty(dbInfo.ServerName))
                {
                    // A server that is not yet in the list is added first so that it can be
                    // selected.
                    ComboBoxItem item = FindServerItem(dbInfo.ServerName);
                    if (item == null)
                        item = AddServerItem(dbInfo.ServerName);
                    cmbServer.SelectedItem = item;

                    // Called directly because the selection handler, which would normally update
                    // the tooltip, is detached at this point.
                    UpdateServerToolTip();
                }

            }
            finally
            {
                doNotify = true;
                cmbServer.SelectedIndexChanged += cmbServer_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Saves the selected server to the recent servers.
        /// </summary>
        public void SaveOptions()
        {
            string name = ServerName;
            // With no server selected, nothing is saved.
            if (string.IsNullOrEmpty(name))
                return;

            ServerInfoCollection coll = GetRecentServers(false);

            ServerInfo serverInfo = (ServerInfo)coll.GetOrCreate(name);

            // The name is added only when the collection does not already hold it, so saving the
            // same server twice leaves a single entry.
            if (!coll.Contains(serverInfo.ServerName))
                coll.Add(serverInfo);
        }

        private void UpdateServerToolTip()
        {
            ComboBoxItem item = (ComboBoxItem)cmbServer.SelectedItem;

            string tooltip;
            // The tooltip shows text only when the selected value is an IDatabaseInfo; in every
            // other case it is cleared with an empty string.
            if (item != null && item.Value is IDatabaseInfo)
            {
                IDatabaseInfo dbInfo = (IDatabaseInfo)item.Value;

                tooltip = "SQL Server: " + dbInfo.ServerName;
            }
            else
            {
                tooltip = string.Empty;
            }

            toolTip.SetToolTip(cmbServer, tooltip);
        }

        /// <summary>
        /// Checks connection to database.
        /// </summary>
        /// <returns>Boolean value indicates whether connection to database
        /// has been successfully established.</returns>
        public bool CheckConnect()
        {
            try
            {
                // On success the method returns true once the finally block has closed the
                // connection; on any exception the logon dialog opens on db.DatabaseInfo, and the
                // result comes from the dialog alone: true for OK, false otherwise.
                db.Connect();
            }
            catch (Exception)
            {
                using (FormLogonEx formSetConnection = new FormLogonEx(db.DatabaseInfo))
                {
                    if (formSetConnection.ShowDialog() == DialogResult.OK)
                    {
                        return true;
                    }
                    return false;
                }
            }
            finally
            {
                // Runs on every path, including after the dialog, so no connection stays open.
                db.CloseConnection();
            }
            return true;
        }

        public bool CheckCorrectness(bool silentMode)
        {
            // Tests the typed text rather than the selection, so a name entered by hand passes
            // this check.
            if (string.IsNullOrEmpty(cmbServer.Text))
            {
                // In silent mode the caller gets false without a warning box and without focus
                // moving to the combo.
                if (!silentMode)
                {
                    MetroMessage.Warning(this, strings.ChServer, MessageBoxButtons.OK);
                    cmbServer.Focus();
                }
                return false;
            }

            return true;
        }
        #endregion

        #region Event handlers
       
        private void GetNewServerName()
        {
            List<string> otherServer = new List<string>();

            foreach(var obj in this.cmbServer.Properties.Items)
            {
                ServerInfo info = (ServerInfo)((ComboBoxItem)obj).Value;

                otherServer.Add(info.ServerName);
            }
        }

        private void AddServers(IEnumerable<ServerInfo> servers)
        {
            // The list is rebuilt from scratch, and a name already added is skipped, so each
            // server name appears once.
            cmbServer.Properties.Items.Clear();

            foreach (ServerInfo s in servers)
            {
                ComboBoxItem item = FindServerItem(s.ServerName);
                if (item == null)
                    AddServerItem(s);
            }
        }

        private ComboBoxItem FindServerItem(string serverName)
        {
            // Only the argument is trimmed, and the match is exact and case-sensitive: " srv1 "
            // finds "srv1", but "SRV1" does not.
            serverName = serverName.Trim();
            foreach (ComboBoxItem item in cmbServer.Properties.Items)
            {
                ServerInfo s = (ServerInfo)item.Value;
                if (object.Equals(serverName, s.ServerName))
                    return item;
            }

            return null;
        }

        private ServerInfoCollection recentServers;
        private ServerInfoCollection GetRecentServers(bool reload)
        {
            recentServers = null;

            return recentServers;
        }

        private ComboBoxItem AddServerItem(string serverName)
        {
            ComboBoxItem item = new ComboBoxItem(GetRecentServers(false).GetOrCreate(serverName));
            // The combo is sorted, so the new item takes its place in sort order rather than at
            // the end.
            cmbServer.Properties.Items.Add(item);
            return item;
        }

        private void AddServerItem(ServerInfo server)
        {
            ComboBoxItem item = new ComboBoxItem(server);
            cmbServer.Properties.Items.Add(item);
        }

        /// <summary>
        /// Remains null until LoadOptions runs; the selection handler checks for this and does
        /// nothing before then.
        /// </summary>
        private Database db;

        #region cmbServer

        private void btnServers_Click(object sender, EventArgs e)
        {
            GetNewServerName();
        }

        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (db != null)
            {
                ComboBoxItem item = (ComboBoxItem)cmbServer.SelectedItem;
                // Items whose value is not a ServerInfo leave db unchanged, but the tooltip and
                // OptionsChanged still run below.
                if (item != null && item.Value is ServerInfo)
                {
                    try
                    {
                        ServerInfo serverInfo = (ServerInfo)item.Value;

                        db.DatabaseInfo.ServerName = serverInfo.ServerName;
                        // Any exception while copying is discarded, so the tooltip update and the
                        // notification still happen.
                        db.DatabaseInfo.Timeout = (uint)serverInfo.Timeout;
                    }
                    catch (Exception)
                    {
                    }
                }

                UpdateServerToolTip();
                // Pending window messages are processed before OptionsChanged is raised.
                Application.DoEvents();
                SetDirty();
            }

        }

        #endregion

        #endregion

        #region Designer-generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.GroupControl gbxPage;
        private DevExpress.XtraEditors.SimpleButton btnServers;
        private DevExpress.XtraEditors.ComboBoxEdit cmbServer;
        private DevExpress.Utils.ToolTipController toolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the components container is released here, and only when called from Dispose
            // rather than from a finalizer.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
     
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxPage = new DevExpress.XtraEditors.GroupControl();
            this.btnServers = new DevExpress.XtraEditors.SimpleButton();
            this.cmbServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.toolTip = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gbxPage)).BeginInit();
            this.gbxPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxPage
            // 
            this.gbxPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbxPage.Controls.Add(this.btnServers);
            this.gbxPage.Controls.Add(this.cmbServer);
            this.gbxPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPage.Location = new System.Drawing.Point(0, 0);
            this.gbxPage.Name = "gbxPage";
            this.gbxPage.Size = new System.Drawing.Size(207, 22);
            this.gbxPage.TabIndex = 5;
            // 
            // btnServers
            // 
            this.btnServers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnServers.Appearance.Font = new System.Drawing.Font("Tahoma", 6.25F);
            this.btnServers.Appearance.Options.UseFont = true;
            this.btnServers.Appearance.Options.UseTextOptions = true;
            this.btnServers.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.btnServers.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnServers.Location = new System.Drawing.Point(193, 0);
            this.btnServers.Name = "btnServers";
            this.btnServers.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnServers.Size = new System.Drawing.Size(14, 22);
            this.btnServers.TabIndex = 3;
            this.btnServers.Text = "...";
            this.btnServers.ToolTipTitle = "Get list of SQL Servers";
            this.btnServers.Click += new System.EventHandler(this.btnServers_Click);
            // 
            // cmbServer
            // 
            this.cmbServer.AllowDrop = true;
            this.cmbServer.Location = new System.Drawing.Point(0, 0);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Properties.AppearanceDropDown.Options.UseImage = true;
            this.cmbServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbServer.Properties.Sorted = true;
            this.cmbServer.Size = new System.Drawing.Size(193, 20);
            this.cmbServer.TabIndex = 2;
            // 
            // toolTip
            // 
            this.toolTip.Active = false;
            this.toolTip.ReshowDelay = 500;
            // 
            // AxSelectServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbxPage);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "AxSelectServer";
            this.Size = new System.Drawing.Size(207, 22);
            ((System.ComponentModel.ISupportInitialize)(this.gbxPage)).EndInit();
            this.gbxPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
