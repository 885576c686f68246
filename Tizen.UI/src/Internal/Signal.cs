/*
 * Base for managed wrappers of native signals. Subclasses supply the native Connect, Disconnect
 * and ReleaseHandle calls, plus a wrapper delegate from GetWrapperCallback that reads
 * UserCallback. Dispose disconnects and, for an owned handle, releases it at once; the finalizer
 * path only posts the release to the UI thread.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract partial class Signal<T> : IDisposable where T : Delegate
    {
        /// <summary>
        /// Held only as a weak reference: a user delegate that nothing else keeps reachable can be
        /// collected, after which UserCallback yields null and the wrappers skip the call.
        /// </summary>
        private WeakReference<T>? _userCallback;
        public IntPtr Handle { get; protected set; }

        public bool HasOwnership { get; protected set; } = true;

        private IntPtr _callbackPtr = IntPtr.Zero;
        private T _callback;

        private bool _isDisposed = false;

        protected Signal(IntPtr handle) : this(handle, true)
        {
        }

        protected Signal(IntPtr handle, bool hasOwnership)
        {
            Handle = handle;
            HasOwnership = hasOwnership;
            // The finalizer path does work only for owned handles, so finalization is skipped for
            // a non-owning signal.
            if (!HasOwnership)
            {
                GC.SuppressFinalize(this);
            }
        }

        ~Signal()
        {
            Dispose(false);
        }

        protected T UserCallback
        {
            get
            {
                if (_userCallback != null && _userCallback.TryGetTarget(out T target))
                {
                    return target;
                }
                else
                {
                    return default;
                }
            }
        }

        protected abstract T GetWrapperCallback();

        protected abstract void Connect(IntPtr handle, IntPtr callback);

        protected abstract void Disconnect(IntPtr handle, IntPtr callback);

        protected abstract void ReleaseHandle(IntPtr handle);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    Disconnect();
                    if (HasOwnership)
                    {
                        ReleaseHandle(Handle);
                    }
                }
                else
                {
                    if (HasOwnership)
                    {
                        // The handle is copied for the posted lambda, and nothing is released if
                        // no UIApplication is current.
                        var handle = Handle;
                        UIApplication.Current?.PostToUI(() =>
                        {
                            ReleaseHandle(handle);
                        });
                    }
                }
                _isDisposed = true;
            }
        }
    }
}
