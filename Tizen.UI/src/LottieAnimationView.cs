using System;
using System.Collections.Generic;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
	/// <summary>
	/// Provide extended content controls that can be played based on Lottie.
	/// </summary>
	/// <since_tizen> 13 </since_tizen>
	public class LottieAnimationView : ImageView
	{
		/// <summary>
		/// Native action ids are read once at type load and passed to DoAction for play, pause,
		/// stop and jump.
		/// </summary>
		private static int ActionPlay  = Interop.LottieAnimationView.AnimatedVectorImageVisualActionPlayGet();
		private static int ActionPause  = Interop.LottieAnimationView.AnimatedVectorImageVisualActionPauseGet();
		private static int ActionStop  = Interop.LottieAnimationView.AnimatedVectorImageVisualActionStopGet();
		private static int ActionJumpTo = Interop.LottieAnimationView.AnimatedVectorImageVisualActionJumpToGet();

		/// <summary>
		/// Copy of the native image map used by the read-only queries. It is dropped after the next
		/// layout iteration, so repeated queries within one iteration share one copy.
		/// </summary>
		PropertyMapHandle? _cachedMap;
		bool _handlerRegistered = false;
		/// <summary>
		/// Created on the first Finished subscriber and released when the last one leaves.
		/// </summary>
		VisualSignal? _finishedSignal = null;

		/// <summary>
		/// These mirror values written to the native visual. The getters return the stored value
		/// and never read it back.
		/// </summary>
		private int _repeatCount = 0;
		private AnimationRepeatMode _repeatMode;
		private AnimationStopBehavior _stopBehavior;

		/// <summary>
		/// Initializes a new instance of the <see cref="LottieAnimationView"/> class.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		public LottieAnimationView()
		{
		}

		private event EventHandler? _finished;

		/// <summary>
		/// An event that is emitted when the animation ends. This event will be called even with infinite repetition.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		public event EventHandler? Finished
		{
			add
			{
				if (_finishedSignal == null)
				{
					// The signal is bound to this view's handle. AddToObjectHolder keeps the
					// delegate reachable while native code can call it.
					_finishedSignal = new VisualSignal(Interop.VisualEventSignal.NewWithView(Handle), false);
					_finishedSignal.Connect(this.AddToObjectHolder<VisualSignal.SignalDelegate>(OnFinished));
					AddToNativeHolder(_finishedSignal);
				}
				_finished += value;
			}
			remove
			{
				_finished -= value;
				// Once no handler is left, the signal is disconnected and disposed. A later add
				// creates a fresh one.
				if (_finished == null)
				{
					RemoveFromHolder(_finishedSignal);
					_finishedSignal?.Disconnect();
					_finishedSignal?.Dispose();
					_finishedSignal = null;
				}
			}
		}

		/// <summary>
		/// Gets the VisualMap.
		/// </summary>
		protected LottieVisualMap? VisualMap => base.VisualMap as LottieVisualMap;

		/// <summary>
		/// Gets or sets whether to repeat the animation infinitely.
		/// If this is <c>true</c>, then the animation will repeat infinitely. The default value is <c>false</c>.
		/// </summary>
		/// <remarks>The view's property map property "imageUrl" specifies the location of the image to be
		/// displayed by the view.</remarks>
		/// <seealso cref="Tizen.UI.ImageView.Url" />
		/// <seealso cref="RepeatMode" />
		/// <since_tizen> 13 </since_tizen>
		public bool Loop
		{
			get
			{
				// -1 means infinite repetition. Setting Loop to false writes 0, so after
				// RepeatCount = 3, Loop = false resets the count to 0.
				return RepeatCount == -1;
			}

			set
			{
				RepeatCount = value ? -1 : 0;
			}
		}
		/// <summary>
		/// Gets or sets the number of times to repeat the animation.
		/// The default value is `0`
		/// </summary>
		/// <remarks>The view's property map property "imageUrl" specifies the location of the image to be
		/// displayed by the view.</remarks>
		/// <seealso cref="Tizen.UI.ImageView.Url" />
		/// <seealso cref="Loop" />
		/// <since_tizen> 13 </since_tizen>
		public int RepeatCount
		{
			get
			{
				return _repeatCount;
			}

			set
			{
				// Written to the native visual at once. UpdateImageMap writes the stored value
				// again whenever the map is rebuilt.
				SetRepeatCount(value);
			}
		}

		/// <summary>
		/// Gets or sets the Lottie repeat mode. This defines how Lottie repeats the animation.
		/// </summary>
		/// <remarks>The view's property map property "imageUrl" specifies the location of the Lottie image to be
		/// displayed by the view.</remarks>
		/// <seealso cref="Tizen.UI.ImageView.Url" />
		/// <seealso cref="RepeatMode" />
		/// <since_tizen> 13 </since_tizen>
		public AnimationRepeatMode RepeatMode
		{
			get
			{
				return _repeatMode;
			}

			set
			{
				SetRepeatMode(value);
			}
		}

		/// <summary>
		/// Gets or sets the behavior when the Lottie animation is stopped.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		public AnimationStopBehavior StopBehavior
		{
			get
			{
				return _stopBehavior;
			}
			set
			{
				SetStopBehavior(value);
			}
		}


		/// <summary>
		/// Gets or sets the current frame number of Lottie animation.
		/// </summary>
		/// <seealso cref="TotalFrame" />
		/// <since_tizen> 13 </since_tizen>
		public int CurrentFrame
		{
			get
			{
				return GetCurrentFrame();
			}
			set
			{
				SetCurrentFrame(value);
			}
		}

		/// <summary>
		/// Gets the total frame number of Lottie animation.
		/// </summary>
		/// <seealso cref="CurrentFrame" />
		/// <since_tizen> 13 </since_tizen>
		public int TotalFrame => GetTotalFrame();

		/// <summary>
		/// Gets the play state of the animation.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		public AnimationState PlayState => GetPlayState();

		/// <summary>
		/// Starts playback of the lottie animation.
		/// This method starts or resumes lottie playback.
		/// </summary>
		/// <seealso cref="Tizen.UI.LottieAnimationView.PlayState" />
		/// <since_tizen> 13 </since_tizen>
		public override void Play()
		{
			// Delegates to the ranged overload with frame 0 as start and int.MaxValue as end.
			Play(0, int.MaxValue);
		}

		/// <summary>
		/// Starts playback of the lottie animation.
		/// This method starts or resumes lottie playback.
		/// The Play operation is set based on the CurrentFrame property, and it plays between the frames specified by startFrame and endFrame.
		/// <remarks>
		/// Play can behave differently depending on the StopBehavior setting.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException"> startFrame and endFrame must be greater than or equal to zero.</exception>
		/// <exception cref="ArgumentException"> endFrame must be greater than startFrame.</exception>
		/// <seealso cref="Tizen.UI.LottieAnimationView.PlayState" />
		/// <since_tizen> 13 </since_tizen>
		/// </summary>
		/// <param name="startFrame">Start frame that should be played.</param>
		/// <param name="endFrame">End frame that should be played.</param>
		public void Play(int startFrame, int endFrame = int.MaxValue)
		{
			// Both bounds must be at least zero and end must exceed start. For example, Play(10,
			// 10) throws ArgumentException, while Play(10) plays from 10 with end int.MaxValue.
			if (startFrame < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(startFrame));
			}
			if (endFrame < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(endFrame));
			}
			if (endFrame <= startFrame)
			{
				throw new ArgumentException("endFrame must be greater than startFrame");
			}
			// Order is range, then jump to the start frame, then the play action.
			SetFrameRange(startFrame, endFrame);
			CurrentFrame = startFrame;
			DoAction(DaliPropertyKey.ImageView.IMAGE, ActionPlay);
		}

		/// <summary>
		/// Starts playback of the lottie animation.
		/// This method starts or resumes lottie playback.
		/// Play the specified frame operation based on the specified marker.
		/// </summary>
		/// <remarks>If the same marker name exists, the Play method behaves according to the first index.
		/// Play can behave differently depending on the StopBehavior setting.
		/// </remarks>
		/// <exception cref="ArgumentNullException"> startMarker is null.</exception>
		/// <seealso cref="Tizen.UI.LottieAnimationView.PlayState" />
		/// <seealso cref="Tizen.UI.LottieAnimationView.GetMarkerInfo" />
		/// <since_tizen> 13 </since_tizen>
		public void Play(string startMarker, string? endMarker = null)
		{
			if (startMarker == null)
			{
				throw new ArgumentNullException(nameof(startMarker));
			}
			// A null or empty end marker sends the start marker alone as the play range.
			SetFrameRange(startMarker, endMarker);
			var frameInfo = GetMarkerInfo();
			int startFrame = 0;
			foreach (var item in frameInfo ?? new List<(string markerName, int startFrame, int endFrame)>())
			{
				// Matches either the whole marker name or the part before the first ':'. For
				// example, a marker named "intro:2" matches "intro". The first match wins, and no
				// match leaves frame 0.
				string[] split = item.Item1.Split(':');
				if (item.Item1 == startMarker || (split.Length > 0 && split[0] == startMarker))
				{
					startFrame = item.Item2;
					break;
				}
			}
			CurrentFrame = startFrame;
			DoAction(DaliPropertyKey.ImageView.IMAGE, ActionPlay);
		}

		/// <summary>
		/// Stops the Lottie animation, reverts to initial state.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		/// <seealso cref="Tizen.UI.LottieAnimationView.Play()" />
		public override void Stop()
		{
			DoAction(DaliPropertyKey.ImageView.IMAGE, ActionStop);
		}

		/// <summary>
		/// Pause the lottie animation.
		/// When the Play method is called, the Lottie animation plays at the paused position.
		/// </summary>
		/// <seealso cref="Tizen.UI.LottieAnimationView.PlayState" />
		/// <seealso cref="Tizen.UI.LottieAnimationView.Play()" />
		/// <since_tizen> 13 </since_tizen>
		public override void Pause()
		{
			DoAction(DaliPropertyKey.ImageView.IMAGE, ActionPause);
		}

		/// <summary>
		/// Gets the Lottie animation content information.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		public IList<(string markerName, int startFrame, int endFrame)> GetContentInfo()
		{
			// Reads from the cached map. Each entry's value is a two-element array, where index 0
			// is the start frame and index 1 is the end frame.
			using (var contentInfoValue = GetImageMapForRead().Find(DaliPropertyKey.ImageVisualProperty.ContentInfo))
			{
				if (contentInfoValue != null)
				{
					using (var map = Interop.PropertyMap.NewPropertyMap())
					{
						Interop.PropertyValue.GetMap(contentInfoValue, map);
						uint count = Interop.PropertyMap.Count(map);
						var contentInfo = new List<(string name, int start, int end)>();

						for (UInt32 i = 0; i < count; i++)
						{
							string key = Interop.PropertyMap.GetKey(map, i);
							using (var value = new PropertyValueHandle(Interop.PropertyMap.GetValue(map, i), false))
							{
								using (var pair = Interop.Property.NewPropertyArray())
								{
									Interop.PropertyValue.GetArray(value, pair);
									using (var min = pair.GetAt(0))
									{
										using (var max = pair.GetAt(1))
										{
											contentInfo.Add((key, min.ToInt(), max.ToInt()));
										}
									}
								}
							}
						}
						return contentInfo;
					}
				}
				// Null when the visual carries no content info.
				return null;
			}
		}

		/// <summary>
		/// Gets the Lottie animation Marker information.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		public IList<(string markerName, int startFrame, int endFrame)> GetMarkerInfo()
		{
			// Same layout as content info: a name mapped to a [start, end] pair.
			using (var markerInfoValue = GetImageMapForRead().Find(DaliPropertyKey.ImageVisualProperty.MarkerInfo))
			{
				if (markerInfoValue != null)
				{
					using (var map = Interop.PropertyMap.NewPropertyMap())
					{
						Interop.PropertyValue.GetMap(markerInfoValue, map);
						uint count = Interop.PropertyMap.Count(map);
						var markerInfo = new List<(string name, int start, int end)>();

						for (UInt32 i = 0; i < count; i++)
						{
							string key = Interop.PropertyMap.GetKey(map, i);
							using (var value = new PropertyValueHandle(Interop.PropertyMap.GetValue(map, i), false))
							{
								using (var pair = Interop.Property.NewPropertyArray())
								{
									Interop.PropertyValue.GetArray(value, pair);
									using (var min = pair.GetAt(0))
									{
										using (var max = pair.GetAt(1))
										{
											markerInfo.Add((key, min.ToInt(), max.ToInt()));
										}
									}
								}
							}
						}
						return markerInfo;
					}
				}
				// Null when the visual carries no marker info.
				return null;
			}
		}


		/// <summary>
		/// Set the LottieAnimationView to Dispose.
		/// </summary>
		/// <param name="disposing">If true indicates that the instance is being disposed.</param>
		/// <since_tizen> 13 </since_tizen>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only an explicit dispose unhooks the cache handler and frees the cached map.
				ClearImageMapCache();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Updates the image map for this view.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		protected override void UpdateImageMap()
		{
			// Pushes the stored loop count, mode and stop behavior into each rebuilt map, so they
			// survive a new visual. This relies on CreateImageVisualMap producing a
			// LottieVisualMap.
			VisualMap!.Handle.Set(DaliPropertyKey.ImageVisualProperty.LoopCount, _repeatCount);
			VisualMap!.Handle.Set(DaliPropertyKey.ImageVisualProperty.LoopingMode, (int)_repeatMode);
			VisualMap!.Handle.Set(DaliPropertyKey.ImageVisualProperty.StopBehavior, (int)_stopBehavior);
			base.UpdateImageMap();
		}

		/// <summary>
		/// Create the ImageVisualMap.
		/// </summary>
		/// <since_tizen> 13 </since_tizen>
		protected override ImageVisualMap CreateImageVisualMap()
		{
			// The VisualMap property casts to LottieVisualMap, so this override must keep
			// returning that type.
			return new LottieVisualMap()
			{
				SynchronousLoading = true
			};
		}

		/// <summary>
		/// The arguments are not inspected. Each signal emission raises Finished once.
		/// </summary>
		private void OnFinished(IntPtr view, int visualIndex, int signalId)
		{
			_finished?.Invoke(this, EventArgs.Empty);
		}

		private void SetRepeatMode(AnimationRepeatMode mode)
		{
			_repeatMode = mode;
			Interop.View.InternalUpdateVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.LoopingMode, (int)mode);
		}

		private void SetRepeatCount(int value)
		{
			_repeatCount = value;
			Interop.View.InternalUpdateVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.LoopCount, value);
		}

		/// <summary>
		/// Queried from the native visual on every call, never cached.
		/// </summary>
		private int GetTotalFrame()
		{
			int frame;
			Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.TotalFrameNumber, out frame);
			return frame;
		}

		private int GetCurrentFrame()
		{
			int frame;
			Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.CurrentFrameNumber, out frame);

			return frame;
		}

		/// <summary>
		/// A jump is sent as a native action rather than a property write. CurrentFrame's getter
		/// reads the native frame number.
		/// </summary>
		private void SetCurrentFrame(int frame)
		{
			using (var value = frame.ToValue())
			{
				DoAction(DaliPropertyKey.ImageView.IMAGE, ActionJumpTo, value);
			}
		}

		private AnimationState GetPlayState()
		{
			int state;
			Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.PlayState, out state);
			// Raw cast: a native value outside the enum is kept as is.
			return (AnimationState)state;
		}

		private void SetStopBehavior(AnimationStopBehavior behavior)
		{
			_stopBehavior = behavior;
			Interop.View.InternalUpdateVisualPropertyInt(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.StopBehavior, (int)behavior);
		}

		/// <summary>
		/// The first read copies the native map and schedules its release. Later reads reuse the
		/// copy until the clear handler runs.
		/// </summary>
		private PropertyMapHandle GetImageMapForRead()
		{
			if (_cachedMap == null)
			{
				_cachedMap = Interop.PropertyMap.NewPropertyMap();
				DaliProperty.Get(this, DaliPropertyKey.ImageView.IMAGE, _cachedMap);
				RequestClearImageMapCache();
			}
			return _cachedMap;
		}

		private void RequestClearImageMapCache()
		{
			if (!_handlerRegistered)
			{
				_handlerRegistered = true;
				// This is a one-shot hook. Awake ensures a layout iteration follows, so the copy
				// is released.
				ProcessorController.Instance.LayoutIterationOnce += ImageMapCacheClearHandler;
				ProcessorController.Instance.Awake();
			}
		}

		private void ClearImageMapCache()
		{
			// A pending hook is removed so a disposed view is not called back.
			if (_handlerRegistered)
			{
				ProcessorController.Instance.LayoutIterationOnce -= ImageMapCacheClearHandler;
				_handlerRegistered = false;
			}
			_cachedMap?.Dispose();
			_cachedMap = null;
		}

		void ImageMapCacheClearHandler(object? sender, EventArgs e)
		{
			// A disposed view has already cleared its cache in Dispose.
			if (IsDisposed)
			{
				return;
			}
			// The flag is reset so the next read schedules a fresh release.
			_handlerRegistered = false;
			ClearImageMapCache();
		}

		private void SetFrameRange(int min, int max)
		{
			Interop.View.InternalUpdateVisualPropertyIntPair(Handle, DaliPropertyKey.ImageView.IMAGE,
				DaliPropertyKey.ImageVisualProperty.PlayRange, min, max);
		}

		private void SetFrameRange(string min, string? max)
		{
			if (string.IsNullOrEmpty(max))
			{
				Interop.View.InternalUpdateVisualPropertyString(Handle, DaliPropertyKey.ImageView.IMAGE,
					DaliPropertyKey.ImageVisualProperty.PlayRange, min);
			}
			else
			{
				Interop.View.InternalUpdateVisualPropertyStringPair(Handle, DaliPropertyKey.ImageView.IMAGE,
					DaliPropertyKey.ImageVisualProperty.PlayRange, min, max);
			}
		}
	}
}
