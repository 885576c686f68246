namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents the AppBar content interface for applying unified style.
/// </summary>
public interface IAppBarContent
{
    /// <summary>
    /// Called when the control is attached to AppBar
    /// </summary>
    /// <param name="appBar">An AppBar that the control is attached to.</param>
    public virtual void OnAttached(AppBar appBar)
    {
    }

    /// <summary>
    /// Called when the control is detached to AppBar
    /// </summary>
    /// <param name="appBar">An AppBar that the control is attached to.</param>
    public virtual void OnDetached(AppBar appBar)
    {
    }

    /// <summary>
    /// The default does nothing, so implementers that show colored content must override this to
    /// follow the app bar color.
    /// </summary>
    public virtual void ApplyUnifiedContentColor(Color color)
    {

    }
}
