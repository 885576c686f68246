namespace Tizen.UI.Components;

using Tizen.UI.Layouts;

/// <summary>
/// Represents a base class for constructing user interface components.
/// </summary>
/// <example>
/// <code lang="C#">
/// public class ScaffoldSample : ScaffoldBase
/// {
///      // Implement of scaffold.
///      // It can have status bar or navigation bar areas.
/// }
///
/// Scaffold scaffold = new HorizontalScaffold
/// {
///     FloatingActionButton = new Fab(),
///     FloatingOrigin = FloatingOrigin.BottomEnd,
/// };
///
/// scaffold.ShowIndicatorArea();
/// scaffold.ActionBar = new ActionBar();
/// scaffold.BottomBar = new BottomBar();
/// scaffold.Body = new Button();
/// </code>
/// </example>
public abstract class ScaffoldBase : ContentView
{
    private Grid _grid;
    private View? _floatingActionButton;
    private View? _body;
    private ViewGroup? _indicatorArea;
    private ViewGroup? _navigationBarArea;

    /// <summary>
    /// Taken from the global variables once, when the scaffold is constructed.
    /// </summary>
    private Point _floatingOffset = UIVariables.Current.ScaffoldFloatingOffset;
    private FloatingOrigin _floatingOrigin = FloatingOrigin.BottomEnd;
    private Color _indicatorAreaColor = Color.Default;
    private float _extraOffsetY; // internal drag offset (shift up)
    private IColorProvider? _colorProvider;


    /// <summary>
    /// Initializes a new instance of the <see cref="ScaffoldBase"/> class.
    /// </summary>
    public ScaffoldBase()
    {
        // Row 0 holds the indicator area, row 1 the body and the floating button, and row 2 the
        // navigation bar area. The Auto rows collapse while their areas are absent.
        _grid = new Grid
        {
            RowDefinitions =
            {
                GridLength.Auto,
                GridLength.Star,
                GridLength.Auto,
            },
        };

        // base.Body is the ContentView content. This class's own Body property instead places
        // views into row 1 of this grid.
        base.Body = _grid;
    }


    /// <summary>
    /// Gets or sets a value indicating whether the scaffold has the indicator area.
    /// </summary>
    public bool HasIndicatorArea
    {
        get => _indicatorArea is not null;
        set
        {
            if (HasIndicatorArea == value)
            {
                return;
            }

            if (value)
            {
                // A new area is created each time the flag is turned on and starts with the
                // current color. A Default color is then replaced in OnIndicatorAreaChanged.
                _indicatorArea = new ViewGroup
                {
                    DesiredHeight = UIVariables.Current.SystemIndicatorThickness,
                    BackgroundColor = _indicatorAreaColor,
                }.Row(0).HorizontalLayoutAlignment(LayoutAlignment.Fill);
                _grid.Add(_indicatorArea);
            }
            else
            {
                _grid.Remove(_indicatorArea);
                _indicatorArea.Dispose();
                _indicatorArea = null;
            }

            // Called on both adding and removing, after the grid has been updated.
            OnIndicatorAreaChanged();
        }
    }


    /// <summary>
    /// Gets or sets a value indicating whether the scaffold has the navigation bar area.
    /// </summary>
    public bool HasNavigationBarArea
    {
        get => _navigationBarArea is not null;
        set
        {
            if (HasNavigationBarArea == value)
            {
                return;
            }

            if (value)
            {
                _navigationBarArea = new ViewGroup
                {
                    DesiredHeight = UIVariables.Current.SystemNavigationBarThickness
                }.Row(2).HorizontalLayoutAlignment(LayoutAlignment.Fill);
                _grid.Add(_navigationBarArea);
            }
            else
            {
                _grid.Remove(_navigationBarArea);
                _navigationBarArea.Dispose();
                _navigationBarArea = null;
            }

            OnNavigationBarAreaChanged();
        }
    }


    /// <summary>
    /// Gets or sets the floating action button.
    /// </summary>
    public View? FloatingActionButton
    {
        get => _floatingActionButton;
        set
        {
            if (_floatingActionButton == value)
            {
                return;
            }

            // A replaced button is removed from the grid but not disposed. Only the button present
            // at disposal time is disposed by this scaffold.
            _grid.Remove(FloatingActionButton);
            _floatingActionButton = value;

            if (value is not null)
            {
                // The button shares row 1 with the body; its alignment and margin position it
                // inside that cell.
                _floatingActionButton!.Row(1);
                _grid.Add(_floatingActionButton!);

                // The origin sets the alignment first, and the offset margins are then measured
                // from that edge.
                SetFloatingActionButtonOrigin();
                SetFloatingOffset();
            }
        }
    }


    /// <summary>
    /// Gets or sets the origin of the floating action button.
    /// </summary>
    public FloatingOrigin FloatingOrigin
    {
        get => _floatingOrigin;
        set
        {
            if (_floatingOrigin == value)
            {
                return;
            }

            _floatingOrigin = value;
            SetFloatingActionButtonOrigin();
        }
    }


    /// <summary>
    /// Gets or sets the offset of the floating action button from the <see cref="FloatingOrigin"/>.
    /// </summary>
    public Point FloatingOffset
    {
        get => _floatingOffset;
        set
        {
            // There is no equality check, so every assignment re-applies the margin and raises the
            // button to the top.
            _floatingOffset = value;
            SetFloatingOffset();
        }
    }


    /// <summary>
    /// Gets or sets the backgroundColor of indicator area.
    /// </summary>
    public Color IndicatorAreaColor
    {
        get => _indicatorAreaColor;

        set
        {
            if (_indicatorAreaColor == value)
            {
                return;
            }

            _indicatorAreaColor = value;
            if (HasIndicatorArea)
            {
                // An explicit color overrides any color provider.
                _indicatorArea!.BackgroundColor = _indicatorAreaColor;
            }
        }
    }


    /// <summary>
    /// Gets or sets the indicatorArea color provider By a color provider
    /// This is only applied if <see cref="IndicatorAreaColor"/> is <see cref="Color.Default"/>.
    /// </summary>
    public IColorProvider? IndicatorAreaColorProvider
    {
        get => _colorProvider;
        set
        {
            if (_colorProvider == value)
            {
                return;
            }

            // The old provider is unsubscribed so it stops recoloring this scaffold.
            if (_colorProvider is not null)
            {
                _colorProvider.DominantColorChanged -= OnDominantColorChanged;
            }

            _colorProvider = value;

            if (_colorProvider is not null)
            {
                _colorProvider.DominantColorChanged += OnDominantColorChanged;
            }

            // Applies at once; it has no effect while IndicatorAreaColor is not Default or the
            // area is absent.
            UpdateIndicatorAreaColor();
        }
    }


    /// <summary>
    /// Gets or sets the body of the scaffold.
    /// </summary>
    protected View? Body
    {
        get => _body;
        set
        {
            if (_body == value)
            {
                return;
            }

            if (_body is not null)
            {
                _grid.Remove(_body);
            }

            _body = value;
            if (_body is not null)
            {
                _body.Row(1);
                _grid.Add(_body);
            }
            // Re-applying the offset raises the button above the body that was just added after
            // it.
            SetFloatingOffset();
        }
    }


    /// <inheritdoc/>
    protected virtual void OnIndicatorAreaChanged()
    {
        UpdateIndicatorAreaColor();
    }


    /// <inheritdoc/>
    protected virtual void OnNavigationBarAreaChanged()
    {
    }


    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (_colorProvider is not null)
            {
                _colorProvider.DominantColorChanged -= OnDominantColorChanged;
                _colorProvider = null;
            }

            _floatingActionButton?.Dispose();
            _floatingActionButton = null;

            // The body is taken out of the grid before it is disposed.
            _grid.Remove(_body);
            _body?.Dispose();
            _body = null;
        }

        base.Dispose(disposing);
    }


    /// <summary>
    /// Gets the Y offset of the floating action button.
    /// </summary>
    protected virtual float GetFloatingOffsetY()
    {
        return _floatingOffset.Y;
    }


    /// <summary>
    /// Sets an extra vertical offset (in pixels) that will be added to the existing floating offset.
    /// Useful for drag-based shifting of the FAB. Pass 0f to reset.
    /// </summary>
    /// <param name="extra">Extra Y offset in pixels (positive moves the FAB down, negative up).</param>
    public void SetExtraFloatingOffsetY(float extra)
    {
        // Replaces the previous extra offset rather than adding to it.
        _extraOffsetY = extra;
        SetFloatingOffset();
    }


    /// <summary>
    /// Sets the floating offset.
    /// </summary>
    protected void SetFloatingOffset()
    {
        if (_floatingActionButton is not null)
        {
            // Keeps the button drawn above views added to the grid after it.
            _floatingActionButton.RaiseToTop();
            // X is applied on both the start and end sides, so it works for any horizontal origin.
            // For example, offset (16, 24) with extra 10 gives margins 16, 0, 16, 34.
            _floatingActionButton.Margin(_floatingOffset.X, 0, _floatingOffset.X, GetFloatingOffsetY() + _extraOffsetY);
        }
    }


    private void OnDominantColorChanged(object? sender, EventArgs e)
    {
        UpdateIndicatorAreaColor();
    }


    private void UpdateIndicatorAreaColor()
    {
        // The provider or transparent color is used only when the area exists and no explicit
        // color is set.
        if (!HasIndicatorArea || !_indicatorAreaColor.IsDefault)
        {
            return;
        }

        if (_colorProvider is not null)
        {
            _indicatorArea!.BackgroundColor = _colorProvider.DominantColor;
        }
        else
        {
            _indicatorArea!.BackgroundColor = Color.Transparent;
        }
    }


    private void SetFloatingActionButtonOrigin()
    {
        if (_floatingActionButton is null)
        {
            return;
        }

        switch (_floatingOrigin)
        {
            case FloatingOrigin.BottomStart:
                _floatingActionButton.VerticalLayoutAlignment(LayoutAlignment.End);
                _floatingActionButton.HorizontalLayoutAlignment(LayoutAlignment.Start);
                break;

            case FloatingOrigin.BottomCenter:
                _floatingActionButton.VerticalLayoutAlignment(LayoutAlignment.End);
                _floatingActionButton.HorizontalLayoutAlignment(LayoutAlignment.Center);
                break;

            case FloatingOrigin.BottomEnd:
                _floatingActionButton.VerticalLayoutAlignment(LayoutAlignment.End);
                _floatingActionButton.HorizontalLayoutAlignment(LayoutAlignment.End);
                break;

            // Any other origin leaves the button's current alignment unchanged.
            default:
                // nop
                break;
        }
    }
}
