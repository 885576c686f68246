namespace Tizen.UI.Layouts
{
    /// <summary>
    /// How a flex item is aligned on the cross axis; same order as Flex.AlignSelf.
    /// </summary>
    public enum FlexAlignSelf
    {
        Auto,
        Stretch,
        Center,
        Start,
        End,
    }
}
