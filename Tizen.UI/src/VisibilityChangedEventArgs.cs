/*
 * Visibility and both flags default to false until the sender sets them.
 */
namespace Tizen.UI
{
    public class VisibilityChangedEventArgs
    {
       public bool Visibility { get; set; } = false;
        public bool ChangedByParent { get; set; } = false;
        public bool IsAggregatedChange { get; set; } = false;
    }
}
