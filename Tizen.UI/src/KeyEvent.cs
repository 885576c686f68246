using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// Wraps a native key event: the key's name and whether it went down or up.
    /// </summary>
    public class KeyEvent : NObject
    {
        /// <summary>
        /// Creates an empty native key event that this wrapper owns, e.g. as the target of
        /// Window.GetLastKeyEvent.
        /// </summary>
        public KeyEvent() : this(Interop.Key.New().CheckException(), true)
        {
        }

        /// <summary>
        /// ownsHandle decides whether this wrapper deletes the native key event on release.
        /// </summary>
        public KeyEvent(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public KeyState State => (KeyState)Interop.Key.StateGet(Handle).CheckException();

        /// <summary>
        /// The key name, for example "Up", "Return" or "XF86Back".
        /// </summary>
        public string KeyPressedName => Interop.Key.KeyPressedNameGet(Handle).CheckException();

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Key.DeleteKey(handle);
        }
    }
}
