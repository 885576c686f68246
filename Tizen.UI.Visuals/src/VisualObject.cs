using System;
using Tizen.UI.Visuals.Internal;

namespace Tizen.UI.Visuals
{
    /// <summary>
    /// A native visual object drawn on the view whose visual layer holds it. It is built from a
    /// <see cref="VisualMap"/>: every later edit of the map is pushed to the live visual.
    /// </summary>
    public abstract class VisualObject : NObject
    {
        /// <summary>
        /// The container (visual layer) that holds this object; kept by VisualObjectContainer.
        /// </summary>
        internal VisualObjectContainer _container;

        protected VisualObject(VisualMap map) : base(Interop.VisualObject.VisualObjectNew(), true)
        {
            VisualMap = map;
            Interop.VisualObject.CreateVisual(Handle, map.Handle);
            map.UpdateRequired += OnUpdateRequired;
        }

        /// <summary>
        /// Gets the map that describes the visual.
        /// </summary>
        protected VisualMap VisualMap { get; }

        /// <summary>
        /// Gets or sets the order of this object among the objects of its layer; 0 is drawn first.
        /// </summary>
        public uint SiblingOrder
        {
            get => Interop.VisualObject.GetSiblingOrder(Handle);
            set => Interop.VisualObject.SetSiblingOrder(Handle, value);
        }

        public void Raise() => Interop.VisualObject.Raise(Handle);

        public void Lower() => Interop.VisualObject.Lower(Handle);

        public void RaiseToTop() => Interop.VisualObject.RaiseToTop(Handle);

        public void LowerToBottom() => Interop.VisualObject.LowerToBottom(Handle);

        public void RaiseAbove(VisualObject target) => Interop.VisualObject.RaiseAbove(Handle, target.Handle);

        public void LowerBelow(VisualObject target) => Interop.VisualObject.LowerBelow(Handle, target.Handle);

        /// <summary>
        /// Removes this object from the layer that holds it; does nothing when it is in none.
        /// </summary>
        public void Detach()
        {
            _container?.Remove(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                VisualMap.UpdateRequired -= OnUpdateRequired;
                VisualMap.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnUpdateRequired(object sender, EventArgs e)
        {
            VisualMap.UpdateTransformMap();
            Interop.VisualObject.UpdateVisualPropertyMap(Handle, VisualMap.Handle);
        }
    }
}
