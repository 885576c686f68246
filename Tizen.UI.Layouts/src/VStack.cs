using System.Collections.Generic;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines a Stack that layouts its children to fill the layout space.
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public class VStack : StackBase
    {
        private VStackLayoutManager _layoutManager;

        /// <summary>
        /// Return a LayoutManager for VStack.
        /// </summary>
        /// <result name="result">A LayoutManager associated to this View object.</result>
        /// <since_tizen> 9 </since_tizen>
        protected override ILayoutManager LayoutManager => _layoutManager ?? (_layoutManager = new VStackLayoutManager(this));
    }
}
