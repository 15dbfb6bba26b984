/*
 * Keeps one shared, lazily created source control session that holds the chosen driver's
 * implementor, its connection string, the working folder and the last error text. Callers pick a
 * driver with SetActiveSourceControlImplementor, supply SetConnectionString and SetWorkingFolder,
 * then call Connect. The driver-selection and connect methods report failure through their bool
 * result and ErrorMessage instead of throwing. ChangeSet and
 * FindRepositoryNodeWhenTreeDoesntExpanded read through the implementor, so they need a successful
 * driver selection first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelsaRen.Common.Cli;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.Core.AddIns
{
	internal class SrcControl
	{
		private static SrcControl instance;
		private ISourceControlImplementor implementor;
		private bool IsSvn = false;
		string errorMsg = String.Empty;
		string connectionString = String.Empty;
		private string m_workingFolder = String.Empty;
		private SourceControlDriver currentDriver;

		private SrcControl() { }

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

		public ISourceControlChangeSet ChangeSet
		{
			get { return implementor.ChangeSet; }
		}

		public bool SetActiveSourceControlImplementor(string uniqueName)
		{
			bool success = false;
			try
			{
				// Cleared first so a failed lookup leaves no driver from an earlier call.
				currentDriver = null;
				SourceControlDriverCollection.Instance.TryGetValue(uniqueName, out currentDriver);
				implementor = currentDriver != null ? currentDriver.Implementor : null;
				if (implementor != null)
				{

					// The name test alone decides whether Connect may run the initial checkout.
					IsSvn = uniqueName.Contains("Subversion");

					success = true;
				}
				else
				{
					errorMsg = string.Format("Source control driver '{0}' doesn't exist", uniqueName);
					success = false;
				}
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				// The driver's own error is wrapped as the inner exception, so its message is
				// preferred.
				if (ex.InnerException != null)
				{
					errorMsg = ex.InnerException.Message;
				}
				else
				{
					errorMsg = ex.Message;
				}
			}
			catch (TypeInitializationException ex)
			{
				if (ex.InnerException != null)
				{
					errorMsg = ex.InnerException.Message;
				}
				else
				{
					errorMsg = ex.Message;
				}
			}
			catch (Exception ex)
			{
				errorMsg = ex.Message;
			}

			return success;
		}

		public string ErrorMessage
		{
			get { return errorMsg; }
		}

		public bool Connect()
		{
			bool success = false;
			if (implementor != null)
			{
				try
				{
					// An existing session is closed before the new login; any failure here is
					// ignored.
					implementor.Logout();
				}
				catch
				{
					//well... we can't logout... it's new connection
					//but we must be sure that all connection close before editing config
				}
				try
				{
					//Login runs before checkout because checkout can change the internal configuration
					//and a later login would then fail.

					bool isConfigNeeded = false;
					// A missing working folder throws here and ends up as ErrorMessage with a
					// false result.
					List<string> directories = Directory.GetDirectories(m_workingFolder).ToList();

					// isConfigNeeded stays false only when the first listed subdirectory ends with
					// .svn; for example, [data, .svn] sets it true before the loop breaks.
					foreach (var dir in directories)
					{
						if (dir.EndsWith(@".svn"))
						{
							break;
						}
						isConfigNeeded = true;
					}

					if (directories.Count == 0)
					{
						isConfigNeeded = true;
					}

					try
					{
						implementor.Login(connectionString, m_workingFolder, true);
					}
					catch (Exception ex)
					{
						// The converted exception is caught by the outer handler below, so only
						// its message survives.
						if (!UiHelper.IsGUIMode)
						{
							throw new CliException((int)CliErrorCode.ErrorExecutingOperation, ex.Message);
						}
						throw new SourceControlErrorException(ex.Message);
					}
					implementor.Invalidate();
					if (isConfigNeeded && IsSvn)
					{
						// The root is checked out only for Subversion drivers whose working folder
						// lacks a leading .svn directory.
						implementor.Root.CheckOut(false, true, string.Empty, true);
					}
					success = true;
				}
				catch (Exception ex)
				{
					errorMsg = ex.Message;
				}
			}
			else
			{
				errorMsg = "Can't select source control implementor";
			}

			return success;
		}

		public void Disconnect()
		{
			if (implementor != null)
			{
				implementor.Logout();
			}
		}

		public void SetConnectionString(string cs)
		{
			connectionString = cs;
		}

		public void SetWorkingFolder(string wrkFolder)
		{
			m_workingFolder = wrkFolder;
		}

		public ISourceControlFolder FindRepositoryNodeWhenTreeDoesntExpanded(string fullPath)
		{
			ISourceControlFolder source = null;
			// The root is matched by name, ignoring case, before searching beneath it.
			if (string.Equals(implementor.Root.Name, fullPath, StringComparison.OrdinalIgnoreCase))
			{
				return implementor.Root;
			}
			source = implementor.Root.Find(fullPath) as ISourceControlFolder;

			return source;
		}
	}
}
