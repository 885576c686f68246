namespace Tizen.UI.Components;

/// <summary>
/// A range that includes both of its ends.
/// </summary>
public readonly struct ClosedRange<T> where T : IComparable<T>
{
    public ClosedRange(T startValue, T endValue)
    {
        StartValue = startValue;
        EndValue = endValue;
    }

    public T StartValue { get; }

    public T EndValue { get; }

    public bool Contains(T value) => value.CompareTo(StartValue) >= 0 && value.CompareTo(EndValue) <= 0;

    /// <summary>
    /// Returns the value limited to the range.
    /// </summary>
    public T Clamp(T value)
    {
        if (value.CompareTo(StartValue) < 0)
        {
            return StartValue;
        }
        if (value.CompareTo(EndValue) > 0)
        {
            return EndValue;
        }
        return value;
    }

    public override string ToString() => $"[{StartValue}, {EndValue}]";
}
