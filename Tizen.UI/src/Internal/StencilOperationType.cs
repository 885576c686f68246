namespace Tizen.UI.Internal
{
    /// <summary>
    /// What the stencil test does to the stencil buffer.
    /// </summary>
    public enum StencilOperationType
    {
        Zero = 0,
        Keep = 1,
        Replace = 2,
        Increment = 3,
        Decrement = 4,
        Invert = 5,
        IncrementWrap = 6,
        DecrementWrap = 7,
    }
}
