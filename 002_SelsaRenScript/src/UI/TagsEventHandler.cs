/*
 * Internal callback receiving one tag string, returning nothing.
 */
namespace SelsaRen.Script.UI
{
	internal delegate void TagsEventHandler(string tag);
}
