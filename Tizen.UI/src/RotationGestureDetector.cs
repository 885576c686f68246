using System;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 회전 제스처 디텍터의 인스턴스를 생성합니다.
/// </summary>
public class RotationGestureDetector : GestureDetector
{
    /// <summary>
    /// Creates a new instance of the RotationGestureDetector.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to create a <see cref="RotationGestureDetector"/>.
    /// <code>
    /// detector = new RotationGestureDetector();
    /// </code>
    /// </example>
    public RotationGestureDetector() : base(Interop.RotationGesture.RotationGestureDetectorNew().CheckException<IntPtr>(), true)
    {
    }

    /// <summary>
    /// Null while nobody listens; the native signal is connected on the first add and dropped after
    /// the last remove.
    /// </summary>
    private Tizen.UI.Internal.RotationGestureSignal _detectedSignal;
    private event EventHandler<RotationGestureDetectedEventArgs> _detected;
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
    ///// yourRotationGestureDetectedEventHandler is your RotationGestureDetected event handler.
    ///// Add the RotationGestureDetected event handler to handle the Detected event.
    /// detector.Detected += yourRotationGestureDetectedEventHandler;
    ///
    ///// Remove the RotationGestureDetected event handler for the Detected event.
    /// detector.Detected -= yourRotationGestureDetectedEventHandler;
    /// </code>
    /// </example>
    public event EventHandler<RotationGestureDetectedEventArgs> Detected
    {
        add
        {
            if (_detectedSignal == null)
            {
                // Built only on the first subscription, wrapping the detector's signal with false
                // as its flag.
                _detectedSignal = new Tizen.UI.Internal.RotationGestureSignal(Interop.RotationGesture.RotationGestureDetectorDetectedSignal(Handle), false);
                // The delegate is held in the object holder before Connect, so native code cannot
                // reach a collected delegate.
                _detectedSignal.Connect(AddToObjectHolder(new Tizen.UI.Internal.RotationGestureSignal.SignalDelegate(OnDetected)));
                AddToNativeHolder(_detectedSignal);
            }
            _detected += value;
        }
        remove
        {
            _detected -= value;
            // The ?. calls cover a remove made before any add, where no signal exists yet.
            if (_detected == null)
            {
                RemoveFromHolder(_detectedSignal);
                _detectedSignal?.Disconnect();
                _detectedSignal?.Dispose();
                _detectedSignal = null;
            }
        }
    }

    void OnDetected(IntPtr view, IntPtr gesture)
    {
        // Events for native views with no managed View are logged and skipped.
        if (GetObjectFromNativeObject(view) is not View v)
        {
            Log.Error("No View object");
            return;
        }

        // Each callback gets a fresh RotationGesture wrapper without ownership of the native
        // gesture.
        _detected?.Invoke(this, new RotationGestureDetectedEventArgs(v, new RotationGesture(gesture, false)));
    }
}
