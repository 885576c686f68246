/*
 * Queues add, remove, move and change requests for recycler item views and later plays them as 300
 * ms opacity, position and size animations. Each Animate method first ends any work already tied
 * to the holder, then stores the request. RunPendingAnimations drains the queues in the order
 * removals, moves, additions, changes. Every started animation is tracked in three tables keyed by
 * the animation: the active list, its holder, and an end action that snaps the view to its final
 * values. A natural finish or a forced one through EndAnimation or EndAnimations ends in
 * OnAnimationFinished, which untracks the animation once and raises AnimationFinished when the
 * last running animation of a type ends.
 */
using System.Linq;
using Tizen.UI.Components.Animations;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Event arguments for animation finished event.
/// </summary>
public class AnimationFinishedEventArgs : EventArgs
{
    public ViewHolder ViewHolder { get; }
    public AnimationType AnimationType { get; }

    /// <summary>
    /// Carries the holder whose animation finished last and the type whose running count has just
    /// dropped to zero.
    /// </summary>
    public AnimationFinishedEventArgs(ViewHolder viewHolder, AnimationType animationType)
    {
        ViewHolder = viewHolder;
        AnimationType = animationType;
    }
}

/// <summary>
/// Default implementation of item animation for RecyclerView.
/// </summary>
public class DefaultItemAnimator : IItemAnimator
{
    /// <summary>
    /// Duration of every animation this class starts, in milliseconds.
    /// </summary>
    private const int DefaultAnimationDurationMs = 300;

    /// <summary>
    /// Requests queued by the Animate methods; no view moves until RunPendingAnimations plays them.
    /// </summary>
    private readonly List<ViewHolder> _pendingAdditions = new List<ViewHolder>();
    private readonly List<ViewHolder> _pendingRemovals = new List<ViewHolder>();
    private readonly List<MoveInfo> _pendingMoves = new List<MoveInfo>();
    private readonly List<ChangeInfo> _pendingChanges = new List<ChangeInfo>();

    /// <summary>
    /// Running animations. OnAnimationFinished removes an animation from here, and a failed removal
    /// tells it the animation was already handled.
    /// </summary>
    private readonly List<Animation> _activeAnimations = new List<Animation>();
    /// <summary>
    /// Maps each running animation to the holder whose view it drives (the old holder for changes),
    /// so EndAnimation and IsRunning can find work by holder.
    /// </summary>
    private readonly Dictionary<Animation, ViewHolder> _animationToHolder = new Dictionary<Animation, ViewHolder>();
    /// <summary>
    /// End actions that jump a view to the animation's final values and then finish it; they are
    /// run when an animation is cut short.
    /// </summary>
    private readonly Dictionary<Animation, Action> _animationToEnd = new Dictionary<Animation, Action>();
    /// <summary>
    /// Number of running animations per type; AnimationFinished fires when a type's count returns
    /// to zero.
    /// </summary>
    private readonly Dictionary<AnimationType, int> _runningAnimationCount = new Dictionary<AnimationType, int>();

    /// <summary>
    /// Recycler view.
    /// </summary>
    public RecyclerView RecyclerView { get; set; }

    /// <summary>
    /// Event triggered when an animation finishes.
    /// </summary>
    public event EventHandler<AnimationFinishedEventArgs> AnimationFinished;

    /// <summary>
    /// Add item animation.
    /// </summary>
    /// <param name="holder">View holder.</param>
    /// <returns>True if success.</returns>
    public bool AnimateAdd(ViewHolder holder)
    {
        // Running or queued work on the holder is ended first, so the new request does not compete
        // with an earlier one for the same view.
        EndAnimation(holder);

        // Prepare initial state
        holder.ItemView.Opacity = 0;

        // The view stays invisible until the fade-in runs; EndAnimation and EndAnimations put
        // opacity back to 1 if the request is dropped.
        _pendingAdditions.Add(holder);
        return true;
    }

    /// <summary>
    /// Remove item animation.
    /// </summary>
    /// <param name="holder">View holder.</param>
    /// <returns>True if success.</returns>
    public bool AnimateRemove(ViewHolder holder)
    {
        EndAnimation(holder);
        _pendingRemovals.Add(holder);
        return true;
    }

    /// <summary>
    /// Move item animation.
    /// </summary>
    /// <param name="holder">View holder.</param>
    /// <param name="fromX">From x.</param>
    /// <param name="fromY">From y.</param>
    /// <param name="toX">To x.</param>
    /// <param name="toY">To y.</param>
    /// <returns>True if success.</returns>
    public bool AnimateMove(ViewHolder holder, float fromX, float fromY, float toX, float toY)
    {
        EndAnimation(holder);

        _pendingMoves.Add(new MoveInfo
        {
            Holder = holder,
            FromX = fromX,
            FromY = fromY,
            ToX = toX,
            ToY = toY,
        });
        return true;
    }

    /// <summary>
    /// Change item animation.
    /// </summary>
    /// <param name="oldHolder">The first animating view.</param>
    /// <param name="newHolder">The second animating view.</param>
    /// <param name="fromX">From x.</param>
    /// <param name="fromY">From y.</param>
    /// <param name="toX">To x.</param>
    /// <param name="toY">To y.</param>
    /// <returns>True if success.</returns>
    public bool AnimateChange(ViewHolder oldHolder, ViewHolder newHolder, float fromX, float fromY, float toX, float toY)
    {
        // Both views are ended; the second call is skipped when the same holder is used for both
        // sides of the change.
        EndAnimation(oldHolder);
        if (oldHolder != newHolder)
        {
            EndAnimation(newHolder);
        }

        _pendingChanges.Add(new ChangeInfo
        {
            OldHolder = oldHolder,
            NewHolder = newHolder,
            FromX = fromX,
            FromY = fromY,
            ToX = toX,
            ToY = toY,
        });
        return true;
    }

    /// <summary>
    /// Start all the pending animations.
    /// </summary>
    public void RunPendingAnimations()
    {
        var willRunAddition = _pendingAdditions.Any();
        var willRunRemoval = _pendingRemovals.Any();
        var willRunMove = _pendingMoves.Any();
        var willRunChange = _pendingChanges.Any();

        // With nothing queued the call returns without touching any state.
        if (!willRunAddition && !willRunRemoval && !willRunMove && !willRunChange)
        {
            return;
        }

        // Run removal animations first
        var removals = _pendingRemovals.ToList();
        // Removals start first, then moves, additions and changes; each queue is iterated as a
        // copy and cleared afterwards.
        foreach (var holder in removals)
        {
            AnimateRemoveImpl(holder);
        }
        _pendingRemovals.Clear();

        // Then move animations
        if (willRunMove)
        {
            var moves = _pendingMoves.ToList();
            foreach (var moveInfo in moves)
            {
                AnimateMoveImpl(moveInfo.Holder, moveInfo.FromX, moveInfo.FromY, moveInfo.ToX, moveInfo.ToY);
            }
            _pendingMoves.Clear();
        }

        // Then addition animations
        if (willRunAddition)
        {
            var additions = _pendingAdditions.ToList();
            foreach (var holder in additions)
            {
                AnimateAddImpl(holder);
            }
            _pendingAdditions.Clear();
        }

        // And change animations
        if (willRunChange)
        {
            var changes = _pendingChanges.ToList();
            foreach (var changeInfo in changes)
            {
                AnimateChangeImpl(changeInfo.OldHolder, changeInfo.NewHolder,
                    changeInfo.FromX, changeInfo.FromY, changeInfo.ToX, changeInfo.ToY);
            }
            _pendingChanges.Clear();
        }
    }

    private void IncrementAnimationCount(AnimationType type)
    {
        if (!_runningAnimationCount.ContainsKey(type))
        {
            // Creates the entry at zero on first use of a type.
            _runningAnimationCount[type] = 0;
        }
        _runningAnimationCount[type]++;
    }

    /// <summary>
    /// Fires AnimationFinished only when the count reaches zero, passing the holder of the
    /// animation that finished last. Example: two adds start and the count is 2; the first finish
    /// leaves 1 and raises nothing, the second leaves 0 and raises the event for its holder.
    /// </summary>
    private void DecrementAnimationCount(AnimationType type, ViewHolder holder)
    {
        if (_runningAnimationCount.ContainsKey(type))
        {
            _runningAnimationCount[type]--;
            if (_runningAnimationCount[type] == 0)
            {
                AnimationFinished?.Invoke(this, new AnimationFinishedEventArgs(holder, type));
            }
        }
    }

    private void AnimateAddImpl(ViewHolder holder)
    {
        // Holders without a view are skipped and not counted, so the counts only track animations
        // that actually start.
        if (holder.ItemView == null)
            return;

        IncrementAnimationCount(AnimationType.Add);

        var animation = new Animation();
        animation.Animate(holder.ItemView).OpacityTo(1.0F, DefaultAnimationDurationMs, new AlphaFunction(BuiltinAlphaFunctions.EaseInOutSine));
        // The natural finish and the forced end action both call OnAnimationFinished; whichever
        // comes second finds the animation already removed and does nothing.
        animation.Finished += (s, e) => OnAnimationFinished(holder, AnimationType.Add, animation);
        // The forced end sets opacity to 1, so a cut-short fade-in leaves the view fully visible.
        _animationToEnd[animation] = () => { holder.ItemView.Opacity = 1.0F; OnAnimationFinished(holder, AnimationType.Add, animation); };

        _activeAnimations.Add(animation);
        _animationToHolder[animation] = holder;
        animation.Play();
    }

    private void AnimateRemoveImpl(ViewHolder holder)
    {
        if (holder.ItemView == null)
            return;

        IncrementAnimationCount(AnimationType.Remove);

        var animation = new Animation();
        animation.Animate(holder.ItemView).OpacityTo(0, DefaultAnimationDurationMs, new AlphaFunction(BuiltinAlphaFunctions.EaseInOutSine));
        animation.Finished += (s, e) => OnAnimationFinished(holder, AnimationType.Remove, animation);
        // A forced remove needs no snap here, because OnAnimationFinished sets opacity back to 1
        // for every finished remove.
        _animationToEnd[animation] = () => OnAnimationFinished(holder, AnimationType.Remove, animation);

        _activeAnimations.Add(animation);
        _animationToHolder[animation] = holder;
        animation.Play();
    }

    private void AnimateMoveImpl(ViewHolder holder, float fromX, float fromY, float toX, float toY)
    {
        if (holder.ItemView == null)
            return;

        IncrementAnimationCount(AnimationType.Move);

        // Save initial position
        holder.ItemView.X = fromX;
        // The view is placed at the start point before animating, so the move begins from the
        // recorded position rather than from wherever the view currently sits.
        holder.ItemView.Y = fromY;

        var animation = new Animation();
        animation.Animate(holder.ItemView).PositionTo(toX, toY, DefaultAnimationDurationMs, new AlphaFunction(BuiltinAlphaFunctions.EaseInOutSine));
        animation.Finished += (s, e) => OnAnimationFinished(holder, AnimationType.Move, animation);
        // A forced end snaps the view straight to the target point.
        _animationToEnd[animation] = () => { holder.ItemView.X = toX; holder.ItemView.Y = toY; OnAnimationFinished(holder, AnimationType.Move, animation); };

        _activeAnimations.Add(animation);
        _animationToHolder[animation] = holder;
        animation.Play();
    }

    private void AnimateChangeImpl(ViewHolder oldHolder, ViewHolder newHolder, float fromX, float fromY, float toX, float toY)
    {
        // Only the old holder's view is checked; it is the one animated, while the new holder's
        // view supplies the target size.
        if (oldHolder.ItemView == null)
            return;

        IncrementAnimationCount(AnimationType.Change);

        // Ensure initial position is correct
        if (oldHolder.ItemView.X != fromX)
            oldHolder.ItemView.X = fromX;
        if (oldHolder.ItemView.Y != fromY)
            oldHolder.ItemView.Y = fromY;

        // Store final size
        var targetWidth = newHolder.ItemView.Width;
        // The size is read once here and reused by the forced end, so both paths land on the same
        // width and height.
        var targetHeight = newHolder.ItemView.Height;

        var animation = new Animation();
        animation.Animate(oldHolder.ItemView).PositionTo(toX, toY, DefaultAnimationDurationMs, new AlphaFunction(BuiltinAlphaFunctions.EaseInOutSine));
        // Position and size run inside one animation, so a single Finished covers both.
        animation.Animate(oldHolder.ItemView).SizeTo(targetWidth, targetHeight, DefaultAnimationDurationMs, new AlphaFunction(BuiltinAlphaFunctions.EaseInOutSine));
        animation.Finished += (s, e) => OnAnimationFinished(oldHolder, AnimationType.Change, animation);
        _animationToEnd[animation] = () =>
        {
            oldHolder.ItemView.X = toX;
            oldHolder.ItemView.Y = toY;
            oldHolder.ItemView.Width = targetWidth;
            oldHolder.ItemView.Height = targetHeight;
            OnAnimationFinished(oldHolder, AnimationType.Change, animation);
        };

        _activeAnimations.Add(animation);
        // The change is tracked under the old holder only. EndAnimation on the new holder drops a
        // queued change but finds no running animation.
        _animationToHolder[animation] = oldHolder;
        animation.Play();
    }

    /// <summary>
    /// Immediately end all pending and running animations.
    /// </summary>
    public void EndAnimations()
    {
        // Stopped animations are settled at their end values and dropped from the tracking tables
        // here, and running counts are decremented.
        foreach (var animation in _activeAnimations.ToList())
        {
            // The end action is read before Stop, whose Finished may already untrack the animation.
            _animationToEnd.TryGetValue(animation, out var end);
            // Stop may raise Finished and untrack the animation; the end action read above still
            // runs and snaps the view, and its own OnAnimationFinished call then does nothing.
            animation.Stop();
            end?.Invoke();
            _animationToHolder.Remove(animation);
        }
        _activeAnimations.Clear();

        foreach (var holder in _pendingAdditions)
        {
            // Queued additions were set to opacity 0 by AnimateAdd and never faded in, so they are
            // made visible before the queue is dropped.
            holder.ItemView.Opacity = 1.0F;
        }
        _pendingAdditions.Clear();
        // Queued removes, moves and changes are dropped without touching their views.
        _pendingRemovals.Clear();
        _pendingMoves.Clear();
        _pendingChanges.Clear();
    }

    /// <summary>
    /// Ends the specified item animation or cancels it if possible.
    /// </summary>
    public void EndAnimation(ViewHolder item)
    {
        // Stop running animations
        foreach (var animation in _animationToHolder.Where(kv => kv.Value == item).Select(kv => kv.Key).ToList())
        {
            // Same order as in EndAnimations: read the end action, stop, then snap. The animation
            // is untracked either by OnAnimationFinished or by the removals below.
            _animationToEnd.TryGetValue(animation, out var end);
            animation.Stop();
            end?.Invoke();
            _activeAnimations.Remove(animation);
            _animationToHolder.Remove(animation);
        }

        // Remove from pending lists
        if (_pendingAdditions.Remove(item))
            item.ItemView.Opacity = 1.0F;
        // Moves and changes are matched by holder; a change is dropped if either of its holders is
        // the item.
        _pendingRemovals.Remove(item);
        _pendingMoves.RemoveAll(info => info.Holder == item);
        _pendingChanges.RemoveAll(info => info.OldHolder == item || info.NewHolder == item);
    }

    /// <summary>
    /// Returns whether the item animation associated with the view holder is in progress.
    /// </summary>
    public bool IsRunning(ViewHolder item)
    {
        // Queued requests count as running even though no animation has started yet.
        if (_pendingAdditions.Contains(item) ||
            _pendingRemovals.Contains(item) ||
            _pendingMoves.Any(info => info.Holder == item) ||
            _pendingChanges.Any(info => info.OldHolder == item || info.NewHolder == item))
        {
            return true;
        }

        // A change that is running with the item as its new holder is not found here, since only
        // the old holder is stored.
        return _animationToHolder.Values.Contains(item);
    }

    private void OnAnimationFinished(ViewHolder holder, AnimationType type, Animation animation)
    {
        // Returns early when the animation was already handled, which keeps a second call from
        // decrementing the count again.
        if (!_activeAnimations.Remove(animation))
            return;
        _animationToHolder.Remove(animation);
        _animationToEnd.Remove(animation);
        DecrementAnimationCount(type, holder);

        // Reset properties for remove animations
        if (type == AnimationType.Remove && holder.ItemView != null)
        {
            // Views that were faded to 0 get full opacity back, so the view is not left invisible
            // if the holder is reused.
            holder.ItemView.Opacity = 1.0f;
        }
    }

    /// <summary>
    /// Queued move request: the holder and the start and end position of its view.
    /// </summary>
    private class MoveInfo
    {
        public ViewHolder Holder;
        public float FromX;
        public float FromY;
        public float ToX;
        public float ToY;
    }

    /// <summary>
    /// Queued change request: the old holder's view is moved to the target point and resized to the
    /// new holder's view size.
    /// </summary>
    private class ChangeInfo
    {
        public ViewHolder OldHolder;
        public ViewHolder NewHolder;
        public float FromX;
        public float FromY;
        public float ToX;
        public float ToY;
    }
}
