/*
 * A Lottie image that holds a selected state and the frame ranges for selection and deselection.
 * It refreshes when it becomes visible. After RefreshWhenThemeChanged, it also refreshes on theme
 * changes, waiting for the current animation to finish if one is playing.
 */
using System;

namespace Tizen.UI.Components.Material;

public partial class SelectableLottieImage : LottieImage
{
    private readonly ClosedRange<int> _selectionFrames;
    private readonly ClosedRange<int> _deselectionFrames;

    private bool _isSelected;
    private bool _refreshOnceOnFinished;

    public SelectableLottieImage(string resourceUrl, ClosedRange<int> selectionFrames, ClosedRange<int> deselectionFrames)
    {
        _selectionFrames = selectionFrames;
        _deselectionFrames = deselectionFrames;

        ResourceUrl = resourceUrl;
        VisibilityChanged += OnVisibilityChanged;
    }

    public void SetSelection(bool isSelected, bool animate)
    {
        _isSelected = isSelected;
        if (isSelected)
        {
            OnSelected(animate);
        }
        else
        {
            OnDeselected(animate);
        }
    }

    /// <summary>
    /// Each call adds one more ThemeChanged subscription.
    /// </summary>
    public void RefreshWhenThemeChanged()
    {
        UIThemeManager.ThemeChanged += OnThemeChanged;
    }

    /// <summary>
    /// The deferred refresh runs only once; the flag is cleared before Refresh is called.
    /// </summary>
    protected override void OnFinished(object? sender, EventArgs e)
    {
        base.OnFinished(sender, e);
        if (_refreshOnceOnFinished)
        {
            _refreshOnceOnFinished = false;
            Refresh();
        }
    }

    private void SetNeedRefreshWhenFinished()
    {
        _refreshOnceOnFinished = true;
    }

    private void OnThemeChanged(object? sender, EventArgs e)
    {
        // Refreshing in mid-play is postponed to OnFinished.
        if (PlayState == AnimationState.Playing)
        {
            SetNeedRefreshWhenFinished();
            return;
        }

        Refresh();
    }

    private void OnVisibilityChanged(object? sender, VisibilityChangedEventArgs e)
    {
        if (e.Visibility)
        {
            Refresh();
        }
    }
}
