using System.Collections.Generic;
using Tizen.UI.Visuals.Internal;

namespace Tizen.UI.Visuals
{
    /// <summary>
    /// The visual layers of one view; get it with <see cref="ViewVisualsExtensions.Visuals(View)"/>.
    /// </summary>
    public class ViewVisuals
    {
        private readonly View _owner;
        private VisualObjectContainer _shadowLayer;

        internal ViewVisuals(View owner)
        {
            _owner = owner;
            owner.Disposing += (s, e) => _shadowLayer?.Dispose();
        }

        /// <summary>
        /// Gets the visual objects drawn below the view's background, e.g. shadows.
        /// </summary>
        public IList<VisualObject> ShadowLayer => _shadowLayer ??= new VisualObjectContainer(_owner, ContainerRange.BackgroundEffect);
    }
}
