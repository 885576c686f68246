/*
 * Makes a clickable vertical stack. The constructor creates a VStack and makes it the body, and
 * Spacing, ItemAlignment, Padding and the child list used by ClickableBox all read and write that
 * VStack directly.
 */
using System.Collections.Generic;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    public class ClickableVStack : ClickableBox
    {
        private VStack _vStack;
        public ClickableVStack()
        {
            _vStack = new VStack();
            Body = _vStack;
        }

        public float Spacing
        {
            get
            {
                return _vStack.Spacing;
            }
            set
            {
                _vStack.Spacing = value;
            }
        }

        public LayoutAlignment ItemAlignment
        {
            get
            {
                return _vStack.ItemAlignment;
            }
            set
            {
                _vStack.ItemAlignment = value;
            }
        }

        protected override IList<View> InnerList => _vStack.Children;

        public override Thickness Padding
        {
            get => _vStack.Padding;
            set => _vStack.Padding = value;
        }
    }
}
