/*
 * Wraps a native actor pointer in an owning SafeHandle: a zero pointer counts as invalid, and
 * release deletes the actor through Actor.DeleteActor and then zeroes the stored pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System;
    using System.Runtime.InteropServices;
    public class ActorHandle : SafeHandle
    {
        public ActorHandle() : base(IntPtr.Zero, true)
        {
        }
        public override bool IsInvalid
        {
            get
            {
                return handle == IntPtr.Zero;
            }
        }
        protected override bool ReleaseHandle()
        {
            Actor.DeleteActor(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
