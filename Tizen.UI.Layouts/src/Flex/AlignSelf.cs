namespace Tizen.UI.Layouts.Flex
{
    /// <summary>
    /// How an item is aligned on the cross axis of its flex parent.
    /// </summary>
    public enum AlignSelf
    {
        Auto,
        Stretch,
        Center,
        Start,
        End,
    }
}
