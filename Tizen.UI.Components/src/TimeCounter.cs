namespace Tizen.UI.Components
{
    /// <summary>
    /// A component that indicates time counter.
    /// </summary>
    public class TimeCounter : ContentView
    {
        #region Field

        private int _remainingTime = 0;
        private int _totalTime = 0;

        private bool _isWarning;
        #endregion Field

        #region Constructor
        /// <summary>Initializes a new instance of the <see cref="TimeCounter"/> class.</summary>
        public TimeCounter() : base()
        {
            // The Warning UI state follows IsWarning and is refreshed through WarningChanged.
            UIStateManager.ConnectUIState<TimeCounter>(this, UIState.Warning,
                new UIStateConnectingProperty<TimeCounter>(
                    target => target.IsWarning,
                    (target, handler) => target.WarningChanged += handler,
                    (target, handler) => target.WarningChanged -= handler
                    )
                );
        }

        /// <summary>Initializes a new instance of the <see cref="TimeCounter"/> class.</summary>
        /// <param name="totalTimeInMilliseconds">The total time the counter can count (in milliseconds).</param>
        public TimeCounter(int totalTimeInMilliseconds) : this()
        {
            // RemainingTime stays 0 here; the counter starts empty until RemainingTime is set.
            TotalTime = totalTimeInMilliseconds;
        }
        #endregion Constructor

        #region Event
        /// <summary>
        /// Will be raised on the remaining time has been changed.
        /// </summary>
        public event EventHandler RemainingTimeChanged;

        /// <summary>
        /// Will be raised on the warning state has been changed.
        /// </summary>
        public event EventHandler WarningChanged;
        #endregion Event

        #region Property

        /// <summary>
        /// Gets or sets the remaining time in milliseconds.
        /// </summary>
        /// <remarks>The <see cref="RemainingTimeChanged"/> event will be raised if changed.</remarks>
        public int RemainingTime
        {
            get => _remainingTime;
            // The value is clamped to 0..TotalTime before it is stored.
            set => SetRemainingTime(value, KeyDeviceClass.Unknown);
        }

        /// <summary>
        /// Gets or sets the total time the counter can count (in milliseconds).
        /// </summary>
        public int TotalTime
        {
            get => _totalTime;
            set
            {
                ArgumentOutOfRangeException.ThrowIfLessThan(value, 0);
                _totalTime = value;
                // Re-clamps the current remaining time to the new total and recomputes the ratio.
                // Example: 8000 remaining with the total lowered to 5000 becomes 5000.
                _ = SetRemainingTime(RemainingTime, KeyDeviceClass.Unknown);
            }
        }

        /// <summary>
        /// Default warning threshold is 5000 ms.
        /// </summary>
        private int _warningTime = 5000;

        /// <summary>
        /// Gets or sets the minimum reamining time to enable warning UI state.
        /// </summary>
        public int WarningTime
        {
            get => _warningTime;
            set
            {
                ArgumentOutOfRangeException.ThrowIfLessThan(value, 0);

                _warningTime = value;
                // Re-evaluated immediately, so changing the threshold alone can flip IsWarning.
                UpdateWarningState();
            }
        }

        /// <summary>
        /// Gets whether the control is in the warning state.
        /// </summary>
        public bool IsWarning
        {
            get
            {
                return _isWarning;
            }
            private set
            {
                if (_isWarning == value)
                {
                    return;
                }
                _isWarning = value;

                OnWarningChanged();
            }
        }

        /// <summary>
        /// -1 is never a real ratio, so the first SetTimeRatio always counts as a change and calls
        /// OnTimeRatioChanged.
        /// </summary>
        private float _timeRatio = -1;

        /// <summary>
        /// Gets the ratio of the time.
        /// </summary>
        protected float TimeRatio => _timeRatio;
        #endregion Property

        #region Method
        /// <summary>
        /// Called whether the time state has been changed.
        /// </summary>
        /// <param name="device">The device of the key event.</param>
        protected virtual void OnTimeRatioChanged(KeyDeviceClass device)
        {
            // Can be implemented in the inheritances.
        }

        /// <summary>
        /// Called whether the remaining time has been changed.
        /// </summary>
        /// <param name="device">The device of the key event.</param>
        protected virtual void OnRemainingTimeChanged(KeyDeviceClass device)
        {
            // Warning state is updated before RemainingTimeChanged, so handlers see the current
            // IsWarning.
            UpdateWarningState();

            // Raise event.
            RemainingTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called whether the Warning state has been changed.
        /// </summary>
        protected virtual void OnWarningChanged()
        {
            WarningChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool SetRemainingTime(int newValue, KeyDeviceClass device)
        {
            // Out-of-range values are clamped, not rejected. Example: -10 becomes 0, and 12000
            // with a total of 10000 becomes 10000.
            newValue = Math.Clamp(newValue, 0, TotalTime);

            bool changed = false;
            if (_remainingTime != newValue)
            {
                changed = true;

                _remainingTime = newValue;
                OnRemainingTimeChanged(device);
            }

            // Recomputed even when the remaining time did not change, because TotalTime may have.
            // Example: 2500 of 10000 gives a ratio of 0.25.
            _ = SetTimeRatio(newValue / (float)_totalTime, device);

            return changed;
        }

        private bool SetTimeRatio(float newRatio, KeyDeviceClass device)
        {
            if (ComponentMathF.NearlyEquals(newRatio, _timeRatio))
            {
                return false;
            }

            _timeRatio = newRatio;
            OnTimeRatioChanged(device);

            return true;
        }

        private void UpdateWarningState()
        {
            // Inclusive: with the default 5000, exactly 5000 ms left is a warning but 5001 is not.
            // Zero remaining is always a warning.
            if (RemainingTime <= _warningTime)
            {
                IsWarning = true;
            }
            else
            {
                IsWarning = false;
            }
        }
        #endregion Method
    }
}
