/*
 * Makes a clickable grid. The constructor creates a Grid and makes it the body, and each property
 * here, including Padding and the child list that ClickableBox forwards to, reads and writes that
 * Grid directly. There is no separate copy of spacing, row and column definitions, or children.
 */
using System.Collections.Generic;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    public class ClickableGrid : ClickableBox
    {
        private Grid _grid;
        public ClickableGrid()
        {
            _grid = new Grid();
            // _grid is created before anything reads it, since every forwarding property
            // dereferences it.
            Body = _grid;
        }

        public float ColumnSpacing
        {
            get
            {
                return _grid.ColumnSpacing;
            }
            set
            {
                _grid.ColumnSpacing = value;
            }
        }

        public float RowSpacing
        {
            get
            {
                return _grid.RowSpacing;
            }
            set
            {
                _grid.RowSpacing = value;
            }
        }

        public IList<GridRowDefinition> RowDefinitions
        {
            get
            {
                // Returns the grid's own list, so editing it changes the grid's rows; the setter
                // replaces the list on the grid.
                return _grid.RowDefinitions;
            }
            set
            {
                _grid.RowDefinitions = value;
            }
        }

        public IList<GridColumnDefinition> ColumnDefinitions
        {
            get
            {
                return _grid.ColumnDefinitions;
            }
            set
            {
                _grid.ColumnDefinitions = value;
            }
        }

        protected override IList<View> InnerList => _grid.Children;

        public override Thickness Padding
        {
            get => _grid.Padding;
            set => _grid.Padding = value;
        }
    }
}
