using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// The schema mapping page of the wizard: every owner (schema) of the loaded databases with the
    /// name the script gives it instead; the list is kept in the options' MappingUsers table (Name,
    /// Owner).
    /// </summary>
    internal class AxOwnersOptions : XtraUserControl
    {
        #region Fields

        private ProjectOptions m_options;
        private ScriptProject m_project;
        private readonly DataTable m_owners = NewMappingTable();

        private LabelControl lblInfo;
        private DataGridView grdOwners;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colOwner;

        #endregion

        #region Constructor

        public AxOwnersOptions()
        {
            InitializeComponent();
            grdOwners.DataSource = m_owners;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the options whose mapping the page edits.
        /// </summary>
        public void LoadOption(ProjectOptions options)
        {
            m_options = options;
        }

        /// <summary>
        /// Sets the project whose loaded databases give the owners.
        /// </summary>
        public void SetProject(ScriptProject project)
        {
            m_project = project;
        }

        /// <summary>
        /// Lists the owners of the mapping and those of the loaded databases, each with its new name
        /// (its own name when the mapping has none).
        /// </summary>
        public void LoadOptions()
        {
            Dictionary<string, string> mapped = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (m_options != null && m_options.MappingUsers.Columns.Contains("Name") && m_options.MappingUsers.Columns.Contains("Owner"))
            {
                foreach (System.Data.DataRow row in m_options.MappingUsers.Rows)
                {
                    mapped[row["Name"].ToString()] = row["Owner"].ToString();
                }
            }

            SortedSet<string> owners = new SortedSet<string>(mapped.Keys, StringComparer.OrdinalIgnoreCase);
            if (m_project != null && m_project.Model != null)
            {
                foreach (DBInfo db in m_project.Model.Dbs.Values)
                {
                    AddOwners(owners, db.StructureRows.Values);
                    AddOwners(owners, db.DataRows.Values);
                }
            }

            m_owners.Rows.Clear();
            foreach (string owner in owners)
            {
                string newName;
                m_owners.Rows.Add(owner, mapped.TryGetValue(owner, out newName) ? newName : owner);
            }
        }

        /// <summary>
        /// Writes the list into the options' mapping; an empty new name keeps the owner's own name.
        /// </summary>
        public void SaveOptions()
        {
            if (m_options == null)
            {
                return;
            }

            grdOwners.EndEdit();
            DataTable mapping = NewMappingTable();
            foreach (System.Data.DataRow row in m_owners.Rows)
            {
                string name = row["Name"].ToString();
                string newName = row["Owner"].ToString().Trim();
                mapping.Rows.Add(name, newName.Length == 0 ? name : newName);
            }

            // A new table, as the options' copies share the old one.
            m_options.MappingUsers = mapping;
        }

        /// <summary>
        /// Lists the owners again once the page's databases are loaded, and puts the focus on the list.
        /// </summary>
        public void Activate()
        {
            LoadOptions();
            grdOwners.Focus();
        }

        /// <summary>
        /// Loads the current project's mapping, with the owners of its databases.
        /// </summary>
        public void LoadOptionsTemplate1()
        {
            LoadOption(ScriptProject.Instance.Options);
            SetProject(ScriptProject.Instance);
            LoadOptions();
        }

        /// <summary>
        /// Writes the list back into the current project's mapping.
        /// </summary>
        public void SaveOptionsTemplate1()
        {
            SaveOptions();
        }

        private static DataTable NewMappingTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Owner", typeof(string));
            return table;
        }

        /// <summary>
        /// Adds the owner of each row; a schema row adds its own name.
        /// </summary>
        private static void AddOwners(SortedSet<string> owners, System.Collections.ICollection rows)
        {
            foreach (BaseRow row in rows)
            {
                string owner = row.Reference is Sql2005Schema ? row.Name : row.Owner;
                if (!string.IsNullOrEmpty(owner))
                {
                    owners.Add(owner);
                }
            }
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.grdOwners = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdOwners)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(600, 20);
            this.lblInfo.Text = "Type the new name of an owner (schema) to map it in the script:";
            // 
            // grdOwners
            // 
            this.grdOwners.AllowUserToAddRows = false;
            this.grdOwners.AllowUserToDeleteRows = false;
            this.grdOwners.AutoGenerateColumns = false;
            this.grdOwners.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colOwner});
            this.grdOwners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOwners.Name = "grdOwners";
            this.grdOwners.RowHeadersVisible = false;
            this.grdOwners.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Owner";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colOwner
            // 
            this.colOwner.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOwner.DataPropertyName = "Owner";
            this.colOwner.HeaderText = "New name";
            this.colOwner.Name = "colOwner";
            // 
            // AxOwnersOptions
            // 
            this.Controls.Add(this.grdOwners);
            this.Controls.Add(this.lblInfo);
            this.Name = "AxOwnersOptions";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.grdOwners)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
