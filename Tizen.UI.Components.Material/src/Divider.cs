/*
 * Draws a horizontal or vertical divider inside a VectorView as a single CustomShape, in solid,
 * dashed or dotted style. Color and thickness come from the variables at construction. Thickness,
 * style and color (through SetDividerColor) redraw only when the value changes, and every relayout
 * redraws against the new size. UpdateLine resets the stroke and dispatches to one of three draw
 * methods, each of which rebuilds the shape's path across the full width or height, centred on the
 * other axis.
 */
using System;
using System.Collections.Generic;

namespace Tizen.UI.Components.Material
{
    using Tizen.UI.Primitives2D;

    public class Divider : ContentView
    {
        /// <summary>
        /// Spacing between dashes or dots is this multiple of thickness: thickness 2 gives a
        /// spacing of 6.
        /// </summary>
        private const float _gap = 3f;

        public Divider() : this(DividerDirection.Horizontal, DividerVariables.Default)
        {
        }

        public Divider(DividerVariables variables) : this(DividerDirection.Horizontal, variables)
        {
        }

        public Divider(DividerDirection direction) : this(direction, DividerVariables.Default)
        {
        }

        public Divider(DividerDirection direction, DividerVariables variables)
        {
            // Null variables are rejected here, before Construct reads their color and thickness.
            if (variables == null)
            {
                throw new ArgumentNullException(nameof(variables));
            }

            _direction = direction;
            Construct(variables);
        }

        /// <summary>
        /// Read-only in code; the color changes only through DividerColorSetter, the sole caller of
        /// SetDividerColor.
        /// </summary>
        public Color DividerColor => _dividerColor;

        public float Thickness
        {
            get => _strokeWidth;
            set
            {
                if (_strokeWidth != value)
                {
                    _strokeWidth = value;
                    UpdateLine();
                }
            }
        }

        public DividerStyle Style
        {
            get => _style;
            set
            {
                if (_style != value)
                {
                    _style = value;
                    UpdateLine();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _line?.Dispose();
                _line = null;
                _vectorView?.Dispose();
                _vectorView = null;
            }
            base.Dispose(disposing);
        }

        private void SetDividerColor(Color color)
        {
            if (_dividerColor != color)
            {
                _dividerColor = color;
                UpdateLine();
            }
        }

        private void Construct(DividerVariables variables)
        {
            _vectorView = new VectorView
            {
                WidthResizePolicy = ResizePolicy.FillToParent,
                HeightResizePolicy = ResizePolicy.FillToParent,
                AccessibilityHidden = true
            };
            Body = _vectorView;


            _dividerColor = variables.Color;
            _strokeWidth = variables.Thickness;

            // One shape is reused; each redraw replaces its stroke, fill and path rather than
            // creating a new shape.
            _line = new CustomShape(null);

            _vectorView.Add(_line);

            // The size is unknown at construction, so drawing waits for Relayout; UpdateLine
            // ignores calls while width or height is 0 or less.
            Relayout += OnRelayout;
        }

        private void OnRelayout(object sender, EventArgs e)
        {
            UpdateLine();
        }

        private void UpdateLine()
        {
            float width = Width;
            float height = Height;

            if (width <= 0 || height <= 0)
            {
                return;
            }

            float length = 0;
            if (_direction == DividerDirection.Vertical)
            {
                length = height;
            }
            else
            {
                length = width;
            }

            // A baseline stroke of width 0 is set first; Line and Dashed replace it with their own
            // paint, while Dotted only fills, so its circles keep this zero-width stroke.
            _line.Stroke(new SolidPaint { StrokeDashArray = new float[] { length, length },StrokeWidth = 0, Color = _dividerColor });

            // A style outside these three cases draws nothing new.
            switch (_style)
            {
                case DividerStyle.Line:
                    DrawLine();
                    break;
                case DividerStyle.Dashed:
                    DrawDashedLine();
                    break;
                case DividerStyle.Dotted:
                    DrawDottedLine();
                    break;
            }
        }

        private void DrawLine()
        {
            var paint = new SolidPaint
            {
                Color = _dividerColor,
                StrokeWidth = _strokeWidth
            };
            _line.Stroke(paint);
            // The path runs along the middle of the cross axis: a horizontal divider 100 wide and
            // 4 high goes from (0, 2) to (100, 2).
            if (_direction == DividerDirection.Horizontal)
            {
                _line.Path = new IPath[]{
                    new MoveTo(0, Height / 2),
                    new LineTo(Width, Height / 2)
                };
            }
            else
            {
                _line.Path = new IPath[]{
                    new MoveTo(Width / 2, 0),
                    new LineTo(Width / 2, Height)
                };
            }
        }

        private void DrawDashedLine()
        {
            // Dashes use a stroke width of at least 2, and the dash array pairs a 0.1 dash with a
            // gap of 3 times the raw thickness: thickness 1 draws 2 wide with a gap of 3.
            var paint = new SolidPaint
            {
                Color = _dividerColor,
                StrokeWidth = _strokeWidth < 2 ? 2 : _strokeWidth,
                StrokeDashArray = new float[] { 0.1f, _gap * _strokeWidth }
            };
            _line.Stroke(paint);
            if (_direction == DividerDirection.Horizontal)
            {
                _line.Path = new IPath[]{
                    new MoveTo(0, Height / 2),
                    new LineTo(Width, Height / 2)
                };
            }
            else
            {
                _line.Path = new IPath[]{
                    new MoveTo(Width / 2, 0),
                    new LineTo(Width / 2, Height)
                };
            }
        }


        private void DrawDottedLine()
        {
            var paint = new SolidPaint
            {
                Color = _dividerColor,
            };
            _line.Fill(paint);
            // Dots are circles with diameter equal to thickness, centres 3 times thickness apart
            // starting one radius in: thickness 2 on width 20 gives radius 1 and centres at 1, 7,
            // 13 and 19.
            float radius = _strokeWidth / 2;
            float gap = _gap * _strokeWidth;

            List<IPath> path = new List<IPath>();

            if (_direction == DividerDirection.Horizontal)
            {
                // The gap > 0 test ends the loop at once when thickness is 0 or negative, where x
                // would otherwise never advance past Width.
                for (float x = radius; gap > 0 && x < Width; x += gap)
                {
                    path.Add(new DrawCircle(x, Height / 2, radius));
                }
            }
            else
            {
                for (float y = radius; gap > 0 && y < Height; y += gap)
                {
                    path.Add(new DrawCircle(Width / 2, y, radius));
                }
            }

            _line.Path = path;
        }

        private VectorView _vectorView;
        private DividerDirection _direction;
        private DividerStyle _style;
        private CustomShape _line;

        /// <summary>
        /// Registered under the DividerColor name and routes assigned values to SetDividerColor,
        /// which redraws only on change.
        /// </summary>
        private static readonly PropertySetter<Divider, Color> DividerColorSetter =
            new PropertySetter<Divider, Color>(nameof(DividerColor), (o, v) => { o.SetDividerColor(v); });

        private Color _dividerColor;

        /// <summary>
        /// Stroke thickness, reused as the dot diameter and as the base of dash and dot spacing.
        /// </summary>
        float _strokeWidth;
    }
}
