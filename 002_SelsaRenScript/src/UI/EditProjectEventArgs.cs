/*
 * Carries a source-control node, a new name and an optional local path to an event handler, which
 * reports back through IsOK and Message. All five values can be changed through their properties.
 */
namespace SelsaRen.Script.UI
{
	#region Using Directives

	using System;


	using SelsaRen.Common.SourceControl.Interfaces;



	#endregion

	public class EditProjectEventArgs : EventArgs
	{
		#region Fields

		bool isOK;
		string message = string.Empty;
		ISourceControlNode node;
		string newName = string.Empty;
		string localPath = string.Empty;

		#endregion

		#region Constructors
		/// <summary>
		/// Leaves LocalPath as an empty string. The three-argument form stores whatever is passed,
		/// null included. IsOK starts false until a handler sets it.
		/// </summary>
		public EditProjectEventArgs(ISourceControlNode node, string newName)
			: this (node, newName, string.Empty)
		{
		}

		public EditProjectEventArgs(ISourceControlNode node, string newName, string localPath)
		{
			this.node = node;
			this.newName = newName;
			this.localPath = localPath;
		}
		#endregion

		#region Properties

		public ISourceControlNode Node
		{
			get { return node; }
			set { node = value; }
		}

		public string NewName
		{
			get { return newName; }
			set { newName = value; }
		}

		public string LocalPath
		{
			get { return localPath; }
			set { localPath = value; }
		}

		public bool IsOK
		{
			get { return isOK; }
			set { isOK = value; }
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}
		#endregion
	}
}
