/*
 * Argument guards that throw ArgumentNullException for null and ArgumentException for an empty
 * string, or for whitespace-only text in the second method.
 */
using System;

namespace Tizen.UI.Components;

internal static class ExceptionHelper
{
    public static void ThrowIfNullOrEmpty(string? argument, string paramName)
    {
        if (argument == null)
        {
            throw new ArgumentNullException(paramName, $"{paramName} cannot be null.");
        }

        if (argument == string.Empty)
        {
            throw new ArgumentException($"{paramName} cannot be empty.", paramName);
        }
    }

    public static void ThrowIfNullOrWhiteSpace(string? argument, string paramName)
    {
        if (argument == null)
        {
            throw new ArgumentNullException(paramName, $"{paramName} cannot be null.");
        }

        // Covers both the empty string and whitespace-only text, and reports both with the
        // whitespace message.
        if (string.IsNullOrWhiteSpace(argument))
        {
            throw new ArgumentException($"{paramName} cannot be whitespace.", paramName);
        }
    }
}
