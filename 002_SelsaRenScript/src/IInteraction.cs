/*
 * Contract with one handler method matching the InteractionHandler delegate signature.
 */
namespace SelsaRen.Script
{
	internal interface IInteraction
	{
		void Interaction(object sender, InteractionArgs e);
	}
}
