namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Insert scripting modes. Delete is the only one without a CLIInsertType counterpart.
	/// </summary>
	public enum Insert
	{
		All, Update, New, Delete,
		// Writes plain INSERT statements, as All does.
		Replace
	}
}
