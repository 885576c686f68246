/*
 * Single-pointer signal over a native string-to-void signal, deleted through its interop when
 * owned. GetResult and SetResult are static, so they read and write a string through a native data
 * pointer without needing a signal instance.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class StringToVoidSignal : SingleIntPtrSignal
    {
        public StringToVoidSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.StringToVoidSignal.Delete(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.StringToVoidSignal.Connect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.StringToVoidSignal.Disconnect(handle, callback);
        }

        internal static string GetResult(IntPtr data)
        {
            return Interop.StringToVoidSignal.GetResult(data);
        }

        internal static void SetResult(IntPtr data, string res)
        {
            Interop.StringToVoidSignal.SetResult(data, res);
        }
    }
}
