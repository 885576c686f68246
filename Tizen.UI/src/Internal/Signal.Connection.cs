using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal abstract partial class Signal<T>
    {
        /// <summary>
        /// Sets the user callback. The native side is connected once, with one wrapper whose
        /// function pointer is kept so Disconnect passes the same pointer; connecting again only
        /// replaces the user callback.
        /// </summary>
        public void Connect(T callback)
        {
            _userCallback = new WeakReference<T>(callback);
            if (_callbackPtr == IntPtr.Zero)
            {
                // The field keeps the wrapper alive for as long as native code holds its pointer.
                _callback = GetWrapperCallback();
                _callbackPtr = Marshal.GetFunctionPointerForDelegate(_callback);
                Connect(Handle, _callbackPtr);
            }
        }

        /// <summary>
        /// Disconnects the native side if connected and drops the user callback.
        /// </summary>
        public void Disconnect()
        {
            if (_callbackPtr != IntPtr.Zero)
            {
                Disconnect(Handle, _callbackPtr);
                _callbackPtr = IntPtr.Zero;
                _callback = null;
            }
            _userCallback = null;
        }
    }
}
