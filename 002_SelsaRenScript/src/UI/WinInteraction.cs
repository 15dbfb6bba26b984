/*
 * Routes script interaction events onto the main form's UI thread and applies them to the form's
 * state. When called from another thread, it either aborts a thread (if the form's state is
 * Canceled) or marshals the same handler back through Invoke. On the UI thread, the event status
 * decides whether results are stored, a warning or exception is shown, or nothing happens.
 * Whenever the event ends up canceled, the form returns to Pending and its three grids are
 * re-enabled.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// Handling with debug interactions.
    /// </summary>
	internal class WinInteraction : IInteraction
    {
        /// <summary>
        /// Construct a new instance of WinInteractions.
        /// </summary>
        public WinInteraction() { }

        /// <summary>
        /// Interaction handler.
        /// </summary>
        /// <param name="sender">Reference of a sender object.</param>
        /// <param name="e">InteractionArgs.</param>
        public void Interaction(object sender, InteractionArgs e)
        {
            if (!MainForm.Instance.InvokeRequired)
            {
                // Cancel starts true only when the form is already Canceled; cases that never
                // assign it keep that value, so even a progress event resets the form during a
                // canceled run.
                e.Cancel = (MainForm.Instance.State == Enums.ProcessState.Canceled);
                switch (e.InvokeStatus)
                {
                    case InteractionArgs.Status.Stop:
                        e.Cancel = true;
                        break;
                    // Both result cases mark the run successful; IsSingleResult tells readers
                    // whether Result or ResultArr holds the output.
                    case InteractionArgs.Status.Result:
                        e.Cancel = true;
                        MainForm.Instance.IsProcessOk = true;
                        MainForm.Instance.IsSingleResult = true;
                        MainForm.Instance.Result = e.Result;
                        break;
                    case InteractionArgs.Status.ResultArray:
                        e.Cancel = true;
                        MainForm.Instance.IsProcessOk = true;
                        MainForm.Instance.IsSingleResult = false;
                        MainForm.Instance.ResultArr = e.ResultArray;
                        break;
                    case InteractionArgs.Status.ShowWarning:
                        MetroMessage.Warning(MainForm.Instance, e.Message, MessageBoxButtons.OK);
                        e.Cancel = true;
                        break;
                    case InteractionArgs.Status.Exception:
                        MainForm.ShowUnhandledException(e.Exception);
                        e.Cancel = true;
                        break;
                    // Progress and status updates are accepted but change nothing here, leaving
                    // Cancel as set from the form state.
                    case InteractionArgs.Status.UpdateProgress:
                        break;
#pragma warning disable CS0612 // Type or member is obsolete
                    case InteractionArgs.Status.UpdateProgressPart:
#pragma warning restore CS0612 // Type or member is obsolete
                        break;
                    case InteractionArgs.Status.UpdateProgressPartTo:
                        break;
                    case InteractionArgs.Status.ClearProgress:
                        break;
                    case InteractionArgs.Status.ClearProgressPart:
                        break;
                    case InteractionArgs.Status.SetMaxProgress:
                        break;
#pragma warning disable CS0612 // Type or member is obsolete
                    case InteractionArgs.Status.SetMaxProgressPart:
#pragma warning restore CS0612 // Type or member is obsolete
                        break;
                    case InteractionArgs.Status.SetStatus:
                        break;
#pragma warning disable CS0612 // Type or member is obsolete
                    case InteractionArgs.Status.SetStatusPart:
#pragma warning restore CS0612 // Type or member is obsolete
                        break;
                }

                // Reached on Stop, either result, a warning, an exception, or any status while the
                // form is Canceled.
                if (e.Cancel)
                {
                    MainForm.Instance.State = Enums.ProcessState.Pending;
                    MainForm.Instance.GrdData.GridControl.Enabled = true;
                    MainForm.Instance.GrdStructures.GridControl.Enabled = true;
                    MainForm.Instance.GrdFields.GridControl.Enabled = true;
                    MainForm.Instance.Refresh();
                }
            }
            else
            {
                // Off the UI thread, a canceled run is ended by aborting the sender when it is a
                // Thread, otherwise the calling thread itself.
                if (MainForm.Instance.State == Enums.ProcessState.Canceled)
                {
                    if (sender is Thread)
                        ((Thread)sender).Abort();
                    else Thread.CurrentThread.Abort();
                }
                else
                {
                    // Invoke blocks until the UI thread has run this same method, where
                    // InvokeRequired is false, so the caller sees any change to e.Cancel when it
                    // returns.
                    InteractionHandler d = Interaction;
                    MainForm.Instance.Invoke(d, new object[] { sender, e });
                }
            }
        }
    }
}
