using System.Collections.Specialized;
using System.Linq;

namespace Tizen.UI.Components.Recycler
{
    /// <summary>
    /// The <see cref="Adapter"/> provides binding from an data set to <see cref="View"/> of <see cref="RecyclerView"/>.
    /// </summary>
    public abstract class Adapter : INotifyCollectionChanged
    {
        /// <summary>
        /// Owner of this adapter; OnUpdateRecyclerView runs each time it changes.
        /// </summary>
        private RecyclerView _recyclerView;

        /// <summary>
        /// The collection changed event of items.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Gets the item count of the data set.
        /// </summary>
        public abstract int ItemCount { get; }

        /// <summary>
        /// Gets or sets <see cref="RecyclerView"/> which owns this adapter.
        /// </summary>
        public RecyclerView RecyclerView
        {
            get => _recyclerView;
            set
            {
                // Assigning the same view again does not invoke OnUpdateRecyclerView.
                if (_recyclerView != value)
                {
                    _recyclerView = value;
                    // Runs after the field has changed, including when it is set to null, so
                    // overrides read the new value.
                    OnUpdateRecyclerView();
                }
            }
        }

        /// <summary>
        /// Return the view type of the data at the position in the data set.
        /// </summary>
        /// <param name="position">position the position of the item within the adapter data set.</param>
        /// <returns>integer value identifying the type of the view needed to represent the item at position.</returns>
        public virtual int GetItemViewType(int position) => 0;

        /// <summary>
        /// Creates a new <see cref="View"/> and its <see cref="ViewHolder"/> for a type.
        /// </summary>
        /// <param name="viewType">The view type of new View.</param>
        /// <returns>A new <see cref="ViewHolder"/>.</returns>
        public ViewHolder CreateViewHolder(int viewType)
        {
            ViewHolder viewHolder = OnCreateViewHolder(viewType);
            // Stored so later reuse can match holders to the view type they were created for.
            viewHolder.ItemViewType = viewType;
            // Links the item view to its holder; GetViewPosition depends on this link.
            viewHolder.ItemView.Holder(viewHolder);

            return viewHolder;
        }

        /// <summary>
        /// Called by RecyclerView to display the data at the specified position.
        /// </summary>
        public void BindViewHolder(ViewHolder holder, int position)
        {
            // Set before OnBindViewHolder so the override sees the holder's new position.
            holder.Position = position;
            OnBindViewHolder(holder, position);
        }

        /// <summary>
        /// Determines whether the item at the specified position is sticky.
        /// </summary>
        /// <param name="position">The position to determine if this item is sticky.</param>
        public virtual bool IsSticky(int position) => false;

        /// <summary>
        /// Gets visible position of the view.
        /// </summary>
        /// <param name="view">The view to get the visible position.</param>
        /// <returns>The visible position.</returns>
        public virtual int GetViewPosition(View view)
        {
            // Works only for views created by CreateViewHolder, which linked them to a holder.
            return view.HolderPosition();
        }

        /// <summary>
        /// Called when <see cref="ViewHolder"/> should create new View.
        /// </summary>
        /// <returns>The item view of the new <see cref="ViewHolder"/>.</returns>
        public abstract ViewHolder OnCreateViewHolder(int viewType);

        /// <summary>
        /// Called by <see cref="RecyclerView"/> to display the item at the specified position.
        /// Implementations should update the contents of the <see cref="View"/> to reflect the item at the given position.
        /// </summary>
        public abstract void OnBindViewHolder(ViewHolder holder, int position);

        /// <summary>
        /// Gets an item of given position.
        /// </summary>
        /// <param name="position">The position to get an item.</param>
        /// <returns>An item of the position.</returns>
        public abstract object GetItemOnPosition(int position);

        protected void SendNotifyCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // Does nothing when there are no subscribers.
            CollectionChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Hook for subclasses to react to a new owner; empty by default.
        /// </summary>
        protected virtual void OnUpdateRecyclerView()
        {
        }
    }
}
