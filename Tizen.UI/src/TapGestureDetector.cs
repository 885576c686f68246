using System;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI;

/// <summary>
/// 이 클래스는 Tap 제스처 디텍터의 인스턴스를 생성합니다.
/// </summary>
public class TapGestureDetector : GestureDetector
{
    /// <summary>
    /// Creates a new instance of a TapGesture detector.
    /// The default number of taps is 1.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to create a <see cref="TapGestureDetector()"/>.
    /// <code>
    /// defaultDetector = new TapGestureDetector();
    /// </code>
    /// </example>
    public TapGestureDetector() : base(Interop.TapGestureDetector.New().CheckException<IntPtr>(), true)
    {
    }

    /// <summary>
    /// Creates a new instance of a TapGesture detector with the number of taps.
    /// This will not fail but default number of taps is 1 if tapsRequired was 0.
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <param name="tapsRequired">The amount of taps to detect.</param>
    /// <exception cref="InvalidOperationException">The operation failed (platform native error).</exception>
    /// <example>
    /// The following example shows how to create a <see cref="TapGestureDetector(int)"/>.
    /// <code>
    /// detectorWithTaps = new TapGestureDetector(3);
    /// </code>
    /// </example>
    public TapGestureDetector(int tapsRequired) : base(Interop.TapGestureDetector.New((uint)tapsRequired).CheckException<IntPtr>(), true)
    {
    }

    /// <summary>
    /// Null until Detected gets its first handler. Cleared again once the last handler is removed,
    /// so no native connection outlives the subscribers.
    /// </summary>
    private Tizen.UI.Internal.TapGestureSignal _tapSignal;
    private event EventHandler<TapGestureDetectedEventArgs> _detected;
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
    ///// yourTapGestureDetectedEventHandler is your TapGestureDetected event handler.
    ///// Add the TapGestureDetected event handler to handle the Detected event.
    /// detector.Detected += yourTapGestureDetectedEventHandler;
    ///
    ///// Remove the TapGestureDetected event handler for the Detected event.
    /// detector.Detected -= yourTapGestureDetectedEventHandler;
    /// </code>
    /// </example>
    public event EventHandler<TapGestureDetectedEventArgs> Detected
    {
        add
        {
            if (_tapSignal == null)
            {
                // Created once per subscription cycle from the detector handle, with false as the
                // ownership flag.
                _tapSignal = new Tizen.UI.Internal.TapGestureSignal(Interop.TapGestureDetector.DetectedSignal(Handle), false);
                // The delegate goes into the object holder before Connect, keeping it reachable
                // while native code holds it.
                _tapSignal.Connect(AddToObjectHolder(new Tizen.UI.Internal.TapGestureSignal.SignalDelegate(OnDetected)));
                AddToNativeHolder(_tapSignal);
            }
            _detected += value;
        }
        remove
        {
            _detected -= value;
            // Also runs on a remove with no prior add, where _tapSignal is null, hence the ?.
            // calls.
            if (_detected == null)
            {
                // Removed from the holder, then disconnected and disposed. Clearing the field lets
                // a later add rebuild the signal.
                RemoveFromHolder(_tapSignal);
                _tapSignal?.Disconnect();
                _tapSignal?.Dispose();
                _tapSignal = null;
            }
        }
    }

    /// <summary>
    /// <para>Gets or sets the maximum number of taps required (range [0..10]).</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The TapGestureDetector has been disposed or TapGestureDetector does not have Maximum taps required.</exception>
    /// <example>
    /// The following example shows how to get or set the maximum number of taps required.
    /// <code>
    /// detector.MaximumTapsRequired = 2;
    /// </code>
    /// </example>
    public int MaximumTapsRequired
    {
        // Read back from native each time; no managed copy is kept.
        get { return (int)Interop.TapGestureDetector.GetMaximumTapsRequired(Handle).CheckException<uint>(); }
        set
        {
            // The int is cast to uint unchecked, so -1 becomes 4294967295. Any native rejection
            // surfaces through CheckException.
            Interop.TapGestureDetector.SetMaximumTapsRequired(Handle, (uint)value);
            CheckException();
        }
    }

    /// <summary>
    /// <para>Gets or sets the minimum number of taps required (range [0..10]).</para>
    /// </summary>
    /// <since_tizen> 13 </since_tizen>
    /// <exception cref="ObjectDisposedException">The TapGestureDetector has been disposed or TapGestureDetector does not have Minimum taps required.</exception>
    /// <example>
    /// The following example shows how to get or set the minimum number of taps required.
    /// <code>
    /// detector.MinimumTapsRequired = 3;
    /// </code>
    /// </example>
    public int MinimumTapsRequired
    {
        get { return (int)Interop.TapGestureDetector.GetMinimumTapsRequired(Handle).CheckException<uint>(); }
        set
        {
            // Same unchecked cast as MaximumTapsRequired. Whether the minimum exceeds the maximum
            // is not checked here.
            Interop.TapGestureDetector.SetMinimumTapsRequired(Handle, (uint)value);
            CheckException();
        }
    }


    void OnDetected(IntPtr view, IntPtr gesture)
    {
        // A native view with no managed View object is logged and the tap is dropped.
        if (GetObjectFromNativeObject(view) is not View v)
        {
            Log.Error("No View object");
            return;
        }

        // A new non-owning TapGesture is created for every callback.
        _detected?.Invoke(this, new TapGestureDetectedEventArgs(v, new TapGesture(gesture, false)));
    }

}
