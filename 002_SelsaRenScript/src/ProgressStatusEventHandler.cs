/*
 * Internal event signature carrying ProgressEventArgs from a sender.
 */
namespace SelsaRen.Script
{
	internal delegate void ProgressStatusEventHandler(
		object sender, ProgressEventArgs e);
}
