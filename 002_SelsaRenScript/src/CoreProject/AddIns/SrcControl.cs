/*
 * Wraps one source control driver, picked by name from a shared driver collection, behind a lazily
 * created singleton that scripts use to connect, disconnect and find repository folders. Callers
 * pick a driver with SetActiveSourceControlImplementor, then set the connection string and working
 * folder, and then call Connect; Disconnect logs out and empties the working folder. Failures
 * while selecting or connecting are caught and kept as the text of ErrorMessage, which is never
 * cleared and stays until a later failure overwrites it. The temporary folder paths include the
 * current process id, so each process gets its own folders.
 */
using CommonsShared = SelsaRen.Common.Shared;
using SCInterfaces = SelsaRen.Common.SourceControl.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SC =  SelsaRen.Common.SC;
using System.Diagnostics;
using SelsaRen.Common.Cli;

namespace SelsaRen.Script.CoreProject.AddIns
{
    class SrcControl
    {
        public const int TIMEOUT = 7200;

        #region FIELDS
        private SelsaRen.Common.SourceControl.Interfaces.ISourceControlImplementor implementor;
        /// <summary>
        /// True when the selected driver's unique name contains "Subversion" (a case-sensitive
        /// match); Connect uses it to decide whether to check out the root after login.
        /// </summary>
        private bool IsSvn;
        private SC.SourceControlDriver currentDriver = null;
        private string errorMsg= string.Empty;
        private string connectionString = string.Empty;
        private string workingFolder = string.Empty;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Source Control Change Set object
        /// </summary>
        public SelsaRen.Common.SourceControl.Interfaces.ISourceControlChangeSet ChangeSet
        {
            get
            {
                if (implementor != null)
                {
                    return implementor.ChangeSet;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Created on the first read of Instance and then returned on every later read.
        /// </summary>
        private static SrcControl instance = null;

        private SrcControl()
        {           
        }

        /// <summary>
        /// SrcControl instance property
        /// </summary>
        public static SrcControl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SrcControl();
                }

                return instance;
            }
        }
        #endregion

        #region PUBLIC METHODES

        /// <summary>
        /// Temporary folder of the current process
        /// </summary>
        private static string m_sourceControlTempFolder =
            Path.Combine(Commons.LocalAppDataTempPath, Process.GetCurrentProcess().Id.ToString());

        /// <summary>
        /// Source control folder path for the source side
        /// </summary>
        public static string SourceControlTempFolder1 => Path.Combine(m_sourceControlTempFolder, "Source\\SourceControl");

        /// <summary>
        /// Source control folder path for the destination side
        /// </summary>
        public static string SourceControlTempFolder2 => Path.Combine(m_sourceControlTempFolder, "Destination\\SourceControl");

        /// <summary>
        /// Set the current source control implementor.
        /// </summary>
        public bool SetActiveSourceControlImplementor(string uniqueName)
        {
            bool result = false;

            try
            {
                // Cleared first so that a failed lookup leaves no driver from an earlier selection
                // in this field.
                currentDriver = null;
                SC.SourceControlDriverCollection.Instance.TryGetValue(uniqueName, out currentDriver);
                implementor = currentDriver?.Implementor;

                if (implementor != null)
                {
                    // For example, a name such as "Subversion (svn)" sets this flag, but
                    // "subversion" does not.
                    IsSvn = uniqueName.Contains("Subversion");
                    result = true;
                }
                else
                {
                    errorMsg = $"Source control driver '{uniqueName}' doesn't exist";
                    result = false;
                }
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    errorMsg = e.InnerException.Message;
                }
                else
                {
                    errorMsg = e.Message;
                }
            }
            catch (System.TypeInitializationException typeInitExc)
            {
                if (typeInitExc.InnerException != null)
                {
                    errorMsg = typeInitExc.InnerException.Message;
                }
                else
                {
                    errorMsg = typeInitExc.Message;
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
            }

            return result;
        }

        /// <summary>
        /// SrcControl erorr message property
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMsg;
            }
        }


        /// <summary>
        /// Connect to source control repository
        /// </summary>
        /// <returns>Status of connection</returns>
        public bool Connect()
        {
            bool result = false;

            if(implementor != null)
            {
                // Points the client at the options' temporary directory and drops any earlier
                // session; errors are ignored because there may be no session to end.
                try
                {
                    implementor.SetClientLocalPath(ScriptProject.Instance.Options.ScTempDirectory, connectionString);
                    implementor.Logout();
                }
                catch (Exception)
                { }

                // Checks for .svn directories
                // Subversion provider fails if working folder is empty
                try
                {
                    // The flag ends false only if the first listed directory ends with ".svn". For
                    // example, ["...\\a", "...\\.svn"] sets it true at "a" and then stops at
                    // ".svn" with it still true. A missing or empty workingFolder makes
                    // GetDirectories throw, and the outer handler stores that message.
                    bool emptyDir = false;
                    List<string> directories = Directory.GetDirectories(workingFolder).ToList();
                    foreach (string dir in directories)
                    {
                        if (dir.EndsWith(".svn"))
                        {
                            break;
                        }
                        else
                        {
                            emptyDir = true;
                        }
                    }
                    // With no subfolders at all, the loop never runs, so the folder counts as
                    // empty here.
                    if (directories.Count == 0)
                    {
                        emptyDir = true;
                    }

                    // Login
                    try
                    {
                        // A login failure is rethrown as CliException with code 1 outside GUI
                        // mode, or as SourceControlErrorException in GUI mode. The outer handler
                        // below catches both and stores their message, so Connect returns false
                        // rather than throwing.
                        implementor.Login(connectionString, workingFolder, false, 0, false, false, false);
                    }
                    catch(Exception e)
                    {
                        if (!ScriptProject.IsGuiMode)
                        {
                            throw new CliException(1, e.Message);
                        }

                        throw new SC.SourceControlErrorException(e.Message);
                    }
                    // Refreshes the driver's state after login, before Root is used for the
                    // checkout.
                    implementor.Invalidate();
                    if (emptyDir && IsSvn)
                    {
                        // The initial checkout happens only for Subversion drivers and only when
                        // the working folder looked empty by the check above.
                        implementor.Root.CheckOut(false, true, string.Empty, true, 0);
                    }

                    result = true;
                }
                catch (Exception e)
                {
                    errorMsg = e.Message;
                }
            }
            else
            {
                errorMsg = "Can't select source control implementor";
            }

            return result;
        }

        /// <summary>
        /// Disconnect from source control
        /// </summary>
        public void Disconnect()
        {
            // Does nothing when no driver is selected. Unlike in Connect, an exception from Logout
            // is not caught here, and the working folder is then left in place.
            if (implementor != null)
            {
                implementor.Logout();

                // Delete working directory content
                Commons.SafeDeleteDir(workingFolder);
            }
        }

        /// <summary>
        /// Call Source Control plug-in to set connection string
        /// </summary>
        /// <param name="cs"></param>
        public void SetConnectionString(string cs)
        {
            connectionString = cs;
        }

        /// <summary>
        /// Call Source Control plug-in to set local working folder
        /// </summary>
        /// <param name="wrkFolder"></param>
        public void SetWorkingFolder(string wrkFolder)
        {
            workingFolder = wrkFolder;
        }

        /// <summary>
        /// Remove source control mapping for given path
        /// </summary>
        /// <param name="path"></param>
        public void RemoveMapping(string path)
        {
            // Needs an active driver; with none selected, implementor is null and this call throws
            // NullReferenceException.
            implementor.RemoveMapping(path);
        }

        /// <summary>
        /// Finds the source control node for objects, that is located outside the ScTempDirectory.
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public SCInterfaces.ISourceControlFolder FindRepositoryNodeWhenTreeDoesntExpanded(string fullPath)
        {
            // Also needs an active driver, since Root is read with no null check.
            var rootNode = implementor.Root.Name;

            // For example, a root named "C:\Repo" matches a fullPath of "c:\repo", and the root
            // itself is returned without a search.
            if (string.Equals(rootNode, fullPath, StringComparison.OrdinalIgnoreCase))
            {
                return implementor.Root;
            }

            // The "as" cast gives null when the found node is not a folder.
            return implementor.Root.Find(fullPath) as SCInterfaces.ISourceControlFolder;
        }
        #endregion
    }
}
