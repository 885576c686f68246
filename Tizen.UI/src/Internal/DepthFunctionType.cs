namespace Tizen.UI.Internal
{
    /// <summary>
    /// The comparison of the depth test.
    /// </summary>
    public enum DepthFunctionType
    {
        Never = 0,
        Always = 1,
        Less = 2,
        Greater = 3,
        Equal = 4,
        NotEqual = 5,
        LessEqual = 6,
        GreaterEqual = 7,
    }
}
