namespace Tizen.UI.Layouts
{
    /// <summary>
    /// A row of a <see cref="Grid"/>.
    /// </summary>
    public class GridRowDefinition
    {
        public GridRowDefinition(GridLength height)
        {
            Height = height;
        }

        public GridLength Height { get; set; }

        public static implicit operator GridRowDefinition(GridLength height) => new GridRowDefinition(height);
    }
}
