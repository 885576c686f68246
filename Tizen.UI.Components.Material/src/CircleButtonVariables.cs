using System.Collections.Generic;


namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Defines the CircleButton constants
    /// </summary>
    /// <since_tizen> 8 </since_tizen>
    public record CircleButtonVariables : Variables, IClickableVariables
    {
        /// <summary>
        /// Filled on the first read of Default from MaterialComponentVariables.Current and not
        /// rebuilt by this record afterward. A copy that never sets IconMultipliedColor keeps
        /// white, which leaves the icon's own colours unchanged by the multiply. DefaultWidth and
        /// DefaultHeight go through the GetNullable/SetNullable store instead of auto-property
        /// backing fields.
        /// </summary>
        private static CircleButtonVariables s_default;

        /// <summary>
        /// Gets the CircleButtonVariables with All default values
        /// </summary>
        /// <since_tizen> 8 </since_tizen>
        public static CircleButtonVariables Default => s_default ?? (s_default = MaterialComponentVariables.Current.CreateCircleButtonDefault());

        /// <inheritdoc/>
        /// <since_tizen> 8 </since_tizen>
        public UIAttachable TouchEffect { get; init; }

        /// <inheritdoc/>
        /// <since_tizen> 8 </since_tizen>
        public Thickness Padding { get; init; }

        /// <inheritdoc cref="Components.CircleButton.BackgroundColor"/>
        /// <since_tizen> 8 </since_tizen>
        public Color BackgroundColor { get; init; }

        /// <inheritdoc cref="Components.CircleButton.DefaultWidth"/>
        /// <since_tizen> 8 </since_tizen>
        public float DefaultWidth { get => GetNullable<float>(nameof(DefaultWidth), 0f); init => SetNullable(nameof(DefaultWidth), value); }

        /// <inheritdoc cref="Components.CircleButton.DefaultHeight"/>
        /// <since_tizen> 8 </since_tizen>
        public float DefaultHeight { get => GetNullable<float>(nameof(DefaultHeight), 0f); init => SetNullable(nameof(DefaultHeight), value); }

        /// <inheritdoc cref="Icon.IconWidth"/>
        /// <since_tizen> 8 </since_tizen>
        public float IconWidth { get; init; }

        /// <inheritdoc cref="Icon.IconHeight"/>
        /// <since_tizen> 8 </since_tizen>
        public float IconHeight { get; init; }

        /// <inheritdoc cref="Icon.IconCornerRadius"/>
        /// <since_tizen> 8 </since_tizen>
        public CornerRadius IconCornerRadius { get; init; }

        /// <inheritdoc cref="Icon.IconMultipliedColor"/>
        /// <since_tizen> 8 </since_tizen>
        public Color IconMultipliedColor { get; init; } = Color.White;

        /// <inheritdoc cref="Components.CircleButton.UnderShadows"/>
        /// <since_tizen> 8 </since_tizen>
        public IEnumerable<Shadow> UnderShadows { get; init; }

        /// <inheritdoc cref="Components.CircleButton.IconResourceUrl"/>
        /// <since_tizen> 8 </since_tizen>
        public string IconResourceUrl { get; init; }

        /// <inheritdoc cref="Components.CircleButton.ProgressIconWidth"/>
        /// <since_tizen> 8 </since_tizen>
        public float ProgressIconWidth { get; init; }

        /// <inheritdoc cref="Components.CircleButton.ProgressIconHeight"/>
        /// <since_tizen> 8 </since_tizen>
        public float ProgressIconHeight { get; init; }

        /// <inheritdoc cref="Components.CircleButton.ProgressIconResourceUrl"/>
        /// <since_tizen> 8 </since_tizen>
        public string ProgressIconResourceUrl { get; init; }
    }
}
