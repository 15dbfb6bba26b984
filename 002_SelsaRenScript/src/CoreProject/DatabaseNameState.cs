/*
 * Two-valued flag telling whether a database name was changed or not.
 */
namespace SelsaRen.Script.CoreProject
{
	public enum DatabaseNameState
	{
		Changed,
		Unchanged
	}
}
