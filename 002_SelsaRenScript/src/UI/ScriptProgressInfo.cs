/*
 * Drives a progress dialog for a scripting run. The constructor fixes the step names from three
 * flags. StartWork runs the OnStartWork handler on a separate thread, polling it every 500 ms, and
 * routes the project's stage and progress events into StageStart and UpdateProgress while it runs.
 * Project, ProgressUpdate and ProgressForm must be set before StartWork, because these members use
 * them without null checks. CancelWork aborts that thread.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.CoreProject;
using System.Threading;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using System.Collections.Generic;

namespace SelsaRen.Script.UI
{
    internal class ScriptProgressInfo : IProgressInfo
    {
        #region fields

        private bool m_generatePackage;
        private bool m_needLoadLogins;
        private bool m_needWriteToScc;
        private string[] m_nameOfSteps;
        private ProgressBarForm m_pbf;
        private ScriptProject m_project;

        private Thread m_worker;
        /// <summary>
        /// Last stage handled; StageStart ignores a repeated report of the same stage.
        /// </summary>
        private ProgressStage m_stage;

        /// <summary>
        /// Time of the last redraw; UpdateProgress redraws at most once every 100 ms.
        /// </summary>
        private DateTime m_prevUpdateProgress = DateTime.Now;
        /// <summary>
        /// True when the current stage reported -1 items, which draws indeterminate progress.
        /// </summary>
        private bool m_isUndefinedProcess = true;
        /// <summary>
        /// Number of UpdateProgress calls since the current stage started, drawn as the progress
        /// value.
        /// </summary>
        private long m_currentProgress;
        #endregion

        #region construct

        /// <summary>
        /// The step order is fixed: optional logins, dependencies, then package or plain scripting,
        /// then optional source control. For example, (false, true, true) gives four steps and
        /// (false, false, false) gives two.
        /// </summary>
        internal ScriptProgressInfo(bool generatePackage, bool needLoadLogins, bool needWriteToScc)
        {
            m_stage = ProgressStage.Undefined;
            m_generatePackage = generatePackage;
            m_needLoadLogins = needLoadLogins;
            m_needWriteToScc = needWriteToScc;

            ArrayList list = new ArrayList();
            if (needLoadLogins)
            {
                list.Add("Reloading logins");
            }

            list.Add("Investigating dependencies");

            if (generatePackage)
            {
                list.Add("Generating script for package");
            }
            else
            {
                list.Add("Scripting");
            }

            if (needWriteToScc)
            {
                list.Add("Committing script to source control");
            }

            m_nameOfSteps = (string[])list.ToArray(typeof(string));
        }

        #endregion

        #region delegates / events

        internal delegate int DelegateOnStartWork();

        /// <summary>
        /// StartWorkInternal ignores the int returned by this handler.
        /// </summary>
        internal event DelegateOnStartWork OnStartWork;
        #endregion

        #region properties

        public ProgressBarForm ProgressForm
        {
            set
            {
                m_pbf = value;
            }
            get { return m_pbf; }
        }

        internal ScriptProject Project
        {
            get { return this.m_project; }
            set { this.m_project = value; }
        }

        public IProgressUpdate ProgressUpdate { get; set; }

        #endregion

        #region methods

        public void CancelWork()
        {
            if (m_worker != null)
            {
                // Abort raises ThreadAbortException in the worker; Join then waits for it to
                // finish unless it was never started.
                m_worker.Abort();
                if (m_worker.ThreadState != ThreadState.Unstarted)
                {
                    m_worker.Join();
                }
            }
        }

        public string[] InitializeSteps()
        {
            return m_nameOfSteps;
        }

        /// <summary>
        /// Blocks the caller until the worker ends. Returns false only when starting or waiting
        /// throws. The finally block detaches both handlers on every path, so later project events
        /// no longer reach this object.
        /// </summary>
        public bool StartWork()
        {
            Project.OnStageStart += StageStart;
            Project.OnUpdateProgress += UpdateProgress;

            m_worker = new Thread(StartWorkInternal);
            m_worker.Name = "ScriptThread";

            bool res = true;

            try
            {
                m_worker.Start();
                while (m_worker.IsAlive)
                {
                    Thread.Sleep(500);
                }

                return res;
            }
            catch (Exception x)
            {
                AppLog.Info(x.Message);
                res = false;
                return res;
            }
            finally
            {
                Project.OnStageStart -= StageStart;
                Project.OnUpdateProgress -= UpdateProgress;
            }
        }

        /// <summary>
        /// Resets the count and the indeterminate flag on every call, even for a repeated stage.
        /// Each newly handled stage starts one ProgressUpdate step. ProcessScc starts a step only
        /// when source control was requested, passing 0 instead of -1. Other stage values start no
        /// step.
        /// </summary>
        private void StageStart(ProgressStage stage, long countItems)
        {
            m_currentProgress = 0;

            m_isUndefinedProcess = (countItems == -1);

            if ( stage == m_stage )
                return;

            switch (stage)
            {
                case ProgressStage.ReloadingLogins:
                    m_stage = ProgressStage.ReloadingLogins;
                    ProgressUpdate.StartStep((int)countItems);
                    // DoEvents processes pending window messages on the current thread so the
                    // dialog can repaint.
                    System.Windows.Forms.Application.DoEvents();
                    break;
                case ProgressStage.Parsing:
                    m_stage = ProgressStage.Parsing;
                    ProgressUpdate.StartStep((int)countItems);
                    System.Windows.Forms.Application.DoEvents();
                    break;
                case ProgressStage.GenerationScript:
                    if (m_generatePackage)
                    {
                        ProgressUpdate.StartStep((int)countItems);
                    }
                    else
                    {
                        ProgressUpdate.StartStep((int)countItems);
                    }

                    m_stage = ProgressStage.GenerationScript;
                    System.Windows.Forms.Application.DoEvents();
                    break;
                case ProgressStage.ProcessScc:
                    if ( m_needWriteToScc)
                    {
                        if (countItems == -1)
                        {
                            ProgressUpdate.StartStep(0);
                        }
                        else
                        {
                            ProgressUpdate.StartStep((int) countItems);
                        }

                        m_stage = ProgressStage.ProcessScc;
                    }
                    System.Windows.Forms.Application.DoEvents();
                    break;
            }

        }

        /// <summary>
        /// Counts every call but redraws only when more than 100 ms have passed. The count is
        /// incremented after drawing, so if the fifth call since the stage start is due, it shows
        /// 4.
        /// </summary>
        public void UpdateProgress(string text)
        {
            if ( DateTime.Now.Subtract(m_prevUpdateProgress).TotalMilliseconds > 100 )
            {
                if (!m_isUndefinedProcess)
                {
                    m_pbf.InLineProgress.SetProgress(text, (int)m_currentProgress);
                }
                else
                {
                    m_pbf.InLineProgress.SetProgress(text, -1);
                }
                m_prevUpdateProgress = DateTime.Now;
            }
            ++m_currentProgress;
        }

        private void StartWorkInternal()
        {
            if (OnStartWork != null)
                OnStartWork();
        }

        #endregion
        /// <summary>
        /// The explicit interface version returns a new list copied from the step names, whereas
        /// the public method returns the internal array itself.
        /// </summary>
        List<string> IProgressInfo.InitializeSteps()
        {
            List<string> steps = new List<string>();

            foreach(var step in m_nameOfSteps)
            {
                steps.Add(step);
            }

            return steps;
        }

        bool IProgressInfo.StartWork()
        {
            return StartWork();
        }
    }
}
