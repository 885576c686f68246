/*
 * Keeps a managed list of VisualObject children in step with a native container made for an owner
 * View and a ContainerRange. Every change goes through an ObservableCollection. Its
 * CollectionChanged handler turns removed items into native removals and added items into native
 * additions, and it sets each child's _container. Add, Insert and the indexer refuse an item
 * already in the list, and a child taken from another container is first removed from there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Visuals.Internal
{
    internal class VisualObjectContainer : NObject, IList<VisualObject>
    {
        private readonly System.Collections.ObjectModel.ObservableCollection<VisualObject> _children =
            new System.Collections.ObjectModel.ObservableCollection<VisualObject>();

        public VisualObjectContainer(View owner, ContainerRange range)
            : base(Interop.VisualObjectsContainer.VisualObjectsContainerNew(owner.Handle, (int)range))
        {
            _children.CollectionChanged += OnCollectionChanged;
        }

        public VisualObject this[int index]
        {
            get => _children[index];
            set
            {
                int existing = _children.IndexOf(value);
                // Putting an item back at its own index is allowed; the replace then detaches it
                // and attaches it again, since removals run first.
                if (existing >= 0 && existing != index) throw new ArgumentException("Already contained", nameof(value));
                _children[index] = value;
            }
        }

        public int Count => _children.Count;

        public bool IsReadOnly => false;

        public void Add(VisualObject item)
        {
            if (_children.Contains(item)) throw new ArgumentException("Already contained", nameof(item));
            _children.Add(item);
        }

        public void Clear()
        {
            // Items are removed one at a time because each Remove raises an event with OldItems.
            // ObservableCollection.Clear raises a reset with no OldItems, which would skip native
            // removal. The final Clear therefore runs on an empty list.
            foreach (var child in _children.ToList())
            {
                _children.Remove(child);
            }

            _children.Clear();
        }

        public bool Contains(VisualObject item)
        {
            return _children.Contains(item);
        }

        public void CopyTo(VisualObject[] array, int arrayIndex)
        {
            _children.CopyTo(array, arrayIndex);
        }

        public IEnumerator<VisualObject> GetEnumerator()
        {
            return _children.GetEnumerator();
        }

        public int IndexOf(VisualObject item)
        {
            return _children.IndexOf(item);
        }

        public void Insert(int index, VisualObject item)
        {
            if (_children.Contains(item)) throw new ArgumentException("Already contained", "item");
            _children.Insert(index, item);
        }

        public bool Remove(VisualObject item)
        {
            return _children.Remove(item);
        }

        public void RemoveAt(int index)
        {
            _children.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _children.GetEnumerator();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Works on a copy because Remove changes the list; each live child is detached
                // natively before it is disposed, and already disposed children stay in the list.
                foreach (var child in _children.ToList())
                {
                    if (child.IsDisposed) continue;
                    Remove(child);
                    child.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void OnChildAdded(VisualObject child)
        {
            if (child._container == this) return;

            // Removing from the old container runs that container's handler, which clears
            // _container and detaches the child natively before it is added here.
            if (child._container is VisualObjectContainer oldContainer)
            {
                oldContainer.Remove(child);
            }

            NativeHandleExtensions.CheckException<bool>(Interop.VisualObjectsContainer.AddVisualObject(Handle, child.Handle));
            child._container = this;
        }

        private void OnChildRemoved(VisualObject child)
        {
            child._container = null;
            Interop.VisualObjectsContainer.RemoveVisualObject(Handle, child.Handle);
            NativeHandleExtensions.CheckException();
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Old items are handled before new ones, so in a replace the outgoing child is
            // detached before the incoming one is attached.
            if (e.OldItems != null)
            {
                foreach (VisualObject item in e.OldItems)
                {
                    OnChildRemoved(item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (VisualObject item in e.NewItems)
                {
                    OnChildAdded(item);
                }
            }
        }
    }
}
