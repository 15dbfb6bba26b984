/*
 * Snapshot equals IndividualScripts (2), so the two cannot be told apart.
 */
namespace SelsaRen.Script.UI
{
	public enum ScriptSourceType
	{
		Database = 1, 
		IndividualScripts = 2, 
		Snapshot = 2, 
		Backup = 4, 
		ScriptsFolder = 16, 
		SourceControl = 8
	}
}
