/*
 * A wizard options page that edits one of several script comment templates in an SQL editor.
 * SetMode stores which template the page handles in the header field, and every later switch reads
 * that field. When the page is activated, UpdateEditor reloads the stored value from opts into the
 * editor. SaveOptionsTemplate writes the editor text back to the matching opts property, and
 * SetDefault puts the resource default into the editor. Until SetMode is called, header holds the
 * enum's first value, Header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Shared;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Dialogs;
using DevExpress.XtraEditors;
using SelsaRen.Script.Properties;


namespace SelsaRen.Script.UI.Controls
{
    internal class AxSqlEditor : AxManageOptions
    {
        public AxSqlEditor() : base()
        {
            InitializeComponent();        
            
            // The editor's own context menu is turned off, and the editor starts with the preview
            // header text until SetMode or activation replaces it.
            sqlEditor.EnableContextMenu = false;
            Type type = Type.GetType("SelsaRen.Script.UI.Controls.AxSqlEditor");
            type.GetField("sqlEditor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            sqlEditor.Text = SelsaRen.Script.Properties.strings.PreviewHeaderTemplate; 
        
        }

        public override string ChildHeader
        {
            get { return SelsaRen.Script.Properties.strings.WizScrFormatH2; }
        }

        private const string hlpFormatHeader = "Script_Wizard/Script_Header.htm";
        private const string hlpFormatFooter = "Script_Wizard/Script_Footer.htm";
        private const string hlpFormatObjHeader = "Script_Wizard/Object_Header.htm";
        private const string hlpFormatObjFooter = "Script_Wizard/Object_Footer.htm";
       
        /// <summary>
        /// ObjComment and any unlisted value have no help page, so the getter returns null for
        /// them.
        /// </summary>
        public override string HelpTopicName
        {
            get
            {
                switch (header)
                {
                    case CmtType.Header:
                        return hlpFormatHeader;
                    case CmtType.Footer:
                        return hlpFormatFooter;
                    case CmtType.ObjHeader:
                        return hlpFormatObjHeader;
                    case CmtType.ObjFooter:
                        return hlpFormatObjFooter;
                    default:
                        return null;
                }
            }
        }

        public override string MainHeader
        {
            get { return SelsaRen.Script.Properties.strings.WizScrFormatH1; }
        }

        public enum CmtType
        {
            Header,
            Footer,
            ObjHeader,
            ObjComment,
            ObjFooter,
        }

        /// <summary>
        /// Tag events are reset before the base activation runs. The editor is reloaded last, so
        /// the stored opts value replaces whatever text SetMode put in the editor.
        /// </summary>
        public override void ActivateOptionPage()
        {
            TagsHelper.Instance.ResetEvents();
            base.ActivateOptionPage();
            UpdateEditor();
        }

        public override void DeactivateOptionPage()
        {
            base.DeactivateOptionPage();
        }

        /// <summary>
        /// Only Header depends on the source type. A Database source gets ScriptHeaderTemplate, and
        /// any other source type gets ScriptFileHeaderTemplate. ObjComment leaves the editor text
        /// as it is.
        /// </summary>
        public override void SetDefault()
        {
            ScriptSourceType sourceType = this.opts.SourceType;
            switch (this.header)
            {
                case CmtType.Header:
                    if (sourceType == ScriptSourceType.Database)
                    {
                        this.sqlEditor.Text = SelsaRen.Script.Properties.strings.ScriptHeaderTemplate;
                        return;
                    }
                    this.sqlEditor.Text = SelsaRen.Script.Properties.strings.ScriptFileHeaderTemplate;
                    return;
                case CmtType.Footer:
                    this.sqlEditor.Text = SelsaRen.Script.Properties.strings.ScriptsFooterTemplate;
                    return;
                case CmtType.ObjHeader:
                    this.sqlEditor.Text = SelsaRen.Script.Properties.strings.ObjectHeaderTemplate;
                    return;
                case CmtType.ObjFooter:
                    this.sqlEditor.Text = SelsaRen.Script.Properties.strings.ObjectFooterTemplate;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// The mode must be set before activation, because HelpTopicName, SetDefault, UpdateEditor
        /// and SaveOptionsTemplate all branch on the stored value. This is the only switch here
        /// with an ObjComment case.
        /// </summary>
        public void SetMode(CmtType commentType)
        {
            header = commentType;
            switch (header)
            {
                case CmtType.Header:
                    sqlEditor.Text = SelsaRen.Script.Properties.strings.ScriptHeader;
                    break;
                case CmtType.Footer:
                    sqlEditor.Text = SelsaRen.Script.Properties.strings.ScriptFooter;
                    break;
                case CmtType.ObjHeader:
                    sqlEditor.Text = SelsaRen.Script.Properties.strings.ObjHeader;
                    break;
                case CmtType.ObjComment:
                    sqlEditor.Text = SelsaRen.Script.Properties.strings.ObjComment;
                    break;
                case CmtType.ObjFooter:
                    sqlEditor.Text = SelsaRen.Script.Properties.strings.ObjFooter;
                    break;
            }
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, and only if it exists;
        /// base disposal always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SaveOptionsTemplate is the inverse of UpdateEditor. For example, in ObjFooter mode the
        /// editor text goes to opts.ObjFooter. A mode without a case here leaves opts unchanged.
        /// </summary>
        protected override void SaveOptionsTemplate()
        {
            switch (header)
            {
                case CmtType.Header:
                    opts.ScriptHeader = sqlEditor.Text;
                    break;
                case CmtType.Footer:
                    opts.ScriptFooter = sqlEditor.Text;
                    break;
                case CmtType.ObjHeader:
                    opts.ObjHeader = sqlEditor.Text;
                    break;
                case CmtType.ObjFooter:
                    opts.ObjFooter = sqlEditor.Text;
                    break;
            }
        }

        private void InitializeComponent()
        {
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.sqlEditor = new SelsaRen.Common.UI.Controls.SqlEditor();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.sqlEditor);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(10, 10);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(430, 230);
            this.pnlMain.TabIndex = 84;
            // 
            // sqlEditor
            // 
            this.sqlEditor.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.sqlEditor.Appearance.Options.UseBackColor = true;
            this.sqlEditor.AutoScroll = true;
            this.sqlEditor.CurrentLine = 0;
            this.sqlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlEditor.File = null;
            this.sqlEditor.Location = new System.Drawing.Point(0, 0);
            this.sqlEditor.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.sqlEditor.Name = "sqlEditor";
            this.sqlEditor.Size = new System.Drawing.Size(430, 230);
            this.sqlEditor.SqlEditorScrollBarType = SelsaRen.Common.UI.Controls.SqlEditorScrollBarType.Simple;
            this.sqlEditor.TabIndex = 85;
            // 
            // AxSqlEditor
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AxSqlEditor";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 6, 6);
            this.Size = new System.Drawing.Size(446, 246);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }        

        /// <summary>
        /// The current comment mode, assigned only in SetMode.
        /// </summary>
        private CmtType header;

        private DevExpress.XtraEditors.PanelControl pnlMain;
        private System.ComponentModel.Container components = null;
        private SelsaRen.Common.UI.Controls.SqlEditor sqlEditor;
        
        /// <summary>
        /// The editor's text change is passed to the base InterfaceChanged with the original sender
        /// and arguments.
        /// </summary>
        private void sqlEditor_DocumentTextChanged(object sender, EventArgs e)
        {
            InterfaceChanged(sender, e);
        }

        /// <summary>
        /// Each mode reads the opts property that SaveOptionsTemplate writes, so a save followed by
        /// an activation shows the saved text. ObjComment has no case here, so its editor text
        /// stays as it is.
        /// </summary>
        private void UpdateEditor()
        {
            switch (header)
            {
                case CmtType.Header:
                    sqlEditor.Text = opts.ScriptHeader;
                    break;
                case CmtType.Footer:
                    sqlEditor.Text = opts.ScriptFooter;
                    break;
                case CmtType.ObjHeader:
                    sqlEditor.Text = opts.ObjHeader;
                    break;
                case CmtType.ObjFooter:
                    sqlEditor.Text = opts.ObjFooter;
                    break;
            }
        }
    }
}
