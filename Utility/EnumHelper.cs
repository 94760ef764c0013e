/*
 * Extension method that returns the DescriptionAttribute text of an enum value, or an empty string
 * when there is none.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Utility
{
    public static class EnumHelper
    {
        public static string GetDescription(this Enum enums)
        {
            if (enums == null)
            {
                return "";
            }
            Type type = enums.GetType();
            string description = "";
            // Values without a declared member find no field and yield "", for example an
            // undefined number whose ToString gives "5" or a flags combination such as "A, B".
            FieldInfo info = type.GetField(enums.ToString());
            if (info != null)
            {
                DescriptionAttribute[] attributes = info.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
                if (attributes != null && attributes.Length > 0)
                {
                    description = attributes[0].Description;
                }
            }
            return description;
        }
    }
}
