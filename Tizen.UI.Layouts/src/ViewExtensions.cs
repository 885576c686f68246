using System;
using Tizen.UI.Layouts.Flex;

namespace Tizen.UI.Layouts
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Gets and set the LayoutParam of a given view.
        /// </summary>
        /// <remarks>If the view has never been set an param's create a new one using default values.</remarks>
        /// <param name="view">The view to set.</param>
        /// <returns>"result"the <seealso cref="LayoutParam"/> of the view.</returns>  
        public static LayoutParam LayoutParam(this View view)
        {
            LayoutParam layoutParam = view.GetAttached<LayoutParam>(); ;
            if (layoutParam == null)
            {
                layoutParam = new LayoutParam();
                view.SetAttached<LayoutParam>(layoutParam);
            }
            return layoutParam;
        }

        /// <summary>
        /// Gets and set the GridParam of a given view.
        /// </summary>
        /// <remarks>If the view has never been set an param's create a new one using default values.</remarks>
        /// <param name="view">The view to set.</param>
        /// <returns>"result"the <seealso cref="GridParam"/> of the view.</returns> 
        public static GridParam GridParam(this View view)
        {
            GridParam gridParam = view.GetAttached<GridParam>(); ;
            if (gridParam == null)
            {
                gridParam = new GridParam();
                view.SetAttached<GridParam>(gridParam);
            }
            return gridParam;
        }

        /// <summary>
        /// Gets and set the AbsoluteParam of a given view.
        /// </summary>
        /// <remarks>If the view has never been set an param's create a new one using default values.</remarks>
        /// <param name="view">The view to set.</param>
        /// <returns>"result"the <seealso cref="AbsoluteParam"/> of the view.</returns> 
        public static AbsoluteParam AbsoluteParam(this View view)
        {
            AbsoluteParam absoluteParam = view.GetAttached<AbsoluteParam>(); ;
            if (absoluteParam == null)
            {
                absoluteParam = new AbsoluteParam();
                view.SetAttached<AbsoluteParam>(absoluteParam);
            }
            return absoluteParam;
        }

        /// <summary>
        /// Gets and sets the FlexParam of a given view.
        /// </summary>
        /// <remarks>
        /// If the view has never been set, This create a new instance of FlexParam using default values.
        /// </remarks>
        /// <param name="view">The view to set.</param>
        /// <returns>the FlexParam of the view.</returns>
        public static FlexParam FlexParam(this View view)
        {
            FlexParam vItem = view.GetAttached<FlexParam>(); ;
            if (vItem == null)
            {
                // A new FlexParam copies Expand into Grow only when it is first created; later
                // changes to Expand are not reflected.
                vItem = new FlexParam() { Grow = view.LayoutParam().Expand };
                view.SetAttached<FlexParam>(vItem);
            }
            return vItem;
        }

        /// <summary>
        /// This checks for a FlexParam without creating one, unlike FlexParam().
        /// </summary>
        public static bool HasFlexParam(this View view)
        {
            return view.GetAttached<FlexParam>() != null;
        }

        /// <summary>
        /// Gets and sets the FlexRootParam of a given view.
        /// </summary>
        /// <remarks>
        /// If the view has never been set, This create a new instance of FlexRootParam using default values.
        /// </remarks>
        /// <param name="view">The view to set.</param>
        /// <returns>the FlexRootParam of the view.</returns> 
        internal static FlexRootParam FlexRootParam(this View view)
        {
            FlexRootParam gfView = view.GetAttached<FlexRootParam>();
            if (gfView == null)
            {
                gfView = new FlexRootParam();
                view.SetAttached<FlexRootParam>(gfView);
            }
            return gfView;
        }

        internal static int IndexOf(this Item parent, Item child)
        {
            int index = -1;
            // The index is counted while enumerating, and -1 is returned when the child is not
            // found.
            foreach (Item item in parent)
            {
                index += 1;
                if (item == child)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Removing a child that is not present does nothing.
        /// </summary>
        internal static void Remove(this Item parent, Item child)
        {
            int index = parent.IndexOf(child);
            if (index < 0)
            {
                return;
            }
            parent.RemoveAt((uint)index);
        }

        internal static Rect GetFrame(this Item item)
        {
            return new Rect(item.Frame[0], item.Frame[1], item.Frame[2], item.Frame[3]);
        }

        /// <summary>
        /// For each axis, the first ancestor with a non-NaN size supplies it minus its padding, and
        /// a size of 0 stays 0. An axis with no such ancestor stays -1.
        /// </summary>
        internal static Size GetConstraints(this Item item)
        {
            float width = -1;
            float height = -1;
            Item curParent = item.Parent;

            while (curParent != null)
            {
                if (width < 0 && !float.IsNaN(curParent.Width))
                {
                    width = curParent.Width == 0 ? 0 : (float)(curParent.Width - curParent.PaddingLeft - curParent.PaddingRight);
                }

                if (height < 0 && !float.IsNaN(curParent.Height))
                {
                    height = curParent.Height == 0 ? 0 : (float)(curParent.Height - curParent.PaddingTop - curParent.PaddingBottom);
                }

                curParent = curParent.Parent;
            }

            return new Size(width, height);
        }

        internal static Tizen.UI.Layouts.Flex.Basis ToFlexBasis(this FlexBasis basis)
        {
            if (basis.IsAuto)
            {
                return Basis.Auto;
            }
            else if (basis.IsRelative)
            {
                return new Basis(basis.Length, true);
            }
            else
            {
                return new Basis(basis.Length, false);
            }
        }
    }
}
