using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Project options page of data scripting: one check box per ProjectOptions flag, with the row
    /// limit, the GO interval and the date format beside their boxes. Used like
    /// <see cref="ProjectStructureOptions"/>.
    /// </summary>
    internal class ProjectDataOptions : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Caption and ProjectOptions property of every box, in page order.
        /// </summary>
        private static readonly string[,] s_items =
        {
            { "Add USE <database>", "IsUseDbData" },
            { "Script identity values (IDENTITY_INSERT)", "IsIdentityInsert" },
            { "Disable constraints while inserting", "ConstraintDisable" },
            { "Empty the tables first (TRUNCATE)", "Truncate" },
            { "Script distinct rows only", "IsDataDistinct" },
            { "Trim trailing spaces", "IsTrimOpt" },
            { "Add error handling", "IncludeErrorData" },
            { "Rows per table at most:", "IsRowLimit" },
            { "GO after every N rows:", "IsGoAfterNumRow" },
            { "Date format:", "IsApplyDateFormat" }
        };

        private readonly List<KeyValuePair<CheckEdit, PropertyInfo>> m_boxes = new List<KeyValuePair<CheckEdit, PropertyInfo>>();
        private ProjectOptions m_options;
        private SpinEdit m_spnRowLimit;
        private SpinEdit m_spnRowAfterGo;
        private ComboBoxEdit m_cmbDateFormat;

        #endregion

        #region Properties

        /// <summary>
        /// The options the page edits.
        /// </summary>
        public ProjectOptions Options
        {
            get { return m_options; }
            set { m_options = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the page (again, when called again).
        /// </summary>
        public void Init()
        {
            SuspendLayout();
            Controls.Clear();
            m_boxes.Clear();
            for (int i = 0; i < s_items.GetLength(0); i++)
            {
                CheckEdit box = new CheckEdit();
                box.Properties.Caption = s_items[i, 0];
                box.Location = new Point(8, 8 + i * 24);
                box.Size = new Size(250, 20);
                Controls.Add(box);
                m_boxes.Add(new KeyValuePair<CheckEdit, PropertyInfo>(box, typeof(ProjectOptions).GetProperty(s_items[i, 1])));
            }
            m_spnRowLimit = AddSpin(m_boxes[7].Key);
            m_spnRowAfterGo = AddSpin(m_boxes[8].Key);
            m_cmbDateFormat = new ComboBoxEdit();
            m_cmbDateFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbDateFormat.Items.AddRange(m_options.AvailableFormats);
            m_cmbDateFormat.Location = new Point(262, m_boxes[9].Key.Top);
            m_cmbDateFormat.Size = new Size(130, 20);
            Controls.Add(m_cmbDateFormat);
            ResumeLayout(false);
        }

        private SpinEdit AddSpin(CheckEdit box)
        {
            SpinEdit spin = new SpinEdit();
            spin.Minimum = 1;
            spin.Maximum = int.MaxValue;
            spin.Location = new Point(262, box.Top);
            spin.Size = new Size(130, 20);
            Controls.Add(spin);
            return spin;
        }

        /// <summary>
        /// Shows the options' values.
        /// </summary>
        public void LoadOptions()
        {
            ShowValues(m_options);
        }

        /// <summary>
        /// Writes the page back to the options.
        /// </summary>
        public void SaveOptions()
        {
            foreach (KeyValuePair<CheckEdit, PropertyInfo> item in m_boxes)
            {
                item.Value.SetValue(m_options, item.Key.Checked, null);
            }
            m_options.RowLimit = (int)m_spnRowLimit.Value;
            m_options.RowAfterGo = (int)m_spnRowAfterGo.Value;
            if (m_cmbDateFormat.SelectedItem != null)
            {
                m_options.DateFormat = (string)m_cmbDateFormat.SelectedItem;
            }
        }

        /// <summary>
        /// Shows the values of new options (saved only by SaveOptions).
        /// </summary>
        public void SetDefault()
        {
            ShowValues(new ProjectOptions());
        }

        private void ShowValues(ProjectOptions options)
        {
            foreach (KeyValuePair<CheckEdit, PropertyInfo> item in m_boxes)
            {
                item.Key.Checked = (bool)item.Value.GetValue(options, null);
            }
            m_spnRowLimit.Value = System.Math.Max(1, options.RowLimit);
            m_spnRowAfterGo.Value = System.Math.Max(1, options.RowAfterGo);
            m_cmbDateFormat.SelectedItem = options.DateFormat;
        }

        #endregion
    }
}
