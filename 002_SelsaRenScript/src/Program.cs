using System;
using System.IO;
using System.Windows.Forms;
using SelsaRen.Common.Cli;
using SelsaRen.Script.Console;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script
{
    /// <summary>
    /// The program's start: the console mode when it is given switches, else the main window.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Switches (/name or -name) run the console mode and return its exit code; a lone project
        /// file (.axsc) opens the window with that project.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length > 0 && (args[0].StartsWith("/") || args[0].StartsWith("-")) && !File.Exists(args[0]) && args[0].Split(':')[0].LastIndexOf('/') <= 0)
            {
                ScriptProject.IsGuiMode = false;
                Commons.IsGUIMode = false;
                CliProcessor processor = new ScriptProcessor();
                return processor.Run(args);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => MainForm.ShowUnhandledException(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => MainForm.ShowUnhandledException((Exception)e.ExceptionObject);

            bool hasProject = args.Length == 1 && string.Equals(Path.GetExtension(args[0]), ".axsc", StringComparison.OrdinalIgnoreCase);
            MainForm.Instance.Show(hasProject, hasProject ? Path.GetFullPath(args[0]) : null);
            return 0;
        }
    }
}
