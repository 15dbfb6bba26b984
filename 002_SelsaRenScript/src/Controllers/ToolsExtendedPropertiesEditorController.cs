/*
 * Opens the extended-property editor for a database picked through a login dialog. Execute builds
 * a CurrentSession from connection parameters saved in ApplicationOptions, or else from the open
 * project's database settings and first checked database, and passes it to ShowLoginForm. On OK
 * the session is saved back to the options and the server is probed. An Azure server whose version
 * string lacks the supported release gets a warning and the login dialog again. Update enables the
 * command only outside run mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.ExtendedPropertyEditor;

namespace SelsaRen.Script.Controllers
{
    ///<summary>
    /// Controller class for adding, updating and deleting extended properties in database.
    ///</summary>
    class ToolsExtendedPropertiesEditorController : IController
    {
        /// <summary>
        /// Command key that Update passes to ToggleCommandEnabledState.
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Generates the class instance.
        /// </summary>
        /// <param name="key"></param>
        public ToolsExtendedPropertiesEditorController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Performs all the necessary actions
        /// </summary>
        public void Execute()
        {
            // Keeps a WaitingOperation on the main form for the whole sequence, modal dialogs
            // included, until Execute returns.
            using (new WaitingOperation(MainForm.Instance))
            {
                CurrentSession session = new CurrentSession();
                // Saved parameters take priority. Because of the else-if, parameters that exist
                // but fail to parse as XML leave the session at its defaults, and the project's
                // settings are not used instead.
                if (!string.IsNullOrEmpty(ApplicationOptions.Instance.ExtPropertyEditorConnectionParameters))
                {
                    try
                    {
                        session.AsXml = ApplicationOptions.Instance.ExtPropertyEditorConnectionParameters;
                    }
                    catch (System.Xml.XmlException) {}
                }
                else if (ScriptProject.Instance.Model != null)
                {
                    // With no saved parameters and a loaded model, the project's connection
                    // settings are copied field by field.
                    session.AuthenticationMethod = ScriptProject.Instance.Database.DatabaseInfo.AuthenticationMethod;
                    session.ServerName = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
                    session.TrustedConnection = ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection;
                    session.Login = ScriptProject.Instance.Database.DatabaseInfo.Login;
                    session.Password = ScriptProject.Instance.Database.DatabaseInfo.Password;
                    session.StoreEncryptedPassword = ScriptProject.Instance.Database.DatabaseInfo.StoreEncryptedPassword;
                    session.Timeout = ScriptProject.Instance.Database.DatabaseInfo.Timeout;
                    session.ExecutionTimeout = ScriptProject.Instance.Database.DatabaseInfo.ExecutionTimeout;
                    session.Encrypt = ScriptProject.Instance.Database.DatabaseInfo.Encrypt;

                    // Only the first checked database is preselected; with none checked,
                    // DatabaseName stays unset.
                    List<CoreProject.DBInfo> dbs = ScriptProject.Instance.Model.GetCheckedDbs();
                    if (dbs.Count > 0)
                    {
                        session.DatabaseName = dbs[0].Name;
                    }
                }
                
                ShowLoginForm(session);
            }
        }
        /// <summary>
        /// Displays login form for inserting diferent server and/or database or login 
        /// </summary>
        /// <param name="sess"> <see cref="CurrentSession"/> instance</param>
        private void ShowLoginForm(CurrentSession sess)
        {  
            using (FormLogonEx frmLogin = new FormLogonEx(sess))
            {
                frmLogin.HelpButton = true;
                frmLogin.AzureAuthenticationEnabled = true;
                if (frmLogin.ShowDialog() == DialogResult.OK)
                {
                    // Saved before the Azure check, so a server rejected below is still where the
                    // next Execute starts.
                    ApplicationOptions.Instance.ExtPropertyEditorConnectionParameters = sess.AsXml;
                    //Check if database currently selected is Azure database and if it supports extended properties
                    Database db = new Database(sess as IDatabaseInfo);
                    bool IsAzure = false;
                    bool IsAzureSupportingExProp = false;
                    // Any failure while connecting or querying leaves both flags false, so the
                    // editor still opens.
                    try
                    {
                        db.Connect();
                        IsAzure = db.IsSQLAzure;
                        if (IsAzure)
                        {
                            System.Data.DataTable dt = db.ExecuteQuery("Select @@version");
                            // For example, a version string containing "Microsoft SQL Azure (RTM)
                            // - 12.0" counts as supporting extended properties; any other Azure
                            // version string does not.
                            IsAzureSupportingExProp = dt.Rows[0].ItemArray[0].ToString().Contains("Microsoft SQL Azure (RTM) - 12.");
                        }
                        System.Data.DataTable editionTable = db.ExecuteQuery("Select SERVERPROPERTY('EngineEdition')");
                        int engineEdition = (int)editionTable.Rows[0].ItemArray[0];
                    }
                    catch (Exception) { }
                    finally
                    {
                        // Runs whether or not the probe succeeded.
                        db.CloseConnection();
                    }

                    if (IsAzure && !IsAzureSupportingExProp)
                    {
                        SelsaRen.Common.UI.Forms.MetroMessage.Warning(MainForm.Instance,
                            Properties.strings.AzureNotSupportingExProp, MessageBoxButtons.OK);
                        // Reopens the login dialog on the same session. The return keeps the
                        // editor from opening for the rejected server, and each rejection adds one
                        // nested call.
                        ShowLoginForm(sess);
                        return;
                    }

                    // Opens the editor modally for the MS_Description property on the accepted
                    // session.
                    using (ExtendedPropertiesEditorForm f = new ExtendedPropertiesEditorForm(
                        MainForm.Instance, sess, "MS_Description", true))
                    {
                        f.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables this action
        /// </summary>
        public void Update()
        {
            // Enabled only while the main form is not in run mode.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
        }
    }
}
