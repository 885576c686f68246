using System;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;
/// <summary>
/// 이 클래스는 2D 객체에 대한 제스처를 지원합니다.
/// </summary>
public abstract class Gesture : NObject
{
    /// <summary>
    /// Detectors construct gestures with ownsHandle false around the native gesture they receive in
    /// a Detected callback.
    /// </summary>
    protected Gesture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// 네이티브 핸들을 해제합니다.
    /// </summary>
    /// <param name="handle"></param>
    protected override void ReleaseHandle(IntPtr handle)
    {
        // Deletes the native gesture object that this wrapper holds.
        Interop.Gesture.DeleteGesture(handle);
    }

    /// <summary>
    /// Gets gesture state.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The Gesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="State"/>.
    /// <code>
    /// GestureState state = gesture.State;
    /// </code>
    /// </example>
    public GestureState State
    {
        // The native int is cast straight to GestureState with no range check. A value outside the
        // enum still yields an unnamed GestureState value instead of an exception.
        get { return (GestureState)Interop.Gesture.StateGet(Handle).CheckException<int>(); }
    }

    /// <summary>
    /// The time the event occurred.
    /// </summary>
    /// <exception cref="ObjectDisposedException">The Gesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Time"/>.
    /// <code>
    /// uint time = gesture.Time;
    /// </code>
    /// </example>
    /// <since_tizen> 13 </since_tizen>
    public uint Time
    {
        // Passed through unchanged from native code; no unit conversion happens here.
        get { return Interop.Gesture.TimeGet(Handle).CheckException<uint>(); }
    }
    /// <summary>
    /// Source that generated the event.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The Gesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="Source"/>.
    /// <code>
    /// GestureSource source = gesture.Source;
    /// </code>
    /// </example>
    public GestureSource Source
    {
        // Unchecked cast from the native int, as with State.
        get { return (GestureSource)Interop.Gesture.SourceTypeGet(Handle).CheckException<int>(); }
    }

    /// <summary>
    /// Data associated with the source. Current this is only valid when the Source is "Mouse wheel"
    /// and specifies wheel direction.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The Gesture has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to get <see cref="SourceData"/>.
    /// <code>
    /// GestureSourceData sourceData = gesture.SourceData;
    /// </code>
    /// </example>
    public GestureSourceData SourceData
    {
        // Unchecked cast from the native int. Per the summary, the value is only meaningful for a
        // mouse-wheel source.
        get { return (GestureSourceData)Interop.Gesture.SourceDataGet(Handle).CheckException<int>(); }
    }
}
