using System;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;
/// <summary>
/// 이 클래스는 핀치 제스처에 대한 정보를 캡슐화합니다.
/// </summary>
public class PinchGesture : Gesture
{
    /// <summary>
    /// Wraps a native pinch gesture. Detectors build it with ownsHandle false around the handle
    /// passed to Detected.
    /// </summary>
    public PinchGesture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// <para>Gets the scale factor of the gesture from the start.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PinchGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Scale"/>.
    /// <code>
    /// gestureScale = pinchGesture.Scale;
    /// </code>
    /// </example>
    public float Scale
    {
        // Passed through as the native float. Per the summary it is a factor relative to the start
        // of the gesture, not to the previous event.
        get { return Interop.PinchGesture.ScaleGet(Handle).CheckException<float>(); }
    }

    /// <summary>
    /// <para>Gets the speed of the gesture.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PinchGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Speed"/>.
    /// <code>
    /// gestureSpeed = pinchGesture.Speed;
    /// </code>
    /// </example>
    public float Speed
    {
        // Native float returned unchanged, with no unit conversion.
        get { return Interop.PinchGesture.SpeedGet(Handle).CheckException<float>(); }
    }


    /// <summary>
    /// <para>Gets the screen position of Pinch.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PinchGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenCenter"/>.
    /// <code>
    /// gestureScreenCenter = pinchGesture.ScreenCenter;
    /// </code>
    /// </example>
    public Point ScreenCenter
    {
        get
        {
            // The native vector is wrapped with false as its flag. X and Y are copied out before
            // the wrapper is disposed.
            using var pp = new Vector2Handle(Interop.PinchGesture.ScreenCenterPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }

    /// <summary>
    /// <para>Gets the center point of Pinch relative to the actor's origin.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PinchGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Center"/>.
    /// <code>
    /// localCenter = pinchGesture.Center;
    /// </code>
    /// </example>
    public Point Center
    {
        get
        {
            // Same as ScreenCenter but relative to the view's origin, read from a separate native
            // getter.
            using var pp = new Vector2Handle(Interop.PinchGesture.LocalCenterPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }

}
