/*
 * Parses an enum name, returning the given fallback for null or unparsable text instead of
 * throwing.
 */
using System;

namespace Tizen.UI.Components;

internal static class EnumHelper
{
    public static TEnum Parse<TEnum>(string? value, TEnum fallback, bool ignoreCase = false)
        where TEnum: struct
    {
        return Enum.TryParse<TEnum>(value, ignoreCase, out var parsedEnum) ? parsedEnum : fallback;
    }
}
