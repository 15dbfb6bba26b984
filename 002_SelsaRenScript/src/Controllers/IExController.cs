/*
 * Extends the controller contract with one argumentless SetVisiblity call.
 */
using System.Windows.Forms;

namespace SelsaRen.Script.Controllers
{
	interface IExController : 
		IController
	{
		void SetVisiblity();

	}
}
