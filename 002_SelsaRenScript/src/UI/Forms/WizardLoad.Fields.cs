/*
 * Holds static state shared by all WizardLoad instances, plus a three-flag callback type.
 */
using System.Collections.Generic;

namespace SelsaRen.Script.UI.Forms
{
    internal partial class WizardLoad : DevExpress.XtraEditors.XtraForm
    {
        static List<SelsaRen.Script.UI.Controls.AxSelectDbs.DatabaseShow> cachedDatabases = new List<Controls.AxSelectDbs.DatabaseShow>();
        /// <summary>
        /// Static, so these paths persist between form instances; both start at the same default.
        /// </summary>
        static string lastExportPath = Constants.DefaultPath;
        static string lastImportPath = Constants.DefaultPath;

        internal delegate void ConnectionCheckedEventHandler(bool all, bool reset, bool connectionSuccess);
    }
}
