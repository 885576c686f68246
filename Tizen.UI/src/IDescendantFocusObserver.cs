namespace Tizen.UI
{
    /// <summary>
    /// An ancestor told when a view below it gains focus.
    /// </summary>
    public interface IDescendantFocusObserver
    {
        void OnDescendantFocused(View descendant);
    }
}
