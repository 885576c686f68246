using System;


namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Defines the Checkbox variables
    /// </summary>
    /// <since_tizen> 8 </since_tizen>
    public record CheckboxVariables : Variables, IClickableVariables
    {
        /// <summary>
        /// Each cache is filled on the first read of its property and then returned as is. A null
        /// result is fetched again on the next read.
        /// </summary>
        private static CheckboxVariables s_default;
        /// <summary>
        /// Ghost is built through MaterialComponentVariables.Current, so it reflects whichever
        /// instance is current at the first read.
        /// </summary>
        private static CheckboxVariables s_ghost;

        /// <summary>
        /// Gets the CheckboxVariables with All default values
        /// </summary>
        /// <since_tizen> 8 </since_tizen>
        public static CheckboxVariables Default => s_default ?? (s_default = MaterialComponentVariables.CheckboxDefault);

        /// <summary>
        /// Gets the CheckboxVariables with All default values for ghost
        /// </summary>
        /// <since_tizen> 8 </since_tizen>
        public static CheckboxVariables Ghost => s_ghost ?? (s_ghost = MaterialComponentVariables.Current.CreateCheckboxGhost());

        /// <inheritdoc/>
        /// <since_tizen> 8 </since_tizen>
        public UIAttachable TouchEffect { get; init; }

        /// <inheritdoc cref="Checkbox.Padding"/>
        /// <since_tizen> 8 </since_tizen>
        public Thickness Padding { get; init; }

        /// <inheritdoc cref="Checkbox.IconWidth"/>
        /// <since_tizen> 8 </since_tizen>
        public float IconWidth { get; init; }

        /// <inheritdoc cref="Checkbox.IconHeight"/>
        /// <since_tizen> 8 </since_tizen>
        public float IconHeight { get; init; }

        /// <inheritdoc cref="Checkbox.IconColor"/>
        /// <since_tizen> 8 </since_tizen>
        public Color IconColor { get; init; }

        /// <inheritdoc cref="Checkbox.SelectedIconColor"/>
        /// <since_tizen> 8 </since_tizen>
        public Color SelectedIconColor { get; init; }

        /// <inheritdoc cref="Checkbox.IconGenerator"/>
        /// <since_tizen> 8 </since_tizen>
        public Func<CheckboxVariables, SelectableLottieImage> IconGenerator { get; init; }
    }

    internal partial class DefaultCheckboxIcon : SelectableLottieImage
    {
        private static readonly string s_iconResource = MaterialResourceManager.GetCommonPath("check_box.json");
        /// <summary>
        /// Selection and deselection play frames 0–19 and 20–38 of the same check_box.json
        /// animation, so the two never share a frame.
        /// </summary>
        private static readonly ClosedRange<int> s_selectionFrames = new ClosedRange<int>(0, 19);
        private static readonly ClosedRange<int> s_deselectionFrames = new ClosedRange<int>(20, 38);
        /// <summary>
        /// Layer path inside check_box.json. It must match the file's layer names or the fill
        /// colour is not applied.
        /// </summary>
        private const string s_iconFillPath = "check_box.inner_fill.color";
        private Color _selectedColor;
        private Color _deselectedColor;

        public DefaultCheckboxIcon(CheckboxVariables variables) : base(s_iconResource, s_selectionFrames, s_deselectionFrames)
        {
            // Both colours are copied once here, so this icon keeps the colours it was built with.
            _selectedColor = variables.SelectedIconColor;
            _deselectedColor = variables.IconColor;

            // A theme refresh is requested only when at least one icon colour is a token. Two
            // plain colours stay as captured.
            if (variables.IconColor.IsToken || variables.SelectedIconColor.IsToken)
            {
                RefreshWhenThemeChanged();
            }

            // The inner fill colour at this path is supplied frame by frame by SetInnerColor.
            RegisterDynamicBackgroundColor(s_iconFillPath, SetInnerColor);
        }
    }
}
