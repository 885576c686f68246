namespace Tizen.UI.Components.Material;

public partial class SelectableLottieImage
{
    private void OnSelected(bool animate)
    {
        ShowFrames(_selectionFrames, animate);
    }

    private void OnDeselected(bool animate)
    {
        ShowFrames(_deselectionFrames, animate);
    }

    /// <summary>
    /// Shows the last frame of the current state again, so the dynamic colours are evaluated anew
    /// and a change made while hidden shows.
    /// </summary>
    private void Refresh()
    {
        CurrentFrame = (_isSelected ? _selectionFrames : _deselectionFrames).EndValue;
    }

    /// <summary>
    /// Plays the range when animated; otherwise jumps straight to its last frame.
    /// </summary>
    private void ShowFrames(ClosedRange<int> frames, bool animate)
    {
        if (animate)
        {
            Play(frames.StartValue, frames.EndValue);
        }
        else
        {
            CurrentFrame = frames.EndValue;
        }
    }
}
