using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using ObjInfo = SelsaRen.Script.CoreProject.ScriptProject.ObjInfo;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// The objects of one type in the wizard's object filter: name patterns (regular expressions, one a
    /// line) mark the objects they match, and the user checks or unchecks each object.
    /// </summary>
    internal class AxObjectsByPatterns : XtraUserControl
    {
        #region Fields

        private readonly Dictionary<string, bool> m_dict = new Dictionary<string, bool>();
        private ArrayList m_objects = new ArrayList();
        private SqlObjClass m_objectType;
        private bool m_loaded;
        private bool m_checkRefreshed;
        private bool m_isSql2005 = true;

        private LabelControl lblPatterns;
        private TextBox txtPatterns;
        private SimpleButton btnApply;
        private DataGridView grdObjects;
        private DataGridViewCheckBoxColumn colChecked;
        private DataGridViewCheckBoxColumn colMatched;
        private DataGridViewTextBoxColumn colDatabase;
        private DataGridViewTextBoxColumn colOwner;
        private DataGridViewTextBoxColumn colName;

        #endregion

        #region Constructor

        public AxObjectsByPatterns()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the user changes the patterns or the check of an object.
        /// </summary>
        public event EventHandler CheckedObjectsChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The checks the user set, by database and object, kept so ApplyDict can put them back on a
        /// reloaded list.
        /// </summary>
        public Dictionary<string, bool> Dict
        {
            get { return m_dict; }
        }

        /// <summary>
        /// True once LoadGrid has shown a list.
        /// </summary>
        public bool Loaded
        {
            get { return m_loaded; }
            set { m_loaded = value; }
        }

        /// <summary>
        /// True once the patterns were applied to the list shown.
        /// </summary>
        public bool CheckRefreshed
        {
            get { return m_checkRefreshed; }
            set { m_checkRefreshed = value; }
        }

        /// <summary>
        /// SQL Server 2005 or later: owners are shown as schemas.
        /// </summary>
        public bool IsSql2005
        {
            get { return m_isSql2005; }
            set
            {
                m_isSql2005 = value;
                colOwner.HeaderText = value ? "Schema" : "Owner";
            }
        }

        /// <summary>
        /// The object type of the list.
        /// </summary>
        public SqlObjClass ObjectType
        {
            get { return m_objectType; }
            set { m_objectType = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the object's name, or owner.name, matches one of the patterns (one regular
        /// expression a line); no pattern at all matches every object, a line that is no valid
        /// expression matches none.
        /// </summary>
        internal static bool IsMatch(string patterns, string owner, string name)
        {
            bool any = false;
            foreach (string line in (patterns ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }

                any = true;
                try
                {
                    RegExFinder finder = new RegExFinder(line.Trim(), false);
                    if (finder.HasMatches(name) || finder.HasMatches(owner + "." + name))
                    {
                        return true;
                    }
                }
                catch (ArgumentException)
                {
                }
            }

            return !any;
        }

        /// <summary>
        /// Shows the objects of a type (the list is edited in place); the patterns start empty.
        /// </summary>
        public void LoadGrid(ArrayList objects, SqlObjClass type)
        {
            m_objects = objects ?? new ArrayList();
            m_objectType = type;
            txtPatterns.Text = string.Empty;
            grdObjects.DataSource = null;
            grdObjects.DataSource = m_objects;
            m_checkRefreshed = false;
            m_loaded = true;
        }

        public void LoadPatterns(string patterns)
        {
            txtPatterns.Text = patterns ?? string.Empty;
        }

        public string SavePatterns()
        {
            return txtPatterns.Text;
        }

        /// <summary>
        /// Marks each object as matched or not by the patterns; an object that becomes matched is
        /// checked, one that stops matching is unchecked, the others keep the user's check.
        /// </summary>
        public void RefreshChecks()
        {
            foreach (ObjInfo obj in m_objects)
            {
                bool matched = IsMatch(txtPatterns.Text, obj.Owner, obj.Name);
                if (matched != obj.Matched)
                {
                    obj.Matched = matched;
                    obj.Checked = matched;
                }
            }

            m_checkRefreshed = true;
            grdObjects.Refresh();
        }

        /// <summary>
        /// Puts the checks the user set back on the objects shown.
        /// </summary>
        public void ApplyDict()
        {
            bool isChecked;
            foreach (ObjInfo obj in m_objects)
            {
                if (m_dict.TryGetValue(Key(obj), out isChecked))
                {
                    obj.Checked = isChecked;
                }
            }

            grdObjects.Refresh();
        }

        private static string Key(ObjInfo obj)
        {
            return obj.DbName + "." + obj.Identifier;
        }

        private void OnCheckedObjectsChanged()
        {
            CheckedObjectsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            RefreshChecks();
            OnCheckedObjectsChanged();
        }

        private void grdObjects_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (grdObjects.IsCurrentCellDirty)
            {
                grdObjects.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void grdObjects_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != colChecked.Index)
            {
                return;
            }

            ObjInfo obj = (ObjInfo)m_objects[e.RowIndex];
            m_dict[Key(obj)] = obj.Checked;
            OnCheckedObjectsChanged();
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.lblPatterns = new DevExpress.XtraEditors.LabelControl();
            this.txtPatterns = new System.Windows.Forms.TextBox();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.grdObjects = new System.Windows.Forms.DataGridView();
            this.colChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colMatched = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDatabase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPatterns
            // 
            this.lblPatterns.Location = new System.Drawing.Point(0, 0);
            this.lblPatterns.Name = "lblPatterns";
            this.lblPatterns.Size = new System.Drawing.Size(560, 16);
            this.lblPatterns.Text = "Name patterns (regular expressions, one a line; none matches all objects):";
            // 
            // txtPatterns
            // 
            this.txtPatterns.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPatterns.Location = new System.Drawing.Point(0, 18);
            this.txtPatterns.Multiline = true;
            this.txtPatterns.Name = "txtPatterns";
            this.txtPatterns.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPatterns.Size = new System.Drawing.Size(580, 60);
            this.txtPatterns.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Location = new System.Drawing.Point(586, 18);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(78, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // grdObjects
            // 
            this.grdObjects.AllowUserToAddRows = false;
            this.grdObjects.AllowUserToDeleteRows = false;
            this.grdObjects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdObjects.AutoGenerateColumns = false;
            this.grdObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChecked,
            this.colMatched,
            this.colDatabase,
            this.colOwner,
            this.colName});
            this.grdObjects.Location = new System.Drawing.Point(0, 84);
            this.grdObjects.Name = "grdObjects";
            this.grdObjects.RowHeadersVisible = false;
            this.grdObjects.Size = new System.Drawing.Size(664, 284);
            this.grdObjects.TabIndex = 2;
            this.grdObjects.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdObjects_CurrentCellDirtyStateChanged);
            this.grdObjects.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdObjects_CellValueChanged);
            // 
            // colChecked
            // 
            this.colChecked.DataPropertyName = "Checked";
            this.colChecked.HeaderText = "";
            this.colChecked.Name = "colChecked";
            this.colChecked.Width = 25;
            // 
            // colMatched
            // 
            this.colMatched.DataPropertyName = "Matched";
            this.colMatched.HeaderText = "Matched";
            this.colMatched.Name = "colMatched";
            this.colMatched.ReadOnly = true;
            this.colMatched.Width = 60;
            // 
            // colDatabase
            // 
            this.colDatabase.DataPropertyName = "DbName";
            this.colDatabase.HeaderText = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.ReadOnly = true;
            this.colDatabase.Width = 140;
            // 
            // colOwner
            // 
            this.colOwner.DataPropertyName = "OwnerForDisplay";
            this.colOwner.HeaderText = "Schema";
            this.colOwner.Name = "colOwner";
            this.colOwner.ReadOnly = true;
            this.colOwner.Width = 120;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // AxObjectsByPatterns
            // 
            this.Controls.Add(this.grdObjects);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.txtPatterns);
            this.Controls.Add(this.lblPatterns);
            this.Name = "AxObjectsByPatterns";
            this.Size = new System.Drawing.Size(664, 368);
            ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
