/*
 * Returns an enum value's Description text by using reflection to scan the enum type's public
 * static fields for the one whose value equals the argument.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Utility;

public static class EnumHelper
{
    public static string GetDescription(this Enum e)
    {
        //通过反射得到
        var type = e.GetType();
        //获取枚举的所有静态字段
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Static);
        foreach (var field in fields)
        {
            //判断字段值是否等于当前枚举值
            if (field.GetValue(null).Equals(e))
            {
                var arr = field.GetCustomAttributes(typeof(DescriptionAttribute), false);

                //这里需要注意一下，如果直接返回会造成arr越界
                if (arr.Length == 1)
                {
                    return ((DescriptionAttribute)arr[0]).Description;
                }
                // Stops at the first matching field. A match without exactly one Description
                // attribute, or no match at all, returns null.
                break;
            }
        }
        return null;
    }
}
