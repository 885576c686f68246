/*
 * Shows a smart tip as an overlay on its own layer: a full-size scrim catches touches outside the
 * tip, and a pivot-positioned bag holds the content at an anchor point. Post measures the content
 * against the window and its layout limits, places the bag so the tip's arrow sits on the anchor,
 * and scales and fades it in. Dismiss reverses the animation and, when it ends, removes the layer
 * and content and raises Hidden. A posting state blocks repeated posts or dismisses, and one
 * reused Animation is stopped and cleared before each transition.
 */
using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Manage the posting of SmartTipBase.
/// </summary>
internal class SmartTipContainer : ViewGroup, INavigationAnimation, INavigateBackHandler
{
    /// <summary>
    /// The scale runs longer than the fade, so the tip is fully opaque well before it reaches full
    /// size.
    /// </summary>
    const int c_scaleDuration = 350;
    const int c_opacityDuration = 150;
    /// <summary>
    /// Used both as the starting scale when appearing and as the final scale when dismissing.
    /// </summary>
    const float c_targetScale = 0.4f;
    static readonly AlphaFunction s_scaleAlpha = new(BuiltinAlphaFunctions.EaseInOut);

    SmartTipBase _content;
    View _scrim;
    ViewGroup _modalContentBag;
    /// <summary>
    /// Post sets Appearing, Dismiss sets Disappearing, and OnDismissed returns it to None.
    /// </summary>
    PostingState _postingState;
    float _scrimBlur;
    /// <summary>
    /// Created lazily by the first ClearAnimation call, which Post and Dismiss both make before
    /// animating.
    /// </summary>
    Animation _animation;
    /// <summary>
    /// Holds this container; Post adds it to the window and OnDismissed removes it again.
    /// </summary>
    Layer _layer;

    /// <summary>
    /// Create a new instance of SmartTipContainer.
    /// </summary>
    public SmartTipContainer()
    {
        Construct();
        InterceptTouchEvent += OnInterceptTouch;

        AccessibilityRole = AccessibilityRole.Tooltip;
        AccessibilityHighlightable = false;
    }

    /// <summary>
    /// Occurred when the content is requested to be dismissed.
    /// </summary>
    public event EventHandler Dismissed;

    /// <summary>
    /// Occurred after the content is dismissed.
    /// </summary>
    public event EventHandler Hidden;

    /// <summary>
    /// The color of scrim.
    /// </summary>
    public Color ScrimColor
    {
        get => _scrim.BackgroundColor;
        set => _scrim.BackgroundColor = value;
    }

    /// <summary>
    /// The blur of scrim.
    /// </summary>
    public float ScrimBlur
    {
        get => _scrimBlur;
        set
        {
            // Skipping an equal value avoids building and applying a new backdrop blur effect.
            if (_scrimBlur == value)
            {
                return;
            }

            _scrimBlur = value;
            _scrim.SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(value));
        }
    }

    /// <summary>
    /// The padding of boundary.
    /// </summary>
    public Thickness BoundaryPadding { get; set; }

    /// <summary>
    /// Request the post of smart tip.
    /// </summary>
    public void Post(SmartTipBase content, Window window, Point anchorPoint, bool animated = true)
    {
        // Posting while Disappearing is allowed: ClearAnimation detaches the pending dismiss
        // handler, so the old cleanup never removes the new content.
        if (_postingState == PostingState.Appearing ||
            _postingState == PostingState.Appeared)
        {
            return;
        }

        ClearAnimation();
        _postingState = PostingState.Appearing;
        SetContent(content);

        window ??= Window.Default;
        window.Add(_layer);
        // Pausing the app dismisses without animation; Dismiss unsubscribes this handler.
        UIApplication.Current.Paused += OnApplicationPaused;

        Size windowSize = window.GetClientSize();
        LayoutParam lparam = content.LayoutParam();
        // Each axis is measured against the smaller of the window size and the content's maximum,
        // e.g. a 720-wide window and MaximumWidth 400 give a 400 limit.
        Size size = content.Measure(
            ComponentMathF.MinNumber(windowSize.Width, lparam.MaximumWidth),
            ComponentMathF.MinNumber(windowSize.Height, lparam.MaximumHeight));

        size.Width = ComponentMathF.MaxNumber(lparam.MinimumWidth, size.Width);
        size.Height = ComponentMathF.MaxNumber(lparam.MinimumHeight, size.Height);

        // A zero size collapses the bag, which also keeps the pivot calculation below from
        // dividing by zero.
        if (size.HasZero() || windowSize.HasZero())
        {
            _modalContentBag.PivotPoint = OriginPoint.TopLeft;
            _modalContentBag.X = 0;
            _modalContentBag.Y = 0;
            _modalContentBag.Width = 0;
            _modalContentBag.Height = 0;
        }
        else
        {
            Point arrow = _content.GetArrowPosition(size.Width, size.Height);
            // The pivot is the arrow's fraction of the size, e.g. an arrow at (100, 60) in 200x60
            // gives (0.5, 1); since the bag positions by its pivot, the arrow lands on anchorPoint
            // and scaling grows from it.
            _modalContentBag.PivotPoint = new Point(arrow.X / size.Width, arrow.Y / size.Height);
            _modalContentBag.X = anchorPoint.X;
            _modalContentBag.Y = anchorPoint.Y;
            _modalContentBag.Width = size.Width;
            _modalContentBag.Height = size.Height;
        }

        PostInternal(animated);

        // The spoken name comes from the content's own name first, then from the text of a
        // SmartTip, a SmartTipView label, or a SmartTipMenu title label.
        if (!string.IsNullOrWhiteSpace(content.AccessibilityName))
        {
            AccessibilityName = content.AccessibilityName;
        }
        else if (content is SmartTip smartTip && smartTip.Text?.Length > 0)
        {
            AccessibilityName = smartTip.Text;
        }
        else if (content is SmartTipView tipView && tipView.Content is Label viewLabel && viewLabel.Text?.Length > 0)
        {
            AccessibilityName = viewLabel.Text;
        }
        else if (content is SmartTipMenu smartTipMenu && smartTipMenu.TitleContent is Label titleLabel && titleLabel.Text?.Length > 0)
        {
            AccessibilityName = titleLabel.Text;
        }

        AccessibilityManager.SetReadingInfo(this, AccessibilityReadingInfo.Name);
    }

    /// <summary>
    /// Request the dismiss of smart tip.
    /// </summary>
    public void Dismiss(bool animated = true)
    {
        // Dismissing during Appearing stops the appear animation and animates back from wherever
        // it had reached.
        if (_postingState == PostingState.None ||
            _postingState == PostingState.Disappearing)
        {
            return;
        }

        ClearAnimation();
        _postingState = PostingState.Disappearing;
        UIApplication.Current.Paused -= OnApplicationPaused;

        // Dismissed fires at the start of the transition; Hidden fires only after cleanup in
        // OnDismissed.
        Dismissed?.Invoke(this, EventArgs.Empty);
        DismissInternal(animated);

        AccessibilityManager.CancelAnnouncement();
    }

    /// <summary>
    /// Each of the four navigation animations returns null through EmptyAnimation.
    /// </summary>
    Func<View, View, INavigationAnimationController> INavigationAnimation.PushAnimation => EmptyAnimation;

    Func<View, View, INavigationAnimationController> INavigationAnimation.PopAnimation => EmptyAnimation;

    Func<View, View, INavigationAnimationController> INavigationAnimation.PushModalAnimation => EmptyAnimation;

    Func<View, View, INavigationAnimationController> INavigationAnimation.PopModalAnimation => EmptyAnimation;

    /// <summary>
    /// The old content leaves the bag before the new one is added; passing null only clears it.
    /// </summary>
    void SetContent(SmartTipBase content)
    {
        if (_content == content)
        {
            return;
        }

        if (_content != null)
        {
            _modalContentBag.Remove(_content);
        }

        _content = content;

        if (_content == null)
        {
            return;
        }

        _modalContentBag.Add(_content);
    }

    static INavigationAnimationController EmptyAnimation(View current, View previous)
    {
        return null;
    }

    void Construct()
    {
        WidthResizePolicy = ResizePolicy.SizeRelativeToParent;
        HeightResizePolicy = ResizePolicy.SizeRelativeToParent;

        // The scrim is added before the bag, so it sits behind the tip and receives touches
        // outside it.
        Add(new View()
        {
            WidthResizePolicy = ResizePolicy.SizeRelativeToParent,
            HeightResizePolicy = ResizePolicy.SizeRelativeToParent,
        }.Self(out _scrim));

        _scrim.InterceptTouchEvent += OnInterceptTouch;
        _scrim.TouchEvent += OnScrimTouched;

        Add(new ViewGroup()
        {
            PositionUsesPivotPoint = true,
        }.Self(out _modalContentBag));

        _layer = new Layer();
        _layer.Add(this);

        // Touches on the tip are marked handled so they are not treated as scrim taps.
        _modalContentBag.TouchEvent += OnModalContentAreaTouched;
    }

    void PostInternal(bool animated)
    {
        if (animated)
        {
            // The appear animation starts from the shrunk, transparent state that a dismiss ends
            // in.
            _modalContentBag.ScaleX = c_targetScale;
            _modalContentBag.ScaleY = c_targetScale;
            _modalContentBag.Opacity = 0;

            _ = _animation.Animate(_modalContentBag).ScaleTo(new Size(1, 1), c_scaleDuration, s_scaleAlpha, 0);
            _ = _animation.Animate(_modalContentBag).OpacityTo(1, c_opacityDuration, null, 0);
            _animation.Play();
        }
        else
        {
            _modalContentBag.ScaleX = 1;
            _modalContentBag.ScaleY = 1;
            _modalContentBag.Opacity = 1;
        }
    }

    void DismissInternal(bool animated)
    {
        if (animated)
        {
            // Detached either when the animation finishes or by ClearAnimation if another
            // transition interrupts it.
            _animation.Finished += OnDismissAnimationFinished;

            _ = _animation.Animate(_modalContentBag).ScaleTo(new Size(c_targetScale, c_targetScale), c_scaleDuration, s_scaleAlpha, 0);
            _ = _animation.Animate(_modalContentBag).OpacityTo(0, c_opacityDuration, null, 0);
            _animation.Play();
        }
        else
        {
            // Without animation only the opacity is reset; Post resets the scale on the next
            // appearance.
            _modalContentBag.Opacity = 0;
            OnDismissed();
        }
    }

    void OnDismissAnimationFinished(object sender, EventArgs e)
    {
        _animation.Finished -= OnDismissAnimationFinished;
        OnDismissed();
    }

    void OnDismissed()
    {
        _postingState = PostingState.None;
        // The container may already be detached from any window, in which case removal is skipped.
        Window.GetWindow(this)?.Remove(_layer);
        SetContent(null);
        Hidden?.Invoke(this, EventArgs.Empty);
    }

    void ClearAnimation()
    {
        if (_animation == null)
        {
            _animation = new();
            return;
        }

        // Unsubscribing first keeps a stopped dismiss animation from running OnDismissed
        // afterwards.
        _animation.Finished -= OnDismissAnimationFinished;
        _animation.Stop();
        _animation.Clear();
    }

    void OnApplicationPaused(object sender, EventArgs e)
    {
        Dismiss(false);
    }

    void OnScrimTouched(object sender, TouchEventArgs args)
    {
        // Only the first touch point's Down state dismisses, yet every scrim touch is consumed.
        if (args.Touch[0].State == TouchState.Down)
        {
            Dismiss();
        }

        args.Handled = true;
    }

    void OnModalContentAreaTouched(object sender, TouchEventArgs args)
    {
        args.Handled = true;
    }

    void OnInterceptTouch(object sender, TouchEventArgs e)
    {
        // Touches are swallowed while nothing is shown or the tip is going away, so they never
        // reach the scrim or content.
        e.Handled = _postingState == PostingState.Disappearing ||
                    _postingState == PostingState.None;
    }

    bool INavigateBackHandler.HandleNavigateBack()
    {
        // Back navigation always dismisses and reports true, even when no tip is shown.
        Dismiss();
        return true;
    }
}
