using System;
using System.Threading.Tasks;
using Tizen.UI.NativeHandle;
using Tizen.UI.Internal;

namespace Tizen.UI
{
    /// <summary>
    /// Provides supports for ScreenShot
    /// </summary>
    public class ScreenShot : NObject
    {
        private readonly CaptureResultSignal _signal;

        private TaskCompletionSource<ImageUrl> _runningTask;

        /// <summary>
        /// Captures the target on the current window
        /// </summary>
        /// <param name="target">The target to capture</param>
        /// <returns>A task that represents the asynchronous operation; the value of the TResult parameter contains the ImageUrl of the captured image</returns>
        public static async Task<ImageUrl> CaptureAsync(View target)
        {
            // A null target or one not on a window throws ArgumentException before any native
            // capture object is created.
            if (!(target?.IsOnWindow ?? false))
            {
                throw new ArgumentException("The target must be on window", nameof(target));
            }
            // Disposed only after the awaited capture completes, so the signal stays connected for
            // the result.
            using var screenShot = new ScreenShot();
            return await screenShot.InternalCaptureAsync(target);
        }

        private ScreenShot() : base(Interop.Capture.New(), true)
        {
            // The signal wrapper does not own its handle.
            _signal = new CaptureResultSignal(Interop.Capture.SignalGet(Handle), false);
            // The delegate is kept in the object holder so it stays alive as long as this instance
            // while native code may call it.
            _signal.Connect(this.AddToObjectHolder<CaptureResultSignal.SignalDelegate>(OnCaptureResult));
        }

        ///<summary>
        /// Takes a snapshot of the given render target
        ///</summary>
        ///<param name="target">The target to capture</param>
        ///<returns>A task that represents the asynchronous operation; the value of the TResult parameter contains the ImageUrl of the captured image</returns>
        public Task<ImageUrl> InternalCaptureAsync(View target)
        {
            // Captures the target's screen position and unscaled size on a transparent background.
            return InternalCaptureAsync(target, target.ScreenPosition, target.Size(), Color.Transparent);
        }

        ///<summary>
        /// Takes a snapshot of the given render target
        ///</summary>
        ///<param name="target">The target to capture</param>
        ///<param name="position">The position to start of capture</param>
        ///<param name="size">The size to capture</param>
        ///<param name="clearColor">The background color of the captured image</param>
        ///<returns>A task that represents the asynchronous operation; the value of the TResult parameter contains the ImageUrl of the captured image</returns>
        public Task<ImageUrl> InternalCaptureAsync(View target, Point position, Size size, Color clearColor)
        {
            // One capture at a time per instance; a second call before the result arrives throws.
            if (_runningTask != null)
            {
                throw new InvalidOperationException("Capture is already in progress.");
            }
            try
            {
                _runningTask = new TaskCompletionSource<ImageUrl>();
                using (var pSize = size.ToNative())
                using (var pPosition = position.ToNative())
                using (var pClearColor = clearColor.ToNative())
                {
                    Interop.Capture.Start4(Handle, target.Handle, pPosition, pSize, string.Empty, pClearColor);
                    NativeHandleExtensions.CheckException();
                    return _runningTask.Task;
                }
            }
            catch
            {
                // Cleared on failure so a capture that never started does not block the next one.
                _runningTask = null;
                throw;
            }
        }

        private void OnCaptureResult(IntPtr handle, int state)
        {
            if (_runningTask != null && !IsDisposed)
            {
                var tcs = _runningTask;
                // Cleared before completing, so continuations may start another capture on this
                // instance.
                _runningTask = null;

                // State 0 completes with the image URL; any other state faults the task.
                if (state == 0)
                {
                    tcs.SetResult(new ImageUrl(Interop.Capture.GetImageUrl(this.Handle), true));
                }
                else
                {
                    tcs.SetException(new InvalidOperationException("Fail to capture"));
                }
            }
        }
    }
}
