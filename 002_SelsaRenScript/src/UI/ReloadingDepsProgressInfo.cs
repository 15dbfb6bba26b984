/*
 * Runs a metadata reload as progress work: StartWork hooks the project's stage and progress
 * events, runs the OnStartWork handlers on a separate thread, and blocks the caller until that
 * thread ends, then unhooks. Project must be set before StartWork. CancelWork aborts the worker
 * and marks the work cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using System.Threading;

namespace SelsaRen.Script.UI
{
    internal class ReloadingDepsProgressInfo : IProgressInfo
    {
        ProgressBarForm pbf;
        ScriptProject project;
        bool canceled = false;
        public ProgressStage stage;
        long currentProgress;
        /// <summary>
        /// Set at construction, so the 100 ms window in UpdateProgress counts from that moment.
        /// </summary>
        DateTime prevUpdateProgress = DateTime.Now;
        Thread worker;

        internal delegate void DelegateOnStartWork();
        internal event DelegateOnStartWork OnStartWork;

        string[] nameOfSteps = new string[]{"Connecting", "Loading metadata"};

        internal ReloadingDepsProgressInfo()
        {
            stage = ProgressStage.Undefined;
        }

        public void CancelWork()
        {
            if (worker != null)
            {
                // Canceled is set only after Abort returns; Join runs only for a started thread,
                // so cancelling before Start does not block.
                worker.Abort();
                Canceled = true;
                if (worker.ThreadState != ThreadState.Unstarted)
                    worker.Join();  // will stop in a few seconds.
            }
        }

        public String[] InitializeSteps()
        {
            return nameOfSteps;
        }

        public ProgressBarForm ProgressForm
        {
            set { pbf = value; }
        }

        internal ScriptProject Project
        {
            get { return project; }
            set { project = value; }
        }

        internal bool Canceled
        {
            get { return canceled; }
            set { canceled = value; }
        }

        public IProgressUpdate ProgressUpdate { get; set; }

        /// <summary>
        /// Resets the counter on every call, even for a repeated stage; of the two stages handled,
        /// only Reloading is stored in this.stage, so repeated Connecting calls are handled again
        /// each time.
        /// </summary>
        void StageStart(ProgressStage stage, long countItems)
        {
            currentProgress = 0;
            if (stage == this.stage)
                return;

            switch (stage)
            {
                case ProgressStage.Connecting:
                    Application.DoEvents();
                    break;
                case ProgressStage.Reloading:
                    this.stage = ProgressStage.Reloading;
                    Application.DoEvents();
                    break;
            }
        }

        void UpdateProgress(String text)
        {
            // Only the timestamp is refreshed when more than 100 ms have passed; the counter below
            // rises on every call.
            if (DateTime.Now.Subtract(prevUpdateProgress).TotalMilliseconds > 100)
            {
                prevUpdateProgress = DateTime.Now;
            }
            currentProgress++;
        }


        public void StartWork()
        {
            project.OnStageStart += new ScriptProject.DelegateOnStageStart(StageStart);
            project.OnUpdateProgress += new ScriptProject.DelegateOnUpdateProgress(UpdateProgress);

            worker = new Thread(new ThreadStart(StartWorkInternal));
            worker.Name = "LoadingThread";
            worker.Start();
            // Polls every 500 ms on the calling thread, so StartWork returns only after the worker
            // ends, normally or through CancelWork.
            while (worker.IsAlive)
                Thread.Sleep(500);

            // Removal with new delegates still works because delegate equality compares target and
            // method.
            project.OnStageStart -= new ScriptProject.DelegateOnStageStart(StageStart);
            project.OnUpdateProgress -= new ScriptProject.DelegateOnUpdateProgress(UpdateProgress);
        }

        private void StartWorkInternal()
        {
            if (OnStartWork != null)
                OnStartWork();
        }

        #region IProgressInfo Members

        List<String> IProgressInfo.InitializeSteps()
        {
            return new List<String> { "Connecting", "Loading metadata" };
        }

        /// <summary>
        /// Runs the handlers on the calling thread with no event hooks and turns any exception into
        /// false.
        /// </summary>
        bool IProgressInfo.StartWork()
        {
            try
            {
                StartWorkInternal();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
