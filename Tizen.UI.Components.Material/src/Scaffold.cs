/*
 * Lays out a page as a three-row grid: an auto-height app bar in row 0, content filling row 1, and
 * an auto-height bottom bar in row 2. Each setter removes the old view from the grid before adding
 * the new one. App bar and content changes decide which view supplies the indicator-area color.
 * The bottom bar's height is added to the floating offset, which is recomputed each time the bar
 * is laid out.
 */
using System;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

public class Scaffold : ScaffoldBase
{
    private AppBar? _appBar;
    private View? _content;
    private View? _bottomBar;

    public Scaffold()
    {
        BackgroundColor = MaterialColor.Background;
        base.Body = new Grid()
        {
            RowDefinitions =
            {
                GridLength.Auto,
                GridLength.Star,
                GridLength.Auto,
            },
        };
    }

    public AppBar? AppBar
    {
        get => _appBar;
        set
        {
            if (_appBar == value)
            {
                return;
            }

            if (_appBar != null)
            {
                Body!.Remove(_appBar);
            }

            _appBar = value;

            if (_appBar != null)
            {
                // The app bar goes to the bottom of the sibling order and, if content exists, is
                // raised just above it.
                Body!.Add(_appBar.FillHorizontal().Row(0));
                _appBar.LowerToBottom();
                if (_content != null)
                {
                    _appBar.RaiseAbove(_content);
                }
            }

            UpdateDominantColorProvider();
        }
    }

    public View? Content
    {
        get => _content;
        set
        {
            if (_content == value)
            {
                return;
            }

            if (_content != null)
            {
                Body!.Remove(_content);
            }

            _content = value;

            if (_content != null)
            {
                Body!.Add(_content.FillHorizontal().Row(1));
            }

            UpdateDominantColorProvider();
        }
    }

    public View? BottomBar
    {
        get => _bottomBar;
        set
        {
            if (_bottomBar == value)
            {
                return;
            }

            if (_bottomBar != null)
            {
                // Unsubscribing stops a removed bar from still changing the floating offset.
                _bottomBar.Relayout -= OnBottomBarRelayout;
                Body!.Remove(_bottomBar);
            }

            _bottomBar = value;

            if (_bottomBar != null)
            {
                Body!.Add(_bottomBar.FillHorizontal().Row(2));
                _bottomBar.Relayout += OnBottomBarRelayout;
            }

            // Runs on removal too, so the offset drops back to the base value.
            SetFloatingOffset();
        }
    }

    Grid? Body => base.Body as Grid;

    protected override float GetFloatingOffsetY()
    {
        // Example: a base offset of 16 and a bar 56 high give 72; with no bar the result is just
        // 16.
        return base.GetFloatingOffsetY() + (_bottomBar == null ? 0f : _bottomBar.Height);
    }

    void OnBottomBarRelayout(object? sender, EventArgs e)
    {
        SetFloatingOffset();
    }

    /// <summary>
    /// The app bar takes priority, then content if it is an IColorProvider. With neither set, the
    /// provider is cleared; with only content that is not an IColorProvider, the current provider
    /// is left as it was.
    /// </summary>
    void UpdateDominantColorProvider()
    {
        if (_appBar == null && _content == null)
        {
            IndicatorAreaColorProvider = null;
            return;
        }

        if (_appBar != null)
        {
            IndicatorAreaColorProvider = _appBar;
            return;
        }

        if (_content is IColorProvider colorProvider)
        {
            IndicatorAreaColorProvider = colorProvider;
        }
    }
}
