namespace Tizen.UI.Components.Animations;

/// <summary>
/// Maps the linear progress of an animation, from 0 to 1, to the eased progress.
/// </summary>
public class Easing
{
    private readonly Func<float, float> _function;

    /// <summary>
    /// Progress passes through unchanged.
    /// </summary>
    public static readonly Easing Linear = new Easing(t => t);

    public Easing(Func<float, float> function)
    {
        _function = function ?? throw new ArgumentNullException(nameof(function));
    }

    protected Easing()
    {
        _function = t => t;
    }

    public virtual float Ease(float t) => _function(t);
}
