/*
 * Builds project accessors that summarize a saved project for display. The factory turns a file
 * path into a DefaultProjectAccessor. That accessor's constructor reads the file once and caches a
 * database label, an output-type text and an icon in read-only fields. The label comes from the
 * Databases property, which gathers distinct names from the selection elements. The output text
 * joins an output type and a scripting mode read from the ProjectOptions/Options element.
 * Exceptions during construction are swallowed, so an unreadable file yields an accessor whose
 * unassigned fields stay null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using SelsaRen.Common.UI;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Script.UI
{
    public class DefaultProjectAccessorFactory : ProjectActions.IProjectAccessorFactory2, ProjectActions.IProjectAccessorFactory
    {
        public string ProcessedTitle
        {
            get { return "Processed:" ; }
        }

        public string ProcessNowText
        {
            get { return "Run now"; }
        }

        #region IProjectAccessorFactory Members

        /// <summary>
        /// Each call creates a new accessor, and nothing is cached between calls, so every call
        /// reads and parses the file again.
        /// </summary>
        public ProjectActions.ProjectAccessor GetProjectAccessor(string filePath)
        {
            return new DefaultProjectAccessor(filePath);
        }

        #endregion
    }

    internal class DefaultProjectAccessor : ProjectActions.ProjectAccessor
    {
        private readonly string m_server;
        private readonly string m_databases;
        private readonly string m_outputType;
        private readonly Image m_outputTypeImage;

        public DefaultProjectAccessor(string filePath)
        {
            // The outer catch swallows every exception, for example a failed load or a missing
            // ConnectionParameters element. Fields not yet assigned when it fires stay null, and
            // callers get no error.
            try
            {
                this.LoadFromFile(filePath);

                m_server = xe["ConnectionParameters"].GetAttribute("server");

                // Chooses the database label. With no names it falls back to the server name, with
                // one name it shows that name, and with more it shows a count. For example, three
                // names give "<3 databases>".
                IList<string> lst = Databases;
                if (lst.Count == 0)
                {
                    m_databases = m_server;
                }
                else if (lst.Count == 1)
                {
                    m_databases = lst[0];
                }
                else
                {
                    m_databases = string.Format( System.Globalization.CultureInfo.CurrentCulture, "<{0} databases>", lst.Count);
                }
                // Starts empty so that the combining format below still works when no OutputType
                // option is present; a mode of Data alone then gives ": data ".
                m_outputType = string.Empty;
                string m = string.Empty;
                // This inner catch takes the ArgumentException that Enum.Parse throws for an empty
                // or unknown val. In that case the combining format below is skipped and
                // m_outputType keeps whatever text was set before the failure.
                try
                {
                    // Only the first child of ProjectOptions is examined, and only when it is
                    // named Options; any other layout leaves the output text empty and the image
                    // null.
                    XmlNode xmlNode = GetXmlElement("ProjectOptions").FirstChild;
                    if (xmlNode != null && "Options" == xmlNode.Name)
                    {
                        foreach (System.Xml.XmlNode i in xmlNode.ChildNodes)
                        {
                            System.Xml.XmlElement el = i as XmlElement;
                            if (el != null)
                            {
                                // The id attribute is matched ignoring case, but val goes to
                                // Enum.Parse unchanged, and that overload is case-sensitive about
                                // member names.
                                if (string.Compare(el.GetAttribute("id"), "OutputType", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    string value = el.GetAttribute("val");
                                    OutputType t = (OutputType)System.Enum.Parse(typeof(OutputType), value);
                                    switch (t)
                                    {
                                        case OutputType.CSharp:
                                            m_outputTypeImage = Icons.ScriptInCs.Large();
                                            m_outputType = ".NET C#";
                                            break;
                                        case OutputType.NETExecutable:
                                            m_outputTypeImage = Icons.ScriptInExe.Large();
                                            m_outputType = ".NET exe";
                                            break;
                                        case OutputType.TSQL:
                                            m_outputType = "TSQL";
                                            m_outputTypeImage = Icons.ScriptInTSql.Large();
                                            break;
                                        case OutputType.VBScript:
                                            m_outputTypeImage = Icons.ScriptInTSql.Large();
                                            m_outputType = "VB";
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                if (string.Compare(el.GetAttribute("id"), "ScriptingMode", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    string value = el.GetAttribute("val");
                                    Enums.Mode m2 = (Enums.Mode)Enum.Parse(typeof(Enums.Mode), value);
                                    switch (m2)
                                    {
                                        case Enums.Mode.Structure:
                                            m = "structure";
                                            break;
                                        case Enums.Mode.Data:
                                            m = "data";
                                            break;
                                        case Enums.Mode.Both:
                                            m = "structure and data";
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // Joins both options with a trailing space; for example, CSharp with Both
                        // gives ".NET C#: structure and data ".
                        m_outputType = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: {1} ", m_outputType, m);
                    }
                }
                catch(ArgumentException)
                {
                }
            }
            catch (Exception)
            {
                return;
            }


        }

        /// <summary>
        /// When the Processed attribute is absent, a new unattached attribute is created only to
        /// read its value, so the result is an empty string rather than null.
        /// </summary>
        public string ProcessedAsString
        {
            get { return (xe.Attributes["Processed"] ?? m_doc.CreateAttribute("Processed")).Value; }
        }

        /// <summary>
        /// Collects distinct names into a SortedList, so duplicates are dropped and the result is
        /// ordered by the default string comparer. Every child of SelectionStructure and
        /// SelectionData adds its nm attribute, and each "so" child also adds the connection's
        /// database attribute. Any exception stops collection, and the names gathered so far are
        /// returned.
        /// </summary>
        IList<string> Databases
        {
            get
            {
                SortedList<string, string> lst = new SortedList<string, string>();
                try
                {
                    foreach (System.Xml.XmlNode i in GetXmlElement("SelectionStructure").ChildNodes)
                    {
                        if (i.Name == "so")
                        {
                            System.Xml.XmlAttribute att = GetXmlElement("ConnectionParameters").Attributes["database"];
                            if (att != null && !lst.ContainsKey(att.Value))
                                lst.Add(att.Value, string.Empty);
                        }

                        if (!lst.ContainsKey(i.Attributes["nm"].Value))
                            lst.Add(i.Attributes["nm"].Value, string.Empty);
                    }

                    foreach (System.Xml.XmlNode i in GetXmlElement("SelectionData").ChildNodes)
                    {
                        if (!lst.ContainsKey(i.Attributes["nm"].Value))
                            lst.Add(i.Attributes["nm"].Value, string.Empty);
                    }
                }
                catch (Exception)
                {
                }
                return lst.Keys;
            }
        }

        #region base overrides

        /// <summary>The project's databases as shown: one name, "&lt;n databases&gt;", or the server.</summary>
        public override string Database
        {
            get { return m_databases; }
        }

        public override string Database2
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
