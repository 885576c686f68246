using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides the information about the accessibility feature of the application, as well as methods for announcing text and managing the highlight on a UI element.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public static class AccessibilityManager
    {
        /// <summary>
        /// Native state code sent by SendShowingEvent.
        /// </summary>
        const int s_ShowingState = 25;
        /// <summary>
        /// Handlers are held in static fields so the delegates stay alive for as long as native
        /// code can call them.
        /// </summary>
        static Accessibility.EnabledDisabledSignalHandler _accessibilityEnabledDisabledSignalHandler;
        static Accessibility.EnabledDisabledSignalHandler _screenReaderEnabledDisabledSignalHandler;
        /// <summary>
        /// Every pending completion source and finish callback is held here until its announcement
        /// reports back, so none is collected while native code still holds it.
        /// </summary>
        static HashSet<TaskCompletionSource<AnnouncementState>> s_tcs = new HashSet<TaskCompletionSource<AnnouncementState>>();
        static HashSet<Accessibility.SayFinishedEventHandler> s_callbacks = new HashSet<Accessibility.SayFinishedEventHandler>();
        static View _highlightIndiator;

        /// <summary>
        /// Gets a value indicating whether the accessibility is enabled or not.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static bool IsAccessibilityEnabled => Accessibility.IsEnabled();

        /// <summary>
        /// Gets a value indicating whether the screen reader is enabled or not.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static bool IsScreenReaderEnabled => Accessibility.IsScreenReaderEnabled();

        /// <summary>
        /// Fired when the accessibility state is changed.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static event EventHandler AccessibilityStateChanged;

        /// <summary>
        /// Fired when the screen reader state is changed.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static event EventHandler ScreenReaderStateChanged;

        /// <summary>
        /// Runs once, on first use of the class. The same handler is registered for both the
        /// enabled and disabled signal, so a change in either direction raises one event with a
        /// null sender and empty arguments.
        /// </summary>
        static AccessibilityManager()
        {
            _accessibilityEnabledDisabledSignalHandler = () =>
            {
                AccessibilityStateChanged?.Invoke(null, EventArgs.Empty);
            };

            _screenReaderEnabledDisabledSignalHandler = () =>
            {
                ScreenReaderStateChanged?.Invoke(null, EventArgs.Empty);
            };

            Accessibility.RegisterEnabledDisabledSignalHandler(_accessibilityEnabledDisabledSignalHandler, _accessibilityEnabledDisabledSignalHandler);
            Accessibility.RegisterScreenReaderEnabledDisabledSignalHandler(_screenReaderEnabledDisabledSignalHandler, _screenReaderEnabledDisabledSignalHandler);
        }

        /// <summary>
        /// Requests the announcement for accessibility.
        /// </summary>
        /// <param name="sentence">The text to speak</param>
        /// <param name="discardable">If true and another sentence has not finished speaking, then the speech task will not be queued and will be discarded.</param>
        /// <returns>The task for the announcement result: AnnouncementState.Stopped if the announcement is finished completely, otherwise AnnouncementState.Cancelled or AnnouncementState.Skipped</returns>
        /// <remarks>The task will return the AnnouncementState.Skipped if discardable is set to true and another sentence is already being spoken.
        /// It will return the AnnouncementState.Cancelled if the announcement is cancelled by CancelAnnouncement() or another announcement.</remarks>
        /// <since_tizen> 12 </since_tizen>
        public static Task<AnnouncementState> AnnounceAsync(string sentence, bool discardable)
        {
            TaskCompletionSource<AnnouncementState> tcs = new TaskCompletionSource<AnnouncementState>();

            Accessibility.SayFinishedEventHandler callback = null;
            // Declared as null first so the lambda can refer to itself and remove itself from
            // s_callbacks.
            callback = (state) =>
            {
                // Only the two named states map to Cancelled and Skipped. Any other finish state
                // counts as Stopped.
                if (state == "ReadingCancelled")
                {
                    // SetResult throws if the same source is completed twice, so a second finish
                    // report for one announcement would throw here.
                    tcs.SetResult(AnnouncementState.Cancelled);
                }
                else if (state == "ReadingSkipped")
                {
                    tcs.SetResult(AnnouncementState.Skipped);
                }
                else
                {
                    tcs.SetResult(AnnouncementState.Stopped);
                }

                s_tcs.Remove(tcs);
                s_callbacks.Remove(callback);
            };

            // Registered before Say. If the finish were reported synchronously inside Say, the
            // removal would otherwise run first and leave both entries in the sets for good.
            s_callbacks.Add(callback);
            s_tcs.Add(tcs);

            Accessibility.Say(sentence, discardable, callback);

            return tcs.Task;
        }

        /// <summary>
        /// Stops the announcement.
        /// </summary>
        /// <remarks>
        /// The software should resume reading from the beginning of the current sentence.
        /// </remarks>
        /// <since_tizen> 12 </since_tizen>
        public static void CancelAnnouncement()
        {
            // Stopping is requested only while accessibility is enabled. Otherwise the call does
            // nothing.
            if (IsAccessibilityEnabled)
            {
                Accessibility.StopReading(true);
            }
        }

        /// <summary>
        /// Gets the UI element which is highlighted currently.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static View GetHighlighted()
        {
            // The native handle is disposed on return. The result is null when the native object
            // does not map to a View.
            using var actorHandle = ControlDevel.DaliAccessibilityAccessibleGetCurrentlyHighlightedActor().CheckException();
            return NObject.GetObjectFromNativeObject(actorHandle) as View;
        }

        /// <summary>
        /// Sets the UI element to be highlighted.
        /// </summary>
        /// <param name="view">The UI element to be highlighted. Set null to clear the current highlight.</param>
        /// <since_tizen> 12 </since_tizen>
        public static bool SetHighlight(View view)
        {
            // Null clears the current highlight and reports true even when nothing was
            // highlighted.
            if (view == null)
            {
                var highlighted = GetHighlighted();
                if (highlighted != null)
                {
                    ControlDevel.DaliToolkitDevelControlClearAccessibilityHighlight(highlighted.Handle).CheckException<bool>();
                }
                return true;
            }
            // Returns the native result of grabbing the highlight for this view.
            return ControlDevel.DaliToolkitDevelControlGrabAccessibilityHighlight(view.Handle).CheckException<bool>();
        }

        /// <summary>
        /// Sets the indicator that is displayed to show the highlighted object to users.
        /// </summary>
        /// <param name="indicator">The View to be the new indicator. Set null for the highlighted object to hide the indicator when highlighted.</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SetHighlightIndicator(View indicator)
        {
            // The indicator is replaced only while accessibility is enabled. Null hides it.
            if (IsAccessibilityEnabled)
            {
                // The static reference keeps the indicator view reachable while native code uses
                // it as the highlight actor.
                _highlightIndiator = indicator;
                ControlDevel.DaliAccessibilityAccessibleSetHighlightActor(indicator != null ? indicator.Handle : System.IntPtr.Zero);
                NativeHandleExtensions.CheckException();
            }
        }

        /// <summary>
        /// Sets the type of information that will be read by a screen reader after the element is focused
        /// </summary>
        /// <param name="view">The view for which reading information types are set</param>
        /// <param name="readingInfo">The bit mask value representing reading information types: Name, Role, Description, State</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SetReadingInfo(View view, AccessibilityReadingInfo readingInfo)
        {
            // A null view is ignored instead of throwing.
            if (view != null)
            {
                ControlDevel.DaliToolkitDevelControlSetAccessibilityReadingInfoTypes(view, (int)readingInfo);
            }
        }

        /// <summary>
        /// Sends dali accessibility event on object's showing state changes(visibility, enable, focus)
        /// </summary>
        /// <param name="view">The view for sending accessibility event</param>
        ///  <param name="isShowing">True, if showing state is on</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SendShowingEvent(View view, bool isShowing)
        {
            if (view != null && IsAccessibilityEnabled)
            {
                // isShowing is sent as 1 or 0 along with the showing state code.
                ControlDevel.DaliAccessibilityEmitAccessibilityStateChangedEvent(view.Handle, s_ShowingState, System.Convert.ToInt32(isShowing));
            }
        }

        /// <summary>
        /// Sends dali accessibility event on object's name changes
        /// </summary>
        /// <param name="view">The view for sending accessibility event</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SendChangedNameEvent(View view)
        {
            // Sent only while accessibility is enabled. A null view is ignored.
            if (view != null && IsAccessibilityEnabled)
            {
                ControlDevel.DaliAccessibilityEmitAccessibilityEvent(view, 0);
            }
        }
    } // class AccessibiltyManager
}
