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
using DevExpress.XtraTreeList.Nodes;
using SelsaRen.Script.UI.Controls;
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
            return Answering(form =>
            {
                before?.Invoke(form);
                return answer;
            }, action);
        }

        /// <summary>As above, with an answer per dialog; a null answer leaves the dialog to close itself.</summary>
        private static List<Form> Answering(Func<Form, DialogResult?> answer, Action action)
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
                            DialogResult? result = answer(form);
                            if (result.HasValue)
                            {
                                form.DialogResult = result.Value;
                            }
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
            project.Database.DatabaseInfo.StoreEncryptedPassword = true;
            project.CheckedDbs["SampleDb"] = "SampleDb";
            string path = Path.Combine(m_dir, "sample.axsc");
            project.Save(path);
            return path;
        }

        /// <summary>A new project of the sample database, loaded as the new-project wizard's OK loads it.</summary>
        private void LoadSample()
        {
            var project = new ScriptProject();
            Assert.True(project.LoadFromFile(SaveSampleProject()));
            project.DbList.Add(new SelsaRen.Script.UI.Controls.AxSelectDbs.DatabaseShow { Name = "SampleDb", Checked = true });
            ScriptProject.Instance.InitModel();   // as the window's OnLoad does
            Answering(form => null, () => MainForm.Instance.LoadDatabases(project, false, true));
        }

        /// <summary>
        /// Opens a project file as a start argument does: the load wizard's Connect is pressed, once it
        /// lists the server's databases <paramref name="beforeOk"/> runs, then its OK, and the load runs.
        /// </summary>
        private static void StartWith(string path, Action<WizardLoad> beforeOk = null)
        {
            MainForm main = MainForm.Instance;
            typeof(MainForm).GetField("m_projectFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, path);
            bool connecting = false;
            var pressOk = new Timer { Interval = 200 };
            pressOk.Tick += (s, e) =>
            {
                WizardLoad wizard = Application.OpenForms.OfType<WizardLoad>().FirstOrDefault(f => f.Visible);
                if (wizard == null)
                {
                    return;
                }
                // The databases come under the grid's filter row.
                if (((DataGridView)wizard.Controls.Find("gexDatabases", true).Single()).RowCount > 1)
                {
                    pressOk.Stop();
                    beforeOk?.Invoke(wizard);
                    ((Button)wizard.Controls.Find("btnOK", true).Single()).PerformClick();
                }
                else if (!connecting)
                {
                    connecting = true;
                    ((Button)wizard.Controls.Find("btnConnect", true).Single()).PerformClick();
                }
            };
            using (pressOk)
            {
                pressOk.Start();
                Call(main, "StartWithProject");
            }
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
        public void AProjectOpenedAgainScriptsItsCheckedObjectsToAFile()
        {
            MainForm main = MainForm.Instance;
            LoadSample();
            Assert.True(ScriptProject.Instance.IsExists);
            Assert.Equal(0, main.GetCheckedObjectsCount(true));

            // The user checks the tables and procedures (kinds the load wizard lists, so the project
            // opened again through it shows them).
            foreach (StructureRow row in ScriptProject.Instance.Model.DisplayStructureRow.Where(r => r.ObjectTypeName == "Tables" || r.ObjectTypeName == "Procedures"))
            {
                row.Checked = true;
            }
            int checkedCount = main.GetCheckedObjectsCount(true);
            Assert.True(checkedCount > 0);
            string[] checkedIds = CheckedIdentifiers();
            string saved = Path.Combine(m_dir, "checked.axsc");
            ScriptProject.Instance.Save(saved);

            StartWith(saved);
            // Every check comes back with the project.
            Assert.Equal(checkedIds, CheckedIdentifiers());
            Assert.Equal(checkedCount, main.GetCheckedObjectsCount(true));

            ProjectOptions options = ScriptProject.Instance.Options;
            options.OutputType = OutputType.TSQL;
            options.OutputDirectory = m_dir;
            options.IsOpenInEditor = false;
            main.UpdateCheckMode();
            // The scripting wizard is gone through with Next (its last page's Next creates the
            // script); the question whether to open the file is declined.
            Call(main, "InitCommand");   // the ribbon's commands, as the window's load sets them up
            var questions = new List<string>();
            Answering(form =>
            {
                if (form is WizardScripting)
                {
                    var next = new Timer { Interval = 300 };
                    next.Tick += (s, e) =>
                    {
                        if (form.Visible)
                        {
                            ((Button)form.Controls.Find("btnNext", true).Single()).PerformClick();
                        }
                        else
                        {
                            next.Dispose();
                        }
                    };
                    next.Start();
                    return null;
                }
                if (form is ProgressBarForm)
                {
                    return null;
                }
                // Mono's message box keeps its text in this field.
                questions.Add(form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string);
                return DialogResult.No;
            }, () => main.ExecuteController("cmdScriptWizard"));

            string script = Assert.Single(Directory.GetFiles(m_dir, "*.sql"));
            // The question names the file written, its tags expanded.
            Assert.Contains(questions, q => q != null && q.StartsWith("Script has been saved to " + script + "\n"));
            string text = File.ReadAllText(script);
            Assert.Contains("CREATE TABLE [dbo].[Customers]", text);
            Assert.Contains("[Sales].[usp_GetOrdersByCustomer]", text);
        }

        [Fact]
        public void AProjectWhoseWizardVisitedTheObjectFilterPageLoadsItsObjects()
        {
            ScriptProject.Instance.InitModel();   // no objects from an earlier load
            StartWith(SaveSampleProject(), wizard =>
            {
                // SampleDb ticked, the Object filter page loads its objects with the wizard's own progress.
                wizard.SelectDbs.Databases.Single(db => db.Name == "SampleDb").Checked = true;
                Func<string, object> field = name => typeof(WizardLoad).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
                ((DevExpress.XtraBars.Navigation.AccordionControl)field("navigationBar")).SelectedElement =
                    (DevExpress.XtraBars.Navigation.AccordionControlElement)field("btnObjectFilter");
            });

            Assert.Equal(11, ScriptProject.Instance.Model.DisplayStructureRow.Count);
        }

        [Fact]
        public void EveryKindInTheObjectFilterHasACaption()
        {
            AxObjectFilter filter = MainForm.Instance.AxObjectFilter;
            filter.SetupTree();
            var tree = (axTreeView)typeof(AxObjectFilter).GetField("tvObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(filter);
            var kinds = new List<TreeListNode>();
            var pending = new Stack<TreeNode>(tree.TreeView.Nodes.Cast<TreeNode>());
            while (pending.Count > 0)
            {
                TreeNode node = pending.Pop();
                if (node.Tag is SelsaRen.Common.Scripting.SqlObjClass)
                {
                    kinds.Add((TreeListNode)node);
                }
                foreach (TreeNode child in node.Nodes)
                {
                    pending.Push(child);
                }
            }

            Assert.Contains(kinds, n => n.Tag.Equals(SelsaRen.Common.Scripting.SqlObjClass.AsymmetricKey) && n.GetDisplayText(0) == "Asymmetric keys");
            Assert.DoesNotContain(kinds, n => string.IsNullOrEmpty(n.GetDisplayText(0)));
        }

        /// <summary>
        /// The identifiers of the checked rows the grid shows, sorted.
        /// </summary>
        private static string[] CheckedIdentifiers()
        {
            return ScriptProject.Instance.Model.DisplayStructureRow.Where(row => row.Checked)
                .Select(row => row.Identifier).OrderBy(id => id, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void TheViewCommandsGroupAndFilterTheObjectGrid()
        {
            MainForm main = MainForm.Instance;
            LoadSample();
            Call(main, "InitCommand");
            DevExpress.XtraGrid.Views.Grid.GridView grid = main.GrdStructures;
            bool byDatabase = ApplicationOptions.Instance.GroupByDatabase;
            try
            {
                ApplicationOptions.Instance.GroupByDatabase = false;
                main.ExecuteController("cmdGroupByDatabase");
                // The database groups come first, over any type groups.
                Assert.Equal("Database", GridViewHelper.GetGroupColumnNames(grid)[0]);
                int[] groups = GridViewHelper.GetAllGroupRows(grid);
                Assert.Equal("SampleDb", grid.GetGroupRowValue(groups[0]));
                Assert.NotEmpty(GridViewHelper.GetChildRows(grid, groups[0]));

                main.ExecuteController("cmdGroupByDatabase");
                Assert.DoesNotContain("Database", GridViewHelper.GetGroupColumnNames(grid));

                // A condition typed in the filter row narrows the rows; hiding the row drops it and
                // leaves the object filter's own.
                main.AxObjectFilter.SetupTree();
                main.AxObjectFilter.InitTvObjectsNodes((SelsaRen.Common.Scripting.SqlObjClass)Enum.GetValues(typeof(SelsaRen.Common.Scripting.SqlObjClass))
                    .Cast<object>().Aggregate(0L, (kinds, kind) => kinds | Convert.ToInt64(kind)));
                main.ObjectFilter_DataChanged(this, EventArgs.Empty);
                int all = grid.DataRowCount;
                Assert.True(all > 2);
                main.ExecuteController("cmdShowFilterRow");
                Assert.True(main.GrdData.OptionsView.ShowAutoFilterRow);
                grid.SetRowCellValue(DevExpress.XtraGrid.GridControl.AutoFilterRowHandle, grid.Columns["Name"], "Ord");
                Assert.Equal(new[] { "OrderLines", "Orders" }, GridViewHelper.GetAllRows(grid).Select(r => grid.GetRowCellValue(r, "Name")).OrderBy(n => n));
                main.ExecuteController("cmdShowFilterRow");
                Assert.False(grid.OptionsView.ShowAutoFilterRow);
                Assert.Equal(all, grid.DataRowCount);
            }
            finally
            {
                ApplicationOptions.Instance.GroupByDatabase = byDatabase;
            }
        }

        [Fact]
        public void AnAliasUsedByAnotherTableIsRefused()
        {
            MainForm main = MainForm.Instance;
            LoadSample();
            DevExpress.XtraGrid.Views.Grid.GridView grid = main.GrdData;
            List<SelsaRen.Script.CoreProject.DataRow> rows = ScriptProject.Instance.Model.DisplayDataRow;
            SelsaRen.Script.CoreProject.DataRow customers = rows.Single(r => r.Name == "Customers");
            SelsaRen.Script.CoreProject.DataRow products = rows.Single(r => r.Name == "Products");

            // The alias goes into the table's cell in an edit of the grid, which commits it.
            Action<SelsaRen.Script.CoreProject.DataRow, string> type = (row, alias) =>
            {
                grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(h => grid.GetRow(h) == row);
                grid.FocusedColumn = grid.Columns["Alias"];
                grid.ShowEditor();
                grid.GridControl.CurrentCell.Value = alias;
                grid.CloseEditor();
            };
            try
            {
                Assert.Empty(Answering(DialogResult.OK, () => { type(products, "Prod"); type(customers, "Cust"); }));
                Assert.Equal("Prod", products.Alias);

                // Aliases compare without regard to case; the refused row keeps its alias.
                Assert.Single(Answering(DialogResult.OK, () => type(customers, "prod")));
                Assert.Equal("Cust", customers.Alias);
            }
            finally
            {
                customers.Alias = string.Empty;
                products.Alias = string.Empty;
            }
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
        public void CancelInTheOptionsDialogAfterDefaultsKeepsTheThemeItOpenedWith()
        {
            MainForm main = MainForm.Instance;
            Call(main, "InitCommand");
            string theme = GuiOptions.Instance.Theme;
            Func<Control, IEnumerable<Control>> all = null;
            all = parent => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c)));
            try
            {
                GuiOptions.Instance.Theme = "Blue";
                Answering(form =>
                {
                    all(form).OfType<SelsaRen.Common.UI.Controls.ThemeChooser>().Single().Controls.OfType<ComboBox>().Single().SelectedItem = "Dark";
                    all(form).OfType<Button>().Single(b => b.Text == "Defaults").PerformClick();
                    all(form).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
                    return null;
                }, () => main.ExecuteController("cmdApplicationOptions"));
                Assert.Equal("Blue", GuiOptions.Instance.Theme);
            }
            finally
            {
                GuiOptions.Instance.Theme = theme;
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
        public void TheVersionPageTakesABuildNumberPast99()
        {
            ProjectOptions options = new ProjectOptions { BuildVersion = 150 };
            using (var page = new AxVersion())
            {
                page.LoadOption(options);
                page.SaveOption(options, false);
            }
            Assert.Equal(150, options.BuildVersion);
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
