using System;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;
/// <summary>
/// 이 클래스는 회전 제스처에 대한 정보를 캡슐화합니다.
/// </summary>
public class RotationGesture : Gesture
{
    /// <summary>
    /// Wraps a native rotation gesture; detectors construct it with ownsHandle false.
    /// </summary>
    public RotationGesture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// <para>Gets the Rotation angle of the gesture from the start, in degrees.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The RotationGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Rotation"/>.
    /// <code>
    /// gestureRotation = rotationGesture.Rotation;
    /// </code>
    /// </example>
    public float Rotation
    {
        // Native radians are converted to degrees with π as 3.14159274. For example 1.5707964
        // gives 90.0 and -0.7853982 gives -45.0; the sign is kept.
        get { return Interop.RotationGesture.RotationGet(Handle).CheckException<float>() * 180f / 3.14159274F; }
    }

    /// <summary>
    /// <para>Gets the center point of RotationGesture relative to the actor's origin.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The RotationGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Center"/>.
    /// <code>
    /// localRotationCenter = rotationGesture.Center;
    /// </code>
    /// </example>
    public Point Center
    {
        get
        {
            // The native vector is wrapped with false as its flag and disposed once X and Y are in
            // the Point.
            using var pp = new Vector2Handle(Interop.RotationGesture.LocalCenterPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }


    /// <summary>
    /// <para>Gets the screen position of RotationGesture.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The RotationGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenCenter"/>.
    /// <code>
    /// screenRotationCenter = rotationGesture.ScreenCenter;
    /// </code>
    /// </example>
    public Point ScreenCenter
    {
        get
        {
            // Screen-space counterpart of Center, from its own native getter.
            using var pp = new Vector2Handle(Interop.RotationGesture.ScreenCenterPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
}
