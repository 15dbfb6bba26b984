namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Embeded and External are kept spelled as declared, because their names are what ToString and
	/// Enum.Parse use.
	/// </summary>
	public enum ScriptProcessing
	{
		None, Embeded, External,
		// Another name of None.
		Off = None
	}
}
