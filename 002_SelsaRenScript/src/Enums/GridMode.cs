namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// The kind of content a grid shows.
	/// </summary>
	public enum GridMode
	{
		Structure,
		Data,
		File,
		// Other names of Structure.
		Struct = Structure,
		Type = Structure
	}
}
