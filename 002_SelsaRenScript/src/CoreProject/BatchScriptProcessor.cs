/*
 * Holds the settings for generating a batch script and writes that script together with its side
 * files. Most properties are plain flags or file paths, and many raise PropertyChanged so bound
 * views can refresh. ApplicationArgs and Update both pass the whole object to
 * BatchScriptGenerator.GetScript to render the current script text. SaveBatchFile asks the user
 * for a .bat location and adopts its folder and name as the shared output folder and default name.
 * It then writes every enabled side file, and finally writes the script with its %Path% and %Name%
 * tokens filled. The constructor also sets Database and Template on the shared TagsHelper
 * instance, so creating one changes state other code may read.
 */
using SelsaRen.Common.SC.Core.Bundling;
using SelsaRen.Common.Scripting.Base;
using SelsaRen.Script.Engine;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace SelsaRen.Script.CoreProject
{
    public class BatchScriptProcessor : System.ComponentModel.INotifyPropertyChanged
    {
        private string m_defaultName;
        private bool m_exportArgFile;
        private bool m_exportEmbeddedPostScript,
            m_exportEmbeddedPreScript;
        private bool m_exportFolderMapping;
        private bool m_exportObjectFooter,
            m_exportObjectHeader;
        private bool m_exportScriptFooter,
            m_exportScriptHeader;
        private bool m_exportSelectedObjects;
        private bool m_exportVerboseToLog;
        private bool m_force;
        private bool m_includeProjectFile;
        private bool m_isOutput;
        private string m_ObjectFooter;
        private string m_OutputPath;
        private string m_PostScript;
        private string m_PrePath;
        private string m_projectFileName;
        private string m_ScriptFooter;
        private string m_ScriptHeader;
        private string m_ScriptObjectHeader;
        private bool m_verbose;
        /// <summary>
        /// Echo suppression and returning an error code start enabled; every other flag field
        /// starts false.
        /// </summary>
        private bool m_isEchoDisabled = true;
        private bool m_returnErrorCode = true;

        public BatchScriptProcessor()
        {
            TagsHelper.Instance.Database = ScriptProject.Instance.GetDbsName("_");
            // The filename template depends on the project's Granularity option: the single-file
            // template when it is off, the package-name template when it is on.
            if (!ScriptProject.Instance.Options.Granularity)
            {
                TagsHelper.Instance.Template = ApplicationOptions.Instance.FilenameTemplateSingle;
            }
            else
            {
                TagsHelper.Instance.Template = ApplicationOptions.Instance.PackagenameTemplate;
            }
            // The default name comes from the TagsHelper configured just above.
            // m_batchOutputFolder already holds Constants.DefaultPath here, because field
            // initializers run before the constructor body. So each side-file path below is that
            // value directly followed by a prefix and a yyyyMMdd_HH-mm-ss timestamp, such as
            // Pre_script_<yyyyMMdd>_<HH-mm-ss>.sql. These paths are built only once; later changes
            // to the output folder do not move them unless their own properties are set.
            m_defaultName = TagsHelper.Instance.GetFilenameSingle();
            //User defined output file names
            m_ScriptHeader = $"{m_batchOutputFolder}{@"Script_header_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}.sql";
            m_ScriptFooter = $"{m_batchOutputFolder}{@"Script_footer_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}.sql";
            m_ScriptObjectHeader = $"{m_batchOutputFolder}{@"Object_header_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}.sql";
            m_ObjectFooter = $"{m_batchOutputFolder}{@"Object_footer_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}.sql";
            m_PrePath = $"{m_batchOutputFolder}{@"Pre_script_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}.sql";
            m_PostScript = $"{m_batchOutputFolder}{@"Post_script_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}.sql";
            // OutputPath is independent of the batch output folder and starts at the local
            // application log directory.
            m_OutputPath = Commons.LocalAppLogDirectory;
        }  

        #region Properties
        /// <summary>
        /// Backing field shared by BatchProjectPath and OutputFolder. SaveBatchFile overwrites it
        /// with the chosen file's directory, and it is the base for the folder-mapping,
        /// selected-objects and temp XML files.
        /// </summary>
        private string m_batchOutputFolder = Constants.DefaultPath;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Rendered anew on each read by passing this object to BatchScriptGenerator.GetScript, so
        /// it reflects the current settings. Unlike Update, any %Path% and %Name% tokens are left
        /// as produced.
        /// </summary>
        public string ApplicationArgs
        {
            get
            {
                return BatchScriptGenerator.GetScript(this);
            }
        }

        public string ApplicationCom
        {
            get
            {
                return BatchScriptGenerator.INSTALLED_PATH_WITH_COM_FILE;
            }
        }

        /// <summary>
        /// Same field as OutputFolder; only this setter raises PropertyChanged.
        /// </summary>
        public string BatchProjectPath
        {
            get => m_batchOutputFolder;
            set
            {
                m_batchOutputFolder = value;
                OnPropertyChanged();
            }
        }

        public string DefaultName
        {
            get => m_defaultName;
            set
            {
                m_defaultName = value;
                OnPropertyChanged();
            }
        }

        public bool ExportArgFile
        {
            get => m_exportArgFile;
            set => m_exportArgFile = value;
        }

        public bool ExportEmbeddedPostScript
        {
            get => m_exportEmbeddedPostScript;
            set => m_exportEmbeddedPostScript = value;
        }

        public bool ExportEmbeddedPreScript
        {
            get => m_exportEmbeddedPreScript;
            set => m_exportEmbeddedPreScript = value;
        }

        public bool ExportFolderMapping
        {
            get => m_exportFolderMapping;
            set
            {
                m_exportFolderMapping = value;
                OnPropertyChanged();
            }
        }

        public bool ExportObjectFooter
        {
            get => m_exportObjectFooter;
            set => m_exportObjectFooter = value;
        }

        public bool ExportObjectHeader
        {
            get => m_exportObjectHeader;
            set => m_exportObjectHeader = value;
        }

        public bool ExportScriptFooter
        {
            get => m_exportScriptFooter;
            set => m_exportScriptFooter = value;
        }

        public bool ExportScriptHeader
        {
            get => m_exportScriptHeader;
            set => m_exportScriptHeader = value;
        }

        public bool ExportSelectedObjects
        {
            get => m_exportSelectedObjects;
            set
            {
                m_exportSelectedObjects = value;
                OnPropertyChanged();
            }
        }

        public bool ExportVerboseMessageLog
        {
            get => m_exportVerboseToLog;
            set
            {
                m_exportVerboseToLog = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GetorSet for Force version flag
        /// </summary>
        public bool Force
        {
            get => m_force;
            set
            {
                m_force = value;
                OnPropertyChanged();
            }
        }

        public bool IncludeProjectFile
        {
            get => m_includeProjectFile;
            set
            {
                m_includeProjectFile = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setters that compare first, like this one, raise PropertyChanged only on an actual
        /// change; the others raise it on every assignment.
        /// </summary>
        public bool IsEchoDisabled
        {
            get => m_isEchoDisabled;
            set
            {
                if (m_isEchoDisabled != value)
                {
                    m_isEchoDisabled = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsOutput
        {
            get => m_isOutput;
            set
            {
                if (m_isOutput != value)
                {
                    m_isOutput = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ObjectFooter
        {
            get => m_ObjectFooter;
            set
            {
                m_ObjectFooter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Writes the same field as BatchProjectPath but raises no PropertyChanged, so bound views
        /// of BatchProjectPath are not told of the change.
        /// </summary>
        public string OutputFolder
        {
            get => m_batchOutputFolder;
            set => m_batchOutputFolder = value;
        }

        public string OutputPath
        {
            get => m_OutputPath;
            set
            {
                if (m_OutputPath != value)
                {
                    m_OutputPath = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Get or Set PostScript file
        /// </summary>
        public string PostScript
        {
            get => m_PostScript;
            set
            {
                if (m_PostScript != value)
                {
                    m_PostScript = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Get or Set Prescript file
        /// </summary>
        public string PrePath
        {
            get => m_PrePath;
            set
            {
                if (m_PrePath != value)
                {
                    m_PrePath = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ProjectFileName
        {
            get => m_projectFileName;
            set
            {
                if (m_projectFileName != value)
                {
                    m_projectFileName = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ReturnErrorCode
        {
            get => m_returnErrorCode;
            set
            {
                if (m_returnErrorCode != value)
                {
                    m_returnErrorCode = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ScriptFooter
        {
            get => m_ScriptFooter;
            set
            {
                m_ScriptFooter = value;
                OnPropertyChanged();
            }
        }

        public string ScriptHeader
        {
            get => m_ScriptHeader;
            set
            {
                if (m_ScriptHeader != value)
                {
                    m_ScriptHeader = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ScriptObjectHeader
        {
            get => m_ScriptObjectHeader;
            set
            {
                if (m_ScriptObjectHeader != value)
                {
                    m_ScriptObjectHeader = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Verbose
        {
            get => m_verbose;
            set
            {
                m_verbose = value;
                // Turning Verbose off also clears the log-export flag through its field.
                // ExportVerboseMessageLog is then false but raises no PropertyChanged of its own,
                // and turning Verbose on leaves that flag untouched.
                if (!m_verbose)
                {
                    m_exportVerboseToLog = m_verbose;
                }
                OnPropertyChanged();
            }
        }

        #endregion Properties

        /// <summary>
        /// Writes each side file whose flag is set, in a fixed order: pre-script, post-script,
        /// object header, object footer, script header, script footer, folder mapping, selected
        /// objects. Existing files at those paths are overwritten, and an exception from any write
        /// stops the ones after it.
        /// </summary>
        public void ExportComponents()
        {
            if (m_exportEmbeddedPreScript)
            {
                ExportPreScriptFile();
            }

            if (m_exportEmbeddedPostScript)
            {
                ExportPostScriptFile();
            }

            if (m_exportObjectHeader)
            {
                ExportObjectHeaderFile();
            }

            if (m_exportObjectFooter)
            {
                ExportObjetFooterFile();
            }

            if (m_exportScriptHeader)
            {
                ExportScriptHeaderFile();
            }

            if (m_exportScriptFooter)
            {
                ExportScriptFooterFile();
            }

            if (m_exportFolderMapping)
            {
                ExportFolderMappingFile();
            }

            if (m_exportSelectedObjects)
            {
                ExportSelectedObjectsToXML();
            }
        }

        /// <summary>
        /// Returns the output folder directly followed by Project_ and a yyyyMMdd_HH-mm-ss
        /// timestamp, with no extension.
        /// </summary>
        public string GetProjectFileDefault()
        {
            return $"{m_batchOutputFolder}{@"Project_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss")}";
        }

        /// <summary>
        /// Returns false and writes nothing if the dialog is cancelled or gives no file name;
        /// otherwise returns true after the side files and the batch file are written.
        /// </summary>
        internal bool SaveBatchFile(string batchContent)
        {
            XtraSaveFileDialog sfd = new XtraSaveFileDialog();
            sfd.Reset();
            sfd.Filter = "Batch script| *.bat";
            sfd.FileName = "BatchScript_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HH-mm-ss");
            sfd.InitialDirectory = m_batchOutputFolder;
            sfd.RestoreDirectory = false;
            if (sfd.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(sfd.FileName))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(sfd.FileName);
                // Drops the last four characters, which are the ".bat" extension when the filter's
                // extension is used, so "Deploy.bat" gives "Deploy". This name and the folder
                // below replace the defaults for the rest of the object's life.
                m_defaultName = fileInfo.Name.Remove(fileInfo.Name.Length - 4);
                // The folder must be updated before the exports, because the folder-mapping and
                // selected-objects files are named from it and the default name. The header,
                // footer and pre/post script files keep the paths held in their properties.
                m_batchOutputFolder = fileInfo.DirectoryName;
                //export files
                if (m_exportEmbeddedPreScript)
                {
                    ExportPreScriptFile();
                }

                if (m_exportEmbeddedPostScript)
                {
                    ExportPostScriptFile();
                }

                if (m_exportObjectHeader)
                {
                    ExportObjectHeaderFile();
                }

                if (m_exportObjectFooter)
                {
                    ExportObjetFooterFile();
                }

                if (m_exportScriptHeader)
                {
                    ExportScriptHeaderFile();
                }

                if (m_exportScriptFooter)
                {
                    ExportScriptFooterFile();
                }

                if (m_exportFolderMapping)
                {
                    ExportFolderMappingFile();
                }

                if (m_exportSelectedObjects)
                {
                    ExportSelectedObjectsToXML();
                }
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter($"{sfd.FileName}"))
                {
                    // Token replacement ignores case, so %path% and %PATH% are filled too; unlike
                    // Update, doubled backslashes are not collapsed here.
                    batchContent = Regex.Replace(batchContent, "%Path%", m_batchOutputFolder, RegexOptions.IgnoreCase);
                    batchContent = Regex.Replace(batchContent, "%Name%", m_defaultName, RegexOptions.IgnoreCase);
                    sw.Write(batchContent);
                    sw.Close();
                }
                // Records the saved batch file's full path on the shared project.
                ScriptProject.Instance.BatchScriptLocation = sfd.FileName;
                return true;
            }

            return false;
        }

        internal string Update()
        {
            // Fills %Path% and %Name% in the generated script, then turns every doubled backslash
            // into a single one. For example, folder "C:\out\" with "%Path%\%Name%" and name
            // "Deploy" gives "C:\out\\Deploy", which becomes "C:\out\Deploy".
            return Regex.Replace(Regex.Replace(BatchScriptGenerator.GetScript(this), "%Path%", m_batchOutputFolder, RegexOptions.IgnoreCase), "%Name%", m_defaultName, RegexOptions.IgnoreCase).Replace(@"\\", @"\");
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the calling property's name, so setters call this without
            // arguments.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private bool ExportFolderMappingFile()
        {
            // Written to <output folder>\<default name>_folder_mapping.xml through the project's
            // MapDbTypeToFileName options.
            ScriptProject.Instance.Options.MapDbTypeToFileName.ExportToFile($"{System.IO.Path.Combine(m_batchOutputFolder, m_defaultName)}_folder_mapping.xml");
            return true;
        }

        private bool ExportObjectHeaderFile()
        {
            // Writes the project's object header text verbatim to the ScriptObjectHeader path,
            // replacing any existing file; the footer, pre-script and post-script writers below
            // follow the same pattern.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ScriptObjectHeader))
            {
                sw.Write(ScriptProject.Instance.Options.ObjHeader);
                sw.Close();
            }

            return true;
        }

        private bool ExportObjetFooterFile()
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ObjectFooter))
            {
                sw.Write(ScriptProject.Instance.Options.ObjFooter);
                sw.Close();
            }

            return true;
        }

        private bool ExportPostScriptFile()
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(PostScript))
            {
                sw.Write(ScriptProject.Instance.Options.PostScriptEmbeded);
                sw.Close();
            }

            return true;
        }

        private bool ExportPreScriptFile()
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(PrePath))
            {
                sw.Write(ScriptProject.Instance.Options.PreScriptEmbeded);
                sw.Close();
            }

            return true;
        }

        private bool ExportScriptFooterFile()
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ScriptFooter))
            {
                sw.Write(ScriptProject.Instance.Options.ScriptFooter);
                sw.Close();
            }

            return true;
        }

        private bool ExportScriptHeaderFile()
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ScriptHeader))
            {

                // Unlike the other side files, the script header text passes through
                // Commons.ReplaceOptionalOutputElements before it is written.
                string template = Commons.ReplaceOptionalOutputElements(ScriptProject.Instance.Options.ScriptHeader);
                sw.Write(template);
                sw.Close();
            }

            return true;
        }

        private bool ExportSelectedObjectsToXML()
        {
            // Builds a selection profile by saving the whole project to temp.xml in the output
            // folder and reloading it. Every SelectionStructure, SelectionData and ProjectFilter
            // element, found at any depth, is then deep-copied under a new root.
            ScriptProject.Instance.Save($"{System.IO.Path.Combine(m_batchOutputFolder, "temp")}.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load($"{System.IO.Path.Combine(m_batchOutputFolder, "temp")}.xml");
            XmlDocument newDoc = new XmlDocument();
            XmlElement pr = newDoc.CreateElement("MelroLorSelectionProfile");
            var node = doc.GetElementsByTagName("SelectionStructure");

            // Copied elements are grouped by tag in this order, not in their order in the project
            // file.
            foreach (XmlNode item in node)
            {
                XmlNode importNode = newDoc.ImportNode(item, true);
                pr.AppendChild(importNode);
            }
            var node1 = doc.GetElementsByTagName("SelectionData");
            foreach (XmlNode item in node1)
            {
                XmlNode importNode = newDoc.ImportNode(item, true);
                pr.AppendChild(importNode);
            }
            var node2 = doc.GetElementsByTagName("ProjectFilter");
            foreach (XmlNode item in node2)
            {
                XmlNode importNode = newDoc.ImportNode(item, true);
                pr.AppendChild(importNode);
            }
            newDoc.AppendChild(pr);
            // The result goes to <output folder>\<default name>_selected.xml; the temp file is
            // deleted only after this save succeeds.
            newDoc.Save($"{System.IO.Path.Combine(m_batchOutputFolder, m_defaultName)}_selected.xml");
            System.IO.File.Delete($"{System.IO.Path.Combine(m_batchOutputFolder, "temp")}.xml");
            return true;
        }

        private bool SaveArgFile()
        {
            return true;
        }
    }
}
