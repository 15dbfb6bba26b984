using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// Writes the pieces every object script shares: quoting, batch separators, the comment and
    /// PRINT lines of a step, and the summary of the steps written so far.
    /// </summary>
    public class ScriptFormatProvider
    {
        #region Fields

        private readonly ScriptingOptions m_options = new ScriptingOptions();
        private readonly List<string> m_summary = new List<string>();

        #endregion

        #region Properties

        public IScriptingOptions Options
        {
            get { return m_options; }
        }

        /// <summary>Line end of the scripts.</summary>
        public string Cr
        {
            get { return "\r\n"; }
        }

        /// <summary>Ends a batch: a line with GO.</summary>
        public string Delimiter
        {
            get { return Cr + "GO" + Cr; }
        }

        /// <summary>The login the engine connected as (an object owned by it needs no owner change).</summary>
        public string CurrentUser { get; set; }

        /// <summary>The steps announced so far ("Drop Role [x]" ...).</summary>
        public List<string> Summary
        {
            get { return m_summary; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads a script written into <paramref name="stream"/>: UTF-16 or UTF-8 by its byte order mark, else UTF-8.
        /// </summary>
        public static void MemoryStreamToString(MemoryStream stream, out string text)
        {
            byte[] bytes = stream.ToArray();
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
            {
                text = reader.ReadToEnd();
            }
        }

        /// <summary>'text' as a T-SQL string literal.</summary>
        public string SqlQuoted(string text)
        {
            return "'" + (text ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>[name] as a T-SQL delimited identifier.</summary>
        public string SquareQuoted(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The comment and PRINT lines that announce a step, as the options allow.
        /// </summary>
        public string GetPrintAndComment(string header)
        {
            StringBuilder text = new StringBuilder();
            if (!Options.SuppressComments)
            {
                text.Append("-- ").Append(header.Replace(Cr, " ")).Append(Cr);
            }
            if (!Options.SuppressPrintStatements)
            {
                text.Append("Print ").Append(SqlQuoted(header)).Append(Delimiter);
            }
            return text.ToString();
        }

        /// <summary>
        /// Records a step in the summary.
        /// </summary>
        public void AddSummary(string header, ScriptActionType action, ISqlObject obj)
        {
            m_summary.Add(header);
        }

        /// <summary>
        /// Records the step <paramref name="action"/> of <paramref name="obj"/> and returns its
        /// comment and PRINT lines.
        /// </summary>
        public string ProcessSummary(ScriptActionType action, ISqlObject obj)
        {
            string header = string.Format("{0} {1} {2}", action, obj.ObjectClassName, obj.QualifiedName);
            AddSummary(header, action, obj);
            return GetPrintAndComment(header);
        }

        #endregion
    }
}
