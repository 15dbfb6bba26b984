/*
 * A script file path with a settable integer Order.
 */
namespace SelsaRen.Script.UI
{
	public interface IIndividualScript
	{
		int Order { get; set; }
		string Path { get; set; }
	}
}
