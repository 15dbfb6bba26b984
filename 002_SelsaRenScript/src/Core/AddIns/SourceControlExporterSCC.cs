/*
 * Exports generated scripts to an SCC-configured working folder by copying them to matching paths
 * under that folder. The constructor captures the connection settings and working folder.
 * DoExportInternal builds a map from each target path to its relative source path, creates
 * first-level subfolders, and then copies each file over. Errors are gathered as text, which
 * decides the result, the message shown and the Message value.
 */
using System;
using System.Text;
using SelsaRen.Common.SC;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelsaRen.Script.Properties;
using SelsaRen.Common.SCC;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.Core.AddIns
{
    /// <summary>
    /// Export source scripts to the SCC provider.
    /// </summary>
    internal class SourceControlExporterSCC : SourceControlExporterBase
    {
        /// <summary>
        /// Taken from the connection settings once at construction, so later changes to those
        /// settings do not move the target.
        /// </summary>
        private readonly string m_workingFolder;
        private readonly ScConnectionInfo m_connection = new ScConnectionInfo();

        public SourceControlExporterSCC(ISCConnectionInfo ci, string rootScriptsFolder, ICollection<string> files)
            : base(rootScriptsFolder, files)
        {
            m_connection.Init(ci);
            m_workingFolder = m_connection.WorkingFolder;
        }
        /// <summary>
        /// Indicates wheather progress event is supported. 
        /// If so, the wait indicator will show number of processed items and processed size 
        /// instead of marquee animation
        /// </summary>
        public override bool SupportsProgressNotification
        {
            get { return false; }
        }
        protected override string WorkingFolder
        {
            get { return m_workingFolder; }
        }
        protected override bool DoExportInternal(bool silent)
        {
            MetroMessage.Info("SccSession invoked");

            StringBuilder sb = new StringBuilder();
            // Maps each full target path to its relative source path. Keys ignore case, so two
            // files differing only in case share one target and the later one wins.
            Dictionary<string, string> wantToCheckin = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // 
            // Copy the files
            // 
            foreach (string file in Files)
            {
                // A path with one segment is a root file and needs no folder. Example:
                // "Tables\Orders.sql" gives the key "<working folder>\Tables\Orders.sql" and
                // creates "<working folder>\Tables".
                string[] s = file.Split(System.IO.Path.DirectorySeparatorChar);
                if (s.Length == 1) //root
                {
                    try
                    {
                        wantToCheckin[string.Format(@"{0}\{1}", m_workingFolder, file)] = file;
                        continue;
                    }
                    catch (Exception e)
                    {
                        sb.AppendLine(e.Message);
                        continue;
                    }
                }

                try
                {
                    wantToCheckin[string.Format(@"{0}\{1}", m_workingFolder, file)] = file;
                    // Only the first-level folder s[0] is created here.
                    string dir = string.Format(@"{0}\{1}", m_workingFolder, s[0]);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }
                catch (Exception e)
                {
                    sb.AppendLine(e.Message);
                }
            }

            try
            {
                string[] scripts = new string[wantToCheckin.Keys.Count];
                wantToCheckin.Keys.CopyTo(scripts, 0);
                Dictionary<string, FileWithStatus> files = null;

                ArrayList checkout = new ArrayList();
                ArrayList add = new ArrayList();
                foreach (string script in scripts)
                {
                    FileWithStatus item;
                    if (files != null && files.TryGetValue(script, out item))
                    {
                        if ((item.Status & VCSFileStatus.STATUS_CONTROLLED) == VCSFileStatus.STATUS_CONTROLLED)
                        {
                            checkout.Add(script);
                            continue;
                        }
                    }
                    add.Add(script);
                }
                // Copy over the new/altered files
                foreach (string script in scripts)
                {
                    string srcFolderFile = Path.Combine(RootScriptFolder, wantToCheckin[script]);
                    File.Copy(srcFolderFile, script, true);
                }
            }
            catch (Exception e)
            {
                sb.AppendLine(e.Message);
            }

            // In interactive mode the user sees either the completion message or a warning with
            // the collected errors after a line break.
            if (!silent)
            {
                if (sb.Length == 0)
                {
                    MetroMessage.Info(string.Format(strings.ScUpdatingCompletedFmt, m_connection.SourceControlType));
                }
                else
                {
                    MetroMessage.Warning(string.Format(strings.ScUpdatingErrorFmt, m_connection.SourceControlType, "\n", sb), MessageBoxButtons.OK);
                }
            }

            // Any collected error fails the export, with the error text as Message, whether or not
            // the run is silent.
            if (sb.Length > 0)
            {
                Message = sb.ToString();
                return false;
            }
            // On silent success, the completion text goes into Message in place of the dialog
            // shown otherwise.
            if (silent)
            {
                Message = string.Format(strings.ScUpdatingCompletedFmt, m_connection.SourceControlType);
            }
            return true;
        }

    }
}
