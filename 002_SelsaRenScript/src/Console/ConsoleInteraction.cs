using System;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Console
{
    /// <summary>
    /// Handles CLI event notification
    /// </summary>
    internal class ConsoleInteraction : IInteraction
    {
        // script processor used for verbose output
        private readonly ScriptProcessor m_scriptProcessor;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scriptProcessor">Object to be used for verbose output</param>
        public ConsoleInteraction(ScriptProcessor scriptProcessor)
        {
            m_scriptProcessor = scriptProcessor;
        }

        /// <summary>
        /// Handles interaction
        /// </summary>
        /// <param name="sender">Object that dispatched the event</param>
        /// <param name="e">Event arguments</param>
        public void Interaction(object sender, InteractionArgs e)
        {
            // Starts from the run state so a cancelled run stops on any status, including ones not
            // handled below.
            e.Cancel = MainForm.Instance.State == ProcessState.Canceled;
            switch (e.InvokeStatus)
            {
                case InteractionArgs.Status.Result:
                    // Results are handed to the main form here, so the event is marked handled and
                    // the run state goes back to Pending below.
                    e.Cancel = true;
                    MainForm.Instance.IsSingleResult = true;
                    MainForm.Instance.Result = e.Result;

                    MainForm.Instance.ProcessResultSingle(null);
                    break;
                case InteractionArgs.Status.ResultArray:
                    e.Cancel = true;
                    MainForm.Instance.IsSingleResult = false;
                    MainForm.Instance.ResultArr = e.ResultArray;

                    MainForm.Instance.ProcessResultSeparate(e.ResultArray);
                    break;
                case InteractionArgs.Status.ShowWarning:
                case InteractionArgs.Status.CliMessage:
                    // The processor may be null; then the message is dropped without error.
                    m_scriptProcessor?.WriteVerboseLine(e.Message);
                    // A warning cancels and resets the state to Pending; a plain message keeps
                    // the earlier cancel value.
                    e.Cancel = e.Cancel || e.InvokeStatus == InteractionArgs.Status.ShowWarning;
                    break;
            }

            if (e.Cancel)
            {
                MainForm.Instance.State = ProcessState.Pending;
            }
        }
    }
}
