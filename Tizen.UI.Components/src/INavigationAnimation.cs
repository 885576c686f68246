using System;

namespace Tizen.UI.Components;

/// <summary>
/// Interface of navigation animation
/// The animation functions are called when the navigation push or pop is performed.
/// The functions return INavigationAnimationController can control the animation.
/// </summary>
public interface INavigationAnimation
{
    /// <summary>
    /// Calling function when the push navigation is performed.
    /// The first parameter is the page to push and the second parameter is the before page.
    /// </summary>
    Func<View, View, INavigationAnimationController> PushAnimation { get; }

    /// <summary>
    /// Calling function when the pop navigation is performed.
    /// The first parameter is the popped page and the second parameter is the new top page.
    /// </summary>
    Func<View, View, INavigationAnimationController> PopAnimation { get; }

    /// <summary>
    /// Calling function when the push modal navigation is performed.
    /// The first parameter is the modal page to push and the second parameter is the top of modal stack before push.
    /// </summary>
    Func<View, View, INavigationAnimationController> PushModalAnimation { get; }

    /// <summary>
    /// Calling function when the pop modal navigation is performed.
    /// The first parameter is the modal page to pop and the second parameter is the top of modal stack before pop.
    /// </summary>
    Func<View, View, INavigationAnimationController> PopModalAnimation { get; }
}
