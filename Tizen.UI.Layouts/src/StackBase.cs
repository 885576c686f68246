using System.Collections.Generic;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines a Stack that layouts its children to fill the layout space.
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public abstract class StackBase : Layout, IStackLayout
    {
        /// <inheritdoc/>
        public float Spacing { get; set; }

        /// <inheritdoc/>
        public LayoutAlignment ItemAlignment { get; set; }

        /// <summary>
        /// Initialize a new instance of the <see cref="StackBase"/>.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        protected StackBase()
            : base()
        {
        }

        /// <summary>
        /// These explicit members expose the layout's own values to the stack layout manager
        /// through ILayout.
        /// </summary>
        IList<View> ILayout.Children => Children;

        float ILayout.DesiredWidth => DesiredWidth;

        float ILayout.DesiredHeight => DesiredHeight;

        LayoutDirection ILayout.LayoutDirection => LayoutDirection;
    }
}
