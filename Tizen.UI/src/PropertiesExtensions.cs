/*
 * Collects property and value pairs for animation, skipping properties the view does not resolve.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

internal static class PropertiesExtensions
{
    public static List<(AnimatablePropertyHandle, PropertyValueHandle)> AddProperty(this List<(AnimatablePropertyHandle, PropertyValueHandle)> properties, AnimatablePropertyHandle property,
        PropertyValueHandle value)
    {
        // A property whose index is -1 is skipped. The same list is returned for chaining.
        if (Interop.Property.PropertyIndexGet(property) != -1)
        {
            properties.Add((property, value));
        }

        return properties;
    }
}
