namespace Tizen.UI.Internal
{
    /// <summary>
    /// The comparison of the stencil test.
    /// </summary>
    public enum StencilFunctionType
    {
        Never = 0,
        Less = 1,
        Equal = 2,
        LessEqual = 3,
        Greater = 4,
        NotEqual = 5,
        GreaterEqual = 6,
        Always = 7,
    }
}
