/*
 * Supplies a lazily created shared None attachable, and RecoilEffect.Basic as default.
 */
namespace Tizen.UI.Components;

public static class TouchEffect
{
    private static UIAttachable? s_none;

    public static UIAttachable None => s_none ??= new NoneAttachable();

    public static UIAttachable Default => RecoilEffect.Basic;
}
