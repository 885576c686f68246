/*
 * Stacks a title label above a subtitle label, styled from DoubleTitleVariables, and exposes their
 * text, the stack spacing and the labels themselves. Both labels are hidden from accessibility, so
 * the stack speaks for them, with the title as its name and the subtitle as its description.
 */
namespace Tizen.UI.Components.Material
{
    using Tizen.UI.Layouts;

    public class DoubleTitle : VStack, IDoubleTitle
    {
        private Label _title;
        private Label _subtitle;

        public DoubleTitle(string title, string subtitle) : this(title, subtitle, DoubleTitleVariables.Default)
        {
        }

        public DoubleTitle(string title, string subtitle, DoubleTitleVariables variables)
        {
            // Construct must run before Title and Subtitle are set, because their setters write to
            // the labels it creates.
            Construct(variables);

            Title = title;
            Subtitle = subtitle;
            // These are set once here; later Title or Subtitle changes update only the label text.
            AccessibilityName = title;
            AccessibilityDescription = subtitle;
        }

        public string Title
        {
            get => _title.Text;
            set => _title.Text = value;
        }

        public string Subtitle
        {
            get => _subtitle.Text;
            set => _subtitle.Text = value;
        }

        public float ItemSpacing
        {
            // Another name for the stack's Spacing, first taken from variables.ItemSpacing.
            get => base.Spacing;
            set => base.Spacing = value;
        }

        public Label TitleLabel => _title;

        public Label SubtitleLabel => _subtitle;

        /// <summary>
        /// Replaces the separate title and subtitle colors from the variables with one color for
        /// both.
        /// </summary>
        public void ApplyUnifiedContentColor(Color color)
        {
            _title.TextColor = color;
            _subtitle.TextColor = color;
        }

        private void Construct(DoubleTitleVariables variables)
        {
            Padding = variables.Padding;
            Spacing = variables.ItemSpacing;

            Add(new Label
            {
                FontSize = variables.TitleFontSize,
                FontFamily = variables.TitleFontFamily,
                TextColor = variables.TitleColor,
                TextOverflow = variables.TitleTextOverflow,
                AccessibilityHidden = true,

            }.Self(out _title));
            Add(new Label
            {
                FontSize = variables.SubtitleFontSize,
                FontFamily = variables.SubtitleFontFamily,
                TextColor = variables.SubtitleColor,
                TextOverflow = variables.SubtitleTextOverflow,
                AccessibilityHidden = true
            }.Self(out _subtitle));
        }
    }
}
