/*
 * Shows a collection-valued property as one fixed localized placeholder. Only string is offered as
 * a target, and ConvertTo returns that same text whatever the value.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using SelsaRen.Script.Core;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Core
{
    public class CollectionTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            return strings.Collection;
        }
    }
}
