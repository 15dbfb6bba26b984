namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Insert scripting modes. Delete is the only one without a CLIInsertType counterpart.
	/// </summary>
	public enum Insert
	{
		All, Update, New, Delete,
		// Another name of All: plain INSERT statements.
		Replace = All
	}
}
