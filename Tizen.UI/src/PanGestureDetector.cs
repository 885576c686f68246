using System;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 패닝 제스처 디텍터의 인스턴스를 생성합니다.
/// </summary>
public class PanGestureDetector : GestureDetector
{
    /// <summary>
    /// Creates a new instance of a PanGestureDetector.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to create a <see cref="PanGestureDetector"/>.
    /// <code>
    /// detector = new PanGestureDetector();
    /// </code>
    /// </example>
    public PanGestureDetector() : base(Interop.PanGestureDetector.New().CheckException<IntPtr>(), true)
    {
    }

    /// <summary>
    /// Null until the first Detected subscription; the native signal lives only while handlers
    /// exist.
    /// </summary>
    private Tizen.UI.Internal.PanGestureSignal _detectedSignal;
    private event EventHandler<PanGestureDetectedEventArgs> _detected;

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
    ///// yourPanGestureDetectedEventHandler is your PanGestureDetected event handler.
    ///// Add the PanGestureDetected event handler to handle the Detected event.
    /// detector.Detected += yourPanGestureDetectedEventHandler;
    ///
    ///// Remove the PanGestureDetected event handler for the Detected event.
    /// detector.Detected -= yourPanGestureDetectedEventHandler;
    /// </code>
    /// </example>
    public event EventHandler<PanGestureDetectedEventArgs> Detected
    {
        add
        {
            if (_detectedSignal == null)
            {
                // Built once, on the first add. The false flag marks the signal as borrowed from
                // the detector handle.
                _detectedSignal = new Tizen.UI.Internal.PanGestureSignal(Interop.PanGestureDetector.DetectedSignal(Handle), false);
                // The delegate is placed in the object holder before it is handed to Connect, so
                // native code never calls a collected delegate.
                _detectedSignal.Connect(AddToObjectHolder(new Tizen.UI.Internal.PanGestureSignal.SignalDelegate(OnDetected)));
                AddToNativeHolder(_detectedSignal);
            }
            _detected += value;
        }
        remove
        {
            _detected -= value;
            // The ?. calls cover a remove with no prior add, where _detectedSignal is still null.
            if (_detected == null)
            {
                RemoveFromHolder(_detectedSignal);
                _detectedSignal?.Disconnect();
                _detectedSignal?.Dispose();
                _detectedSignal = null;
            }
        }
    }

    /// <summary>
    /// Managed copy of the last value set. The getter never reads native angles, so it starts at
    /// the enum default even if native defaults differ.
    /// </summary>
    private PanGestureDirection _direction;
    /// <summary>
    /// <para>Direction of pan gesture.</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGestureDetector has been disposed.</exception>
    /// <example>
    /// The following example shows how to get or set direction.
    /// <code>
    /// detector.Direction = PanGestureDirection.Vertical;
    /// </code>
    /// </example>
    public PanGestureDirection Direction
    {
        get
        {
            return _direction;
        }
        set
        {
            _direction = value;
            // Existing angles are cleared first, so each set replaces the direction instead of
            // adding to it.
            Interop.PanGestureDetector.ClearAngles(Handle);
            // Any value other than Vertical or Horizontal leaves the detector with no angles after
            // the clear.
            switch (_direction)
            {
                case PanGestureDirection.Vertical:
                    // -1.57079637 is -π/2 in float radians. The Radian is disposed as soon as
                    // AddDirection returns.
                    using (var angle = Interop.Radian.NewRadian(-1.57079637F))
                    {
                        Interop.PanGestureDetector.AddDirection(Handle, angle);
                    }
                    break;
                case PanGestureDirection.Horizontal:
                    // 3.14159274 is π in float radians, used for horizontal panning.
                    using (var angle = Interop.Radian.NewRadian(3.14159274F))
                    {
                        Interop.PanGestureDetector.AddDirection(Handle, angle);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// <para>Gets or sets the minimum touches required by the pan gesture detector (range [0..10]).</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGestureDetector has been disposed or PanGestureDetector does not have Minimum touch required.</exception>
    /// <example>
    /// The following example shows how to get or set the minimum touch required.
    /// <code>
    /// detector.MinimumTouchesRequired = 2;
    /// </code>
    /// </example>
    public int MinimumTouchesRequired
    {
        // Read from native each time, unlike Direction.
        get { return (int)Interop.PanGestureDetector.GetMinimumTouchesRequired(Handle).CheckException<uint>(); }
        set
        {
            // Negative values wrap when cast to uint, for example -2 becomes 4294967294. Native
            // errors surface through CheckException.
            Interop.PanGestureDetector.SetMinimumTouchesRequired(Handle, (uint)value);
            CheckException();
        }
    }

    /// <summary>
    /// <para>Gets or sets maximum number of touches required by the pan gesture detector (range [0..10]).</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The PanGestureDetector has been disposed or PanGestureDetector does not have Maximum touch required.</exception>
    /// <example>
    /// The following example shows how to get or set the maximum touch required.
    /// <code>
    /// detector.MaximumTouchesRequired = 3;
    /// </code>
    /// </example>
    public int MaximumTouchesRequired
    {
        get { return (int)Interop.PanGestureDetector.GetMaximumTouchesRequired(Handle).CheckException<uint>(); }
        set
        {
            // Same unchecked cast as MinimumTouchesRequired. The relation to the minimum is not
            // checked here.
            Interop.PanGestureDetector.SetMaximumTouchesRequired(Handle, (uint)value);
            CheckException();
        }
    }

    void OnDetected(IntPtr view, IntPtr gesture)
    {
        // A native view with no managed View object is logged and the event is dropped.
        if (GetObjectFromNativeObject(view) is not View v)
        {
            Log.Error("No View object");
            return;
        }

        // The gesture is wrapped without ownership, as a fresh object for each callback.
        _detected?.Invoke(this, new PanGestureDetectedEventArgs(v, new PanGesture(gesture, false)));
    }


}
