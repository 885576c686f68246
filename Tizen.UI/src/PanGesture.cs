using System;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 Pan 제스처에 대한 정보를 캡슐화합니다.
/// </summary>
public class PanGesture : Gesture
{
    /// <summary>
    /// Wraps a native pan gesture. Each property calls its own native getter and copies the result
    /// into a managed Point.
    /// </summary>
    public PanGesture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// Gets the velocity / speed of the gesture.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Velocity"/>.
    /// <code>
    /// panGestureVelocity = panGesture.Velocity;
    /// </code>
    /// </example>
    public Tizen.UI.Point Velocity
    {
        get
        {
            // Local-space velocity. The native vector is wrapped with false as its flag and
            // disposed as soon as X and Y are copied.
            using var pp = new Vector2Handle(Interop.PanGestureDetector.PanGestureVelocityGet(Handle).CheckException<IntPtr>(), false);
            return new Tizen.UI.Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
    /// <summary>
    /// Gets the amount of actual screen displacement from the initial point of the gesture.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Displacement"/>.
    /// <code>
    /// panGestureDisplacement = panGesture.Displacement;
    /// </code>
    /// </example>
    public Tizen.UI.Point Displacement
    {
        get
        {
            // Local-space displacement from the initial point. It uses the same scoped Vector2
            // wrapper as Velocity.
            using var pp = new Vector2Handle(Interop.PanGestureDetector.PanGestureDisplacementGet(Handle).CheckException<IntPtr>(), false);
            return new Tizen.UI.Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
    /// <summary>
    /// Gets the position of pan, relative to the actor's origin.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Position"/>.
    /// <code>
    /// panLocalPoint = panGesture.Position;
    /// </code>
    /// </example> 
    public Tizen.UI.Point Position
    {
        get
        {
            // Current position relative to the view's origin, not the screen.
            using var pp = new Vector2Handle(Interop.PanGestureDetector.PanGesturePositionGet(Handle).CheckException<IntPtr>(), false);
            return new Tizen.UI.Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }

    /// <summary>
    /// Gets the screen velocity / speed of the gesture.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenVelocity"/>.
    /// <code>
    /// panGestureScreenVelocity = panGesture.ScreenVelocity;
    /// </code>
    /// </example>
    public Tizen.UI.Point ScreenVelocity
    {
        get
        {
            // Screen-space counterpart of Velocity. It is read from a separate native getter, not
            // derived from Velocity.
            using var pp = new Vector2Handle(Interop.PanGestureDetector.PanGestureScreenVelocityGet(Handle).CheckException<IntPtr>(), false);
            return new Tizen.UI.Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
    /// <summary>
    /// Gets the amount of screen displacement from the initial point of the gesture.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenDisplacement"/>.
    /// <code>
    /// screenDisplacement = panGesture.ScreenDisplacement;
    /// </code>
    /// </example> 
    public Tizen.UI.Point ScreenDisplacement
    {
        get
        {
            // Screen-space counterpart of Displacement, read separately from native code.
            using var pp = new Vector2Handle(Interop.PanGestureDetector.PanGestureScreenDisplacementGet(Handle).CheckException<IntPtr>(), false);
            return new Tizen.UI.Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
    /// <summary>
    /// Gets the screen position of the pan.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="ScreenPosition"/>.
    /// <code>
    /// panScreenPoint = panGesture.ScreenPosition;
    /// </code>
    /// </example>
    public Tizen.UI.Point ScreenPosition
    {
        get
        {
            // Screen-space counterpart of Position.
            using var pp = new Vector2Handle(Interop.PanGestureDetector.PanGestureScreenPositionGet(Handle).CheckException<IntPtr>(), false);
            return new Tizen.UI.Point(Interop.Vector2.XGet(pp), Interop.Vector2.YGet(pp));
        }
    }
    /// <summary>
    /// <para>Gets the touch number of the Pan gesture.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="NumberOfTouches"/>.
    /// <code>
    /// touchNumber = panGesture.NumberOfTouches;
    /// </code>
    /// </example>
    public int NumberOfTouches
    {
        // Unsigned native count cast to int. A count above int.MaxValue would turn negative.
        get { return (int)Interop.PanGestureDetector.PanGestureNumberOfTouchesGet(Handle).CheckException<uint>(); }
    }
}
