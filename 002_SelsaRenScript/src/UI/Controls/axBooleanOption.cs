/*
 * A WinForms option row that binds a checkbox to a boolean property, named by a string, on an
 * arbitrary options object through reflection. LoadOptions copies the property value into the
 * checkbox, optionally negated. SaveOptions writes the checkbox state back with the same negation.
 * SetDefault resets only the checkbox to the constructor's default. An info tip beside the
 * checkbox carries the description, and its position is fixed when the control's Load event fires,
 * based on the indent value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SelsaRen.Script.UI.Controls
{
    internal class axBooleanOption : axOption
    {
        private string m_optionName;
        /// <summary>
        /// The object whose public property named m_optionName holds the value; it is looked up
        /// again by reflection on every load, save and default call.
        /// </summary>
        private object m_options;
        private string m_description;
        private string m_example;
        /// <summary>
        /// When true, the checkbox shows the negation of the stored value, and the same negation is
        /// applied when saving.
        /// </summary>
        private bool m_invertOption;
        /// <summary>
        /// A value of zero or below, including the default -1, docks the info tip to the left
        /// instead of placing it at a fixed offset.
        /// </summary>
        private int m_infoTipIndent = -1;
        private bool m_defaultValue;
        private bool m_isLoading;

        private IContainer components;
        private PanelControl tblMain;
        private CheckEdit cbBooleanOption;
        private axInfoTip axInfoTip1;

        public axBooleanOption(string text, string optionName, object options, bool defaultValue,
            string description, string example, OptionsChangedEvent optionsChangedCallback, int infoTipIndent)
        {
            InitializeComponent();

            OptionText = text;
            m_optionName = optionName;
            m_options = options;

            if (defaultValue)
            {
                // Options whose default is true get a navy checkbox caption.
                cbBooleanOption.ForeColor = Color.Navy;
            }

            m_defaultValue = defaultValue;
            m_description = description;
            m_example = example;

            m_infoTipIndent = infoTipIndent;
            // The tip is hidden only when both the example and the description are null or empty.
            axInfoTip1.Visible = !string.IsNullOrEmpty(m_example) || !string.IsNullOrEmpty(m_description);
            // Removes the WinForms mnemonic marker from the header, so "&Wrap" becomes "Wrap".
            axInfoTip1.HeaderText = text.Replace("&", string.Empty);

            axInfoTip1.Description = description;
        }

        public axBooleanOption(string text, string optionName, object options, bool defaultValue,
            string description, string example, int infoTipIndent)
            : this(text, optionName, options, defaultValue, description, example, null, infoTipIndent)
        {
        }

        public axBooleanOption(
            string text,
            string optionName,
            object options,
            bool defaultValue,
            string description,
            string example)
            : this(text, optionName, options, defaultValue, description, example, null, -1)
        {
        }

        public axBooleanOption(string text, string optionName, object options, bool defaultValue,
            string description, string example, bool invertOption, int infoTipIndent)
            : this(text, optionName, options, defaultValue, description, example, infoTipIndent)
        {
            // Assigned after the chained constructors run, because none of them takes the
            // inversion flag.
            m_invertOption = invertOption;
        }

        public string OptionText
        {
            set { cbBooleanOption.Text = value; }
        }

        public int InfoTipIndent
        {
            get { return m_infoTipIndent; }
            set { m_infoTipIndent = value; }
        }

        public override void LoadOptions()
        {
            // A missing property makes this a no-op. A property that exists but holds no bool
            // makes the cast throw.
            PropertyInfo property = m_options.GetType().GetProperty(m_optionName);

            if (property != null)
            {
                m_isLoading = true;
                if (m_invertOption)
                {
                    cbBooleanOption.Checked = !(bool)property.GetValue(m_options, null);
                }
                else
                {
                    cbBooleanOption.Checked = (bool)property.GetValue(m_options, null);
                }
                m_isLoading = false;
            }
        }

        public override void SaveOptions()
        {
            PropertyInfo property = m_options.GetType().GetProperty(m_optionName);
            if (property != null)
            {
                if (m_invertOption)
                {
                    property.SetValue(m_options, !cbBooleanOption.Checked, null);
                }
                else
                {
                    property.SetValue(m_options, cbBooleanOption.Checked, null);
                }
            }
        }

        public override void SetDefault()
        {
            // m_defaultValue is applied to the checkbox without inversion. The options object
            // changes only when SaveOptions runs afterwards.
            if (m_options.GetType().GetProperty(m_optionName) != null)
            {
                cbBooleanOption.Checked = m_defaultValue;
            }
        }

        private void cbBooleanOption_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void axBooleanOption_Load(object sender, EventArgs e)
        {
            if (m_infoTipIndent > 0)
            {
                axInfoTip1.Dock = DockStyle.None;
                // At 96 DPI the indent is used as given. At any other DPI it is scaled by 1.2 and
                // truncated, so an indent of 50 becomes 60.
                int ofset = CreateGraphics().DpiX == 96 ? m_infoTipIndent : (int)(m_infoTipIndent * 1.2);
                axInfoTip1.Location = new Point(ofset, 0);
            }
            else
            {
                axInfoTip1.Dock = DockStyle.Left;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(axBooleanOption));
            tblMain = new PanelControl();
            axInfoTip1 = new axInfoTip();
            cbBooleanOption = new CheckEdit();
            ((ISupportInitialize)tblMain).BeginInit();
            tblMain.SuspendLayout();
            ((ISupportInitialize)cbBooleanOption.Properties).BeginInit();
            SuspendLayout();
            // 
            // tblMain
            // 
            tblMain.BorderStyle = BorderStyles.NoBorder;
            tblMain.Controls.Add(axInfoTip1);
            tblMain.Controls.Add(cbBooleanOption);
            tblMain.Dock = DockStyle.Fill;
            tblMain.Location = new Point(0, 0);
            tblMain.Name = "tblMain";
            tblMain.Size = new Size(950, 24);
            tblMain.TabIndex = 0;
            // 
            // axInfoTip1
            // 
            axInfoTip1.ControlSize = axInfoTip.TipSize.Small;
            axInfoTip1.Cursor = Cursors.Arrow;
            axInfoTip1.Description = "";
            axInfoTip1.HeaderText = "";
            axInfoTip1.Icon = (Image)resources.GetObject("axInfoTip1.Icon");
            axInfoTip1.Location = new Point(80, 5);
            axInfoTip1.MinimumSize = new Size(16, 16);
            axInfoTip1.Name = "axInfoTip1";
            axInfoTip1.Size = new Size(16, 16);
            axInfoTip1.TabIndex = 4;
            axInfoTip1.TabStop = false;
            axInfoTip1.TooltipText = null;
            axInfoTip1.TooltipTitle = null;
            // 
            // cbBooleanOption
            // 
            cbBooleanOption.Location = new Point(19, 3);
            cbBooleanOption.Name = "cbBooleanOption";
            cbBooleanOption.Properties.Caption = "Option";
            cbBooleanOption.Size = new Size(58, 19);
            cbBooleanOption.TabIndex = 3;
            // 
            // axBooleanOption
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tblMain);
            Name = "axBooleanOption";
            Size = new Size(950, 24);
            Load += new EventHandler(axBooleanOption_Load);
            ((ISupportInitialize)tblMain).EndInit();
            tblMain.ResumeLayout(false);
            ((ISupportInitialize)cbBooleanOption.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
