/*
 * Builds a Material scroll bar whose thickness, corner radius, color, margin and minimum size come
 * from ScrollBarVariables, using ScrollBarVariables.Default when none are given.
 */
namespace Tizen.UI.Components.Material;

public class ScrollBar : ScrollBarBase
{
    public ScrollBar() : this(ScrollBarVariables.Default)
    {
    }

    public ScrollBar(ScrollBarVariables variables)
    {
        UpdateVariables(variables);
    }

    void UpdateVariables(ScrollBarVariables variables)
    {
        BarThickness = variables.BarThickness;
        BarCornerRadius = variables.BarCornerRadius;
        BarColor = variables.BarColor;
        BarMargin = variables.BarMargin;
        BarMinSize = variables.BarMinSize;
    }
}
