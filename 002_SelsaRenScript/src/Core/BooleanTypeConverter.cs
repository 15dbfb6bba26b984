/*
 * Converts bools to the localized Yes/No strings and back. ConvertTo casts value to bool whatever
 * destType is. ConvertFrom returns true only for a string exactly equal to the Yes text, and false
 * for anything else, including non-strings.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Core
{
    public class BooleanTypeConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (!((bool)value))
                return strings.No;

            return strings.Yes;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return (string)value == strings.Yes;

            return false;
        }
    }
}
