/*
 * Page verification choices with display names; Torn aliases TornPageDetection, both zero.
 */
namespace SelsaRen.Script.Enums
{
	public enum PageVerify
	{
		[CoreProject.DisplayName("Torn Page Detection")]
		TornPageDetection,
		[CoreProject.DisplayName("None")]
		None,
		// Another name of TornPageDetection.
		Torn = TornPageDetection
	}
}
