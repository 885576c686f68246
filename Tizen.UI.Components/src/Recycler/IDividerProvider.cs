namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that decides whether the position is a divider type.
/// </summary>
public interface IDividerProvider
{
    /// <summary>
    /// Determines whether the specified position corresponds to a divider type.
    /// </summary>
    /// <param name="position">The position to check.</param>
    /// <returns>True if the specified position corresponds to a divider type.</returns>
    bool IsDividerPosition(int position);
}
