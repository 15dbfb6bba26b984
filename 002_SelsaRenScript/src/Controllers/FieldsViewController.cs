/*
 * Shows or hides the docked fields panel of the data view, and does nothing unless the main form's
 * grid mode is Data; Update sets the enabled state and visibility of the command registered under
 * the controller's key.
 */
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Execute show vertical dialog field button controller
	/// </summary>
	internal class FieldsViewController : IController
	{
		private readonly string m_key;
		public FieldsViewController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			// validate necessary tabs
			if (UI.Forms.MainForm.Instance.VisibleMode == GridMode.Data)
			{
				// validate match dialog panel visibility
				if (UI.Forms.MainForm.Instance.AxData.FieldsPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
				{
					UI.Forms.MainForm.Instance.AxData.FieldsPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
				}
				else
				{
					// Any visibility other than Visible, such as AutoHide, counts as hidden here,
					// so the next call makes the panel Visible.
					UI.Forms.MainForm.Instance.AxData.FieldsPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				}
			}
		}
		public void Update()
		{
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode && UI.Forms.MainForm.Instance.LoadMode);
			UI.Forms.MainForm.Instance.ToggleCommandVisibility(m_key, true);
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, true);
		}
	}
}
