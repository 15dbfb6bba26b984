namespace SelsaRen.Script.Enums
{
	/// <summary>
	/// Declaration order gives TSQL 0 through VBScript 5.
	/// </summary>
	public enum OutputType
	{
		TSQL, ScriptFolder, SourceControl, CSharp, NETExecutable, VBScript,
		// Other names the code uses for the T-SQL script output (one file, a file per object or per database).
		SQL = TSQL, SQLFile = TSQL, Sql = TSQL, SqlScript = TSQL, File = TSQL, IndividualFiles = TSQL,
		SingleFile = TSQL, OneFilePerDb = TSQL, Separate = TSQL
	}
}
