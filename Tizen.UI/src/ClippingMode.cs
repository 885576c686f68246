namespace Tizen.UI
{
    /// <summary>
    /// How a view clips its children.
    /// </summary>
    public enum ClippingMode
    {
        /// <summary>No clipping.</summary>
        Disabled = 0,

        /// <summary>Children are drawn only inside this view's drawn shape.</summary>
        ClipChildren = 1,

        /// <summary>Children are drawn only inside this view's bounding box.</summary>
        ClipToBoundingBox = 2,

        /// <summary>Like <see cref="ClipToBoundingBox"/>, with the box grown to take in the children's shadows.</summary>
        ClipToBoundsIncludingShadows = 3,

        /// <summary>Same as <see cref="ClipChildren"/>.</summary>
        Clip = ClipChildren,

        /// <summary>Same as <see cref="ClipToBoundingBox"/>.</summary>
        ClipToBounds = ClipToBoundingBox,

        /// <summary>Same as <see cref="ClipToBoundingBox"/>.</summary>
        ClipChildrenWithBoundingBox = ClipToBoundingBox,
    }
}
