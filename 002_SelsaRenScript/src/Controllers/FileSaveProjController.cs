/*
 * Saves the current project to its file. A new project first gets the same default file name as in
 * save-as: server or database name, "individual_scripts", or the last folder segment. A project
 * whose ProjectName is "*" goes through SaveProjectAs first, and Save then runs with FileName in
 * every case. The recent-list handler is attached only for this call. Update enables the command
 * only with a loaded project, no run in progress, and unsaved changes or a new project.
 */
using SelsaRen.Common.Misc;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Execute save project menu item
    /// </summary>
    internal class FileSaveProjController : IController
	{
		private readonly string m_key;
		/// <summary>
		/// Initialize controller
		/// </summary>
		/// <param name="key"></param>
		public FileSaveProjController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			if (ScriptProject.Instance.IsNew)
			{
				if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
				{
					// With more than one checked database the server name is used, otherwise the
					// database name.
					if (ScriptProject.Instance.CheckedDbs.Count  > 1)
					{
						ScriptProject.Instance.FileName = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.ServerName);
					}
					else
					{
						ScriptProject.Instance.FileName = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
					}
				}
				else if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.IndividualScripts)
				{
					ScriptProject.Instance.FileName = "individual_scripts";
				}
				else if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.ScriptsFolder)
				{
					string project = "scripts_folder";
					try
					{
						// For "D:\Scripts\" the trimmed path is "D:\Scripts", the backslash at
						// index 2 gives "Scripts"; a path with no backslash is used whole.
						string scriptsFolder = ScriptProject.Instance.Options.ScriptsFolder.TrimEnd('\\');
						int i = scriptsFolder.LastIndexOf("\\");
						if (i > 0)
						{
							project = scriptsFolder.Substring(i + 1);
						}
						else
						{
							project = scriptsFolder;
						}
					}
					catch { }
					// "scripts_folder" remains the name if reading or splitting the folder path
					// threw.
					ScriptProject.Instance.FileName = Commons.EncodeFileName(project);
				}
			}
			try
			{
				ScriptProject.Instance.IsExists = true;
				ScriptProject.Instance.FileSave += new SelsaRen.Common.Misc.Project.FileActionEvent(Instance_FileSave);
				// Save below still runs after SaveProjectAs, using whatever FileName that step
				// left.
				if (ScriptProject.Instance.ProjectName == "*")
				{
					ScriptProject.Instance.SaveProjectAs();
				}

				using (new WaitingOperation(MainForm.Instance))
				{
					ScriptProject.Instance.Save(ScriptProject.Instance.FileName);
				}
			}
			finally
			{
				ScriptProject.Instance.FileSave -= new SelsaRen.Common.Misc.Project.FileActionEvent(Instance_FileSave);
			}
		}
		public void Update()
		{
			// The non-short-circuit | evaluates both properties; the result is true when either
			// is.
			bool shouldEnable = ScriptProject.Instance.IsDirty | ScriptProject.Instance.IsNew;
			// & binds tighter than &&, so this reads !RunMode && (LoadMode & shouldEnable).
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode && UI.Forms.MainForm.Instance.LoadMode & shouldEnable);
		}
		// event handler function in the case if we have retry or finish
		// add file name to recent list
		private static void Instance_FileSave(string filename)
		{
			// The recent list receives the project's current FileName, not the filename argument.
			MainForm.Instance.AddFileToRecent(ScriptProject.Instance.FileName);
		}
	}
}
