/*
 * Connects a managed focus algorithm to a native custom-algorithm interface. The constructor
 * creates the native object and registers a delegate, which the native side calls to ask for the
 * next focusable view. The wrapper converts implicitly to its handle, so it can be passed wherever
 * that handle type is expected. Disposing releases the handle, which deletes the native interface
 * object and zeroes the pointer.
 */
using System.Runtime.InteropServices;
using System;

namespace Tizen.UI.Internal
{
    /// <summary>
    /// Owns the native custom-algorithm interface object. A zero pointer counts as invalid, so no
    /// release is attempted for it.
    /// </summary>
    internal class CustomFocusWrapperHandle : SafeHandle
    {
        public CustomFocusWrapperHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.CustomAlgorithmInterface.DeleteCustomAlgorithmInterface(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

    internal sealed class CustomFocusAlgorithmWrapper : IDisposable
    {
        bool _disposed = false;
        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds its function
        /// pointer. If the delegate were collected, native calls would land on a freed thunk.
        /// </summary>
        Interop.CustomAlgorithmInterface.SwigDelegateCustomAlgorithmInterface _wrapperCallback;

        private CustomFocusWrapperHandle Handle { get; set; }
        public CustomFocusAlgorithmWrapper(IFocusAlgorithm focusAlgorithm)
        {
            // The handle must exist before DirectorConnect, because the delegate is registered on
            // this native object.
            Handle = Interop.CustomAlgorithmInterface.NewCustomAlgorithmInterface();
            FocusAlgorithm = focusAlgorithm;
            _wrapperCallback = new Interop.CustomAlgorithmInterface.SwigDelegateCustomAlgorithmInterface(WrapperGetNextFocusableView);
            Interop.CustomAlgorithmInterface.DirectorConnect(Handle, _wrapperCallback);
        }

        public IFocusAlgorithm FocusAlgorithm { get; }

        /// <summary>
        /// Yields null for a null wrapper and also after disposal, because Dispose clears Handle.
        /// </summary>
        public static implicit operator CustomFocusWrapperHandle(CustomFocusAlgorithmWrapper obj) => obj?.Handle;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IntPtr WrapperGetNextFocusableView(IntPtr current, IntPtr proposed, int direction, string deviceName)
        {
            // Pointers that do not map to a View, zero ones included, reach the algorithm as null.
            View currentView = NObject.GetObjectFromNativeObject(current) as View;
            View proposedView = NObject.GetObjectFromNativeObject(proposed) as View;
            // If no algorithm is set, the result is null and goes through the same pointer
            // conversion as a real view.
            NObject nextView = FocusAlgorithm?.GetNextFocusableView(currentView, proposedView, (FocusDirection)direction, deviceName);
            return (IntPtr)nextView;
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls release the handle only once.
            if (!_disposed)
            {
                if (disposing)
                {
                    Handle?.Dispose();
                    Handle = null;
                }

                _disposed = true;
            }
        }
    }
}
