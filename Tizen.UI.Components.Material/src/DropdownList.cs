/*
 * Fixes the generic DropdownList to DropdownItem entries, passing default or given list variables
 * to the base.
 */
namespace Tizen.UI.Components.Material
{
    using Tizen.UI.Layouts;

    public class DropdownList : DropdownList<DropdownItem>
    {
        public DropdownList() : this(DropdownListVariables.Default)
        {
        }

        public DropdownList(DropdownListVariables variables) : base(variables)
        {
        }
    }
}
