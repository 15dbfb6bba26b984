/*
 * Enum converter that reports string as its only conversion target. Actual conversions fall back
 * to the base EnumConverter built for the type passed in.
 */
using System;
using System.ComponentModel;

namespace SelsaRen.Script.Core
{
    public class EnumTypeConverter : EnumConverter
    {
        private Type enumType;

        public EnumTypeConverter(Type type) : base(type)
        {
            enumType = type;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }
    }
}
