using System;
using System.ComponentModel;
using System.Reflection;

namespace Tizen.UI
{
    /// <summary>
    /// Maps the names the native side reports back to enum values.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The member whose [Description] (or, without one, whose name) equals the text, ignoring
        /// case; default(T) when none does.
        /// </summary>
        public static T GetValueByDescription<T>(this string description) where T : struct, Enum
        {
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var name = field.GetCustomAttribute<DescriptionAttribute>()?.Description ?? field.Name;
                if (string.Equals(name, description, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)field.GetValue(null);
                }
            }
            return default;
        }

        /// <summary>
        /// Maps the native horizontal alignment names BEGIN, CENTER and END; anything else gives
        /// Start.
        /// </summary>
        public static TextAlignment HorizontalNameToEnum(string name)
        {
            return name switch
            {
                "CENTER" => TextAlignment.Center,
                "END" => TextAlignment.End,
                _ => TextAlignment.Start,
            };
        }

        /// <summary>
        /// Maps the native vertical alignment names TOP, CENTER and BOTTOM; anything else gives
        /// Start.
        /// </summary>
        public static TextAlignment VerticalNameToEnum(string name)
        {
            return name switch
            {
                "CENTER" => TextAlignment.Center,
                "BOTTOM" => TextAlignment.End,
                _ => TextAlignment.Start,
            };
        }
    }
}
