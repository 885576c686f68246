namespace Tizen.UI.Components;

using System.Collections;

/// <summary>
/// Represents a selectable box that contains child views.
/// This class provides the functionality of both a selectable container
/// and a layout implementation for managing child views.
/// </summary>
public abstract class SelectableBox : Selectable, IList<View>, ILayoutBox
{
    /// <summary>
    /// Gets the inner list of child views.
    /// </summary>
    protected abstract IList<View> InnerList { get; }


    /// <summary>
    /// Gets or sets the padding around the content of the layout.
    /// </summary>
    public abstract Thickness Padding { get; set; }


    #region IList<T>
    /// <summary>
    /// Gets the number of child views in the container.
    /// </summary>
    public int Count => InnerList.Count;

    /// <summary>
    /// Gets a value indicating whether the collection is read-only.
    /// </summary>
    /// <returns>
    /// true indicates that the layout is read-only; otherwise, false.
    /// </returns>
    public bool IsReadOnly => false;

    /// <summary>
    /// Gets the list of child views.
    /// </summary>
    public IList<View> Children => this;

    /// <summary>
    /// Gets or sets the <see cref="View"/> at the specified index.
    /// </summary>
    /// <remarks>
    /// Manipulating the list of the layout's children has the same impact on the layout as manipulating the parent (<see cref="ViewGroup.Add"/>).
    /// So, to avoid the layout being rearranged every time a child is required to be changed, please use <see cref="View.Parent"/> property instead.
    /// </remarks>
    public View this[int index]
    {
        // Reads and writes go straight to InnerList. An out-of-range index fails with that list's
        // exception, and the box keeps no copy.
        get => InnerList[index];
        set => InnerList[index] = value;
    }

    /// <summary>
    /// Returns an enumerator that iterates through the child views of the container.
    /// </summary>
    /// <returns>An enumerator that iterates through the child views.</returns>
    public IEnumerator<View> GetEnumerator()
    {
        // Walks InnerList itself; modifying the children during enumeration follows that list's
        // rules.
        return InnerList.GetEnumerator();
    }


    /// <summary>
    /// The non-generic enumerator delegates to the generic one, so both see the same sequence.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }


    /// <summary>
    /// Returns the index of the first occurrence of a <see cref="View"/> in the layout.
    /// </summary>
    /// <param name="item">The item whose index has to be located.</param>
    /// <returns>The index of the first occurrence of the item in the layout.</returns>
    public int IndexOf(View item)
    {
        return InnerList.IndexOf(item);
    }


    /// <summary>
    /// Inserts the specified <see cref="View"/> to the index.
    /// </summary>
    /// <param name="index">The index to insert the item.</param>
    /// <param name="item">The <see cref="View"/> to be inserted.</param>
    public void Insert(int index, View item)
    {
        // The order in InnerList is the order the stacking layout places the children.
        InnerList.Insert(index, item);
    }


    /// <summary>
    /// Gets a value indicating whether the specified item exists in the layout.
    /// </summary>
    /// <param name="item">The item to check existence.</param>
    /// <returns>true if the specified item exists in the layout, otherwise false.</returns>
    public bool Contains(View item)
    {
        return InnerList.Contains(item);
    }


    /// <summary>
    /// Copies the view items of the layout to the specified array, starting at the specified zero-based index.
    /// </summary>
    /// <param name="array">The destination view array.</param>
    /// <param name="arrayIndex">The index to start copy the item.</param>
    public void CopyTo(View[] array, int arrayIndex)
    {
        InnerList.CopyTo(array, arrayIndex);
    }


    /// <summary>
    /// Removes all items from the layout.
    /// </summary>
    public void Clear()
    {
        // Removes every child from InnerList. Whether the removed views are disposed depends on
        // that list.
        InnerList.Clear();
    }


    /// <summary>
    /// Removes the <see cref="View"/> at the specified index from the layout.
    /// </summary>
    /// <param name="index">The index of the item to be removed.</param>
    public void RemoveAt(int index)
    {
        InnerList.RemoveAt(index);
    }


    /// <summary>
    /// Adds the specified <see cref="View"/> to the layout.
    /// </summary>
    /// <param name="item">The <see cref="View"/> to be added to the layout.</param>
    void ICollection<View>.Add(View item)
    {
        // An explicit interface implementation, reached only through Children or an
        // ICollection<View> reference.
        InnerList.Add(item);
    }


    /// <summary>
    /// Removes the specified <see cref="View"/> from its parent <see cref="ViewGroup"/>.
    /// </summary>
    /// <param name="item">The view to be removed.</param>
    /// <returns><see langword="true"/> if the item is remove; otherwise <see langword="false"/>.</returns>
    bool ICollection<View>.Remove(View item)
    {
        // Forwards to InnerList and returns its result, which is false when the view is not a
        // child.
        return InnerList.Remove(item);
    }

    #endregion
}
