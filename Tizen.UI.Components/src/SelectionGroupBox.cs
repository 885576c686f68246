using System.Collections;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    /// <summary>
    /// A share-logic for <see cref="RadioGroup"/> and <see cref="CheckBoxGroup"/>.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SelectionGroupBox<T> : ContentView, ISelectionGroup, ILayoutBox, IList<T> where T : View, IGroupSelectable
    {
        #region Fields

        /// <summary>
        /// A sub-logic to manage multi-selection.
        /// </summary>
        private readonly SelectionGroup _group;

        /// <summary>
        /// Refer <see cref="OnSelectionChanged"/>.
        /// </summary>
        private IGroupSelectable _oldSelection;

        #endregion Fields

        /// <summary>
        /// Create new instance to internal initialization.
        /// </summary>
        public SelectionGroupBox()
        {
            // The group is keyed by this view's ID, so each box has its own group. Holding it in
            // _group keeps the weakly cached instance alive.
            _group = SelectionGroup.Find(this);
            // Subscribed before CreateBody so selection changes from items added during
            // construction reach OnSelectionChanged.
            _group.SelectionChanged += OnSelectionChanged;
            // CreateBody runs before any derived constructor body, so overrides must not rely on
            // fields that constructor sets. The result must be a Layout, or Body becomes null.
            base.Body = CreateBody();
        }

        #region Events

        /// <summary>
        /// Raised when the selection has been changed.
        /// </summary>
        public event EventHandler<GroupSelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Raised when a child item is clicked.
        /// </summary>
        public event EventHandler<SelectionGroupItemClickedEventArgs> ItemClicked;
        #endregion Events

        #region  Property

        /// <summary>
        /// Gets or sets the action to be called on the command when selection had been changed.<br/>
        /// The action contains the reference of the target object and <see cref="GroupSelectionChangedEventArgs"/>.
        /// </summary>
        /// <remarks>
        /// The action will be called when <see cref="SelectionChanged"/> is called.
        /// </remarks>
        public Action<object, GroupSelectionChangedEventArgs> SelectionChangedCommand { get; set; }

        /// <summary>
        /// Gets or sets the action to be called on the command when an item is clicked.<br/>
        /// The action contains the reference of the target object and <see cref="SelectionGroupItemClickedEventArgs"/>.
        /// </summary>
        /// <remarks>
        /// The action will be called when <see cref="ItemClicked"/> is called.
        /// </remarks>
        public Action<object, SelectionGroupItemClickedEventArgs> ItemClickedCommand { get; set; }

        /// <summary>
        /// Gets the group's selected item's zero-based index.<br/>
        /// If the group doesn't have selected item, -1 is returned.
        /// </summary>
        public int SelectedIndex => GetCurrentSelectedIndex();

        /// <summary>
        /// Gets group's selected item.
        /// </summary>
        public T SelectedItem => _group.Selected as T;

        /// <summary>
        /// Gets a child items that are directly contained by the group.
        /// </summary>
        public ICollection<T> Items => this;

        /// <summary>
        /// Gets or set the possibility of allowing selection to be null.
        /// </summary>
        public bool EmptySelectionAllowed { get; set; }

        /// <summary>
        /// Gets the count of child elements.
        /// </summary>
        public int Count => Body.Count;

        /// <summary>
        /// Gets a value indicating whether the selectable items is read-only.
        /// </summary>
        public bool IsReadOnly { get; } = false;

        /// <inheritdoc/>
        public IList<View> Children => Body.Children;

        /// <inheritdoc/>
        public Thickness Padding
        {
            get => Body.Padding;
            set
            {
                if (Body.Padding == value)
                {
                    return;
                }
                Body.Padding = value;
            }
        }

        IGroupSelectable ISelectionGroup.Selected => SelectedItem;

        private Layout Body => base.Body as Layout;
        #endregion  Property

        #region Indexer

        /// <summary>
        /// Gets or sets an items at a specified position.
        /// </summary>
        /// <param name="index"> The index of the item to get or set. </param>
        /// <returns> Child item at the specified index. </returns>
        /// <exception cref="ArgumentOutOfRangeException">Throws when the index is lower than 0 or higher than or equal to the count of child items.</exception>
        public T this[int index]
        {
            get
            {
                ArgumentOutOfRangeException.ThrowIfNegative(index);
                ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Count);

                return Body[index] as T;
            }

            // The setter replaces: the item at index leaves the box before the new one joins.
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }
        #endregion Indexer

        #region  ICollection Method Implementation

        /// <summary>
        /// Add an item to this object. Throws a ArgumentException if the <paramref name="item" /> has already been added.
        /// </summary>
        /// <param name="item"> The item to add. </param>
        /// <exception cref="ArgumentNullException">Throws when the <paramref name="item"/> is null.</exception>
        public void Add(T item)
        {
            ArgumentNullException.ThrowIfNull(item);

            // Duplicates are ignored, so Body and the group never hold an item twice.
            if (Contains(item))
            {
                return;
            }

            Body.Add(item);
            // After Body.Add, Count - 1 is the new item's index, so the group gets it at the same
            // position as the layout.
            OnChildAdded(Count - 1, item);
        }

        /// <summary>
        /// Inserts an item into the items collection at the specified index.
        /// </summary>
        /// <param name="index"> Position to insert item, relative to the current order. </param>
        /// <param name="item"> The item to insert. </param>
        /// <exception cref="ArgumentNullException">Throws when the <paramref name="item"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Throws when the index is lower than 0 or higher than the count of child items.</exception>
        public void Insert(int index, T item)
        {
            ArgumentNullException.ThrowIfNull(item);
            ArgumentOutOfRangeException.ThrowIfNegative(index);
            ArgumentOutOfRangeException.ThrowIfGreaterThan(index, Count);

            if (Contains(item))
            {
                return;
            }

            Body.Insert(index, item);
            OnChildAdded(index, item);
        }

        /// <summary>
        /// Returns the index of a particular item, if it is in the list.
        /// </summary>
        /// <param name="item"> The item to get index of. </param>
        public int IndexOf(T item)
        {
            return Body.IndexOf(item);
        }

        /// <summary>
        /// Removes the item at the given index.
        /// </summary>
        /// <param name="index"> Index of the item to remove. </param>
        /// <exception cref="ArgumentOutOfRangeException">Throws when the index is lower than 0 or higher than or equal to the count of child items.</exception>
        public void RemoveAt(int index)
        {
            ArgumentOutOfRangeException.ThrowIfNegative(index);
            ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Count);

            Body.RemoveAt(index);
            // Body is changed first, but the group still holds the item at the same index because
            // the group removal happens in OnChildRemoved.
            OnChildRemoved(_group[index] as T);
        }

        /// <summary>
        /// Remove the item from this object.
        /// </summary>
        /// <param name="item"> The object to remove. </param>
        /// <returns> true if the object was removed successfully, false if the object doesn't exist.</returns>
        /// <exception cref="ArgumentNullException">Throws when the <paramref name="item"/> is null.</exception>
        public bool Remove(T item)
        {
            ArgumentNullException.ThrowIfNull(item);

            if (Contains(item))
            {
                Body.Remove(item);
                OnChildRemoved(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove all items from the group.
        /// </summary>
        public void Clear()
        {
            Body.Clear();

            // Walks from the end so each removal leaves the lower indexes valid. Example: with
            // three items, indexes 2, 1 and 0 are removed in that order.
            for (int i = _group.Count - 1; i >= 0; i--)
            {
                OnChildRemoved(_group[i] as T);
            }
        }

        /// <summary>
        /// Verify that the group contains the item.
        /// </summary>
        public bool Contains(T item)
        {
            return Body.Contains(item);
        }

        /// <summary>
        /// Copies the items of the groupp into an array, starting at a particular array index.
        /// </summary>
        /// <param name="array"> Destination array for copying items. </param>
        /// <param name="arrayIndex"> Index where copying begins. </param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            Body.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Create new enumerator object to iterate child items.
        /// </summary>
        /// <returns> Enumerator object to iterate child items. </returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates in group order, which matches Body order because both insert at the same
            // index.
            return _group.Select(i => i as T).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion  ICollection Method Implementation

        #region Method

        /// <summary>
        /// Create main ui component and return.
        /// </summary>
        /// <returns> Container instance which is for contain add child item. </returns>
        protected abstract Layout CreateBody();

        /// <summary>
        /// Called before the <paramref name="child"/> is added to the group.<br/>
        /// When inheriting, you must call the base.OnChildAdded(child).
        /// </summary>
        /// <param name="index">An index for <paramref name="child"/>.</param>
        /// <param name="child">Child component.</param>
        protected virtual void OnChildAdded(int index, T child)
        {
            // Inserting into the group at the same index keeps the group aligned with Body.
            _group.Insert(index, child);
            // When empty selection is not allowed, the first selectable item added to a box with
            // no selection is selected. Example: adding three items to an empty box selects only
            // the first.
            if (!EmptySelectionAllowed && SelectedItem is null && child.IsSelectable && !child.IsSelected)
            {
                child.IsSelected = true;
            }

            if (child is IClickable clickable)
            {
                clickable.Clicked += OnItemClicked;
            }
        }

        /// <summary>
        /// Called after the <paramref name="child"/> is removed from the group.<br/>
        /// When inheriting, you must call the base.OnChildRemoved(child).
        /// </summary>
        /// <param name="child">Child component.</param>
        protected virtual void OnChildRemoved(T child)
        {
            // Removing the selected child makes the group raise a change with Current null, and
            // OnSelectionChanged may then select another item.
            _group.Remove(child);

            if (child is IClickable clickable)
            {
                clickable.Clicked -= OnItemClicked;
            }
        }

        /// <summary>
        /// Raises the <see cref="SelectionChanged"/> event.<br/>
        /// When inheriting, you must call the base.OnSelectionChanged(sender, e).
        /// </summary>
        /// <param name="sender"> An object where the event occurred. </param>
        /// <param name="e"> The property where the event occurred. </param>
        protected virtual void OnSelectionChanged(object sender, GroupSelectionChangedEventArgs e)
        {
            var previous = e.Previous as T;

            // The selection would become empty, which is not allowed here. The first selectable
            // item is selected instead and this event is dropped. Selecting that item re-enters
            // through the group and raises the event that is actually reported.
            if (e.Current is null && !EmptySelectionAllowed)
            {
                var firstSelectableItem = GetFirstSelectableItem();
                if (firstSelectableItem is not null)
                {
                    // Keeps the item that was really deselected. Example: A is selected and
                    // removed. The group raises (A, null), then (null, B) when B is auto-selected.
                    // The box reports (A, B).
                    _oldSelection = previous;
                    firstSelectableItem.IsSelected = true;
                    return;
                }
            }

            if (_oldSelection is not null)
            {
                e = new GroupSelectionChangedEventArgs(_oldSelection, e.Current);
                _oldSelection = null;
            }

            // Only actual changes are forwarded, because the group can raise events where previous
            // and current are the same.
            if (e.Current != e.Previous)
            {
                SelectionChanged?.Invoke(this, e);
                SelectionChangedCommand?.Invoke(this, e);
            }
        }

        #endregion  Method


        #region Private Method

        /// <summary>
        /// Follows Body order and returns null when no item is selectable.
        /// </summary>
        private T GetFirstSelectableItem()
        {
            foreach (var child in Body.Children)
            {
                if (child is T item && item.IsSelectable)
                {
                    return item;
                }
            }
            return default;
        }

        private int GetCurrentSelectedIndex()
        {
            var selectedItem = _group.Selected as T;
            if (selectedItem is not null)
            {
                return IndexOf(selectedItem);
            }
            return -1;
        }

        private void OnItemClicked(object sender, EventArgs e)
        {
            var eventArgs = new SelectionGroupItemClickedEventArgs
            {
                ItemIndex = IndexOf(sender as T),
            };

            ItemClicked?.Invoke(this, eventArgs);
            ItemClickedCommand?.Invoke(this, eventArgs);
        }
        #endregion Private Method
    }

    /// <summary>
    /// Event args for <see cref="SelectionGroupBox{T}.ItemClicked"/>
    /// </summary>
    public class SelectionGroupItemClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets index value for target item.
        /// </summary>
        public int ItemIndex { get; init; }
    }
}
