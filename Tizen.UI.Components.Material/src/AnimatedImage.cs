/*
 * Wraps an image view whose visual map plays animation frames, from either one resource or a
 * sequence of resource URLs. Repeat count, repeat mode, stop behavior and speed are stored on the
 * animated visual map. The current and total frame are read from the native view, and frame jumps
 * go through a native action. The map is pushed to the native IMAGE property when the image map is
 * updated, and becoming visible restarts playback for looping images.
 */
using System.Collections.Generic;
using Tizen.UI;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Components.Material;

public class AnimatedImage : Image, IAnimatedImage
{
    /// <summary>
    /// This action index is read once from the native library when the type initializes, and
    /// SetCurrentFrame passes it to DoAction.
    /// </summary>
    private static int ActionJumpTo = Interop.LottieAnimationView.AnimatedVectorImageVisualActionJumpToGet();

    public AnimatedImage() : this(string.Empty) { }

    public AnimatedImage(string resourceUrl) : base(resourceUrl)
    {
        VisibilityChanged += OnVisibilityChanged;
    }

    /// <summary>
    /// Chains to the single-URL constructor first, so the visibility handler is attached before the
    /// sequence, batch size and cache size are stored.
    /// </summary>
    public AnimatedImage(IEnumerable<string> sequentialResourceUrls, int preloadingBatchSize = 1, int cacheSize = 1) : this(string.Empty)
    {
        SetSequentialResourceUrls(sequentialResourceUrls, preloadingBatchSize, cacheSize);
    }

    public bool IsLooping
    {
        // -1 stands for endless repeat here. Any other count, for example 3, reads as not looping,
        // and setting false stores 0.
        get => RepeatCount == -1;
        set => RepeatCount = value ? -1 : 0;
    }

    public int RepeatCount
    {
        get => VisualMap.RepeatCount;
        set => VisualMap.RepeatCount = value;
    }

    public AnimationRepeatMode RepeatMode
    {
        get => VisualMap.RepeatMode;
        set => VisualMap.RepeatMode = value;
    }

    public AnimationStopBehavior StopBehavior
    {
        get => VisualMap.StopBehavior;
        set => VisualMap.StopBehavior = value;
    }

    public float FrameSpeedFactor
    {
        get => VisualMap.FrameSpeedFactor;
        set => VisualMap.FrameSpeedFactor = value;
    }

    public int CurrentFrame
    {
        get => GetCurrentFrame();
        set => SetCurrentFrame(value);
    }

    public int TotalFrame
    {
        get => GetTotalFrame();
    }

    /// <summary>
    /// The cast holds because CreateImageVisualMap returns an AnimatedImageVisualMap. A subclass
    /// that returned another map type would make every property here throw.
    /// </summary>
    private AnimatedImageVisualMap VisualMap => (AnimatedImageVisualMap)base.VisualMap;

    public void SetSequentialResourceUrls(IEnumerable<string> sequentialResourceUrls, int preloadingBatchSize = 1, int cacheSize = 1)
    {
        VisualMap.SequentialResourceUrls = sequentialResourceUrls;
        VisualMap.PreloadingBatchSize = preloadingBatchSize;
        VisualMap.CacheSize = cacheSize;
    }

    protected override ImageVisualMap CreateImageVisualMap()
    {
        return new AnimatedImageVisualMap();
    }

    protected override void UpdateImageMap()
    {
        // With a valid sequence, the desired size is copied onto the map only when both dimensions
        // are positive. The map is then converted to a property value and set on IMAGE, and the
        // using declaration disposes that value once the set is done.
        if (VisualMap.HasValidSequentialResourceUrls)
        {
            if (DesiredWidth > 0 && DesiredHeight > 0)
            {
                VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.DesiredHeight, DesiredHeight);
                VisualMap.Handle.Set(DaliPropertyKey.ImageVisualProperty.DesiredWidth, DesiredWidth);
            }

            using var handle = VisualMap.Handle.ToValue();
            this.Set(DaliPropertyKey.ImageView.IMAGE, handle);
        }
        else
        {
            base.UpdateImageMap();
        }

        SendMeasureInvalidatedIfNeed();
    }

    private int GetTotalFrame()
    {
        Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.TotalFrameNumber, out var retValue);
        return retValue;
    }

    private int GetCurrentFrame()
    {
        Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE, DaliPropertyKey.ImageVisualProperty.CurrentFrameNumber, out var retValue);
        return retValue;
    }

    private void SetCurrentFrame(int frame)
    {
        using var frameHandle = frame.ToValue();
        DoAction(DaliPropertyKey.ImageView.IMAGE, ActionJumpTo, frameHandle);
    }

    private void OnVisibilityChanged(object sender, VisibilityChangedEventArgs e)
    {
        // Only looping images restart when they become visible, and the disposal check keeps Play
        // from being called on a released view.
        if (e.Visibility && IsLooping && !IsDisposed)
        {
            Play();
        }
    }
}
