using System;

namespace Tizen.UI
{
    /// <summary>
    /// AccessibilityState defines the current state of the object.
    /// This could be multiple values OR-ed together.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public struct AccessibilityStates
    {
        const uint _on = 1;
        /// <summary>
        /// Each AccessibilityState value is used as a bit in this mask. The int conversions
        /// reinterpret the same 32 bits, so the top bit survives a round trip.
        /// </summary>
        uint _bitMask;

        /// <summary>
        /// Accesses the state's value.
        /// </summary>
        public bool this[AccessibilityState state]
        {
            get
            {
                // True if any bit of the state value is set, so a value that spans several bits
                // reads true on a partial match.
                return Convert.ToBoolean(_bitMask & (uint)state);
            }

            set
            {
                if (value)
                {
                    _bitMask |= (uint)state;
                }
                else
                {
                    // Clears every bit of the state value and leaves all other bits untouched.
                    _bitMask &= ~(uint)state;
                }
            }
        }

        private AccessibilityStates(int states)
        {
            _bitMask = 0;
            _bitMask = (uint)states;
        }

        /// <summary>
        /// Gets the integer specifying states.
        /// </summary>
        /// <param name="state">The object specifying states.</param>
        public static explicit operator int(AccessibilityStates state) => (int)state._bitMask;

        /// <summary>
        /// Creates the states from the integer.
        /// </summary>
        /// <param name="states">The integer specifying states.</param>
        public static explicit operator AccessibilityStates(int states) => new AccessibilityStates(states);
    } // struct AccessibilityStates
} // namespace Tizen.UI
