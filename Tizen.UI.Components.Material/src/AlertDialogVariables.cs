namespace Tizen.UI.Components.Material;

/// <summary>
/// Properties marked new hide base members of the same name. Code that reads through a Variables
/// reference sees the base values, not these ones. Being a record with init-only setters, variants
/// are made with with-expressions rather than by mutation.
/// </summary>
public record AlertDialogVariables : Variables
{
    private static AlertDialogVariables s_default;

    /// <summary>
    /// The first read caches the shared default, and later reads return that same record. If the
    /// source yields null, it is read again on the next access.
    /// </summary>
    public static AlertDialogVariables Default =>
        s_default ?? (s_default = MaterialComponentVariables.AlertDialogDefault);

    /// <summary>
    /// The overall minimum width of the dialog.
    /// </summary>
    public float DefaultWidth
    {
        // Kept in the key-based nullable store rather than a field, so an unset value reads as 0
        // and the key string must match the one used by the setter.
        get => GetNullable<float>("DefaultWidth", 0.0f);
        init => SetNullable("DefaultWidth", value);
    }

    /// <summary>
    /// The overall minimum height of the dialog.
    /// </summary>
    public float DefaultHeight
    {
        // As with DefaultWidth, an unset value reads as 0, and the key must match the setter's.
        get => GetNullable<float>("DefaultHeight", 0.0f);
        init => SetNullable("DefaultHeight", value);
    }

    /// <summary>
    /// The background color of the dialog.
    /// </summary>
    public Color BackgroundColor { get; init; }

    /// <summary>
    /// The padding with which Tizen.NUI.Components.Dialog content is inset.
    /// </summary>
    public Thickness Padding { get; init; }

    /// <summary>
    /// The default spacing between the title, text, and footer buttons of the dialog.
    /// </summary>
    public new float Spacing { get; init; }

    /// <summary>
    /// The padding of the header element.
    /// </summary>
    public new Thickness HeaderPadding { get; init; }

    /// <summary>
    /// The padding of the body element.
    /// </summary>
    public new Thickness BodyPadding { get; init; }

    /// <summary>
    /// The padding of the footer element.
    /// </summary>
    public Thickness FooterPadding { get; init; }

    /// <summary>
    /// The corner radius at which alert dialog background corners will be rounded (from its
    /// default value).
    /// </summary>
    public new CornerRadius CornerRadius { get; init; }

    /// <summary>
    /// The shadows rendered under the alert dialog background.
    /// </summary>
    public new IEnumerable<Shadow> UnderShadows { get; init; }

    /// <summary>
    /// The dialog title's text color.
    /// </summary>
    public Color TitleTextColor { get; init; }

    /// <summary>
    /// The font size of the dialog title text.
    /// </summary>
    public float TitleFontSize { get; init; }

    /// <summary>
    /// The font family of the dialog title text.
    /// </summary>
    public string TitleFontFamily { get; init; }

    /// <summary>
    /// The message text color.
    /// </summary>
    public Color MessageTextColor { get; init; }

    /// <summary>
    /// The font size of the dialog message text.
    /// </summary>
    public float MessageFontSize { get; init; }

    /// <summary>
    /// The font family of the dialog message text.
    /// </summary>
    public string MessageFontFamily { get; init; }

    /// <summary>
    /// The action button's text color.
    /// </summary>
    public Color ActionButtonTextColor { get; init; }

    /// <summary>
    /// The font size of the dialog button text.
    /// </summary>
    public float ActionButtonFontSize { get; init; }

    /// <summary>
    /// The font family of the dialog button text.
    /// </summary>
    public string ActionButtonFontFamily { get; init; }

    /// <summary>
    /// The overall minimum width of the button.
    /// </summary>
    public float ActionButtonMinimumWidth { get; init; }

    /// <summary>
    /// The overall minimum height of the button.
    /// </summary>
    public float ActionButtonMinimumHeight { get; init; }

    /// <summary>
    /// The corner radius at which button background corners will be rounded (from its default
    /// value).
    /// </summary>
    public CornerRadius ActionButtonCornerRadius { get; init; }

    /// <summary>
    /// The inset padding where button content will be inset.
    /// </summary>
    public Thickness ActionButtonPadding { get; init; }

    /// <summary>
    /// The button's background color.
    /// </summary>
    public Color ActionButtonBackgroundColor { get; init; }

    /// <summary>
    /// The space between children elements (actions) in the button.
    /// </summary>
    public float ActionButtonSpacing { get; init; }
}
