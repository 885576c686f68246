namespace Tizen.UI.Layouts
{
    /// <summary>
    /// A column of a <see cref="Grid"/>.
    /// </summary>
    public class GridColumnDefinition
    {
        public GridColumnDefinition(GridLength width)
        {
            Width = width;
        }

        public GridLength Width { get; set; }

        public static implicit operator GridColumnDefinition(GridLength width) => new GridColumnDefinition(width);
    }
}
