using Tizen.UI.Layouts;
using Tizen.UI.Layouts.Flex;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Absolute layout parameter
    /// </summary>
    public class AbsoluteParam
    {
        /// <summary>
        /// Gets or sets layout flags.
        /// </summary>
        public AbsoluteLayoutFlags LayoutFlags { get; set; }

        /// <summary>
        /// Gets or sets bounds.
        /// </summary>
        public Rect LayoutBounds { get; set; } = new Rect(0, 0, -1, -1);
    }


    /// <summary>
    /// Flex only layout parameter
    /// </summary>
    public class FlexParam
    {
        private FlexBasis _basis;

        /// <summary>
        /// Gets or sets the order of the child on the flex layout.
        /// </summary>
        public int Order
        {
            get => FlexItem.Order;
            set => FlexItem.Order = value;
        }

        /// <summary>
        /// Gets or sets how much it expands when it has a larger size than the base size.
        /// </summary>
        public float Grow
        {
            get => FlexItem.Grow;
            set => FlexItem.Grow = value;
        }

        /// <summary>
        /// Internal slot for a saved Shrink value kept alongside the live one.
        /// </summary>
        internal float ShrinkBackup { get; set; }

        /// <summary>
        /// Gets or sets the degree to which it shrinks when it has a smaller size than the base size.
        /// </summary>
        public float Shrink
        {
            get => FlexItem.Shrink;
            set => FlexItem.Shrink = value;
        }

        /// <summary>
        /// Internal slot for a saved AlignSelf value, like ShrinkBackup.
        /// </summary>
        internal FlexAlignSelf AlignSelfBackup { get; set; }

        /// <summary>
        /// Gets or sets the arrangement within the cross-axis.
        /// </summary>
        public FlexAlignSelf AlignSelf
        {
            get => (FlexAlignSelf)FlexItem.AlignSelf;
            set => FlexItem.AlignSelf = (Tizen.UI.Layouts.Flex.AlignSelf)value;
        }

        /// <summary>
        /// Gets or sets the relative size when the flex-grow or flex-shrink values are 0.
        /// </summary>
        public FlexBasis Basis
        {
            // The managed basis is kept because the flex item stores only the converted form.
            get => _basis;
            set
            {
                _basis = value;
                FlexItem.Basis = value.ToFlexBasis();
            }
        }

        /// <summary>
        /// All flex properties except Basis read and write through this item directly.
        /// </summary>
        internal Item FlexItem { get; } = new Item();
    }


    /// <summary>
    /// Flex only root layout parameter.
    /// (Simpler version of <see cref="FlexParam"/>)
    /// </summary>
    internal class FlexRootParam
    {
        /// <summary>
        /// Holds the flex state for the root container itself rather than for a child.
        /// </summary>
        internal Item FlexItem { get; } = new Item();
    }

    /// <summary>
    /// Grid layout parameter.
    /// </summary>
    public class GridParam
    {
        /// <summary>
        /// Gets or sets the column position.
        /// </summary>
        public int Column { get; set; }

        /// <summary>
        /// Gets or sets span that are included in a specific column.
        /// </summary>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// Gets or sets the row position.
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// Gets or sets span that are included in a specific row.
        /// </summary>
        public int RowSpan { get; set; }
    }

    /// <summary>
    /// Parameter for layout
    /// </summary>
    public class LayoutParam
    {
        /// <summary>
        /// Gets or sets the layout alignment that hosted layout.
        /// </summary>
        public LayoutAlignment HorizontalLayoutAlignment { get; set; }

        /// <summary>
        /// Gets or sets the layout alignment that hosted layout.
        /// </summary>
        public LayoutAlignment VerticalLayoutAlignment { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Size"/> measured in the <see cref="ILayoutManager.Measure(float, float)"/> method.
        /// </summary>
        public Size MeasuredSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum height of the item.
        /// </summary>
        public float MaximumHeight { get; set; } = float.NaN;

        /// <summary>
        /// Gets or sets the minimum height of the item.
        /// </summary>
        public float MinimumHeight { get; set; } = float.NaN;

        /// <summary>
        /// Gets or sets the maximum width of the item.
        /// </summary>
        public float MaximumWidth { get; set; } = float.NaN;

        /// <summary>
        /// Gets or sets the minimum width of the item.
        /// </summary>
        public float MinimumWidth { get; set; } = float.NaN;

        /// <summary>
        /// Gets or sets the margin of the item.
        /// </summary>
        public Thickness Margin { get; set; }

        /// <summary>
        /// Gets or sets a value that determine how much of the remaining space is filled.
        /// </summary>
        public float Expand { get; set; } = 0;

        /// <summary>
        /// Gets or sets the translation value that represents the displacement along the horizontal direction
        /// </summary>
        public float TranslateX { get; set; } = 0;

        /// <summary>
        /// Gets or sets the translation value that represents the displacement along the vertical direction.
        /// </summary>
        public float TranslateY { get; set; } = 0;
    }
}
