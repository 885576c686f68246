using System.Collections;
using System.Collections.Generic;

namespace Tizen.UI.Layouts.Flex
{
    /// <summary>
    /// The flex properties of one view and its item children. Frame holds x, y, width and height
    /// once laid out; NaN sizes are unset.
    /// </summary>
    public class Item : IEnumerable<Item>
    {
        private readonly List<Item> _children = new List<Item>();

        public int Order { get; set; }

        public float Grow { get; set; }

        public float Shrink { get; set; } = 1;

        public AlignSelf AlignSelf { get; set; }

        public Basis Basis { get; set; } = Basis.Auto;

        public float[] Frame { get; } = new float[4];

        public Item Parent { get; }

        public float Width { get; set; } = float.NaN;

        public float Height { get; set; } = float.NaN;

        public float PaddingLeft { get; set; }

        public float PaddingRight { get; set; }

        public float PaddingTop { get; set; }

        public float PaddingBottom { get; set; }

        public void RemoveAt(uint index)
        {
            _children.RemoveAt((int)index);
        }

        public IEnumerator<Item> GetEnumerator() => _children.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _children.GetEnumerator();
    }
}
