namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Declaration order gives TSQL 0 through VBScript 5.
	/// </summary>
	public enum OutputType
	{
		TSQL, ScriptFolder, SourceControl, CSharp, NETExecutable, VBScript
	}
}
