using System;
using System.Collections.Generic;
using Tizen.UI.Internal;
using Tizen.UI.Interop;

namespace Tizen.UI
{
	/// <summary>
	/// The Timer class provides repeated timer intervals.
	/// </summary>
	public class Timer : NObject
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="millisec"> Interval to wait until the TickSignal is emitted (in milliseconds).</param>
		/// <code>
		/// using System;
		/// using Tizen.UI;
		///
		/// Timer timer = new Timer(1000);
		/// timer.TickHandler = () => {
		///     Console.WriteLine("Timer tick");
		///     return true;
		/// };
		/// timer.Start();
		/// </code>
		public Timer(uint millisec)
			: this(Interop.Timer.New(millisec).CheckException(), true)
		{
		}

		/// <summary>
		/// Kept in a field so Dispose can disconnect the same signal object.
		/// </summary>
		private readonly TimerSignal _timerSignal;
		/// <summary>
		/// Running timers are held here so an unreferenced running timer is not collected before it
		/// ticks.
		/// </summary>
		private static readonly HashSet<Timer> s_runningTimers = new();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="handle">The pointer of the timer.</param>
		/// <param name="ownsHandle">If true, the handle of the timer can be deleted by this instance.</param>
		/// <remarks>
		/// This constructor is for internal use only.
		/// </remarks>
		protected Timer(IntPtr handle, bool ownsHandle)
			: base(handle, ownsHandle)
		{
			_timerSignal = new TimerSignal(Interop.Timer.TickSignal(Handle), false);
			// The delegate is kept in the object holder so the native side never calls into a
			// delegate that has been collected.
			_timerSignal.Connect(this.AddToObjectHolder((TimerSignal.SignalDelegate)OnTick));
			AddToNativeHolder(_timerSignal);
		}

		/// <summary>
		/// Stores a timeout interval value for the timer.
		/// </summary>
		public uint Interval
		{
			get
			{
				return Interop.Timer.GetInterval(Handle);
			}
			set
			{
				Interop.Timer.SetInterval(Handle, value);
			}
		}

		/// <summary>
		/// Handler of timer tick event.
		/// </summary>
		/// <remarks>If true is returned, timer will repeat.</remarks>
		public Func<bool> TickHandler { get; set; }

		/// <summary>
		/// Gets whether the timer is running.
		/// </summary>
		/// <seealso cref="Start"/>
		/// <seealso cref="Stop"/>
		/// <seealso cref="Reset"/>
		public bool IsRunning
		{
			get { return Interop.Timer.IsRunning(Handle); }
		}

		/// <summary>
		/// Start the Timer.
		/// </summary>
		/// <seealso cref="IsRunning"/>
		/// <seealso cref="Stop"/>
		/// <seealso cref="Reset"/>
		public void Start()
		{
			Interop.Timer.Start(Handle);
			s_runningTimers.Add(this);
		}

		/// <summary>
		/// Stop the Timer.
		/// </summary>
		/// <seealso cref="IsRunning"/>
		/// <seealso cref="Start"/>
		/// <seealso cref="Reset"/>
		public void Stop()
		{
			Interop.Timer.Stop(Handle);
			s_runningTimers.Remove(this);
		}

		/// <summary>
		/// Stops and starts the Timer.
		/// </summary>
		/// <seealso cref="IsRunning"/>
		/// <seealso cref="Start"/>
		/// <seealso cref="Stop"/>
		public void Reset()
		{
			// Stops first only when running, so Reset also starts a timer that was stopped.
			if (IsRunning)
			{
				Stop();
			}
			Start();
		}

		/// <summary>
		/// Executes the specified action after a timeout.
		/// The action will be executed once after the Timer has elapsed.
		/// </summary>
		/// <param name="timeout">The amount of time, in milliseconds, to wait before calling the Timer.</param>
		/// <param name="action">The action to execute after the specified time has elapsed.</param>
		/// <returns>The started timer instance.</returns>
		public static Timer Timeout(uint timeout, Action action)
		{
			var timer = new Timer(timeout)
			{
				TickHandler = () =>
				{
					action?.Invoke();
					// Returning false ends the timer after a single tick, which makes it one-shot.
					return false;
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// Executes the specified action triggers a timer after specified interval.
		/// The action will be executed repeatedly until it returns false.
		/// </summary>
		/// <param name="interval">The amount of time, in milliseconds, between ticks of the Timer.</param>
		/// <param name="handler">The action to execute when the Timer elapses.</param>
		/// <returns>The started timer instance.</returns>
		public static Timer Repeat(uint interval, Func<bool> handler)
		{
			var timer = new Timer(interval)
			{
				TickHandler = handler,
			};
			timer.Start();
			return timer;
		}

		protected override void ReleaseHandle(IntPtr handle)
		{
			Interop.Timer.DeleteTimer(handle);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_timerSignal.Disconnect();
				// A disposed timer is dropped from the running set, so the set does not keep it
				// alive.
				s_runningTimers.Remove(this);
			}

			base.Dispose(disposing);
		}

		private bool OnTick()
		{
			// Without a handler the tick returns false and the timer stops.
			var isSustained = TickHandler?.Invoke() ?? false;
			if (isSustained == false)
			{
				// A timer that will not repeat leaves the running set, so it can be collected.
				s_runningTimers.Remove(this);
			}
			return isSustained;
		}
	}
}
