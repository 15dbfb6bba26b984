namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Single-bit values, so modes can be combined. Without [Flags], ToString prints a combined
	/// value as a number.
	/// </summary>
	public enum SwitchMode
	{
		FileMode = 1,
		IndividualScripts = 2,
		ScriptsFolder = 4,
		SCIntegration = 8,
		SFNDEnable = 16,
		SFVssEnable = 32,
		ScriptsMode = 64,
		// The output types a switch applies to: C# solution, T-SQL script, executable installer.
		NET = 128,
		TSql = 256,
		Exe = 512
	}
}
