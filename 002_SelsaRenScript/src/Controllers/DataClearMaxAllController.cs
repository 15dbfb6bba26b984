/*
 * Clears the Top value of every row in the data grid once the user confirms, and keeps the command
 * that triggers it enabled and visible in step with MainForm modes. Execute treats the grid's
 * DataSource as a collection of data rows, marks the project dirty after changing them and
 * refreshes the grid in every case. Update gates the command on MainForm flags.
 */
using System.Windows.Forms;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Controller for clear all max data
    /// </summary>
    internal class DataClearMaxAllController : IController
    {
        private readonly string m_key;
        private bool m_visiblityState;

        /// <summary>
        /// Create instance of <see cref="DataClearMaxAllController"/>
        /// </summary>
        /// <param name="key">Controller key</param>
        public DataClearMaxAllController(string key)
        {
            m_key = key;
            m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Data;
        }
        
        /// <summary>
        /// Execute controller behavior
        /// </summary>
        public void Execute()
        {
            // DataSource must be an ICollection of CoreProject.DataRow. A null or empty source
            // skips the question and goes straight to the refresh.
            if (MainForm.Instance.GrdData.DataSource != null && ((System.Collections.ICollection)MainForm.Instance.GrdData.DataSource).Count > 0)
            {
                // Only Yes changes rows; No and Cancel leave both the rows and the dirty flag
                // untouched.
                if (MetroMessage.Question(MainForm.Instance, strings.ClearMaxValueAll, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    foreach (CoreProject.DataRow row in (System.Collections.ICollection)MainForm.Instance.GrdData.DataSource)
                        row.Top = -1;

                    CoreProject.ScriptProject.Instance.IsDirty = true;
                }
            }
            MainForm.Instance.GrdData.RefreshData();
        }

        /// <summary>
        /// Update controller
        /// </summary>
        public void Update()
        {
            bool state = !MainForm.Instance.RunMode & MainForm.Instance.LoadMode & MainForm.Instance.ObjectMode;

            MainForm.Instance.ToggleCommandEnabledState(m_key, state);

            if (m_visiblityState != (MainForm.Instance.VisibleMode == Enums.GridMode.Structure))
            {
                MainForm.Instance.ToggleCommandVisibility(m_key, MainForm.Instance.VisibleMode == Enums.GridMode.Data);
                m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Structure;

            }
        }
    }
}
