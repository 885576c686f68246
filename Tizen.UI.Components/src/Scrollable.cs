using Tizen.UI.Layouts;

namespace Tizen.UI.Components;

/// <summary>
/// The scroll container of the components: a <see cref="ScrollLayout"/> laid out by
/// <see cref="ScrollableLayoutManager"/>, with the components' scroll bar and edge effects. An
/// edge effect is pulled when the content, resting at an edge, is dragged further past it, and
/// released when the drag ends.
/// </summary>
public class Scrollable : ScrollLayout
{
    private ScrollableLayoutManager _layoutManager;
    private PanGestureDetector _edgePanDetector;
    private IEdgeEffect _verticalEdgeEffect;
    private IEdgeEffect _horizontalEdgeEffect;

    public Scrollable()
    {
        // Made after the base's pan detector, so a pull moves the content after the drag has held
        // it at its edge.
        _edgePanDetector = new PanGestureDetector();
        _edgePanDetector.Attach(this);
        _edgePanDetector.Detected += OnEdgePan;
    }

    /// <summary>
    /// Gets or sets the scrolled view. The edge effects move it.
    /// </summary>
    public new View Content
    {
        get => base.Content;
        set
        {
            base.Content = value;
            UpdateEdgeEffectSources();
        }
    }

    public IEdgeEffect VerticalEdgeEffect
    {
        get => _verticalEdgeEffect;
        set
        {
            _verticalEdgeEffect = value;
            UpdateEdgeEffectSources();
        }
    }

    public IEdgeEffect HorizontalEdgeEffect
    {
        get => _horizontalEdgeEffect;
        set
        {
            _horizontalEdgeEffect = value;
            UpdateEdgeEffectSources();
        }
    }

    protected override ILayoutManager LayoutManager => _layoutManager ??= new ScrollableLayoutManager(this);

    protected override IScrollBar CreateScrollBar()
    {
        return new ScrollBarBase();
    }

    /// <summary>
    /// The scroll bar keeps a fixed size of its own (<see cref="ScrollBarBase"/>): it is given the
    /// size of the scrollable it covers. The edge effects reach as far as the scrollable is long.
    /// </summary>
    public override Size UpdateLayout(Rect bounds)
    {
        var size = base.UpdateLayout(bounds);
        if (ScrollBar?.Target is View bar)
        {
            bar.Width = bounds.Width;
            bar.Height = bounds.Height;
        }
        if (_verticalEdgeEffect != null)
        {
            _verticalEdgeEffect.MaxDistance = bounds.Height;
        }
        if (_horizontalEdgeEffect != null)
        {
            _horizontalEdgeEffect.MaxDistance = bounds.Width;
        }
        return size;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && _edgePanDetector != null)
        {
            _edgePanDetector.Dispose();
            _edgePanDetector = null;
        }
        base.Dispose(disposing);
    }

    private void UpdateEdgeEffectSources()
    {
        if (_verticalEdgeEffect != null)
        {
            _verticalEdgeEffect.SourceView = Content;
        }
        if (_horizontalEdgeEffect != null)
        {
            _horizontalEdgeEffect.SourceView = Content;
        }
    }

    private void OnEdgePan(object sender, PanGestureDetectedEventArgs e)
    {
        e.Handled = false;
        if (Content == null)
        {
            return;
        }

        var state = e.Gesture.State;
        if (state == GestureState.Started || state == GestureState.Continuing)
        {
            var displacement = e.Gesture.ScreenDisplacement;
            var scrollable = (IScrollable)this;
            if (scrollable.CanScrollVertically)
            {
                Pull(_verticalEdgeEffect, displacement.Y, ScrollPosition.Y, MaximumScroll(ScrollSize.Height, Height), EdgeDirection.Top, EdgeDirection.Bottom);
            }
            if (scrollable.CanScrollHorizontally)
            {
                Pull(_horizontalEdgeEffect, displacement.X, ScrollPosition.X, MaximumScroll(ScrollSize.Width, Width), EdgeDirection.Start, EdgeDirection.End);
            }
        }
        else
        {
            Release(_verticalEdgeEffect);
            Release(_horizontalEdgeEffect);
        }
    }

    /// <summary>
    /// Starts a pull when the drag goes past the edge the content rests at, then feeds every move
    /// to it as a fraction of the effect's maximum distance, growing when moving away from the
    /// edge.
    /// </summary>
    private static void Pull(IEdgeEffect effect, float delta, float position, float maximum, EdgeDirection start, EdgeDirection end)
    {
        if (effect == null || delta == 0)
        {
            return;
        }

        if (effect.State != EdgeState.Pull)
        {
            if (delta > 0 && position <= 0)
            {
                effect.EdgeDirection = start;
            }
            else if (delta < 0 && position >= maximum)
            {
                effect.EdgeDirection = end;
            }
            else
            {
                return;
            }
        }

        float distance = effect.MaxDistance == 0 ? 0 : delta / effect.MaxDistance;
        effect.OnPull(effect.EdgeDirection == end ? -distance : distance, 0.5f);
    }

    private static void Release(IEdgeEffect effect)
    {
        if (effect != null && (effect.State == EdgeState.Pull || effect.State == EdgeState.PullDecay))
        {
            effect.OnRelease();
        }
    }

    private static float MaximumScroll(float scrollLength, float viewLength)
    {
        return MathF.Max(0, scrollLength - viewLength);
    }
}
