namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents a title in the application bar.
/// </summary>
public class Title : Label, ITitle, IAppBarContent
{
    /// <summary>
    /// Creates a title with empty text and default variables.
    /// </summary>
    public Title()
        : this(string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Title"/> class with title.
    /// </summary>
    /// <param name="title">The title</param>
    public Title(string title)
        : this(title, TitleVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Title"/> class with title and variables.
    /// </summary>
    /// <param name="title">The title</param>
    /// <param name="variables">The variables</param>
    public Title(string title, TitleVariables variables)
        : base(title, variables)
    {
        // Runs before Text is set; the base constructor already received the title, so it is set
        // again afterwards along with the accessibility name.
        Construct(variables);
        Text = title;
        AccessibilityName = title;
    }

    /// <inheritdoc/>
    public void ApplyUnifiedContentColor(Color color)
    {
        TextColor = color;
    }

    /// <summary>
    /// Explicit ITitle implementation that forwards to Text; unlike the constructor, it does not
    /// update AccessibilityName.
    /// </summary>
    string ITitle.Title
    {
        get
        {
            return Text;
        }
        set
        {
            Text = value;
        }
    }

    private void Construct(TitleVariables variables)
    {
        TextOverflow = variables.TextOverflow;
        SetTextPadding(variables.Padding);
    }
}
