/*
 * Builds the radio button icon from a shared Lottie animation. The constructor stores the selected
 * and deselected colors from the variables, then binds callbacks to the animation's inner fill and
 * outline color properties so those parts are colored as selection and deselection play.
 */
namespace Tizen.UI.Components.Material
{
    internal partial class DefaultRadioButtonIcon : SelectableLottieImage
    {
        private static readonly string s_iconResource = MaterialResourceManager.GetCommonPath("radio_button.json");
        /// <summary>
        /// Selection plays frames 0 to 19 and deselection plays frames 20 to 38.
        /// </summary>
        private static readonly ClosedRange<int> s_selectionFrames = new ClosedRange<int>(0, 19);
        private static readonly ClosedRange<int> s_deselectionFrames = new ClosedRange<int>(20, 38);
        private const string s_iconFillPath = "radio_inner.inner_fill.color";
        private const string s_iconStrokePath = "radio_outline.outline_stroke.color";
        private static readonly ClosedRange<int> s_outerColoredFrames = new ClosedRange<int>(7, 26);
        private Color _selectedColor;
        private Color _deselectedColor;

        public DefaultRadioButtonIcon(RadioButtonVariables variables) : base(s_iconResource, s_selectionFrames, s_deselectionFrames)
        {
            _selectedColor = variables.SelectedIconColor;
            _deselectedColor = variables.IconColor;

            // Token colors depend on the active theme, so the icon asks to be refreshed whenever
            // the theme changes.
            if (variables.IconColor.IsToken || variables.SelectedIconColor.IsToken)
            {
                RefreshWhenThemeChanged();
            }

            // Register colors for each dynamic value
            RegisterDynamicBackgroundColor(s_iconFillPath, SetInnerColor);
            RegisterDynamicStrokeColor(s_iconStrokePath, SetOuterColor);
        }

        /// <summary>
        /// Returns the selected color for every frame index.
        /// </summary>
        private Color SetInnerColor(int frameIndex)
        {
            return _selectedColor;
        }
    }
}
