namespace SelsaRen.Script.UI
{
	enum ScriptingMode
	{
		SCRIPT, NONE
	}
}
