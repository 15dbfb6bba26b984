namespace SelsaRen.Script.UI
{
	using System;
	using SelsaRen.Common.Misc;
	using System.Collections;
	using System.Windows.Forms;
	using System.IO;
	using SelsaRen.Common.UI;
	using SelsaRen.Script.CoreProject;
	using SelsaRen.Script.Properties;
	using SelsaRen.Script.UI.Forms;

	/// <summary>
	/// Represents ScriptProject factory.
	/// </summary>
	class ProjectFactory
	{
		#region Fields		
		/// <summary>
		/// Not used by any member shown here. It is held only for whoever sets and reads the
		/// property.
		/// </summary>
		private ProjectActions.IProjectAccessorFactory projectaccessfactory;
		private ArrayList recentfiles = new ArrayList();
		#endregion

		#region Properties
		public ProjectActions.IProjectAccessorFactory ProjectAccessorFactory
		{
			get
			{
				return projectaccessfactory;
			}
			set
			{
				projectaccessfactory = value;
			}
		}

		public ArrayList RecentFiles
		{
			get { return recentfiles; }
			set { recentfiles = value; }
		}
		
		#region IProject Members

		/// <summary>
		/// Gets a boolean value indicating whether project can be created from the
		/// last saved settings or not.
		/// </summary>
		/// <remarks>
		/// If the value is <B>TRUE</B>, the method <see cref="CreateNewProjectFromLastSaved"/> can be called.
		/// </remarks>
		public bool CanCreateProjectFromLastSaved
		{
			get
			{
				// This is always true, so callers may always call CreateNewProjectFromLastSaved.
				return true;
			}
		}

        /// <summary>
        /// Gets default project name depending on the currently opened project
        /// </summary>
        /// <remarks>
        /// for ex.: "Project1" or "DefaultAxscProject" or any other strings
        /// that will be used as default title of the opened project
        /// </remarks>
        public string DefaultProjectName
        {
            get
            {
                return "Project1";
            }
        }

		public string FileExtension
		{
			get
			{
				// This is the extension without a leading dot.
				return "axsc";
			}
		}

		public string FileTypeName
		{
			get
			{
				return "SelsaRen Script Project";
			}
		}

		/// <summary>
		/// Gets description of the Project
		/// </summary>
		public string DatasourceName1
		{
			get
			{
				return GuiStrings.Datasource;
			}
		}

		/// <summary>
		/// Gets description of the Output and Mode
		/// </summary>
		public string DatasourceName2
		{
			get
			{
				return GuiStrings.OutputAndMode;
			}
		}

        /// <summary>
        /// Boolean flag which indicated whether the current project has two
        /// tabs, for ex. "Source" and "Output/Mode" like for Script 
        /// </summary>
        public bool HasTwoDataSources
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the recent projects list
        /// </summary>
        public SelsaRen.Common.UI.RecentFileList RecentProjects
        {
            get
            {
                return ApplicationOptions.Instance.RecentFiles;
            }
        }
		#endregion

		#endregion

		#region Constructors

		#endregion
		
		#region Methods
		#region IProject Members

		/// <summary>
		/// Creates new instance of the project.
		/// </summary>
		/// <returns>Instance of loaded project.</returns>
		public SelsaRen.Common.Misc.Project CreateNewProject()
		{
			// New() runs first. Then the mapping flag is copied from the application options, and
			// the rest of the options come from the default option set.
			ScriptProject project = new ScriptProject();			
			project.New();
			project.Options.MapDbTypeToFileName = ApplicationOptions.Instance.MapDbTypeToFileName;
            project.Options.ImportFromXml((ProjectOptions.DefaultOptions.ExportToXmlNode()));
			return project;
		}

		/// <summary>
		/// Creates new instance of the project.
		/// </summary>
		/// <returns>Instance of loaded project.</returns>
		public SelsaRen.Common.Misc.Project CreateNewProject(string existingFile)
		{
			// This loads an existing file as the starting point for a new project. Unlike
			// OpenProjectFromFile, it does not add the file to the recent list.
			ScriptProject project = new ScriptProject();

			// A null or empty name, or a file that does not exist, throws before any load is
			// tried.
			if ((existingFile == null) || existingFile.Length == 0)
			{
				throw new ApplicationException("File name should be specified");
			}
			else if (!File.Exists(existingFile))
			{
				throw new ApplicationException("Cannot load template project");
			}

			try
			{
				// A false result from LoadFromFile is turned into an exception here. The catch
				// below then wraps that exception again.
				if (!project.LoadFromFile(existingFile))
					throw new ApplicationException("Cannot load project");
			}
			catch (Exception e)
			{
				// Only the message is kept. Callers always get an ApplicationException, and the
				// original exception type and stack trace are lost.
				throw new ApplicationException(e.Message);
			}

			return project;
		}

		/// <summary>
		/// Creates new instance of the project filled with the settings from the recent template.
		/// </summary>
		/// <returns>Instance of loaded project.</returns>
		public SelsaRen.Common.Misc.Project CreateNewProjectFromLastSaved()
		{
			// This only calls New(). Neither the application options nor the default options are
			// applied here.
			ScriptProject project = new ScriptProject();
			project.New();

			return project;
		}

		/// <summary>
		/// Opens project from projectFileName.
		/// </summary>
		/// <param name="fileName">Project file name.</param>
		/// <returns>Opened project.</returns>
		public SelsaRen.Common.Misc.Project OpenProjectFromFile(string fileName)
		{
			ScriptProject project = new ScriptProject();

			// verify 'filename'
			if ((fileName == null) || fileName.Length == 0)
			{
				throw new ApplicationException("File name should be specified");
			}
			else if (!File.Exists(fileName))
			{
				throw new ApplicationException(string.Format("File not found: '{0}'", fileName));
			}

			// try loading the project
			try
			{
				if (!project.LoadFromFile(fileName))
					throw new ApplicationException("Cannot load project");
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message);
			}

			// in case of success, add file to recently used
			MainForm.Instance.AddFileToRecent(project.FileName);

			// return opened project
			return project;
		}
		#endregion

		#endregion
	}
}
