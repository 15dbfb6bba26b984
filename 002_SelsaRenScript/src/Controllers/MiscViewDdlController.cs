/*
 * Opens the DDL of the selected object in a text editor. Only BaseRow and FileRow selections are
 * handled; no selection, or any other type, does nothing. Under a waiting indicator it first lets
 * pending UI messages run, then waits until lazy loading ends, then builds the editor name and
 * text from the row.
 */
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Editor;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.UI.Core;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// View DDl
    /// </summary>
    internal class MiscViewDdlController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public MiscViewDdlController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            object oObject = MainForm.Instance.GetSelectedObject();
            BaseRow baseRow = oObject as BaseRow;

            if (oObject != null)
            {
                // The as-cast above yields null for a FileRow, so this test lets both row types
                // through, and the branch below tells them apart.
                if (baseRow != null || oObject is FileRow)
                {
                    using (new WaitingOperation(MainForm.Instance))
                    {
                        // DoEvents processes queued window messages before the thread enters the
                        // sleep loop below.
                        Application.DoEvents();

                        //Wait to lazy mode to complete
                        while (MainForm.Instance.LazyLoadMode)
                        {
                            // The flag is checked every 300 ms, and the loop ends only when
                            // LazyLoadMode becomes false.
                            System.Threading.Thread.Sleep(300);
                        }

                        bool readOnly = true;
                        bool useDocking = true;
                        bool useTransactions = true;
                        string fileName;

                        if (baseRow != null)
                        {
                            // Database rows open read-only, named by owner and name as set by the
                            // OwnerQualification option.
                            fileName = ApplicationOptions.GetQualifyName(baseRow.Owner, baseRow.Name, ApplicationOptions.Instance.OwnerQualification);
                            OpenEditorInternal.ScriptText = baseRow.Ddl;
                        }
                        else
                        {
                            FileRow fileRow = (FileRow)oObject;
                            // File rows stay editable and use their Identifier as the editor name.
                            readOnly = false;
                            fileName = fileRow.Identifier;
                            OpenEditorInternal.ScriptText = fileRow.Ddl;
                        }

                        OpenEditorInternal.OpenApexEditor(ScriptProject.Instance.Database.DatabaseInfo, string.Empty, useDocking,
                            fileName, EditorType.Text, readOnly, true, new Point[] { }, useTransactions);
                    }
                }
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // The command is enabled only outside run mode, with LoadMode, SelectedObjectMode and
            // ObjectMode on and SelectedMode off.
            bool bVisible = !MainForm.Instance.RunMode && MainForm.Instance.LoadMode && !MainForm.Instance.SelectedMode && MainForm.Instance.SelectedObjectMode && MainForm.Instance.ObjectMode;
            MainForm.Instance.ToggleCommandEnabledState(m_key, bVisible);
        }
    }
}
