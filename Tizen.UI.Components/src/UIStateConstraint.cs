using System;
using System.Diagnostics.CodeAnalysis;
using Tizen.UI;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Defines constraint logic to evaluate whether a <see cref="UIState"/> condition is met.
    /// </summary>
    public readonly struct UIStateConstraint : IEquatable<UIStateConstraint>
    {
        /// <summary>
        /// Represents a constraint that always evaluates to <c>true</c>.
        /// Used as a default matcher such that all state/style pairs are valid when no constraint is specified.
        /// </summary>
        public static UIStateConstraint True = new UIStateConstraint();
        private readonly UIState _state;
        /// <summary>
        /// Null only in the parameterless instance, where Match returns true without calling it.
        /// Equality compares delegates by target and method, so two separately created lambdas
        /// never compare equal.
        /// </summary>
        private readonly Func<UIState, UIStateChangedEventArgs, bool> _constraint;

        /// <summary>
        /// Initializes a new instance of the <see cref="UIStateConstraint"/> struct.
        /// The default instance uses <see cref="UIState.All"/> with no constraint, acting as a wildcard match.
        /// </summary>
        public UIStateConstraint()
        {
            // default(UIStateConstraint) skips this constructor and leaves _state at the default
            // UIState value. It still matches everything because _constraint stays null, but it
            // may not equal True.
            _state = UIState.All;
            _constraint = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIStateConstraint"/> struct with a specific state and constraint function.
        /// </summary>
        /// <param name="state">The <see cref="UIState"/> to apply.</param>
        /// <param name="constraint">A function that evaluates whether the state transition is valid.</param>
        /// <exception cref="ArgumentNullException">Thrown if the constraint is null.</exception>
        public UIStateConstraint(UIState state, Func<UIState, UIStateChangedEventArgs, bool> constraint)
        {
            _state = state;
            // A null function is rejected here so that null keeps meaning "match everything".
            // Otherwise a forgotten constraint would silently accept every state change.
            _constraint = constraint ?? throw new ArgumentNullException(nameof(constraint));
        }

        /// <summary>
        /// Evaluates whether the provided <see cref="UIStateChangedEventArgs"/> satisfies the defined state constraint.
        /// </summary>
        /// <param name="e">The state change event data.</param>
        /// <returns><c>true</c> if the constraint is satisfied; otherwise, <c>false</c>.</returns>
        public bool Match(UIStateChangedEventArgs e) => _constraint == null || _constraint(_state, e);

        /// <inheritdoc />
        public override int GetHashCode() => _state.GetHashCode() * 397 ^ (_constraint?.GetHashCode() ?? 0);

        /// <inheritdoc />
        [SuppressMessage("Usage", "RECS0015:Call equality operator on referenced objects instead of 'object.Equals(object)'")]
        public override bool Equals(object other) => other is UIStateConstraint a && Equals(a);

        /// <inheritdoc />
        public bool Equals(UIStateConstraint other)
            => _state == other._state && Equals(_constraint, other._constraint);

        /// <inheritdoc />
        public static bool operator ==(UIStateConstraint operand1, UIStateConstraint operand2) => operand1.Equals(operand2);

        /// <inheritdoc />
        public static bool operator !=(UIStateConstraint operand1, UIStateConstraint operand2) => !operand1.Equals(operand2);

        /// <summary>
        /// Implicitly converts a <see cref="UIState"/> to a <see cref="UIStateConstraint"/>.
        /// This allows <see cref="UIState"/> to be used anywhere a <see cref="UIStateConstraint"/> is expected.
        /// </summary>
        public static implicit operator UIStateConstraint(UIState state) => state.Included;
    }
}
