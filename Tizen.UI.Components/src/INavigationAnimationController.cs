using System.Threading.Tasks;

namespace Tizen.UI.Components;

/// <summary>
/// Interface for controlling navigation animation.
/// The PlayAsync is called when the navigation push or pop is performed.
/// </summary>
public interface INavigationAnimationController
{
    /// <summary>
    /// Play the animation.
    /// </summary>
    Task PlayAsync();

    /// <summary>
    /// Stop the animation.
    /// </summary>
    void Stop();
}
