using System.Collections.Generic;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides a set of extensions to utilize accessibility-related properties and methods for a View instance.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public static class AccessibilityExtensions
    {
        /// <summary>
        /// Specifies the name of the accessible UI element.
        /// </summary>
        /// <param name="name">The name of the UI element, which can be used by tools like a screen reader to identify the element.</param>
        /// <since_tizen> 12 </since_tizen>
        public static TView AccessibilityName<TView>(this TView view, string name) where TView : View
        {
            // Each of these setters returns the same view so calls can be chained.
            view.AccessibilityName = name;
            return view;
        }

        /// <summary>
        /// Specifies the description of the accessible UI element.
        /// </summary>
        /// <param name="description">The description of the UI element, which can be used by tools like a screen reader to identify the element.</param>
        /// <since_tizen> 12 </since_tizen>
        public static TView AccessibilityDescription<TView>(this TView view, string description) where TView : View
        {
            view.AccessibilityDescription = description;
            return view;
        }

        /// <summary>
        /// Specifies the accessibility role of the UI element.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static TView AccessibilityRole<TView>(this TView view, AccessibilityRole role) where TView : View
        {
            view.AccessibilityRole = role;
            return view;
        }

        /// <summary>
        /// Sets whether the UI element can be highlighted by the screen reader.
        /// </summary>
        /// <param name="isHighlightable">true if the UI element can be highlighted by the screen reader; otherwise, false.</param>
        /// <since_tizen> 12 </since_tizen>
        public static TView AccessibilityHighlightable<TView>(this TView view, bool isHighlightable) where TView : View
        {
            view.AccessibilityHighlightable = isHighlightable;
            return view;
        }

        /// <summary>
        /// Sets whether the accessible UI element is hidden.
        /// </summary>
        /// <param name="isHidden">true if the UI element is hidden; otherwise, false.</param>
        /// <since_tizen> 12 </since_tizen>
        public static TView AccessibilityHidden<TView>(this TView view, bool isHidden) where TView : View
        {
            view.AccessibilityHidden = isHidden;
            return view;
        }

        /// <summary>
        /// Sets the automation id that uniquely identifies an element.
        /// </summary>
        /// <param name="id">An automation id for this element.</param>
        /// <since_tizen> 12 </since_tizen>
        public static TView AutomationId<TView>(this TView view, string id) where TView : View
        {
            view.AutomationId = id;
            return view;
        }

        /// <summary>
        /// Retrieves the accessibility value of the UI element.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static string GetAccessibilityValue(this View view)
        {
            // Read straight from the native AccessibilityValue property on every call, with no
            // managed cache.
            DaliProperty.Get(view, DaliPropertyKey.View.AccessibilityValue, out string value);
            return value;
        }

        /// <summary>
        /// Sets the accessibility value of the UI element.
        /// </summary>
        /// <param name="value">The value of the UI element.</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SetAccessibilityValue(this View view, string value)
        {
            // Null is stored as an empty string, so passing null clears the value instead of
            // failing.
            DaliProperty.Set(view, DaliPropertyKey.View.AccessibilityValue, value ?? string.Empty);
        }

        /// <summary>
        /// Checks if the accessible UI element is modal.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static bool GetAccessibilityIsModal(this View view)
        {
            DaliProperty.Get(view, DaliPropertyKey.View.AccessibilityIsModal, out bool value);
            return value;
        }

        /// <summary>
        /// Sets whether the accessible UI element indicates that it is modal,
        /// meaning that when focused on, it is the only element in the scene that can be focused on.
        /// </summary>
        /// <param name="modal">true if the accessible UI element indicates that it is modal; otherwise, false.</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SetAccessibilityIsModal(this View view, bool modal)
        {
            DaliProperty.Set(view, DaliPropertyKey.View.AccessibilityIsModal, modal);
        }

        /// <summary>
        /// Checks if the accessible UI element can be scrolled.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static bool GetAccessibilityIsScrollable(this View view)
        {
            DaliProperty.Get(view, DaliPropertyKey.View.AccessibilityScrollable, out bool value);
            return value;
        }

        /// <summary>
        /// Sets whether the UI element can be scrolled.
        /// </summary>
        /// <param name="scrollable">true if the accessible UI element can be scrolled; otherwise, false.</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SetAccessibilityIsScrollable(this View view, bool scrollable)
        {
            DaliProperty.Set(view, DaliPropertyKey.View.AccessibilityScrollable, scrollable);
        }

        /// <summary>
        /// Retrieves the accessibility states of the UI element.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public static AccessibilityStates GetAccessibilityStates(this View view)
        {
            // States live natively as one int bit mask and are reinterpreted as
            // AccessibilityStates with no range check.
            DaliProperty.Get(view, DaliPropertyKey.View.AccessibilityStates, out int states);
            return (AccessibilityStates)states;
        }

        /// <summary>
        /// Sets the accessibility states of the UI element.
        /// </summary>
        /// <param name="states">The object which contains multiple states of the UI element.</param>
        /// <since_tizen> 12 </since_tizen>
        public static void SetAccessibilityStates(this View view, AccessibilityStates states)
        {
            DaliProperty.Set(view, DaliPropertyKey.View.AccessibilityStates, (int)states);
        }

        /// <summary>
        /// Sets accessibility states of the UI element.
        /// </summary>
        /// <param name="attributes">The pairs which represent accessibility states.</param>
        /// <example>
        /// view.SetAccessibilityStates(new Dictionary&lt;string, string>()
        /// {
        ///     { "role", "checkbox" }, { "checked", "True" }, { "disabled", "False" }
        /// });
        /// </example>
        /// <since_tizen> 12 </since_tizen>
        public static void SetAccessibilityAttributes(this View view, IDictionary<string, string> attributes)
        {
            // The value made from the map is disposed at the end of the block, before the map
            // itself.
            using (var map = PropertyMap.NewPropertyMap())
            {
                // Every pair is set as a string. A null dictionary throws here, before anything is
                // written to the view.
                foreach (var item in attributes)
                {
                    map.Set(item.Key, item.Value);
                }
                using var value = map.ToValue();
                // Written to the AccessibilityAttributes key as a string map, leaving the
                // AccessibilityStates bit mask untouched.
                DaliProperty.Set(view, DaliPropertyKey.View.AccessibilityAttributes, value);
            }
        }

        /// <summary>
        /// Updates one of accessibility states of the UI element.
        /// </summary>
        /// <param name="state">an accessibility state</param>
        /// <param name="beAdded">true if the state is added; otherwise, false</param>
        /// <since_tizen> 12 </since_tizen>
        public static void UpdateAccessibilityStates(this View view, AccessibilityState state, bool beAdded)
        {
            // Read, change one bit, write back. All other state bits are preserved.
            var states = view.GetAccessibilityStates();
            states[state] = beAdded;
            DaliProperty.Set(view, DaliPropertyKey.View.AccessibilityStates, (int)states);
        }
    } // class AccessibilityExtensions
} // namespace Tizen.UI
