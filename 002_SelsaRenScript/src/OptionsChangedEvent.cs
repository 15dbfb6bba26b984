/*
 * Parameterless event signature used by the OptionsChanged events of three interfaces.
 */
namespace SelsaRen.Script
{
	public delegate void OptionsChangedEvent();
}
