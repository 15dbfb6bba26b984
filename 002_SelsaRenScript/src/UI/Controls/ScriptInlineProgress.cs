/*
 * Shows the progress of an IProgressInfo's work, running it on a BackgroundWorker with named
 * steps, a "Step n of m" line and a per-step progress bar. StartProcessing calls Initialize, which
 * registers this control as the work's ProgressUpdate and fetches the step names; without names
 * nothing starts. The work then calls StartStep, SetProgress and ReportError, often from the
 * worker thread, and every method that touches controls re-enters itself on the UI thread through
 * Invoke. Once m_failed is set by an error, a cancel or a false StartWork result, message and bar
 * updates stop. Finish raises OnFinish with the success flag and switches off taskbar progress.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace SelsaRen.Script.UI.Controls
{
    public partial class ScriptInlineProgress : XtraUserControl, IScriptProgressUpdate
    {
        /// <summary>
        /// Read and written mostly under m_stepsGuardObject. When true, captions and the bar no
        /// longer change and OnFinish reports false.
        /// </summary>
        private bool m_failed;
        /// <summary>
        /// Counts progress within the current step. InitializeSubStep resets it to 0.
        /// </summary>
        private int m_progress;
        /// <summary>
        /// Starts at -1 so the first StartStep moves it to 0. UpdateMessage treats -1 as 0, so the
        /// caption before any step shows the first name.
        /// </summary>
        private int m_stepIndex = -1;
        private readonly object m_stepsGuardObject = new object();
        private List<string> m_progressStepNames;
        /// <summary>
        /// Throttles redraws from SetProgress. StartStep resets it so that the first update of a
        /// new step is not dropped.
        /// </summary>
        private UiUpdateLimiter m_updateLimiter;

        public ScriptInlineProgress()
        {
            InitializeComponent();
            SetIcons();
            m_updateLimiter = new UiUpdateLimiter();
            CancelButtonVisible = true;
        }

        public event Action<bool> OnFinish;
        public event Action OnProgressUpdate;

        public IProgressInfo ProgressInfo
        {
            get;
            private set;
        }

        public string ProgressUpdateMessage
        {
            get;
            set;
        }

        internal bool CancelButtonVisible
        {
            get;
            private set;
        }

        private void SetIcons()
        {
            btnStop.ImageOptions.Image = Icons.Stop.Medium();
        }

        /// <summary>
        /// Marshals to the UI thread, marks the run failed and disables Stop. The warning is shown
        /// only for a non-empty message.
        /// </summary>
        public void ReportError(string errorMessage = null)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ReportError), errorMessage);
                return;
            }

            lock (m_stepsGuardObject)
            {
                m_failed = true;
                btnStop.Enabled = false;
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    MetroMessage.Warning(Parent, errorMessage, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// A negative or omitted value advances the counter by one; any other value sets it. The
        /// counter always changes, but the bar is redrawn only when the limiter allows, and a
        /// skipped value shows at the next allowed update. For example, after StartStep(10), three
        /// calls with no argument leave m_progress at 3.
        /// </summary>
        public void SetProgress(int progress = -1)
        {
            //Increase progress only if it is not defined
            if (progress < 0)
            {
                m_progress++;
            }
            else
            {
                m_progress = progress;
            }

            if (m_updateLimiter.UpdateNeeded() == false)
            {
                return;
            }
        
            UpdateProgressBar();
        }

        /// <summary>
        /// The text is applied only when the limiter allows. It replaces the whole caption, so the
        /// step name set by UpdateMessage is no longer shown.
        /// </summary>
        public void SetProgress(string text, int progress = -1)
        {
            //Increase progress only if it is not defined
            if (progress < 0)
            {
                m_progress++;
            }
            else
            {
                m_progress = progress;
            }

            if (m_updateLimiter.UpdateNeeded() == false)
            {
                return;
            }

            ProgressUpdateMessage = text;
            UpdateProgressMessage();
            UpdateProgressBar();
        }

        /// <summary>
        /// Returns without starting any work when no step names are held. The worker is not kept,
        /// so cancelling goes through ProgressInfo.CancelWork rather than through the worker.
        /// </summary>
        public void StartProcessing(IProgressInfo progressInfo, bool cancelButtonVisible = true)
        {
            Initialize(progressInfo, cancelButtonVisible);
            m_failed = false;
            if(m_progressStepNames == null)
            {
                return;
            }

            UpdateMessage();
            SetFocusOnStart();
            SetShowTaskBarProgress(true);
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += ExecuteShowHandler;
            worker.WorkerSupportsCancellation = true;
            worker.WorkerReportsProgress = true;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// The index advances even after a failure, so it keeps in line with the number of calls. A
        /// maxSteps of 0 hides the bar for this step.
        /// </summary>
        public void StartStep(int maxSteps = 0)
        {
            if(InvokeRequired)
            {
                Invoke(new Action<int>(StartStep), maxSteps);
                return;
            }

            m_updateLimiter.Reset();
            lock (m_stepsGuardObject)
            {
                m_stepIndex++;
                if (!m_failed)
                {
                    UpdateMessage();
                    InitializeSubStep(maxSteps);
                    if (OnProgressUpdate != null)
                    {
                        OnProgressUpdate.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// Only the first Stop of a run that has not failed cancels the work and shows the
        /// canceling text. Finish runs every time, and the worker calls it again once StartWork
        /// returns, so OnFinish can be raised more than once.
        /// </summary>
        internal void Stop()
        {
            lock (m_stepsGuardObject)
            {
                if (m_failed == false)
                {
                    m_failed = true;
                    SetCancelingMessage();
                    ExecuteCancelHandler();
                }
            }

            Finish();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void btnStop_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Stop();
            }
        }

        private void ExecuteCancelHandler()
        {
            if (ProgressInfo != null)
            {
                ProgressInfo.CancelWork();
            }
        }

        /// <summary>
        /// Runs on the worker thread. If StartWork returns false, the run counts as failed. If it
        /// throws, the exception's message goes to ReportError, which marshals to the UI thread.
        /// Exceptions from Finish are swallowed.
        /// </summary>
        private void ExecuteShowHandler(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (ProgressInfo != null)
                {
                    m_failed = ProgressInfo.StartWork() == false;
                }
            }
            catch (Exception ex)
            {
                ReportError(ex.Message);
            }

            try
            {
                Finish();
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// OnFinish receives true only when m_failed is still false.
        /// </summary>
        private void Finish()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Finish));
                return;
            }
            if(OnFinish != null)
            {
                OnFinish(!m_failed);
            }
            SetShowTaskBarProgress(false);
        }

        /// <summary>
        /// Resets the failure flag and the step index for a new run. With a null progressInfo it
        /// returns before InitializeSteps is called.
        /// </summary>
        private void Initialize(IProgressInfo progressInfo, bool cancelButtonVisible = true)
        {
            m_failed = false;
            m_stepIndex = -1;
            CancelButtonVisible = cancelButtonVisible;
            lcStop.Visibility = CancelButtonVisible ? LayoutVisibility.Always : LayoutVisibility.Never;
            btnStop.Enabled = true;

            ProgressInfo = progressInfo;
            if(ProgressInfo == null)
            {
                return;
            }

            progressInfo.ProgressUpdate = this;
            m_progressStepNames = ProgressInfo.InitializeSteps();
        }

        /// <summary>
        /// Sets Maximum to the step's count, so SetProgress values are counts within the step.
        /// StartStep(5) gives a visible bar from 0 to 5, and StartStep(0) hides the bar.
        /// </summary>
        private void InitializeSubStep(int stepsCount)
        {
            if(InvokeRequired)
            {
                Invoke(new Action<int>(InitializeSubStep), stepsCount);
                return;
            }

            pgProgressBar.Properties.Maximum = stepsCount;
            pgProgressBar.Position = 0;
            m_progress = 0;
            layoutProgressBar.Visibility = stepsCount > 0 ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        private void SetCancelingMessage()
        {
            if(InvokeRequired)
            {
                Invoke(new Action(SetCancelingMessage));
                return;
            }

            progressPanel.Caption = "Canceling current operation";
            progressPanel.ShowDescription = true;
            progressPanel.Description = "Please wait...";
            btnStop.Enabled = false;
        }

        private void SetFocusOnStart()
        {
            if(InvokeRequired)
            {
                Invoke(new Action(SetFocusOnStart));
                return;
            }

            btnStop.Focus();
        }

        private void SetShowTaskBarProgress(bool showTaskBarProgress)
        {
            if(InvokeRequired)
            {
                Invoke(new Action<bool>(SetShowTaskBarProgress), showTaskBarProgress);
                return;
            }

            pgProgressBar.ShowProgressInTaskBar = showTaskBarProgress;
        }

        /// <summary>
        /// Returns without a change once the index is past the names. With three names, a fourth
        /// StartStep leaves the caption on the third step.
        /// </summary>
        private void UpdateMessage()
        {
            if(InvokeRequired)
            {
                Invoke(new Action(UpdateMessage));
                return;
            }

            if(m_failed || m_progressStepNames == null || m_progressStepNames.Count <= m_stepIndex)
            {
                return;
            }

            int messageIndex = m_stepIndex;
            if(messageIndex < 0)
            {
                messageIndex = 0;
            }
            else
            {
                if(messageIndex == 0)
                {
                    // On the first step this blocks the UI thread for two seconds, and any worker
                    // waiting in Invoke waits as well.
                    System.Threading.Thread.Sleep(2000);
                }
            }

            // The step name is followed by the last update text. With three names and index 1, the
            // description reads "Step 2 of 3" and is shown because there is more than one step.
            progressPanel.Caption = string.Format("{0} {1}", m_progressStepNames[messageIndex], ProgressUpdateMessage);
            progressPanel.ShowDescription = m_progressStepNames.Count > 1;
            progressPanel.Description = string.Format("Step {0} of {1}", messageIndex + 1, m_progressStepNames.Count);
        }

        private void UpdateProgressMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateProgressMessage));
                return;
            }

            if (m_failed || m_progressStepNames == null)
            {
                return;
            }

            progressPanel.Caption = string.Format("{0}", ProgressUpdateMessage);
        }

        private void UpdateProgressBar()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateProgressBar));
                return;
            }
            lock (m_stepsGuardObject)
            {
                if (m_failed)
                {
                    return;
                }

                // Clamped to Maximum, so m_progress 12 with Maximum 10 shows 10.
                pgProgressBar.Position = Math.Min(m_progress, pgProgressBar.Properties.Maximum);
                if (OnProgressUpdate != null)
                {
                    OnProgressUpdate.Invoke();
                }
            }
        }
    }
}
