using System.Text;
using Tizen.UI;
using Tizen.UI.Components;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Represents the variables used to customize the appearance and behavior of a switch component.
    /// </summary>
    public record SwitchVariables : Variables, IClickableVariables
    {
        /// <summary>
        /// Filled from MaterialComponentVariables.SwitchDefault on the first read of Default, then
        /// the same instance is returned on every later read.
        /// </summary>
        static SwitchVariables? _default;

        /// <summary>
        /// Gets the padding of the switch.
        /// </summary>
        public Thickness Padding { get; init; }

        /// <summary>
        /// Gets the width of the track.
        /// </summary>
        public float TrackWidth { get; init; }

        /// <summary>
        /// Gets the height of the track.
        /// </summary>
        public float TrackHeight { get; init; }

        /// <summary>
        /// Gets the padding of the thumb.
        /// </summary>
        public Thickness ThumbPadding { get; init; }

        /// <summary>
        /// Gets the color of the track when it is not selected.
        /// </summary>
        public Color TrackColor { get; init; }

        /// <summary>
        /// Gets the color of the track when it is selected.
        /// </summary>
        public Color TrackSelectedColor { get; init; }

        /// <summary>
        /// Gets the color of the thumb.
        /// </summary>
        public Color ThumbColor { get; init; }

        /// <summary>
        /// Gets the touch effect applied to the switch.
        /// </summary>
        public UIAttachable? TouchEffect { get; init; }

        /// <summary>
        /// Gets the default instance of the SwitchVariables class.
        /// </summary>
        public static SwitchVariables Default => _default ??= MaterialComponentVariables.SwitchDefault;

        /// <inheritdoc/>
        public override string ToString()
        {
            StringBuilder stringBuilder = new();
            stringBuilder.Append(nameof(SwitchVariables));
            stringBuilder.Append(" { ");

            // Output reads like "SwitchVariables { Padding = ..., TrackWidth = 52, ...,
            // TouchEffect = ... }". The space before "}" appears only when members were written.
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }

            stringBuilder.Append('}');

            return stringBuilder.ToString();
        }

        /// <inheritdoc/>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // Base members come first, and the separator is added only when the base wrote
            // something.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(Padding)} = ");
            builder.Append(Padding.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TrackWidth)} = ");
            builder.Append(TrackWidth.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TrackHeight)} = ");
            builder.Append(TrackHeight.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(ThumbPadding)} = ");
            builder.Append(ThumbPadding.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TrackColor)} = ");
            builder.Append(TrackColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TrackSelectedColor)} = ");
            builder.Append(TrackSelectedColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(ThumbColor)} = ");
            builder.Append(ThumbColor.ToString());
            builder.Append(", ");

            // TouchEffect may be null. Appending a null object adds nothing, so the text then ends
            // with "TouchEffect = " and no value.
            builder.Append($"{nameof(TouchEffect)} = ");
            builder.Append(TouchEffect);
            // Always true, because the members above are always written.
            return true;
        }
    }
}
