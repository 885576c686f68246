/*
 * Base for background descriptions that write visual settings into a property map; the base adds
 * no keys.
 */
using Tizen.UI.NativeHandle;

namespace Tizen.UI;
public abstract class Background
{
    public virtual void BuildPropertyMap(PropertyMapHandle map)
    {
    }
}
