/*
 * Project picker over a source control tree: the caller sets type, label use and local folder
 * need, supplies root and selected nodes, and reads ProjectPath and Label back; edits arrive as
 * events.
 */
using SelsaRen.Common.Shared.SC;
using System;

namespace SelsaRen.Script.UI
{
	public interface ISourceControlProject
	{

		SourceControlType SourceControlType { set; }

		string ProjectPath { get; }

        string Label { get; }

		bool UseLabel { set; }

		bool NeedLocalFolder { set; }

		void SetCaption(string caption, string header);

		ISourceControlNode GetNewSourceControlNode(string name, object innerObject, bool isLabel);

		/// <summary>
		/// As above, also taking a localFolder.
		/// </summary>
		ISourceControlNode GetNewSourceControlNode(string name, object innerObject, bool isLabel, string localFolder);

		void SetRootSourceControlNode(ISourceControlNode rootNode, ISourceControlNode selectedNode);
		event EventHandler<EditProjectEventArgs> EditProjectName;
		event EventHandler<EditProjectEventArgs> AddNewProject;
		event EventHandler<EditProjectEventArgs> SetLocalPath;
	}

}
