/*
 * A clickable button that shows a label followed by an icon and, when clicked, posts an anchored
 * modal at its own screen bounds. When the modal is also a selection group, the button listens for
 * its selection changes and shows the text of the selected item. Replacing the modal unsubscribes
 * from the old group and clears the text before the new one is wired in.
 */
using Tizen.UI;
using Tizen.UI.Layouts;
using Tizen.UI.Primitives2D;


namespace Tizen.UI.Components.Material
{
    public class SpinnerButton : Clickable, IFlexibleText
    {
        private Label _label;
        private Image _icon;

        /// <summary>
        /// The modal posted on click. It may or may not be a selection group.
        /// </summary>
        private IAnchoredModal _modalContent;

        private HStack _body;


        public SpinnerButton() : this(SpinnerButtonVariables.Default) { }

        public SpinnerButton(SpinnerButtonVariables variables) : base(variables)
        {
            Construct(variables);
        }


        /// <summary>
        /// Assigning the same instance does nothing. Otherwise the setter detaches the old group's
        /// handler, clears the text, attaches the new group's handler, and seeds the text from the
        /// current selection when it implements IText. A modal that is not a selection group leaves
        /// the text empty.
        /// </summary>
        public IAnchoredModal ModalContent
        {
            get
            {
                return _modalContent;
            }
            set
            {
                if (_modalContent == value)
                    return;

                if (_modalContent != null)
                {
                    if (_modalContent is ISelectionGroup group)
                    {
                        group.SelectionChanged -= OnContentSelectionChanged;
                    }
                }

                _modalContent = value;
                // Cleared before seeding, so a new group with no selection, or a non-IText
                // selection, shows empty text rather than the previous modal's.
                Text = string.Empty;

                if (_modalContent != null)
                {
                    if (_modalContent is ISelectionGroup group)
                    {
                        group.SelectionChanged += OnContentSelectionChanged;
                        if (group.Selected is Tizen.UI.IText selected)
                        {
                            Text = selected.Text;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The gap between the label and the icon inside the body stack.
        /// </summary>
        public float ItemSpacing
        {
            get
            {
                return _body.Spacing;
            }
            set
            {
                _body.Spacing = value;
            }
        }

        public string Text
        {
            get
            {
                return _label.Text;
            }
            set
            {
                _label.Text = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return _label.TextColor;
            }
            set
            {
                _label.TextColor = value;
            }
        }

        public float FontSize
        {
            get
            {
                return _label.FontSize;
            }
            set
            {
                _label.FontSize = value;
            }
        }

        public string FontFamily
        {
            get
            {
                return _label.FontFamily;
            }
            set
            {
                _label.FontFamily = value;
            }
        }

        public AutoFontSize AutoFontSize {
            get
            {
                return _label.AutoFontSize;
            }
            set
            {
                _label.AutoFontSize = value;
            }
        }

        public TextOverflow TextOverflow {
            get
            {
                return _label.TextOverflow;
            }
            set
            {
                _label.TextOverflow = value;
            }
        }

        public bool SystemFontSizeScaleEnabled {
            get
            {
                return _label.SystemFontSizeScaleEnabled;
            }
            set
            {
                _label.SystemFontSizeScaleEnabled = value;
            }
        }

        /// <summary>
        /// Maps to the icon's MultipliedColor, which the constructor seeds from
        /// IconMultipliedColor.
        /// </summary>
        public Color IconMixColor
        {
            get
            {
                return _icon.MultipliedColor;
            }
            set
            {
                _icon.MultipliedColor = value;
            }
        }

        /// <summary>
        /// Runs the base click handling first, then posts the modal using this button's window and
        /// screen bounds as its anchor. It returns true whether or not a modal is set.
        /// </summary>
        protected override bool OnClicked(KeyDeviceClass device)
        {
            base.OnClicked(device);

            ModalContent?.Post(Window.GetWindow(this), this.GetScreenBounds());

            return true;
        }

        /// <summary>
        /// Applies colors and corner radius. Each minimum or maximum size is applied only when
        /// TryGetNullable reports a value, so unset limits leave the defaults alone. The body is a
        /// centered HStack of the label followed by the icon, also kept in _body for ItemSpacing.
        /// </summary>
        private void Construct(SpinnerButtonVariables variables)
        {
            BackgroundColor = variables.BackgroundColor;
            CornerRadius = variables.CornerRadius;

            // Min and Max Size
            if (variables.TryGetNullable(nameof(variables.MinimumWidth), out float minimumWidth))
            {
                this.MinimumWidth(minimumWidth);
            }
            if (variables.TryGetNullable(nameof(variables.MinimumHeight), out float minimumHeight))
            {
                this.MinimumHeight(minimumHeight);
            }
            if (variables.TryGetNullable(nameof(variables.MaximumWidth), out float maximumWidth))
            {
                this.MaximumWidth(maximumWidth);
            }
            if (variables.TryGetNullable(nameof(variables.MaximumHeight), out float maximumHeight))
            {
                this.MaximumHeight(maximumHeight);
            }


            Body = new HStack()
            {
                Padding = variables.Padding,
                Spacing = variables.ItemSpacing,
                ItemAlignment = LayoutAlignment.Center,
                Children =
                {
                    new Label()
                    {
                        TextColor = variables.TextColor,
                        FontFamily = variables.FontFamily,
                        FontSize = variables.FontSize,
                    }.CenterVertical().Self(out _label),

                    new Image()
                    {
                        ResourceUrl = variables.IconResourceUrl,
                        DesiredWidth = variables.IconWidth,
                        DesiredHeight = variables.IconHeight,

                        MultipliedColor = variables.IconMultipliedColor
                    }.CenterVertical().Self(out _icon)
                }
            }.Self(out _body);
        }

        /// <summary>
        /// Updates the label only when the new selection implements IText. Otherwise the previous
        /// text stays.
        /// </summary>
        private void OnContentSelectionChanged(object sender, GroupSelectionChangedEventArgs e)
        {
            if (e.Current is Tizen.UI.IText text)
            {
                _label.Text = text.Text;
            }
        }
    }
}
