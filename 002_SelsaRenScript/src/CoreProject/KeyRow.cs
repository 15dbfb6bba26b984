using System.Collections.Generic;
using System.Text;

using SelsaRen.Script.CoreProject;
using SelsaRen.Common.Db;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Script.CoreProject
{
	/// <summary>
	/// Current key
	/// </summary>
	internal class KeyRow
	{
		#region === private const
		private readonly string name;
		private bool	isUsed;
		private bool	isPK;

		private readonly bool	isCustom;
		private bool	isCustomVisible;
		#endregion

		#region === public const
		/// <summary>
		/// Creates a key
		/// </summary>
		/// <param name="name">Key name</param>
		/// <param name="isCustom">If key is custom</param>
		public KeyRow(string name, bool isCustom)
		{
			this.name		= name;
			this.isCustom	= isCustom;
		}
		#endregion

		/// <summary>Checks if the field is in the key</summary>
		/// <param name="field">Field to check</param>
		/// <returns></returns>
		public bool IsFieldInKey(FieldRow field)
		{
			bool result = false;
			foreach (FieldRow item in this.fields)
			{
				if (StrUtilsEx.AreEqual(item.Name, field.Name))
				{
					// For a custom key, a field that shares a name but is not marked IsInCustomKey
					// does not count as part of the key.
					if (this.isCustom && !field.IsInCustomKey)
					{
						break;
					}	
					
					result = true;
					break;
				}
			}
			return result;
		}

		#region === public properties

		/// <summary>Returns shortname</summary>
		public string Name
		{
			// A custom key builds its name from the fields that are currently marked
			// IsInCustomKey. For example, fields A and C give "Custom Key: A, C". If none are
			// marked, the result is "Custom Key: ".
			get
			{
				if (isCustom)
				{
					bool isFirst = true;
					StringBuilder str = new StringBuilder(128);

					foreach (FieldRow item in this.fields)
					{
						if (item.IsInCustomKey)
						{
							if (isFirst)
							{
								isFirst = false;
								str.Append(item.Name);
							}
							else
							{
								str.AppendFormat(", {0}", item.Name);
							}
						}
					}
					return string.Format("Custom Key: {0}", str);
				}
				// For a non-custom key, this is the name passed to the constructor.
				return this.name;
			}
		}

		/// <summary>
		/// Get's or set's if the key is used
		/// </summary>
		public bool IsUsed
		{
			get { return this.isUsed; }
			set { isUsed = value; }
		}

		/// <summary>
		/// Get's or set's if the key is primary key
		/// </summary>
		public bool IsPK
		{
			get { return this.isPK; }
			set { isPK = value; }
		}

		/// <summary>
		/// Return's if key is custom key
		/// </summary>
		public bool IsCustom
		{
			get { return this.isCustom; }
		}

		/// <summary>
		/// Return's if custom key is in visible state
		/// </summary>
		public bool IsCustomVisible
		{
			get { return isCustomVisible; }
			set { isCustomVisible = value; }
		}

		/// <summary>
		/// Returns key fields
		/// </summary>
		public ICollection<FieldRow> Fields
		{
			// Returns the live list, so callers can add or remove key fields directly.
			get { return this.fields; }
		}
		#endregion

		#region === private members
		private readonly List<FieldRow> fields = new List<FieldRow>();
		#endregion
	}
}
