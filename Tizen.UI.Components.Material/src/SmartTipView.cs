using Tizen.UI;

namespace Tizen.UI.Components.Material;

/// <summary>
/// SmartTipView that is container for content.
/// </summary>
public class SmartTipView : SmartTipBase
{
    private View _content;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTipView"/> class.
    /// </summary>
    public SmartTipView() : this(SmartTipViewVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTipView"/> class.
    /// </summary>
    /// <param name="variables">Variables of <see cref="SmartTipView"/></param>
    public SmartTipView(SmartTipViewVariables variables) : base(variables)
    {
    }

    /// <summary>
    /// Gets or sets the visual object of the content.
    /// </summary>
    public View Content
    {
        get => _content;
        set
        {
            if (_content == value)
            {
                return;
            }

            if (_content is not null)
            {
                // The old content is removed before the new one is added, so at most one content
                // view stays in the inner container.
                InnerContainer.Remove(_content);
            }

            _content = value;

            if (_content is not null)
            {
                InnerContainer.Add(_content);
            }
        }
    }

}
