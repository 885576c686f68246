namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Defines the Card constants
    /// </summary>
    /// <since_tizen> 8 </since_tizen>
    public record CardVariables : Variables
    {
        /// <summary>
        /// Filled on the first read of Default and returned after that. If CardDefault gives null,
        /// every later read asks again.
        /// </summary>
        private static CardVariables _default;

        /// <summary>
        /// Gets the CardVariables with All default values
        /// </summary>
        /// <since_tizen> 8 </since_tizen>
        public static CardVariables Default => _default ?? (_default = MaterialComponentVariables.CardDefault);

        /// <inheritdoc cref="Card.CornerRadius"/>
        /// <since_tizen> 8 </since_tizen>
        public CornerRadius CornerRadius { get; init; }

        /// <inheritdoc cref="Card.BackgroundColor"/>
        /// <since_tizen> 8 </since_tizen>
        public Color BackgroundColor { get; init; }
    }
}
