/*
 * Returns the text of the enum member's DescriptionAttribute, or the member name from ToString
 * when it has none; val must name a field of enumType.
 */
using System;
using System.ComponentModel;

namespace magazyn.Commons.Enums
{
    class EnumHelper
    {
        public static string GetEnumDescription(Type enumType, object val)
        {
            // val.ToString() gives the member name used to look up the field.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])enumType.GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return val.ToString();
            }
        }
    }
}
