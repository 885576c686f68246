/*
 * Configures an animated image visual by mirroring each property into the native property map in
 * Handle, then signalling that the visual needs updating. Each scalar setter ignores unchanged
 * values, writes the new value under its DALI property key, and calls SendUpdateRequired. The
 * resource URL is either the single URL handled by the base class or, when a non-empty sequence of
 * frame URLs is set, an array of resolved paths written to the same URL key.
 */
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Components;

public class AnimatedImageVisualMap : ImageVisualMap
{
    private int _preloadingBatchSize = 1;
    private int _cacheSize = 1;
    private int _repeatCount = -1;
    private AnimationRepeatMode _repeatMode;
    private AnimationStopBehavior _stopBehavior;
    private float _frameSpeedFactor = 1.0f;
    private IEnumerable<string>? _sequentialResourceUrls;

    public IEnumerable<string>? SequentialResourceUrls
    {
        get => _sequentialResourceUrls;
        // Unlike the other setters there is no equality check, so assigning even the same sequence
        // rebuilds the URL property and requests an update.
        set
        {
            _sequentialResourceUrls = value;
            UpdateResourceUrl();
            SendUpdateRequired();
        }
    }

    public int PreloadingBatchSize
    {
        get => _preloadingBatchSize;
        set
        {
            if (_preloadingBatchSize == value) return;
            _preloadingBatchSize = value;
            Handle.Set(DaliPropertyKey.ImageVisualProperty.BatchSize, _preloadingBatchSize);
            SendUpdateRequired();
        }
    }

    public int CacheSize
    {
        get => _cacheSize;
        set
        {
            if (_cacheSize == value) return;
            _cacheSize = value;
            Handle.Set(DaliPropertyKey.ImageVisualProperty.CacheSize, _cacheSize);
            SendUpdateRequired();
        }
    }

    public int RepeatCount
    {
        get => _repeatCount;
        set
        {
            if (_repeatCount == value) return;
            _repeatCount = value;
            Handle.Set(DaliPropertyKey.ImageVisualProperty.LoopCount, _repeatCount);
            SendUpdateRequired();
        }
    }

    public AnimationRepeatMode RepeatMode
    {
        get => _repeatMode;
        set
        {
            if (_repeatMode == value) return;
            _repeatMode = value;
            // Enum-typed settings are stored in the property map as their integer values.
            Handle.Set(DaliPropertyKey.ImageVisualProperty.LoopingMode, (int)_repeatMode);
            SendUpdateRequired();
        }
    }

    public AnimationStopBehavior StopBehavior
    {
        get => _stopBehavior;
        set
        {
            if (_stopBehavior == value) return;
            _stopBehavior = value;
            Handle.Set(DaliPropertyKey.ImageVisualProperty.StopBehavior, (int)_stopBehavior);
            SendUpdateRequired();
        }
    }

    public float FrameSpeedFactor
    {
        get => _frameSpeedFactor;
        set
        {
            if (_frameSpeedFactor == value) return;
            _frameSpeedFactor = value;
            Handle.Set(DaliPropertyKey.ImageVisualProperty.FrameSpeedFactor, _frameSpeedFactor);
            SendUpdateRequired();
        }
    }

    /// <summary>
    /// Any() enumerates the sequence, so a lazily produced sequence is evaluated here and again
    /// when the URL array is built.
    /// </summary>
    public bool HasValidSequentialResourceUrls => _sequentialResourceUrls != null && _sequentialResourceUrls.Any();

    protected override int GetImageTypeIndex() => 10;

    /// <summary>
    /// With at least one sequential URL the sequence replaces the base URL; a null or empty
    /// sequence falls back to the base behavior.
    /// </summary>
    protected override void UpdateResourceUrl()
    {
        if (HasValidSequentialResourceUrls)
        {
            SetResourceUrlWithSequential();
            return;
        }

        base.UpdateResourceUrl();
    }

    private void SetResourceUrlWithSequential()
    {
        if (!HasValidSequentialResourceUrls)
        {
            Handle.Remove(DaliPropertyKey.ImageVisualProperty.URL);
        }
        else
        {
            // Each URL is resolved through ResourceManager.GetPath and wrapped as a property
            // value. The using declarations dispose each native handle at the end of its scope,
            // after it has been added to the array.
            using var propertyArrayHandle = Interop.Property.NewPropertyArray();
            foreach (var url in SequentialResourceUrls!)
            {
                using var valueHandle = ResourceManager.GetPath(url).ToValue();
                propertyArrayHandle.Add(valueHandle);
            }

            using var arrayValueHandle = Interop.PropertyValue.NewPropertyValueArray(propertyArrayHandle);
            Handle.Set(DaliPropertyKey.ImageVisualProperty.URL, arrayValueHandle);
        }
    }
}
