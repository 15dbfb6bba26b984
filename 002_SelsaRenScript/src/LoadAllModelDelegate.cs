/*
 * Callback taking an untyped ArrayList dbs and a boolean isCLI.
 */
using System.Collections;

namespace SelsaRen.Script
{
	public delegate void LoadAllModelDelegate(ArrayList dbs, bool isCLI);
}
