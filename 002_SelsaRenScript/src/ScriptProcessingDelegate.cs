/*
 * Callback receiving one name string and returning nothing.
 */
namespace SelsaRen.Script
{
	public delegate void ScriptProcessingDelegate(string name);
}
