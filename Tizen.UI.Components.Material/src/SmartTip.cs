using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// SmartTip view that is container for contents.
/// </summary>
public class SmartTip : SmartTipBase, IText
{
    private Label _label;
    private Thickness _textPadding;

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTip"/> class.
    /// </summary>
    public SmartTip() : this(string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTip"/> class.
    /// </summary>
    /// <param name="text"> text displayed inside. </param>
    public SmartTip(string text) : this(text, SmartTipVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTip"/> class.
    /// </summary>
    /// <param name="text"> text displayed inside. </param>
    /// <param name="variables">Variable used to get Default value.</param>
    public SmartTip(string text, SmartTipVariables variables) : base(variables)
    {
        Construct(variables);
        // Text is set before AccessibilityName, so the setter's comparison sees the initial label
        // text.
        Text = text;
        AccessibilityName = text;
    }

    /// <summary>
    /// Gets or sets text displayed inside.
    /// </summary>
    public string Text
    {
        get => _label.Text;
        set
        {
            // Accessibility name follows the text only while it still equals the old text; a
            // separately assigned name is kept.
            var isNotCustomized = _label.Text == AccessibilityName;
            _label.Text = value;
            if (isNotCustomized)
            {
                AccessibilityName = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets the thickness for the text padding.
    /// </summary>
    public Thickness ContentPadding
    {
        get => _textPadding;
        set
        {
            _textPadding = value;
            // Padding is applied to the label directly; the cached value serves the getter.
            _label.SetTextPadding(_textPadding);
        }
    }

    /// <summary>
    /// Gets or sets the color of the text.
    /// </summary>
    public Color TextColor
    {
        get => _label.TextColor;
        set => _label.TextColor = value;
    }

    /// <summary>
    /// Gets or sets the size of the text.
    /// </summary>
    public float FontSize
    {
        get => _label.FontSize;
        set => _label.FontSize = value;
    }

    /// <summary>
    /// Gets or sets the font of the text.
    /// </summary>
    public string FontFamily
    {
        get => _label.FontFamily;
        set => _label.FontFamily = value;
    }

    /// <summary>
    /// Gets or sets the scale of the font size.
    /// </summary>
    public float FontSizeScale
    {
        get => _label.FontSizeScale;
        set => _label.FontSizeScale = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the system font size scale is enabled or not.
    /// </summary>
    public bool SystemFontSizeScaleEnabled
    {
        get => _label.SystemFontSizeScaleEnabled;
        set => _label.SystemFontSizeScaleEnabled = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether or not the text spans multiple lines.
    /// </summary>
    public bool IsMultiline
    {
        get => _label.IsMultiline;
        set => _label.IsMultiline = value;
    }

    /// <summary>
    /// Gets or sets the horizontal alignment of text.
    /// </summary>
    public TextAlignment HorizontalAlignment
    {
        get => _label.HorizontalAlignment;
        set => _label.HorizontalAlignment = value;
    }

    /// <summary>
    /// Gets or sets the vertical alignment of text.
    /// </summary>
    public TextAlignment VerticalAlignment
    {
        get => _label.VerticalAlignment;
        set => _label.VerticalAlignment = value;
    }

    private void Construct(SmartTipVariables variables)
    {
        // InnerContainer is container to add content.
        InnerContainer.Add(new Label()
        {
            TextColor = variables.TextColor,
            FontSize = variables.FontSize,
            FontFamily = variables.FontFamily,
            IsMultiline = true,
            HorizontalAlignment = TextAlignment.Start,
            VerticalAlignment = TextAlignment.Start,
        }.Fill().Self(out _label));

        // Padding goes through SetTextPadding rather than the initializer, and starts from the
        // variables, which _textPadding also caches for the getter.
        _textPadding = variables.ContentPadding;
        _label.SetTextPadding(variables.ContentPadding);
    }
}
