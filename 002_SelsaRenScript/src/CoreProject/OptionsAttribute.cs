/*
 * Marks properties with a name and two fixed flags, serializable and may-hold-confidential-data,
 * and supplies a helper that turns a value into a text summary without its contents.
 */
using System;

namespace SelsaRen.Script.CoreProject
{
	[AttributeUsage(AttributeTargets.Property)]
	class OptionsAttribute : Attribute
	{
		private readonly bool m_serializable;
		private readonly bool m_canContainConfidentialData;
		private string m_name;

		/// <summary>
		/// The parameterless and name-only constructors leave both flags false, because the
		/// readonly fields can only be set in a constructor.
		/// </summary>
		public OptionsAttribute()
		{ }
		public OptionsAttribute(string name)
		{
			m_name = name;
		}
		public OptionsAttribute(string name, bool serializable)
			: this(name, serializable, false)
		{}
		public OptionsAttribute(string name, bool serializable, bool confidential)
		{
			m_name = name;
			m_serializable = serializable;
			m_canContainConfidentialData = confidential;
		}

		public string Name
		{
			get { return m_name; }
			// Name is the only member that can change after construction.
			set { m_name = value; }
		}

		public bool Serializable
		{
			get { return m_serializable; }
		}

		public bool CanContainConfidentialData
		{
			get { return m_canContainConfidentialData; }
		}

		#region internal methods

		/// <summary>
		/// A connection-info object becomes its mode and type, such as "Native: X"; any other
		/// object, null included, gives "empty".
		/// </summary>
		internal static string SubstituteConfidentialData(object obj)
		{
			if (obj is SelsaRen.Common.SC.ISCConnectionInfo)
			{
				SelsaRen.Common.SC.ISCConnectionInfo sci =
					(SelsaRen.Common.SC.ISCConnectionInfo)obj;

				return string.Format("{0}: {1}",
				                     sci.IsNative ? "Native" : "MSSCCI",
				                     sci.SourceControlType);
			}

			return "empty";
		}

		#endregion
	}
}
