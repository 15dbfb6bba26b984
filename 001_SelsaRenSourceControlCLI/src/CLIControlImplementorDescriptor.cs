/*
 * Registers the CLI driver with the framework under the name "CLI", used as both its unique and
 * its display name, and hands out implementor instances. Constructing a descriptor loads the
 * command templates through CommandLineHelper and keeps the type string it returns, which the Type
 * property exposes and lets callers replace.
 */
using System;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.CLI;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.SourceControl.CLI
{
	public class CLIControlImplementorDescriptor : SourceControlImplementorDescriptor
	{
        private static string uniqueName = "CLI";
        private static string displayName = uniqueName;

        private string m_type = string.Empty;

        public CLIControlImplementorDescriptor()
        {
            m_type = CommandLineHelper.PopulateCommandsAndGetType();
        }

        public override ISourceControlImplementor ImplementorInstance()
        {
            // Each call returns a new implementor; no instance is cached.
            return new CLIControlImplementor();
        }

        public override string UniqueName
        {
            get { return uniqueName; }
        }

        public override string DisplayName
        {
            get { return displayName; }
        }

        public string CommandsFilePath
        {
            // A fixed relative folder name; CommandLineHelper reads the templates from it beside
            // this driver's assembly.
            get { return "CustomScripts"; }
        }

        public String Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
	}
}
