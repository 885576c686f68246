namespace Tizen.UI.Components.Material
{
    internal partial class DefaultRadioButtonIcon
    {
        /// <summary>
        /// The outline takes the selected colour on the hand-over frames and the deselected colour
        /// on all others.
        /// </summary>
        private Color SetOuterColor(int frameIndex)
        {
            return s_outerColoredFrames.Contains(frameIndex) ? _selectedColor : _deselectedColor;
        }
    }
}
