using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Tizen.UI.Components.Material;
using Tizen.UI.Internal;
using Tizen.UI.Interop;
using Tizen.UI.Layouts;
using Tizen.UI.NativeHandle;
using ProcessorController = Tizen.UI.Internal.ProcessorController;

namespace Tizen.UI.Components.Material;

/// <summary>
/// The image visual based on a lottie resource.
/// Visual produced from specified images.
/// </summary>
/// <example>
/// The following example demonstrates how to use LottieImage.
/// <code>
/// var lottieImage = new LottieImage()
/// {
///     HorizontalAlignment = HorizontalAlignment.Fill,
///     VerticalAlignment = VerticalAlignment.Fill,
///     ResourceUrl =
///         "/usr/apps/com.example.app/shared/resource/lottie/main_home_loading_3.json",
///     StopBehavior = AnimationStopBehavior.Bake,
///     RepeatCount = 4,
///     RepeatMode = AnimationRepeatMode.Restart
/// };
///
/// // register event handler when playing is finished.
/// lottieImage.Finished += (_, _) =>
/// {
/// };
///
/// // play entire section with 2 times.
/// lottieImage.RepeatCount = 2;
/// lottieImage.Play();
///
/// // play infinite from the designated frame.
/// lottieImage.RepeatCount = -1;
/// lottieImage.Play(startFrame: 20);
///
/// // play with user designated range.
/// lottieImage.Play(100, 160);
///
/// // play with marker range.
/// lottieImage.Play("intro", "loop");
///
/// // play with marker.
/// lottieImage.Play("finish");
///
/// // check playing state.
/// if (lottieImage.PlayState == AnimationState.Playing)
/// {
/// }
///
/// // check lottie content information.
/// var contentInfo = lottieImage.GetContentInfo();
///
/// // check lottie marker information.
/// var markerInfo = lottieImage.GetMarkerInfo();
///
/// // check current playing frame.
/// var currentFrame = lottieImage.CurrentFrame;
///
/// // check total frames.
/// var totalFrame = lottieImage.TotalFrame;
///
/// // set image's color dynamically during playing.
/// lottieImage.RegisterDynamicBackgroundColor("**.MyBackground", frame =>
/// {
///     // you can get current playing frame number as a frame arg.
///     Debug.WriteLine($"Current playing frame {frame}");
///     return new Color(1.0f, 0.2f, 0.4f, 1.0f);
/// });
/// </code>
/// </example>
/// <since_tizen>14</since_tizen>
/// <seealso cref="IAnimatedImage"/>
/// <seealso cref="Tizen.UI.Image"/>
public class LottieImage : Image, IAnimatedImage
{
    private static int _dynamicPropertyCallbackId;

    private event EventHandler _finished;

    private FinishedDelegate _finishedHandler;

    private int _repeatCount;
    private AnimationRepeatMode _repeatMode;
    private AnimationStopBehavior _stopBehavior;
    private float _frameSpeedFactor;
    private bool _redrawInScalingDown;

    private bool _unholdRequested;

    private int _userSetCurrentFrame;
    private bool _useUserSetCurrentFrame;

    private AnimationState _playStateBeforeHidden;

    private IList<(string Marker, int Frame, int Priority)> _markerInfo;

    /// <summary>
    /// Initializes a new instance of the <see cref="LottieImage"/> class.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public LottieImage()
        : this(string.Empty)
    {
    }

    private readonly ConcurrentDictionary<int, DynamicCallbackDelegate> _dynamicPropertyCallbacks = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="LottieImage"/> class
    /// using the specified resource.
    /// </summary>
    /// <param name="resourceUrl">The image url to draw on screen.</param>
    /// <since_tizen> 14 </since_tizen>
    public LottieImage(string resourceUrl)
        : base(resourceUrl)
    {
        RepeatCount = 1;
        RepeatMode = AnimationRepeatMode.Restart;
        StopBehavior = AnimationStopBehavior.DoNotChange;
        FrameSpeedFactor = 1.0f;
        RedrawInScalingDown = true;

        // This internal handler also wires up the native finished signal, because adding the first
        // subscriber connects it. That happens in the constructor, so the signal is always
        // connected for the life of the view.
        Finished += (_, _) =>
        {
            ClearUnholdRequest();
            Unhold();
        };

        // Playback is stopped when the view leaves the window, so the renderer does not keep
        // running callbacks for a view that is not shown.
        DetachedFromWindow += (_, _) =>
        {
            Stop();
        };

        VisibilityChanged += OnVisibilityChanged;
    }

    /// <summary>
    /// Occurs after playing.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public event EventHandler Finished
    {
        // The native signal is connected only once, for the first subscriber. The delegate is
        // stored in a field so its function pointer stays valid until it is disconnected.
        add
        {
            if (_finished is null)
            {
                _finishedHandler = OnFinished;
                ConnectFinished(Marshal.GetFunctionPointerForDelegate(_finishedHandler));
            }

            _finished += value;
        }

        // The native signal is disconnected only when the last managed subscriber is removed.
        remove
        {
            _finished -= value;

            if (_finished is null && _finishedHandler is not null)
            {
                DisconnectFinished(Marshal.GetFunctionPointerForDelegate(_finishedHandler));
                _finishedHandler = null;
            }
        }
    }

    /// <summary>
    /// Set value whether the image is repeated forever or not.
    /// Note that if true for the value, it means RepeatCount=-1.
    /// NOTE: IsLooping and RepeatCount share same data space.
    /// IsLooping is true only when RepeatCount is -1.
    /// </summary>
    /// <remarks>This property has the same value as
    /// <see cref="RepeatCount"/>, except it cannot be set to a
    /// custom value.</remarks>
    /// <apiexp />
    public bool IsLooping
    {
        get
        {
            return RepeatCount == -1;
        }

        // Setting false gives a count of 0, not the default of 1, so IsLooping=false followed by
        // Play depends on how the renderer treats a count of 0.
        set
        {
            RepeatCount = value ? -1 : 0;
        }
    }

    /// <summary>
    /// Gets or sets the count of repeats.
    /// NOTE: RepeatCount and IsLooping share same data space.
    /// IsLooping is true only when RepeatCount is -1.
    /// </summary>
    /// <remarks>
    /// If not set, the default value is 1.
    /// </remarks>
    /// <since_tizen> 14 </since_tizen>
    public int RepeatCount
    {
        get
        {
            return _repeatCount;
        }

        set
        {
            SetRepeatCount(value);
        }
    }

    /// <summary>
    /// Gets or sets the repeated mode
    /// when last rendered frame is reached.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public AnimationRepeatMode RepeatMode
    {
        get
        {
            return _repeatMode;
        }

        set
        {
            SetRepeatMode(value);
        }
    }

    /// <summary>
    /// Gets or sets the resulting current frame when stopping animation.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public AnimationStopBehavior StopBehavior
    {
        get
        {
            return _stopBehavior;
        }

        set
        {
            SetStopBehavior(value);
        }
    }

    /// <summary>
    /// Gets or sets the playing speed factor of the animation.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public float FrameSpeedFactor
    {
        get
        {
            return _frameSpeedFactor;
        }

        set
        {
            SetFrameSpeedFactor(value);
        }
    }

    /// <summary>
    /// Gets or sets whether it re-renders to reduce jaggy
    /// when lottie rendering size becomes smaller than original size.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public bool RedrawInScalingDown
    {
        get
        {
            return _redrawInScalingDown;
        }

        // A disposed view ignores the change, and the cached value is left unchanged.
        set
        {
            if (IsDisposed)
            {
                return;
            }

            SetRedrawInScalingDown(value);
        }
    }

    /// <summary>
    /// Gets or sets the current frame being displayed.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public int CurrentFrame
    {
        // After CurrentFrame is set, the requested value is returned until the next play, not the
        // renderer's value, which may not have caught up with the jump yet.
        get
        {
            return _useUserSetCurrentFrame ? _userSetCurrentFrame : GetCurrentFrame();
        }

        set
        {
            if (IsDisposed)
            {
                return;
            }

            // Stopping first keeps a running animation from moving the frame away again. The range
            // is reset so that a frame outside a previous range can still be shown.
            if (PlayState != AnimationState.Stopped)
            {
                Stop();
            }

            ResetFrameRange();

            _useUserSetCurrentFrame = true;
            _userSetCurrentFrame = value;

            SetCurrentFrame(value);
        }
    }

    /// <summary>
    /// Gets the total frame of the lottie.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public int TotalFrame
    {
        get
        {
            return GetTotalFrame();
        }
    }

    /// <summary>
    /// Gets the playing state as Playing, Paused and Stopped.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public AnimationState PlayState
    {
        get
        {
            return GetPlayState();
        }
    }

    /// <summary>
    /// Plays animation with the resource information.
    /// </summary>
    /// <since_tizen> 14 </since_tizen>
    public override void Play()
    {
        // Reset the frame range to play all of the lottie.
        // FrameRange property's default value is nullptr, not (0, lottie max frame).
        ResetFrameRange();

        PlayInternal();
    }

    /// <summary>
    /// Plays animation of a designated range.
    /// </summary>
    /// <param name="startFrame">The start frame number.</param>
    /// <param name="maxFrame">The last frame number.</param>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when <paramref name="startFrame"/> or <paramref name="maxFrame"/>
    /// is invalid.
    /// </exception>
    /// <since_tizen> 14 </since_tizen>
    public virtual void Play(int startFrame, int maxFrame)
    {
        // The range is set before jumping, so the jump target is inside the new range rather than
        // being clamped to the old one.
        SetFrameRange(startFrame, maxFrame);
        SetCurrentFrame(startFrame);

        PlayInternal();
    }

    /// <summary>
    /// Plays animation from the designated frame.
    /// </summary>
    /// <param name="startFrame">The start frame number.</param>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when <paramref name="startFrame"/> is invalid.
    /// </exception>
    /// <since_tizen> 14 </since_tizen>
    public virtual void Play(int startFrame)
    {
        ResetFrameRange();
        SetCurrentFrame(startFrame);

        PlayInternal();
    }

    /// <summary>
    /// Plays animation of a designated marker range.
    /// </summary>
    /// <param name="startMarker">The start marker.</param>
    /// <param name="endMarker">The end marker.</param>
    /// <exception cref="ArgumentException">
    /// Thrown when <paramref name="startMarker"/> is null or empty,
    /// </exception>
    /// <since_tizen> 14 </since_tizen>
    public virtual void Play(string startMarker, string endMarker)
    {
        SetFrameRange(startMarker, endMarker);
        SetCurrentFrame(startMarker);

        PlayInternal();
    }

    /// <summary>
    /// Plays animation of a designated marker.
    /// Designated marker is automatically playing until next marker.
    /// </summary>
    /// <param name="marker">A marker to play.</param>
    /// <exception cref="ArgumentException">
    /// Thrown when <paramref name="marker"/> is null or empty,.
    /// </exception>
    /// <since_tizen> 14 </since_tizen>
    public virtual void Play(string marker)
    {
        // An empty second marker selects the single-marker range form in SetFrameRange.
        SetFrameRange(marker, string.Empty);
        SetCurrentFrame(marker);

        PlayInternal();
    }

    /// <summary>
    /// Stops animation.
    /// </summary>
    /// <remarks>
    /// When resumed, the animation will be playing from the beginning.
    /// If you prefer restart for play, call <see cref="Stop"/> method.
    /// </remarks>
    /// <since_tizen> 14 </since_tizen>
    public override void Stop()
    {
        DoAction(DaliPropertyKey.ImageView.IMAGE, ActionStop);
        // Pause and Stop request the unhold so held instances are released even when Finished is
        // not raised.
        RequestUnhold();
    }

    /// <summary>
    /// Pauses animation.
    /// </summary>
    /// <remarks>
    /// When resumed, the animation will be playing
    /// from the last stopped frame.
    /// If you prefer restart for play, call <see cref="Stop"/> method.
    /// </remarks>
    /// <since_tizen> 14 </since_tizen>
    public override void Pause()
    {
        DoAction(DaliPropertyKey.ImageView.IMAGE, ActionPause);
        RequestUnhold();
    }

    /// <summary>
    /// Gets the content information.
    /// </summary>
    /// <returns>A information of content.</returns>
    public IList<(string Marker, int Frame, int Priority)> GetContentInfo()
    {
        // Markers are read from the visual's full property map. Each entry is an array of [frame,
        // priority]. The result is null when the map has no such key.
        using var map = PropertyMap.NewPropertyMap();
        DaliProperty.Get(this, DaliPropertyKey.ImageView.IMAGE, map);

        using var contentInfoValue = map.Find(DaliPropertyKey.ImageVisualProperty.ContentInfo);
        if (contentInfoValue != null)
        {
            using var contentInfoMap = PropertyMap.NewPropertyMap();
            PropertyValue.GetMap(contentInfoValue, contentInfoMap);

            uint contentInfoCount = PropertyMap.Count(contentInfoMap);
            var contentInfoList = new List<(string Marker, int Frame, int Priority)>();
            for (uint i = 0; i < contentInfoCount; i++)
            {
                string key = PropertyMap.GetKey(contentInfoMap, i);
                using var contentInfoValueHandle = new PropertyValueHandle(PropertyMap.GetValue(contentInfoMap, i), false);
                using var contentInfoArrayHandle = Property.NewPropertyArray();
                PropertyValue.GetArray(contentInfoValueHandle, contentInfoArrayHandle);

                using var frameValue = contentInfoArrayHandle.GetAt(0);
                using var priorityValue = contentInfoArrayHandle.GetAt(1);
                contentInfoList.Add((key, frameValue.ToInt(), priorityValue.ToInt()));
            }

            return contentInfoList;
        }

        return null;
    }

    /// <summary>
    /// Gets the markers information.
    /// </summary>
    /// <returns>A information of markers.</returns>
    public IList<(string Marker, int Frame, int Priority)> GetMarkerInfo()
    {
        // The marker list is cached until the next resource load clears it. A null result is not
        // cached, so it is queried again on each call.
        _markerInfo ??= GetMarkerInfoInternal();
        return _markerInfo;
    }

    /// <summary>
    /// Clears every dynamic property registered by this instance, which
    /// includes all the dynamic callbacks registered by RegisterDynamicX().
    /// </summary>
    /// <remarks>
    /// Static property values of lottie set by manually through dali-toolkit will remain.
    /// </remarks>
    /// <since_tizen> 14 </since_tizen>
    public void ClearDynamicProperties()
    {
        if (_dynamicPropertyCallbacks.IsEmpty)
        {
            return;
        }

        // Only this instance's ids are removed from the shared mapper, so other views' callbacks
        // keep working.
        foreach (var dynamicProperty in s_dynamicPropertyMapper.Where(kv => _dynamicPropertyCallbacks.ContainsKey(kv.Key)))
        {
            s_dynamicPropertyMapper.TryRemove(dynamicProperty.Key, out _);
        }

        _dynamicPropertyCallbacks.Clear();
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicBackgroundColor(string path, Func<int, Color> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyColor(DynamicType.FillColor, DynamicType.FillOpacity, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicFillOpacity(string path, Func<int, float> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyFloat(DynamicType.FillOpacity, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicStrokeColor(string path, Func<int, Color> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyColor(DynamicType.StrokeColor, DynamicType.StrokeOpacity, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicStrokeOpacity(string path, Func<int, float> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyFloat(DynamicType.StrokeOpacity, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicStrokeWidth(string path, Func<int, float> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyFloat(DynamicType.StrokeWidth, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTransformAnchor(string path, Func<int, Point> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyVector2(DynamicType.TransformAnchor, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTransformPosition(string path, Func<int, Point> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyVector2(DynamicType.TransformPosition, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTransformScale(string path, Func<int, Point> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyVector2(DynamicType.TransformScale, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTransformRotation(string path, Func<int, float> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyFloat(DynamicType.TransformRotation, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTransformOpacity(string path, Func<int, float> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyFloat(DynamicType.TransformOpacity, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTrimStart(string path, Func<int, float> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyFloat(DynamicType.TrimStart, path, valueProvider);
    }

    /// <summary>
    /// Register a property to be set on a lottie file.
    /// </summary>
    /// <param name="path">The name of the element.</param>
    /// <param name="valueProvider">The functor to be invoked for each frame.</param>
    /// <since_tizen> 14 </since_tizen>
    public void RegisterDynamicTrimEnd(string path, Func<int, Point> valueProvider)
    {
        ArgumentException.ThrowIfNullOrEmpty(path);
        ArgumentNullException.ThrowIfNull(valueProvider);

        RegisterDynamicPropertyVector2(DynamicType.TrimEnd, path, valueProvider);
    }

    /// <inheritdoc cref="VisualView.Dispose(bool)" />
    protected override void Dispose(bool disposing)
    {
        if (IsDisposed)
        {
            return;
        }

        if (disposing)
        {
            // Stopping first lets any native callback in flight finish before the callbacks are
            // cleared.
            Stop();

            // The managed delegate is released from the holder and disconnected before the base
            // dispose drops the native handle, which must still be valid for the disconnect call.
            if (_finishedHandler is not null)
            {
                RemoveFromHolder(_finishedHandler);
                DisconnectFinished(Marshal.GetFunctionPointerForDelegate(_finishedHandler));
                _finishedHandler = null;
            }

            ClearDynamicProperties();
        }
        else
        {
            ClearDynamicPropertiesInOtherThread();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Update the image map before setting it.
    /// </summary>
    protected override void UpdateImageMap()
    {
        // The frame is read before the visual map is rebuilt and restored afterwards, because
        // base.UpdateImageMap replaces the visual, which would otherwise reset playback to its
        // start frame.
        int savedFrame = CurrentFrame;

        // The cached settings are written into the new map, so values set before the visual
        // existed, or on an earlier visual, still apply after a resource change.
        VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.LoopCount, _repeatCount);
        VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.LoopingMode, (int)_repeatMode);
        VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.StopBehavior, (int)_stopBehavior);
        VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.FrameSpeedFactor, _frameSpeedFactor);
        VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.RedrawInScalingDown, _redrawInScalingDown);

        base.UpdateImageMap();
        SetCurrentFrame(savedFrame);
    }

    /// <inheritdoc cref="Image.CreateImageVisualMap()"/>
    protected override ImageVisualMap CreateImageVisualMap()
    {
        // With synchronous loading, frame and marker queries right after setting the resource see
        // the loaded content.
        return new LottieImageVisualMap() { SynchronousLoading = true };
    }

    /// <summary>
    /// Raises the <see cref="Finished"/> event if it is necessary.
    /// </summary>
    /// <param name="sender">An event source.</param>
    /// <param name="e">An Event arguments.</param>
    protected virtual void OnFinished(object sender, EventArgs e)
    {
        _finished?.Invoke(this, EventArgs.Empty);
    }

    /// <inheritdoc cref="Visual.OnResourceLoad()"/>
    protected override void OnResourceLoad()
    {
        base.OnResourceLoad();
        _markerInfo = null;
    }

    /// <summary>
    /// A play call drops any user-set frame, so CurrentFrame reports live progress again. The hold
    /// is taken before play starts, so callbacks fired from the first frame find their owner.
    /// </summary>
    private void PlayInternal()
    {
        _useUserSetCurrentFrame = false;
        HoldIfNeeds();
        DoAction(DaliPropertyKey.ImageView.IMAGE, ActionPlay);
    }

    /// <summary>
    /// On the finalizer path the instance dictionary may not be usable, so the mapper is swept by
    /// owner instead. Entries whose owner is already collected are removed as well.
    /// </summary>
    private void ClearDynamicPropertiesInOtherThread()
    {
        foreach (var dynamicProperty in s_dynamicPropertyMapper.Where(
                kv => !kv.Value.TryGetTarget(out var lottie) || lottie == this))
        {
            s_dynamicPropertyMapper.TryRemove(dynamicProperty.Key, out _);
        }
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void FinishedDelegate(IntPtr handle, int visualIndex, int signalId);

    private void OnFinished(IntPtr view, int visualIndex, int signalId)
    {
        OnFinished(this, EventArgs.Empty);
    }

    private void SetRepeatMode(AnimationRepeatMode mode)
    {
        _repeatMode = mode;
        Tizen.UI.Interop.View.InternalUpdateVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.LoopingMode, (int)mode);
    }

    private void SetRepeatCount(int value)
    {
        _repeatCount = value;
        Tizen.UI.Interop.View.InternalUpdateVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.LoopCount, value);
    }

    private void SetFrameSpeedFactor(float value)
    {
        _frameSpeedFactor = value;
        Tizen.UI.Interop.View.InternalUpdateVisualPropertyFloat(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.FrameSpeedFactor, value);
    }

    private void SetRedrawInScalingDown(bool value)
    {
        _redrawInScalingDown = value;
        Tizen.UI.Interop.View.InternalUpdateVisualPropertyBool(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.RedrawInScalingDown, value);
    }

    private int GetTotalFrame()
    {
        Tizen.UI.Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.TotalFrameNumber, out int value);
        return value;
    }

    private int GetCurrentFrame()
    {
        Tizen.UI.Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.CurrentFrameNumber, out int value);
        return value;
    }

    private void SetCurrentFrame(int frameNumber)
    {
        using var value = frameNumber.ToValue();
        DoAction(DaliPropertyKey.ImageView.IMAGE, ActionJumpTo, value);
    }

    /// <summary>
    /// A marker matches either by its full name or by the part before the first ':'. For example,
    /// "intro" matches "intro:loop". If nothing matches, playback jumps to frame 0.
    /// </summary>
    private void SetCurrentFrame(string marker)
    {
        IList<(string Marker, int Frame, int Priority)> markerInfo = GetMarkerInfo();
        int foundFrame = 0;
        foreach ((string info, int frame, _)  in markerInfo ?? Array.Empty<(string Marker, int Frame, int Priority)>())
        {
            var infoTokens = info.Split(':');
            if (info == marker || (infoTokens.Length > 0 && infoTokens[0] == marker))
            {
                foundFrame = frame;
                break;
            }
        }

        SetCurrentFrame(foundFrame);
    }

    /// <summary>
    /// int.MaxValue as the end means "to the last frame". The renderer is relied on to clamp it to
    /// the actual total frame count.
    /// </summary>
    private void ResetFrameRange()
    {
        SetFrameRange(0, int.MaxValue);
    }

    /// <summary>
    /// Negative frames throw even on a disposed view, because validation happens before the
    /// IsDisposed check.
    /// </summary>
    private void SetFrameRange(int startFrame, int endFrame)
    {
        ArgumentOutOfRangeException.ThrowIfLessThan(startFrame, 0);
        ArgumentOutOfRangeException.ThrowIfLessThan(endFrame, 0);

        if (IsDisposed)
        {
            return;
        }

        Tizen.UI.Interop.View.InternalUpdateVisualPropertyIntPair(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.PlayRange, startFrame, endFrame);
    }

    /// <summary>
    /// With only one marker, the renderer plays that marker's own range. With two, it plays from
    /// the first marker to the second.
    /// </summary>
    private void SetFrameRange(string marker1, string marker2)
    {
        ArgumentException.ThrowIfNullOrEmpty(marker1);

        if (IsDisposed)
        {
            return;
        }

        if (string.IsNullOrEmpty(marker2))
        {
            Tizen.UI.Interop.View.InternalUpdateVisualPropertyString(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.PlayRange, marker1);
        }
        else
        {
            Tizen.UI.Interop.View.InternalUpdateVisualPropertyStringPair(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.PlayRange, marker1, marker2);
        }
    }

    private AnimationState GetPlayState()
    {
        Tizen.UI.Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.PlayState, out int value);
        return (AnimationState)value;
    }

    private void SetStopBehavior(AnimationStopBehavior behavior)
    {
        _stopBehavior = behavior;
        Tizen.UI.Interop.View.InternalUpdateVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.StopBehavior, (int)behavior);
    }

    /// <summary>
    /// A signal wrapper is created from the view handle and checked for a pending native exception
    /// after each interop call, so failures surface here as managed exceptions.
    /// </summary>
    private void ConnectFinished(IntPtr handler)
    {
        IntPtr visualEventSignal = VisualEventSignal.NewWithView(Handle);
        NDalicPINVOKE.ThrowExceptionIfExists();

        VisualEventSignal.Connect(visualEventSignal, handler);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    private void DisconnectFinished(IntPtr handler)
    {
        IntPtr visualEventSignal = VisualEventSignal.NewWithView(Handle);
        NDalicPINVOKE.ThrowExceptionIfExists();

        VisualEventSignal.Disconnect(visualEventSignal, handler);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// Each registration gets a fresh id, shared by the instance table and the static mapper. The
    /// native side receives only the id, the key path and the shared root callback.
    /// </summary>
    private void RegisterDynamicProperty(DynamicType type, string keyPath, DynamicCallbackDelegate callback)
    {
        if (IsDisposed)
        {
            return;
        }

        // dali source code treats for RegisterDynamicX() as soon as as being invoked.
        // so do not bother user to track the instance whether it possible for calling.
        // not only for LottieRenderer::RegisterDynamicProperty but also for
        // every another dynamic property callback.
        _dynamicPropertyCallbackId++;
        _dynamicPropertyCallbacks.TryAdd(_dynamicPropertyCallbackId, callback);
        s_dynamicPropertyMapper.TryAdd(_dynamicPropertyCallbackId, new(this));

        Tizen.UI.Interop.View.DoActionExtension(Handle, DaliPropertyKey.ImageView.IMAGE,
            ActionSetDynamicProperty, _dynamicPropertyCallbackId, keyPath, (int)type, Marshal.GetFunctionPointerForDelegate(_dynamicCallback));
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void RootDynamicCallbackDelegate(int id, int returnType, uint frameNumber, ref float val1, ref float val2, ref float val3);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate (float val1, float val2, float val3) DynamicCallbackDelegate(uint frameNumber);

    /// <summary>
    /// Instances with dynamic callbacks are kept here from play until the finish, stop or pause is
    /// handled, so the garbage collector cannot reclaim a view while the native renderer may still
    /// call back into it.
    /// </summary>
    private static readonly HashSet<LottieImage> s_holdingInstances = [];
    /// <summary>
    /// Maps each callback id to a weak reference to its owner, so the static native callback can
    /// find the instance without keeping it alive. Ids are unique across all instances because the
    /// counter is static.
    /// </summary>
    private static readonly ConcurrentDictionary<int, WeakReference<LottieImage>> s_dynamicPropertyMapper = new();
    /// <summary>
    /// Held in a static field so the delegate behind the native function pointer is never collected
    /// while any native code can still call it.
    /// </summary>
    private static readonly RootDynamicCallbackDelegate _dynamicCallback = HandleDynamicRootCallback;
    private static int ActionPlay = AnimatedImageView.AnimatedImageVisualActionPlayGet();
    private static int ActionPause = AnimatedImageView.AnimatedImageVisualActionPauseGet();
    private static int ActionStop = AnimatedImageView.AnimatedImageVisualActionStopGet();
    private static int ActionJumpTo = Tizen.UI.Interop.LottieAnimationView.AnimatedVectorImageVisualActionJumpToGet();
    private static int ActionSetDynamicProperty = Tizen.UI.Interop.LottieAnimationView.AnimatedVectorImageVisualActionSetDynamicPropertyGet();

    private bool IsHolded()
    {
        return s_holdingInstances.Contains(this);
    }

    /// <summary>
    /// Only instances with registered dynamic callbacks are held, because plain animations have no
    /// native-to-managed references to protect.
    /// </summary>
    private void HoldIfNeeds()
    {
        if (_dynamicPropertyCallbacks.IsEmpty == false)
        {
            s_holdingInstances.Add(this);
        }
    }

    private void Unhold()
    {
        s_holdingInstances.Remove(this);
    }

    /// <summary>
    /// Unholding is deferred to the next layout iteration rather than done now, so the native side
    /// can finish any callbacks already queued for this frame. The flag stops duplicate
    /// subscriptions.
    /// </summary>
    private void RequestUnhold()
    {
        if (_unholdRequested || IsHolded() == false)
        {
            return;
        }

        _unholdRequested = true;
        ProcessorController.Instance.LayoutIterationOnce += OnRequestUnhold;
        // Wakes the processor so the one-shot layout iteration runs even when nothing else is
        // scheduled.
        ProcessorController.Instance.Awake();
    }

    private void OnRequestUnhold(object sender, EventArgs e)
    {
        Unhold();
    }

    /// <summary>
    /// Called when Finished fires, which unholds at once, so a pending deferred unhold becomes
    /// redundant and is removed.
    /// </summary>
    private void ClearUnholdRequest()
    {
        if (_unholdRequested)
        {
            ProcessorController.Instance.LayoutIterationOnce -= OnRequestUnhold;
            _unholdRequested = false;
        }
    }

    /// <summary>
    /// This is the single native entry point for every dynamic property. It returns without writing
    /// the outputs when the id is unknown, the owner has been collected or the owner is disposed,
    /// so the renderer keeps whatever values it passed in.
    /// </summary>
    private static void HandleDynamicRootCallback(int id, int returnType, uint frameNumber, ref float ret1, ref float ret2, ref float ret3)
    {
        if (!s_dynamicPropertyMapper.TryGetValue(id, out var lottieRef) ||
            !lottieRef.TryGetTarget(out var lottie) || lottie.IsDisposed)
        {
            return;
        }

        lottie.HandleDynamicCallback(id, frameNumber, ref ret1, ref ret2, ref ret3);
    }

    /// <summary>
    /// Copies the three results into the native out-slots. Unused slots carry 0, for example a
    /// float property returns (value, 0, 0).
    /// </summary>
    private void HandleDynamicCallback(int id, uint frameNumber, ref float ret1, ref float ret2, ref float ret3)
    {
        if (!_dynamicPropertyCallbacks.TryGetValue(id, out var callback))
        {
            return;
        }

        var (val1, val2, val3) = callback(frameNumber);
        ret1 = val1;
        ret2 = val2;
        ret3 = val3;
    }

    /// <summary>
    /// Colour is split into two native properties, RGB on the first type and alpha on the second,
    /// so the provider is called twice per frame. Token colours are resolved against the current
    /// table on every call, so table changes take effect on the next frame.
    /// </summary>
    private void RegisterDynamicPropertyColor(DynamicType rgbType, DynamicType alphaType, string path, Func<int, Color> valueProvider)
    {
        RegisterDynamicProperty(rgbType, path, i =>
        {
            var color = valueProvider((int)i);
            if (color.IsToken && TokenManager.ColorTable is not null)
            {
                TokenManager.ColorTable.TryGetValue(color.Id, out var tokenColor);
                color = color.CalculateTokenAlpha(tokenColor);
            }

            return (color.R, color.G, color.B);
        });

        RegisterDynamicProperty(alphaType, path, i =>
        {
            var color = valueProvider((int)i);
            
            if (color.IsToken && TokenManager.ColorTable is not null)
            {
                TokenManager.ColorTable.TryGetValue(color.Id, out var tokenColor);
                color = color.CalculateTokenAlpha(tokenColor);
            }

            return (color.A, 0.0f, 0.0f);
        });

        RequestUpdateManually();
    }

    private void RegisterDynamicPropertyFloat(DynamicType type, string path, Func<int, float> valueProvider)
    {
        RegisterDynamicProperty(type, path, i => (valueProvider((int)i), 0.0f, 0.0f));
        RequestUpdateManually();
    }

    private void RegisterDynamicPropertyVector2(DynamicType type, string path, Func<int, Point> valueProvider)
    {
        RegisterDynamicProperty(type, path, i =>
        {
            var point = valueProvider((int)i);
            return (point.X, point.Y, 0.0f);
        });
        RequestUpdateManually();
    }

    /// <summary>
    /// Jumping to the frame already shown makes the renderer draw again, so a newly registered
    /// callback shows up without waiting for playback.
    /// </summary>
    internal void RequestUpdateManually()
    {
        SetCurrentFrame(CurrentFrame);
    }

    /// <summary>
    /// The play state is saved on hide, and a looping animation that was playing is restarted on
    /// show. Restarting with Play resets the frame range, so a previously limited range is lost.
    /// </summary>
    private void OnVisibilityChanged(object sender, VisibilityChangedEventArgs e)
    {
        if (e.Visibility is false)
        {
            // WORKAROUND: dali lottie renderer is being unstable after reactivating by hidden,
            // which represents unexpected appearance like cropped size and invaliding on redrawing.
            _playStateBeforeHidden = PlayState;
        }
        else if (IsLooping && _playStateBeforeHidden == AnimationState.Playing && IsDisposed == false)
        {
            Play();
        }
    }

    /// <summary>
    /// Returns null when the loaded content reports no markers. Callers such as
    /// SetCurrentFrame(string) treat a null result as an empty list.
    /// </summary>
    private List<(string Marker, int Frame, int Priority)> GetMarkerInfoInternal()
    {
        using var map = PropertyMap.NewPropertyMap();
        DaliProperty.Get(this, DaliPropertyKey.ImageView.IMAGE, map);

        using var markerInfoValue = map.Find(DaliPropertyKey.ImageVisualProperty.MarkerInfo);
        if (markerInfoValue is not null)
        {
            using var markerInfoMap = PropertyMap.NewPropertyMap();
            PropertyValue.GetMap(markerInfoValue, markerInfoMap);

            uint markerInfoCount = PropertyMap.Count(markerInfoMap);
            var markerInfoList = new List<(string Marker, int Frame, int Priority)>();
            for (uint i = 0; i < markerInfoCount; i++)
            {
                string key = PropertyMap.GetKey(markerInfoMap, i);
                using var markerInfoValueHandle = new PropertyValueHandle(PropertyMap.GetValue(markerInfoMap, i), false);
                using var markerInfoArrayHandle = Property.NewPropertyArray();
                PropertyValue.GetArray(markerInfoValueHandle, markerInfoArrayHandle);

                using var frameValue = markerInfoArrayHandle.GetAt(0);
                using var priorityValue = markerInfoArrayHandle.GetAt(1);
                markerInfoList.Add((key, frameValue.ToInt(), priorityValue.ToInt()));
            }

            return markerInfoList;
        }

        return null;
    }
}
