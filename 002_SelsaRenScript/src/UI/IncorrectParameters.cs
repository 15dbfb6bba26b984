/*
 * Names which source control parameter was wrong, as passed to SelectIncorrectSettings.
 */
namespace SelsaRen.Script.UI
{
	public enum IncorrectParameters
	{
		Project,
		User,
		Host,
		Provider
	}
}
