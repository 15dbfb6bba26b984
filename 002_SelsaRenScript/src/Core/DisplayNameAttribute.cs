using System;

namespace SelsaRen.Script.Core
{
    /// <summary>
    /// Provides a display name for a property or field.
    /// </summary>
    /// <seealso cref="System.ComponentModel.DisplayNameAttribute"/>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    [Serializable]
    public class DisplayNameAttribute : Attribute
    {
        /// <summary>
        /// Stored once at construction; there is no setter.
        /// </summary>
        private string m_displayName;

        /// <summary>Constructs a new instance of a display name attribute.</summary>
        /// <param name="displayName">Initial display name for the associated member.</param>
        public DisplayNameAttribute(string displayName)
        {
            m_displayName = displayName;
        }

        /// <summary>The display name for the property or field that this attribute is applied to.</summary>
        public string DisplayName
        {
            get { return m_displayName; }
        }
    }
}
