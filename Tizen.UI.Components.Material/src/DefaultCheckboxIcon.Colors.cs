namespace Tizen.UI.Components.Material
{
    internal partial class DefaultCheckboxIcon
    {
        /// <summary>
        /// The inner fill takes the selected colour while the selection frames play or rest, and
        /// the deselected colour on the deselection frames.
        /// </summary>
        private Color SetInnerColor(int frameIndex)
        {
            return s_selectionFrames.Contains(frameIndex) ? _selectedColor : _deselectedColor;
        }
    }
}
