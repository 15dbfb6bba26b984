using System;
using System.IO;
using System.Text;
using System.Xml;

namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// A project kept as an XML document: one root element whose child elements hold the parts a
    /// product writes (connection, options, selection ...), with the file state the UI shows.
    /// </summary>
    public abstract class Project
    {
        #region Constants

        private const string ROOT = "Project";
        private const string VERSION = "Version";
        private const string APP_NAME = "AppName";

        #endregion

        #region Fields

        /// <summary>The project document.</summary>
        protected XmlDocument m_doc = new XmlDocument();

        private string m_projectFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        #endregion

        #region Constructors

        protected Project()
        {
            New();
        }

        #endregion

        #region Delegates and Events

        /// <summary>Tells which file an action was done on.</summary>
        public delegate void FileActionEvent(string fileName);

        /// <summary>Raised after the project was written to a file.</summary>
        public event FileActionEvent FileSave;

        #endregion

        #region Properties

        /// <summary>Extension of the product's project files, without the dot.</summary>
        public abstract string CurrentExt { get; }

        /// <summary>File dialog filter for the product's project files.</summary>
        public abstract string Filter { get; }

        /// <summary>Folder where projects are saved by default.</summary>
        public virtual string ProjectFolder
        {
            get { return m_projectFolder; }
            set { m_projectFolder = value; }
        }

        /// <summary>Full path of the project file; empty for a project never saved or loaded.</summary>
        public string FileName { get; set; }

        /// <summary>The file name without folder and extension.</summary>
        public string FileNameOnly
        {
            get { return Path.GetFileNameWithoutExtension(FileName ?? string.Empty); }
        }

        /// <summary>The name shown for the project: its file name, or "*" while it has none.</summary>
        public string ProjectName
        {
            get { return string.IsNullOrEmpty(FileName) ? "*" : FileNameOnly; }
        }

        /// <summary>Same as <see cref="ProjectName"/>.</summary>
        public string Name
        {
            get { return ProjectName; }
        }

        /// <summary>What the UI calls this kind of file, e.g. "Project".</summary>
        public string FileTypeName { get; set; }

        public bool IsDirty { get; set; }

        /// <summary>True until the project is first saved or loaded.</summary>
        public bool IsNew { get; set; }

        /// <summary>Whether the project has a file on disk.</summary>
        public bool IsExists { get; set; }

        /// <summary>Version of the product that wrote the document (a root attribute).</summary>
        public string Version
        {
            get { return xe.GetAttribute(VERSION); }
            set { xe.SetAttribute(VERSION, value); }
        }

        /// <summary>Name of the product that wrote the document (a root attribute).</summary>
        public string AppName
        {
            get { return xe.GetAttribute(APP_NAME); }
            set { xe.SetAttribute(APP_NAME, value); }
        }

        /// <summary>The root element of the document, created when the document is empty.</summary>
        protected XmlElement xe
        {
            get
            {
                if (m_doc.DocumentElement == null)
                {
                    m_doc.AppendChild(m_doc.CreateElement(ROOT));
                }
                return m_doc.DocumentElement;
            }
        }

        #endregion

        #region Methods

        /// <summary>Writes the product's settings into the document before it is saved.</summary>
        public abstract void FillProjectDocument();

        /// <summary>Reads the product's settings from the loaded document; false when they are not valid.</summary>
        public abstract bool ReadProjectDocument(bool firstTime);

        /// <summary>
        /// The root's child element with this name, created when missing.
        /// </summary>
        public XmlElement GetXmlElement(string name)
        {
            XmlElement element = xe[name];
            if (element == null)
            {
                element = m_doc.CreateElement(name);
                xe.AppendChild(element);
            }
            return element;
        }

        /// <summary>
        /// Starts an empty, unsaved project.
        /// </summary>
        public void New()
        {
            m_doc.RemoveAll();
            FileName = string.Empty;
            FileTypeName = ROOT;
            IsNew = true;
            IsDirty = false;
            IsExists = false;
        }

        /// <summary>
        /// Loads the project file; false when it is not a valid project.
        /// </summary>
        public bool LoadFromFile(string fileName)
        {
            return DoLoad(fileName);
        }

        /// <summary>
        /// Writes the project to <paramref name="fileName"/> (the product's extension is added when
        /// it has none, the project folder when it is not a full path) and raises <see cref="FileSave"/>.
        /// </summary>
        public void Save(string fileName)
        {
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
            {
                fileName += "." + CurrentExt;
            }
            if (!Path.IsPathRooted(fileName))
            {
                fileName = Path.Combine(ProjectFolder, fileName);
            }

            File.WriteAllText(fileName, GetProjectAsXml(), Encoding.Unicode);
            FileName = fileName;
            IsNew = false;
            IsDirty = false;
            IsExists = true;
            if (FileSave != null)
            {
                FileSave(fileName);
            }
        }

        /// <summary>
        /// Reads the file into the document and the product's settings from it.
        /// </summary>
        protected virtual bool DoLoad(string fileName)
        {
            m_doc.Load(fileName);
            if (!ReadProjectDocument(true))
            {
                return false;
            }
            FileName = fileName;
            IsNew = false;
            IsDirty = false;
            IsExists = true;
            return true;
        }

        /// <summary>
        /// The document, filled with the product's settings, as XML text.
        /// </summary>
        protected virtual string GetProjectAsXml()
        {
            FillProjectDocument();
            return m_doc.OuterXml;
        }

        #endregion
    }
}
