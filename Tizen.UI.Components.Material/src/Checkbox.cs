/*
 * Builds a checkbox whose only child is a selectable icon, sized from the variables. Each
 * selection change is passed on to that icon.
 */
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material {
    /// <summary>
    /// Represents a checking interactive control.
    /// </summary>
    public class Checkbox : Selectable {
        /// <summary>
        /// Assigned once in Construct. Shows the checked state and receives every selection change.
        /// </summary>
        SelectableLottieImage _icon;

        /// <summary>
        /// Create a Checkbox instance.
        /// </summary>
        public Checkbox() : this(CheckboxVariables.Default) {
        }

        /// <summary>
        /// Creates a Checkbox instance with the specified variables.
        /// </summary>
        /// <param name="variables">Variables to decorate the Checkbox.</param>
        public Checkbox(CheckboxVariables variables) : base(variables) {
            Construct(variables);

            AccessibilityRole = AccessibilityRole.CheckButton;
        }

        /// <summary>
        /// [Internal, Hidden]
        /// </summary>
        protected override void OnSelectedChanged(KeyDeviceClass device) {
            base.OnSelectedChanged(device);
            // The second argument is true only when a key device caused the change. A change made
            // in code arrives with KeyDeviceClass.None and passes false.
            _icon.SetSelection(IsSelected, device != KeyDeviceClass.None);
        }

        /// <summary>
        /// [Internal, Hidden]
        /// </summary>
        public override View GetTouchEffectSecondaryTarget() {
            // Returning null means no secondary touch-effect target is offered.
            return null;
        }

        void Construct(CheckboxVariables variables) {
            // The desired size is the icon size plus padding on both sides. For example, IconWidth
            // 24 with 4 left and 4 right padding gives a width of 32.
            DesiredWidth = variables.IconWidth + variables.Padding.HorizontalThickness;
            DesiredHeight = variables.IconHeight + variables.Padding.VerticalThickness;
            ClippingMode = ClippingMode.ClipChildrenWithBoundingBox;

            // An IconGenerator from the variables wins. The default icon is used when the
            // generator is null or returns null.
            Body = new Grid {
                Padding = variables.Padding,
                Children = {
                    (variables.IconGenerator?.Invoke(variables) ?? new DefaultCheckboxIcon(variables))
                    .Self(out _icon)
                }
            };
            // These lines run after the Grid initializer because _icon is only assigned by Self
            // inside it.
            _icon.DesiredWidth = variables.IconWidth;
            _icon.DesiredHeight = variables.IconHeight;
            _icon.LayoutBounds(0.5f, 0.5f, -1.0f, -1.0f);
            _icon.LayoutFlags(AbsoluteLayoutFlags.FillBoth);
            _icon.AccessibilityHidden = true;
        }
    }
}
