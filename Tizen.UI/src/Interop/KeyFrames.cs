/*
 * Deletes a native key frames object through its raw pointer, which must not be used afterwards.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class KeyFrames
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyFrames_DeleteKeyFrames")]
        internal static extern void DeleteKeyFrames(nint keyFrames);
    }
}
