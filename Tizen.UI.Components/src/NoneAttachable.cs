/*
 * Attachable whose attach and detach hooks leave the view untouched.
 */
namespace Tizen.UI.Components;

internal class NoneAttachable : UIAttachable
{
    public override void OnAttached(View view)
    {
    }

    public override void OnDetached(View view)
    {
    }
}
