/*
 * Parameterless, result-free delegate for notifications that carry no data.
 */
namespace SelsaRen.Script
{
	public delegate void SimpleEvent();
}
