/*
 * Defines a selectable dropdown entry made of an optional icon and a text label in a horizontal
 * stack, plus two variants that differ only in the variables they pass. DropdownItem builds the
 * stack from DropdownItemVariables. For each of background color, font family, text color and icon
 * color that has a selected value, it registers a handler that switches between the normal and
 * selected value when the selected state changes. DropdownActionItem clears those selected values
 * so none of these handlers is registered, and DropdownCheckItem defaults to the Check variables.
 */
namespace Tizen.UI.Components.Material
{
    using Tizen.UI.Layouts;

    public class DropdownActionItem : DropdownItem
    {
        public DropdownActionItem() : this(null, s_actionVariables)
        {
        }

        public DropdownActionItem(DropdownItemVariables variables) : this(null, variables)
        {
        }

        public DropdownActionItem(string text) : this(text, s_actionVariables)
        {
        }

        public DropdownActionItem(string text, DropdownItemVariables variables) : base(text, variables)
        {
        }

        /// <summary>
        /// Copy of the defaults with every selected-state value set to Color.Default or the empty
        /// string, so the checks in Construct skip all four selected-state registrations.
        /// </summary>
        private static DropdownItemVariables s_actionVariables = DropdownItemVariables.Default with
        {
            SelectedBackgroundColor = Color.Default,
            SelectedFontFamily = string.Empty,
            SelectedTextColor = Color.Default,
            SelectedIconMultipliedColor = Color.Default
        };
    }

    public class DropdownCheckItem : DropdownItem
    {
        public DropdownCheckItem() : this(null, DropdownItemVariables.Check)
        {
        }

        public DropdownCheckItem(DropdownItemVariables variables) : this(null, variables)
        {
        }

        public DropdownCheckItem(string text) : this(text, DropdownItemVariables.Check)
        {
        }

        /// <summary>
        /// Goes through the single-argument base constructor, which passes a null text, and then
        /// applies the text.
        /// </summary>
        public DropdownCheckItem(string text, DropdownItemVariables variables) : base(variables)
        {
            Text = text;
        }
    }

    public class DropdownItem : GroupSelectable, IText, IFlexibleText
    {
        /// <summary>
        /// Kept for the state handlers, which read both the normal and the selected values from it.
        /// </summary>
        private readonly DropdownItemVariables _variables;
        private HStack _innerContainer;
        private Image _icon;
        private Label _label;
        private IconPlacement _iconPlacement;
        private const float c_dropdownListMaxWidth = 640f;

        public DropdownItem() : this(null, DropdownItemVariables.Default)
        {
        }

        public DropdownItem(DropdownItemVariables variables) : this(null, variables)
        {
        }

        public DropdownItem(string text) : this(text, DropdownItemVariables.Default)
        {
        }

        public DropdownItem(string text, DropdownItemVariables variables) : base(variables)
        {
            // Must be assigned before Construct, which reads both the parameter and this field.
            _variables = variables;
            Construct(variables);
            Text = text;

            AccessibilityRole = AccessibilityRole.Button;
        }

        public float ItemSpacing
        {
            get => _innerContainer.Spacing;
            set => _innerContainer.Spacing = value;
        }

        public string Text
        {
            get => _label.Text;
            set
            {
                _label.Text = value;
                bool newVisibility = !string.IsNullOrEmpty(value);
                // The label is shown only for non-empty text, and the accessibility name follows
                // the text, including null or empty.
                if (_label.IsVisible != newVisibility) _label.IsVisible = newVisibility;
                AccessibilityName = value;
            }
        }
        /// <summary>
        /// The color, font family and icon color setters call UnsetWhenIfNotProcessing with the
        /// same names the selected-state handlers are registered under in Construct.
        /// </summary>
        public Color TextColor { get => _label.TextColor; set { _label.TextColor = value; this.UnsetWhenIfNotProcessing(nameof(TextColor)); } }
        public float FontSize { get => _label.FontSize; set => _label.FontSize = value; }
        public string FontFamily { get => _label.FontFamily; set { _label.FontFamily = value; this.UnsetWhenIfNotProcessing(nameof(FontFamily)); } }
        public AutoFontSize AutoFontSize { get => _label.AutoFontSize; set => _label.AutoFontSize = value; }
        public TextOverflow TextOverflow { get => _label.TextOverflow; set => _label.TextOverflow = value; }
        public bool SystemFontSizeScaleEnabled { get => _label.SystemFontSizeScaleEnabled; set => _label.SystemFontSizeScaleEnabled = value; }
        /// <summary>
        /// The icon is shown only while its resource URL is non-empty.
        /// </summary>
        public string IconResourceUrl { get => _icon.ResourceUrl; set { _icon.ResourceUrl = value; bool newVisibility = !string.IsNullOrEmpty(value); if (_icon.IsVisible != newVisibility) _icon.IsVisible = newVisibility; } }
        /// <summary>
        /// Moves the icon to index 0 for Leading and to index 1, after the label, otherwise; the
        /// stack holds only these two children.
        /// </summary>
        public IconPlacement IconPlacement { get => _iconPlacement; set { if (_iconPlacement == value) return; _iconPlacement = value; _innerContainer.Remove(_icon); _innerContainer.Insert(_iconPlacement == IconPlacement.Leading ? 0 : 1, _icon); } }
        public float IconWidth { get => _icon.DesiredWidth; set => _icon.DesiredWidth = value; }
        public float IconHeight { get => _icon.DesiredHeight; set => _icon.DesiredHeight = value; }
        public Color IconMultipliedColor { get => _icon.MultipliedColor; set { _icon.MultipliedColor = value; this.UnsetWhenIfNotProcessing(nameof(IconMultipliedColor)); } }
        public Thickness Padding { get => _innerContainer.Padding; set => _innerContainer.Padding = value; }

        /// <summary>
        /// Touch feedback targets the inner stack rather than the item itself.
        /// </summary>
        public override View GetTouchEffectSecondaryTarget() => _innerContainer;

        protected override void UpdateBackgroundProperty(string propertyName)
        {
            base.UpdateBackgroundProperty(propertyName);
            // Background changes get the same UnsetWhenIfNotProcessing call under BackgroundColor
            // as the text and icon properties.
            this.UnsetWhenIfNotProcessing(nameof(BackgroundColor));
        }

        private void Construct(DropdownItemVariables variables)
        {
            BackgroundColor = variables.BackgroundColor;
            CornerRadius = variables.CornerRadius;
            Body = new HStack
            {
                Padding = variables.Padding,
                Spacing = variables.ItemSpacing,
                Children =
                {
                    new Image
                    {
                        // Reads _variables, which is the same object as variables because the
                        // constructor assigns it first.
                        DesiredWidth = _variables.IconWidth, DesiredHeight = _variables.IconHeight,
                        MultipliedColor = _variables.IconMultipliedColor,
                        ResourceUrl = variables.IconResourceUrl,
                        IsVisible = !string.IsNullOrEmpty(variables.IconResourceUrl)
                    }.CenterVertical().Self(out _icon),
                    new Label {
                        FontSize = variables.FontSize, FontFamily = variables.FontFamily, TextColor = variables.TextColor,
                        HorizontalAlignment = TextAlignment.Begin,
                        VerticalAlignment = TextAlignment.Center,
                        IsVisible = false
                    }.Expand().Fill().Self(out _label)
                }
            }.Self(out _innerContainer);

            // Each registration happens only when a selected value exists; without one the
            // property keeps whatever was set, regardless of selection.
            if (!variables.SelectedBackgroundColor.IsDefault)
            {
                this.When(nameof(BackgroundColor), UIState.Selected.Changed, (s, e) => HandleBackgroundColorStyle(s, e));
            }

            if (!string.IsNullOrEmpty(_variables.SelectedFontFamily))
            {
                this.When(nameof(FontFamily), UIState.Selected.Changed, (s, e) => HandleFontFamilyStyle(s, e));
            }

            if (!_variables.SelectedTextColor.IsDefault)
            {
                this.When(nameof(TextColor), UIState.Selected.Changed, (s, e) => HandleTextColorStyle(s, e));
            }

            if (!_variables.SelectedIconMultipliedColor.IsDefault)
            {
                this.When(nameof(IconMultipliedColor), UIState.Selected.Changed, (s, e) => HandleIconMixColorStyle(s, e));
            }

            // Applied last, after the stack exists; if the value equals the field's initial value
            // the setter returns early and the icon stays first, where it was built.
            IconPlacement = variables.IconPlacement;
        }

        private void HandleBackgroundColorStyle(object sender, UIStateChangedEventArgs e)
        {
            // Each branch applies its value only if that value is set, so with a default normal
            // color the selected color stays after deselection.
            if (IsSelected)
            {
                if (!_variables.SelectedBackgroundColor.IsDefault)
                {
                    BackgroundColor = _variables.SelectedBackgroundColor;
                }
            }
            else
            {
                if (!_variables.BackgroundColor.IsDefault)
                {
                    BackgroundColor = _variables.BackgroundColor;
                }
            }
        }

        private void HandleFontFamilyStyle(object sender, UIStateChangedEventArgs e)
        {
            // Same pattern for fonts: an empty selected or normal family leaves the current family
            // unchanged.
            if (IsSelected && !string.IsNullOrEmpty(_variables.SelectedFontFamily))
            {
                FontFamily = _variables.SelectedFontFamily;
            }
            else if (!IsSelected && !string.IsNullOrEmpty(_variables.FontFamily))
            {
                FontFamily = _variables.FontFamily;
            }
        }

        private void HandleTextColorStyle(object sender, UIStateChangedEventArgs e)
        {
            if (IsSelected)
            {
                if (!_variables.SelectedTextColor.IsDefault)
                {
                    TextColor = _variables.SelectedTextColor;
                }
            }
            else
            {
                if (!_variables.TextColor.IsDefault)
                {
                    TextColor = _variables.TextColor;
                }
            }
        }

        private void HandleIconMixColorStyle(object sender, UIStateChangedEventArgs e)
        {
            if (IsSelected)
            {
                if (!_variables.SelectedIconMultipliedColor.IsDefault)
                {
                    IconMultipliedColor = _variables.SelectedIconMultipliedColor;
                }
            }
            else
            {
                if (!_variables.IconMultipliedColor.IsDefault)
                {
                    IconMultipliedColor = _variables.IconMultipliedColor;
                }
            }
        }

        /// <summary>
        /// Exposes the variables this item was built with to code in the same assembly.
        /// </summary>
        internal DropdownItemVariables DropDownItemVariables => _variables;
    }
}
