/*
 * Clears the Top value of the rows selected in the grid once the user confirms, and gates the
 * command on MainForm modes. Execute takes the selection from MainForm, sets Top to -1 on each row
 * and flags the project as dirty. It refreshes the grid whether or not anything changed.
 */
using System.Windows.Forms;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Controller for clear max data
    /// </summary>
    internal class DataClearMaxController : IController
    {
        private readonly string m_key;
        private bool m_visiblityState;

        /// <summary>
        /// Create instance of <see cref="DataClearMaxController"/>
        /// </summary>
        /// <param name="key">Controller key</param>
        public DataClearMaxController(string key)
        {
            m_key = key;
            m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Data;
        }

        /// <summary>
        /// Execute controller behavior
        /// </summary>
        public void Execute()
        {
            BaseRow[] objects = MainForm.Instance.GetSelectedObjects();
            // A null or empty selection skips the question. Every selected object must be a
            // DataRow, or the cast in the loop throws.
            if (objects != null && objects.Length > 0)
            {
               if (MetroMessage.Question(MainForm.Instance, strings.ClearMaxValue, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    foreach (BaseRow row in  objects)
                        ((DataRow)row).Top = -1;

                    ScriptProject.Instance.IsDirty = true;
                }
            }
            MainForm.Instance.GrdData.RefreshData();
        }

        /// <summary>
        /// Update controller
        /// </summary>
        public void Update()
        {
            // Unlike the clear-all command, enabling here also needs SelectedObjectMode to be set.
            bool state = !MainForm.Instance.RunMode & MainForm.Instance.LoadMode & MainForm.Instance.SelectedObjectMode & MainForm.Instance.ObjectMode;

            MainForm.Instance.ToggleCommandEnabledState(m_key, state);

            if (m_visiblityState != (MainForm.Instance.VisibleMode == Enums.GridMode.Structure))
            {
                MainForm.Instance.ToggleCommandVisibility(m_key, MainForm.Instance.VisibleMode == Enums.GridMode.Data);
                m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Structure;
            }
        }
    }
}
