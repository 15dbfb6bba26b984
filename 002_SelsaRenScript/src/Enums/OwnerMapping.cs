namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Object owner handling: leave it out, write it as is, or replace it.
	/// </summary>
	public enum OwnerMapping
	{
		Suppress,
		Explicit,
		Change,
		// Other names: the owner kept as stored (Explicit), or left out (Suppress).
		AsIs = Explicit,
		Exclude = Suppress,
		Ignore = Suppress
	}
}
