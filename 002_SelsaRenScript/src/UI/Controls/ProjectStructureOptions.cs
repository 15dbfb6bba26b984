using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Project options page of structure scripting: one check box per ProjectOptions flag. Options
    /// is set first, then Init builds the page, then LoadOptions/SaveOptions move the values;
    /// SetDefault puts the values of new options in the boxes.
    /// </summary>
    internal class ProjectStructureOptions : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Caption and ProjectOptions property of every box, in page order; null property = group header.
        /// </summary>
        private static readonly string[,] s_items =
        {
            { "Objects", null },
            { "Write the object name before each object", "ScriptNames" },
            { "Script DROP statements", "ScriptDrops" },
            { "Check whether the object exists (IF EXISTS)", "IncludeCheckIfExist" },
            { "Script permissions", "ScriptPermissions" },
            { "Script extended properties", "ScriptExtendedProperties" },
            { "Script collations", "ScriptCollations" },
            { "Script triggers", "IsScriptTrigger" },
            { "Script user-defined data types", "IsUddt" },
            { "Script the filegroups and partition schemes of tables", "IsFileGroups" },
            { "Script logins", "IncludeLogins" },
            { "Include dependent objects", "IncludeDependent" },
            { "Leave out system tables", "ExcludeSysTables" },
            { "Script", null },
            { "Include the ANSI options", "IncludeAnsiOptions" },
            { "Add error handling", "IncludeError" },
            { "Add USE <database>", "IsUseDb" },
            { "Create the database", "IsScriptCreateDb" },
            { "Create the filegroups", "IsScriptFilegroups" }
        };

        private readonly List<KeyValuePair<CheckEdit, PropertyInfo>> m_boxes = new List<KeyValuePair<CheckEdit, PropertyInfo>>();
        private ProjectOptions m_options;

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
            int top = 8;
            for (int i = 0; i < s_items.GetLength(0); i++)
            {
                if (s_items[i, 1] == null)
                {
                    LabelControl header = new LabelControl();
                    header.Text = s_items[i, 0];
                    header.Font = new Font(Font, FontStyle.Bold);
                    header.Location = new Point(8, top + 4);
                    Controls.Add(header);
                }
                else
                {
                    CheckEdit box = new CheckEdit();
                    box.Properties.Caption = s_items[i, 0];
                    box.Location = new Point(24, top);
                    box.Size = new Size(400, 20);
                    Controls.Add(box);
                    m_boxes.Add(new KeyValuePair<CheckEdit, PropertyInfo>(box, typeof(ProjectOptions).GetProperty(s_items[i, 1])));
                }
                top += 24;
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the options' values.
        /// </summary>
        public void LoadOptions()
        {
            foreach (KeyValuePair<CheckEdit, PropertyInfo> item in m_boxes)
            {
                item.Key.Checked = (bool)item.Value.GetValue(m_options, null);
            }
        }

        /// <summary>
        /// Writes the boxes back to the options.
        /// </summary>
        public void SaveOptions()
        {
            foreach (KeyValuePair<CheckEdit, PropertyInfo> item in m_boxes)
            {
                item.Value.SetValue(m_options, item.Key.Checked, null);
            }
        }

        /// <summary>
        /// Shows the values of new options (saved only by SaveOptions).
        /// </summary>
        public void SetDefault()
        {
            ProjectOptions defaults = new ProjectOptions();
            foreach (KeyValuePair<CheckEdit, PropertyInfo> item in m_boxes)
            {
                item.Key.Checked = (bool)item.Value.GetValue(defaults, null);
            }
        }

        #endregion
    }
}
