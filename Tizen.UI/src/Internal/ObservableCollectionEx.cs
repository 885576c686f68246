/*
 * Clearing this collection raises a Remove event that lists every removed item, and only after
 * that the base notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Tizen.UI.Internal
{
    internal class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            // The list is copied first because Items.Clear empties the list that the event must
            // report; on an empty collection the event carries an empty list.
            List<T> itemsToRemove = Items.ToList();
            Items.Clear();

            using (BlockReentrancy())
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsToRemove));
            }

            // This runs on a list that is already empty, so it only raises the Count, indexer and
            // Reset notifications.
            base.ClearItems();
        }
    }
}
