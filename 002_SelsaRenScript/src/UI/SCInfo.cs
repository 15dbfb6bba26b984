/*
 * Holds a source-control type, project and label. Each getter shows 'N/A' when the stored value is
 * null or empty, while the IsEmpty properties test the stored value itself.
 */
namespace SelsaRen.Script.UI
{
	#region Using Directives
	using System;
	#endregion

	public class SCInfo
	{
		#region Fields

		private const string na = "N/A";

		private string type = string.Empty;
		private string project = string.Empty;
		private string label = string.Empty;

		#endregion

		#region Constructors

		private SCInfo() {}

		/// <summary>
		/// Stores a null label, so Label reads 'N/A' and IsEmptyLabel is true.
		/// </summary>
		public SCInfo(string type, string project)
			: this (type, project, null)
		{
		}

		public SCInfo(string type, string project, string label)
		{
			this.type = type;
			this.project = project;
			this.label = label;
		}
		#endregion


		#region Properties

		/// <summary>
		/// Builds a new instance on every access with all three values empty, so each getter
		/// returns 'N/A'.
		/// </summary>
		public static SCInfo Empty
		{
			get
			{
				return new SCInfo();
			}
		}

		public bool IsEmptyType
		{
			get
			{
				return string.IsNullOrEmpty(type);
			}
		}

		public string Type
		{
			get
			{
				if (!string.IsNullOrEmpty(type))
					return type;
				else
					return na;
			}
			set
			{
				type = value;
			}
		}

		public bool IsEmptyProject
		{
			get
			{
				return string.IsNullOrEmpty(project);
			}
		}

		public string Project
		{
			get
			{
				if (!string.IsNullOrEmpty(project))
					return project;
				else
					return na;
			}
			set
			{
				project = value;
			}
		}

		public bool IsEmptyLabel
		{
			get
			{
				return string.IsNullOrEmpty(label);
			}
		}

		public string Label
		{
			get
			{
				if (!string.IsNullOrEmpty(label))
					return label;
				else
					return na;
			}
			set
			{
				label = value;
			}
		}

		#endregion
	}
}
