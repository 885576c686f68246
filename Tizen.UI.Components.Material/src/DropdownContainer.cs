/*
 * Shows a piece of content as a dropdown in its own layer above a window, with a full-size scrim
 * behind it, and later removes it. Post measures the content, places it in an inner group next to
 * an anchor rectangle, adds the layer to the window and either animates the content in or shows it
 * at once. Dismiss, which can be triggered by a scrim touch, an accessibility clear action, back
 * navigation or the application pausing, raises Dismissed, animates out and then detaches the
 * layer and raises Hidden. A posting state field guards the order of these calls.
 */
namespace Tizen.UI.Components.Material;

internal class DropdownContainer : ViewGroup, INavigationAnimation, INavigateBackHandler
{
    /// <summary>
    /// Durations for the show and hide animations; scaling up runs longer than scaling down, and
    /// both directions share one opacity duration.
    /// </summary>
    private const int c_scaleUpDuration = 350;
    private const int c_scaleDownDuration = 250;
    private const int c_opacityDuration = 200;

    /// <summary>
    /// Scale the content starts from when it appears and shrinks back to when it is dismissed with
    /// animation.
    /// </summary>
    private const float c_targetScale = 0.8f;

    // https://developer.android.com/develop/ui/views/animations/overview#:~:text=Easing,in the same direction.
    private static readonly AlphaFunction s_scaleAlpha = new AlphaFunction(BuiltinAlphaFunctions.EaseInOut);

    private View? _content;
    private View? _scrim;

    private ViewGroup? _modalContentBag;
    /// <summary>
    /// Moves None → Appearing in Post, Appearing → Disappearing in Dismiss, and back to None in
    /// OnDismissed.
    /// </summary>
    private PostingState _postingState;
    private float _scrimBlur;
    /// <summary>
    /// Created lazily by the first ClearAnimation call and reused for every later show and hide.
    /// </summary>
    private Animation? _animation;
    /// <summary>
    /// The layer holds this container for its whole life; Post adds it to a window and OnDismissed
    /// removes it.
    /// </summary>
    private Layer? _layer;

    public DropdownContainer()
    {
        Construct();
    }

    public event EventHandler? Dismissed;

    public event EventHandler? Hidden;

    public Color ScrimColor
    {
        get => _scrim!.BackgroundColor;
        set => _scrim!.BackgroundColor = value;
    }

    public float ScrimBlur
    {
        get => _scrimBlur;
        set
        {
            if (_scrimBlur == value)
            {
                return;
            }

            _scrimBlur = value;
            // The equality check above keeps the backdrop blur effect from being rebuilt for an
            // unchanged value.
            _scrim!.SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(value));
        }
    }

    /// <summary>
    /// Read only by SetContentBounds, which keeps the content this far inside the window edges.
    /// </summary>
    public Thickness BoundaryPadding { get; set; }

    /// <summary>
    /// All four navigation transitions supply a null controller.
    /// </summary>
    Func<View?, View?, INavigationAnimationController?> INavigationAnimation.PushAnimation => EmptyAnimation;

    Func<View?, View?, INavigationAnimationController?> INavigationAnimation.PopAnimation => EmptyAnimation;

    Func<View?, View?, INavigationAnimationController?> INavigationAnimation.PushModalAnimation => EmptyAnimation;

    Func<View?, View?, INavigationAnimationController?> INavigationAnimation.PopModalAnimation => EmptyAnimation;

    /// <summary>
    /// Swaps the single child of the inner content group; setting the same view again does nothing,
    /// and null only removes the old one.
    /// </summary>
    private void SetContent(View? content)
    {
        if (_content == content)
        {
            return;
        }

        if (_content != null)
        {
            _modalContentBag!.Remove(_content);
        }

        _content = content;

        if (_content == null)
        {
            return;
        }

        _modalContentBag!.Add(_content);
    }

    private static INavigationAnimationController? EmptyAnimation(View? current, View? previous)
    {
        return null;
    }

    private void Construct()
    {
        _layer = new Layer();

        WidthResizePolicy = ResizePolicy.Fill;
        HeightResizePolicy = ResizePolicy.Fill;

        AccessibilityRole = AccessibilityRole.Dialog;

        // The scrim fills the whole container, sits below the content group because it is added
        // first, and is what outside touches land on.
        Add(new View
        {
            WidthResizePolicy = ResizePolicy.Fill,
            HeightResizePolicy = ResizePolicy.Fill,
            AccessibilityName = "Background",
            AccessibilityDescription = "Double Tap to close",
        }.Self(out _scrim));

        _scrim!.InterceptTouchEvent += OnInterceptTouch;
        _scrim!.TouchEvent += OnScrimTouched;

        _scrim!.AccessibilityActionReceived += OnAccessibilityActionReceived;

        // With PositionUsesPivotPoint, the X and Y written later locate the pivot corner rather
        // than the top-left corner.
        Add(new ViewGroup()
        {
            PositionUsesPivotPoint = true
        }.Self(out _modalContentBag));

        // Adding this container to the layer here means Post only has to attach the layer to a
        // window.
        _layer.Add(this);
    }

    private void OnAccessibilityActionReceived(object? sender, AccessibilityActionReceivedEventArgs args)
    {
        if (args.ActionType == AccessibilityAction.Clear)
        {
            Dismiss();
            args.Handled = true;
        }
    }

    public void Post(View content, Window? window, Rect anchorBounds, Rect restrictBounds, ModalPivot modalPivot, bool animated = true)
    {
        // A repeated Post while content is showing is ignored; a Post during Disappearing goes
        // ahead.
        if (_postingState == PostingState.Appearing || _postingState == PostingState.Appeared)
        {
            return;
        }

        // Stops any running hide animation and removes its handler, so a dismissal interrupted by
        // a new Post never reaches OnDismissed or raises Hidden.
        ClearAnimation();

        _postingState = PostingState.Appearing;

        SetContent(content);

        var win = window ?? Window.Default;
        win.Add(_layer!);

        // Subscribed per post and removed again in Dismiss, so pausing the application dismisses
        // the content without animation.
        MaterialApplication.Current.Paused += OnApplicationPaused;

        var windowSize = win.GetClientSize();
        var windowRect = new Rect(0, 0, windowSize.Width, windowSize.Height);

        var layoutParam = content.LayoutParam();
        // 1. Natural Dimensions
        var measuredSize = content.Measure(
            ComponentMathF.MinNumber(windowRect.Width, layoutParam.MaximumWidth),
            ComponentMathF.MinNumber(windowRect.Height, layoutParam.MaximumHeight));

        measuredSize.Width = ComponentMathF.MaxNumber(layoutParam.MinimumWidth, measuredSize.Width);
        measuredSize.Height = ComponentMathF.MaxNumber(layoutParam.MinimumHeight, measuredSize.Height);

        // A zero-sized measure or window collapses the group to nothing at the top-left instead of
        // computing a placement.
        if (measuredSize.HasZero() || windowRect.HasZeroSize())
        {
            _modalContentBag!.X = 0;
            _modalContentBag.Y = 0;
            _modalContentBag.Width = 0;
            _modalContentBag.Height = 0;
            _modalContentBag.PivotPoint = OriginPoint.TopLeft;
        }
        else
        {
            SetContentBounds(measuredSize, windowRect, anchorBounds, modalPivot);
        }
        PostInternal(animated);
    }

    public void Dismiss(bool animated = true)
    {
        // Dismissing while nothing is shown, or while already leaving, does nothing.
        if (_postingState == PostingState.None || _postingState == PostingState.Disappearing)
        {
            return;
        }

        ClearAnimation();

        _postingState = PostingState.Disappearing;

        MaterialApplication.Current.Paused -= OnApplicationPaused;

        // Dismissed fires at the start of dismissal, before any animation; Hidden fires only when
        // it is complete.
        Dismissed?.Invoke(this, EventArgs.Empty);
        DismissInternal(animated);
    }

    private void PostInternal(bool animated)
    {
        if (animated)
        {
            // Content starts small and transparent so that the scale and fade animations both run
            // from there to full size.
            _modalContentBag!.ScaleX = c_targetScale;
            _modalContentBag.ScaleY = c_targetScale;
            _modalContentBag.Opacity = 0;

            // The handler removes itself when it runs; ClearAnimation removes it too if the show
            // is interrupted.
            _animation!.Finished += OnPostAnimationFinished;

            _animation.Animate(_modalContentBag)
                .ScaleTo(new Size(1.0f, 1.0f), c_scaleUpDuration, s_scaleAlpha);
            _animation.Animate(_modalContentBag)
                .OpacityTo(1.0f, c_opacityDuration);

            _animation.Play();
        }
        else
        {
            // Without animation the values are set at the end state at once, overriding any state
            // left by an interrupted animation.
            _modalContentBag!.ScaleX = 1.0f;
            _modalContentBag.ScaleY = 1.0f;
            _modalContentBag.Opacity = 1.0f;

            OnPosted();
        }
    }

    private void OnPostAnimationFinished(object? sender, EventArgs e)
    {
        _animation!.Finished -= OnPostAnimationFinished;

        OnPosted();
    }

    private void OnPosted()
    {
        AccessibilityManager.SendShowingEvent(this, true);
    }

    private void DismissInternal(bool animated)
    {
        if (animated)
        {
            _animation!.Finished += OnDismissAnimationFinished;

            // The shrink starts from whatever scale the content currently has, so a hide that
            // interrupts a show continues smoothly.
            _animation!.Animate(_modalContentBag!)
                .ScaleTo(new Size(c_targetScale, c_targetScale), c_scaleDownDuration, s_scaleAlpha);
            _animation!.Animate(_modalContentBag!)
                .OpacityTo(0.0f, c_opacityDuration);

            _animation.Play();
        }
        else
        {
            // Without animation only opacity is reset; the next Post sets scale again anyway.
            _modalContentBag!.Opacity = 0.0f;
            OnDismissed();
        }
    }

    private void OnDismissAnimationFinished(object? sender, EventArgs e)
    {
        _animation!.Finished -= OnDismissAnimationFinished;

        OnDismissed();
    }

    private void OnDismissed()
    {
        AccessibilityManager.SendShowingEvent(this, false);

        // Resetting to None before detaching lets a Post made from the Hidden handler proceed.
        _postingState = PostingState.None;

        // The layer is removed from whichever window currently holds this container, which is the
        // one Post attached it to.
        Window.GetWindow(this)?.Remove(_layer!);

        SetContent(null);

        Hidden?.Invoke(this, EventArgs.Empty);
    }

    private void ClearAnimation()
    {
        // On the first call there is nothing to stop, so the animation object is only created.
        if (_animation == null)
        {
            _animation = new();
            return;
        }

        // Both finish handlers are removed because either a show or a hide may be running.
        _animation!.Finished -= OnPostAnimationFinished;
        _animation!.Finished -= OnDismissAnimationFinished;
        _animation!.Stop();
        _animation!.Clear();
    }

    private void OnApplicationPaused(object? sender, EventArgs e)
    {
        Dismiss(false);
    }

    private void OnScrimTouched(object? sender, TouchEventArgs args)
    {
        // Only the initial press of the first touch point starts dismissal; every scrim touch
        // event is still marked handled.
        if (args.Touch[0].State == TouchState.Down)
        {
            Dismiss();
        }

        args.Handled = true;
    }

    /// <summary>
    /// Example: window 400×800, padding 16 on every side, content 200×300, anchor (300,100,80,40),
    /// pivot End. The natural left is 380−200=180, top 100; the clamps keep 180 and 100. The pivot
    /// becomes (1,0) and X becomes 180+200=380, the right edge.
    /// </summary>
    private void SetContentBounds(Size measuredSize, Rect parentBounds, Rect anchorBounds, ModalPivot modalPivot)
    {
        var naturalBounds = GetNaturalContentBounds(measuredSize, anchorBounds, modalPivot);

        var (left, top, width, height) = naturalBounds;

        // Only height is shrunk to fit; width is kept as measured and only the position moves.
        height = Math.Min(height, parentBounds.Height - BoundaryPadding.VerticalThickness);

        // Pushes the box left or up so that its right or bottom edge stays inside the padded
        // window; an anchor at left 350 would give min(350,184)=184.
        left = Math.Min(left, parentBounds.Right - BoundaryPadding.Right - width);
        top = Math.Min(top, parentBounds.Bottom - BoundaryPadding.Bottom - height);

        var offsetX = parentBounds.X + BoundaryPadding.Left;
        var offsetY = parentBounds.Y + BoundaryPadding.Top;

        if (left < offsetX)
        {
            // If the content is wider than the padded space, the right-edge position wins and left
            // may stay below the left padding.
            left = Math.Min(offsetX, parentBounds.Right - width - BoundaryPadding.Right);
        }

        if (top < offsetY)
        {
            top = offsetY;
        }

        var pivotX = 0.0f;
        var pivotY = 0.0f;
        var relativeX = left - parentBounds.X;
        var relativeY = top - parentBounds.Y;

        // Since the pivot moves to the right or bottom edge, the written position moves by the
        // width or height to keep the same rectangle.
        if (modalPivot.HasFlag(ModalPivot.End))
        {
            pivotX = 1.0f;
            relativeX += width;
        }

        if (modalPivot.HasFlag(ModalPivot.Bottom))
        {
            pivotY = 1.0f;
            relativeY += height;
        }

        _modalContentBag!.PivotPoint = new(pivotX, pivotY);
        _modalContentBag.X = relativeX;
        _modalContentBag.Y = relativeY;
        _modalContentBag.Width = width;
        _modalContentBag.Height = height;
    }

    /// <summary>
    /// Aligns the content's start or end edge with the anchor's matching edge, and its top or
    /// bottom edge the same way, without any clamping.
    /// </summary>
    private static Rect GetNaturalContentBounds(Size measuredSize, Rect anchorBounds, ModalPivot modalPivot)
    {
        // Default is Left-Top
        var left = anchorBounds.Left;
        var top = anchorBounds.Top;

        if (modalPivot.HasFlag(ModalPivot.End))
        {
            left = anchorBounds.Right - measuredSize.Width;
        }

        if (modalPivot.HasFlag(ModalPivot.Bottom))
        {
            top = anchorBounds.Bottom - measuredSize.Height;
        }

        return new(left, top, measuredSize.Width, measuredSize.Height);
    }

    private void OnInterceptTouch(object? sender, TouchEventArgs e)
    {
        // Intercepted touches are marked handled only while nothing is shown or the content is
        // leaving.
        e.Handled = _postingState == PostingState.Disappearing || _postingState == PostingState.None;
    }

    bool INavigateBackHandler.HandleNavigateBack()
    {
        // Back navigation is always reported as handled, even when Dismiss does nothing because
        // the content is already gone.
        Dismiss();
        return true;
    }
}
