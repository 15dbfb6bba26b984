using System;
using System.Linq;

namespace SelsaRen.Script.Core
{
    public static class EnumHelper
    {
        /// <summary>
        /// Returns an attribute of type T from any enum
        /// Usage: var att = myEnum.GetAttributeOfType<CustomAttribute>();
        /// where "CustomAttribute" is the  [AttributeName(...)] applied to the enum
        /// </summary>
        /// <typeparam name="T">Type of the attribute</typeparam>
        /// <param name="enumVal">The enumeral, that has the attribute</param>
        /// <returns>The attribute instance for the given  type </returns>
        public static T GetAttributeOfType<T>(this System.Enum enumVal) where T : System.Attribute
        {
            // Takes the first member named like the value; a combined flags value has no such
            // member and the indexing throws.
            var attributes = enumVal.GetType().GetMember(enumVal.ToString())[0].GetCustomAttributes(typeof(T), false);
            // Only the first matching attribute is returned, and null when the member has none.
            return (attributes?.Length > 0) ? (T)attributes.ToArray()[0] : null;
        }
    }
}
