using System;
using System.Collections;
using System.Collections.Generic;
using Tizen.Applications;
using Tizen.UI;
using Tizen.UI.Internal;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents a dropdown list control.
/// </summary>
public class DropdownList<T> : ContentView, IAnchoredModal, ISelectionGroup, IList<T> where T : View, IGroupSelectable, IClickable
{
    /// <summary>
    /// Kept so every later Post applies this instance's boundary padding and the dropdown container
    /// is built with its scrim settings.
    /// </summary>
    private readonly DropdownListVariables _variables;
    /// <summary>
    /// Created at field initialization, so it already exists when Construct places it in the scroll
    /// view and when the command hookups in the constructor run.
    /// </summary>
    private readonly SelectionGroupVStack _itemContainer = new SelectionGroupVStack();
    private ScrollView _innerScroll;
    private DropdownContainer _dropdownContainer;
    private IEnumerable<Visuals.ColorVisual> _shadows;

    /// <summary>
    /// Initializes a new instance of the DropdownList{<typeparamref name="T"/>} class.
    /// </summary>
    public DropdownList()
        : this(DropdownListVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the DropdownList{<typeparamref name="T"/>} class.
    /// </summary>
    /// <param name="variables">The visual variables to use for the dropdown list.</param>
    public DropdownList(DropdownListVariables variables)
    {
        // Checked first because Construct and later Post calls read from the variables without
        // null checks.
        ArgumentNullException.ThrowIfNull(variables, nameof(variables));
        _variables = variables;
        Construct(variables);

        // Selection and click notifications from the inner container are raised again with this
        // list as the sender.
        _itemContainer.SelectionChangedCommand = OnSelectionChanged;
        _itemContainer.ItemClickedCommand = OnItemClicked;
        // Marking every touch as handled keeps touches on the list itself from reaching the views
        // behind it.
        TouchEvent += OnTouched;
    }

    /// <summary>
    /// An event that is raised when the selection has changed.
    /// </summary>
    public event EventHandler<GroupSelectionChangedEventArgs> SelectionChanged;

    /// <summary>
    /// An event that is raised when an item has been clicked.
    /// </summary>
    public event EventHandler<SelectionGroupItemClickedEventArgs> ItemClicked;

    /// <summary>
    /// An event that is raised when the dropdown list has been dismissed.
    /// </summary>
    public event EventHandler Dismissed;

    /// <summary>
    /// An event that is raised when the dropdown list is hidden.
    /// </summary>
    public event EventHandler Hidden;

    /// <inheritdoc/>
    public Action<object, GroupSelectionChangedEventArgs> SelectionChangedCommand { get; set; }

    /// <summary>
    /// Gets or sets the command to be executed when an item has been clicked.
    /// </summary>
    public Action<object, SelectionGroupItemClickedEventArgs> ItemClickedCommand { get; set; }

    /// <summary>
    /// Gets or sets the command to be executed when the dropdown list has been dismissed.
    /// </summary>
    public Action<object, EventArgs> DismissedCommand { get; set; }

    /// <summary>
    /// Gets or sets the command to be executed when the dropdown list hidden.
    /// </summary>
    public Action<object, EventArgs> HiddenCommand { get; set; }

    /// <summary>
    /// Gets the number of items within the dropdown list box.
    /// </summary>
    public int Count
    {
        get
        {
            return _itemContainer.Count;
        }
    }

    /// <summary>
    /// Indicating whether the container is read-only.
    /// </summary>
    public bool IsReadOnly
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Gets the Items property that provides access to the collection of items within the dropdown list.
    /// The Items property is an IList<T> that holds the items contained in the container.
    /// Items can be added, removed, or modified using this property.
    /// </summary>
    public IList<T> Items
    {
        get
        {
            return _itemContainer;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether at least one item in the group must be selected at all times.
    /// </summary>
    /// <value>
    /// <c>true</c> if empty selection should be allowed; <c>false</c> otherwise.
    /// </value>
    public bool EmptySelectionAllowed
    {
        get
        {
            return _itemContainer.EmptySelectionAllowed;
        }
        set
        {
            _itemContainer.EmptySelectionAllowed = value;
        }
    }

    /// <summary>
    /// Gets the index of the selected item.
    /// </summary>
    public int SelectedIndex
    {
        get
        {
            return _itemContainer.SelectedIndex;
        }
    }

    /// <summary>
    /// Gets the selected item.
    /// </summary>
    public T SelectedItem
    {
        get
        {
            return _itemContainer.SelectedItem;
        }
    }

    /// <summary>
    /// Gets or sets the modal pivot position.
    /// </summary>
    public ModalPivot ModalPivot { get; set; }

    /// <summary>
    /// Gets the item container of the dropdown list.
    /// </summary>
    protected SelectionGroupBox<T> ItemContainer
    {
        get
        {
            return _itemContainer;
        }
    }

    /// <summary>
    /// Gets the selected item of the dropdown list.
    /// </summary>
    IGroupSelectable ISelectionGroup.Selected
    {
        get
        {
            return SelectedItem;
        }
    }

    /// <summary>
    /// Gets the element at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the element to get.</param>
    /// <returns>The element at the specified index.</returns>
    public T this[int index]
    {
        get
        {
            // The bounds are checked here, so a bad index throws before the item container is ever
            // touched.
            ArgumentOutOfRangeException.ThrowIfNegative(index, nameof(index));
            ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Count, nameof(index));

            return _itemContainer[index];
        }
        set
        {
            // Setting an index replaces the current item, so Count stays the same.
            ((IList<T>)_itemContainer)[index] = value;
        }
    }

    /// <summary>
    /// Displays the dropdown list.
    /// </summary>
    public void Post()
    {
        // A null window and zero rectangles are handed on to the container, which then decides the
        // placement.
        Post(null, Rect.Zero, Rect.Zero);
    }

    /// <summary>
    /// Displays the dropdown list relative to the specified window.
    /// </summary>
    /// <param name="window">The window relative to which the dropdown list should be displayed.</param>
    public void Post(Window window)
    {
        Post(window, Rect.Zero, Rect.Zero);
    }

    /// <summary>
    /// Displays the dropdown list within the specified bounds.
    /// </summary>
    /// <param name="anchorBounds">The bounds within which the dropdown list should be displayed.</param>
    public void Post(Rect anchorBounds)
    {
        Post(null, anchorBounds, Rect.Zero);
    }

    /// <summary>
    /// Displays the dropdown list relative to the specified window and within the specified bounds.
    /// </summary>
    /// <param name="window">The window relative to which the dropdown list should be displayed.</param>
    /// <param name="anchorBounds">The bounds within which the dropdown list should be displayed.</param>
    public void Post(Window window, Rect anchorBounds)
    {
        Post(window, anchorBounds, Rect.Zero);
    }

    /// <summary>
    /// Displays the dropdown list relative to the specified window and within the specified bounds,
    /// restricting its movement to the specified restriction bounds.
    /// </summary>
    /// <param name="window">The window relative to which the dropdown list should be displayed.</param>
    /// <param name="anchorBounds">The bounds within which the dropdown list should be displayed.</param>
    /// <param name="restrictBounds">The rect bounds within which the dropdown list is restricted to move.</param>
    public void Post(Window window, Rect anchorBounds, Rect restrictBounds)
    {
        // If the list is already posted, this call dismisses it without notification before it is
        // posted again.
        var container = GetDropdownContainer();
        container.BoundaryPadding = _variables.BoundaryPadding;
        // The trailing true is passed on to the dropdown container, which uses it when presenting
        // this list.
        container.Post(this, window, anchorBounds, restrictBounds, this.ModalPivot, true);
    }

    public void Dismiss()
    {
        // Does nothing when the list has never been posted, because no container has been created
        // yet.
        _dropdownContainer?.Dismiss(true);
    }

    /// <inheritdoc/>
    public void Add(T item)
    {
        _itemContainer.Add(item);
    }

    /// <inheritdoc/>
    public void Insert(int index, T item)
    {
        _itemContainer.Insert(index, item);
    }

    /// <inheritdoc/>
    public int IndexOf(T item)
    {
        return _itemContainer.IndexOf(item);
    }

    /// <inheritdoc/>
    public void RemoveAt(int index)
    {
        _itemContainer.RemoveAt(index);
    }

    /// <inheritdoc/>
    public void Clear()
    {
        _itemContainer.Clear();
    }

    /// <inheritdoc/>
    public bool Contains(T item)
    {
        return _itemContainer.Contains(item);
    }

    /// <inheritdoc/>
    public void CopyTo(T[] array, int arrayIndex)
    {
        _itemContainer.CopyTo(array, arrayIndex);
    }

    /// <inheritdoc/>
    bool ICollection<T>.Remove(T item)
    {
        return _itemContainer.Remove(item);
    }

    /// <inheritdoc/>
    public IEnumerator<T> GetEnumerator()
    {
        return _itemContainer.GetEnumerator();
    }

    /// <inheritdoc/>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return _itemContainer.GetEnumerator();
    }

    /// <summary>
    /// Event subscribers are notified before the command; overrides that skip the base call silence
    /// both.
    /// </summary>
    protected virtual void OnSelectionChanged(object sender, GroupSelectionChangedEventArgs e)
    {
        SelectionChanged?.Invoke(this, e);
        SelectionChangedCommand?.Invoke(this, e);
    }

    /// <summary>
    /// Clicking any item first notifies listeners and then closes the list.
    /// </summary>
    protected virtual void OnItemClicked(object sender, SelectionGroupItemClickedEventArgs e)
    {
        ItemClicked?.Invoke(this, e);
        ItemClickedCommand?.Invoke(this, e);

        // The dismiss is deferred so that the selection and click handling still in progress
        // finish before the list is taken down.
        RequestDismiss();
    }

    protected virtual void OnDismissed()
    {
        Dismissed?.Invoke(this, EventArgs.Empty);
        DismissedCommand?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnHidden()
    {
        Hidden?.Invoke(this, EventArgs.Empty);
        HiddenCommand?.Invoke(this, EventArgs.Empty);
    }

    protected override void UpdateCornerRadiusProperty(CornerRadius cornerRadius)
    {
        // The inner scroll view and the shadows keep their own corner radius, so both are synced
        // here to match the new value.
        base.UpdateCornerRadiusProperty(cornerRadius);

        if (_innerScroll != null)
        {
            _innerScroll.CornerRadius = cornerRadius;
        }

        if (_shadows != null)
        {
            this.UnderShadow(_shadows.CornerRadius(cornerRadius));
        }
    }

    /// <summary>
    /// The dropdown container is not disposed here, and its Dismissed and Hidden handlers stay
    /// attached.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (disposing)
        {
            _itemContainer?.Dispose();
            _innerScroll?.Dispose();
        }
    }

    private void OnDropdownContainerDismissed(object sender, System.EventArgs e)
    {
        OnDismissed();
    }

    private void OnDropdownContainerHidden(object sender, System.EventArgs e)
    {
        OnHidden();
    }

    private void Construct(DropdownListVariables variables)
    {
        DesiredWidth = variables.DefaultWidth;
        CornerRadius = variables.CornerRadius;
        BackgroundColor = variables.BackgroundColor;
        this.MinimumWidth(variables.MinimumWidth);
        this.MaximumWidth(variables.MaximumWidth);

        // The built shadow visuals are saved so a later corner radius change can reshape them.
        if (variables.UnderShadows is not null)
        {
            this.UnderShadow(_shadows = variables.UnderShadows.ToVisual(variables.CornerRadius));
        }

        // The blur effect is applied only when the variables carry a value for BackgroundBlur.
        if (variables.TryGetNullable<float>(nameof(variables.BackgroundBlur), out var blurSigma))
        {
            SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(blurSigma));
        }

        Body = new ScrollView()
        {
            CornerRadius = variables.CornerRadius,
            OffScreenRendering = OffScreenRendering.OnCallback,
            Content = _itemContainer,
        }
        .Self(out _innerScroll);

        _itemContainer.AccessibilityRole = AccessibilityRole.DropdownList;
        _itemContainer.AccessibilityHighlightable = false;
        _itemContainer.FillHorizontal().StartVertical();
    }

    private void OnTouched(object sender, TouchEventArgs args)
    {
        args.Handled = true;
    }

    private DropdownContainer GetDropdownContainer()
    {
        // The container is created once on first Post and then reused, so its event handlers are
        // attached only once.
        if (_dropdownContainer == null)
        {
            _dropdownContainer = new DropdownContainer()
            {
                ScrimColor = _variables.ScrimColor,
                ScrimBlur = _variables.ScrimBlur,
            };
            _dropdownContainer.Dismissed += OnDropdownContainerDismissed;
            _dropdownContainer.Hidden += OnDropdownContainerHidden;
        }
        else
        {
            // With the false argument, the earlier presentation is closed before the container is
            // reused.
            _dropdownContainer.Dismiss(false);
        }

        return _dropdownContainer;
    }

    private void RequestDismiss()
    {
        // The handler runs after the next layout pass, and Awake makes sure that pass actually
        // happens.
        ProcessorController.Instance.LayoutIterationOnce += (s, e) =>
        {
            Dismiss();
        };
        ProcessorController.Instance.Awake();
    }

    private class SelectionGroupVStack : SelectionGroupBox<T>
    {
        protected override Layout CreateBody()
        {
            return new VStack();
        }
    }
}
