using System;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// SmartTipMenu that is container for content.
/// </summary>
public class SmartTipMenu : SmartTipBase
{
    private ViewGroup _titleContainer;
    private View _titleContent;
    private ViewGroup _contentContainer;
    private View _content;

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTipMenu"/> class.
    /// </summary>
    public SmartTipMenu() : this(SmartTipViewVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTipMenu"/> class.
    /// </summary>
    /// <param name="variables">Variables of <see cref="SmartTipMenu"/></param>
    public SmartTipMenu(SmartTipViewVariables variables) : base(variables)
    {
        Construct();
    }

    /// <summary>
    /// Gets or sets the visual view of the title content.
    /// </summary>
    public View TitleContent
    {
        get => _titleContent;
        set
        {
            if (_titleContent == value)
            {
                return;
            }

            if (_titleContent is not null)
            {
                _titleContainer.Remove(_titleContent);
            }

            _titleContent = value;

            if (_titleContent is not null)
            {
                _titleContainer.Add(_titleContent);
            }
        }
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
                _contentContainer.Remove(_content);
            }

            _content = value;

            if (_content is not null)
            {
                _contentContainer.Add(_content);
            }
        }
    }
    
    /// <summary>
    /// Gets or sets the color of the title fill.
    /// </summary>
    public Color TitleFillColor
    {
        get => UpperAreaFillColor;
        set => UpperAreaFillColor = value;
    }

    private void Construct()
    {
        InnerContainer.Add(new VStack
            {
                Children =
                {
                    new Grid().StartVertical().FillHorizontal().Self(out _titleContainer),

                    new Grid().Fill().Expand().Self(out _contentContainer)
                }
            }
        );

        _titleContainer.Relayout += OnTitleRelayout;
    }

    private void OnTitleRelayout(object sender, EventArgs e)
    {
        // Sizes the shape's upper area to the laid-out title height, so the title fill tracks the
        // title.
        UpperAreaThickness = _titleContainer.Height;
    }
}
