/*
 * Keeps an ordered list of child views and mirrors every change to it onto the native actor tree.
 * All list operations go through a private ObservableCollection, and its CollectionChanged event
 * sends removed items to OnChildRemoved and added items to OnChildAdded. Those two methods set or
 * clear each child's _parent and call the native add or remove. A child that already has a parent
 * is detached from it first, and a group cannot contain itself. Disposing the group detaches and
 * disposes its children, and GetDescendant searches the subtree by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class ViewGroup : View, IList<View>, IParentObject
{
    /// <summary>
    /// Creates a new native view and owns its handle; CheckException runs on the new handle before
    /// it reaches the base constructor.
    /// </summary>
    public ViewGroup() : this(Interop.View.New().CheckException(), true)
    {
    }

    private ObservableCollection<View> _children = new ObservableCollection<View>();

    protected ViewGroup(nint handle, bool ownsHandle) : base(handle, ownsHandle)
    {
        // New groups fill their parent in both directions by default.
        WidthResizePolicy = ResizePolicy.FillToParent;
        HeightResizePolicy = ResizePolicy.FillToParent;

        // Subscribing here makes every later list change, including through the indexer, reach the
        // native tree.
        _children.CollectionChanged += OnChildrenChanged;
    }

    /// <summary>
    /// Children is this same object, not a copy, so changes through it get the same add and remove
    /// handling.
    /// </summary>
    public IList<View> Children => this;

    public View this[int index]
    {
        get => _children[index];
        // Assigning an index raises a Replace change, which detaches the old view and then
        // attaches the new one at that index.
        set => _children[index] = value;
    }

    public int Count => _children.Count;

    public bool IsReadOnly => false;

    public void Add(View item)
    {
        _children.Add(item);
    }

    public bool Remove(View item)
    {
        return _children.Remove(item);
    }

    public int IndexOf(View item)
    {
        return _children.IndexOf(item);
    }

    public void Insert(int index, View item)
    {
        _children.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
        _children.RemoveAt(index);
    }

    public void Clear()
    {
        // Removing children one at a time raises a Remove change for each, so OnChildRemoved runs
        // for every child; ObservableCollection.Clear raises Reset with no OldItems. The copy
        // keeps the loop from enumerating a list it is changing.
        foreach (var child in _children.ToList())
        {
            _children.Remove(child);
        }
        _children.Clear();
    }

    public bool Contains(View item)
    {
        return _children.Contains(item);
    }

    public void CopyTo(View[] array, int arrayIndex)
    {
        _children.CopyTo(array, arrayIndex);
    }

    public IEnumerator<View> GetEnumerator()
    {
        return _children.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _children.GetEnumerator();
    }

    /// <summary>
    /// Breadth-first search: this group is checked first, then each level of children in order, so
    /// a match nearer the top wins; returns null when no view in the subtree has the name.
    /// </summary>
    public override View GetDescendant(string name)
    {
        if (Name == name)
        {
            return this;
        }

        Queue<ViewGroup> containers = new Queue<ViewGroup>();
        containers.Enqueue(this);
        while (containers.Count > 0)
        {
            var container = containers.Dequeue();
            foreach (var child in container.Children)
            {
                if (child.Name == name)
                {
                    return child;
                }
                if (child is ViewGroup viewGroup)
                {
                    containers.Enqueue(viewGroup);
                }
            }
        }

        return null;
    }


    protected virtual void OnChildAdded(View view, int index)
    {
        OnChildAdded(view);
    }

    protected virtual void OnChildAdded(View view)
    {
        // The view is already in _children when this runs, so it is taken out again before
        // throwing; that removal reaches OnChildRemoved, which ignores the self case.
        if(ReferenceEquals(view,this))
        {
            Children.Remove(this);
            throw new ArgumentException("Cannot add self to own child collection.");
        }
        // A view keeps one parent: it is removed from its old parent through IParentObject.Remove
        // before being linked here.
        if(view.ParentObject != null)
        {
            Log.Warn("View is already a child of another view. Removing from parent and adding to new parent.");
            if(view.ParentObject is IParentObject parent)
            {
                parent.Remove(view);
            }
        }
        view._parent = this;
        Interop.Actor.Add(Handle, view.Handle);
        NativeHandleExtensions.CheckException();
    }

    protected virtual void OnChildRemoved(View view, int index)
    {
        OnChildRemoved(view);
    }

    protected virtual void OnChildRemoved(View view)
    {
        if(ReferenceEquals(view,this))
        {
            // Nothing was attached for self, so there is no parent link or native child to undo.
            return;
        }

        view._parent = null;
        Interop.Actor.Remove(Handle, view.Handle);
        NativeHandleExtensions.CheckException();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            foreach(var child in Children.ToList()) //copy list since Remove may modify Children
            {
                // Children already disposed are skipped; the others are detached, so the native
                // remove runs before each child is disposed.
                if(!child.IsDisposed)
                {
                    Remove(child);
                    child.Dispose();
                }
            }
        }

        base.Dispose(disposing);
    }


    private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // A Replace change carries both lists, so the old view is detached before the new one is
        // attached.
        if(e.OldItems != null)
        {
            foreach (var item in e.OldItems)
            {
                OnChildRemoved((View)item, e.OldStartingIndex);
            }
        }
        if(e.NewItems != null)
        {
            // NewStartingIndex is the first new item's position; for example, two items inserted
            // at 3 are reported at 3 and 4.
            int index = 0;
            foreach(var item in e.NewItems)
            {
                OnChildAdded((View)item, e.NewStartingIndex + index++);
            }
        }
    }

    /// <summary>
    /// Lets another group detach a child from this one when the child is re-parented.
    /// </summary>
    void IParentObject.Remove(View view)
    {
        Remove(view);
    }
}
