/*
 * Callback signature for writing one line of text to the console.
 */
namespace SelsaRen.Script
{
	public delegate void DelegateOnConsoleWriteLine(string str);
}
