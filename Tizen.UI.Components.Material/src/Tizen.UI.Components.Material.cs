/*
 * Supplies the default style values for the Material component set. Each virtual Create method
 * builds a fresh variables object from the shared Material color, font, spacing, corner and icon
 * tokens. Several variant factories start from another factory's result and change a few members
 * through a with expression. The static Current property settles on one instance the first time it
 * is read, preferring the global UIVariables.Current when that is a MaterialComponentVariables, so
 * a subclass installed there can override any factory. The internal static shortcuts route through
 * Current, so every component that reads them gets the overridden values.
 */
using System.Collections.Generic;
using Tizen.UI;
using Tizen.UI.Layouts;
using Tizen.UI.Primitives2D;
using Tizen.UI.Visuals;
namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Factory for per-component style records. Every Create method is virtual and returns a new
    /// object on each call, so an override can change one component's look without touching the
    /// others.
    /// </summary>
    public class MaterialComponentVariables : UIVariables
    {
        /// <summary>
        /// Cached instance returned by Current. It is null until the first read and is never
        /// cleared here, so whatever is chosen on that first read stays in use for the life of the
        /// process.
        /// </summary>
        private static MaterialComponentVariables _current;
        /// <summary>
        /// Height in raw units shared by two factories. CreateAppBarDefault passes it through Spx()
        /// for the bar thickness. CreateBottomSheetDefault subtracts it as is from the window
        /// height.
        /// </summary>
        private const float c_actionBarHeight = 80.0f;

        /// <summary>
        /// Instance that all the internal static shortcuts below go through. Reading it never
        /// returns null, because a plain MaterialComponentVariables is created when no Material
        /// instance is registered globally.
        /// </summary>
        public static MaterialComponentVariables Current
        {
            get
            {
                // Resolve only once. Later changes to UIVariables.Current are not picked up after
                // the cache has been filled.
                if (_current == null)
                {
                    // A subclass registered as the global variables object wins, so its overridden
                    // Create methods feed every component that reads the shortcuts.
                    if (UIVariables.Current is MaterialComponentVariables variables)
                    {
                        _current = variables;
                    }
                    else
                    {
                        // Fallback when the global object is missing or of another type. The base
                        // factories are used and the global object is left unchanged.
                        _current = new MaterialComponentVariables();
                    }
                }
                // Returns the cached instance. On the second and later reads this is the only step
                // that runs.
                return _current;
            }
        }

        /// <summary>
        /// These static shortcuts are computed properties, not stored values. Each read calls the
        /// Create method again on Current, so with the factories shown every read builds a new
        /// object. Changing one result therefore never leaks into another component.
        /// </summary>
        internal static LabelVariables LabelDefault => Current.CreateLabelDefault();
        internal static InputFieldVariables InputFieldDefault => Current.CreateInputFieldDefault();
        internal static InputEditorVariables InputEditorDefault => Current.CreateInputEditorDefault();
        internal static ButtonVariables ButtonDefault => Current.CreateButtonDefault();
        internal static ButtonVariables ButtonFlat => Current.CreateButtonFlat();
        internal static IconButtonVariables IconButtonDefault => Current.CreateIconButtonDefault();
        internal static SwitchVariables SwitchDefault => Current.CreateSwitchDefault();
        internal static CardVariables CardDefault => Current.CreateCardDefault();
        internal static DividerVariables DividerDefault => Current.CreateDividerDefault();
        internal static RadioButtonVariables RadioButtonDefault => Current.CreateRadioButtonDefault();
        internal static CheckboxVariables CheckboxDefault => Current.CreateCheckboxDefault();
        internal static TabBarVariables TabBarDefault => Current.CreateTabBarDefault();
        internal static TabItemVariables TabItemDefault => Current.CreateTabItemDefault();
        internal static ProgressBarVariables ProgressBarDefault => Current.CreateProgressBarDefault();
        internal static ProgressCircleVariables ProgressCircleDefault => Current.CreateProgressCircleDefault();
        internal static ToastVariables ToastDefault => Current.CreateToastDefault();
        internal static SnackBarVariables SnackBarDefault => Current.CreateSnackBarDefault();
        internal static SliderVariables SliderDefault => Current.CreateSliderDefault();
        internal static LevelBarVariables LevelBarDefault => Current.CreateLevelBarDefault();
        internal static AppBarVariables AppBarDefault => Current.CreateAppBarDefault();
        /// <summary>
        /// ActionButton, BackButton and MoreButton share one base. The back and more variants are
        /// copies of CreateActionButton that only swap the icon.
        /// </summary>
        internal static IconButtonVariables ActionButton => Current.CreateActionButton();
        internal static IconButtonVariables BackButton => Current.CreateBackButton();
        internal static IconButtonVariables MoreButton => Current.CreateMoreButton();
        internal static TitleVariables TitleDefault => Current.CreateTitleDefault();
        internal static DoubleTitleVariables DoubleTitleDefault => Current.CreateDoubleTitleDefault();
        /// <summary>
        /// FAB and GoToTOp use the floating action button and go-to-top factories further down,
        /// which bring their own background, corner and shadow values.
        /// </summary>
        internal static IconButtonVariables FAB => Current.CreateFloatingActionButton();
        internal static IconButtonVariables GoToTOp => Current.CreateGoToTopButton();
        internal static ScrollBarVariables ScrollBarDefault => Current.CreateScrollBarDefault();
        internal static DialogContainerVariables DialogContainerDefault => Current.CreateDialogContainerDefault();
        internal static DialogVariables DialogDefault => Current.CreateDialogDefault();
        internal static AlertDialogVariables AlertDialogDefault => Current.CreateAlertDialogDefault();
        internal static DrawerItemVariables DrawerItemDefault => Current.CreateDrawerItemDefault();
        internal static ModalDrawerVariables ModalDrawerDefault => Current.CreateModalDrawerDefault();
        internal static StaticDrawerVariables StaticDrawerDefault => Current.CreateStaticDrawerDefault();
        internal static PickerVariables PickerDefault => Current.CreatePickerDefault();
        internal static BottomSheetContainerVariables BottomSheetContainerDefault => Current.CreateBottomSheetContainerDefault();
        internal static BottomSheetVariables BottomSheetDefault => Current.CreateBottomSheetDefault();
        /// <summary>
        /// The dot shortcut and the indicator shortcut are separate records. The dot record styles
        /// each item, and the indicator record only sets the gap between items.
        /// </summary>
        internal static PageIndicatorDotVariables PageIndicatorDot => Current.CreatePageIndicatorDot();
        internal static PageIndicatorVariables PageIndicator => Current.CreatePageIndicator();

        /// <summary>
        /// Plain text defaults: regular-weight Material font at size 24 with a near-black opaque
        /// color given as RGBA fractions. The input field and editor factories repeat the same
        /// font, size and text color.
        /// </summary>
        public virtual LabelVariables CreateLabelDefault()
        {
            return new LabelVariables
            {
                FontFamily = MaterialFont.Normal400,
                FontSize = 24f,
                TextColor = new Color(0.04f, 0.05f, 0.13f, 1f),
            };
        }

        /// <summary>
        /// Same text settings as the label, plus a light gray placeholder color. Keep it aligned
        /// with CreateInputEditorDefault if either one changes.
        /// </summary>
        public virtual InputFieldVariables CreateInputFieldDefault()
        {
            return new InputFieldVariables
            {
                FontFamily = MaterialFont.Normal400,
                FontSize = 24f,
                TextColor = new Color(0.04f, 0.05f, 0.13f, 1f),
                PlaceholderColor = new Color(0.79f, 0.79f, 0.79f, 1f),
            };
        }

        /// <summary>
        /// Multi-line editor defaults. The values match the single-line input field exactly, but
        /// the two records are built separately, so a change to one factory does not reach the
        /// other.
        /// </summary>
        public virtual InputEditorVariables CreateInputEditorDefault()
        {
            return new InputEditorVariables
            {
                FontFamily = MaterialFont.Normal400,
                FontSize = 24f,
                TextColor = new Color(0.04f, 0.05f, 0.13f, 1f),
                PlaceholderColor = new Color(0.79f, 0.79f, 0.79f, 1f),
            };
        }

        /// <summary>
        /// Filled button: basic recoil touch effect, primary background and a semibold small font.
        /// The progress icon is a Lottie file resolved through
        /// MaterialResourceManager.GetCommonPath, sized 26 through Spx() on both axes.
        /// CreateButtonFlat starts from this record.
        /// </summary>
        public virtual ButtonVariables CreateButtonDefault()
        {
            return new ButtonVariables
            {
                TouchEffect = RecoilEffect.Basic,
                CornerRadius = new CornerRadius(0.5f, true),
                Padding = new Thickness(MaterialSpacing.Sm80, MaterialSpacing.Sm60),
                BackgroundColor = MaterialColor.Primary,
                TextColor = MaterialColor.OnSurfaceContainerFixed,
                FontSize = MaterialFontSize.Sm,
                FontFamily = MaterialFont.Normal600,
                ProgressIconWidth = 26f.Spx(),
                ProgressIconHeight = 26f.Spx(),
                ProgressIconResourceUrl = MaterialResourceManager.GetCommonPath("progress_mono.json"),
            };
        }

        /// <summary>
        /// Text-only variant of the default button, made through a with expression, so the progress
        /// icon, font and corner settings are carried over. The background becomes transparent and
        /// padding drops to zero. The touch area and the recoil overlay are widened instead: the
        /// overlay uses a float padding, while TouchEdgeInsets casts the same sizes to int, which
        /// drops any fraction (for example 16.5 becomes 16).
        /// </summary>
        public virtual ButtonVariables CreateButtonFlat()
        {
            return CreateButtonDefault() with
            {
                TouchEffect = new RecoilEffect
                {
                    InheritCornerRadius = false,
                    CornerRadius = new CornerRadius(0.5f, true),
                    OverlayPadding = new Thickness(MaterialSpacing.Md400, 16.5f.Spx()),
                },
                TouchEdgeInsets = new Thickness((int)MaterialSpacing.Md400, (int)16.5f.Spx(), (int)MaterialSpacing.Md400, (int)16.5f.Spx()),
                Padding = Thickness.Zero,
                BackgroundColor = Color.Transparent,
                TextColor = MaterialColor.PrimaryHigh,
            };
        }

        /// <summary>
        /// Round button whose sizes are plain floats, not passed through Spx(): a 72 by 72 default
        /// with a 44 icon and a 36 progress icon. The icon is tinted through IconMultipliedColor
        /// rather than a text color.
        /// </summary>
        public virtual CircleButtonVariables CreateCircleButtonDefault()
        {
            return new CircleButtonVariables
            {
                TouchEffect = RecoilEffect.Basic,
                BackgroundColor = MaterialColor.Primary,
                DefaultWidth = 72f,
                DefaultHeight = 72f,
                IconWidth = 44f,
                IconHeight = 44f,
                IconMultipliedColor = MaterialColor.OnSurfaceContainerFixed,
                ProgressIconWidth = 36f,
                ProgressIconHeight = 36f,
                ProgressIconResourceUrl = MaterialResourceManager.GetCommonPath("progress_mono.json"),
            };
        }

        /// <summary>
        /// Icon-only button with circular recoil and no padding. The 56 icon size set through Spx()
        /// makes up the whole visible button.
        /// </summary>
        public virtual IconButtonVariables CreateIconButtonDefault()
        {
            return new IconButtonVariables
            {
                TouchEffect = RecoilEffect.Circle,
                Padding = Thickness.Zero,
                IconWidth = 56f.Spx(),
                IconHeight = 56f.Spx(),
                IconMultipliedColor = MaterialColor.OnSurfaceContainerHighest,
            };
        }

        /// <summary>
        /// The switch and its recoil overlay both use a padding of 10 through Spx(). This makes the
        /// pressed highlight extend exactly as far as the padded touch area around the 56 by 32
        /// track. The thumb is inset 3.25 on every side within the track.
        /// </summary>
        public virtual SwitchVariables CreateSwitchDefault()
        {
            return new SwitchVariables
            {
                TouchEffect = new RecoilEffect
                {
                    OverlayPadding = new Thickness(10f.Spx()),
                },
                Padding = new Thickness(10f.Spx()),
                TrackWidth = 56f.Spx(),
                TrackHeight = 32f.Spx(),
                ThumbPadding = new Thickness(3.25f.Spx()),
                TrackColor = MaterialColor.SurfaceContainerHighest,
                TrackSelectedColor = MaterialColor.Primary,
                ThumbColor = MaterialColor.OnPrimary,
            };
        }

        /// <summary>
        /// Cards get only a corner radius and a surface background. Every other card property is
        /// left at the default of CardVariables.
        /// </summary>
        public virtual CardVariables CreateCardDefault()
        {
            return new CardVariables
            {
                CornerRadius = MaterialCorner.Xl,
                BackgroundColor = MaterialColor.Surface,
            };
        }

        /// <summary>
        /// Single-pixel-style separator: thickness 1 through Spx() in the outline variant color.
        /// </summary>
        public virtual DividerVariables CreateDividerDefault()
        {
            return new DividerVariables
            {
                Color = MaterialColor.OutlineVariant,
                Thickness = 1f.Spx(),
            };
        }

        /// <summary>
        /// Radio icon of 36 inside 8 of padding on each side, giving a touch target of 52 before
        /// Spx() scaling. The icon is tinted differently when selected and when not.
        /// </summary>
        public virtual RadioButtonVariables CreateRadioButtonDefault()
        {
            return new RadioButtonVariables
            {
                TouchEffect = RecoilEffect.Circle,
                Padding = new Thickness(8f.Spx()),
                IconWidth = 36f.Spx(),
                IconHeight = 36f.Spx(),
                IconColor = MaterialColor.OnSurfaceVariant,
                SelectedIconColor = MaterialColor.Primary,
            };
        }

        /// <summary>
        /// Copies the default radio record and replaces only the icon generator. The generator
        /// ignores its argument and builds a new SelectableLottieImage on every call, from the
        /// ghost animation with two adjacent frame ranges: 0 to 19 and 20 to 38.
        /// </summary>
        public virtual RadioButtonVariables CreateRadioButtonGhost()
        {
            return CreateRadioButtonDefault() with
            {
                IconGenerator = v => new SelectableLottieImage(
                    MaterialResourceManager.GetCommonPath("radio_button_ghost.json"),
                    new ClosedRange<int>(0, 19),
                    new ClosedRange<int>(20, 38)),
            };
        }

        /// <summary>
        /// Same geometry as the radio button, 36 icon plus 8 padding with circular recoil. Only the
        /// unselected icon color differs.
        /// </summary>
        public virtual CheckboxVariables CreateCheckboxDefault()
        {
            return new CheckboxVariables
            {
                TouchEffect = RecoilEffect.Circle,
                Padding = new Thickness(8f.Spx()),
                IconWidth = 36f.Spx(),
                IconHeight = 36f.Spx(),
                IconColor = MaterialColor.SurfaceContainerHigher,
                SelectedIconColor = MaterialColor.Primary,
            };
        }

        /// <summary>
        /// Ghost checkbox: the default checkbox copied with a generator that loads the checkbox
        /// ghost animation. It uses the same two frame ranges as the radio ghost, so both controls
        /// animate over the same frame counts.
        /// </summary>
        public virtual CheckboxVariables CreateCheckboxGhost()
        {
            return CreateCheckboxDefault() with
            {
                IconGenerator = v => new SelectableLottieImage(
                    MaterialResourceManager.GetCommonPath("check_box_ghost.json"),
                    new ClosedRange<int>(0, 19),
                    new ClosedRange<int>(20, 38)),
            };
        }

        /// <summary>
        /// Horizontal tab strip: large side padding, no vertical padding, and a medium gap between
        /// items.
        /// </summary>
        public virtual TabBarVariables CreateTabBarDefault()
        {
            return new TabBarVariables
            {
                ItemSpacing = MaterialSpacing.Md100,
                Padding = new Thickness(MaterialSpacing.Lg1000, 0f),
                BackgroundColor = MaterialColor.SurfaceContainer,
            };
        }

        /// <summary>
        /// Bottom-docked tab bar: a copy of the default that adds a 1-unit top border line in the
        /// low outline color. The spacing, padding and background are inherited unchanged.
        /// </summary>
        public virtual TabBarVariables CreateTabBarBottom()
        {
            return CreateTabBarDefault() with
            {
                TopBorderlineWidth = 1f,
                TopBorderlineColor = MaterialColor.OutlineLow,
            };
        }

        /// <summary>
        /// Tab items have a fixed default height of 88 through Spx() and a transparent background.
        /// A regular font switches to semibold when the item is selected. The icon corner radius is
        /// zero.
        /// </summary>
        public virtual TabItemVariables CreateTabItemDefault()
        {
            return new TabItemVariables
            {
                TouchEffect = RecoilEffect.Basic,
                ItemSpacing = 0f.Spx(),
                CornerRadius = MaterialCorner.Xs,
                Padding = Thickness.Zero,
                DefaultHeight = 88f.Spx(),
                BackgroundColor = Color.Transparent,
                FontSize = MaterialFontSize.Xs2,
                FontFamily = MaterialFont.Normal400,
                SelectedFontFamily = MaterialFont.Normal600,
                TextColor = MaterialColor.OnSurface,
                IconWidth = 36f.Spx(),
                IconHeight = 36f.Spx(),
                IconMultipliedColor = MaterialColor.OnSurfaceContainerHigher,
                IconCornerRadius = CornerRadius.Zero,
            };
        }

        /// <summary>
        /// Linear progress. The vertical padding equals the track thickness (both Sm50), so the
        /// bar's total height is three times the track. The divider uses a translucent surface
        /// color.
        /// </summary>
        public virtual ProgressBarVariables CreateProgressBarDefault()
        {
            return new ProgressBarVariables
            {
                Padding = new Thickness(0f, MaterialSpacing.Sm50),
                TrackThickness = MaterialSpacing.Sm50,
                TrackColor = MaterialColor.ToneOnToneHigh,
                TrailColor = MaterialColor.Primary,
                DividerColor = MaterialColor.SurfaceContainerTranslucent,
            };
        }

        /// <summary>
        /// Circular progress at a 296 by 296 default size through Spx(). The track is the
        /// tone-on-tone color passed through MultiplyAlpha(0.4f), so it reads as a dimmed ring
        /// under the primary trail.
        /// </summary>
        public virtual ProgressCircleVariables CreateProgressCircleDefault()
        {
            return new ProgressCircleVariables
            {
                Padding = new Thickness(0f),
                TrackColor = MaterialColor.ToneOnToneHigh.MultiplyAlpha(0.4f),
                TrailColor = MaterialColor.Primary,
                DefaultWidth = 296f.Spx(),
                DefaultHeight = 296f.Spx(),
            };
        }

        /// <summary>
        /// Timer ring sharing the progress circle's size and track color. It adds a red trail color
        /// for the warning state and a surface color for the paused state.
        /// </summary>
        public virtual ProgressTimerVariables CreateProgressTimerDefault()
        {
            return new ProgressTimerVariables
            {
                TrackColor = MaterialColor.ToneOnToneHigh.MultiplyAlpha(0.4f),
                TrailColor = MaterialColor.Primary,
                WarningTrailColor = MaterialColor.Red,
                PausedTrailColor = MaterialColor.SurfaceContainer,
                DefaultWidth = 296f.Spx(),
                DefaultHeight = 296f.Spx(),
            };
        }

        /// <summary>
        /// Reads Window.Default's size at call time, so the limits match the window as it is when
        /// the record is built. For a 1920 by 1080 window this gives a maximum width of 1920 × 0.68
        /// = 1305.6 and a bottom offset of 1080 / 20 = 54. The height cap stays at 112 through
        /// Spx().
        /// </summary>
        public virtual ToastVariables CreateToastDefault()
        {
            Size windowSize = Window.Default.GetSize();
            return new ToastVariables
            {
                MaximumWidth = windowSize.Width * 0.68f,
                MaximumHeight = 112f.Spx(),
                BottomOffset = windowSize.Height / 20f,
                ItemSpacing = MaterialSpacing.Sm80,
                CornerRadius = MaterialCorner.Xs2,
                Padding = new Thickness(MaterialSpacing.Md400, MaterialSpacing.Sm80),
                BackgroundColor = MaterialColor.InverseSurface,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 32f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 16f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
                TextColor = MaterialColor.InverseOnSurface,
                FontSize = MaterialFontSize.Sm,
                FontFamily = MaterialFont.Normal400,
                IconWidth = 36f.Spx(),
                IconHeight = 36f.Spx(),
                IconCornerRadius = CornerRadius.Zero,
            };
        }

        /// <summary>
        /// Also reads the window size when called, using the same 0.68 width and height / 20 offset
        /// as the toast. The bar moves from the small initial size toward its minimum size. The
        /// Expand values (height 141, its own padding and spacing) replace the normal ones when it
        /// grows, and it never goes beyond 182 in height. The shadow pair is a new list on each
        /// call.
        /// </summary>
        public virtual SnackBarVariables CreateSnackBarDefault()
        {
            Size windowSize = Window.Default.GetSize();
            return new SnackBarVariables
            {
                InitialWidth = 10f.Spx(),
                InitialHeight = 10f.Spx(),
                MinimumWidth = 72f.Spx(),
                MinimumHeight = 72f.Spx(),
                ExpandHeight = 141f.Spx(),
                MaximumWidth = windowSize.Width * 0.68f,
                MaximumHeight = 182f.Spx(),
                BottomOffset = windowSize.Height / 20f,
                ItemSpacing = MaterialSpacing.Md100,
                ExpandItemSpacing = MaterialSpacing.Sm80,
                CornerRadius = MaterialCorner.Xs2,
                Padding = new Thickness(MaterialSpacing.Md400, 0f, MaterialSpacing.Xs40, 0f),
                ExpandPadding = new Thickness(MaterialSpacing.Md400, MaterialSpacing.Sm80),
                BackgroundColor = MaterialColor.InverseSurface,
                TextColor = MaterialColor.InverseOnSurface,
                TextFontSize = MaterialFontSize.Sm,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 32f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 16f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
                ButtonHeight = 56f.Spx(),
                ButtonPadding = new Thickness(MaterialSpacing.Md100, 0f),
                ButtonFontSize = MaterialFontSize.Xs,
                ButtonFontColor = MaterialColor.InversePrimary,
            };
        }

        /// <summary>
        /// The padding of 18 above and below, through Spx(), leaves room around the 16-high track
        /// for the 4 by 44 handle. The handle shares the trail's primary color.
        /// </summary>
        public virtual SliderVariables CreateSliderDefault()
        {
            return new SliderVariables
            {
                Padding = new Thickness(0f, 18f.Spx()),
                TrackThickness = 16f.Spx(),
                TrackColor = MaterialColor.SecondaryContainer,
                TrailColor = MaterialColor.Primary,
                HandleWidth = 4f.Spx(),
                HandleHeight = 44f.Spx(),
                HandleColor = MaterialColor.Primary,
            };
        }

        /// <summary>
        /// Like the slider but with a thinner 14 track and 19 of vertical padding. Both the track
        /// plus padding and the handle come to 52 before Spx() scaling. It adds dividers in the
        /// primary color, offset 3 through Spx().
        /// </summary>
        public virtual LevelBarVariables CreateLevelBarDefault()
        {
            return new LevelBarVariables
            {
                Padding = new Thickness(0f, 19f.Spx()),
                TrackThickness = 14f.Spx(),
                TrackColor = MaterialColor.SecondaryContainer,
                TrailColor = MaterialColor.Primary,
                HandleWidth = 4f.Spx(),
                HandleHeight = 44f.Spx(),
                HandleColor = MaterialColor.Primary,
                DividerColor = MaterialColor.Primary,
                DividerOffset = 3f.Spx(),
            };
        }

        /// <summary>
        /// The bar thickness is the shared 80-unit constant through Spx(). The title-to-actions gap
        /// is the sum of two spacing tokens (Xs40 + Md100). All leading, title and action content
        /// share one color through UnifiedContentColor.
        /// </summary>
        public virtual AppBarVariables CreateAppBarDefault()
        {
            return new AppBarVariables
            {
                BackgroundColor = MaterialColor.Background,
                Thickness = c_actionBarHeight.Spx(),
                Padding = new Thickness(MaterialSpacing.Sm80, 0f),
                ExtraTitleStartPadding = MaterialSpacing.Md100,
                SpaceBetweenLeadingAndTitle = 4f.Spx(),
                SpaceBetweenTitleAndActionButtons = MaterialSpacing.Xs40 + MaterialSpacing.Md100,
                SpaceBetweenActionButtonsTrailing = MaterialSpacing.Xs40,
                ActionButtonSpacing = MaterialSpacing.Xs40,
                UnifiedContentColor = MaterialColor.OnSurfaceContainerHighest,
            };
        }

        /// <summary>
        /// Overlay variant of the default app bar: only the background and the unified content
        /// color change. Padding, thickness and gaps stay as in CreateAppBarDefault.
        /// </summary>
        public virtual AppBarVariables CreateAppBarTransparent()
        {
            return CreateAppBarDefault() with
            {
                BackgroundColor = Color.Transparent,
                UnifiedContentColor = MaterialColor.OnSurfaceContainerFixedVariantBright,
            };
        }

        /// <summary>
        /// App bar action icon: a 40 icon with 6 of padding on each side, so the button is 52
        /// across before Spx() scaling. It is the base for the back and more buttons.
        /// </summary>
        public virtual IconButtonVariables CreateActionButton()
        {
            return new IconButtonVariables
            {
                TouchEffect = RecoilEffect.Circle,
                Padding = new Thickness(6f.Spx()),
                IconWidth = 40f.Spx(),
                IconHeight = 40f.Spx(),
                IconMultipliedColor = MaterialColor.OnSurfaceContainerHighest,
            };
        }

        /// <summary>
        /// Back button: a copy of the action button with the back-arrow icon set. Changing
        /// CreateActionButton changes this one too.
        /// </summary>
        public virtual IconButtonVariables CreateBackButton()
        {
            return CreateActionButton() with
            {
                IconResourceUrl = MaterialIcon.ArrowBack,
            };
        }

        /// <summary>
        /// Overflow menu button: the action button copied with the vertical more icon. As with the
        /// back button, only IconResourceUrl differs.
        /// </summary>
        public virtual IconButtonVariables CreateMoreButton()
        {
            return CreateActionButton() with
            {
                IconResourceUrl = MaterialIcon.MoreVertical,
            };
        }

        /// <summary>
        /// Single-line app bar title: large semibold text that ends in an ellipsis when it does not
        /// fit.
        /// </summary>
        public virtual TitleVariables CreateTitleDefault()
        {
            return new TitleVariables
            {
                FontSize = MaterialFontSize.Lg,
                FontFamily = MaterialFont.Normal600,
                TextColor = MaterialColor.OnSurfaceContainerHighest,
                TextOverflow = TextOverflow.Ellipsis,
            };
        }

        /// <summary>
        /// Two stacked lines with no gap between them. Both are semibold and ellipsized. The
        /// subtitle uses the title color with its alpha multiplied by 0.6 and a smaller font size.
        /// </summary>
        public virtual DoubleTitleVariables CreateDoubleTitleDefault()
        {
            return new DoubleTitleVariables
            {
                ItemSpacing = 0f,
                TitleFontSize = MaterialFontSize.Sm,
                TitleFontFamily = MaterialFont.Normal600,
                TitleColor = MaterialColor.OnSurfaceContainerHighest,
                TitleTextOverflow = TextOverflow.Ellipsis,
                SubtitleFontSize = MaterialFontSize.Xs2,
                SubtitleFontFamily = MaterialFont.Normal600,
                SubtitleColor = MaterialColor.OnSurfaceContainerHighest.MultiplyAlpha(0.6f),
                SubtitleTextOverflow = TextOverflow.Ellipsis,
            };
        }

        /// <summary>
        /// The recoil effect does not inherit the button's corner and instead sets the same 28
        /// radius. This keeps the pressed overlay matching the rounded-square container. The two
        /// shadows are a tight one and a softer one dropped 2.5 down.
        /// </summary>
        public virtual IconButtonVariables CreateFloatingActionButton()
        {
            return new IconButtonVariables
            {
                TouchEffect = new RecoilEffect
                {
                    InheritCornerRadius = false,
                    CornerRadius = new CornerRadius(28f),
                },
                BackgroundColor = MaterialColor.PrimaryContainer,
                CornerRadius = new CornerRadius(28f),
                Padding = new Thickness(MaterialSpacing.Sm80),
                IconWidth = 36f.Spx(),
                IconHeight = 36f.Spx(),
                IconMultipliedColor = MaterialColor.OnPrimaryContainer,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 2f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 2.5f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
            };
        }

        /// <summary>
        /// Small round button using plain float sizes (40 default, 24 icon, 8 padding). The icon
        /// plus padding on both sides exactly fills the 40 default size. The icon is preset to
        /// VerticalAlignTop, and a full corner radius makes it round.
        /// </summary>
        public virtual IconButtonVariables CreateGoToTopButton()
        {
            return new IconButtonVariables
            {
                TouchEffect = RecoilEffect.Circle,
                BackgroundColor = MaterialColor.SurfaceBrightest,
                CornerRadius = MaterialCorner.Full,
                DefaultWidth = 40f,
                DefaultHeight = 40f,
                IconWidth = 24f,
                IconHeight = 24f,
                Padding = new Thickness(8f),
                IconMultipliedColor = MaterialColor.OnSurfaceContainerHighest,
                IconResourceUrl = MaterialIcon.VerticalAlignTop,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 2f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 2.5f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
            };
        }

        /// <summary>
        /// Thin scroll bar: thickness 4, with corners and margin taken from the spacing tokens.
        /// </summary>
        public virtual ScrollBarVariables CreateScrollBarDefault()
        {
            return new ScrollBarVariables
            {
                BarThickness = 4f,
                BarCornerRadius = new CornerRadius(MaterialSpacing.Xs10),
                BarColor = MaterialColor.SurfaceContainerHigher,
                BarMargin = new Thickness(MaterialSpacing.Sm50),
            };
        }

        /// <summary>
        /// Dialog backdrop: scrim color with a blur of 50.
        /// </summary>
        public virtual DialogContainerVariables CreateDialogContainerDefault()
        {
            return new DialogContainerVariables
            {
                ScrimColor = MaterialColor.ScrimDefault,
                ScrimBlur = 50f,
            };
        }

        /// <summary>
        /// Dialog card with a default width of 908 through Spx(). Horizontal spacing is pushed into
        /// the header, body and footer paddings, while the outer padding only sets the top and
        /// bottom. The footer also gets extra top space of Sm60.
        /// </summary>
        public virtual DialogVariables CreateDialogDefault()
        {
            return new DialogVariables
            {
                DefaultWidth = 908.Spx(),
                BackgroundColor = MaterialColor.SurfaceContainerTranslucentLow,
                Padding = new Thickness(0f, MaterialSpacing.Md500, 0f, MaterialSpacing.Md400),
                Spacing = MaterialSpacing.Sm60,
                HeaderPadding = new Thickness(MaterialSpacing.Lg700, 0f),
                BodyPadding = new Thickness(MaterialSpacing.Lg700, 0f),
                FooterPadding = new Thickness(MaterialSpacing.Lg700, MaterialSpacing.Sm60, MaterialSpacing.Lg700, 0f),
                CornerRadius = MaterialCorner.Xl,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 32f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 16f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
            };
        }

        /// <summary>
        /// Repeats every dialog value from CreateDialogDefault as a separate record, then adds
        /// title, message and action button styling. The action buttons have a minimum size of 144
        /// by 64 through Spx(), fully rounded corners and a spacing of Md400 between them.
        /// </summary>
        public virtual AlertDialogVariables CreateAlertDialogDefault()
        {
            return new AlertDialogVariables
            {
                DefaultWidth = 908.Spx(),
                BackgroundColor = MaterialColor.SurfaceContainerTranslucentLow,
                Padding = new Thickness(0f, MaterialSpacing.Md500, 0f, MaterialSpacing.Md400),
                Spacing = MaterialSpacing.Sm60,
                HeaderPadding = new Thickness(MaterialSpacing.Lg700, 0f),
                BodyPadding = new Thickness(MaterialSpacing.Lg700, 0f),
                FooterPadding = new Thickness(MaterialSpacing.Lg700, MaterialSpacing.Sm60, MaterialSpacing.Lg700, 0f),
                CornerRadius = MaterialCorner.Xl,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 32f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 16f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
                TitleTextColor = MaterialColor.OnSurfaceContainerHighest,
                TitleFontSize = MaterialFontSize.Lg,
                TitleFontFamily = MaterialFont.Normal600,
                MessageTextColor = MaterialColor.OnSurfaceContainerHigher,
                MessageFontSize = MaterialFontSize.Sm,
                MessageFontFamily = MaterialFont.Normal400,
                ActionButtonTextColor = MaterialColor.Primary,
                ActionButtonFontSize = MaterialFontSize.Sm2,
                ActionButtonFontFamily = MaterialFont.Normal600,
                ActionButtonMinimumWidth = 144.Spx(),
                ActionButtonMinimumHeight = 64.Spx(),
                ActionButtonCornerRadius = MaterialCorner.Full,
                ActionButtonPadding = new Thickness(MaterialSpacing.Md200, MaterialSpacing.Xs20),
                ActionButtonBackgroundColor = MaterialColor.SurfaceContainerHigh,
                ActionButtonSpacing = MaterialSpacing.Md400,
            };
        }

        /// <summary>
        /// Drawer entry: list-style recoil and a transparent background that switches to a selected
        /// surface color. The text is regular weight at the medium size.
        /// </summary>
        public virtual DrawerItemVariables CreateDrawerItemDefault()
        {
            return new DrawerItemVariables
            {
                TouchEffect = RecoilEffect.List,
                CornerRadius = MaterialCorner.Sm2,
                Padding = new Thickness(MaterialSpacing.Md100, MaterialSpacing.Xs30),
                BackgroundColor = Color.Transparent,
                SelectedBackgroundColor = MaterialColor.SelectedOnSurfaceVariant,
                TextColor = MaterialColor.OnSurfaceContainerHighest,
                FontFamily = MaterialFont.Normal400,
                FontSize = MaterialFontSize.Md,
            };
        }

        /// <summary>
        /// The panel covers 0.7 of the available space here, against 0.25 in the static drawer.
        /// Only the second corner value of the drawer is rounded (Md300); the other three are zero.
        /// </summary>
        public virtual ModalDrawerVariables CreateModalDrawerDefault()
        {
            return new ModalDrawerVariables
            {
                BackgroundColor = MaterialColor.Background,
                DrawerPadding = new Thickness(20f.Spx()),
                DrawerItemSpacing = MaterialSpacing.Md100,
                DrawerCornerRadius = new CornerRadius(0f, MaterialSpacing.Md300, 0f, 0f),
                DrawerColor = MaterialColor.InverseOnSurfaceContainer,
                DrawerRatio = 0.7f,
            };
        }

        /// <summary>
        /// Same values as the modal drawer except DrawerRatio, which is 0.25. The two records are
        /// built separately, so a shared change has to be made in both.
        /// </summary>
        public virtual StaticDrawerVariables CreateStaticDrawerDefault()
        {
            return new StaticDrawerVariables
            {
                BackgroundColor = MaterialColor.Background,
                DrawerPadding = new Thickness(20f.Spx()),
                DrawerItemSpacing = MaterialSpacing.Md100,
                DrawerCornerRadius = new CornerRadius(0f, MaterialSpacing.Md300, 0f, 0f),
                DrawerColor = MaterialColor.InverseOnSurfaceContainer,
                DrawerRatio = 0.25f,
            };
        }

        /// <summary>
        /// Picker items use a regular font, and the centered item switches to semibold. Both share
        /// one text color.
        /// </summary>
        public virtual PickerVariables CreatePickerDefault()
        {
            return new PickerVariables
            {
                ItemTextColor = MaterialColor.OnSurfaceContainerHighest,
                ItemFontFamily = MaterialFont.Normal400,
                CenterItemFontFamily = MaterialFont.Normal600,
            };
        }

        /// <summary>
        /// Bottom sheet backdrop: the same scrim and blur as the dialog container, plus a flick
        /// velocity of 10.
        /// </summary>
        public virtual BottomSheetContainerVariables CreateBottomSheetContainerDefault()
        {
            return new BottomSheetContainerVariables
            {
                ScrimColor = MaterialColor.ScrimDefault,
                ScrimBlur = 50f,
                FlickVelocity = 10f,
            };
        }

        /// <summary>
        /// The maximum height is the window height at call time minus the raw 80-unit constant; for
        /// a 1080-high window that is 1000. The default anchor index 1 selects 520 from the anchors
        /// 348 and 520. The background is a packed color with alpha 0.8, blurred by 50. Only the
        /// first two corner values are rounded (28).
        /// </summary>
        public virtual BottomSheetVariables CreateBottomSheetDefault()
        {
            Size windowSize = Window.Default.GetSize();
            return new BottomSheetVariables
            {
                MinimumHeight = 0f,
                MaximumHeight = windowSize.Height - c_actionBarHeight,
                Anchors = new float[] { 348f, 520f },
                DefaultAnchorIndex = 1,
                BorderlineWidth = 1f,
                BorderlineOffset = -1f,
                BorderlineColor = MaterialColor.SurfaceContainerTranslucentSemi,
                BackgroundColor = new Color(0xFCFCFFu, 0.8f),
                BackgroundBlur = 50f,
                CornerRadius = new CornerRadius(28f, 28f, 0f, 0f),
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 2f, Color = MaterialColor.ShadowVariant, CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 8f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 2.5f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
                HeaderHeight = 20f,
                DragHandleWidth = 44f,
                DragHandleHeight = 4f,
                DragHandleColor = MaterialColor.SurfaceContainerHighest,
                DragHandleCornerRadius = new CornerRadius(2f),
            };
        }

        /// <summary>
        /// Dropdown popup at least 208 wide with a blurred background. Its two shadows are black
        /// with alpha 0.05 and 0.1 rather than the shadow tokens. ScrimBlur is 0, and the boundary
        /// padding keeps the popup Sm80 away from the edges it is placed within.
        /// </summary>
        public virtual DropdownListVariables CreateDropdownListDefault()
        {
            return new DropdownListVariables
            {
                MinimumWidth = 208f,
                CornerRadius = MaterialCorner.Md,
                BackgroundColor = MaterialColor.BlurSurface,
                BackgroundBlur = 20f,
                UnderShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 4f, Color = Color.Black.WithAlpha(0.05f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                    new Shadow { BlurRadius = 16f, Color = Color.Black.WithAlpha(0.1f), Offset = new Point(0f, 8f), CutoutPolicy = VisualCutoutPolicy.CutoutViewWithCornerRadius },
                },
                ScrimBlur = 0f,
                BoundaryPadding = new Thickness(MaterialSpacing.Sm80),
            };
        }

        /// <summary>
        /// Dropdown row: asymmetric padding (Md400 at the start, Md300 at the end) and a 20 gap
        /// between icon and text. The font switches from regular to semibold when selected.
        /// </summary>
        public virtual DropdownItemVariables CreateDropdownItemDefault()
        {
            return new DropdownItemVariables
            {
                TouchEffect = RecoilEffect.List,
                Padding = new Thickness(MaterialSpacing.Md400, MaterialSpacing.Sm80, MaterialSpacing.Md300, MaterialSpacing.Sm80),
                ItemSpacing = 20f,
                FontSize = MaterialFontSize.Xs,
                FontFamily = MaterialFont.Normal400,
                SelectedFontFamily = MaterialFont.Normal600,
                TextColor = MaterialColor.OnSurfaceContainerHighest,
                IconWidth = 36f,
                IconHeight = 36f,
                IconMultipliedColor = MaterialColor.OnSurfaceContainerHighest,
            };
        }

        /// <summary>
        /// Checkable row built from scratch instead of from the default item. The check icon is
        /// placed at the trailing end and tinted Color.Transparent when unselected and PrimaryHigh
        /// when selected. The selected text takes PrimaryHigh as well.
        /// </summary>
        public virtual DropdownItemVariables CreateDropdownItemCheck()
        {
            return new DropdownItemVariables
            {
                TouchEffect = RecoilEffect.List,
                Padding = new Thickness(MaterialSpacing.Md400, MaterialSpacing.Sm80, MaterialSpacing.Md300, MaterialSpacing.Sm80),
                ItemSpacing = 20f,
                FontSize = MaterialFontSize.Xs,
                FontFamily = MaterialFont.Normal400,
                SelectedFontFamily = MaterialFont.Normal600,
                TextColor = MaterialColor.OnSurfaceContainerHighest,
                SelectedTextColor = MaterialColor.PrimaryHigh,
                IconWidth = 36f,
                IconHeight = 36f,
                IconMultipliedColor = Color.Transparent,
                SelectedIconMultipliedColor = MaterialColor.PrimaryHigh,
                IconPlacement = IconPlacement.Trailing,
                IconResourceUrl = MaterialIcon.Check,
            };
        }

        /// <summary>
        /// Pill-shaped spinner button with the same corner value as the default button. It shows
        /// text plus a trailing 24 drop-down arrow, separated by Xs40.
        /// </summary>
        public virtual SpinnerButtonVariables CreateSpinnerButtonDefault()
        {
            return new SpinnerButtonVariables
            {
                TouchEffect = RecoilEffect.Basic,
                CornerRadius = new CornerRadius(0.5f, true),
                Padding = new Thickness(MaterialSpacing.Md100, MaterialSpacing.Sm80),
                ItemSpacing = MaterialSpacing.Xs40,
                FontSize = MaterialFontSize.Sm,
                FontFamily = MaterialFont.Normal400,
                TextColor = MaterialColor.OnSurfaceContainerHighest,
                IconWidth = 24f,
                IconHeight = 24f,
                IconMultipliedColor = MaterialColor.OnSurfaceContainerHighest,
                IconResourceUrl = MaterialIcon.ArrowDropDown,
            };
        }

        /// <summary>
        /// Tooltip bubble with a 16 by 8 arrow, a 2-wide stroke and corners of 26. Its shadows,
        /// unlike the others here, set no cutout policy.
        /// </summary>
        public virtual SmartTipVariables CreateSmartTipDefault()
        {
            return new SmartTipVariables
            {
                ShapeArrowWidth = 16f,
                ShapeArrowHeight = 8f,
                ContentPadding = new Thickness(MaterialSpacing.Md200, MaterialSpacing.Sm80),
                FontFamily = MaterialFont.Normal400,
                FontSize = MaterialFontSize.Xs2,
                TextColor = MaterialColor.OnSurfaceContainerFixedInverse,
                ShapeFillColor = MaterialColor.OnSurfaceContainerFixed,
                ShapeStrokeColor = MaterialColor.OutlineACC,
                ShapeStrokeWidth = 2f,
                ShapeCornerRadius = new CornerRadius(26f),
                ShapeShadows = new List<Shadow>
                {
                    new Shadow { BlurRadius = 4f, Color = MaterialColor.ShadowVariant },
                    new Shadow { BlurRadius = 16f, Color = MaterialColor.ShadowDefault, Offset = new Point(0f, 8f) },
                },
            };
        }

        /// <summary>
        /// Darker tooltip: a copy of the default that changes only the text and fill colors. The
        /// arrow, stroke and shadows are kept.
        /// </summary>
        public virtual SmartTipVariables CreateSmartTipDarkGray()
        {
            return CreateSmartTipDefault() with
            {
                TextColor = MaterialColor.OnSurfaceContainerFixedVariantBright,
                ShapeFillColor = MaterialColor.SurfaceFixed,
            };
        }

        /// <summary>
        /// Page dot with no touch effect: a 16 by 16 square-dot icon whose color changes between
        /// the normal and selected states. The home and plus variants copy this record.
        /// </summary>
        public virtual PageIndicatorDotVariables CreatePageIndicatorDot()
        {
            return new PageIndicatorDotVariables
            {
                TouchEffect = TouchEffect.None,
                IconResourceUrl = MaterialIcon.SquareDot,
                IconWidth = 16f,
                IconHeight = 16f,
                IconColor = MaterialColor.SurfaceContainerHigh,
                SelectedIconColor = MaterialColor.SurfaceContainerHighest,
            };
        }

        /// <summary>
        /// Home marker for the page indicator: the dot record with the home icon swapped in.
        /// </summary>
        public virtual PageIndicatorDotVariables CreatePageIndicatorHome()
        {
            return CreatePageIndicatorDot() with
            {
                IconResourceUrl = MaterialIcon.IndicatorHome,
            };
        }

        /// <summary>
        /// Add-page marker: the dot record copied with the plus icon.
        /// </summary>
        public virtual PageIndicatorDotVariables CreatePageIndicatorPlus()
        {
            return CreatePageIndicatorDot() with
            {
                IconResourceUrl = MaterialIcon.IndicatorPlus,
            };
        }

        /// <summary>
        /// Indicator container: only the spacing between dots is set here.
        /// </summary>
        public virtual PageIndicatorVariables CreatePageIndicator()
        {
            return new PageIndicatorVariables
            {
                Spacing = MaterialSpacing.Xs40,
            };
        }
    }
}
