using System.Collections.Generic;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// A container whose children a <see cref="ILayoutManager"/> measures and arranges.
    /// </summary>
    public interface ILayout
    {
        IList<View> Children { get; }

        float DesiredWidth { get; }

        float DesiredHeight { get; }

        LayoutDirection LayoutDirection { get; }

        LayoutParam LayoutParam { get; }
    }
}
