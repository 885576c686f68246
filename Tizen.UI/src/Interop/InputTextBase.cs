namespace Tizen.UI.Interop
{
    /// <summary>
    /// Binds no entry point; it only gives the input text controls' static import a target.
    /// </summary>
    internal static partial class InputTextBase
    {
    }
}
