/*
 * Draws a tooltip bubble with an optional arrow as a vector path inside a VectorView. Size changes
 * arrive through Relayout and are cached in _width and _height. Each size change and most property
 * sets call UpdateTooltip, which rebuilds the shared command list from scratch. ResetPath lays
 * down a rounded rectangle, then the arrow case splices arrow segments into it and swaps
 * neighbouring commands in place. SetPath hands that list to the main shape and, when an
 * upper-area thickness is set, to a second shape clipped to a top band while the main shape is
 * clipped to the rest. Nothing is drawn until both width and height are positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.Primitives2D;
using Tizen.UI.NativeHandle;
using ActorInterop = Tizen.UI.Interop.Actor;

namespace Tizen.UI.Components.Material
{

    /// <summary>
    /// The main shape is added once as a child at construction; the upper shape is added and
    /// removed on demand by SetPath.
    /// </summary>
    internal class SmartTipBackground : VectorView
    {

        /// <summary>
        /// Handle length for a cubic Bezier quarter circle is radius times this factor; for
        /// example, a radius of 10 gives handles about 5.52 long, so each corner looks circular.
        /// </summary>
        private const float c_bezierCircleFactor = 0.5522848f;
        /// <summary>
        /// Scales the shortened handles used when a side arrow leaves too little height for two
        /// full corners.
        /// </summary>
        private const float c_bezierCircleFactor2 = 0.13f;
        /// <summary>
        /// Corner arrows start this far into the corner's rounded span, measured from where the
        /// straight edge would begin.
        /// </summary>
        private const float c_arrowOffsetX = 6f;
        /// <summary>
        /// The path start or line end next to a corner arrow is moved this far inward from the
        /// edge, and the adjacent corner curve is bent to meet that point.
        /// </summary>
        private const float c_arrowOffsetY = 1f;
        private float _strokeWidth = 1f;
        /// <summary>
        /// Rebuilt on every update and assigned as the Path of both shapes, so both always draw the
        /// same outline. Commands are found by IndexOf, so edits must target objects still in the
        /// list.
        /// </summary>
        private readonly List<IPath> _commands = new List<IPath>();
        /// <summary>
        /// One Close instance is reused as the last command of every rebuild.
        /// </summary>
        private readonly Close _close = new Close();
        private CustomShape _tooltip;
        /// <summary>
        /// Exists only while SetPath sees a positive clamped upper-area thickness.
        /// </summary>
        private CustomShape? _upperTooltip;
        private float _arrowWidth;
        private float _arrowHeight;
        private CornerRadius _bubbleCornerRadius;
        private SmartTipArrowPosition _arrowPosition;
        private Color _strokeColor;
        private Color _fillColor;
        private Color _upperAreaFillColor;
        private float _upperAreaThickness;
        /// <summary>
        /// The last laid-out size. It starts at 0, which keeps UpdateTooltip a no-op until the
        /// first relayout.
        /// </summary>
        private float _width;
        private float _height;
        /// <summary>
        /// These fields point at the nine commands added by the latest ResetPath. After Replace
        /// swaps one out, its field still refers to the removed object, so later lookups on it in
        /// the same update would fail.
        /// </summary>
        private MoveTo? _start;
        private LineTo? _topLine;
        private BezierTo? _topRightCorner;
        private LineTo? _rightLine;
        private BezierTo? _bottomRightCorner;
        private LineTo? _bottomLine;
        private BezierTo? _bottomLeftCorner;
        private LineTo? _leftLine;
        private BezierTo? _topLeftCorner;

        public SmartTipBackground()
        {
            Construct();
        }

        /// <summary>
        /// Gets or sets the arrow width of the tooltip.
        /// </summary>
        public float ArrowWidth
        {
            get => _arrowWidth;
            set
            {
                // Negative values are clamped to 0, and a redraw happens only when the stored
                // value really changes.
                value = Math.Max(0, value);
                if (_arrowWidth != value)
                {
                    _arrowWidth = value;
                    UpdateTooltip();
                }
            }
        }

        /// <summary>
        /// Gets or sets the arrow height of the tooltip.
        /// </summary>
        public float ArrowHeight
        {
            get => _arrowHeight;
            set
            {
                value = Math.Max(0, value);
                if (_arrowHeight != value)
                {
                    _arrowHeight = value;
                    UpdateTooltip();
                }
            }
        }

        /// <summary>
        /// Gets or sets the arrow position of the tooltips.
        /// </summary>
        public SmartTipArrowPosition ArrowPosition
        {
            get => _arrowPosition;
            set
            {
                // Unlike the other setters, this one redraws even when the value is unchanged.
                _arrowPosition = value;
                UpdateTooltip();
            }
        }

        /// <summary>
        /// Gets or sets the stroke width of the tooltip.
        /// </summary>
        public float StrokeWidth
        {
            get => _strokeWidth;
            set
            {
                value = Math.Max(0, value);
                if (_strokeWidth != value)
                {
                    _strokeWidth = value;
                    UpdateTooltip();
                }
            }
        }

        /// <summary>
        /// Gets or sets the stroke color of the tooltip.
        /// </summary>
        public Color StrokeColor
        {
            get => _strokeColor;
            set
            {
                _strokeColor = value;
                // Also binds StrokeColor in TokenManager.ColorTable with StrokeColorSetter, which
                // writes back through this same property and so redraws.
                TokenManager.ColorTable.Bind(this, nameof(StrokeColor), StrokeColorSetter, value);
                UpdateTooltip();
            }
        }

        /// <summary>
        /// Gets or sets the fill color of the tooltip.
        /// </summary>
        public Color FillColor
        {
            get => _fillColor;
            set
            {
                _fillColor = value;
                TokenManager.ColorTable.Bind(this, nameof(FillColor), FillColorSetter, value);
                UpdateTooltip();
            }
        }

        /// <summary>
        /// Gets or sets the corner radius of the tooltip.
        /// </summary>
        public CornerRadius BubbleCornerRadius
        {
            get => _bubbleCornerRadius;
            set
            {
                if (_bubbleCornerRadius != value)
                {
                    _bubbleCornerRadius = value;
                    UpdateTooltip();
                }
            }
        }

        /// <summary>
        /// Gets or sets the fill color of the upper area of a tooltip.
        /// </summary>
        public Color UpperAreaFillColor
        {
            get => _upperAreaFillColor;
            set
            {
                _upperAreaFillColor = value;
                TokenManager.ColorTable.Bind(this, nameof(UpperAreaFillColor), UpperAreaFillColorSetter, value);
                UpdateTooltip();
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the upper area of a tooltip. The area is created at the top of the tooltip.
        /// </summary>
        public float UpperAreaThickness
        {
            get => _upperAreaThickness;
            set
            {
                // No clamping here; SetPath clamps the value to the range 0 to the view height
                // when it is used.
                if (_upperAreaThickness != value)
                {
                    _upperAreaThickness = value;
                    UpdateTooltip();
                }
            }
        }

        /// <summary>
        /// Retrieves the position of the arrow tip based on the current arrow position.
        /// </summary>
        /// <returns>The Point representing the position of the arrow tip.</returns>
        public Point GetArrowPosition(float width, float height)
        {
            // Repeats the bubble geometry of UpdateTooltip for an arbitrary size, so the returned
            // tip matches what would be drawn at that size. An arrow too large for the size yields
            // a zero height here as well.
            float arrowHeight = CalculateArrowHeight(width, height);
            // When the arrow is dropped its width is zeroed too, so it no longer shrinks the
            // corner radius.
            float arrowWidth = arrowHeight == 0f ? 0f : _arrowWidth;
            float arrowHalfWidth = arrowWidth / 2;

            var padding = _arrowPosition.GetBubblePadding(arrowHeight);
            // Insetting by half the stroke keeps the whole stroke inside the view box.
            float halfStrokeWidth = _strokeWidth / 2;
            float left = padding.Left + halfStrokeWidth;
            float top = padding.Top + halfStrokeWidth;
            float right = width - padding.Right - halfStrokeWidth;
            float bottom = height - padding.Bottom - halfStrokeWidth;
            float cornerRadius = CalculateCornerRadius(right - left, bottom - top, arrowWidth);
            // This is the centre of a corner arrow's base. For example, with left 0.5, radius 8
            // and arrow width 12, it is 0.5 + 8 − 6 + 6 = 8.5.
            float arrowLeftX = left + cornerRadius - c_arrowOffsetX + arrowHalfWidth;
            float arrowRightX = right - cornerRadius + c_arrowOffsetX - arrowHalfWidth;

            switch (_arrowPosition)
            {
                // Top and bottom cases report y at the view's edge (0 or height), and side cases
                // report x at the view's edge.
                case SmartTipArrowPosition.TopLeft:
                    return new Point(arrowLeftX, 0f);
                case SmartTipArrowPosition.Top:
                    return new Point(width / 2, 0f);
                case SmartTipArrowPosition.TopRight:
                    return new Point(arrowRightX, 0f);
                case SmartTipArrowPosition.BottomLeft:
                    return new Point(arrowLeftX, height);
                case SmartTipArrowPosition.Bottom:
                    return new Point(width / 2, height);
                case SmartTipArrowPosition.BottomRight:
                    return new Point(arrowRightX, height);
                case SmartTipArrowPosition.Left:
                    return new Point(0f, height / 2);
                case SmartTipArrowPosition.Right:
                    return new Point(width, height / 2);
                case SmartTipArrowPosition.None:
                    return new Point(width / 2, height / 2);
                default:
                    throw new InvalidOperationException("Invalid arrow position");
            }
        }

        private void Construct()
        {
            _tooltip = new CustomShape();
            Add(_tooltip);
            // Layout drives drawing: each Relayout forwards the current size to RequestLayout.
            Relayout += OnRelayout;
        }

        private void OnRelayout(object? sender, EventArgs e)
        {
            RequestLayout(Width, Height);
        }

        private void RequestLayout(float width, float height)
        {
            // Only a real size change triggers a rebuild, so repeated relayouts at one size do no
            // path work.
            if (_width != width || _height != height)
            {
                _width = width;
                _height = height;

                UpdateTooltip();
            }
        }

        private void UpdateTooltip()
        {
            // A zero or negative size would give a degenerate view box and bubble, so nothing is
            // drawn.
            if (_width <= 0 || _height <= 0)
                return;

            // The view box is set to the view size, so path coordinates map one-to-one onto view
            // units; the native size is released by using.
            using var size = new Size(_width, _height).ToNative();
            ActorInterop.InternalSetPropertyVector2(Handle, PropertyViewBoxGet(), size).CheckException();

            // Round joins also round the corners where arrow segments meet, including the tip.
            _tooltip.Stroke(new SolidPaint() { StrokeWidth = _strokeWidth, Color = _strokeColor, StrokeJoin = StrokeJoin.Round });
            _tooltip.Fill(new SolidPaint() { Color = _fillColor });

            float arrowHeight = CalculateArrowHeight(_width, _height);
            float arrowWidth = arrowHeight == 0f ? 0f : _arrowWidth;
            float arrowHalfWidth = arrowWidth / 2;

            // GetBubblePadding(arrowHeight) gives the space reserved around the bubble for the
            // arrow; the bubble rectangle is the view minus that padding and half the stroke.
            var padding = _arrowPosition.GetBubblePadding(arrowHeight);
            float halfStrokeWidth = _strokeWidth / 2;
            float left = padding.Left + halfStrokeWidth;
            float top = padding.Top + halfStrokeWidth;
            float right = _width - padding.Right - halfStrokeWidth;
            float bottom = _height - padding.Bottom - halfStrokeWidth;
            float bubbleWidth = right - left;
            float bubbleHeight = bottom - top;
            float cornerRadius = CalculateCornerRadius(bubbleWidth, bubbleHeight, arrowWidth);
            float bezierHandleLength = cornerRadius * c_bezierCircleFactor;

            ResetPath(left, top, right, bottom, cornerRadius, bezierHandleLength);

            // The check uses the ArrowHeight field rather than the computed arrowHeight; in either
            // case the path stays a plain rounded rectangle.
            if (_arrowPosition == SmartTipArrowPosition.None || _arrowHeight == 0)
            {
                SetPath(padding.Top);
                return;
            }
            float arrowCenterX = left + bubbleWidth / 2;
            float arrowCenterY;
            float arrowLeftSideX, arrowLeftSideY, arrowRightX;
            switch (_arrowPosition)
            {
                // The path start moves left to the arrow base, one unit below the top, so the
                // outline runs base to tip to base end and then along the top line. The insert
                // must happen before Replace, because afterwards _start is no longer in the list.
                case SmartTipArrowPosition.TopLeft:
                    arrowLeftSideX = left + cornerRadius - c_arrowOffsetX;
                    arrowLeftSideY = top + c_arrowOffsetY;
                    InsertArrowAfter(_start!, arrowLeftSideX + arrowHalfWidth, top - arrowHeight, arrowLeftSideX + arrowWidth, top);
                    Replace(_start!, new MoveTo(arrowLeftSideX, arrowLeftSideY));
                    // The top-left corner now ends at the moved start point, so the curve leads
                    // straight into the arrow.
                    ReplaceWithEndRound(_topLeftCorner!, arrowLeftSideX, arrowLeftSideY, _topLeftCorner!.ControlPoint2X, arrowLeftSideY);
                    break;
                case SmartTipArrowPosition.Top:
                    // Three segments form a centred arrow: left base, tip, right base. The top
                    // line then continues from the right base.
                    InsertArrowAfter(_start!, arrowCenterX - arrowHalfWidth, top, arrowCenterX, top - arrowHeight, arrowCenterX + arrowHalfWidth, top);
                    break;
                case SmartTipArrowPosition.TopRight:
                    arrowRightX = right - cornerRadius + c_arrowOffsetX;
                    arrowLeftSideY = top + c_arrowOffsetY;
                    // The start runs along the top to the arrow's left base and then to its tip.
                    // The replaced top line descends from the tip to the right base one unit below
                    // the top, and the corner's first control point is lowered to match.
                    InsertArrowAfter(_start!, arrowRightX - arrowWidth, top, arrowRightX - arrowHalfWidth, top - arrowHeight);
                    Replace(_topLine!, new LineTo(arrowRightX, arrowLeftSideY));
                    ReplaceWithControl1Y(_topRightCorner!, arrowLeftSideY);
                    break;
                case SmartTipArrowPosition.Left:
                    float offset = bubbleHeight / 2;
                    arrowCenterY = top + offset;
                    // The arrow follows the left edge upward after the bottom-left corner: lower
                    // base, tip, upper base.
                    InsertArrowAfter(_bottomLeftCorner!, left, arrowCenterY + arrowHalfWidth, left - arrowHeight, arrowCenterY, left, arrowCenterY - arrowHalfWidth);
                    // This branch runs when the two corners plus the arrow base do not fit the
                    // bubble height. For example, height 30, radius 10 and arrow width 12 gives 30
                    // < 32, so the corners are reshaped to meet the base directly.
                    if (bubbleHeight < cornerRadius * 2 + arrowWidth)
                    {
                        // Continuing the example, the offset is 15 and the half width is 6, so the
                        // handle is (15 − 6) × 0.13 = 1.17.
                        float leftHandleLength = (offset - arrowHalfWidth) * c_bezierCircleFactor2;
                        ReplaceWithEndRound(_bottomLeftCorner!, _bottomLeftCorner!.EndPointX, arrowCenterY + arrowHalfWidth, _bottomLeftCorner.ControlPoint2X, arrowCenterY + arrowHalfWidth + leftHandleLength);
                        var oldLeftLine = _leftLine!;
                        // The left line now ends at the upper arrow base, and the top-left
                        // corner's first handle is moved just above it.
                        Replace(oldLeftLine, new LineTo(oldLeftLine.X, arrowCenterY - arrowHalfWidth));
                        ReplaceWithControl1Y(_topLeftCorner!, arrowCenterY - arrowHalfWidth - leftHandleLength);
                    }
                    break;
                case SmartTipArrowPosition.Right:
                    offset = bubbleHeight / 2;
                    arrowCenterY = top + offset;
                    // This mirrors the Left case on the right edge, going downward after the
                    // top-right corner.
                    InsertArrowAfter(_topRightCorner!, right, arrowCenterY - arrowHalfWidth, right + arrowHeight, arrowCenterY, right, arrowCenterY + arrowHalfWidth);
                    if (bubbleHeight < cornerRadius * 2 + arrowWidth)
                    {
                        float rightHandleLength = (offset - arrowHalfWidth) * c_bezierCircleFactor2;
                        ReplaceWithEndRound(_topRightCorner!, _topRightCorner!.EndPointX, arrowCenterY - arrowHalfWidth, _topRightCorner.ControlPoint2X, arrowCenterY - arrowHalfWidth - rightHandleLength);
                        var oldRightLine = _rightLine!;
                        Replace(oldRightLine, new LineTo(oldRightLine.X, arrowCenterY + arrowHalfWidth));
                        ReplaceWithControl1Y(_bottomRightCorner!, arrowCenterY + arrowHalfWidth + rightHandleLength);
                    }
                    break;
                case SmartTipArrowPosition.BottomLeft:
                    arrowLeftSideX = left + cornerRadius - c_arrowOffsetX;
                    arrowLeftSideY = bottom - c_arrowOffsetY;
                    // Inserted after the bottom-right corner, the path goes from the right base to
                    // the tip. The bottom line is then replaced to end one unit above the bottom
                    // at the left base, and the bottom-left corner's first control point is raised
                    // to that height.
                    InsertArrowAfter(_bottomRightCorner!, arrowLeftSideX + arrowWidth, bottom, arrowLeftSideX + arrowHalfWidth, bottom + arrowHeight);
                    Replace(_bottomLine!, new LineTo(arrowLeftSideX, arrowLeftSideY));
                    ReplaceWithControl1Y(_bottomLeftCorner!, arrowLeftSideY);
                    break;
                case SmartTipArrowPosition.Bottom:
                    InsertArrowAfter(_bottomRightCorner!, arrowCenterX + arrowHalfWidth, bottom, arrowCenterX, bottom + arrowHeight, arrowCenterX - arrowHalfWidth, bottom);
                    break;
                case SmartTipArrowPosition.BottomRight:
                    arrowRightX = right - cornerRadius + c_arrowOffsetX;
                    arrowLeftSideY = bottom - c_arrowOffsetY;
                    // The bottom-right corner is re-ended at the arrow's right base, one unit
                    // above the bottom. The inserted segments then go to the tip and the left
                    // base, and the bottom line continues from there.
                    InsertArrowAfter(_bottomRightCorner!, arrowRightX - arrowHalfWidth, bottom + arrowHeight, arrowRightX - arrowWidth, bottom);
                    ReplaceWithEndRound(_bottomRightCorner!, arrowRightX, arrowLeftSideY, _bottomRightCorner!.ControlPoint2X, arrowLeftSideY);
                    break;
                default:
                    throw new InvalidOperationException("Invalid arrow position");
            }

            SetPath(padding.Top);
        }

        private void SetPath(float topOffset)
        {
            _tooltip.Path = _commands;

            // Thickness is clamped to the range 0 to the view height, so negative values act as 0.
            float upperAreaThickness = Math.Clamp(_upperAreaThickness, 0f, _height);
            if (upperAreaThickness == 0)
            {
                // With no upper band the main shape is clipped to the whole view, and any existing
                // upper shape is detached and dropped.
                _tooltip.ClipPath(new Rectangle(0f, 0f, _width, _height));
                if (_upperTooltip != null)
                {
                    Remove(_upperTooltip);
                    _upperTooltip = null;
                }
                return;
            }

            if (_upperTooltip == null)
            {
                _upperTooltip = new CustomShape();
                Add(_upperTooltip);
            }

            // The upper shape shares the stroke and outline but is filled with the upper-area
            // color.
            _upperTooltip.Stroke(new SolidPaint() { StrokeWidth = _strokeWidth, Color = _strokeColor, StrokeJoin = StrokeJoin.Round });
            _upperTooltip.Fill(new SolidPaint() { Color = _upperAreaFillColor });
            _upperTooltip.Path = _commands;

            // The band includes the top padding, so the thickness is measured from the bubble's
            // top edge. For example, a thickness of 20 with a top offset of 8 clips the upper
            // shape to 0–28 and the main shape to 28–height.
            float height = upperAreaThickness + topOffset;

            var rectangle = new Rectangle(0f, 0f, _width, height);
            _upperTooltip.ClipPath(rectangle);

            rectangle = new Rectangle(0f, height, _width, _height - height);
            _tooltip.ClipPath(rectangle);
        }

        private float CalculateArrowHeight(float width, float height)
        {
            // The arrow is kept only if its larger dimension is strictly below the smaller view
            // dimension. For example, a 12 by 8 arrow in a 100 by 10 view gives 12 ≥ 10, so it
            // returns 0. The negated form also returns 0 when a NaN is involved.
            if (!(MathF.Max(_arrowHeight, _arrowWidth) < MathF.Min(width, height)))
            {
                return 0;
            }
            return _arrowHeight;
        }

        private float CalculateCornerRadius(float bubbleWidth, float bubbleHeight, float arrowWidth)
        {
            // The smallest of the four corner values is used for every corner. A relative radius
            // is then a fraction of the shorter bubble side.
            float radius = MathF.Min(_bubbleCornerRadius.BottomRight, MathF.Min(_bubbleCornerRadius.TopRight, MathF.Min(_bubbleCornerRadius.BottomLeft, _bubbleCornerRadius.TopLeft)));
            radius = (_bubbleCornerRadius.IsRelative) ? (MathF.Min(bubbleWidth, bubbleHeight) * radius) : radius;

            // The radius is capped at half the shorter bubble side, minus the arrow width when the
            // arrow sits on that side. For example, a 100 by 40 bubble with radius 30 and a side
            // arrow 12 wide gives min(30, (40 − 12) / 2) = 14.
            if (bubbleWidth > bubbleHeight)
            {
                return MathF.Min(radius, (bubbleHeight - (_arrowPosition.IsSideArrow() ? arrowWidth : 0)) / 2);
            }
            return MathF.Min(radius, (bubbleWidth - (_arrowPosition.IsSideArrow() ? 0 : arrowWidth)) / 2);
        }

        /// <summary>
        /// Builds a closed rounded rectangle, starting after the top-left corner and going right,
        /// down, left and up. Each BezierTo takes the end point first, then control point 1 and
        /// control point 2. The fields record each command for the arrow edits.
        /// </summary>
        private void ResetPath(float left, float top, float right, float bottom, float cornerRadius, float bezierHandleLength)
        {
            _commands.Clear();
            _commands.Add(_start = new MoveTo(left + cornerRadius, top));
            _commands.Add(_topLine = new LineTo(right - cornerRadius, top));
            _commands.Add(_topRightCorner = new BezierTo(right, top + cornerRadius, right - cornerRadius + bezierHandleLength, top, right, top + cornerRadius - bezierHandleLength));
            _commands.Add(_rightLine = new LineTo(right, bottom - cornerRadius));
            _commands.Add(_bottomRightCorner = new BezierTo(right - cornerRadius, bottom, right, bottom - cornerRadius + bezierHandleLength, right - cornerRadius + bezierHandleLength, bottom));
            _commands.Add(_bottomLine = new LineTo(left + cornerRadius, bottom));
            _commands.Add(_bottomLeftCorner = new BezierTo(left, bottom - cornerRadius, left + cornerRadius - bezierHandleLength, bottom, left, bottom - cornerRadius + bezierHandleLength));
            _commands.Add(_leftLine = new LineTo(left, top + cornerRadius));
            _commands.Add(_topLeftCorner = new BezierTo(left + cornerRadius, top, left, top + cornerRadius - bezierHandleLength, left + cornerRadius - bezierHandleLength, top));
            _commands.Add(_close);
        }

        private void Replace(IPath oldOne, IPath newOne)
        {
            // If oldOne is no longer in the list, IndexOf returns -1 and the indexer throws.
            _commands[_commands.IndexOf(oldOne)] = newOne;
        }

        private void ReplaceWithEndY(BezierTo oldOne, float endPointY)
        {
            // Keeps the end X and both control points and changes only the end Y.
            Replace(oldOne, new BezierTo(oldOne.EndPointX, endPointY, oldOne.ControlPoint1X, oldOne.ControlPoint1Y, oldOne.ControlPoint2X, oldOne.ControlPoint2Y));
        }

        private void ReplaceWithControl1(BezierTo oldOne, float controlX, float controlY)
        {
            Replace(oldOne, new BezierTo(oldOne.EndPointX, oldOne.EndPointY, controlX, controlY, oldOne.ControlPoint2X, oldOne.ControlPoint2Y));
        }

        private void ReplaceWithControl1Y(BezierTo oldOne, float controlY)
        {
            ReplaceWithControl1(oldOne, oldOne.ControlPoint1X, controlY);
        }

        private void ReplaceWithEndRound(BezierTo oldOne, float endX, float endY, float control2X, float control2Y)
        {
            // Keeps the first control point and changes the end point and the second control
            // point.
            Replace(oldOne, new BezierTo(endX, endY, oldOne.ControlPoint1X, oldOne.ControlPoint1Y, control2X, control2Y));
        }

        private void InsertArrowAfter(IPath path, float x1, float y1, float x2, float y2)
        {
            // Both segments are inserted at the same index in reverse order, so they end up as
            // x1,y1 then x2,y2 directly after path.
            var index = _commands.IndexOf(path) + 1;
            _commands.Insert(index, new LineTo(x2, y2));
            _commands.Insert(index, new LineTo(x1, y1));
        }

        private void InsertArrowAfter(IPath path, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            var index = _commands.IndexOf(path) + 1;
            _commands.Insert(index, new LineTo(x3, y3));
            _commands.Insert(index, new LineTo(x2, y2));
            _commands.Insert(index, new LineTo(x1, y1));
        }

        /// <summary>
        /// These static setters, passed to ColorTable.Bind, cast the target and assign through the
        /// public property, which rebinds and redraws.
        /// </summary>
        private static readonly Action<object, Color> StrokeColorSetter = static (o, v) => (o as SmartTipBackground)!.StrokeColor = v;
        private static readonly Action<object, Color> FillColorSetter = static (o, v) => (o as SmartTipBackground)!.FillColor = v;
        private static readonly Action<object, Color> UpperAreaFillColorSetter = static (o, v) => (o as SmartTipBackground)!.UpperAreaFillColor = v;

        /// <summary>
        /// Returns the native property index of the canvas view's view box, used with
        /// InternalSetPropertyVector2 in UpdateTooltip.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CanvasView_Property_VIEWBOX_get")]
        private static extern int PropertyViewBoxGet();
    }
}
