using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.UI.Controls.Options
{
    /// <summary>
    /// Lays out a left panel of labels and info tips beside a panel holding the editors, preview
    /// boxes and tag buttons.
    /// </summary>
    public class ScriptTagsOptions : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds the custom editor that last received a mouse-up; only edtCustom_MouseUp assigns
        /// it.
        /// </summary>
        DevExpress.XtraEditors.TextEdit m_edtCurrent;

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl tlpPage;
        private DevExpress.XtraEditors.PanelControl panelControlTop;
        private DevExpress.XtraEditors.PanelControl panelControlLeft;
        private axInfoTip itCopyrightTags;
        private DevExpress.XtraEditors.LabelControl lblCopyrightTags;
        private DevExpress.XtraEditors.LabelControl lblLegal;
        private DevExpress.XtraEditors.LabelControl lblCompany;
        private DevExpress.XtraEditors.LabelControl lblAuthor;
        private DevExpress.XtraEditors.TextEdit txtCompany;
        private DevExpress.XtraEditors.TextEdit txtAuthor;
        private DevExpress.XtraEditors.TextEdit txtLegal;
        private DevExpress.XtraEditors.LabelControl lblCustomTags;
        private axInfoTip itCustomTags;
        private DevExpress.XtraEditors.LabelControl lblExampleMulti;
        private DevExpress.XtraEditors.LabelControl lblATMulti;
        private DevExpress.XtraEditors.LabelControl lblPreviewMulti3;
        private DevExpress.XtraEditors.LabelControl lblCustom3;
        private DevExpress.XtraEditors.LabelControl lblPreviewMulti2;
        private DevExpress.XtraEditors.LabelControl lblCustom2;
        private DevExpress.XtraEditors.LabelControl lblPreviewMulti1;
        private DevExpress.XtraEditors.LabelControl lblCustom1;
        private DevExpress.XtraEditors.TextEdit txtCustom1;
        private DevExpress.XtraEditors.TextEdit txtCustom2;
        private DevExpress.XtraEditors.TextEdit txtPreviewCustom1;
        private DevExpress.XtraEditors.TextEdit txtPreviewCustom2;
        private DevExpress.XtraEditors.TextEdit txtCustom3;
        private DevExpress.XtraEditors.TextEdit txtPreviewCustom3;
        private DevExpress.XtraEditors.LabelControl lblExampleTMulti;
        private DevExpress.XtraEditors.SimpleButton btnServer;
        private DevExpress.XtraEditors.SimpleButton btnLegal;
        private DevExpress.XtraEditors.SimpleButton btnCompany;
        private DevExpress.XtraEditors.SimpleButton btnAuthor;
        private DevExpress.XtraEditors.SimpleButton btnMode;
        private DevExpress.XtraEditors.SimpleButton btnTime24;
        private DevExpress.XtraEditors.SimpleButton btnTime12;
        private DevExpress.XtraEditors.SimpleButton btnDate;
        private DevExpress.XtraEditors.SimpleButton btnUsername;
        private DevExpress.XtraEditors.SimpleButton btnDatabase;

        public ScriptTagsOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer default text of txtAuthor and txtLegal with the stored values, so
        /// an empty stored value shows as an empty box.
        /// </summary>
        internal void LoadOptions()
        {
            txtAuthor.Text = ApplicationOptions.Instance.Author;
            txtCompany.Text = ApplicationOptions.Instance.Company;
            txtLegal.Text = ApplicationOptions.Instance.Legal;
            txtCustom1.Text = ApplicationOptions.Instance.Custom1;
            txtCustom2.Text = ApplicationOptions.Instance.Custom2;
            txtCustom3.Text = ApplicationOptions.Instance.Custom3;

            itCopyrightTags.HeaderText = SelsaRen.Script.Properties.Tooltips.CopyrightTags;
            itCopyrightTags.Description = SelsaRen.Script.Properties.Tooltips.CopyrightTagsDesc;
            itCustomTags.HeaderText = SelsaRen.Script.Properties.Tooltips.CustomTags;
            itCustomTags.Description = SelsaRen.Script.Properties.Tooltips.CustomTagsDesc;

            lblCopyrightTags.Text = GuiStrings.CopyrightTags;
            lblCustomTags.Text = GuiStrings.CustomTags;
            lblAuthor.Text = GuiStrings.OptionsAuthor;
            lblCompany.Text = GuiStrings.OptionsCompany;
            lblLegal.Text = GuiStrings.OptionsLegal;

            lblPreviewMulti1.Text = GuiStrings.MainPreview;
            lblPreviewMulti2.Text = GuiStrings.MainPreview;
            lblPreviewMulti3.Text = GuiStrings.MainPreview;

            lblCustom1.Text = GuiStrings.OptionsCustom1;
            lblCustom2.Text = GuiStrings.OptionsCustom2;
            lblCustom3.Text = GuiStrings.OptionsCustom3;

            lblATMulti.Text = GuiStrings.MainAccepted;
            lblExampleMulti.Text = GuiStrings.MainExample;

            itCopyrightTags.HeaderText = SelsaRen.Script.Properties.Tooltips.CopyrightTags;
            itCopyrightTags.Description = SelsaRen.Script.Properties.Tooltips.CopyrightTagsDesc;
            itCustomTags.HeaderText = SelsaRen.Script.Properties.Tooltips.CustomTags;
            itCustomTags.Description = SelsaRen.Script.Properties.Tooltips.CustomTagsDesc;
        }

        /// <summary>
        /// Stores the editor text as typed, with no trimming or checks; the read-only preview boxes
        /// are not saved.
        /// </summary>
        internal void SaveOptions()
        {
            ApplicationOptions.Instance.Author = txtAuthor.Text;
            ApplicationOptions.Instance.Company = txtCompany.Text;
            ApplicationOptions.Instance.Legal = txtLegal.Text;
            ApplicationOptions.Instance.Custom1 = txtCustom1.Text;
            ApplicationOptions.Instance.Custom2 = txtCustom2.Text;
            ApplicationOptions.Instance.Custom3 = txtCustom3.Text;
        }

        internal void SetDefault()
        {
        }

        //On tags textbox text change event
        private void TagsTextChanged(object sender, EventArgs e)
        {
        }

        //Mouse up on custom textboxes
        private void edtCustom_MouseUp(object sender, MouseEventArgs e)
        {
            // The handler is wired only to the MouseUp of txtCustom1 to txtCustom3; any other
            // sender is ignored instead of failing the cast.
            if (sender is DevExpress.XtraEditors.TextEdit)
            {
                m_edtCurrent = (DevExpress.XtraEditors.TextEdit)sender;
                m_edtCurrent.Focus();
            }
        }

        private void txtCustom_ButtonClick(object sender, EventArgs e)
        {
        }

        //Insert out script tags buttons
        private void TagButton_Click(object sender, EventArgs e)
        {
            // Every tag button's Tag holds its token, such as "%Date%"; a sender that is not a
            // SimpleButton would throw InvalidCastException here.
            DevExpress.XtraEditors.SimpleButton btn = (DevExpress.XtraEditors.SimpleButton)sender;
            int pos;

            // ContainsFocus still points at the editor during the click because the tag buttons
            // are built with AllowFocus false. The three checks are separate, but only one editor
            // can hold focus, so at most one insert happens; with none focused the click does
            // nothing.
            if (txtCustom1.ContainsFocus)
            {
                // The caret is saved before Text is replaced so it can be restored from pos
                // afterwards.
                pos = txtCustom1.SelectionStart;
                txtCustom1.Text = txtCustom1.Text.Insert(
                    txtCustom1.SelectionStart,btn.Tag.ToString());

                // Puts the caret just after the inserted token: text "Ab" with caret 1 and token
                // "%Date%" (6 characters) becomes "A%Date%b" with caret 7.
                txtCustom1.SelectionStart = pos + btn.Tag.ToString().Length;
            }
            if (txtCustom2.ContainsFocus)
            {
                pos = txtCustom2.SelectionStart;
                txtCustom2.Text = txtCustom2.Text.Insert(
                   txtCustom2.SelectionStart,btn.Tag.ToString());

                txtCustom2.SelectionStart = pos + btn.Tag.ToString().Length;
            }
            if (txtCustom3.ContainsFocus)
            {
                pos = txtCustom3.SelectionStart;
                txtCustom3.Text = txtCustom3.Text.Insert(
                   txtCustom3.SelectionStart,btn.Tag.ToString());

                txtCustom3.SelectionStart = pos + btn.Tag.ToString().Length;
            }
        }

        /// <summary>
        /// Owned components are released only on an explicit dispose (disposing true); the base
        /// call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and places each tag button's token in its Tag. It wires all ten
        /// buttons to TagButton_Click, and the three custom editors to TextChanged, Click and
        /// MouseUp. Because the text editors are created with designer defaults, LoadOptions must
        /// run afterwards to show the stored values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptTagsOptions));
            this.tlpPage = new DevExpress.XtraEditors.PanelControl();
            this.panelControlTop = new DevExpress.XtraEditors.PanelControl();
            this.btnLegal = new DevExpress.XtraEditors.SimpleButton();
            this.btnCompany = new DevExpress.XtraEditors.SimpleButton();
            this.btnAuthor = new DevExpress.XtraEditors.SimpleButton();
            this.btnMode = new DevExpress.XtraEditors.SimpleButton();
            this.btnTime24 = new DevExpress.XtraEditors.SimpleButton();
            this.btnTime12 = new DevExpress.XtraEditors.SimpleButton();
            this.btnDate = new DevExpress.XtraEditors.SimpleButton();
            this.btnUsername = new DevExpress.XtraEditors.SimpleButton();
            this.btnDatabase = new DevExpress.XtraEditors.SimpleButton();
            this.btnServer = new DevExpress.XtraEditors.SimpleButton();
            this.lblExampleTMulti = new DevExpress.XtraEditors.LabelControl();
            this.txtPreviewCustom3 = new DevExpress.XtraEditors.TextEdit();
            this.txtPreviewCustom2 = new DevExpress.XtraEditors.TextEdit();
            this.txtCustom3 = new DevExpress.XtraEditors.TextEdit();
            this.txtCustom2 = new DevExpress.XtraEditors.TextEdit();
            this.txtPreviewCustom1 = new DevExpress.XtraEditors.TextEdit();
            this.txtCustom1 = new DevExpress.XtraEditors.TextEdit();
            this.txtLegal = new DevExpress.XtraEditors.TextEdit();
            this.txtCompany = new DevExpress.XtraEditors.TextEdit();
            this.txtAuthor = new DevExpress.XtraEditors.TextEdit();
            this.panelControlLeft = new DevExpress.XtraEditors.PanelControl();
            this.lblExampleMulti = new DevExpress.XtraEditors.LabelControl();
            this.lblATMulti = new DevExpress.XtraEditors.LabelControl();
            this.lblPreviewMulti3 = new DevExpress.XtraEditors.LabelControl();
            this.lblCustom3 = new DevExpress.XtraEditors.LabelControl();
            this.lblPreviewMulti2 = new DevExpress.XtraEditors.LabelControl();
            this.lblCustom2 = new DevExpress.XtraEditors.LabelControl();
            this.lblPreviewMulti1 = new DevExpress.XtraEditors.LabelControl();
            this.lblCustom1 = new DevExpress.XtraEditors.LabelControl();
            this.itCustomTags = new axInfoTip();
            this.lblCustomTags = new DevExpress.XtraEditors.LabelControl();
            this.lblLegal = new DevExpress.XtraEditors.LabelControl();
            this.lblCompany = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthor = new DevExpress.XtraEditors.LabelControl();
            this.itCopyrightTags = new axInfoTip();
            this.lblCopyrightTags = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).BeginInit();
            this.tlpPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTop)).BeginInit();
            this.panelControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewCustom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewCustom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewCustom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeft)).BeginInit();
            this.panelControlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPage
            // 
            this.tlpPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpPage.Controls.Add(this.panelControlTop);
            this.tlpPage.Controls.Add(this.panelControlLeft);
            this.tlpPage.Location = new System.Drawing.Point(0, 0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.Size = new System.Drawing.Size(624, 408);
            this.tlpPage.TabIndex = 0;
            // 
            // panelControlTop
            // 
            this.panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTop.Controls.Add(this.btnLegal);
            this.panelControlTop.Controls.Add(this.btnCompany);
            this.panelControlTop.Controls.Add(this.btnAuthor);
            this.panelControlTop.Controls.Add(this.btnMode);
            this.panelControlTop.Controls.Add(this.btnTime24);
            this.panelControlTop.Controls.Add(this.btnTime12);
            this.panelControlTop.Controls.Add(this.btnDate);
            this.panelControlTop.Controls.Add(this.btnUsername);
            this.panelControlTop.Controls.Add(this.btnDatabase);
            this.panelControlTop.Controls.Add(this.btnServer);
            this.panelControlTop.Controls.Add(this.lblExampleTMulti);
            this.panelControlTop.Controls.Add(this.txtPreviewCustom3);
            this.panelControlTop.Controls.Add(this.txtPreviewCustom2);
            this.panelControlTop.Controls.Add(this.txtCustom3);
            this.panelControlTop.Controls.Add(this.txtCustom2);
            this.panelControlTop.Controls.Add(this.txtPreviewCustom1);
            this.panelControlTop.Controls.Add(this.txtCustom1);
            this.panelControlTop.Controls.Add(this.txtLegal);
            this.panelControlTop.Controls.Add(this.txtCompany);
            this.panelControlTop.Controls.Add(this.txtAuthor);
            this.panelControlTop.Location = new System.Drawing.Point(152, 8);
            this.panelControlTop.Name = "panelControlTop";
            this.panelControlTop.Size = new System.Drawing.Size(472, 400);
            this.panelControlTop.TabIndex = 1;
            // 
            // btnLegal
            // 
            this.btnLegal.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnLegal.AllowFocus = false;
            this.btnLegal.Location = new System.Drawing.Point(292, 321);
            this.btnLegal.Name = "btnLegal";
            this.btnLegal.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnLegal.Size = new System.Drawing.Size(60, 22);
            this.btnLegal.TabIndex = 141;
            this.btnLegal.Tag = "%Legal%";
            this.btnLegal.Text = "Legal";
            this.btnLegal.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnCompany
            // 
            this.btnCompany.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnCompany.AllowFocus = false;
            this.btnCompany.Location = new System.Drawing.Point(206, 321);
            this.btnCompany.Name = "btnCompany";
            this.btnCompany.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnCompany.Size = new System.Drawing.Size(80, 22);
            this.btnCompany.TabIndex = 140;
            this.btnCompany.Tag = "%Company%";
            this.btnCompany.Text = "Company";
            this.btnCompany.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnAuthor
            // 
            this.btnAuthor.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnAuthor.AllowFocus = false;
            this.btnAuthor.Location = new System.Drawing.Point(140, 321);
            this.btnAuthor.Name = "btnAuthor";
            this.btnAuthor.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnAuthor.Size = new System.Drawing.Size(60, 22);
            this.btnAuthor.TabIndex = 139;
            this.btnAuthor.Tag = "%Author%";
            this.btnAuthor.Text = "Author";
            this.btnAuthor.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnMode
            // 
            this.btnMode.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnMode.AllowFocus = false;
            this.btnMode.Location = new System.Drawing.Point(74, 321);
            this.btnMode.Name = "btnMode";
            this.btnMode.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnMode.Size = new System.Drawing.Size(60, 22);
            this.btnMode.TabIndex = 138;
            this.btnMode.Tag = "%Mode%";
            this.btnMode.Text = "Mode";
            this.btnMode.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnTime24
            // 
            this.btnTime24.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnTime24.AllowFocus = false;
            this.btnTime24.Location = new System.Drawing.Point(8, 321);
            this.btnTime24.Name = "btnTime24";
            this.btnTime24.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTime24.Size = new System.Drawing.Size(60, 22);
            this.btnTime24.TabIndex = 137;
            this.btnTime24.Tag = "%Time24%";
            this.btnTime24.Text = "Time24";
            this.btnTime24.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnTime12
            // 
            this.btnTime12.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnTime12.AllowFocus = false;
            this.btnTime12.Location = new System.Drawing.Point(308, 293);
            this.btnTime12.Name = "btnTime12";
            this.btnTime12.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTime12.Size = new System.Drawing.Size(62, 22);
            this.btnTime12.TabIndex = 136;
            this.btnTime12.Tag = "%Time12%";
            this.btnTime12.Text = "Time12";
            this.btnTime12.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnDate
            // 
            this.btnDate.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnDate.AllowFocus = false;
            this.btnDate.Location = new System.Drawing.Point(242, 293);
            this.btnDate.Name = "btnDate";
            this.btnDate.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDate.Size = new System.Drawing.Size(60, 22);
            this.btnDate.TabIndex = 135;
            this.btnDate.Tag = "%Date%";
            this.btnDate.Text = "Date";
            this.btnDate.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnUsername
            // 
            this.btnUsername.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnUsername.AllowFocus = false;
            this.btnUsername.Location = new System.Drawing.Point(156, 293);
            this.btnUsername.Name = "btnUsername";
            this.btnUsername.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnUsername.Size = new System.Drawing.Size(80, 22);
            this.btnUsername.TabIndex = 134;
            this.btnUsername.Tag = "%Username%";
            this.btnUsername.Text = "Username";
            this.btnUsername.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnDatabase
            // 
            this.btnDatabase.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnDatabase.AllowFocus = false;
            this.btnDatabase.Location = new System.Drawing.Point(74, 293);
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDatabase.Size = new System.Drawing.Size(76, 22);
            this.btnDatabase.TabIndex = 133;
            this.btnDatabase.Tag = "%Database%";
            this.btnDatabase.Text = "Database";
            this.btnDatabase.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // btnServer
            // 
            this.btnServer.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnServer.AllowFocus = false;
            this.btnServer.Location = new System.Drawing.Point(8, 293);
            this.btnServer.Name = "btnServer";
            this.btnServer.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnServer.Size = new System.Drawing.Size(60, 22);
            this.btnServer.TabIndex = 0;
            this.btnServer.Tag = "%Server%";
            this.btnServer.Text = "Server";
            this.btnServer.Click += new System.EventHandler(this.TagButton_Click);
            // 
            // lblExampleTMulti
            // 
            this.lblExampleTMulti.Appearance.Options.UseTextOptions = true;
            this.lblExampleTMulti.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblExampleTMulti.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblExampleTMulti.Location = new System.Drawing.Point(8, 362);
            this.lblExampleTMulti.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblExampleTMulti.Name = "lblExampleTMulti";
            this.lblExampleTMulti.Size = new System.Drawing.Size(440, 34);
            this.lblExampleTMulti.TabIndex = 28;
            this.lblExampleTMulti.Text = "%Server% %Database% %Username% %Date% %Time12% %Time24% %Mode% %Author% %Company% %Legal%";
            // 
            // txtPreviewCustom3
            // 
            this.txtPreviewCustom3.Location = new System.Drawing.Point(8, 267);
            this.txtPreviewCustom3.Name = "txtPreviewCustom3";
            this.txtPreviewCustom3.Properties.ReadOnly = true;
            this.txtPreviewCustom3.Size = new System.Drawing.Size(440, 20);
            this.txtPreviewCustom3.TabIndex = 1;
            this.txtPreviewCustom3.TabStop = false;
            // 
            // txtPreviewCustom2
            // 
            this.txtPreviewCustom2.Location = new System.Drawing.Point(8, 217);
            this.txtPreviewCustom2.Name = "txtPreviewCustom2";
            this.txtPreviewCustom2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPreviewCustom2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPreviewCustom2.Properties.AutoHeight = false;
            this.txtPreviewCustom2.Properties.ReadOnly = true;
            this.txtPreviewCustom2.Size = new System.Drawing.Size(440, 20);
            this.txtPreviewCustom2.TabIndex = 122;
            this.txtPreviewCustom2.TabStop = false;
            // 
            // txtCustom3
            // 
            this.txtCustom3.Location = new System.Drawing.Point(8, 242);
            this.txtCustom3.Name = "txtCustom3";
            this.txtCustom3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCustom3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCustom3.Size = new System.Drawing.Size(440, 20);
            this.txtCustom3.TabIndex = 123;
            this.txtCustom3.TextChanged += new System.EventHandler(this.TagsTextChanged);
            this.txtCustom3.Click += new System.EventHandler(this.txtCustom_ButtonClick);
            this.txtCustom3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.edtCustom_MouseUp);
            // 
            // txtCustom2
            // 
            this.txtCustom2.Location = new System.Drawing.Point(8, 193);
            this.txtCustom2.Name = "txtCustom2";
            this.txtCustom2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCustom2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCustom2.Size = new System.Drawing.Size(440, 20);
            this.txtCustom2.TabIndex = 131;
            this.txtCustom2.TextChanged += new System.EventHandler(this.TagsTextChanged);
            this.txtCustom2.Click += new System.EventHandler(this.txtCustom_ButtonClick);
            this.txtCustom2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.edtCustom_MouseUp);
            // 
            // txtPreviewCustom1
            // 
            this.txtPreviewCustom1.Location = new System.Drawing.Point(8, 167);
            this.txtPreviewCustom1.Name = "txtPreviewCustom1";
            this.txtPreviewCustom1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPreviewCustom1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPreviewCustom1.Properties.ReadOnly = true;
            this.txtPreviewCustom1.Size = new System.Drawing.Size(440, 20);
            this.txtPreviewCustom1.TabIndex = 121;
            this.txtPreviewCustom1.TabStop = false;
            // 
            // txtCustom1
            // 
            this.txtCustom1.Location = new System.Drawing.Point(8, 142);
            this.txtCustom1.Name = "txtCustom1";
            this.txtCustom1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCustom1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCustom1.Size = new System.Drawing.Size(440, 20);
            this.txtCustom1.TabIndex = 114;
            this.txtCustom1.TextChanged += new System.EventHandler(this.TagsTextChanged);
            this.txtCustom1.Click += new System.EventHandler(this.txtCustom_ButtonClick);
            this.txtCustom1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.edtCustom_MouseUp);
            // 
            // txtLegal
            // 
            this.txtLegal.EditValue = GuiStrings.LegalText;
            this.txtLegal.Location = new System.Drawing.Point(8, 87);
            this.txtLegal.Name = "txtLegal";
            this.txtLegal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLegal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtLegal.Size = new System.Drawing.Size(440, 20);
            this.txtLegal.TabIndex = 93;
            this.txtLegal.TextChanged += new System.EventHandler(this.TagsTextChanged);
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(8, 57);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompany.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompany.Size = new System.Drawing.Size(440, 20);
            this.txtCompany.TabIndex = 92;
            this.txtCompany.TextChanged += new System.EventHandler(this.TagsTextChanged);
            // 
            // txtAuthor
            // 
            this.txtAuthor.EditValue = GuiStrings.InsertAuthorName;
            this.txtAuthor.Location = new System.Drawing.Point(8, 27);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new System.Drawing.Size(440, 20);
            this.txtAuthor.TabIndex = 89;
            this.txtAuthor.TextChanged += new System.EventHandler(this.TagsTextChanged);
            // 
            // panelControlLeft
            // 
            this.panelControlLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlLeft.Controls.Add(this.lblExampleMulti);
            this.panelControlLeft.Controls.Add(this.lblATMulti);
            this.panelControlLeft.Controls.Add(this.lblPreviewMulti3);
            this.panelControlLeft.Controls.Add(this.lblCustom3);
            this.panelControlLeft.Controls.Add(this.lblPreviewMulti2);
            this.panelControlLeft.Controls.Add(this.lblCustom2);
            this.panelControlLeft.Controls.Add(this.lblPreviewMulti1);
            this.panelControlLeft.Controls.Add(this.lblCustom1);
            this.panelControlLeft.Controls.Add(this.itCustomTags);
            this.panelControlLeft.Controls.Add(this.lblCustomTags);
            this.panelControlLeft.Controls.Add(this.lblLegal);
            this.panelControlLeft.Controls.Add(this.lblCompany);
            this.panelControlLeft.Controls.Add(this.lblAuthor);
            this.panelControlLeft.Controls.Add(this.itCopyrightTags);
            this.panelControlLeft.Controls.Add(this.lblCopyrightTags);
            this.panelControlLeft.Location = new System.Drawing.Point(0, 8);
            this.panelControlLeft.Name = "panelControlLeft";
            this.panelControlLeft.Size = new System.Drawing.Size(144, 400);
            this.panelControlLeft.TabIndex = 0;
            // 
            // lblExampleMulti
            // 
            this.lblExampleMulti.Appearance.Options.UseTextOptions = true;
            this.lblExampleMulti.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblExampleMulti.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblExampleMulti.Location = new System.Drawing.Point(25, 360);
            this.lblExampleMulti.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblExampleMulti.Name = "lblExampleMulti";
            this.lblExampleMulti.Size = new System.Drawing.Size(75, 25);
            this.lblExampleMulti.TabIndex = 31;
            this.lblExampleMulti.Text = "Example:";
            // 
            // lblATMulti
            // 
            this.lblATMulti.Appearance.Options.UseTextOptions = true;
            this.lblATMulti.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblATMulti.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblATMulti.Location = new System.Drawing.Point(25, 309);
            this.lblATMulti.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblATMulti.Name = "lblATMulti";
            this.lblATMulti.Size = new System.Drawing.Size(80, 25);
            this.lblATMulti.TabIndex = 29;
            this.lblATMulti.Text = "Accepted Tags:";
            // 
            // lblPreviewMulti3
            // 
            this.lblPreviewMulti3.Appearance.Options.UseTextOptions = true;
            this.lblPreviewMulti3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblPreviewMulti3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPreviewMulti3.Location = new System.Drawing.Point(25, 270);
            this.lblPreviewMulti3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblPreviewMulti3.Name = "lblPreviewMulti3";
            this.lblPreviewMulti3.Size = new System.Drawing.Size(49, 13);
            this.lblPreviewMulti3.TabIndex = 126;
            this.lblPreviewMulti3.Text = "Preview:";
            // 
            // lblCustom3
            // 
            this.lblCustom3.Appearance.Options.UseTextOptions = true;
            this.lblCustom3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblCustom3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCustom3.Location = new System.Drawing.Point(25, 245);
            this.lblCustom3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustom3.Name = "lblCustom3";
            this.lblCustom3.Size = new System.Drawing.Size(49, 13);
            this.lblCustom3.TabIndex = 119;
            this.lblCustom3.Text = "Custom3:";
            // 
            // lblPreviewMulti2
            // 
            this.lblPreviewMulti2.Appearance.Options.UseTextOptions = true;
            this.lblPreviewMulti2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblPreviewMulti2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPreviewMulti2.Location = new System.Drawing.Point(25, 220);
            this.lblPreviewMulti2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblPreviewMulti2.Name = "lblPreviewMulti2";
            this.lblPreviewMulti2.Size = new System.Drawing.Size(49, 13);
            this.lblPreviewMulti2.TabIndex = 125;
            this.lblPreviewMulti2.Text = "Preview:";
            // 
            // lblCustom2
            // 
            this.lblCustom2.Appearance.Options.UseTextOptions = true;
            this.lblCustom2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblCustom2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCustom2.Location = new System.Drawing.Point(25, 195);
            this.lblCustom2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustom2.Name = "lblCustom2";
            this.lblCustom2.Size = new System.Drawing.Size(55, 13);
            this.lblCustom2.TabIndex = 117;
            this.lblCustom2.Text = "Custom2:";
            // 
            // lblPreviewMulti1
            // 
            this.lblPreviewMulti1.Appearance.Options.UseTextOptions = true;
            this.lblPreviewMulti1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblPreviewMulti1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPreviewMulti1.Location = new System.Drawing.Point(25, 170);
            this.lblPreviewMulti1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblPreviewMulti1.Name = "lblPreviewMulti1";
            this.lblPreviewMulti1.Size = new System.Drawing.Size(49, 13);
            this.lblPreviewMulti1.TabIndex = 124;
            this.lblPreviewMulti1.Text = "Preview:";
            // 
            // lblCustom1
            // 
            this.lblCustom1.Appearance.Options.UseTextOptions = true;
            this.lblCustom1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblCustom1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCustom1.Location = new System.Drawing.Point(25, 145);
            this.lblCustom1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustom1.Name = "lblCustom1";
            this.lblCustom1.Size = new System.Drawing.Size(55, 13);
            this.lblCustom1.TabIndex = 115;
            this.lblCustom1.Text = "Custom1:";
            // 
            // itCustomTags
            // 
            this.itCustomTags.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.itCustomTags.ControlSize = axInfoTip.TipSize.Small;
            this.itCustomTags.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.itCustomTags.Description = "";
            this.itCustomTags.HeaderText = "";
            this.itCustomTags.Icon = (System.Drawing.Image)resources.GetObject("itCustomTags.Icon");
            this.itCustomTags.Location = new System.Drawing.Point(122, 122);
            this.itCustomTags.Margin = new System.Windows.Forms.Padding(2, 4, 3, 3);
            this.itCustomTags.MinimumSize = new System.Drawing.Size(16, 16);
            this.itCustomTags.Name = "itCustomTags";
            this.itCustomTags.Size = new System.Drawing.Size(20, 16);
            this.itCustomTags.TabIndex = 134;
            this.itCustomTags.TabStop = false;
            this.itCustomTags.TooltipText = null;
            this.itCustomTags.TooltipTitle = null;
            // 
            // lblCustomTags
            // 
            this.lblCustomTags.Location = new System.Drawing.Point(23, 118);
            this.lblCustomTags.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblCustomTags.Name = "lblCustomTags";
            this.lblCustomTags.Size = new System.Drawing.Size(62, 13);
            this.lblCustomTags.TabIndex = 128;
            this.lblCustomTags.Text = "Custom Tags";
            // 
            // lblLegal
            // 
            this.lblLegal.Appearance.Options.UseTextOptions = true;
            this.lblLegal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblLegal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLegal.Location = new System.Drawing.Point(25, 90);
            this.lblLegal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblLegal.Name = "lblLegal";
            this.lblLegal.Size = new System.Drawing.Size(37, 13);
            this.lblLegal.TabIndex = 94;
            this.lblLegal.Text = "Legal:";
            // 
            // lblCompany
            // 
            this.lblCompany.Appearance.Options.UseTextOptions = true;
            this.lblCompany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblCompany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCompany.Location = new System.Drawing.Point(25, 60);
            this.lblCompany.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(58, 13);
            this.lblCompany.TabIndex = 91;
            this.lblCompany.Text = "Company:";
            // 
            // lblAuthor
            // 
            this.lblAuthor.Appearance.Options.UseTextOptions = true;
            this.lblAuthor.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblAuthor.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblAuthor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthor.Location = new System.Drawing.Point(25, 30);
            this.lblAuthor.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(37, 13);
            this.lblAuthor.TabIndex = 90;
            this.lblAuthor.Text = "Author:";
            // 
            // itCopyrightTags
            // 
            this.itCopyrightTags.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.itCopyrightTags.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itCopyrightTags.Appearance.Options.UseFont = true;
            this.itCopyrightTags.ControlSize = axInfoTip.TipSize.Small;
            this.itCopyrightTags.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.itCopyrightTags.Description = "";
            this.itCopyrightTags.HeaderText = "";
            this.itCopyrightTags.Icon = (System.Drawing.Image)resources.GetObject("itCopyrightTags.Icon");
            this.itCopyrightTags.Location = new System.Drawing.Point(123, 5);
            this.itCopyrightTags.Margin = new System.Windows.Forms.Padding(2, 4, 3, 3);
            this.itCopyrightTags.MinimumSize = new System.Drawing.Size(16, 16);
            this.itCopyrightTags.Name = "itCopyrightTags";
            this.itCopyrightTags.Size = new System.Drawing.Size(20, 16);
            this.itCopyrightTags.TabIndex = 129;
            this.itCopyrightTags.TabStop = false;
            this.itCopyrightTags.TooltipText = null;
            this.itCopyrightTags.TooltipTitle = null;
            // 
            // lblCopyrightTags
            // 
            this.lblCopyrightTags.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblCopyrightTags.Appearance.Options.UseFont = true;
            this.lblCopyrightTags.Location = new System.Drawing.Point(3, 3);
            this.lblCopyrightTags.Margin = new System.Windows.Forms.Padding(0);
            this.lblCopyrightTags.Name = "lblCopyrightTags";
            this.lblCopyrightTags.Size = new System.Drawing.Size(108, 19);
            this.lblCopyrightTags.TabIndex = 127;
            this.lblCopyrightTags.Text = "Copyright Tags";
            // 
            // ScriptTagsOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.tlpPage);
            this.Name = "ScriptTagsOptions";
            this.Size = new System.Drawing.Size(628, 411);
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).EndInit();
            this.tlpPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTop)).EndInit();
            this.panelControlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewCustom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewCustom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewCustom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeft)).EndInit();
            this.panelControlLeft.ResumeLayout(false);
            this.panelControlLeft.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
