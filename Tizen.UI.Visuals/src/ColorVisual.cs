using Tizen.UI.Visuals.Internal;

namespace Tizen.UI.Visuals
{
    /// <summary>
    /// A visual object of one color with rounded corners and blur, e.g. a drop shadow. By default
    /// it covers its view; X, Y, Width and Height follow <see cref="TransformFlags"/>.
    /// </summary>
    public class ColorVisual : VisualObject
    {
        public ColorVisual() : base(new ColorVisualMap())
        {
        }

        private ColorVisualMap Map => (ColorVisualMap)VisualMap;

        public float X
        {
            get => Map.X;
            set => Map.X = value;
        }

        public float Y
        {
            get => Map.Y;
            set => Map.Y = value;
        }

        public float Width
        {
            get => Map.Width;
            set => Map.Width = value;
        }

        public float Height
        {
            get => Map.Height;
            set => Map.Height = value;
        }

        /// <summary>
        /// Gets or sets the width added to the visual's size, e.g. 4 makes it 4 wider.
        /// </summary>
        public float ModifyWidth
        {
            get => Map.ModifyWidth;
            set => Map.ModifyWidth = value;
        }

        public float ModifyHeight
        {
            get => Map.ModifyHeight;
            set => Map.ModifyHeight = value;
        }

        /// <summary>
        /// Gets or sets the point of the view the visual is placed from.
        /// </summary>
        public VisualAlign Origin
        {
            get => Map.Origin;
            set => Map.Origin = value;
        }

        /// <summary>
        /// Gets or sets the point of the visual placed at <see cref="Origin"/>.
        /// </summary>
        public VisualAlign PivotPoint
        {
            get => Map.PivotPoint;
            set => Map.PivotPoint = value;
        }

        /// <summary>
        /// Gets or sets which of X, Y, Width and Height are proportional to the view's size.
        /// </summary>
        public TransformFlags TransformFlags
        {
            get => Map.TransformFlags;
            set => Map.TransformFlags = value;
        }

        public Color Color
        {
            get => Map.Color;
            set => Map.Color = value;
        }

        public float BlurRadius
        {
            get => Map.BlurRadius;
            set => Map.BlurRadius = value;
        }

        public VisualCutoutPolicy CutoutPolicy
        {
            get => Map.CutoutPolicy;
            set => Map.CutoutPolicy = value;
        }

        public CornerRadius CornerRadius
        {
            get => Map.CornerRadius;
            set
            {
                Map.CornerRadius = value;
                Map.DirectUpdateCornerRadius(Handle);
            }
        }

        public CornerRadius CornerSquareness
        {
            get => Map.CornerSquareness;
            set
            {
                Map.CornerSquareness = value;
                Map.DirectUpdateCornerSquareness(Handle);
            }
        }
    }
}
