/*
 * Range ids, cast to int when VisualObjectContainer creates its native container.
 */
namespace Tizen.UI.Visuals.Internal
{
    internal enum ContainerRange
    {
        BackgroundEffect = 0,
        Background,
        Content,
        Decoration,
        ForegroundEffect,
    }
}
