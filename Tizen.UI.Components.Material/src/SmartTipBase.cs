using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.Layouts;
using Tizen.UI.Visuals;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Base class for SmartTip view that is container for contents. 
/// </summary>
public class SmartTipBase : ContentView
{
    private Grid _innerContainer;
    private Grid _shadowContainer;
    private SmartTipBackground _shape;
    private IEnumerable<Shadow> _shadows;
    private IEnumerable<ColorVisual> _shadowVisuals;
    private SmartTipContainer _smartTipContainer;

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTipBase"/> class.
    /// </summary>
    public SmartTipBase() : this(SmartTipViewVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartTipBase"/> class.
    /// </summary>
    /// <param name="variables">Variable used to get Default value.</param>
    public SmartTipBase(SmartTipViewVariables variables)
    {
        Construct(variables);
    }

    /// <summary>
    /// Dismissed event that triggers when the <see cref="SmartTipBase"/> is gone from the view.
    /// </summary>
    public event EventHandler Dismissed;

    /// <summary>
    /// Hidden event that invoked when the <see cref="SmartTipBase"/> is hidden by default or user action.
    /// </summary>
    public event EventHandler Hidden;
    
    /// <summary>
    /// Gets or sets the command that is invoked when the smart tip is dismissed.
    /// </summary>
    public Action<object, EventArgs> DismissedCommand { get; set; }
    
    /// <summary>
    /// Gets or sets the command that is invoked when the smart tip is hidden.
    /// </summary>
    public Action<object, EventArgs> HiddenCommand { get; set; }
    
    /// <summary>
    /// Gets or sets the width of the arrow.
    /// </summary>
    public float ArrowWidth
    {
        get => _shape.ArrowWidth;
        set
        {
            // Skips an unchanged width; unlike height, width does not affect content margins.
            if (_shape.ArrowWidth == value)
            {
                return;
            }

            _shape.ArrowWidth = value;
        }
    }

    /// <summary>
    /// Gets or sets the height of the arrow.
    /// </summary>
    public float ArrowHeight
    {
        get => _shape.ArrowHeight;
        set
        {
            if (_shape.ArrowHeight == value)
            {
                return;
            }

            _shape.ArrowHeight = value;
            // Arrow height moves the content inward on the arrow side, so margins must be
            // recomputed.
            UpdateContentBounds();
        }
    }

    /// <summary>
    /// Gets or sets the arrow position of the <see cref="SmartTipBase"/>.
    /// </summary>
    public SmartTipArrowPosition ArrowPosition
    {
        get => _shape.ArrowPosition;
        set
        {
            _shape.ArrowPosition = value;
            // The arrow side decides which edge receives the arrow-height margin.
            UpdateContentBounds();
        }
    }

    /// <summary>
    /// Gets or sets the color of the fill.
    /// </summary>
    public Color ShapeFillColor
    {
        get => _shape.FillColor;
        set => _shape.FillColor = value;
    }

    /// <summary>
    /// Gets or sets the color of the stroke.
    /// </summary>
    public Color ShapeStrokeColor
    {
        get => _shape.StrokeColor;
        set => _shape.StrokeColor = value;
    }

    /// <summary>
    /// Gets or sets the corner radius of the <see cref="SmartTipBase"/>.
    /// </summary>
    public CornerRadius ShapeCornerRadius
    {
        get => _shape.BubbleCornerRadius;
        set
        {
            _shape.BubbleCornerRadius = value;
            // Shadow visuals carry their own corner radius, so they are rebuilt to match the
            // bubble shape.
            _shadowContainer.UnderShadow(_shadowVisuals.CornerRadius(value));
        }
    }
    
    /// <summary>
    /// Gets or sets the shadows of the <see cref="SmartTipBase"/>.
    /// </summary>
    public IEnumerable<Shadow> ShapeShadows
    {
        get => _shadows;
        set
        {
            _shadows = value;
            // A null shadow list yields null visuals, which are passed to UnderShadow unchanged.
            _shadowContainer.UnderShadow(_shadowVisuals = _shadows?.ToVisual(ShapeCornerRadius));
        }
    }

    /// <summary>
    /// Gets the inner container instance to add the content view in smart tip's inner area.
    /// </summary>
    protected ViewGroup InnerContainer => _innerContainer;

    /// <summary>
    /// Gets or sets the thickness of the upper area.
    /// </summary>
    protected float UpperAreaThickness
    {
        get => _shape.UpperAreaThickness;
        set => _shape.UpperAreaThickness = value;
    }

    /// <summary>
    /// Gets or sets the color of the upper area.
    /// </summary>
    protected Color UpperAreaFillColor
    {
        get => _shape.UpperAreaFillColor;
        set => _shape.UpperAreaFillColor = value;
    }

    /// <summary>
    /// Display smart tip window based on the given anchor point on the main window.
    /// </summary>
    public void Post()
    {
        Post(null, Point.Zero);
    }
    
    /// <summary>
    /// Display smart tip window based on the given anchor point on the main window.
    /// </summary>
    /// <param name="window">The window that add target SmartTip.</param>
    public void Post(Window window)
    {
        Post(window, Point.Zero);
    }

    /// <summary>
    /// Display smart tip window based on the given anchor point on the main window.
    /// </summary>
    /// <param name="anchorPoint">anchor point position to display the smart tip.</param>
    public void Post(Point anchorPoint)
    {
        Post(null, anchorPoint);
    }
    
    /// <summary>
    /// Display smart tip window based on the given anchor View on the main window.
    /// </summary>
    /// <param name="anchorObject">anchor point position to display the smart tip.</param>
    public void Post(View anchorObject)
    {
        Post(null, anchorObject);
    }

    /// <summary>
    /// Display smart tip window based on the given anchor View on the main window.
    /// </summary>
    /// <param name="window">The window that add target SmartTip.</param>
    /// <param name="anchorObject">anchor point position to display the smart tip.</param>
    public void Post(Window window, View anchorObject)
    {
        ArgumentNullException.ThrowIfNull(anchorObject, nameof(anchorObject));
        
        // Screen bounds are taken once, so the tip does not follow the anchor if it moves later.
        var anchorBounds = anchorObject.GetScreenBounds();
        Window target = window;
        Point offsetPosition;

        // Picks the anchor-edge point the arrow should touch. A top arrow points at the bottom
        // centre of the anchor, a bottom arrow at the top centre, a left arrow at the right middle
        // and a right arrow at the left middle. None uses the anchor's centre.
        switch(ArrowPosition)
        {
            case SmartTipArrowPosition.TopLeft:
            case SmartTipArrowPosition.Top:
            case SmartTipArrowPosition.TopRight:
                offsetPosition = new Point(anchorBounds.X + anchorBounds.Width/2, anchorBounds.Y + anchorBounds.Height);
                break;
            case SmartTipArrowPosition.BottomLeft:
            case SmartTipArrowPosition.Bottom:
            case SmartTipArrowPosition.BottomRight:
                offsetPosition = new Point(anchorBounds.X + anchorBounds.Width/2, anchorBounds.Y );
                break;
            case SmartTipArrowPosition.Left:
                offsetPosition = new Point(anchorBounds.X + anchorBounds.Width, anchorBounds.Y + anchorBounds.Height/2 );
                break;
            case SmartTipArrowPosition.Right:
                offsetPosition = new Point(anchorBounds.X , anchorBounds.Y + anchorBounds.Height/2);
                break;
            case SmartTipArrowPosition.None:
                offsetPosition = new Point(anchorBounds.X + anchorBounds.Width/2, anchorBounds.Y + anchorBounds.Height/2);
                break;
            default:
                throw new InvalidOperationException("Invalid arrow position");
        }

        Post(target, offsetPosition);
    }
    
    /// <summary>
    /// Display smart tip window based on the given anchor point on the given window.
    /// </summary>
    /// <param name="window">The window that add target SmartTip.</param>
    /// <param name="anchorPoint">anchor point position to display the smart tip.</param>
    public void Post(Window window, Point anchorPoint)
    {
        // Any tip already shown by this instance is dismissed without notification before posting
        // again; see GetSmartTipContainer.
        GetSmartTipContainer().Post(this, window, anchorPoint, true);
    }
    
    /// <summary>
    /// Dismiss the smart tip.
    /// </summary>
    public void Dismiss()
    {
        // Does nothing if this tip has never been posted.
        _smartTipContainer?.Dismiss(true);
    }

    /// <summary>
    /// Gets the arrow position of smart tip.
    /// </summary>
    /// <returns> Point representing the arrow position of smart tip in the global coordinate system.</returns>
    public Point GetArrowPosition()
    {
        // Need to know Arrow position. So, request UpdateLayout to prevent zero width and height.
        (Body as Layout).UpdateLayout();
        
        // When showing smart tip, the body size and shape size are same. 
        return _shape.GetArrowPosition(Body.Width, Body.Height);
    }
    
    
    /// <summary>
    /// Gets the arrow position of smart tip with the given size.
    /// </summary>
    /// <returns> Point representing the arrow position of smart tip in the global coordinate system.</returns>
    public Point GetArrowPosition(float width, float height)
    {
        return _shape.GetArrowPosition(width, height);
    }
    
    /// <summary>
    /// Called when the <see cref="SmartTipBase"/> is gone from the view.
    /// </summary>
    protected virtual void OnDismissed()
    {
        Dismissed?.Invoke(this, EventArgs.Empty);
        DismissedCommand?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Called when the <see cref="SmartTipBase"/> is hidden by default or user action.
    /// </summary>
    protected virtual void OnHidden()
    {
        Hidden?.Invoke(this, EventArgs.Empty);
        HiddenCommand?.Invoke(this, EventArgs.Empty);
    }

    private void Construct(SmartTipViewVariables variables)
    {
        Body = new Grid
        {
            Children =
            {
                // There is shadow between content and shapes because of UIShadow.
                new Grid().Fill().Self(out _shadowContainer),
                new SmartTipBackground
                {
                    ArrowWidth = variables.ShapeArrowWidth,
                    ArrowHeight = variables.ShapeArrowHeight,
                    BubbleCornerRadius = variables.ShapeCornerRadius,
                    ArrowPosition = SmartTipArrowPosition.Bottom,
                    StrokeWidth = variables.ShapeStrokeWidth,
                    StrokeColor = variables.ShapeStrokeColor,
                    FillColor = variables.ShapeFillColor,
                }.Fill<SmartTipBackground>().Self(out  _shape),
                new Grid().Fill<Grid>().Self(out _innerContainer)
            }
        };
        ShapeShadows = variables.ShapeShadows;
        // Content margins depend on ArrowPosition and ArrowHeight, which were set in the
        // initializer above, so they are applied once here.
        UpdateContentBounds();
    }

    private void UpdateContentBounds()
    {
        var arrowSize = ArrowPosition switch
        {
            // When the arrow is placed at the top, add arrow height to the top.
            SmartTipArrowPosition.TopLeft
                or SmartTipArrowPosition.Top
                or SmartTipArrowPosition.TopRight => new Thickness(0, _shape.ArrowHeight, 0, 0),

            // When the arrow is placed at the bottom, add arrow height to the bottom.
            SmartTipArrowPosition.BottomLeft
                or SmartTipArrowPosition.Bottom
                or SmartTipArrowPosition.BottomRight => new Thickness(0, 0, 0, _shape.ArrowHeight),

            // When the arrow is placed at the left, add arrow height to the left.
            SmartTipArrowPosition.Left => new Thickness(_shape.ArrowHeight, 0, 0, 0),

            // when the arrow is placed at the right. add arrow height to the right.
            SmartTipArrowPosition.Right => new Thickness(0, 0, _shape.ArrowHeight, 0),

            // No arrow at all
            SmartTipArrowPosition.None => new Thickness(0, 0, 0, 0),

            _ => throw new InvalidOperationException("Invalid arrow position")
        };

        // Shadow and content are both inset, keeping them off the arrow region that the background
        // shape draws.
        _shadowContainer.Margin(arrowSize);
        _innerContainer.Margin(arrowSize);
    }
    
    private SmartTipContainer GetSmartTipContainer()
    {
        if (_smartTipContainer == null)
        {
            _smartTipContainer = new SmartTipContainer();
            _smartTipContainer.Dismissed += OnSmartTipContainerDismissed;
            _smartTipContainer.Hidden += OnSmartTipContainerHidden;
        }
        else
        {
            // On re-post, the shared container is dismissed with false before it is reused.
            _smartTipContainer.Dismiss(false);
        }
        return _smartTipContainer;
    }
    
    private void OnSmartTipContainerDismissed(object sender, EventArgs e)
    {
        OnDismissed();
    }

    private void OnSmartTipContainerHidden(object sender, EventArgs e)
    {
        OnHidden();
    }
}
