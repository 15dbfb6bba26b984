/*
 * Two cursor defaults, each tagged with its display name text.
 */
namespace SelsaRen.Script.Enums
{
	public enum DefCursor
	{
		[CoreProject.DisplayName("Local")]
		Local,
		[CoreProject.DisplayName("Global")]
		Global
	}
}
