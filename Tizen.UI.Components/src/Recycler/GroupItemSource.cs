/*
 * Answers list queries about a sequence of groups from a flat table of (group, index, item)
 * entries. The table is built lazily on first read. It is dropped whenever a header/footer flag is
 * set or the groups are reloaded. The constructor subscribes to the source, and LoadGroups
 * subscribes to every observable group, so any change to either reloads the whole group list and
 * raises a Reset; Detach undoes both kinds of subscription. The mutating IList members all throw
 * NotSupportedException.
 */
using System.Collections;
using System.Collections.Specialized;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Flattens groups into one read-only list of positions: for each group its header (when
/// HasGroupHeader), its children, then its footer (when HasGroupFooter). A group is its own
/// header and footer item; its children are what it enumerates. Changes of observable groups
/// are reported as a Reset.
/// </summary>
public class GroupItemSource : IList, INotifyCollectionChanged
{
    /// <summary>
    /// Negative markers, so they never collide with child indexes, which count up from 0.
    /// </summary>
    private const int HeaderIndex = -1;
    private const int FooterIndex = -2;

    private readonly List<object> _groups = new();
    private readonly IEnumerable _source;
    /// <summary>
    /// The cached flat table; null means stale, and Entries rebuilds it on the next read.
    /// </summary>
    private List<(int Group, int Index, object Item)> _entries;
    private bool _hasGroupHeader;
    private bool _hasGroupFooter;

    public GroupItemSource(IEnumerable groups)
    {
        _source = groups;
        if (_source is INotifyCollectionChanged observable)
        {
            observable.CollectionChanged += OnGroupsChanged;
        }
        LoadGroups();
    }

    public event NotifyCollectionChangedEventHandler CollectionChanged;

    public bool HasGroupHeader
    {
        get => _hasGroupHeader;
        set
        {
            _hasGroupHeader = value;
            // Dropping the cache makes the next read add or leave out the header entries; the
            // count and every position after them shift.
            _entries = null;
        }
    }

    public bool HasGroupFooter
    {
        get => _hasGroupFooter;
        set
        {
            _hasGroupFooter = value;
            _entries = null;
        }
    }

    public int GroupCount => _groups.Count;

    public int Count => Entries.Count;

    public bool IsReadOnly => true;

    public bool IsFixedSize => true;

    public bool IsSynchronized => false;

    public object SyncRoot => this;

    public object this[int index]
    {
        get => Entries[index].Item;
        set => throw new NotSupportedException();
    }

    /// <summary>
    /// Maps a position to its group and its index in the group; the index is -1 for a header and
    /// -2 for a footer. A position out of range gives (-1, -1).
    /// </summary>
    public (int group, int index) GetGroupAndIndex(int position)
    {
        if (position < 0 || position >= Entries.Count)
        {
            return (-1, -1);
        }
        var entry = Entries[position];
        return (entry.Group, entry.Index);
    }

    public object GetGroupItem(int group)
    {
        return group >= 0 && group < _groups.Count ? _groups[group] : null;
    }

    public int GetChildrenCount(int group)
    {
        // An out-of-range group gives null, which Children treats as having no children, so the
        // count is 0.
        return Children(GetGroupItem(group)).Count();
    }

    public int IndexOf(object value)
    {
        // The first match wins, so a group item that is both header and footer maps to its header
        // position when headers are on.
        return Entries.FindIndex(entry => Equals(entry.Item, value));
    }

    public bool Contains(object value) => IndexOf(value) >= 0;

    public void CopyTo(Array array, int index)
    {
        foreach (var entry in Entries)
        {
            array.SetValue(entry.Item, index++);
        }
    }

    public IEnumerator GetEnumerator()
    {
        return Entries.Select(entry => entry.Item).GetEnumerator();
    }

    public int Add(object value) => throw new NotSupportedException();

    public void Clear() => throw new NotSupportedException();

    public void Insert(int index, object value) => throw new NotSupportedException();

    public void Remove(object value) => throw new NotSupportedException();

    public void RemoveAt(int index) => throw new NotSupportedException();

    private List<(int Group, int Index, object Item)> Entries
    {
        get
        {
            if (_entries == null)
            {
                // For example, with headers and footers on, groups A = [a1, a2] and an empty B
                // give (0,-1,A), (0,0,a1), (0,1,a2), (0,-2,A), (1,-1,B), (1,-2,B), so Count is 6.
                _entries = new();
                for (int group = 0; group < _groups.Count; group++)
                {
                    var groupItem = _groups[group];
                    if (HasGroupHeader)
                    {
                        _entries.Add((group, HeaderIndex, groupItem));
                    }
                    int index = 0;
                    foreach (var child in Children(groupItem))
                    {
                        _entries.Add((group, index++, child));
                    }
                    if (HasGroupFooter)
                    {
                        _entries.Add((group, FooterIndex, groupItem));
                    }
                }
            }
            return _entries;
        }
    }

    private static IEnumerable<object> Children(object group)
    {
        // A string is an IEnumerable of chars, but here it counts as a leaf with no children, like
        // any non-enumerable group, null included.
        return group is IEnumerable children && group is not string ? children.Cast<object>() : Enumerable.Empty<object>();
    }

    /// <summary>
    /// Stops following the groups, once an adapter has replaced this source.
    /// </summary>
    internal void Detach()
    {
        if (_source is INotifyCollectionChanged observable)
        {
            observable.CollectionChanged -= OnGroupsChanged;
        }
        foreach (var group in _groups.OfType<INotifyCollectionChanged>())
        {
            group.CollectionChanged -= OnGroupsChanged;
        }
    }

    private void LoadGroups()
    {
        // Unsubscribing from the old groups first keeps a group that stays in the source from
        // being subscribed twice.
        foreach (var group in _groups)
        {
            if (group is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= OnGroupsChanged;
            }
        }

        _groups.Clear();
        if (_source != null)
        {
            foreach (var group in _source)
            {
                _groups.Add(group);
                if (group is INotifyCollectionChanged observable)
                {
                    observable.CollectionChanged += OnGroupsChanged;
                }
            }
        }
        _entries = null;
    }

    private void OnGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Every change, in the source or inside any group, reloads all groups, so only a Reset is
        // reported, never a finer change.
        LoadGroups();
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
