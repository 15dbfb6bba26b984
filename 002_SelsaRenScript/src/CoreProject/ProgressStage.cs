/*
 * Stages a long operation can report; Undefined is zero, so unset values read Undefined.
 */
namespace SelsaRen.Script.CoreProject
{
	internal enum ProgressStage
	{
		Undefined,
		Connecting,
		Reloading,
		ReloadingLogins,
		Parsing,
		GenerationScript,
		ProcessScc
	}
}
