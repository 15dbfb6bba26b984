/*
 * Event-style callback taking a sender and InteractionArgs, shaped like IInteraction.Interaction.
 */
namespace SelsaRen.Script
{
	internal delegate void InteractionHandler(object sender, InteractionArgs e);
}
