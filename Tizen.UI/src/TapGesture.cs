using System;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;
/// <summary>
/// 이 클래스는 Tap 제스처에 대한 정보를 캡슐화합니다.
/// </summary>
public class TapGesture : Gesture
{
    /// <summary>
    /// Wraps a native tap gesture; detectors pass ownsHandle false for the handle received in
    /// Detected.
    /// </summary>
    public TapGesture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// <para>Gets number of taps of the gesture.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The TapGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="NumberOfTaps"/>.
    /// <code>
    /// numberOfTaps = tapGesture.NumberOfTaps;
    /// </code>
    /// </example>
    public int NumberOfTaps
    {
        // The native uint is cast to int, so a count above int.MaxValue would turn negative.
        get { return (int)Interop.TapGesture.NumberOfTapsGet(Handle).CheckException<uint>(); }
    }

    /// <summary>
    /// <para>Gets the screen position of Tap.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The TapGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenPosition"/>.
    /// <code>
    /// screenTapPoint = tapGesture.ScreenPosition;
    /// </code>
    /// </example>
    public Point ScreenPosition
    {
        get
        {
            // The native vector is wrapped with false as its flag. X and Y are copied before the
            // wrapper is disposed at the end of scope.
            using var pp = new Vector2Handle(Interop.TapGesture.ScreenPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }

    /// <summary>
    /// <para>Gets the local position of Tap, relative to the actor's origin.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The TapGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Position"/>.
    /// <code>
    /// localTapPoint = tapGesture.Position;
    /// </code>
    /// </example>
    public Point Position
    {
        get
        {
            // Same as ScreenPosition but relative to the view's origin, read from a separate
            // native getter.
            using var pp = new Vector2Handle(Interop.TapGesture.LocalPointGet(Handle).CheckException<IntPtr>(), false);
            return new Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
}
