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
		// The bodies of modules as stored; no option sets it (as another name of Explicit it
		// would take Explicit's branch in BaseRow's owner mapping of bodies).
		AsIs,
		// Other names: the owner left out (Suppress).
		Exclude = Suppress,
		Ignore = Suppress
	}
}
