using System;
using System.Collections.Generic;
using System.Linq;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 감지기의 핸들 뿐만 아니라 활성화/비활성화된 상태에 대한 정보를 캡슐화합니다.
/// </summary>
public abstract class GestureDetector : NObject
{
    /// <summary>
    /// Records attached views so DetachAll and Dispose can undo every Attach. Being a set, a view
    /// attached twice is recorded once, although Attach still calls native Attach and
    /// AddGestureDetector each time.
    /// </summary>
    private HashSet<View> _attached = new();
    protected GestureDetector(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// Attaches the gesture detector to the 2D object(<see cref="View"/>).<br></br>
    /// This detector must be ready before <see cref="View"/> is destroyed.<br></br>
    /// If the <see cref="View"/> is destroyed, detector will automatically detached from the <see cref="View"/> and no further gesture for the <see cref="View"/> will be sent.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <param name="view">The 2D Object(<see cref="View"/>).</param>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to Attach a GestureDetector object to a View.
    /// <code>
    /// detector.Attach(view);
    /// </code>
    /// </example>
    public void Attach(View view)
    {
        // A disposed detector logs a warning and returns without touching the native handle or the
        // view.
        if(IsDisposed)
        {
            Log.Warn("Invalid Operate on disposed GestureDetector");
            return;
        }
        Interop.GestureDetector.Attach(Handle, view.Handle);
        // Throws before any managed bookkeeping, so a failed native attach leaves the view and
        // _attached unchanged.
        CheckException();

        view.AddGestureDetector(this);
        _attached.Add(view);
    }

    /// <summary>
    /// <para>Detach the gesture detector from the 2D object(<see cref="View"/>).</para>
    /// <para>If the object or its ancestor is hidden, then the gesture detector will not detect the gestures.For <see cref="PanGestureDetector"/>, 
    /// if the object or its ancestor is hidden while gesture is the started state(i.e. the gesture has started and the event has been emitted), 
    /// the gesture will finish with the possible state. For <see cref="TapGestureDetector"/> and <see cref="LongPressGestureDetector"/>, 
    /// if the object or its ancestor is hidden while gesture is tracking(i.e. the gesture has started but the event has not been emitted), 
    /// the gesture will finish with the possible state.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <param name="view">The 2D object(<see cref="View"/>).</param>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to Detach a GestureDetector object from a View.
    /// <code>
    /// detector.Detach(view);
    /// </code>
    /// </example>
    public void Detach(View view) 
    {
        if(IsDisposed)
        {
            Log.Warn("Invalid Operate on disposed GestureDetector");
            return;
        }
        Interop.GestureDetector.Detach(Handle, view.Handle);
        // As in Attach, a native failure throws before the view and _attached are updated.
        CheckException();

        view.RemoveGestureDetector(this);
        _attached.Remove(view);
    }

    /// <summary>
    /// Detaches the gesture detector from all attached 2D objects(<see cref="View"/>).
    /// </summary>
    public void DetachAll()
    {
        // Detach removes from _attached, so this iterates over a copy. Enumerating the live set
        // while removing would throw InvalidOperationException.
        foreach (var view in _attached.ToList())
        {
            Detach(view);
        }
    }

    public bool HandleEvent(View target, TouchEvent touch)
    {
        // The native result is returned as-is. This method does not call CheckException.
        return Interop.GestureDetector.HandleEvent(Handle, target.Handle, touch.Handle);
    }

    /// <summary>
    /// Cancels all other GestureDetector.<br></br>
    /// If other gestures are in possible or started state, they should be cancelled by this function.<br></br>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">If this instance is disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to cancel all gesture detectors other than this in the possible or started state.
    /// <code>
    /// detector.CancelOtherGestureDetectors();
    /// </code>
    /// </example>
    public void CancelOtherGestureDetectors()
    {
        Interop.GestureDetector.CancelAllOtherGestureDetectors(Handle);
        CheckException();
    }


    /// <summary>
    /// 네이티브 핸들을 해제합니다.
    /// </summary>
    /// <param name="handle"></param>
    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.GestureDetector.DeleteGestureDetector(handle);
    }

    protected override void Dispose(bool disposing)
    {
        // Detaching touches managed View objects, so it only happens on explicit Dispose, never
        // from the finalizer path.
        if (disposing)
        {
            // Detach still needs Handle, so it runs before base.Dispose.
            DetachAll();
        }
        base.Dispose(disposing);
    }
}
