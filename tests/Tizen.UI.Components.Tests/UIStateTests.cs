/*
 * Registers a logging handler for five UI states on a Selectable, then drives the Selectable by
 * tap, focus, key, enable changes and the removal of one handler. Each handler runs once when it
 * is registered, reporting the current state. After that it runs on each change of its state, so
 * the log fixes the order in which state changes are raised.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class UIStateTests
    {
        [Fact]
        public void WhenHandlersRunOnPressedSelectedFocusedAndDisabledChanges()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var item = new Selectable { X = 100, Y = 100, Width = 200, Height = 100 };
                Window.Default.DefaultLayer.Add(item);
                var log = new List<string>();
                // Registers a handler that logs whether the state is included, and returns it so
                // it can be passed to UnsetWhen later.
                Action<Selectable, UIStateChangedEventArgs> Watch(string name, UIState state)
                {
                    Action<Selectable, UIStateChangedEventArgs> handler = (v, e) => log.Add($"{name} {e.Test(state.Included)}");
                    item.When(state.Changed, handler);
                    return handler;
                }
                Watch("pressed", UIState.Pressed);
                Watch("by key", UIState.PressedByKey);
                Watch("selected", UIState.Selected);
                Watch("focused", UIState.Focused);
                var disabled = Watch("disabled", UIState.Disabled);
                // Every handler runs once at registration and reports false, since nothing is
                // pressed, selected, focused or disabled yet.
                Assert.Equal(new[] { "pressed False", "by key False", "selected False", "focused False", "disabled False" }, log);

                log.Clear();
                Driver.Tap(150, 150);
                FocusManager.Instance.SetFocus(item);
                Driver.Key("Return");
                FocusManager.Instance.ClearFocus();
                item.IsEnabled = false;
                item.UnsetWhen(disabled);
                item.IsEnabled = true;
                // The tap presses, releases and selects. The Return key while focused presses both
                // by pointer state and by key, toggles the selection off and then releases both.
                // Re-enabling logs nothing because the disabled handler was removed first.
                Assert.Equal(new[]
                {
                    "pressed True", "pressed False", "selected True",
                    "focused True", "pressed True", "by key True", "selected False", "pressed False", "by key False", "focused False",
                    "disabled True",
                }, log);
                Assert.Equal(UIState.Normal, item.GetState());
            });
        }
    }
}
