/*
 * Asks the native text utilities for last-character indices of a filled renderer parameter object.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class TextUtils
    {
        /// <summary>
        /// Expects a handle set up through RendererParameters. The result is a PropertyArrayHandle,
        /// not a single number.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextUtils_GetLastCharacterIndex")]
        internal static extern PropertyArrayHandle GetLastCharacterIndex(TextRendererParametersHandle parameters);
    }
}
