using System;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 롱 프레스 제스처 감지기의 인스턴스를 생성합니다.
/// </summary>
public class LongPressGestureDetector : GestureDetector
{
    /// <summary>
    /// Creates a new instance of a LongPressGestureDetector.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to create a <see cref="LongPressGestureDetector"/>.
    /// <code>
    /// detector = new LongPressGestureDetector();
    /// </code>
    /// </example>
    public LongPressGestureDetector() : base(Interop.LongPressGestureDetector.New().CheckException<IntPtr>(), true)
    {
    }

    /// <summary>
    /// Null while no handler is subscribed. The native signal is connected on the first
    /// subscription and torn down after the last one is removed.
    /// </summary>
    private Tizen.UI.Internal.LongPressGestureSignal _detectedSignal;
    /// <summary>
    /// Private backing event; the public Detected accessors decide when the native signal exists.
    /// </summary>
    private event EventHandler<LongPressGestureDetectedEventArgs> _detected;
    /// <summary>
    /// <para>Detected event.</para>
    /// </summary>
    /// <remarks>
    /// The <see cref="View"/> of event args might not be the attached view if there is a RenderTask parent in the <see cref="Stage"/>. 
    /// In this case, the view will be screen-capturing indirect rendering object.
    /// </remarks>
    /// <since_tizen> 13 </since_tizen>
    /// <example>
    /// The following example shows how to add/remove an EventHandler for the <see cref="Detected"/> event.
    /// <code>
    ///// yourLongPressGestureDetectedEventHandler is your LongPressGestureDetected event handler.
    ///// Add the LongPressGestureDetected event handler to handle the Detected event.
    /// detector.Detected += yourLongPressGestureDetectedEventHandler;
    ///
    ///// Remove the LongPressGestureDetected event handler for the Detected event.
    /// detector.Detected -= yourLongPressGestureDetectedEventHandler;
    /// </code>
    /// </example>
    public event EventHandler<LongPressGestureDetectedEventArgs> Detected
    {
        add
        {
            if (_detectedSignal == null)
            {
                // Created only once; later subscriptions just add to _detected. The false flag
                // marks the signal as borrowed from the detector handle.
                _detectedSignal = new Tizen.UI.Internal.LongPressGestureSignal(Interop.LongPressGestureDetector.DetectedSignal(Handle), false);
                // The delegate is registered in the object holder before Connect receives it, so
                // it stays reachable while native code may call it.
                _detectedSignal.Connect(AddToObjectHolder(new Tizen.UI.Internal.LongPressGestureSignal.SignalDelegate(OnDetected)));
                AddToNativeHolder(_detectedSignal);
            }
            _detected += value;
        }
        remove
        {
            _detected -= value;
            // Runs whenever no handlers remain. That includes removing a handler when none was
            // ever added, so the signal may be null and the ?. calls guard that case.
            if (_detected == null)
            {
                // Removed from the holder first, then disconnected and disposed. The field is
                // cleared so the next add builds a fresh signal.
                RemoveFromHolder(_detectedSignal);
                _detectedSignal?.Disconnect();
                _detectedSignal?.Dispose();
                _detectedSignal = null;
            }
        }
    }


    /// <summary>
    /// <para>Set number of touches required to detect the long press.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <param name="touches">The number of touches.</param>
    /// <exception cref="ObjectDisposedException">The LongPressGestureDetector has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to set touches required to detect the long press.
    /// <code>
    /// detector.SetTouchesRequired(1);
    /// </code>
    /// </example>
    public void SetTouchesRequired(int touches)
    {
        // An int is cast to uint with no check. For example -1 becomes 4294967295. Any native
        // rejection surfaces through CheckException.
        Interop.LongPressGestureDetector.SetTouchesRequired(Handle, (uint)touches);
        CheckException();
    }

    /// <summary>
    /// <para>Set number of touches required by the long press gesture (range [0..10]).</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <param name="min">The minimum number of touches.</param>
    /// <param name="max">The maximum number of touches.</param>
    /// <exception cref="ArgumentException">The minimum param is bigger than max param or the max param is lower than min param.</exception>
    /// <exception cref="ObjectDisposedException">The LongPressGestureDetector has been disposed.</exception>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to set touches required by the long press gesture.
    /// <code>
    /// detector.SetTouchesRequired(2, 3);
    /// </code>
    /// </example>
    public void SetTouchesRequired(int min, int max)
    {
        // Neither the order of min and max nor their range is checked here. Negative values wrap
        // to large uints, as in the single-argument overload.
        Interop.LongPressGestureDetector.SetTouchesRequired(Handle, (uint)min, (uint)max);
        CheckException();
    }

    void OnDetected(IntPtr view, IntPtr gesture)
    {
        // If the native view has no managed View object, the event is logged and dropped, and no
        // handler runs.
        if (GetObjectFromNativeObject(view) is not View v)
        {
            Log.Error("No View object");
            return;
        }

        // A new gesture wrapper is made per callback, without ownership of the native gesture.
        _detected?.Invoke(this, new LongPressGestureDetectedEventArgs(v, new LongPressGesture(gesture, false)));
    }

}
