/*
 * Keeps one UIState per view as attached data, created on first access, which also connects
 * Disabled and Focused for every view, plus Selected and Pressed for ISelectable and IPressable
 * views. All changes go through UpdateUIState. Activating adds the state, with Pressed mapped to a
 * device-specific state, and deactivating removes the state together with its group. Registered
 * handlers then run in order, filtered by their constraint. A change requested while another
 * update is running is queued and replayed after it, so handlers never run inside a nested update.
 * Connection cleaners are kept per view in a dictionary keyed by state.
 */
namespace Tizen.UI.Components
{
    public static partial class UIStateManager
    {
        public static UIState GetState(this View view)
        {
            // Throws on null; the first call for a view also creates its state data and connects
            // its default states.
            return (view ?? throw new global::System.ArgumentNullException(nameof(view))).EnsureAttachedUIStateData().UIState;
        }

        public static void AddStateChangedEventHandler<TView>(this TView view, global::System.EventHandler<UIStateChangedEventArgs> handler)
            where TView : View
        {
            if (view == null)
                throw new global::System.ArgumentNullException(nameof(view));
            if (handler == null)
                throw new global::System.ArgumentNullException(nameof(handler));

            // Stored with NoConstraint, so the handler runs for every change; adding the same
            // handler twice stores two entries that each run.
            view.EnsureAttachedUIStateData().UIStateEventHandlerList.Add((NoConstraint, handler));
        }

        public static void RemoveStateChangedEventHandler<TView>(this TView view, global::System.EventHandler<UIStateChangedEventArgs> handler)
            where TView : View
        {
            if (view == null)
                throw new global::System.ArgumentNullException(nameof(view));
            if (handler == null)
                throw new global::System.ArgumentNullException(nameof(handler));

            var stateInfo = view.EnsureAttachedUIStateData();
            global::System.Collections.Generic.List<(UIStateConstraint, global::System.EventHandler<UIStateChangedEventArgs>)> handlerList = stateInfo.UIStateEventHandlerList;
            // Scans from the end and removes only the most recently added entry whose target and
            // method match, so a handler added twice must be removed twice; no match leaves the
            // list unchanged.
            for (int i = handlerList.Count - 1; i >= 0; i--)
            {
                var registered = handlerList[i].Item2;
                if (registered.Target == handler.Target && registered.Method == handler.Method)
                {
                    handlerList.RemoveAt(i);
                    return;
                }
            }
        }



        /// <summary>
        /// State that only affects this View's appearance, such as Selected, Pressed, etc.
        /// However, if the state changes and it affects the child Views' appearance, such as enabling or disabling, it should not be applied here.
        /// </summary>
        public static void ConnectUIState<TView>(this TView view, UIState viewState, UIStateConnectingProperty<TView> connectingProperty)
            where TView : View
        {
            if (view == null)
                throw new global::System.ArgumentNullException(nameof(view));

            view.ConnectUIStateInternal(viewState, connectingProperty);
        }

        public static void DisconnectUIState(this View view, UIState viewState)
        {
            var cleaners = view.GetAttachedConnectionCleaners();
            // The cleaner is removed before it runs, so a second disconnect of the same state does
            // nothing.
            if (cleaners.Remove(viewState, out var cleaner))
            {
                cleaner();
            }
        }



        internal static void AddStateChangedEventHandler<TView>(this TView view, UIStateConstraint constraint, global::System.EventHandler<UIStateChangedEventArgs> handler)
            where TView : View
        {
            if (view == null)
                throw new global::System.ArgumentNullException(nameof(view));
            if (handler == null)
                throw new global::System.ArgumentNullException(nameof(handler));

            // The handler runs only for changes that its constraint matches.
            view.EnsureAttachedUIStateData().UIStateEventHandlerList.Add((constraint, handler));
        }



        private static void UpdateUIState(this View view, UIState changedUIState, bool isActivated, KeyDeviceClass inputDevice)
        {
            // While another update is running, the request is queued and this call returns
            // immediately.
            if (AddToPendingUIStateIfNeed(view, changedUIState, isActivated, inputDevice))
                return;

            s_isUpdatingUIState = true;

            UIState originUIState = view.GetState();
            try
            {
                // Example: activating Pressed from a touch adds PressedByTouch, and deactivating
                // Pressed later removes Pressed, PressedByKey and PressedByTouch together.
                // Activating a state already contained, or deactivating one with no overlap,
                // changes nothing and runs no handlers.
                if (isActivated && !originUIState.Contains(changedUIState))
                {
                    view.UpdateUIState(originUIState + By(changedUIState, inputDevice));
                }
                else if (!isActivated && originUIState.HasIntersectionWith(changedUIState))
                {
                    view.UpdateUIState(originUIState - ByAll(changedUIState));
                }
            }
            catch
            {
                // On failure the queued requests are dropped so they never replay during a later
                // update, and the exception propagates; finally always clears the busy flag.
                s_pendingUIStates.Clear();
                throw;
            }
            finally
            {
                s_isUpdatingUIState = false;
            }

            // Runs after the flag is cleared, so the queued requests execute as ordinary updates.
            ProcessPendingUIState();
        }

        private static void UpdateUIState(this View view, UIState newUIState)
        {
            var stateInfo = view.EnsureAttachedUIStateData();
            UIState prevState = stateInfo.UIState;
            // The new state is stored before handlers run, so GetState inside a handler already
            // returns it.
            stateInfo.UIState = newUIState;
            InvokeUIStateActions(view, 
                new UIStateChangedEventArgs
                {
                    Previous = prevState,
                    Current = newUIState
                });
        }

        // If the event is triggered multiple times in one view, the code is executed recursively until all events are triggered.
        private static bool AddToPendingUIStateIfNeed(View view, UIState viewState, bool isActivated, KeyDeviceClass inputDevice)
        {
            if (s_isUpdatingUIState == false)
                return false;

            s_pendingUIStates.Add((view, viewState, isActivated, inputDevice));
            return true;
        }

        private static void ProcessPendingUIState()
        {
            if (s_pendingUIStates.Count == 0)
                return;

            // Swaps in a fresh list before replaying. Requests raised during a replayed update are
            // queued in the new list and drained at the end of that update.
            var targets = s_pendingUIStates;
            s_pendingUIStates = new();

            foreach (var (view, uiState, isActivated, device) in targets)
            {
                view.UpdateUIState(uiState, isActivated, device);
            }
        }

        private static UIStateData EnsureAttachedUIStateData(this View target)
        {
            var stateData = target.GetAttached<UIStateData>();
            if (stateData == null)
            {
                // The data is attached before SetupInitialUIState runs, so a state lookup during
                // setup finds it instead of creating a second copy.
                stateData = new UIStateData { UIState = UIState.Normal };
                target.SetAttached(stateData);
                target.SetupInitialUIState();
            }
            return stateData;
        }

        private static global::System.Collections.Generic.Dictionary<UIState, global::System.Action> GetAttachedConnectionCleaners<TView>(this TView target)
            where TView : View
        {
            var cleaners = target.GetAttached<global::System.Collections.Generic.Dictionary<UIState, global::System.Action>>();
            if (cleaners == null)
            {
                cleaners = new();
                // Kept attached once created; keying by state allows at most one cleaner per state
                // on each view.
                target.SetAttached(cleaners);
            }
            return cleaners;
        }

        private static void InvokeUIStateActions(this View target, UIStateChangedEventArgs eventArgs)
        {
            var stateInfo = target.EnsureAttachedUIStateData();
            // Iterates over a copy, so a handler may add or remove handlers without breaking the
            // loop; such edits apply from the next change.
            foreach (var (constraint, handler) in stateInfo.UIStateEventHandlerList.ToArray())
            {
                // Entries without a constraint always run; the others run only when their
                // constraint matches this change's previous and current states.
                if (constraint == NoConstraint || constraint.Match(eventArgs))
                {
                    handler.Invoke(target, eventArgs);
                }
            }
        }

        private static void SetupInitialUIState(this View target)
        {
            target.ConnectUIStateInternal(UIState.Disabled, DisabledUIStateConnectingProperty);
            target.ConnectUIStateInternal(UIState.Focused, FocusedUIStateConnectingProperty);
            
            // Disabled and Focused are connected for every view; Selected and Pressed only for
            // views that implement the matching interface.
            if (target is ISelectable)
            {
                target.ConnectUIStateInternal(UIState.Selected, SelectedUIStateConnectingProperty);
            }
            if (target is IPressable)
            {
                target.ConnectUIStateInternal(UIState.Pressed, PressedUIStateConnectingProperty);
            }
        }

        /// <summary>
        /// Both subscribe and unsubscribe wrap handler.Invoke, so the removal relies on matching
        /// that same delegate form.
        /// </summary>
        private static UIStateConnectingProperty<ISelectable> SelectedUIStateConnectingProperty { get; } =
            new(
                v => v.IsSelected,
                (v, handler) => v.SelectedChanged += handler.Invoke,
                (v, handler) => v.SelectedChanged -= handler.Invoke
            );

        private static UIStateConnectingProperty<IPressable> PressedUIStateConnectingProperty { get; } =
            new(
                v => v.IsPressed,
                (v, handler) => v.PressedChanged += handler.Invoke,
                (v, handler) => v.PressedChanged -= handler.Invoke
            );

        /// <summary>
        /// Focused and Unfocused share one handler, and the current value is read back from
        /// HasFocus().
        /// </summary>
        private static UIStateConnectingProperty<View> FocusedUIStateConnectingProperty { get; } =
            new(
                v => v.HasFocus(),
                (v, handler) =>
                {
                    v.Focused += handler;
                    v.Unfocused += handler;
                },
                (v, handler) =>
                {
                    v.Focused -= handler;
                    v.Unfocused -= handler;
                }
            );

        /// <summary>
        /// Disabled is active exactly when IsEnabled is false.
        /// </summary>
        private static UIStateConnectingProperty<View> DisabledUIStateConnectingProperty { get; } =
            new(
                v => !v.IsEnabled,
                (v, handler) => v.EnabledChanged += handler,
                (v, handler) => v.EnabledChanged -= handler
            );

        private static KeyDeviceClass GetInputDevice(global::System.EventArgs e)
        {
            InputEventArgs? input = e as InputEventArgs;
            // Events that are not InputEventArgs, or that carry no device, map to Unknown.
            return input?.InputDevice ?? KeyDeviceClass.Unknown;
        }

        private static UIState By(UIState viewState, KeyDeviceClass inputDevice)
        {
            // Only Pressed has a device mapping: Key gives PressedByKey and Touch gives
            // PressedByTouch. An Unknown device, or a state or device with no mapping, returns the
            // state unchanged.
            if (inputDevice != KeyDeviceClass.Unknown &&
                s_deviceMap.TryGetValue(viewState, out var deviceStateMapping) &&
                deviceStateMapping.TryGetValue(inputDevice, out var deviceState)
                )
            {
                return deviceState;
            }
            return viewState;
        }

        private static UIState ByAll(UIState viewState)
        {
            // Pressed expands to all three pressed states, so a release removes whichever
            // device-specific state was added; every other state is returned as is.
            if (s_groupMap.TryGetValue(viewState, out var newState))
            {
                return newState;
            }
            return viewState;
        }

        private class UIStateData
        {
            public UIState UIState { get; set; }
            public global::System.Collections.Generic.List<(UIStateConstraint, global::System.EventHandler<UIStateChangedEventArgs>)> UIStateEventHandlerList { get; set; } = new();
        }

        /// <summary>
        /// Sentinel marking handlers registered without a constraint.
        /// </summary>
        private static readonly UIStateConstraint NoConstraint = UIState.Normal.Included;

        /// <summary>
        /// Static and shared by all views, so while any view is updating, requests for every view
        /// are queued.
        /// </summary>
        private static bool s_isUpdatingUIState = false;
        private static global::System.Collections.Generic.List<(View, UIState, bool, KeyDeviceClass)> s_pendingUIStates = new();


        /// <summary>
        /// Maps a state and input device to the device-specific state that By adds on activation.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<UIState, global::System.Collections.Generic.Dictionary<KeyDeviceClass, UIState>>
            s_deviceMap = new()
            {
                [UIState.Pressed] = new()
                {
                    [KeyDeviceClass.Key] = UIState.PressedByKey,
                    [KeyDeviceClass.Touch] = UIState.PressedByTouch,
                },
            };

        
        /// <summary>
        /// Maps a state to the combined set that ByAll removes on deactivation.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<UIState, UIState>
            s_groupMap = new()
            {
                [UIState.Pressed] = UIState.Pressed + UIState.PressedByKey + UIState.PressedByTouch,
            };
    }
}
