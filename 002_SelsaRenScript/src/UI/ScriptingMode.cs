namespace SelsaRen.Script.UI
{
	enum ScriptingMode
	{
		SCRIPT, NONE,
		// Another name of SCRIPT.
		Normal = SCRIPT
	}
}
