namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Defines the DialogContainer variables
    /// </summary>
    /// <since_tizen> 8 </since_tizen>
    public record DialogContainerVariables : Variables
    {
        /// <summary>
        /// Filled on the first read of Default and then reused. ScrimBlur goes through the nullable
        /// store, while ScrimColor uses a plain backing field.
        /// </summary>
        private static DialogContainerVariables s_default;

        /// <summary>
        /// Gets the DialogContainerVariables with All default values
        /// </summary>
        /// <since_tizen> 8 </since_tizen>
        public static DialogContainerVariables Default => s_default ?? (s_default = MaterialComponentVariables.DialogContainerDefault);

        /// <inheritdoc cref="DialogContainer.ScrimColor"/>
        /// <since_tizen> 8 </since_tizen>
        public Color ScrimColor { get; init; }

        /// <inheritdoc cref="DialogContainer.ScrimBlur"/>
        /// <since_tizen> 8 </since_tizen>
        public float ScrimBlur { get => GetNullable<float>(nameof(ScrimBlur), 0f); init => SetNullable(nameof(ScrimBlur), value); }
    }
}
