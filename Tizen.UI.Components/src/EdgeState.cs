namespace Tizen.UI.Components
{
    /// <summary>
    /// Defines the status of the edge effect.
    /// </summary>
    public enum EdgeState
    {
        /// <summary>
        /// The effect is idle.
        /// </summary>
        Idle,

        /// <summary>
        /// The effect is pulling.
        /// </summary>
        Pull,

        /// <summary>
        /// The effect bounce backs after inertial scroll.
        /// </summary>
        Absorb,

        /// <summary>
        /// The effect recedes to the original position after relese gesture or animation.
        /// </summary>
        Recede,

        /// <summary>
        /// The effect recedes after pulling.
        /// </summary>
        PullDecay
    }
}
