using System;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 핀치 제스처 감지기의 인스턴스를 생성합니다.
/// </summary>
public class PinchGestureDetector : GestureDetector
{
    /// <summary>
    /// Creates a new instance of a PinchGestureDetector.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to create a <see cref="PinchGestureDetector"/>.
    /// <code>
    /// detector = new PinchGestureDetector();
    /// </code>
    /// </example>
    public PinchGestureDetector() : base(Interop.PinchGesture.PinchGestureDetectorNew().CheckException<IntPtr>(), true)
    {
    }

    /// <summary>
    /// Null while there are no subscribers; created on the first add and disposed after the last
    /// remove.
    /// </summary>
    private Tizen.UI.Internal.PinchGestureSignal _detectedSignal;
    private event EventHandler<PinchGestureDetectedEventArgs> _detected;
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
    ///// yourPinchGestureDetectedEventHandler is your PinchGestureDetected event handler.
    ///// Add the PinchGestureDetected event handler to handle the Detected event.
    /// detector.Detected += yourPinchGestureDetectedEventHandler;
    ///
    ///// Remove the PinchGestureDetected event handler for the Detected event.
    /// detector.Detected -= yourPinchGestureDetectedEventHandler;
    /// </code>
    /// </example>
    public event EventHandler<PinchGestureDetectedEventArgs> Detected
    {
        add
        {
            if (_detectedSignal == null)
            {
                // The signal comes from the detector handle and is wrapped with false as its flag.
                // It is built only once, however many handlers are added.
                _detectedSignal = new Tizen.UI.Internal.PinchGestureSignal(Interop.PinchGesture.PinchGestureDetectorDetectedSignal(Handle), false);
                // Rooting the delegate in the object holder before Connect keeps it alive while
                // native code can invoke it.
                _detectedSignal.Connect(AddToObjectHolder(new Tizen.UI.Internal.PinchGestureSignal.SignalDelegate(OnDetected)));
                AddToNativeHolder(_detectedSignal);
            }
            _detected += value;
        }
        remove
        {
            _detected -= value;
            // Also reached when removing with nothing subscribed, so the ?. calls handle a
            // never-created signal.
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
        // Events for a native view without a managed View are logged and dropped.
        if (GetObjectFromNativeObject(view) is not View v)
        {
            Log.Error("No View object");
            return;
        }

        // A new non-owning PinchGesture is made for each callback.
        _detected?.Invoke(this, new PinchGestureDetectedEventArgs(v, new PinchGesture(gesture, false)));
    }
}
