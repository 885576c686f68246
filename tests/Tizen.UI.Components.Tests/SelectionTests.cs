/*
 * Checks a stand-alone Selectable and a vertical SelectionGroupBox of three 100 high items through
 * real taps and property writes. Each toggle, selection change and click goes into one ordered
 * log. The group box keeps one selection at a time and falls back to its first item when the
 * selection would be empty, unless EmptySelectionAllowed is set. The last part repeats the
 * one-selection rule for items that join a named group found through SelectionGroup.Find.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class SelectionTests
    {
        /// <summary>
        /// The box's body is a VStack, so its three items stack 100 high from the box's top at y
        /// 100.
        /// </summary>
        private class Box : SelectionGroupBox<GroupSelectable>
        {
            protected override Layout CreateBody() => new VStack();
        }

        [Fact]
        public void AClickTogglesAndAGroupKeepsOneSelection()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var check = new Selectable { X = 500, Width = 100, Height = 100 };
                var box = new Box { X = 100, Y = 100, Width = 100, Height = 300 };
                var items = new[] { new GroupSelectable(), new GroupSelectable(), new GroupSelectable() };
                var log = new List<string>();
                check.SelectedChanged += (s, e) => log.Add($"check {check.IsSelected} {e.InputDevice}");
                box.SelectionChanged += (s, e) => log.Add($"group {box.IndexOf((GroupSelectable)e.Previous)}>{box.IndexOf((GroupSelectable)e.Current)}");
                box.ItemClicked += (s, e) => log.Add($"clicked {e.ItemIndex}");
                foreach (var item in items)
                {
                    item.DesiredWidth = 100;
                    item.DesiredHeight = 100;
                    box.Add(item);
                }
                Window.Default.DefaultLayer.Add(check);
                Window.Default.DefaultLayer.Add(box);
                Driver.Wait(20);

                Driver.Tap(550, 50);
                Driver.Tap(550, 50);
                // Adding the first item to the box selects it at once, which is why the group
                // entry comes before the two toggles of the check.
                Assert.Equal(new[] { "group -1>0", "check True Touchscreen", "check False Touchscreen" }, log);

                // A click selects the item and deselects the other; clicking it again keeps it selected.
                log.Clear();
                // y 250 is 150 into the box, so the tap falls on the item at index 1 (100 to 200).
                Driver.Tap(150, 250);
                Driver.Tap(150, 250);
                // ItemClicked is raised before SelectionChanged, and a second click on the
                // selected item raises only the click.
                Assert.Equal(new[] { "clicked 1", "group 0>1", "clicked 1" }, log);
                Assert.Equal(new[] { false, true, false }, items.Select(i => i.IsSelected));
                Assert.Equal(1, box.SelectedIndex);

                // Emptying the selection selects the first item again, unless an empty selection is allowed.
                log.Clear();
                // Deselecting the only selected item makes the box select item 0 in its place.
                items[1].IsSelected = false;
                box.EmptySelectionAllowed = true;
                items[0].IsSelected = false;
                Assert.Equal(new[] { "group 1>0", "group 0>-1" }, log);
                Assert.Equal(-1, box.SelectedIndex);

                // Clearing the box while a later item is selected selects none of the removed items.
                box.EmptySelectionAllowed = false;
                items[2].IsSelected = true;
                log.Clear();
                box.Clear();
                // Removing the items raises one change, and item 0 does not get selected on the
                // way out.
                Assert.Equal((1, false), (log.Count, items[0].IsSelected));

                // Items join a group by name; one that joins selected takes the selection over.
                var radio = SelectionGroup.Find("radio");
                var changes = new List<(IGroupSelectable, IGroupSelectable)>();
                radio.SelectionChanged += (s, e) => changes.Add((e.Previous, e.Current));
                // Here the group name is set before the selection, and on the next line the
                // selection is set before the group name; both items end up taking the selection.
                var a = new GroupSelectable { GroupName = "radio", IsSelected = true };
                var b = new GroupSelectable { IsSelected = true, GroupName = "radio" };
                Assert.Equal(new (IGroupSelectable, IGroupSelectable)[] { (null, a), (a, b) }, changes);
                // b took the selection over, so a was deselected and b is index 1 of the group.
                Assert.Equal((false, 1), (a.IsSelected, radio.SelectedIndex));
            });
        }
    }
}
