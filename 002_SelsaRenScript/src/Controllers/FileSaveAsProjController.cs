/*
 * Saves the current project under a name chosen in the save-as step. A new project first gets a
 * default file name from its source type, run through EncodeFileName except for the fixed
 * individual-scripts name. The project is then marked as existing, and a handler that adds the
 * file to the recent list is attached only while SaveProjectAs runs and is removed in finally.
 */
using SelsaRen.Common.Misc;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
	/// Execute save as project menu item
	/// </summary>
	internal class FileSaveAsProjController : IController
	{
		private readonly string m_key;
		public FileSaveAsProjController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			if (ScriptProject.Instance.IsNew)
			{
				if (ScriptProject.Instance.Options.SourceType == UI.ScriptSourceType.Database)
				{
					// Two or more checked databases name the file after the server; one or none
					// name it after the database.
					if (ScriptProject.Instance.CheckedDbs.Count  > 1)
					{
						ScriptProject.Instance.FileName = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.ServerName);
					}
					else
					{
						ScriptProject.Instance.FileName = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
					}
				}
				else if (ScriptProject.Instance.Options.SourceType == UI.ScriptSourceType.IndividualScripts)
				{
					ScriptProject.Instance.FileName = "individual_scripts";
				}
				else if (ScriptProject.Instance.Options.SourceType == UI.ScriptSourceType.ScriptsFolder)
				{
					string project = "scripts_folder";
					try
					{
						// Trimming trailing backslashes keeps the last segment non-empty:
						// "C:\Work\Scripts\" becomes "C:\Work\Scripts", the last backslash is at
						// index 7, and Substring(8) gives "Scripts".
						string scriptsFolder = ScriptProject.Instance.Options.ScriptsFolder.TrimEnd('\\');
						int i = scriptsFolder.LastIndexOf("\\");
						// With no backslash (-1) or only a leading one at index 0, the whole
						// trimmed string is used, so "\Scripts" stays "\Scripts".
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
					// If the try block threw, for example on a null ScriptsFolder, the name stays
					// "scripts_folder".
					ScriptProject.Instance.FileName = Commons.EncodeFileName(project);
				}
			}
			try
			{
				ScriptProject.Instance.IsExists = true;
				// Removing it in finally means the handler runs only for saves made by this call,
				// even when SaveProjectAs throws; removal by a new delegate works because
				// delegates compare by target and method.
				ScriptProject.Instance.FileSave += new SelsaRen.Common.Misc.Project.FileActionEvent(Instance_FileSave);
				using (new WaitingOperation(MainForm.Instance))
				{
					ScriptProject.Instance.SaveProjectAs();
				}
			}
			finally
			{
				ScriptProject.Instance.FileSave -= new SelsaRen.Common.Misc.Project.FileActionEvent(Instance_FileSave);
			}
		}
		public void Update()
		{
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode && UI.Forms.MainForm.Instance.LoadMode);
		}
		// event handler function in the case if we have retry or finish
		// add file name to recent list
		private static void Instance_FileSave(string filename)
		{
			// The filename argument is ignored; the recent list gets the project's FileName as it
			// is when the event fires.
			MainForm.Instance.AddFileToRecent(ScriptProject.Instance.FileName);
		}
	}
}
