/*
 * An icon button that can sit in an app bar. The constructors fall back to the ActionButton
 * variables and a null icon, the attach and detach hooks do nothing unless overridden, and the
 * unified content color tints the icon.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;

public class ActionButton : IconButton, IAppBarContent
{
    public ActionButton() : this(IconButtonVariables.ActionButton) { }
    public ActionButton(IconButtonVariables variables) : this(null, variables) { }
    public ActionButton(string iconResourceUrl) : this(iconResourceUrl, IconButtonVariables.ActionButton) { }
    public ActionButton(string iconResourceUrl, IconButtonVariables variables) : base(iconResourceUrl, variables) { }

    public virtual void OnAttached(AppBar appBar)
    {
    }

    public virtual void OnDetached(AppBar appBar)
    {
    }

    public void ApplyUnifiedContentColor(Color color)
    {
        IconMultipliedColor = color;
    }
}
