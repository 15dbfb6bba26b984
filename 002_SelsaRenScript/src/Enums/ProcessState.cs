/*
 * Internal three-state status: Pending, Processing or Canceled; Pending is zero, the default.
 */
namespace SelsaRen.Script.Enums
{
	enum ProcessState
	{
		Pending,
		Processing,
		Canceled
	}
}
