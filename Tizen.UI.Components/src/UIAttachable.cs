/*
 * Base for objects hooked to a view by OnAttached and unhooked by OnDetached.
 */
namespace Tizen.UI.Components;

public abstract class UIAttachable
{
    public abstract void OnAttached(View view);

    public abstract void OnDetached(View view);
}
