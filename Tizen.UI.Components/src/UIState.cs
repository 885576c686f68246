namespace Tizen.UI.Components;

/// <summary>
/// A set of view states kept as bits. Normal is the empty set and All holds every bit. The
/// device forms of Pressed include the Pressed bit, so a view pressed by touch also contains
/// Pressed.
/// </summary>
public readonly struct UIState : IEquatable<UIState>
{
    private static readonly Func<UIState, UIStateChangedEventArgs, bool> s_included = (state, e) => e.Current.Contains(state);
    private static readonly Func<UIState, UIStateChangedEventArgs, bool> s_changed = (state, e) => e.Previous.Contains(state) != e.Current.Contains(state);

    private readonly ulong _bits;

    private UIState(ulong bits)
    {
        _bits = bits;
    }

    public static readonly UIState Normal = new(0);
    public static readonly UIState Disabled = new(1UL << 0);
    public static readonly UIState Focused = new(1UL << 1);
    public static readonly UIState Pressed = new(1UL << 2);
    public static readonly UIState PressedByKey = new((1UL << 2) | (1UL << 3));
    public static readonly UIState PressedByTouch = new((1UL << 2) | (1UL << 4));
    public static readonly UIState Selected = new(1UL << 5);
    public static readonly UIState Warning = new(1UL << 6);
    public static readonly UIState Paused = new(1UL << 7);
    public static readonly UIState Progressing = new(1UL << 8);
    public static readonly UIState All = new(ulong.MaxValue);

    /// <summary>
    /// A constraint met while the current state contains this state. Normal.Included is always
    /// met.
    /// </summary>
    public UIStateConstraint Included => new(this, s_included);

    /// <summary>
    /// A constraint met when a change adds this state or takes it away.
    /// </summary>
    public UIStateConstraint Changed => new(this, s_changed);

    /// <summary>
    /// True when every bit of the other state is set here.
    /// </summary>
    public bool Contains(UIState state) => (_bits & state._bits) == state._bits;

    public bool HasIntersectionWith(UIState state) => (_bits & state._bits) != 0;

    public static UIState operator +(UIState a, UIState b) => new(a._bits | b._bits);

    public static UIState operator -(UIState a, UIState b) => new(a._bits & ~b._bits);

    public static bool operator ==(UIState a, UIState b) => a._bits == b._bits;

    public static bool operator !=(UIState a, UIState b) => a._bits != b._bits;

    public bool Equals(UIState other) => _bits == other._bits;

    public override bool Equals(object obj) => obj is UIState other && Equals(other);

    public override int GetHashCode() => _bits.GetHashCode();

    public override string ToString() => $"UIState(0x{_bits:X})";
}
