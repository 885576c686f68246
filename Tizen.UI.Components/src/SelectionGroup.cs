using System.Collections;
using System.ComponentModel;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Defines an ordered collection of <see cref="IGroupSelectable"/>.
    /// </summary>
    public class SelectionGroup : IList<IGroupSelectable>, ISelectionGroup, IDisposable
    {
        #region Static Fields

        /// <summary>
        /// Gets cache of group name which parent's id is suffixed.
        /// </summary>
        private static readonly string s_groupByParentTag = "UI.GroupParent:";

        /// <summary>
        /// Gets weak referenced cache of selection group.
        /// </summary>
        private static readonly Dictionary<string, WeakReference<SelectionGroup>> s_selectionGroups = new();

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Child selection objects.
        /// </summary>
        private readonly List<IGroupSelectable> _children = [];

        /// <summary>
        /// Backs up data for <see cref="Selected"/> property.
        /// </summary>
        private IGroupSelectable _selected;

        /// <summary>
        /// Flag to indicates changing selection state is in process.
        /// </summary>
        private bool _onSelectionUpdating;

        /// <summary>
        /// Indicate either object is disposed or not.
        /// </summary>
        private bool _disposed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionGroup"/> class.
        /// </summary>
        /// <param name="name">Group name.</param>
        private SelectionGroup(string name)
        {
            // Private: instances come only from Find, so every group is registered in the static
            // cache under its name.
            Name = name;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SelectionGroup"/> class.
        /// </summary>
        ~SelectionGroup()
        {
            // Runs only when Dispose was not called. Children are not cleared on this path, but
            // the name is still dropped from the static cache.
            Dispose(false);
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when the selection has been changed.
        /// </summary>
        public event EventHandler<GroupSelectionChangedEventArgs> SelectionChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets or sets the action to be called on the command when selection has been changed.<br/>
        /// The action contains the reference of the target object and <see cref="GroupSelectionChangedEventArgs"/>.
        /// </summary>
        /// <remarks>
        /// The action will be called when <see cref="SelectionChanged"/> is called.
        /// </remarks>
        public Action<object, GroupSelectionChangedEventArgs> SelectionChangedCommand { get; set; }

        /// <summary>
        /// Gets child objects that are initial.
        /// </summary>
        public IList<IGroupSelectable> Children
        {
            // Returns the group itself, so edits through Children go through Add, Insert and
            // Remove and keep membership and handlers in step.
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets an element at the specified index.
        /// </summary>
        /// <param name="index">Index of the child object to return.</param>
        /// <returns>Child object at the specified index.</returns>
        public IGroupSelectable this[int index]
            => _children[index];

        IGroupSelectable IList<IGroupSelectable>.this[int index]
        {
            get => _children[index];
            // Replacing means removing then inserting, so the old item leaves the group (handler
            // detached, GroupName emptied) before the new one joins.
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }

        /// <summary>
        /// Gets child element which has the specified name.
        /// </summary>
        /// <param name="name">Name of the child element.</param>
        /// <returns></returns>
        public IGroupSelectable this[string name] =>
            _children.FirstOrDefault(c => c.Name == name);

        /// <summary>
        /// Gets number of child objects in the group.
        /// </summary>
        /// <returns>Group child object count.</returns>
        public int Count => _children.Count;

        /// <summary>
        /// Gets a value indicating whether gets a value that indicates whether objects in this group are read-only.
        /// </summary>
        public bool IsReadOnly { get; } = false;

        /// <summary>
        /// Gets a name of the group.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets or sets a selected object.
        /// </summary>
        public IGroupSelectable Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                // Only the child's IsSelected is set here. _selected is updated by
                // OnItemSelectionChanged when the child raises SelectedChanged, and that handler
                // also deselects the previous item.
                if (_children.Contains(value))
                {
                    value.IsSelected = true;
                }
                else if (value is null)
                {
                    // The previous item's change event may already reset _selected through
                    // OnItemSelectionChanged; it is reset here as well so the result does not
                    // depend on that event.
                    if (_selected is not null)
                    {
                        _selected.IsSelected = false;
                    }
                    _selected = null;
                }
                else
                {
                    // A non-null value must already be a member; selection never adds items.
                    throw new InvalidOperationException($"The specified child {value} is not in the group.");
                }
            }
        }

        /// <summary>
        /// Gets index of selected child.
        /// </summary>
        public int SelectedIndex => IndexOf(Selected);
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Return index of selected child.
        /// </summary>
        /// <param name="selectable">Item to find.</param>
        /// <returns>
        /// Index of found child if exists in child objects. Otherwise, -1 is returned.
        /// </returns>
        public int IndexOf(IGroupSelectable selectable)
            => _children.IndexOf(selectable);

        /// <summary>
        /// Adds an object to the group.
        /// </summary>
        /// <param name="selectable">Selectable object to add to group.</param>
        public void Add(IGroupSelectable selectable)
        {
            if (selectable is null)
            {
                throw new ArgumentNullException(nameof(selectable));
            }

            // Membership is unique: adding an existing member does nothing, and JoinGroup does not
            // run twice for it.
            if (_children.Contains(selectable))
            {
                return;
            }
            _children.Add(selectable);
            JoinGroup(selectable);
        }

        /// <summary>
        /// Inserts an items into a group at the specified position.
        /// </summary>
        /// <param name="index">Position to insert item.</param>
        /// <param name="selectable">Item to insert to group.</param>
        public void Insert(int index, IGroupSelectable selectable)
        {
            if (selectable is null)
            {
                throw new ArgumentNullException(nameof(selectable));
            }

            if (_children.Contains(selectable))
            {
                return;
            }

            // Index equal to Count is allowed and appends.
            if ((index < 0) || (index > Count))
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // The item goes into the list before JoinGroup, because JoinGroup may run
            // OnItemSelectionChanged and make it the selection.
            _children.Insert(index, selectable);
            JoinGroup(selectable);
        }

        /// <summary>
        /// Removes the object at the passed in index.
        /// </summary>
        /// <param name="selectable">The object instance to remove.</param>
        /// <returns>
        /// True when the object was successfully removed from the child objects,
        /// false if the objects could not be removed or did they exist in the child objects.
        /// </returns>
        public bool Remove(IGroupSelectable selectable)
        {
            if (selectable is null)
            {
                throw new ArgumentNullException(nameof(selectable));
            }

            bool ret = _children.Remove(selectable);
            if (ret)
            {
                // Removing the selected member clears the selection and raises a change with
                // Current null. The removed item's own IsSelected is left unchanged.
                if (selectable == _selected)
                {
                    _selected = null;
                    SelectionChanged?.Invoke(this, new GroupSelectionChangedEventArgs(selectable, null));
                    SelectionChangedCommand?.Invoke(this, new GroupSelectionChangedEventArgs(selectable, null));
                }
                // Emptying GroupName marks the item as ungrouped. Find on an empty name returns
                // null, so a later JoinGroup skips leaving a previous group.
                selectable.SelectedChanged -= OnItemSelectionChanged;
                selectable.GroupName = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Removes the object at the specified index from the group of objects.
        /// </summary>
        /// <param name="index">Index of object to be removed from the group.</param>
        public void RemoveAt(int index)
        {
            if ((index < 0) || (index > Count))
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            Remove(_children[index]);
        }

        /// <summary>
        /// Clears child selection objects.
        /// </summary>
        public void Clear()
        {
            // Iterates a copy because Remove changes _children during the loop.
            foreach (var child in _children.ToList())
            {
                Remove(child);
            }
            _children.Clear();
        }

        /// <summary>
        /// Determines whether a child exists in the group.
        /// </summary>
        /// <param name="selectable">Item to find.</param>
        public bool Contains(IGroupSelectable selectable)
            => _children.Contains(selectable);

        /// <summary>
        /// Copies the items of the group into an array, starting at a particular index.
        /// </summary>
        /// <param name="array">Destination array for copying items.</param>
        /// <param name="arrayIndex">Index where copying begins.</param>
        public void CopyTo(IGroupSelectable[] array, int arrayIndex)
            => _children.CopyTo(array, arrayIndex);

        /// <summary>
        /// Gets an enumerator to child objects.
        /// </summary>
        /// <returns>
        /// <see cref="IEnumerator"/> object.
        /// </returns>
        public IEnumerator<IGroupSelectable> GetEnumerator()
            => _children.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
            => _children.GetEnumerator();

        /// <summary>
        /// Releases all unmanaged resources associated associated with 
        /// this Component Group and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Retrieves selection group named <paramref name="groupName"/>.<br/>
        /// If group name is not exist, a new instance will be created and return it.<br/>
        /// </summary>
        /// <param name="groupName">Group name.</param>
        /// <returns>Selection group.</returns>
        public static SelectionGroup Find(string groupName)
        {
            // Checks group name is null or not.
            if (string.IsNullOrEmpty(groupName))
            {
                // Null or empty names get no group, so callers must handle a null result.
                return null;
            }

            lock (s_selectionGroups)
            {
                // Search old one using weak reference.
                if (s_selectionGroups.TryGetValue(groupName, out var weakRef) &&
                    weakRef.TryGetTarget(out var oldGroup))
                {
                    // A collected group leaves a dead weak reference; it falls through and is replaced
                    // by a new instance under the same name.
                    return oldGroup;
                }

                var newGroup = new SelectionGroup(groupName);
                // The cache holds only a weak reference, so a group stays alive only while a caller
                // keeps a strong reference to it.
                s_selectionGroups[groupName] = new WeakReference<SelectionGroup>(newGroup);
                return newGroup;
            }
        }

        /// <summary>
        /// Retrieves selection group which is suffixed <paramref name="parent"/> value.<br/>
        /// If group name is not exist, a new instance will be created and return it.<br/>
        /// </summary>
        /// <param name="parent">Attached parent object.</param>
        /// <returns>Selection group.</returns>
        public static SelectionGroup Find(View parent)
        {
            // Key example: a parent whose ID is 42 maps to "UI.GroupParent:42", giving each parent
            // view its own group.
            return Find($"{s_groupByParentTag}{parent.ID}");
        }
        #endregion Public Methods

        /// <summary>
        /// Releases all unmanaged resources associated these related object and optionally releases the managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Children are touched only when disposing, since they are managed objects and
                    // may already be finalized on the finalizer path.
                    Clear();
                }

                // Remove from static cache group if its entry is still this group's or dead.
                lock (s_selectionGroups)
                {
                    if (s_selectionGroups.TryGetValue(Name, out var weakRef) &&
                        (!weakRef.TryGetTarget(out var cached) || ReferenceEquals(cached, this)))
                    {
                        s_selectionGroups.Remove(Name);
                    }
                }

                _disposed = true;
            }
        }

        #region Private Methods

        /// <summary>
        /// Event handler of child selectable object's selection changed event handler.
        /// </summary>
        /// <param name="sender"> The pointer of child class. </param>
        /// <param name="e"> The information about Input device's information. </param>
        private void OnItemSelectionChanged(object sender, InputEventArgs e)
        {
            var previousSelected = _selected;
            var selectable = sender as IGroupSelectable;
            // Toggling the previous selection raises its SelectedChanged back into this handler.
            // The flag drops that nested call so a single change raises one event pair.
            if (_onSelectionUpdating)
            {
                return;
            }

            if (selectable.IsSelected)
            {
                // Single selection: the new item becomes _selected first, then the old one is
                // toggled off.
                _onSelectionUpdating = true;
                _selected = selectable;
                previousSelected?.Toggle(e.InputDevice);
                _onSelectionUpdating = false;
            }
            else if ((selectable == previousSelected) && !selectable.IsSelected && !_onSelectionUpdating)
            {
                _selected = null;
            }

            // Raised even when previous and current are the same object; SelectionGroupBox filters
            // those out.
            SelectionChanged?.Invoke(this, new GroupSelectionChangedEventArgs(previousSelected, _selected));
            SelectionChangedCommand?.Invoke(this, new GroupSelectionChangedEventArgs(previousSelected, _selected));
        }

        /// <summary>
        /// Joins new selectable object to child selection object and attach them event handling.
        /// </summary>
        /// <param name="newSelection">New selectable object.</param>
        private void JoinGroup(IGroupSelectable newSelection)
        {
            // Exit current group
            if (newSelection.GroupName != Name)
            {
                // An item belongs to at most one named group, so it leaves its old group before
                // taking this group's name.
                Find(newSelection.GroupName)?.Remove(newSelection);
                newSelection.GroupName = Name;
            }

            // Attach check status changed callback and update group if newly added child is selected.
            newSelection.SelectedChanged += OnItemSelectionChanged;

            if (newSelection.IsSelected)
            {
                // An item that is already selected when it joins takes over the selection and
                // deselects the current one. Unknown marks the change as not coming from an input
                // device.
                OnItemSelectionChanged(newSelection, new InputEventArgs(KeyDeviceClass.Unknown));
            }
        }

        #endregion Private Methods
    }
}
