/*
 * Declares the two-call contract, Execute and Update, that controllers implement.
 */
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI;
using SelsaRen.Common.UI;
using SelsaRen.Common.Shared;
using SelsaRen.Script.Enums;
using System.Windows.Forms;

namespace SelsaRen.Script.Controllers
{
	interface IController
	{
		void Execute();
		void Update();
	}
}
