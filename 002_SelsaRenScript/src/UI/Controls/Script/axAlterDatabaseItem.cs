/*
 * Shows one row for renaming databases in a generated alter script: an Alter checkbox, the current
 * name and a box for the new name. When built with a database name, it binds its fields and
 * registers itself in AxAlterDatabaseName's shared mapper. On load it fills its own
 * AlterDbNameMapper with every checked database mapped to an empty string. When more than one
 * database is checked, the read-only name box is swapped for a drop-down, and each typed name is
 * stored under the database selected there; GetAlteredDbsInPairs later joins the renamed ones into
 * a string. Ticking Alter only takes effect when the project creates or uses a database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace SelsaRen.Script.UI.Controls.Script
{
    /// <summary>
    /// Control for alter script options
    /// </summary>
    public class axAlterDatabaseItem : DevExpress.XtraEditors.XtraUserControl, System.ComponentModel.INotifyPropertyChanged

    {
        #region Members

        /// <summary>
        /// Database name given to the string constructor; null for the parameterless one, which
        /// makes Bind do nothing.
        /// </summary>
        private string value;
        /// <summary>
        /// Last control built through the parameterless constructor; Instance returns it.
        /// </summary>
        private static axAlterDatabaseItem s_instance; 
        private bool alter;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created with the control but only placed in the layout by ReplaceAlterDbsNamesControl
        /// when more than one database is checked.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit dbNamesMapping = new DevExpress.XtraEditors.ComboBoxEdit();
        /// <summary>
        /// Maps each checked database name to its new name; an empty string means the database is
        /// not renamed.
        /// </summary>
        public Dictionary<string, string> AlterDbNameMapper = new Dictionary<string, string>();
        private string alterName = string.Empty;
        private string previous = string.Empty;
        #endregion
        #region Constructor

        /// <summary>
        /// Registers itself as the shared Instance; with no value set, no binding is made.
        /// </summary>
        public axAlterDatabaseItem()
        {
            InitializeComponent();
            s_instance = this;
        }
        
        /// <summary>
        /// Zero until OnLoad counts the checked databases, so code that runs earlier, such as
        /// SetState from the string constructor, treats the control as single-database.
        /// </summary>
        public int DatabasesCount { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DatabasesCount = ScriptProject.Instance.Model.CheckedDbs.Values.Count;
            // Order matters: the mapper must be filled first, because the drop-down takes its
            // items from the mapper's keys.
            InitAlterDbNameMapper();
            InitDbNameControl();
        }

        private void InitAlterDbNameMapper()
        {
            // Clearing first lets a repeated load start fresh; Add would throw on a name that is
            // already present.
            AlterDbNameMapper.Clear();
            foreach (string value in ScriptProject.Instance.Model.CheckedDbs.Values)
            {
                AlterDbNameMapper.Add(value, string.Empty);
            }
        }

        private void InitDbNameControl()
        {
            // With one database the name box just shows it; Values[0] needs at least one checked
            // database.
            if (DatabasesCount > 1)
            {
                ReplaceAlterDbsNamesControl();
                InitDbsNamesControl();
            }
            else
                ((Control)txtOldName).Text = ScriptProject.Instance.Model.CheckedDbs.Values[0];
        }

        private Control DatabaseNameControl()
        {
            return (DatabasesCount > 1) ? dbNamesMapping : (Control)txtOldName;
        }

        private string DatabaseName()
        {
            return (DatabasesCount > 1) ? dbNamesMapping.Text : txtOldName.Text;
        }

        public bool isDbNameChanged(string dbName)
        {
            // Also false for unknown names, so callers can test any name without checking the key
            // first.
            return (AlterDbNameMapper.ContainsKey(dbName) && (AlterDbNameMapper[dbName] != string.Empty));
        }

        public string GetAlterDbName(string dbName)
        {
            // Uses the dictionary indexer, so an unknown name throws KeyNotFoundException; guard
            // the call with isDbNameChanged.
            return AlterDbNameMapper[dbName];
        }

        public string GetAlteredDbsInPairs()
        {
            // Joins renamed databases as old,new pairs separated by semicolons, and puts a
            // semicolon only before the second and later pairs. Example: A renamed to X, B
            // unchanged and C renamed to Z give "A,X;C,Z"; with no renames the result is empty.
            string result = string.Empty;
            foreach (var dbName in AlterDbNameMapper.Keys)
                if (isDbNameChanged(dbName))
                    result += string.Format("{0}{1},{2}", (result != string.Empty) ? ";" : string.Empty, dbName, GetAlterDbName(dbName));
            return result;
        }

        private bool UpdateAlterDbNameItem(string dbName, string newDbName)
        {
            // Stores nothing and returns false when dbName is not a key, for example when
            // DatabaseName() returns an empty string.
            if (AlterDbNameMapper.ContainsKey(dbName))
            {
                AlterDbNameMapper[dbName] = newDbName;
                return true;
            }
            return false;
        }

        private void ReplaceAlterDbsNamesControl()
        {
            // Puts the drop-down exactly where the name box was, with the same size and enabled
            // state, then swaps the two in the parent. Text editing is disabled so only listed
            // names can be chosen.
            dbNamesMapping.Size = new Size(txtOldName.Size.Width, txtOldName.Size.Height);
            dbNamesMapping.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            dbNamesMapping.Location = new Point(txtOldName.Location.X, txtOldName.Location.Y);
            dbNamesMapping.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            dbNamesMapping.Properties.AutoHeight = false;
            dbNamesMapping.Enabled = txtOldName.Enabled;
            dbNamesMapping.SelectedValueChanged += new EventHandler(dbNamesMapping_SelectionValueChanged);
            dbNamesMapping.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(dbNamesMapping_DrawItem);
            Control parent = txtOldName.Parent;
            parent.Controls.Remove(txtOldName);
            parent.Controls.Add(dbNamesMapping);
        }

        
        public bool Checked
        {
            get { return cbAlter.Checked; }
        }
        private void InitDbsNamesControl()
        {
            // Must run after ReplaceAlterDbsNamesControl: setting SelectedIndex to 0 raises
            // SelectedValueChanged, which that step wired to load the selected database's stored
            // name into the alter box.
            dbNamesMapping.Properties.Items.AddRange(this.AlterDbNameMapper.Keys);
            dbNamesMapping.SelectedIndex = 0;
        }
        public static axAlterDatabaseItem Instance
        {
            // If no control has been built yet, builds one; its constructor stores it, so later
            // calls return that same control.
            get
            {
                if (s_instance == null)
                {
                    return new axAlterDatabaseItem();
                }

                return s_instance;
            }
        }

        public axAlterDatabaseItem(string value)
        {
            // Sets up the row for one database; SetState runs here before OnLoad, so it toggles
            // the plain name box.
            InitializeComponent();
            this.value = value;
            this.Bind();
            SetState(cbAlter);
        }
        public void Bind()
        {
            if (this.value != null)
            {
                this.PropertyChanged += new PropertyChangedEventHandler(axAlterDatabaseItem_PropertyChanged);
                //Bind new names
                var db = CoreProject.ScriptCore.Instance.Dbs[value];
                OldName = txtOldName.Text = value;
                // Overwrites this name's entry in AxAlterDatabaseName's static mapper, so lookups
                // there reach this displayed row. The alter text box is bound to PreviousName and
                // the checkbox to Alter.
                AxAlterDatabaseName.AlterDbNameMapper[value] = this;
                BindingUtils.AddBinding<DevExpress.XtraEditors.TextEdit, axAlterDatabaseItem>(this.txtAlterName, (c => c.Text), this, (p => p.PreviousName));
                BindingUtils.AddBinding<DevExpress.XtraEditors.CheckEdit, axAlterDatabaseItem>(this.cbAlter, (c => c.Checked), this, (p => p.Alter));
            }
        }

        void axAlterDatabaseItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any raised property, and here only PreviousName raises one, copies the alter box
            // text into AlterName.
            AlterName = txtAlterName.Text;    
        }
        #endregion

        #region Properties

        public string OldName { get; set; }

        /// <summary>
        /// Gets or sets value on alter_text textbox
        /// </summary>
        public string PreviousName
        {
            get
            {
                return this.previous;
            }

            set
            {
                this.previous = value;
                this.RaisePropertyChanged("PreviousName");
            }
        }
        /// <summary>
        /// Gets or sets value on alter_text textbox
        /// </summary>
        public string AlterName
        {
            get
            {
                return this.alterName;
            }

            set
            {
                this.alterName = value;

            }
        }
        /// <summary>
        /// Gets or sets value if alter value for current database is needed
        /// </summary>
        public bool Alter
        {
            get
            {
                return this.alter;
            }

            set
            {
                this.alter = value;
            }
        }

        #endregion

        #region Events

        #region uiCheckBox1_CheckedChanged

        private void uiCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Without the create-database or use-database option the tick is undone; the handler
            // is detached meanwhile so that unchecking does not run it again and repeat the
            // message.
            if (CreateDatabaseEnabled())
            {
                SetState(sender);
                Alter = (sender as CheckEdit).Checked;
                AlterName = txtAlterName.Text;
            }
            else
            {
                (sender as CheckEdit).CheckedChanged -= uiCheckBox1_CheckedChanged;
                (sender as CheckEdit).Checked = false;
                (sender as CheckEdit).CheckedChanged += uiCheckBox1_CheckedChanged;
            }
        }

        private bool CreateDatabaseEnabled()
        {
            // Shows an info message and returns false when neither option is set.
            if (ScriptProject.Instance.Options.IsScriptCreateDb || ScriptProject.Instance.Options.IsUseDb)
                return true;
            MetroMessage.Info(this, GuiStrings.CheckCreateDatabaseOption);
            return false;
        }

        #endregion

        #region SetState

        /// <summary>
        /// Setting elements state after uiCheckBox1_CheckedChanged event 
        /// </summary>
        /// <param name="sender">Sender object</param>
        private void SetState(object sender)
        {
            // The name control, the label and the alter box all follow the checkbox; sender must
            // be a CheckEdit.
            Control ctrl = DatabaseNameControl();
            txtAlterName.Enabled = ctrl.Enabled =
            lblChangeTo.Enabled = (sender as CheckEdit).Checked;
        }

        #endregion
        
        #region txtAlterName_TextChanged

        private void txtAlterName_TextChanged(object sender, EventArgs e)
        {
            // Stores the typed name both as AlterName and under the database currently shown,
            // which is the drop-down's selection when several databases are checked.
            AlterName = txtAlterName.Text;
            UpdateAlterDbNameItem(DatabaseName(), txtAlterName.Text);
        }

        #endregion

        #region dbNamesMapping_SelectionValueChanged

        private void dbNamesMapping_SelectionValueChanged(object sender, EventArgs e)
        {
            string selectedDb = (sender as ComboBoxEdit).Text;
            ShowAlterDbNameFor(selectedDb);
        }

        #endregion

        #region dbNamesMapping_DrawItem

        private void dbNamesMapping_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            string dbName = e.Item.ToString();
            // Renamed databases are drawn in bold; the others are left to default drawing because
            // Handled stays false.
            if (isDbNameChanged(dbName))
            {
                var boldFont = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size, FontStyle.Bold);
                
                e.Graphics.DrawString(e.Item.ToString(), boldFont, new SolidBrush(e.Appearance.ForeColor), e.Bounds);
                e.Handled = true;
            }
        }

        #endregion

        void ShowAlterDbNameFor(string dbName)
        {
            // Writes the stored new name for dbName into the alter box; unknown names leave the
            // box unchanged.
            if (AlterDbNameMapper.ContainsKey(dbName))
            {
                txtAlterName.TextChanged -= this.txtAlterName_TextChanged;
                txtAlterName.Text = AlterDbNameMapper[dbName];
                txtAlterName.TextChanged += this.txtAlterName_TextChanged;
            }
        }
        #endregion

        #region Implement INotifyPropertyChanged Interface
        /// <summary>
        /// Implement INotifyPropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise PropertyChanged event
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Checks for subscribers, because raising an event that has none would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it hooks txtAlterName_TextChanged to the alter box's EditValueChanged
        /// event and uiCheckBox1_CheckedChanged to cbAlter's CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtAlterName = new DevExpress.XtraEditors.TextEdit();
            this.lblChangeTo = new DevExpress.XtraEditors.LabelControl();
            this.txtOldName = new DevExpress.XtraEditors.TextEdit();
            this.cbAlter = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlterName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.txtAlterName);
            this.layoutControl1.Controls.Add(this.lblChangeTo);
            this.layoutControl1.Controls.Add(this.txtOldName);
            this.layoutControl1.Controls.Add(this.cbAlter);
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(537, 29);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtAlterName
            // 
            this.txtAlterName.Enabled = false;
            this.txtAlterName.Location = new System.Drawing.Point(332, 3);
            this.txtAlterName.MinimumSize = new System.Drawing.Size(201, 23);
            this.txtAlterName.Name = "txtAlterName";
            this.txtAlterName.Properties.AutoHeight = false;
            this.txtAlterName.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.txtAlterName.Size = new System.Drawing.Size(203, 24);
            this.txtAlterName.StyleController = this.layoutControl1;
            this.txtAlterName.TabIndex = 8;
            this.txtAlterName.EditValueChanged += new System.EventHandler(this.txtAlterName_TextChanged);
            // 
            // lblChangeTo
            // 
            this.lblChangeTo.Location = new System.Drawing.Point(280, 6);
            this.lblChangeTo.MinimumSize = new System.Drawing.Size(48, 13);
            this.lblChangeTo.Name = "lblChangeTo";
            this.lblChangeTo.Size = new System.Drawing.Size(48, 13);
            this.lblChangeTo.StyleController = this.layoutControl1;
            this.lblChangeTo.TabIndex = 7;
            this.lblChangeTo.Text = "change to";
            // 
            // txtOldName
            // 
            this.txtOldName.Enabled = false;
            this.txtOldName.Location = new System.Drawing.Point(75, 3);
            this.txtOldName.MinimumSize = new System.Drawing.Size(201, 22);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Properties.AutoHeight = false;
            this.txtOldName.Properties.ReadOnly = true;
            this.txtOldName.Properties.UseReadOnlyAppearance = false;
            this.txtOldName.Size = new System.Drawing.Size(201, 24);
            this.txtOldName.StyleController = this.layoutControl1;
            this.txtOldName.TabIndex = 6;
            // 
            // cbAlter
            // 
            this.cbAlter.Location = new System.Drawing.Point(20, 2);
            this.cbAlter.MinimumSize = new System.Drawing.Size(51, 23);
            this.cbAlter.Name = "cbAlter";
            this.cbAlter.Properties.AutoHeight = false;
            this.cbAlter.Properties.Caption = "Alter";
            this.cbAlter.Size = new System.Drawing.Size(51, 25);
            this.cbAlter.StyleController = this.layoutControl1;
            this.cbAlter.TabIndex = 5;
            this.cbAlter.CheckedChanged += new System.EventHandler(this.uiCheckBox1_CheckedChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(537, 29);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.cbAlter;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(73, 29);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(73, 29);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(73, 29);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.txtOldName;
            this.layoutControlItem2.Location = new System.Drawing.Point(73, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(205, 29);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(205, 29);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 3, 2);
            this.layoutControlItem2.Size = new System.Drawing.Size(205, 29);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lblChangeTo;
            this.layoutControlItem3.Location = new System.Drawing.Point(278, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
            this.layoutControlItem3.Size = new System.Drawing.Size(52, 29);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.txtAlterName;
            this.layoutControlItem4.Location = new System.Drawing.Point(330, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(207, 29);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(207, 29);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 3, 2);
            this.layoutControlItem4.Size = new System.Drawing.Size(207, 29);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // axAlterDatabaseItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Name = "axAlterDatabaseItem";
            this.Size = new System.Drawing.Size(540, 31);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAlterName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit txtAlterName;
        private DevExpress.XtraEditors.LabelControl lblChangeTo;
        /// <summary>
        /// Removed from its parent and replaced by dbNamesMapping when several databases are
        /// checked.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtOldName;
        private DevExpress.XtraEditors.CheckEdit cbAlter;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;


    }
}
