namespace Tizen.UI.Components;

/// <summary>
/// Represents an interface for an animated image.
/// </summary>
public interface IAnimatedImage
{
    /// <summary>
    /// Gets or sets a value indicating whether the animation is looping.
    /// </summary>
    bool IsLooping { get; set; }

    /// <summary>
    /// Gets or sets the number of times the animation should repeat.
    /// </summary>
    int RepeatCount { get; set; }

    /// <summary>
    /// Gets or sets the behavior of the animation when it stops.
    /// </summary>
    AnimationStopBehavior StopBehavior { get; set; }

    /// <summary>
    /// Plays the animation.
    /// </summary>
    void Play();

    /// <summary>
    /// Stops the animation.
    /// </summary>
    void Stop();

    /// <summary>
    /// Pauses the animation.
    /// </summary>
    void Pause();
}
