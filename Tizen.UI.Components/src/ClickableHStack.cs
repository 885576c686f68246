/*
 * Makes a clickable horizontal stack. The constructor creates an HStack and makes it the body, and
 * Spacing, ItemAlignment, Padding and the child list used by ClickableBox all read and write that
 * HStack directly.
 */
using System.Collections.Generic;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    public class ClickableHStack : ClickableBox
    {
        private HStack _hStack;
        public ClickableHStack()
        {
            _hStack = new HStack();
            Body = _hStack;
        }

        public float Spacing
        {
            get
            {
                return _hStack.Spacing;
            }
            set
            {
                _hStack.Spacing = value;
            }
        }

        public LayoutAlignment ItemAlignment
        {
            get
            {
                return _hStack.ItemAlignment;
            }
            set
            {
                _hStack.ItemAlignment = value;
            }
        }

        protected override IList<View> InnerList => _hStack.Children;

        public override Thickness Padding
        {
            get => _hStack.Padding;
            set => _hStack.Padding = value;
        }
    }
}
