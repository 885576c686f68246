/*
 * Builds a dialog whose body is a vertical stack holding up to three slot views: header, body and
 * footer. Each slot setter detaches the old view and appends the new one with its margin. It then
 * reorders the stack so the slots keep header, body, footer order whatever order they were
 * assigned in. Margins, padding, spacing and the optional default size come from the variables in
 * Construct.
 */
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material {
    /// <summary>
    /// Represents a popup informations.
    /// </summary>
    public class Dialog : ContentView {
        /// <summary>
        /// Each slot is either null or a child of the VStack body.
        /// </summary>
        View _headerView;
        View _bodyView;
        View _footerView;
        /// <summary>
        /// Copied from the variables in Construct. Each is applied as a margin when a view is
        /// assigned to its slot.
        /// </summary>
        Thickness _headerPadding;
        Thickness _bodyPadding;
        Thickness _footerPadding;

        /// <summary>
        /// Creates an empty dialog instance.
        /// </summary>
        public Dialog() : this(DialogVariables.Default) {
        }

        /// <summary>
        /// Creates a dialog instance with the specified variables.
        /// </summary>
        /// <param name="variables">Variables to decorate the dialog.</param>
        public Dialog(DialogVariables variables) {
            Construct(variables);

            // Centers the dialog at half position. It keeps the current bounds width and height
            // and the existing layout flags, adding FillBoth.
            this
                .LayoutBounds(0.5f, 0.5f, this.AbsoluteParam().LayoutBounds.Width, this.AbsoluteParam().LayoutBounds.Height)
                .LayoutFlags(this.AbsoluteParam().LayoutFlags | AbsoluteLayoutFlags.FillBoth);
        }

        /// <summary>
        /// Gets and sets the header view.
        /// </summary>
        public View HeaderView {
            get => _headerView;
            set {
                // Assigning the same instance again does nothing, so the view is not removed and
                // re-added.
                if (ReferenceEquals(_headerView, value)) {
                    return;
                }

                if (_headerView != null) {
                    Body.Remove(_headerView);
                }

                _headerView = value;

                // Assigning null empties the slot once the old view has been removed.
                if (_headerView == null) {
                    return;
                }

                // Add appends at the end, so the header is then moved before whichever of body or
                // footer exists. For example, with only a footer present the stack becomes
                // [footer, header], and LowerBelow turns it into [header, footer].
                Body.Add(_headerView);
                _headerView.Margin(_headerPadding);


                if (BodyView != null) {
                    _headerView.LowerBelow(BodyView);
                } else if (FooterView != null) {
                    _headerView.LowerBelow(FooterView);
                }
            }
        }

        /// <summary>
        /// Gets and sets the body view.
        /// </summary>
        public View BodyView {
            get => _bodyView;
            set {
                if (ReferenceEquals(_bodyView, value)) {
                    return;
                }

                if (_bodyView != null) {
                    Body.Remove(_bodyView);
                }

                _bodyView = value;

                if (_bodyView == null) {
                    return;
                }

                Body.Add(_bodyView);
                _bodyView.Margin(_bodyPadding);

                // Both checks are needed because either neighbour may be missing. They place the
                // body after the header and before the footer.
                if (HeaderView != null) {
                    _bodyView.RaiseAbove(HeaderView);
                }

                if (FooterView != null) {
                    _bodyView.LowerBelow(FooterView);
                }
            }
        }

        /// <summary>
        /// Gets and sets the footer view.
        /// </summary>
        public View FooterView {
            get => _footerView;
            set {
                if (ReferenceEquals(_footerView, value)) {
                    return;
                }

                if (_footerView != null) {
                    Body.Remove(_footerView);
                }

                _footerView = value;

                if (_footerView == null) {
                    return;
                }

                Body.Add(_footerView);
                _footerView.Margin(_footerPadding);

                // The footer only needs to follow the last existing view: the body if present,
                // otherwise the header.
                if (BodyView != null) {
                    _footerView.RaiseAbove(BodyView);
                } else if (HeaderView != null) {
                    _footerView.RaiseAbove(HeaderView);
                }
            }
        }

        /// <summary>
        /// Typed access to base.Body. Construct writes base.Body directly because this property has
        /// only a getter.
        /// </summary>
        VStack Body => base.Body as VStack;

        void Construct(DialogVariables variables) {
            base.Body = new VStack();
            BackgroundColor = variables.BackgroundColor;
            Body.Padding = variables.Padding;
            CornerRadius = variables.CornerRadius;
            Body.Spacing = variables.Spacing;

            _headerPadding = variables.HeaderPadding;
            _bodyPadding = variables.BodyPadding;
            _footerPadding = variables.FooterPadding;

            // DefaultWidth and DefaultHeight are optional. When either is absent, that desired
            // size is left unchanged.
            var defaultWidthSet = variables.TryGetNullable("DefaultWidth", out float _defaultWidth);
            var defaultHeightSet = variables.TryGetNullable("DefaultHeight", out float _defaultHeight);
            if (defaultWidthSet) {
                DesiredWidth = _defaultWidth;
            }

            if (defaultHeightSet) {
                DesiredHeight = _defaultHeight;
            }
        }
    }
}
