/*
 * Settable local script path, default collation and compatibility level describing a script folder
 * source.
 */
namespace SelsaRen.Script
{
	public interface IScriptFolderDatasource
	{
		string LocalScriptPath { get; set; }
		string DefaultCollation { get; set; }
		SelsaRen.Common.Scripting.ScriptCompatibilityLevel CompatibilityLevel { get; set; }
	}
}
