/*
 * Exports scripts by copying them into the working folder of an SCC connection, without committing
 * anything. The constructor initialises a ScConnectionInfo from the given connection and keeps its
 * working folder. DoExportInternal maps each relative file name to a path under that folder,
 * creates first-level subfolders and copies the files from RootScriptFolder. It reports the
 * outcome through a dialog, Message and its return value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SelsaRen.Common.SC;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.CoreProject.AddIns
{
    /// <summary>
    ///     Export scripts to source control
    /// </summary>
    internal class SourceControlExporterSCC :SourceControlExporterBase
    {
        readonly string m_workingFolder;
        readonly ScConnectionInfo m_connection = new ScConnectionInfo();

        public SourceControlExporterSCC(ISCConnectionInfo ci, string rootScriptsFolder, ICollection<string> files)
            : base( rootScriptsFolder, files)
        {
            // Init receives whether the project's database is SQL Azure, plus false; the working
            // folder is read only after Init has filled the connection.
            m_connection.Init(ci, ScriptProject.Instance.Database.IsSQLAzure, false);

            m_workingFolder = m_connection.WorkingFolder;
        }

        public override bool SupportsProgressNotification { get { return false; } }
        protected override string WorkingFolder
        {
            get
            {
                return m_workingFolder;
            }
        }
        
        protected override bool DoExportInternal(bool silent)
        {
            MetroMessage.Info((IWin32Window)this, "SccSession invoked");

            StringBuilder errors = new StringBuilder();

            // Keys are destination paths and values the relative names. Comparison ignores case,
            // so names differing only in case collapse into one entry and the later one wins.
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (string folder in Files)
            {
                string[] p = folder.Split('\\');

                // A name with no backslash goes straight into the working folder root; "a.sql"
                // maps to W\a.sql.
                if (p.Length == 1)
                {
                    try
                    {
                        map[String.Format("{0}\\{1}", m_workingFolder, folder)] = folder;
                    }
                    catch (Exception e)
                    {
                        errors.AppendLine(e.Message);
                    }
                    continue;
                }

                try
                {
                    map[String.Format ("{0}\\{1}", m_workingFolder, folder)] = folder;

                    // Only the first segment's folder is created here: "Tables\T.sql" creates
                    // W\Tables.
                    string path = String.Format ("{0}\\{1}", m_workingFolder, p[0]);

                    if (! Directory.Exists (path))
                    {
                        Directory.CreateDirectory (path);
                    }
                }
                catch (Exception e)
                {
                    errors.AppendLine(e.Message);
                }
            }

            try
            {
                // One try covers the whole loop, so the first failed copy ends copying and its
                // message is recorded; File.Copy overwrites existing targets.
                foreach (string fullpath in map.Keys)
                {
                    File.Copy(Path.Combine(RootScriptFolder, map[fullpath]), fullpath, true);
                }
            }
            catch (Exception e)
            {
                errors.AppendLine(e.Message);
            }

            if(!silent)
            {
                if (errors.Length == 0)
                {
                    MetroMessage.Info((IWin32Window)this, String.Format(strings.ScUpdatingCompletedFmt, m_connection.SourceControlType));
                }
                else
                {
                    MetroMessage.Warning((IWin32Window)this, String.Format(strings.ScUpdatingErrorFmt, m_connection.SourceControlType,
"\n", errors), System.Windows.Forms.MessageBoxButtons.OK);                
                }
            }

            // Any error makes Message the collected error text and the result false, whether or
            // not a dialog was shown; a non-silent success leaves Message unchanged.
            if (errors.Length > 0)
            {
                Message = errors.ToString();
                return false;
            }

            if (silent)
            {
                Message = String.Format(strings.ScUpdatingCompletedFmt, m_connection.SourceControlType);
            }

            return true;
        }
    }
}
