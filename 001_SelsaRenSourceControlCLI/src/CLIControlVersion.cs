/*
 * Holds the metadata of one revision and exposes it through both the version and object-state
 * interfaces. The fields are readonly and set once by the constructor. The debug dump reads them
 * back through the public properties. The constructor is internal, so only code in this assembly
 * can create instances.
 */
using System;
using System.Text;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.SourceControl.CLI
{
    public class CLIControlVersion : ISourceControlVersion, ISourceControlObjectState
    {
        private readonly long m_revision;
        private readonly string m_author;
        private readonly string m_comment;
        private readonly DateTime m_date;
        /// <summary>
        /// Values are stored exactly as passed, with no null or range checks.
        /// </summary>
        internal CLIControlVersion(long revision, string author, string comment, DateTime date)
        {
            m_revision = revision;
            m_author = author;
            m_comment = comment;
            m_date = date;
        }
        /// <summary>
        /// Always empty, because no action is stored for a revision.
        /// </summary>
        public string Action
        {
            get { return string.Empty; }
        }
        public string Comment
        {
            get { return m_comment; }
        }
        public DateTime Date
        {
            get { return m_date; }
        }
        public string UserLogin
        {
            get { return m_author; }
        }
        /// <summary>
        /// UserName and UserLogin both return the one stored author, so they are always equal.
        /// </summary>
        public string UserName
        {
            get { return m_author; }
        }
        public long VersionNumber
        {
            get { return m_revision; }
        }
        public override string ToString()
        {
            // The default dump has no indentation and uses "this" as its label.
            return ToString(0, "this");

        }
        public string ToString(int alignPosition, string paramName)
        {
            // Header and footer lines start with this prefix. Field lines start with one extra tab
            // before it. Every line ends in "\n" rather than Environment.NewLine.
            string align = StringHelper.GetMultiTabString(alignPosition);
            StringBuilder versionText = new StringBuilder();
            versionText.AppendFormat("{0}>>>>> Version item debug info\n", align);
            versionText.AppendFormat("\t{0}Parameter name : '{1}'\n", align, paramName);
            versionText.AppendFormat("\t{0}Revision : '{1}'\n", align, VersionNumber);
            versionText.AppendFormat("\t{0}Date : '{1}'\n", align, Date);
            versionText.AppendFormat("\t{0}Comment : '{1}'\n", align, Comment);
            versionText.AppendFormat("\t{0}UserName : '{1}'\n", align, UserName);
            versionText.AppendFormat("\t{0}UserLogin : '{1}'\n", align, UserLogin);
            versionText.AppendFormat("\t{0}Action : '{1}'\n", align, Action);
            versionText.AppendFormat("{0}<<<<< Version item debug info\n", align);
            return versionText.ToString();
        }
    }
}
