using System;
using System.Text;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.SourceControl.CLI
{
    public class CLIControlLabel : ISourceControlLabel
    {
        private readonly string m_name;
        private readonly long m_versionNumber;
        private readonly string m_username;
        private readonly DateTime m_date;
        private readonly string m_comment;
        
        internal CLIControlLabel(string name, long versionNumber, string username, string comment, DateTime date)
        {
            m_name = name;
            m_versionNumber = versionNumber;
            m_username = username;
            m_comment = comment;
            m_date = date;
        }

        /// <summary>
        /// Gets the label name
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Gets the login of the user who is making the labeling
        /// </summary>
        public string UserLogin
        {
            // Login and display name come from the same value.
            get { return m_username; }
        }

        /// <summary>
        /// Gets the name of the user who is making the labeling
        /// </summary>
        public string UserName
        {
            // Returns the same value as UserLogin.
            get { return m_username; }
        }

        /// <summary>
        /// Gets the label comment
        /// </summary>
        public string Comment
        {
            get { return m_comment; }
        }

        /// <summary>
        /// Gets the repository version number
        /// </summary>
        public long VersionNumber
        {
            get { return m_versionNumber; }
        }

        /// <summary>
        /// Gets the label date
        /// </summary>
        public DateTime Date
        {
            get { return m_date; }
        }

        /// <summary>
        /// Gets a string that respresents this source control label item like string information
        /// </summary>
        public override string ToString()
        {
        	return ToString(0, "this");
        }

        /// <summary>
        /// Gets a string that represents this source control label item like string information
        /// </summary>
    	public string ToString(int alignPosition, string paramName)
        {
            // Every line is indented by alignPosition tabs, and each field line gets one more tab,
            // so nested debug dumps line up.
            string alignString = StringHelper.GetMultiTabString(alignPosition);

            StringBuilder rtn = new StringBuilder();

            // Lines end in "\n" only, not Environment.NewLine.
            rtn.AppendFormat("{0}>>>>> Label item debug info\n", alignString);
            rtn.AppendFormat("\t{0}Parameter name : '{1}'\n", alignString, paramName);
            rtn.AppendFormat("\t{0}Name : '{1}'\n", alignString, Name);
            rtn.AppendFormat("\t{0}VersionNumber : '{1}'\n", alignString, VersionNumber);
            rtn.AppendFormat("\t{0}UserName : '{1}'\n", alignString, UserName);
            rtn.AppendFormat("\t{0}UserLogin : '{1}'\n", alignString, UserLogin);
            rtn.AppendFormat("\t{0}Comment : '{1}'\n", alignString, Comment);
            rtn.AppendFormat("\t{0}Date : '{1}'\n", alignString, Date);
            rtn.AppendFormat("{0}<<<<< Label item debug info\n", alignString);

            return rtn.ToString();
        }
    }
}
