namespace Tizen.UI.Components;

using System.Collections;

/// <summary>
/// Represents a pressable box that contains child views.
/// This class provides the functionality of both a pressable container
/// and a layout implementation for managing child views.
/// </summary>
public abstract class PressableBox : Pressable, IList<View>, ILayoutBox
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
        // The box stores no children itself. Every list member forwards to InnerList, which the
        // derived class supplies, so index errors and ordering come from that list.
        get => InnerList[index];
        set => InnerList[index] = value;
    }

    /// <summary>
    /// Returns an enumerator that iterates through the child views of the container.
    /// </summary>
    /// <returns>An enumerator that iterates through the child views.</returns>
    public IEnumerator<View> GetEnumerator()
    {
        // Enumerates InnerList directly; changing the children while enumerating follows that
        // list's rules.
        return InnerList.GetEnumerator();
    }

    /// <summary>
    /// The non-generic enumerator delegates to the generic one, so both walk the same list.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Determines the index of a specific child view in the container.
    /// </summary>
    /// <param name="item">The child view to locate.</param>
    /// <returns>The index of the specified child view; otherwise, -1.</returns>
    public int IndexOf(View item)
    {
        return InnerList.IndexOf(item);
    }


    /// <summary>
    /// Inserts a child view at the specified index in the container.
    /// </summary>
    /// <param name="index">Position where the child must be inserted.</param>
    /// <param name="item">Child to insert.</param>
    public void Insert(int index, View item)
    {
        // Insertion order in InnerList is the order the layout uses for the children.
        InnerList.Insert(index, item);
    }


    /// <summary>
    /// Checks whether the child view is in the container.
    /// </summary>
    /// <param name="item">Child to search for.</param>
    /// <returns><c>true</c> if the child can be found in the container; otherwise, <c>false</c>.</returns>
    public bool Contains(View item)
    {
        return InnerList.Contains(item);
    }


    /// <summary>
    /// Copies children of the container to an array.
    /// </summary>
    /// <param name="array">Destination array that must be copied.</param>
    /// <param name="arrayIndex">Zero-based index at which copying begins.</param>
    public void CopyTo(View[] array, int arrayIndex)
    {
        InnerList.CopyTo(array, arrayIndex);
    }


    /// <summary>
    /// Removes all children of a container.
    /// </summary>
    public void Clear()
    {
        // Removes the children from InnerList; what happens to the removed views afterwards is up
        // to that list.
        InnerList.Clear();
    }


    /// <summary>
    /// Removes child by index in the container.
    /// </summary>
    /// <param name="index">Child index to remove.</param>
    public void RemoveAt(int index)
    {
        InnerList.RemoveAt(index);
    }


    /// <summary>
    /// Add and Remove are explicit interface implementations, so they are reached only through
    /// Children or an ICollection&lt;View&gt; reference.
    /// </summary>
    void ICollection<View>.Add(View item)
    {
        InnerList.Add(item);
    }


    /// <summary>
    /// Returns InnerList's result, which is false when the view is not a child.
    /// </summary>
    bool ICollection<View>.Remove(View item)
    {
        return InnerList.Remove(item);
    }
    #endregion
}
