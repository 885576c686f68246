/*
 * Declares the native animation calls: creation with a duration, adding property targets, playback
 * control, timing and looping settings, state reads, the finished and progress-reached signals,
 * and deletion. Animations, alpha functions and signals travel as raw nint pointers, while
 * properties, values and time periods go through handle types. A pointer from FinishedSignal or
 * ProgressReachedSignal fits the signal parameter of AnimationSignalConnect,
 * AnimationSignalDisconnect and DeleteAnimationSignal.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Animation
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_New")]
        internal static extern nint New(float durationSeconds);

        /// <summary>
        /// AnimateTo and AnimateBy take an alpha function pointer in addition to the time period;
        /// the TimePeriod variants below take the same arguments without it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_AnimateTo")]
        internal static extern void AnimateTo(nint animation, AnimatablePropertyHandle property, PropertyValueHandle destinationValue, nint alphaFunction, TimePeriodHandle period);

        /// <summary>
        /// The value here is relative rather than a destination, which is what separates this call
        /// from AnimateTo.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_AnimateBy")]
        internal static extern void AnimateBy(nint animation, AnimatablePropertyHandle property, PropertyValueHandle relativeValue, nint alphaFunction, TimePeriodHandle period);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_AnimateToTimePeriod")]
        internal static extern void AnimateToTimePeriod(nint animation, AnimatablePropertyHandle property, PropertyValueHandle destinationValue, TimePeriodHandle period);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_AnimateByTimePeriod")]
        internal static extern void AnimateByTimePeriod(nint animation, AnimatablePropertyHandle property, PropertyValueHandle relativeValue, TimePeriodHandle period);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_Play")]
        internal static extern void Play(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_Pause")]
        internal static extern void Pause(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_Stop")]
        internal static extern void Stop(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_Clear")]
        internal static extern void Clear(nint animation);

        /// <summary>
        /// PlayAfter takes a float delay named in seconds, as New and SetDuration do, while
        /// PlayFrom takes a progress value instead of a time.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_PlayAfter")]
        internal static extern void PlayAfter(nint animation, float delaySeconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_PlayFrom")]
        internal static extern void PlayFrom(nint animation, float progress);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_GetDuration")]
        internal static extern float GetDuration(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_SetDuration")]
        internal static extern void SetDuration(nint animation, float seconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_GetCurrentProgress")]
        internal static extern float GetCurrentProgress(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_GetProgressNotification")]
        internal static extern float GetProgressNotification(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_SetProgressNotification")]
        internal static extern void SetProgressNotification(nint animation, float progress);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_IsLooping")]
        internal static extern bool IsLooping(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_SetLooping")]
        internal static extern void SetLooping(nint animation, bool looping);

        /// <summary>
        /// End action and state travel as plain int, so the caller casts to and from its own enum;
        /// no range check happens on the managed side, and any int reaches the native call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_GetEndAction")]
        internal static extern int GetEndAction(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_SetEndAction")]
        internal static extern void SetEndAction(nint animation, int endAction);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_GetState")]
        internal static extern int GetState(nint animation);

        /// <summary>
        /// The returned nint is the signal argument for the connect, disconnect and delete calls
        /// below, separate from the animation pointer itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_FinishedSignal")]
        internal static extern nint FinishedSignal(nint animation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_ProgressReachedSignal")]
        internal static extern nint ProgressReachedSignal(nint animation);

        /// <summary>
        /// The callback is a function pointer, so the delegate behind it stays referenced while
        /// connected, and Disconnect gets the same pointer, the pattern Signal&lt;T&gt; follows.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_AnimationSignalConnect")]
        internal static extern void AnimationSignalConnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_AnimationSignalDisconnect")]
        internal static extern void AnimationSignalDisconnect(nint signal, nint callback);

        /// <summary>
        /// Signal pointers have their own delete entry point, separate from DeleteAnimation.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_DeleteAnimationSignal")]
        internal static extern void DeleteAnimationSignal(nint signal);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Animation_DeleteAnimation")]
        internal static extern void DeleteAnimation(nint animation);
    }
}
