namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Object owner handling: leave it out, write it as is, or replace it.
	/// </summary>
	public enum OwnerMapping
	{
		Suppress,
		Explicit,
		Change
	}
}
