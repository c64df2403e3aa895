/*
 * Maps enum values to their Description attribute text and back; TryParseDescription runs every
 * value through GetDescription and compares.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace TorroVia.Core.Helpers
{
    public static class EnumDescriptionHelper
    {
        public static string GetDescription<TEnum>(TEnum value) where TEnum : struct
        {
            string stringVal = value.ToString();
            // Combined flags or undefined numbers match no field, so their ToString text is
            // returned.
            var enumMemberInfo = typeof(TEnum).GetField(stringVal, BindingFlags.Static | BindingFlags.Public);
            var attribute = enumMemberInfo?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? stringVal;
        }

        public static bool TryParseDescription<TEnum>(string description, out TEnum result) where TEnum : struct
        {
            foreach (TEnum item in Enum.GetValues(typeof(TEnum)).Cast<TEnum>())
            {
                // Ordinal and case-sensitive; the first value in GetValues order with a matching
                // description wins.
                if (string.Equals(GetDescription(item), description, StringComparison.Ordinal))
                {
                    result = item;
                    return true;
                }
            }
            result = default;
            return false;
        }
    }
}
