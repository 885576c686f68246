namespace Tizen.UI.Components.Recycler;

/// <summary>
/// The moving content of a <see cref="RecyclerView"/>. Its children are the realized item views
/// in position order; group bodies are attached beside them, under the items, and are not
/// children. Scrolling moves the scroller the other way, so the view port is the rectangle at
/// minus its position with the size of the recycler view.
/// </summary>
public class RecycleScroller : ViewGroup
{
    private const uint FrameInterval = 16;

    private readonly RecyclerView _recyclerView;
    private readonly List<View> _bodies = new();
    private readonly ScrollEventArgs _scrollEvent = new ScrollEventArgs();
    private Animation _animation;
    private Timer _frameTimer;
    private TaskCompletionSource<bool> _scrollTask;
    private Point _target;
    private Point _lastPosition;

    public RecycleScroller(RecyclerView recyclerView)
    {
        _recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
        WidthResizePolicy = ResizePolicy.Fixed;
        HeightResizePolicy = ResizePolicy.Fixed;
        _recyclerView.Add(this);
    }

    /// <summary>
    /// Raised on every move, and on every frame of a scroll animation.
    /// </summary>
    public event EventHandler<ScrollEventArgs> Scrolling;

    public event EventHandler ScrollAnimationStarted;

    public event EventHandler ScrollAnimationFinished;

    /// <summary>
    /// Raised when a scroll animation is stopped before its end.
    /// </summary>
    public event EventHandler ScrollAnimationCanceled;

    public bool IsScrollAnimationStarted { get; private set; }

    /// <summary>
    /// The visible rectangle in content coordinates, at the position set last.
    /// </summary>
    public Rect ViewPort => new Rect(-X, -Y, _recyclerView.Width, _recyclerView.Height);

    /// <summary>
    /// The visible rectangle at the position on screen now, which differs from ViewPort while a
    /// scroll animation runs.
    /// </summary>
    public Rect CurrentViewPort
    {
        get
        {
            if (!IsScrollAnimationStarted)
            {
                return ViewPort;
            }
            var position = CurrentPosition;
            return new Rect(-position.X, -position.Y, _recyclerView.Width, _recyclerView.Height);
        }
    }

    public IEnumerable<View> RecycleBody => _bodies;

    public void AddBody(View body)
    {
        _bodies.Add(body);
        this.AttachChild(body);
        body.LowerToBottom();
    }

    public void RemoveBody(View body)
    {
        if (_bodies.Remove(body))
        {
            this.DetachChild(body);
        }
    }

    /// <summary>
    /// Moves the children that pass the filter, keeping their holder frames in step.
    /// </summary>
    public void AdjustChildPosition(float dx, float dy, Func<View, bool> filter)
    {
        foreach (var child in Children)
        {
            if (filter == null || filter(child))
            {
                Shift(child, dx, dy);
            }
        }
    }

    /// <summary>
    /// Moves the content origin by (x, y) without moving anything on screen: children and bodies
    /// shift by (-x, -y) and the scroller by (x, y).
    /// </summary>
    public void AdjustScrollPosition(float x, float y)
    {
        foreach (var child in Children)
        {
            Shift(child, -x, -y);
        }
        foreach (var body in _bodies)
        {
            body.X -= x;
            body.Y -= y;
        }
        X += x;
        Y += y;
    }

    /// <summary>
    /// Stops scrolling and puts the scroller back at the origin with no size.
    /// </summary>
    public void Initialize()
    {
        ScrollStop();
        X = 0;
        Y = 0;
        Width = 0;
        Height = 0;
    }

    /// <summary>
    /// Scrolls the content by (dx, dy) at once; a positive value moves toward the end.
    /// </summary>
    public void MoveBy(float dx, float dy)
    {
        if (dx == 0 && dy == 0)
        {
            return;
        }
        X -= dx;
        Y -= dy;
        SendScrolling(new Point(X, Y));
    }

    /// <summary>
    /// Scrolls the content by (dx, dy) over the duration. The task completes when the scroll ends
    /// or is stopped.
    /// </summary>
    public Task ScrollBy(float dx, float dy, int durationMs, AlphaFunction alpha)
    {
        ScrollStop();

        _target = new Point(X - dx, Y - dy);
        _lastPosition = new Point(X, Y);
        // Awaiters resume later, not inside the stop or the frame that ends the scroll.
        _scrollTask = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        var task = _scrollTask.Task;

        _animation = new Animation();
        _animation.EndAction = AnimationEndAction.Stop;
        _animation.AnimateTo(this, AnimatablePropertyValue.CreatePositionValue(_target.X, _target.Y), 0, Math.Max(durationMs, 1), alpha);
        _animation.Finished += OnAnimationFinished;

        IsScrollAnimationStarted = true;
        ScrollAnimationStarted?.Invoke(this, EventArgs.Empty);
        // A handler of the started event may have stopped the scroll already.
        if (_animation is null)
        {
            return task;
        }

        _frameTimer = new Timer(FrameInterval);
        _frameTimer.TickHandler = OnFrame;
        _frameTimer.Start();
        _animation.Play();
        return task;
    }

    /// <summary>
    /// Stops a running scroll animation where it is now.
    /// </summary>
    public void ScrollStop()
    {
        if (!IsScrollAnimationStarted)
        {
            return;
        }

        var position = CurrentPosition;
        EndAnimation();
        X = position.X;
        Y = position.Y;
        ScrollAnimationCanceled?.Invoke(this, EventArgs.Empty);
        CompleteScrollTask();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            EndAnimation();
            CompleteScrollTask();
            foreach (var body in _bodies.ToList())
            {
                RemoveBody(body);
                body.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private bool OnFrame()
    {
        if (!IsScrollAnimationStarted || IsDisposed)
        {
            return false;
        }
        SendScrolling(CurrentPosition);
        return IsScrollAnimationStarted;
    }

    private void OnAnimationFinished(object sender, EventArgs e)
    {
        if (!IsScrollAnimationStarted || sender != _animation || IsDisposed)
        {
            return;
        }

        X = _target.X;
        Y = _target.Y;
        // The last frame is reported while the animation still counts as started, so listeners
        // lay out the final area. A listener may stop the scroll there, which ends it already.
        SendScrolling(_target);
        if (!IsScrollAnimationStarted)
        {
            return;
        }
        EndAnimation();
        ScrollAnimationFinished?.Invoke(this, EventArgs.Empty);
        CompleteScrollTask();
    }

    private void EndAnimation()
    {
        IsScrollAnimationStarted = false;
        if (_frameTimer != null)
        {
            _frameTimer.TickHandler = null;
            _frameTimer.Stop();
            _frameTimer = null;
        }
        if (_animation != null)
        {
            var animation = _animation;
            _animation = null;
            animation.Finished -= OnAnimationFinished;
            animation.Stop();
        }
    }

    private void CompleteScrollTask()
    {
        var task = _scrollTask;
        _scrollTask = null;
        task?.TrySetResult(true);
    }

    private void SendScrolling(Point position)
    {
        _scrollEvent.ScrollPosition = new Point(-position.X, -position.Y);
        _scrollEvent.Displacement = new Point(_lastPosition.X - position.X, _lastPosition.Y - position.Y);
        _lastPosition = position;
        Scrolling?.Invoke(this, _scrollEvent);
    }

    private static void Shift(View view, float dx, float dy)
    {
        view.X += dx;
        view.Y += dy;
        if (view.Holder() is { } holder)
        {
            var frame = holder.Frame;
            holder.Frame = new Rect(frame.X + dx, frame.Y + dy, frame.Width, frame.Height);
        }
    }
}
