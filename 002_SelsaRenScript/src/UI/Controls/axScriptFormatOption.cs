using System;
using System.Drawing;
using System.Reflection;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Class representing a script formatting option
    /// </summary>
    internal partial class axScriptFormatOption : axOption
    {
        /// <summary>
        /// Option name
        /// </summary>
        private String m_optionName;
        /// <summary>
        /// Assigned options object
        /// </summary>
        private Object m_options;
        /// <summary>
        /// Option description
        /// </summary>
        private String m_description;
        /// <summary>
        /// Option default value
        /// </summary>
        private Boolean m_defaultValue;
        /// <summary>
        /// Flag indicating whether the control is under loading
        /// </summary>
        private Boolean m_isLoading;
        /// <summary>
        /// The axInfoTip1 indent, scaled by the screen DPI
        /// </summary>
        private int m_infoTipIndent = -1;
        
        /// <summary>
        /// Comment type
        /// </summary>
        private AxSqlEditor.CmtType m_cmtType;

        /// <summary>
        /// Constructor. Initialize assigned instances.
        /// </summary>
        /// <param name="text">Option text.</param>
        /// <param name="optionName">Option name</param>
        /// <param name="options">Assigned options object</param>
        /// <param name="defaultValue">Option default value</param>
        /// <param name="description">Option description</param>
        /// <param name="infoTipIndent">The axInfoTip1 indent, scaled by the screen DPI</param>
        /// <param name="commentType">Comment type</param>
        public axScriptFormatOption(String text, 
            String optionName, Object options, Boolean defaultValue, 
            String description, int infoTipIndent, AxSqlEditor.CmtType commentType)
        {
            this.InitializeComponent();

            this.OptionText = text;
            this.m_optionName = optionName;
            this.m_options = options;
            this.m_cmtType = commentType;
            if (defaultValue == true)
            {
                // Options whose default is on get a navy caption so they stand out from the rest.
                this.cbBooleanOption.ForeColor = Color.Navy;
            }
            this.m_defaultValue = defaultValue;
            this.m_description = description;
            this.m_infoTipIndent = infoTipIndent;
            // The info tip appears only when there is a description to show, so a null or empty
            // one hides it.
            this.axInfoTip1.Visible = String.IsNullOrEmpty(this.m_description) ? false : true;
            // Ampersands act as access-key markers in the caption, so they are removed from the
            // tip header.
            this.axInfoTip1.HeaderText = text.Replace("&", String.Empty);
            this.axInfoTip1.Description = description;
        }

        /// <summary>
        /// Sets option text
        /// </summary>
        public String OptionText
        {
            set { this.cbBooleanOption.Text = value; }
        }

        /// <summary>
        /// Loads options
        /// </summary>
        public override void LoadOptions()
        {
            // The option is found by name through reflection, so the name must match a public
            // property of the options object exactly.
            PropertyInfo propertyInfo = this.m_options.GetType().GetProperty(this.m_optionName);
            if(propertyInfo != null)
            {
                // While loading, the CheckedChanged handler skips enabling btnEdit, so line 98
                // sets it directly; without the flag the button state would be set twice from the
                // same value.
                this.m_isLoading = true;
                // The property must be Boolean, otherwise this cast throws; a missing property
                // leaves the check box untouched.
                this.cbBooleanOption.Checked = (Boolean)propertyInfo.GetValue(m_options, null);
                this.btnEdit.Enabled = this.cbBooleanOption.Checked;
                this.m_isLoading = false;
            }
        }

        /// <summary>
        /// Saves options
        /// </summary>
        public override void SaveOptions()
        {
            PropertyInfo propertyInfo = this.m_options.GetType().GetProperty(this.m_optionName);
            if(propertyInfo != null)
            {
                // Writes the current check state back through the same named property; nothing is
                // written when the property is absent.
                propertyInfo.SetValue(m_options, this.cbBooleanOption.Checked, null);
            }
        }

        /// <summary>
        /// Sets default value
        /// </summary>
        public override void SetDefault()
        {
            PropertyInfo propertyInfo = this.m_options.GetType().GetProperty(this.m_optionName);
            if(propertyInfo != null)
            {
                // Only the check box changes here; the options object keeps its value until
                // SaveOptions runs, and the default is applied only when the named property
                // exists.
                this.cbBooleanOption.Checked = this.m_defaultValue;
            }
        }

        /// <summary>
        /// Event handler raised when checked changed.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments.</param>
        private void chkBooleanOption_CheckedChanged(object sender, EventArgs e)
        {
            // Outside loading, the edit button follows the check box, so it is active only while
            // the option is on.
            if (this.m_isLoading == false)
            {
                this.btnEdit.Enabled = this.cbBooleanOption.Checked;
            }
        }

        /// <summary>
        /// Event handler raised when the control is loaded
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments.</param>
        private void axScriptFormatOption_Load(object sender, EventArgs e)
        {
            // A zero or negative indent docks the tip to the left.
            if (this.m_infoTipIndent > 0)
            {
                this.axInfoTip1.Dock = System.Windows.Forms.DockStyle.None;
                // The editor-set position is replaced by a fixed left offset; at any DPI other
                // than 96 the indent grows by 1.2, so an indent of 100 lands at x = 120, with y
                // fixed at 5.
                this.axInfoTip1.Location = new System.Drawing.Point(this.CreateGraphics().DpiX == 96 ? this.m_infoTipIndent : (int)(this.m_infoTipIndent * 1.2), 5);
            }
            else
            {
                this.axInfoTip1.Dock = System.Windows.Forms.DockStyle.Left;
            }
        }

        /// <summary>
        /// Event handler raised when the button editor is clicked
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments.</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // A non-ProjectOptions options object is passed on as null.
            ScriptFormatEditor optionsProperties = new ScriptFormatEditor(this.m_cmtType,
                    this.m_options as ProjectOptions);
            optionsProperties.ShowDialog();
        }
    }
}
