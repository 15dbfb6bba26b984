/*
 * Runs a project's object-list reload behind a progress form: the work comes from the OnStartWork
 * subscriber, and the project's stage and progress events are routed into StageStart and
 * UpdateProgress for display. The interface StartWork runs the work on the calling thread and
 * turns any exception into false. The public StartWork runs it on a separate thread and blocks,
 * polling every 500 ms, until it ends. Both paths hook the project's events before starting and
 * unhook them afterwards. Project must be set first, and ProgressUpdate and ProgressForm must be
 * set before the project raises events.
 */
using SelsaRen.Common.UI;
using System;
using System.Collections.Generic;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using System.Threading;
using System.Windows.Forms;

namespace SelsaRen.Script.UI
{
    class ReloadingObjectListProgressInfo : IProgressInfo
    {
        #region Delegates

        internal delegate void DelegateOnStartWork(ScriptProject project, bool refresh);

        #endregion

        #region Events

        internal event DelegateOnStartWork OnStartWork;

        #endregion

        #region Fields

        private ProgressBarForm pbf;
        private ScriptProject project;
        private bool refresh;
        public ProgressStage stage;
        private long currentProgress;

        private string[] nameOfSteps = new string[] { "Connecting", "Loading metadata" };

        /// <summary>
        /// Starts at construction time, so no progress text is drawn in the first 100 ms.
        /// </summary>
        private DateTime prevUpdateProgress = DateTime.Now;

        /// <summary>
        /// Only the public StartWork assigns this. After the synchronous interface path it stays
        /// null, and CancelWork does nothing.
        /// </summary>
        private Thread worker;

        #endregion

        #region Constructors

        internal ReloadingObjectListProgressInfo()
        {
            stage = ProgressStage.Undefined;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Resets the counter on every call, but calls StartStep only when the stage changes, and
        /// only for Connecting and Reloading. Any other stage resets the counter and leaves
        /// this.stage unchanged. DoEvents lets the form repaint.
        /// </summary>
        private void StageStart(ProgressStage stage, long countItems)
        {
            this.currentProgress = 0;

            if (stage == this.stage)
                return;

            switch (stage)
            {
                case ProgressStage.Connecting:
                    this.stage = ProgressStage.Connecting;
                    this.ProgressUpdate.StartStep((int)countItems);
                    Application.DoEvents();
                    break;
                case ProgressStage.Reloading:
                    this.stage = ProgressStage.Reloading;
                    this.ProgressUpdate.StartStep((int)countItems);
                    Application.DoEvents();
                    break;
            }
        }

        /// <summary>
        /// Draws at most once per 100 ms yet counts every call, so the shown value is the number of
        /// earlier calls since the stage began: in Reloading, a 250th call that gets drawn sends
        /// 249. Other stages send -1 in place of a count.
        /// </summary>
        public void UpdateProgress(string text)
        {
            if (DateTime.Now.Subtract(prevUpdateProgress).TotalMilliseconds > 100)
            {
                if (this.stage == ProgressStage.Reloading)
                {
                    pbf.InLineProgress.SetProgress(text, (int)this.currentProgress);
                }
                else
                {
                    pbf.InLineProgress.SetProgress(text, -1);
                }
                prevUpdateProgress = DateTime.Now;
            }
            this.currentProgress++;
        }
        #endregion

        #region Properties
        public ProgressBarForm ProgressForm
        {
            set
            {
                this.pbf = value;
            }
        }
        internal ScriptProject Project
        {
            get
            {
                return this.project;
            }
            set
            {
                this.project = value;
            }
        }
        internal bool Refresh
        {
            get
            {
                return this.refresh;
            }
            set
            {
                this.refresh = value;
            }
        }

        public IProgressUpdate ProgressUpdate { get; set; }
        #endregion

        #region IProgressInfo Members

        /// <summary>
        /// Join waits for the aborted thread to finish unless it never started.
        /// </summary>
        public void CancelWork()
        {
            if (worker != null)
            {
                worker.Abort();
                if (worker.ThreadState != System.Threading.ThreadState.Unstarted)
                    worker.Join();
            }
        }

        public string[] InitializeSteps()
        {
            return nameOfSteps;
        }

        void StartWorkInternal()
        {
            if (OnStartWork != null)
                OnStartWork(this.project, this.refresh);
        }

        /// <summary>
        /// Returns a new list holding the same step names as the nameOfSteps array that the public
        /// InitializeSteps hands out.
        /// </summary>
        List<string> IProgressInfo.InitializeSteps()
        {
            return new List<string>() { "Connecting", "Loading metadata" };
        }

        bool IProgressInfo.StartWork()
        {
            project.OnStageStart += new ScriptProject.DelegateOnStageStart(this.StageStart);
            project.OnUpdateProgress += new ScriptProject.DelegateOnUpdateProgress(this.UpdateProgress);
            try
            {
                StartWorkInternal();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Removing works with a fresh delegate because delegates compare equal by target
                // and method. The finally block keeps the handlers from staying attached after a
                // failure.
                project.OnStageStart -= new ScriptProject.DelegateOnStageStart(this.StageStart);
                project.OnUpdateProgress -= new ScriptProject.DelegateOnUpdateProgress(this.UpdateProgress);
            }
            return true;
        }


        public void StartWork()
        {
            project.OnStageStart += new ScriptProject.DelegateOnStageStart(this.StageStart);
            project.OnUpdateProgress += new ScriptProject.DelegateOnUpdateProgress(this.UpdateProgress);
            worker = new Thread(new ThreadStart(StartWorkInternal));
            worker.Name = "LoadingThread";
            worker.Start();
            while (worker.IsAlive)
            {
                Thread.Sleep(500);
            }
            project.OnStageStart -= new ScriptProject.DelegateOnStageStart(this.StageStart);
            project.OnUpdateProgress -= new ScriptProject.DelegateOnUpdateProgress(this.UpdateProgress);
        }

        #endregion
    }
}
