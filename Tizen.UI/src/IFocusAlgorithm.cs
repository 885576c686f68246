namespace Tizen.UI
{
    /// <summary>
    /// Chooses the next view for keyboard focus movement.
    /// </summary>
    public interface IFocusAlgorithm
    {
        /// <returns>The view to focus next, or null for none.</returns>
        View GetNextFocusableView(View current, View proposed, FocusDirection direction, string deviceName);
    }
}
