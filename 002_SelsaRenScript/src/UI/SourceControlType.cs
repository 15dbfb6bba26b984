/*
 * Explicit values 0 to 2 for VSS, SCC and native driver kinds.
 */
namespace SelsaRen.Script.UI
{
	public enum SourceControlType
	{
		VSS = 0,
		SCC = 1,
        NativeDriver = 2
	}
}
