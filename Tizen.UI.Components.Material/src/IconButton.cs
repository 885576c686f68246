/*
 * A clickable button whose body is an absolute layout holding one centered image; the icon size,
 * color, corner radius and padding properties pass straight through to that image or layout.
 * Construction applies icon settings, background, corner radius, optional shadows, backdrop blur,
 * size and touch insets from the variables. An explicit URL, when not null, takes precedence over
 * the variables' default icon. The shadow visuals are kept so that a later corner radius change
 * can rebuild them with the new radius.
 */
using System.Collections.Generic;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

public class IconButton : Clickable
{
    private Image _icon;
    private IEnumerable<Visuals.ColorVisual> _shadows;

    public IconButton() : this(null, IconButtonVariables.Default) { }

    public IconButton(IconButtonVariables variables) : this(null, variables) { }

    public IconButton(string iconResourceUrl) : this(iconResourceUrl, IconButtonVariables.Default) { }

    public IconButton(string iconResourceUrl, IconButtonVariables variables) : base(variables)
    {
        // Construct must run first: it creates _icon, which the IconResourceUrl setter below
        // writes to.
        Construct(variables);
        IconResourceUrl = iconResourceUrl ?? variables.IconResourceUrl;

        AccessibilityRole = AccessibilityRole.IconButton;
    }

    public string IconResourceUrl
    {
        get => _icon.ResourceUrl;
        set => _icon.ResourceUrl = value;
    }

    public float IconWidth
    {
        get => _icon.DesiredWidth;
        set => _icon.DesiredWidth = value;
    }

    public float IconHeight
    {
        get => _icon.DesiredHeight;
        set => _icon.DesiredHeight = value;
    }

    public Color IconMultipliedColor
    {
        get => _icon.ImageMultipliedColor;
        set => _icon.ImageMultipliedColor = value;
    }

    public CornerRadius IconCornerRadius
    {
        get => _icon.CornerRadius;
        set => _icon.CornerRadius = value;
    }

    public Thickness Padding
    {
        get => Layout.Padding;
        set => Layout.Padding = value;
    }

    /// <summary>
    /// Padding relies on Body staying an AbsoluteLayout; if Body is replaced with another type,
    /// this cast yields null.
    /// </summary>
    private AbsoluteLayout Layout => Body as AbsoluteLayout;

    protected override void UpdateCornerRadiusProperty(CornerRadius corner)
    {
        base.UpdateCornerRadiusProperty(corner);

        if (_shadows is not null)
        {
            // The stored shadows are rebuilt with the new radius so that they keep matching the
            // button's rounded shape.
            this.UnderShadow(_shadows.CornerRadius(corner));
        }
    }

    private void Construct(IconButtonVariables variables)
    {
        OnInitialize();

        Body = new AbsoluteLayout()
        {
            Children =
            {
                new Image
                {
                    DesiredWidth = variables.IconWidth,
                    DesiredHeight = variables.IconHeight,
                    MultipliedColor = variables.IconMultipliedColor ,
                    CornerRadius = variables.IconCornerRadius,
                    AccessibilityHidden = true,
                }.Self(out _icon)
                 .LayoutBounds(0.5f, 0.5f, -1f, -1f)
                 .LayoutFlags(AbsoluteLayoutFlags.All),
            }
        };

        Padding = variables.Padding;

        BackgroundColor = variables.BackgroundColor;
        CornerRadius = variables.CornerRadius;

        if (variables.UnderShadows is not null)
        {
            this.UnderShadow(_shadows = variables.UnderShadows.ToVisual(variables.CornerRadius));
        }

        // Each optional value below is applied only when the variables carry one; otherwise the
        // existing default stays.
        if (variables.TryGetNullable<float>(nameof(variables.BackgroundBlur), out var blurSigma))
        {
            SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(blurSigma));
        }

        if (variables.TryGetNullable<float>(nameof(variables.DefaultWidth), out var width))
        {
            DesiredWidth = width;
        }

        if (variables.TryGetNullable<float>(nameof(variables.DefaultHeight), out var height))
        {
            DesiredHeight = height;
        }

        if (variables.TryGetNullable<Thickness>(nameof(variables.TouchEdgeInsets), out var insets))
        {
            TouchEdgeInsets = insets;
        }
    }
}
