namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Structure, data or both, in the same order as CLIMode.
	/// </summary>
	public enum Mode
	{
		Structure,
		Data,
		Both,
		// Other names of Structure.
		Metadata = Structure,
		AllObjects = Structure
	}
}
