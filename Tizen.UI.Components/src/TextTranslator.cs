using System;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Provides convenient and default <see cref="TextBase"/> id translator.
    /// </summary>
    public static class TextTranslator
    {
        /// <summary>
        /// The default text id translator, which redirects to <see cref="ResourceLocalizer"/>.
        /// </summary>
        public readonly static Func<string, string> Default = (id) => { return ResourceLocalizer.LocalizedString(id); };
    }
}
