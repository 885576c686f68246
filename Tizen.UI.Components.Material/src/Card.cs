using Tizen.UI;


namespace Tizen.UI.Components.Material {
    /// <summary>
    /// Material Card component is a surface that displays content and actions on a single topic.
    /// </summary>
    /// <example>
    /// <code language="cs"><![CDATA[
    /// public class CustomUIComponents : Program {
    ///     static void Main(string[] args) {
    ///         ApplicationWindow.Create(new Card());
    ///     }
    /// }
    /// ]]></code>
    /// </example>
    public class Card : ContentView {
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public Card() : this(CardVariables.Default) {
        }
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public Card(CardVariables variables) {
            // Clips children to the card bounds so content cannot draw past the rounded corners.
            ClippingMode = ClippingMode.ClipChildrenWithBoundingBox;
            CornerRadius = variables.CornerRadius;
            BackgroundColor = variables.BackgroundColor;
        }
        /// <summary>
        /// Gets and sets the content of the material card component.
        /// </summary>
        public View Content {
            get => Body;
            set => Body = value;
        }
    }
}
