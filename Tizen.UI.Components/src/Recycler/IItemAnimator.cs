
namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that subclasses implement to animate the <see cref="RecyclerView" /> items.
/// </summary>
public interface IItemAnimator
{
    /// <summary>
    /// Invoked when an item is added to the adapter.<br />
    /// Implementation should call <see cref="DispatchAnimationFinished(ViewHolder)"/> after the animation completes.
    /// </summary>
    /// <param name="holder">The <see cref="ViewHolder" /> instance to be animated.</param>
    /// <returns>True if the animator will play the animation, False otherwise.</returns>
    bool AnimateAdd(ViewHolder holder);

    /// <summary>
    /// Invoked when an item is removed from the adapter.<br />
    /// Implementation should call <see cref="DispatchAnimationFinished(ViewHolder)"/> after the animation completes.
    /// </summary>
    /// <param name="holder">The <see cref="ViewHolder" /> instance to be animated.</param>
    /// <returns>True if the animator will play the animation, False otherwise.</returns>
    bool AnimateRemove(ViewHolder holder);

    /// <summary>
    /// Invoked when an item is moved from one position to another in the adapter.<br />
    /// Implementation should call <see cref="DispatchAnimationFinished(ViewHolder)"/> after the animation completes.
    /// </summary>
    /// <param name="holder">The <see cref="ViewHolder" /> instance to be animated.</param>
    /// <param name="fromX">The x-coordinate of a start point for moving.</param>
    /// <param name="toX">The x-coordinate of an end point for moving.</param>
    /// <param name="fromY">The y-coordinate of a start point for moving.</param>
    /// <param name="toY">The y-coordinate of an end point for moving.</param>
    /// <returns>True if the animator will play the animation, False otherwise.</returns>
    bool AnimateMove(ViewHolder holder, float fromX, float fromY, float toX, float toY);

    /// <summary>
    /// Invoked when an item's content has changed in the adapter.<br />
    /// Implementation should call <see cref="DispatchAnimationFinished(ViewHolder)"/> after the animation completes.
    /// </summary>
    /// <param name="oldHolder">The <see cref="ViewHolder" /> instance to be animated as the beginning.</param>
    /// <param name="newHolder">The <see cref="ViewHolder" /> instance to be animated as the ending.</param>
    /// <param name="fromX">The animating view's left delta relative to its final position.</param>
    /// <param name="toX">The animating view's top delta relative to its final position.</param>
    /// <param name="fromY">The animating view's right delta relative to its final position.</param>
    /// <param name="toY">The animating view's bottom delta relative to its final position.</param>
    /// <returns>True if the animator will play the animation, False otherwise.</returns>
    bool AnimateChange(ViewHolder oldHolder, ViewHolder newHolder, float fromX, float fromY, float toX, float toY);

    /// <summary>
    /// Runs the animations scheduled during the previous update cycle.
    /// </summary>
    void RunPendingAnimations();

    /// <summary>
    /// Cancels all animations.
    /// </summary>
    void EndAnimations();

    /// <summary>
    /// Cancels the animation for the specified item.
    /// </summary>
    /// <param name="item">The <see cref="ViewHolder" /> instance to be animated.</param>
    void EndAnimation(ViewHolder item);

    /// <summary>
    /// Checks whether the specified item is running a transition animation.
    /// </summary>
    /// <param name="item">The <see cref="ViewHolder" /> instance to be checked.</param>
    /// <returns>True if the specified item is performing an animation, False otherwise.</returns>
    bool IsRunning(ViewHolder item);

    /// <summary>
    /// Event raised when an animation has finished running on a <see cref="ViewHolder" />.
    /// </summary>
    event EventHandler<AnimationFinishedEventArgs> AnimationFinished;

    /// <summary>
    /// Gets or sets the <see cref="RecyclerView" /> instance to which the animator is attached.
    /// </summary>
    RecyclerView RecyclerView { get; set; }
}
