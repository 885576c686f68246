/*
 * Makes a group-selectable view that is also a list of child views. Every IList<View> member
 * forwards to InnerList, which a subclass takes from its own layout, and Children returns the box
 * itself, so ILayoutBox callers edit the same list. Add and Remove are explicit interface members.
 */
using System.Collections;
using System.Collections.Generic;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    public abstract class GroupSelectableBox : GroupSelectable, IList<View>, ILayoutBox
    {
        // ILayoutBox
        public IList<View> Children => this;

        public int Count => InnerList.Count;
        public bool IsReadOnly => false;

        public View this[int index]
        {
            get => InnerList[index];
            set => InnerList[index] = value;
        }

        /// <summary>
        /// Read again on every list call, so it must return a ready collection once the subclass
        /// constructor has finished.
        /// </summary>
        protected abstract IList<View> InnerList { get; }
        public abstract Thickness Padding { get; set; }

        public IEnumerator<View> GetEnumerator() => InnerList.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int IndexOf(View item) => InnerList.IndexOf(item);

        public void Insert(int index, View item) => InnerList.Insert(index, item);

        public bool Contains(View item) => InnerList.Contains(item);

        public void CopyTo(View[] array, int arrayIndex) => InnerList.CopyTo(array, arrayIndex);

        public void Clear() => InnerList.Clear();

        public void RemoveAt(int index) => InnerList.RemoveAt(index);

        void ICollection<View>.Add(View item)
        {
            InnerList.Add(item);
        }

        bool ICollection<View>.Remove(View item)
        {
            return InnerList.Remove(item);
        }
    }
}
