/*
 * Page verification choices including Checksum, each with a display name; TornPageDetection is
 * zero.
 */
namespace SelsaRen.Script.Enums
{
	public enum PageVerify2005
	{
		[CoreProject.DisplayName("Torn Page Detection")]
		TornPageDetection,
		[CoreProject.DisplayName("Checksum")]
		Checksum,
		[CoreProject.DisplayName("None")]
		None
	}
}
