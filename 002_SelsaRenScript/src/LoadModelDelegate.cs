/*
 * Callback with one boolean refresh argument and no return value.
 */
namespace SelsaRen.Script
{
	public delegate void LoadModelDelegate(bool refresh);
}
