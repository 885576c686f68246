/*
 * Image visual map that only overrides the reported image type index.
 */
using Tizen.UI.Internal;

namespace Tizen.UI.Components;

public class LottieImageVisualMap : ImageVisualMap
{
    protected override int GetImageTypeIndex() => 12;
}
