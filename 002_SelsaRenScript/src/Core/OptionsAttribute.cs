using System;
using System.ComponentModel.Design;

namespace SelsaRen.Script.Core
{
    /// <summary>
    /// Applies to properties only; each property carries a display name plus flags that decide
    /// whether it is saved and whether it may hold confidential data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class OptionsAttribute: Attribute
    {
        #region Fields

        /// <summary>
        /// Not readonly, because Name has a setter; the two flags are fixed once constructed.
        /// </summary>
        private string m_name;
        private readonly bool m_serializable;
        private readonly bool m_canContainConfidentialData;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionsAttribute()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        public OptionsAttribute(string name)
        {
            // Only the name is set here, so the property is not serialized and not treated as
            // confidential.
            m_name = name;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="serializable">True if property should be serialized</param>
        public OptionsAttribute(string name, bool serializable) : this(name, serializable, false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="serializable">True if property should be serialized</param>
        /// <param name="confidential">True if property can contain confidential data</param>
        public OptionsAttribute(string name, bool serializable, bool confidential)
        {
            m_name = name;
            m_serializable = serializable;
            m_canContainConfidentialData = confidential;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property name
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Returns true if the property should be serialized
        /// </summary>
        public bool Serializable
        {
            get { return m_serializable; }
        }

        /// <summary>
        /// Returns true if the property can contain confidential data
        /// </summary>
        public bool CanContainConfidentialData
        {
            get { return m_canContainConfidentialData; }
        }

        #endregion

        /// <summary>
        /// Substitutes confidential data with a short summary
        /// </summary>
        /// <param name="obj">Object with confidential data</param>
        /// <returns>Summary text without confidential data</returns>
        internal static string SubstituteConfidentialData(object obj)
        {
            #region SelsaRen.Common.SC.ISCConnectionInfo

            // Only ISCConnectionInfo gets a summary; any other object, including null, falls
            // through to "empty", so its details never appear in the output.
            if (obj is Common.SC.ISCConnectionInfo)
            {
                Common.SC.ISCConnectionInfo isc = (Common.SC.ISCConnectionInfo) obj;
                // The summary names only the integration kind and the source control type, never
                // any other connection details. Example: a native connection of type Git yields
                // "Native: Git".
                return string.Format("{0}: {1}", isc.IsNative ? "Native" : "MSSCCI", isc.SourceControlType);
            }

            #endregion

            return "empty";
        }
    }
}
