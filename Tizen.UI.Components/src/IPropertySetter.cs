namespace Tizen.UI.Components;

/// <summary>
/// Defines a contract for custom setter used by <see cref="When{TValue}" />.
/// </summary>
/// <typeparam name="TValue">
/// The value type the setter expects.
/// </typeparam>
/// <remarks>
/// Implementations can also carry their own target type requirement.
/// </remarks>
public interface IPropertySetter<TValue>
{
    /// <summary>
    /// Gets a human readable name for diagnostics and duplicate checks.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Invokes the setter operation on <paramref name="target" />.
    /// </summary>
    void Invoke(object target, TValue value);
}
