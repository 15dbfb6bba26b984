using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// The help text of an enum member, read from a resource class (the type given) under a key,
    /// so the text follows the resources' language. Being a DescriptionAttribute, it is found by
    /// code that reads plain descriptions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CliDescriptionAttribute : DescriptionAttribute
    {
        #region Fields

        private readonly string m_resourceKey;
        private readonly Type m_resourceType;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the attribute for a key of a generated resource class.
        /// </summary>
        /// <param name="resourceKey">The resource name of the text.</param>
        /// <param name="resourceType">The resource class; its static ResourceManager property is read.</param>
        public CliDescriptionAttribute(string resourceKey, Type resourceType)
        {
            m_resourceKey = resourceKey;
            m_resourceType = resourceType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The text of the key; the key itself when the resources lack it.
        /// </summary>
        public override string Description
        {
            get
            {
                PropertyInfo property = m_resourceType == null ? null : m_resourceType.GetProperty("ResourceManager",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                ResourceManager manager = property == null ? null : property.GetValue(null, null) as ResourceManager;
                string text = null;
                try
                {
                    text = manager == null ? null : manager.GetString(m_resourceKey);
                }
                catch (MissingManifestResourceException)
                {
                }

                return string.IsNullOrEmpty(text) ? m_resourceKey : text;
            }
        }

        #endregion
    }
}
