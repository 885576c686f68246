/*
 * Declares the abstract contract for a layout strategy: laying out children inside a viewport,
 * reacting to collection changes, scrolling by deltas and reporting scroll range, offset and
 * extent. The only state held here is a settable owning RecyclerView, which starts null, and a
 * viewport rectangle, which starts as a new Rect.
 */
using System.Collections.Specialized;

namespace Tizen.UI.Components.Recycler
{
    public abstract class LayoutManager
    {
        public RecyclerView? RecyclerView { get; set; } = null;

        public virtual Rect LayoutViewPort { get; set; } = new Rect();

        public abstract void OnLayoutChildren();

        public abstract void OnChildrenChanged(NotifyCollectionChangedEventArgs e);

        public abstract int ScrollHorizontallyBy(int dx);

        public abstract int ScrollVerticallyBy(int dy);

        /// <summary>
        /// Both axes default to false, so a subclass reports scrolling only on an axis it
        /// overrides.
        /// </summary>
        public virtual bool CanScrollHorizontally => false;

        public virtual bool CanScrollVertically => false;

        public abstract void RecycleOutOfSightView();

        public abstract void LayoutPosition(int position);

        public abstract Size MeasureUpdate(View itemView);

        public abstract void Initialize();

        /// <summary>
        /// Each scroll metric method takes a first and last int pair, whose meaning is left to the
        /// subclass.
        /// </summary>
        public abstract int ComputeVerticalScrollRange(int first, int last);

        public abstract int ComputeVerticalScrollOffset(int first, int last);

        public abstract int ComputeVerticalScrollExtent(int first, int last);

        public abstract int ComputeHorizontalScrollRange(int first, int last);

        public abstract int ComputeHorizontalScrollOffset(int first, int last);

        public abstract int ComputeHorizontalScrollExtent(int first, int last);

    }
}
