/*
 * Creates the native application and works on it. New builds it from arguments, a stylesheet, a
 * window mode, window bounds and a task flag, and returns a pointer. The window, language, region,
 * locale, quit and delete calls all take that pointer, and SetGeometryTouch is the only call
 * without one.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class DaliApp
    {
        /// <summary>
        /// argv crosses as one string, not an array of strings, and argc is passed as a separate
        /// int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_New")]
        internal static extern nint New(int argc, string argv, string stylesheet, int windowMode, RectangleHandle windowBounds, bool useTask);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_GetWindow")]
        internal static extern nint GetWindow(nint app);

        /// <summary>
        /// The marshaler copies the returned native text into a managed string, and GetRegion
        /// returns its result the same way.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_GetLanguage")]
        internal static extern string GetLanguage(nint app);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_GetRegion")]
        internal static extern string GetRegion(nint app);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_SetApplicationLocale")]
        internal static extern void SetApplicationLocale(nint app, string locale);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_Quit")]
        internal static extern void Quit(nint app);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_DeleteApplication")]
        internal static extern void DeleteApplication(nint app);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DaliApp_SetGeometryTouch")]
        internal static extern void SetGeometryTouch(bool enable);
    }
}
