/*
 * Sends a script file to the editor chosen by an EditorType value. The built-in editor types go to
 * OpenEditorInternal.OpenScript with the caption, icon and no-execute flag, and each Management
 * Studio type goes to OpenEditorInternal.OpenManagementStudio. Other launches a user-configured
 * command line: its placeholders are filled from the session and file path, then it is split into
 * an executable and arguments and started through the shell.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

using SelsaRen.Common.Db;
using SelsaRen.Common.Editor;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Application.SelsaRenComponents;
using SelsaRen.Common.Enums;
using SelsaRen.Common.Misc;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI.Core
{
    public class EditorHelperInternal
    {
        /// <summary>
        /// Placeholder tokens in the external editor template, matched literally and
        /// case-sensitively by StringBuilder.Replace.
        /// </summary>
        private const string dbDelimiter = "%Database%";
        private const string fileDelimiter = "%FilePath%";
        private const string passwordDelimiter = "%Password%";
        private const string serverDelimiter = "%Server%";
        private const string userDelimiter = "%Username%";

        public static void ShowScript(IDatabaseInfo session, string caption,
                                       string fileName, bool noExecute,
                                       System.Drawing.Icon logoIcon,
                                       EditorType editor, string externalEditor)
        {
            // An EditorType value without a case here does nothing and shows no message.
            switch (editor)
            {
                case EditorType.AEC:
                    {
                        OpenEditorInternal.OpenScript(session, fileName, (EditorType.AEC), noExecute, caption, logoIcon);
                    }
                    break;
                // OpenScript opens its own editor only for AEC, so AEEX passed on here ends in
                // OpenManagementStudio.
                case EditorType.AEEX:
                    {
                        OpenEditorInternal.OpenScript(session, fileName, (EditorType.AEEX), noExecute, caption, logoIcon);
                    }
                    break;
                case EditorType.SQLSMS90:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.SQLSMS100:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.SQLSMS110:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.SQLSMS120:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.SQLSMS130:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.SQLSMS140:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.SQLSMS150:
                    {
                        OpenEditorInternal.OpenManagementStudio(session, fileName);
                    }
                    break;
                case EditorType.Other:
                    {
                        OpenExternalEditor(session, fileName, externalEditor);
                    }
                    break;
            }
        }
        /// <summary>
        /// Fills the template in a single pass per token. For example, "ed.exe %FilePath% -s
        /// %Server%" with server S1 becomes "ed.exe", the path as returned by
        /// Commons.EncloseInQuotes, then "-s S1".
        /// </summary>
        private static string GetInstantiatedCmdLine(string cmdLine, IDatabaseInfo dbInfo, string filepath)
        {
            StringBuilder builder = new StringBuilder(cmdLine);
            // With no database info, the server, database, user and password tokens stay in the
            // text, but the file token is still replaced.
            if (dbInfo != null)
            {
                builder.Replace(serverDelimiter, dbInfo.ServerName);
                builder.Replace(dbDelimiter, dbInfo.DatabaseName);
                // Null or empty login and password become empty strings, so their tokens are
                // removed rather than left in place.
                builder.Replace(userDelimiter, ((!string.IsNullOrEmpty(dbInfo.Login)) ? dbInfo.Login : ""));
                builder.Replace(passwordDelimiter, (!string.IsNullOrEmpty(dbInfo.Password)) ? dbInfo.Password : "");
            }

            builder.Replace(fileDelimiter, Commons.EncloseInQuotes(filepath));
            return builder.ToString();
        }
        private static void OpenExternalEditor(IDatabaseInfo session, string fileName, string externalEditor)
        {
            Process proc = new Process();
            // Shell execution lets FileName be any program or document the shell can resolve, not
            // only a full executable path.
            proc.StartInfo.UseShellExecute = true;
            string exe, args;
            // The command line is split only after the placeholders are filled, so quoted
            // substituted values take part in the split.
            if (!StrUtils.SplitCmdLine(GetInstantiatedCmdLine(externalEditor, session, fileName), out exe, out args))
            {
                MetroMessage.Info(MainForm.Instance, "Can't parse external editor string");
            }
            proc.StartInfo.FileName = exe;
            proc.StartInfo.Arguments = args;
            try
            {
                // Any start failure is reported to the user as a warning naming the executable and
                // is not rethrown to the caller.
                proc.Start();
            }
            catch (Exception)
            {
                MetroMessage.Warning(MainForm.Instance, string.Format("Can't start external editor\r\n{0}", exe), MessageBoxButtons.OK);
            }
        }
    }
}
