namespace Tizen.UI
{
    /// <summary>
    /// An ancestor told when a view below it loses focus.
    /// </summary>
    public interface IDescendantUnfocusObserver
    {
        void OnDescendantUnfocused(View descendant);
    }
}
