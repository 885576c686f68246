/*
 * A selectable view that belongs to a SelectionGroup, found either by its GroupName or, when it
 * has no name, by its parent view each time it is attached to a window. Setting a non-empty name
 * adds the view to the group found under that name, clearing the name removes it from its current
 * group, and disposing clears a non-empty name. IsDeselectable is overridden to false.
 */
using System;

namespace Tizen.UI.Components
{
    public class GroupSelectable : Selectable, IGroupSelectable
    {
        private string _groupName;

        public GroupSelectable() : this(variables: null)
        {
        }

        protected GroupSelectable(IClickableVariables variables) : base(variables)
        {
            AttachedToWindow += OnAddedToWindow;   
        }

        public bool IsGrouped
        {
            get
            {
                // Null and empty names both count as ungrouped.
                return !string.IsNullOrEmpty(GroupName);
            }
        }

        public SelectionGroup Group
        {
            get
            {
                return SelectionGroup.Find(_groupName);
            }
        }

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                // The old group is looked up before _groupName changes, because Group resolves
                // through the stored name.
                var oldGroup = Group;

                if (string.IsNullOrEmpty(value))
                {
                    oldGroup?.Remove(this);
                }
                else
                {
                    // When Find returns null the add is skipped, but the name is still stored
                    // below.
                    SelectionGroup.Find(value)?.Add(this);
                }
                _groupName = value;
            }
        }

        protected override bool IsDeselectable => false;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Clears the name through the setter after base disposal, which removes the view
                // from its named group.
                if (IsGrouped)
                    GroupName = string.Empty;
            }
        }

        // Without a group name, the selectable joins the group of its parent view.
        private void OnAddedToWindow(object sender, EventArgs e)
        {
            // A view that already has a GroupName keeps its named group; a parent that is not a
            // View leaves the selectable without a group.
            if (IsGrouped == false)
            {
                if (ParentObject is View parentView)
                    SelectionGroup.Find(parentView).Add(this);
            }
        }


        // Explicit interface 
        string IGroupSelectable.Name => Name;
    }
}
