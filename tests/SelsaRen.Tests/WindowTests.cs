using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelsaRen.Activation;
using SelsaRen.Script;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Controls.Script;
using SelsaRen.Script.UI.Forms;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The main window's jobs driven through MainForm's own methods, the wizards' checks and the
    /// project accessor; modal dialogs are answered by a timer that runs in their message loop.
    /// </summary>
    [Collection("MainForm")]
    public class WindowTests : IClassFixture<StandIn>, IDisposable
    {
        #region Fields
        private readonly StandIn m_standIn;
        private readonly string m_dir;
        #endregion

        public WindowTests(StandIn standIn)
        {
            m_standIn = standIn;
            m_dir = Path.Combine(Path.GetTempPath(), "wt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        #region Helpers

        /// <summary>
        /// Runs <paramref name="action"/> while a timer answers every dialog that opens over the main
        /// window with <paramref name="answer"/>; returns the dialogs seen (type name: caption/text).
        /// </summary>
        private static List<Form> Answering(DialogResult answer, Action action, Action<Form> before = null)
        {
            var seen = new List<Form>();
            MainForm main = MainForm.Instance;
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form != main && !form.IsDisposed && form.Visible && !seen.Contains(form))
                        {
                            seen.Add(form);
                            before?.Invoke(form);
                            form.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        private static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>A saved project of the sample database, as the wizard leaves it.</summary>
        private string SaveSampleProject()
        {
            var project = new ScriptProject();
            project.Database.DatabaseInfo.ServerName = m_standIn.Server;
            project.Database.DatabaseInfo.DatabaseName = "SampleDb";
            project.Database.DatabaseInfo.TrustedConnection = false;
            project.Database.DatabaseInfo.Login = "sa";
            project.Database.DatabaseInfo.Password = "sa";
            project.CheckedDbs["SampleDb"] = "SampleDb";
            string path = Path.Combine(m_dir, "sample.axsc");
            project.Save(path);
            return path;
        }

        #endregion

        #region Tests

        [Fact]
        public void TheAccessorFactoryReadsASavedProject()
        {
            string path = SaveSampleProject();

            ProjectActions.ProjectAccessor accessor = new DefaultProjectAccessorFactory().GetProjectAccessor(path);

            // No objects were selected before saving, so the server stands in for the databases.
            Assert.Equal(m_standIn.Server, accessor.Database);
        }

        [Fact]
        public void TheSavePromptOnADirtyProjectCanCancelOrGoOn()
        {
            MainForm main = MainForm.Instance;
            ScriptProject.Instance.Database.DatabaseInfo.DatabaseName = "SampleDb";
            main.LoadMode = true;
            try
            {
                ScriptProject.Instance.IsDirty = false;
                Assert.Empty(Answering(DialogResult.Cancel, () => Assert.True(main.AskToSaveProject())));

                ScriptProject.Instance.IsDirty = true;
                bool goOn = true;
                List<Form> asked = Answering(DialogResult.Cancel, () => goOn = main.AskToSaveProject());
                Assert.Single(asked);
                Assert.False(goOn);

                asked = Answering(DialogResult.No, () => goOn = main.AskToSaveProject());
                Assert.Single(asked);
                Assert.True(goOn);
            }
            finally
            {
                main.LoadMode = false;
                ScriptProject.Instance.IsDirty = false;
            }
        }

        [Fact]
        public void SaveAsAutomationScriptShowsTheFreeEditionNotice()
        {
            List<Form> seen = Answering(DialogResult.Cancel, () => Call(MainForm.Instance, "DoSaveBatchFile"));

            Form notice = Assert.Single(seen);
            Assert.IsType<EditionNoticeForm>(notice);
        }

        [Fact]
        public void TheScriptingWizardRefusesSourceControlAndScriptFolderOutput()
        {
            using (var wizard = new WizardScripting())
            {
                var outputMode = (OutputMode)typeof(WizardScripting)
                    .GetField("outputMode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);

                ProjectOptions options = ScriptProject.Instance.Options;
                foreach (OutputType gated in new[] { OutputType.SourceControl, OutputType.ScriptFolder })
                {
                    options.OutputType = gated;
                    outputMode.LoadOptions(options);
                    bool allowed = true;
                    Form notice = Assert.Single(Answering(DialogResult.Cancel, () => allowed = (bool)Call(wizard, "CheckEdition")));
                    Assert.IsType<EditionNoticeForm>(notice);
                    Assert.False(allowed);
                }

                options.OutputType = OutputType.SQL;
                outputMode.LoadOptions(options);
                Assert.True((bool)Call(wizard, "CheckEdition"));
            }
        }

        [Fact]
        public void AnActivationAttemptFromTheWindowIsRefused()
        {
            string shown = null;
            List<Form> seen = Answering(DialogResult.Cancel, () => Call(MainForm.Instance, "DoActivate"), form =>
            {
                // Type a key and press Activate before the dialog is closed.
                foreach (Control c in form.Controls)
                {
                    if (c is TextBox box)
                    {
                        box.Text = "ABCDE-12345-FGHIJ-67890";
                    }
                }
                ((IButtonControl)form.AcceptButton).PerformClick();
                foreach (Control c in form.Controls)
                {
                    if (c is Label label && label.Top > 30)
                    {
                        shown = label.Text;
                    }
                }
            });

            Assert.Single(seen);
            Assert.False(string.IsNullOrEmpty(shown));
            Assert.NotEqual(ActivationState.Licensed, SelsaRen.Script.ScriptCore.GetActivationManagerInstance().State);
        }

        #endregion
    }
}
