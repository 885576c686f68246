using System.ComponentModel;

namespace Tizen.UI
{
    /// <summary>
    /// How a view's width or height is decided. Written to the renderer as the number and read
    /// back as the description, the renderer's name for the policy.
    /// </summary>
    public enum ResizePolicy
    {
        /// <summary>The size set on the view.</summary>
        [Description("FIXED")]
        Fixed = 0,

        /// <summary>The natural size of the content.</summary>
        [Description("USE_NATURAL_SIZE")]
        UseNaturalSize = 1,

        /// <summary>The parent's size.</summary>
        [Description("FILL_TO_PARENT")]
        FillToParent = 2,

        /// <summary>The parent's size times the size mode factor.</summary>
        [Description("SIZE_RELATIVE_TO_PARENT")]
        SizeRelativeToParent = 3,

        /// <summary>The parent's size plus the size mode factor.</summary>
        [Description("SIZE_FIXED_OFFSET_FROM_PARENT")]
        SizeFixedOffsetFromParent = 4,

        /// <summary>The size that takes in all children.</summary>
        [Description("FIT_TO_CHILDREN")]
        FitToChildren = 5,

        /// <summary>Same as <see cref="FillToParent"/>.</summary>
        Fill = FillToParent,
    }
}
