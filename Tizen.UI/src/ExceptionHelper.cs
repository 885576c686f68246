using System;

namespace Tizen.UI
{
    /// <summary>
    /// Helper for exception.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// If the given argument is null, ArgumentNullException is thrown.
        /// If the given argument is Empty, ArgumentException is thrown.
        /// </summary>
        /// <param name="argument">given argument.</param>
        /// <param name="paramName">parameter name.</param>
        public static void ThrowIfNullOrEmpty(string argument, string paramName)
        {
            if (argument == null)
                throw new ArgumentNullException(paramName + " cannot be null.", paramName);

            // Only the exact empty string is rejected, so whitespace such as " " passes.
            if (argument == string.Empty)
                throw new ArgumentException(paramName + " cannot be empty.", paramName);
        }

        /// <summary>
        /// If the given argument is null, ArgumentNullException is thrown.
        /// If the given argument is WhiteSpace, ArgumentException is thrown.
        /// </summary>
        /// <param name="argument">given argument.</param>
        /// <param name="paramName">parameter name.</param>
        public static void ThrowIfNullOrWhiteSpace(string argument, string paramName)
        {
            if (argument == null)
                throw new ArgumentNullException(paramName + " cannot be null.", paramName);

            // Null has already been handled above. IsNullOrWhiteSpace is also true for "", so an
            // empty string throws here with the whitespace message.
            if (string.IsNullOrWhiteSpace(argument))
                throw new ArgumentException(paramName + " cannot be whitespace.", paramName);
        }
    }
}
