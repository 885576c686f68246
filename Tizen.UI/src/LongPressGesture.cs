using System;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 Long Press 제스처에 대한 정보를 캡슐화합니다.
/// </summary>
public class LongPressGesture : Gesture
{
    /// <summary>
    /// Wraps a native long-press gesture. Detectors pass ownsHandle false for the handle they
    /// receive.
    /// </summary>
    public LongPressGesture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// <para>Gets the touch number of Long Press gesture.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The LongPressGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="NumberOfTouches"/>.
    /// <code>
    /// touchNumber = longPressGesture.NumberOfTouches;
    /// </code>
    /// </example>
    public int NumberOfTouches
    {
        get
        {
            // The native uint is cast to int. A value above int.MaxValue would come out negative.
            return (int)Interop.LongPressGesture.NumberOfTouchesGet(Handle).CheckException<uint>();
        }
    }

    /// <summary>
    /// <para>Gets the screen position of Long Press.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The LongPressGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenPosition"/>.
    /// <code>
    /// screenPoint = longPressGesture.ScreenPosition;
    /// </code>
    /// </example>
    public Point ScreenPosition
    {
        get
        {
            // The native vector is wrapped with false as its flag, like borrowed gesture handles.
            // X and Y are copied into the Point before the wrapper is disposed at the end of
            // scope.
            using var pp = new Vector2Handle(Interop.LongPressGesture.ScreenPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }



    /// <summary>
    /// <para>Gets the local position of long Press, relative to the actor's origin.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The LongPressGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Position"/>.
    /// <code>
    /// localPoint = longPressGesture.Position;
    /// </code>
    /// </example>
    public Point Position
    {
        get
        {
            // Same pattern as ScreenPosition, but reads the point relative to the view's origin.
            using var pp = new Vector2Handle(Interop.LongPressGesture.LocalPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
}
