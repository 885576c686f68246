namespace Tizen.UI
{
    /// <summary>
    /// How a view relates to another view for accessibility.
    /// </summary>
    public enum AccessibilityRelation
    {
        LabelledBy = 0,
        LabelFor = 1,
        ControlledBy = 2,
        ControllerFor = 3,
        DescribedBy = 4,
        DescriptionFor = 5,
        FlowsTo = 6,
        FlowsFrom = 7,
    }
}
