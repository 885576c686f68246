namespace Tizen.UI.Components.Material;

using Tizen.UI;

/// <summary>
/// Represents an application for creating Tizen.UI.MaterialXXX that run in the Tizen 3.0 and above.
/// It manages the lifecycle of an application as well as the initial Window.
/// </summary>
public class MaterialApplication : UIApplication
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MaterialApplication"/> class.
    /// </summary>
    public MaterialApplication()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MaterialApplication"/> class.
    /// </summary>
    /// <param name="isTransparentWindow">
    /// Whether the window is transparent.
    /// If the value is true, the window is transparent and other application windows that run behind 
    /// are visible through the window even though the window is created small.
    /// If you owns a transparent application,
    /// the other application windows that run behind it are visible through yours.
    /// false to create the most basic window that is not transparent.
    /// </param>
    public MaterialApplication(bool isTransparentWindow) : base(GetWindowMode(isTransparentWindow))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MaterialApplication"/> class.
    /// </summary>
    /// <param name="isTransparentWindow">
    /// Whether the window is transparent.
    /// If the value is true, the window is transparent and other application windows that run behind 
    /// are visible through the window even though the window is created small.
    /// If you own a transparent application,
    /// the other application windows that run behind it are visible through yours.
    /// false to create the most basic window that is not transparent.
    /// </param>
    /// <param name="windowBound">Sets the initial bound of the window.</param>
    public MaterialApplication(bool isTransparentWindow, Rect windowBound)
        : base(GetWindowMode(isTransparentWindow), windowBound)
    {
    }

    /// <summary>
    /// Represents the MaterialApplication that is currently running.
    /// </summary>
    /// <value>The Tizen.UI.Components.Material.MaterialApplication value of the running application.</value>
    public static new MaterialApplication Current => UIApplication.Current as MaterialApplication;

    /// <inheritdoc/>
    protected override void OnPreCreate()
    {
        // The base pre-create work runs first, so the config is only built once the application
        // object is set up; MaterialConfig reads UIApplication.Current in its constructor.
        base.OnPreCreate();

        // A subclass that returns null from CreateConfig gets the default MaterialConfig, so
        // UIConfigManager is always initialized before any component is created.
        UIConfigManager.Init(CreateConfig() ?? new MaterialConfig());
    }

    /// <summary>
    /// Create a class that manages the configuration of the component owned by the material.
    /// </summary>
    /// <returns>The UI configuration for the component of the material.</returns>
    protected virtual UIConfig CreateConfig()
    {
        // Returning null here selects the default MaterialConfig in OnPreCreate. Override this to
        // supply a custom configuration.
        return null;
    }

    /// <summary>
    /// If there are INavigateBackHandler elements among the Material components, delegate NavigateBack to the component.
    /// </summary>
    /// <returns>
    /// true, if <see cref="INavigateBackHandler.HandleNavigateBack()"/> added in the Root window layer returns true.
    /// false, otherwise.
    /// </returns>
    /// <seealso cref="INavigateBackHandler"/>
    /// <seealso cref="INavigateBackHandler.HandleNavigateBack"/>
    protected virtual bool RootNavigateBack()
    {
        // Only the default window is searched. Components in other windows never receive the back
        // request.
        var targets = Window.Default;

        // Layers are walked from the last index down, and each layer's children likewise, so the
        // most recently added element is asked first. Only direct children of a layer are checked;
        // nested handlers are not reached by this loop.
        for (int i = targets.Layers.Count - 1; i >= 0; --i)
        {
            var layer = targets.Layers[i];
            for (int j = layer.Children.Count - 1; j >= 0; --j)
            {
                if (layer.Children[j] is INavigateBackHandler child)
                {
                    // The first handler that returns true consumes the request and stops the
                    // search. A handler returning false passes the request on to the next
                    // candidate below it.
                    if (child.HandleNavigateBack()) return true;
                }
            }
        }

        // Also reached when no layer holds a handler, including when every layer is empty.
        return false;
    }

    private static WindowMode GetWindowMode(bool isTransparentWindow)
    {
        return isTransparentWindow ? WindowMode.Transparent : WindowMode.Normal;
    }
}
